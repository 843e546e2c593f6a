/*
 * A fixed "Score:" caption in the electric-blue 24 sprite font at (60, 110). It listens to no
 * events, so its text never changes after construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;

namespace StarterGame2D.UI
{
    public class GuiScoreLabel : GUIText, IGUIScreen
    {
        public GuiScoreLabel(TorqueFolder ownerFolder)
        {
            GUITextStyle loTextStyle = new GUITextStyle();
            loTextStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_24_RESOURCE_REF;
            loTextStyle.TextColor[CustomColor.Base] = GuiConstants.GUI_ELECTRIC_BLUE;
            loTextStyle.SizeToText = true;

            Style = loTextStyle;

            Position = new Vector2(60, 110); 
            Text = string.Format("Score:");
            Name = string.Format("GuiScoreLabel");
            Visible = true;
            Folder = ownerFolder;
        }
    }
}
