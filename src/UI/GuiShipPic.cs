/*
 * Shows the player ship image as a 50 by 50 bitmap near the top-left corner, attached to the
 * folder the caller passes in.
 */
#region
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using StarterGame2D;
using GarageGames.Torque.XNA;
using StarterGame2D.UI;
#endregion
namespace StarterGame2D.UI
{
    public class GuiShipPic : GUIBitmap, IGUIScreen
    {
        public GuiShipPic(TorqueFolder ownerFolder)
        {
            Name = "GuiShipPic";

            GUIBitmapStyle lGuiStyle =
                new GUIBitmapStyle();
            
            Style = lGuiStyle;

             Bitmap = GuiConstants.GUI_SHIP_PIC_RESOURCE_REF;

           
            Style = lGuiStyle;

            // Assigning Folder at construction puts the picture under the given owner, so it is
            // drawn as part of that owner.
            Folder = ownerFolder;

            Size = new Vector2(50,50);

            Position = new Vector2(60, 50);

            Visible = true;
        }
    
    }
}
