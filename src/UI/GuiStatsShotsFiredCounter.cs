/*
 * Shows a "Shots:" label followed by the per-level shot count from UserStatsCollector. The count
 * starts at "0" and changes only when doUpdateGuiShotsPerLevel is called.
 */
using Microsoft.Xna.Framework;

using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.MathUtil;

using GarageGames.Torque.Util;



namespace StarterGame2D.UI
{
    public class GuiStatsShotsFiredCounter : GUIText, IGUIScreen
    {

        

        public GuiStatsShotsFiredCounter(TorqueFolder ownerFolder)
        {
            GUITextStyle textStyle = new GUITextStyle();
            textStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_24_RESOURCE_REF;
            textStyle.TextColor[CustomColor.ColorBase] = GuiConstants.GUI_ELECTRIC_BLUE;
            textStyle.SizeToText = true;


            Style = textStyle;
            
            // A fixed screen position; unlike viewport-based layouts, it does not change with
            // resolution.
            Position = new Vector2(60, 640);


            // Display Text
            Text = shotsLabel + "0";

            // Parent/Child Name
            Name = "GuiShotsCounterLabel";
            Visible = true;
            Folder = ownerFolder;
                       
           

        }

        // Our GUI State string
        static readonly string shotsLabel = "Shots:";

        // refreshes the displayed shot count for the current level
        public void doUpdateGuiShotsPerLevel(string eventName, string addValue)
        {

            // Both arguments go unread; the text is rebuilt from the collector's current value on
            // every call.
            Text = shotsLabel + UserStatsCollector.pNumberOfShotsPerLevel;


        }
    }
}
