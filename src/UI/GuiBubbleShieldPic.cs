/*
 * Builds a fixed 50×50 inventory icon for the bubble-shield pickup at screen position (60, 650),
 * and attaches a hidden "x3" count label beside it at (100, 650) as a child.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;

namespace StarterGame2D.UI
{
	//bubbleshield - pickup
	public class GuiBubbleShieldPic : GUIBitmap, IGUIScreen
	{
		public GuiBubbleShieldPic(TorqueFolder ownerFolder)
		{
			Name = "INVENTORY";
			GUIBitmapStyle loBitMapStyle = new GUIBitmapStyle();
			Style = loBitMapStyle;
			Bitmap = GuiConstants.GUI_SPECIAL_WEAPON_BUBBLE_RESOURCE_REF;
			Style = loBitMapStyle;
			Folder = ownerFolder;
			Size = new Vector2(50, 50);
			Position = new Vector2(60, 650);
			Visible = true;

			GUITextStyle loTextStyle = new GUITextStyle();
			loTextStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_36_RESOURCE_REF;
			loTextStyle.TextColor[CustomColor.Base] = Color.LimeGreen;
			loTextStyle.SizeToText = true;
			
			// The label is parented to the icon through Folder, but it starts hidden, and nothing
			// here shows it or changes its text.
			GUIText numberOfSpecialWpnsLeft = new GUIText();
			numberOfSpecialWpnsLeft.Style = loTextStyle;
			numberOfSpecialWpnsLeft.Position = new Vector2(100, 650);
			numberOfSpecialWpnsLeft.Text = string.Format("x3"); 
			numberOfSpecialWpnsLeft.Name = string.Format("Special");
			numberOfSpecialWpnsLeft.Visible = false;
			numberOfSpecialWpnsLeft.Folder = this;
		}

	}


}
