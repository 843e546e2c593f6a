/*
 * Shows "Deaths:" followed by the number of lives lost in the current level, as a text control in
 * the given folder. The text starts at "Deaths:0". doUpdateGuPlayerDeathsPerLevel rebuilds it from
 * UserStatsCollector.pNumberLivesLostPerLevel.
 */
using GarageGames.Torque.GUI;
using GarageGames.Torque.Core;
using GarageGames.Torque.Platform;
using GarageGames.Torque.Sim;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarterGame2D.UI
{
    public class GuiStatsPlayerLivesLostTracker : GUIText, IGUIScreen
    {
        private static readonly string deathsLabel = "Deaths:";
            public GuiStatsPlayerLivesLostTracker(TorqueFolder ownerFolder)
        {

            GUITextStyle guiStyle = new GUITextStyle();
            guiStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_24_RESOURCE_REF;

            guiStyle.TextColor[CustomColor.Normal] = GuiConstants.GUI_ELECTRIC_BLUE;

            guiStyle.SizeToText = true;
            Style = guiStyle;
            Position = new Vector2(60.0f, 700.0f);

            Text = string.Format(deathsLabel + "0");

            Name = string.Format("GuiDeathCounterLabel");
            Visible = true;
            Folder = ownerFolder;

        }

        /// <summary>
        /// method sets the text in the text element above to the number of lives lost this level as the event gets fired
        /// </summary>
        public void doUpdateGuPlayerDeathsPerLevel(string eventName, string addValue)
        {
            // Both arguments are ignored and the count is read from the collector, so the label
            // shows the collector's value whatever the event passes.
            Text = string.Format(deathsLabel + UserStatsCollector.pNumberLivesLostPerLevel);
        }
    }
}
