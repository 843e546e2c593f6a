/*
 * Shows the number of shield uses left as "x" followed by a count, as a text control in the given
 * folder. The constructor stores the control in Game.GameState.pShieldText. Other code can reach
 * it there and call updateShieldsLeftText, which rebuilds the text from pShieldsAvailable; "x3"
 * shows until the first such refresh.
 */
using GarageGames.Torque.GUI;
using GarageGames.Torque.Core;
using GarageGames.Torque.Platform;
using GarageGames.Torque.Sim;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarterGame2D.UI
{
    public class GuiBubbleShieldUseText : GUIText, IGUIScreen
    {
        public GuiBubbleShieldUseText(TorqueFolder ownerFolder)
        {

            GUITextStyle guiStyle = new GUITextStyle();
            guiStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_24_RESOURCE_REF;

            guiStyle.TextColor[CustomColor.Normal] = Color.White;

            guiStyle.SizeToText = true;
            Style = guiStyle;
            Position = new Vector2(110.0f, 660.0f);

            Text = string.Format("x3");

            Name = string.Format("GuiBubbleUseCounter");
            Visible = true;
            Folder = ownerFolder;

        Game.GameState.pShieldText = this;
        }


        public void updateShieldsLeftText()
        {
            Text = "x" + Game.GameState.pShieldsAvailable.ToString();
        }
    }
}
