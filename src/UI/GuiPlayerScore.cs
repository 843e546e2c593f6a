/*
 * HUD label that shows the player's total score in white on the play screen. The constructor
 * stores itself in Game.GameState.pActiveGuiPlayerScore so game code can refresh it.
 * updateScoreText refreshes only while the player is ACTIVE, whereas resetScore always copies the
 * current total.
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
using Microsoft.Xna.Framework.Graphics;

namespace StarterGame2D.UI
{
    public class GuiPlayerScore : GUIText, IGUIScreen
    {
        public GuiPlayerScore(TorqueFolder ownerFolder)
        {
            GUITextStyle labelStyle = new GUITextStyle();
            labelStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_24_RESOURCE_REF;
            labelStyle.TextColor[CustomColor.CUSTOM1] = Color.White;
            labelStyle.SizeToText = true;

            this.Style = labelStyle;
            this.Position = new Vector2(60.0f, 140.0f);
            this.Text = String.Format("0");
            this.Name = String.Format("GuiPlayeScore");
            this.Visible = true;
            this.Folder = ownerFolder;

            // A later instance overwrites this reference, so only the newest label is reachable
            // through the game state.
            Game.GameState.pActiveGuiPlayerScore = this;
        }

        public void doUpdateGuiScore(string eventName, string addValue)
        {

        }

        public void updateScoreText()
        {
            // Outside ACTIVE, for example during GAMEOVER, the displayed score stays at its last
            // value.
            if(Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.ACTIVE)
            this.Text = Game.GameState.pPlayerTotalScore.ToString();
        }

        public void resetScore()
        {
            this.Text = Game.GameState.pPlayerTotalScore.ToString();
        }
    }
}
