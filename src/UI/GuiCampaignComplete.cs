/*
 * Builds the full-screen campaign-complete screen: a background bitmap, a title, an exit prompt
 * and six stat labels that start empty. When the screen wakes, it moves the game into GAMEOVER,
 * totals the run's stats, doubles the player's score, stops controller rumble, freezes game time
 * and writes the stat texts. Any bound button or key calls resume. resume unfreezes time, clears
 * the collected stats, plays the menu sound, records a high score in campaign mode when the board
 * is enabled, and returns to the main menu.
 */
using System;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Platform;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace StarterGame2D.UI
{
    public class GuiCampaignComplete : GUIBitmap, IGUIScreen
    {
        private GUIText totalHitsCounter;
        private GUIText totalShotsLandedCounter;
        private GUIText OverAllAccuracy;
        private GUIText totalDeathsCounter;
        private GUIText campaignCompletionBonus;
        private GUIText totalFinalScore;

        private GUITextStyle textStyle;
        public GuiCampaignComplete()
        {
            GUIBitmapStyle style = new GUIBitmapStyle();
            style.SizeToBitmap = false;
            style.PreserveAspectRatio = true;

            this.Name = "GuiCampaignComplete";
            this.Style = style;
            this.Bitmap = GuiConstants.GUI_LEVEL_STATS_SUMMARY_MODE_MENU_BITMAP_RESOURCE_REF;
            this.Size = new Vector2(800, 600);

            GUIText titleLabel = new GUIText();

            GUITextStyle labelStyle = new GUITextStyle();
            labelStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_72_RESOURCE_REF;
            labelStyle.TextColor[CustomColor.CUSTOM1] = GuiConstants.GUI_ELECTRIC_BLUE;
            labelStyle.SizeToText = true;

            titleLabel.Style = labelStyle;
            titleLabel.Position = new Vector2(200.0f, 40.0f);
            titleLabel.Text = String.Format("YOU WIN!");
            titleLabel.Name = String.Format("GuiCampaignComplete");
            titleLabel.Visible = true;
            // Setting Folder attaches the control to this screen. The title is not kept in a
            // field, so it never changes after construction.
            titleLabel.Folder = this;
            // Stat texts are filled on wake rather than here, so they reflect the totals at the
            // moment the screen is shown.
            this.OnGUIWake = OnLevelStatsSummaryWake;

            doSetContentControls();
            // doSetTextStyle must run before doCreateLabels, which assigns textStyle to every stat
            // label; in the reverse order the labels would get a null style.
            doSetTextStyle();
            doCreateExiteButton();
            doCreateLabels();
        }

        public void OnLevelStatsSummaryWake(GUIControl mainGuiControl)
        {
            Game.GameState.CURRENT_PLAYER_STATE = GameStateComponent.PLAYER_STATE.GAMEOVER;
            // Totals are updated before any label reads UserStatsCollector. The score is doubled
            // before doCreateGamerFinalScoreLabel runs, so the final score shown already includes
            // the bonus. Each wake doubles the stored score again.
            UserStatsCollector.doUpdateTotalGameStats();
            Game.GameState.pPlayerTotalScore = Game.GameState.pPlayerTotalScore * 2;
            Game.GameState.pActivePlayer.Components.FindComponent<PlayerMovementComponent>().doHaltRumble();
            // Time scale 0 stops the simulation behind the screen; resume sets it back to 1.
            GarageGames.Torque.XNA.TorqueEngineComponent.Instance.GameTimeScale = 0;
            doCreateTotalShotsCounterLabel();
            doCreateTotalHitsCounterLabel();
            doCreateAccuracyCalcLabel();
            doCreateNumberOfDeathsLabel();
            doCreateCampaignCompletionBonusScore();
            doCreateGamerFinalScoreLabel();
            Game.doCleanMemory();
            Game._myGame.doWait();
		}

        private void doSetContentControls()
        {
            // Both build flags can be set at once, in which case the pad and the keyboard each get
            // their bindings; every binding calls resume.
            if (GuiConstants.XBOX360_BUILD)
            {
                // The device name is the controller prefix plus the player's controller index, so
                // only that player's pad is bound.
                int pad1 = GarageGames.Torque.Sim.InputManager.Instance.FindDevice(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
                this.InputMap.BindCommand(pad1, (int)XGamePadDevice.GamePadObjects.A, null, resume);
                this.InputMap.BindCommand(pad1, (int)XGamePadDevice.GamePadObjects.Start, null, resume);
                this.InputMap.BindCommand(pad1, (int)XGamePadDevice.GamePadObjects.Back, null, resume);
            }

            if (GuiConstants.KEYBOARD_BUILD)
            {
                int keys = GarageGames.Torque.Sim.InputManager.Instance.FindDevice("keyboard");
                this.InputMap.BindCommand(keys, (int)Keys.A, null, resume);
                this.InputMap.BindCommand(keys, (int)Keys.Enter, null, resume);
                this.InputMap.BindCommand(keys, (int)Keys.Escape, null, resume);
                this.InputMap.BindCommand(keys, (int)Keys.B, null, resume);

            }
        }

        private void resume()
        {
            GarageGames.Torque.XNA.TorqueEngineComponent.Instance.GameTimeScale = 1.0f;
            UserStatsCollector.doResetUserLevelStats();
            // Stats are cleared before leaving, so the next game starts its counts from zero.
            UserStatsCollector.doResetGamePlayTotalStats();
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
            // The submitted score is read from Game._myGame.pGameState and is labelled with the
            // current level string.
            if(LevelManagerComponent.isCampaignMode && Game.highscoreBoardEnabled)
            {
                Game._myGame.addNewScore("Campaign Mode", Game._myGame.pGameState.pPlayerTotalScore, LevelManagerComponent.GetCurrentLevelStr());
            }
            Game._myGame.ExitToMainMenu();
            
        }

        private void doSetTextStyle()
        {
            this.textStyle = new GUITextStyle();
            textStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_48_RESOURCE_REF;
            textStyle.TextColor[CustomColor.CUSTOM1] = GuiConstants.GUI_MENU_ITEM_SELECTED;
            textStyle.SizeToText = true;
        }

        private void doCreateLabels()
        {
            // Stat rows are stacked 75 units apart, from y 200 down to y 575, and all share
            // textStyle.
            totalShotsLandedCounter = new GUIText();
            totalShotsLandedCounter.Style = textStyle;
            totalShotsLandedCounter.Position = new Vector2(200.0f, 200.0f);
            totalShotsLandedCounter.Name = String.Format("TotalShots");
            totalShotsLandedCounter.Visible = true;
            totalShotsLandedCounter.Folder = this;

            totalHitsCounter = new GUIText();
            totalHitsCounter.Style = textStyle;
            totalHitsCounter.Position = new Vector2(200.0f, 275.0f);
            totalHitsCounter.Name = "TotalHits";
            totalHitsCounter.Visible = true;
            totalHitsCounter.Folder = this;

            OverAllAccuracy = new GUIText();
            OverAllAccuracy.Style = textStyle;
            OverAllAccuracy.Position = new Vector2(200.0f, 350.0f);
            OverAllAccuracy.Name = "Accuracy";
            OverAllAccuracy.Visible = true;
            OverAllAccuracy.Folder = this;

            totalDeathsCounter = new GUIText();
            totalDeathsCounter.Style = textStyle;
            totalDeathsCounter.Position = new Vector2(200.0f, 425.0f);
            totalDeathsCounter.Name = "TotalDeaths";
            totalDeathsCounter.Visible = true;
            totalDeathsCounter.Folder = this;

            // Filled on wake with the x2 bonus that the wake applies to the score.
            campaignCompletionBonus = new GUIText();
            campaignCompletionBonus.Style = textStyle;
            campaignCompletionBonus.Position = new Vector2(200.0f, 500.0f);
            campaignCompletionBonus.Name = String.Format("CampaignBonus");
            campaignCompletionBonus.Visible = true;
            campaignCompletionBonus.Folder = this; 

            totalFinalScore = new GUIText();
            totalFinalScore.Style = textStyle;
            totalFinalScore.Position = new Vector2(200.0f, 575.0f);
            totalFinalScore.Name = "FinalScore";
            totalFinalScore.Visible = true;
            totalFinalScore.Folder = this;            
        }

        private void doCreateTotalShotsCounterLabel()
        {
            totalShotsLandedCounter.Text = String.Format("Total Shots........." + UserStatsCollector.totalShotsFired);
        }

        private void doCreateTotalHitsCounterLabel()
        {
            totalHitsCounter.Text = "Total Hits.........." + UserStatsCollector.totalHits;
        }        

        private void doCreateAccuracyCalcLabel()
        {
            int accuracy = 0;
            if (UserStatsCollector.totalShotsFired > 0)
                accuracy = (int)((float)UserStatsCollector.totalHits / (float)UserStatsCollector.totalShotsFired * 100f);
            OverAllAccuracy.Text = "Accuracy.........." + accuracy + "%";
        }

        private void doCreateNumberOfDeathsLabel()
        {
            totalDeathsCounter.Text = "Total Deaths......" + UserStatsCollector.totalLivesLost;
        }

        private void doCreateCampaignCompletionBonusScore()
        {
            // Fixed text; the doubling itself happens in OnLevelStatsSummaryWake.
            campaignCompletionBonus.Text = "Campaign Completed Bonus...x2";

        }

        private void doCreateGamerFinalScoreLabel()
        {
            totalFinalScore.Text = "Final Score......." + Game.GameState.pPlayerTotalScore;
        }

        private void doCreateExiteButton()
        {
            GUIText exitLabel = new GUIText();

            GUITextStyle labelStyle = new GUITextStyle();
            labelStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_24_RESOURCE_REF;
            labelStyle.TextColor[CustomColor.CUSTOM1] = GuiConstants.GUI_ELECTRIC_BLUE;
            labelStyle.SizeToText = true;

            exitLabel.Style = labelStyle;
            exitLabel.Position = new Vector2(150.0f, 700.0f);
            exitLabel.Text = "Press A to return to Main Menu";
            exitLabel.Name = "GuiGameOverMenuExit";
            exitLabel.Visible = true;
            exitLabel.Folder = this;
        }

    }
}
