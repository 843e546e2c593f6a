/*
 * HUD label that shows the hits counted in the current level as "Hits:" followed by the count,
 * starting at "Hits:0". Its handler rebuilds the text from UserStatsCollector each time it is
 * called.
 */
using System;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;

namespace StarterGame2D.UI
{
    public class GuiStatsDamagingHitsCounter : GUIText, IGUIScreen
    {
        private static readonly string hitsLabel = "Hits:";
        public GuiStatsDamagingHitsCounter(TorqueFolder ownerFolder)
        {
            GUITextStyle labelStyle = new GUITextStyle();
            labelStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_24_RESOURCE_REF;
            labelStyle.TextColor[CustomColor.CUSTOM1] = GuiConstants.GUI_ELECTRIC_BLUE;
            labelStyle.SizeToText = true;

            this.Style = labelStyle;
            this.Position = new Vector2(60.0f, 670.0f);
            this.Text = String.Format(hitsLabel + "0");
            this.Name = String.Format("GuiHitsCounterLabel");
            this.Visible = true;
            this.Folder = ownerFolder;
        }

        /// <summary>
        /// Shaped as a string event handler, but it reads neither argument. It takes the count from
        /// UserStatsCollector.pNumberOfHitsDetectedPerLevel, so the label shows the collector's
        /// count whatever value the event carries.
        /// </summary>
        public void doUpdateGuiHitDetected(string eventName, string addValue)
        {
            this.Text = String.Format(hitsLabel + UserStatsCollector.pNumberOfHitsDetectedPerLevel);
        }
    }
}
