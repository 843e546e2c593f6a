/*
 * Shows an end-of-game scorecard over the level-stats backdrop and returns to the main menu on a
 * button press. The constructor builds the title, the prompt and five empty stat labels, then
 * binds input. The wake handler freezes game time, stops controller vibration and fills the labels
 * from UserStatsCollector and the game state. resume() undoes the freeze, clears the stats,
 * records the score when allowed and leaves for the main menu.
 */
#region
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Platform;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion
namespace StarterGame2D.UI
{
    public class GuiGameOverScreen : GUIBitmap, IGUIScreen
    {
        /// <summary>
        /// These labels are fields because the constructor creates them once and each wake rewrites
        /// their Text.
        /// </summary>
        private GUIText totalHitsCounter;
        private GUIText totalShotsLandedCounter;
        private GUIText OverAllAccuracy;
        private GUIText totalDeathsCounter;
        private GUIText totalFinalScore;
        private GUITextStyle textStyle;



        public GuiGameOverScreen()
        {
            // SizeToBitmap is off, so the explicit Size below governs, while PreserveAspectRatio
            // keeps the backdrop's proportions inside it.
            GUIBitmapStyle lGuiStyle =
                new GUIBitmapStyle();
            lGuiStyle.SizeToBitmap = false;

            lGuiStyle.PreserveAspectRatio = true;
           
            Name = "GuiGameOver";
            Style = lGuiStyle;
            Bitmap = GuiConstants.GUI_LEVEL_STATS_SUMMARY_MODE_MENU_BITMAP_RESOURCE_REF;
            Size = new Vector2(800, 600);

           

            #region scorecard title

            // The title is a local because its text never changes. Setting Folder to this is what
            // attaches it to the screen.
            GUIText titleLabel = new GUIText();
            GUITextStyle titleStyle = new GUITextStyle();
            titleStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_72_RESOURCE_REF ;
            titleStyle.TextColor[CustomColor.Base] = GuiConstants.GUI_ELECTRIC_BLUE ;
            titleStyle.SizeToText = true;
            
            titleLabel.Style = titleStyle;
            titleLabel.Position = new Vector2(170, 40);
            titleLabel.Text = string.Format("Game Over");
            titleLabel.Name = string.Format("GuiGameOverMenuLabel");
            titleLabel.Visible = true;
            titleLabel.Folder = this;

            

            #endregion

            // Assigning the wake handler means the stats shown are those current when the screen
            // wakes, not when it was built.
            OnGUIWake = OnLevelStatsSummaryWake;

            // doSetTextStyle must run before doCreateLabels. Each label copies textStyle into its
            // Style at creation and would otherwise receive null.
            doSetContentControls();
            doSetTextStyle();
            doCreateExiteButton();
            doCreateLabels();
        }//eof ctor

        public void OnLevelStatsSummaryWake(GUIControl mainGuiControl)
        {
            // Zero on both motors stops any rumble still running on the player's controller.
            InputManager.Instance.SetVibration(Game.playerControllerIndex,0,0);
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF);
            Game._myGame.doWait();
            // A time scale of 0 halts the simulation behind the scorecard. resume sets it back to
            // 1.
            TorqueEngineComponent.Instance.GameTimeScale = 0;
            // These only set Text, so they rely on the labels already made in the constructor.
            doCreateTotalShotsCounterLabel();
            doCreateTotalHitsCounterLabel();
            doCreateAccuracyCalcLabel();
            doCreateNumberOfDeathsLabel();
            doCreateGamerFinalScoreLabel();
            Game.doCleanMemory();
            Game._myGame.doWait();
            

        }//eof

        private void doSetContentControls()
        {
            if (GuiConstants.XBOX360_BUILD)
            {
                // The device name joins the controller prefix with the player's index, so only
                // that player's pad is bound. A, Y and Start all lead to resume.
                int xBoxGamepadID = InputManager.Instance.FindDevice(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
                InputMap.BindCommand(xBoxGamepadID, (int)XGamePadDevice.GamePadObjects.A,
                    null, resume);

                InputMap.BindCommand(xBoxGamepadID, (int)XGamePadDevice.GamePadObjects.Y,
                    null, resume);

                InputMap.BindCommand(xBoxGamepadID, (int)XGamePadDevice.GamePadObjects.Start,
                   null, resume);

                
            }

            // This is skipped with the current flag. When enabled, A, Enter, Escape and B each
            // call resume.
            if (GuiConstants.KEYBOARD_BUILD)
            {
                int keyboardID = InputManager.Instance.FindDevice("keyboard");
                InputMap.BindCommand(keyboardID, (int)Keys.A,
                                   null, resume);
                InputMap.BindCommand(keyboardID, (int)Keys.Enter,
                                   null, resume);
                InputMap.BindCommand(keyboardID, (int)Keys.Escape,
                                   null, resume);
                InputMap.BindCommand(keyboardID, (int)Keys.B,
                                   null, resume);
            }
        }//eod

       
        #region Setup  Components
        private void resume()
        {
            TorqueEngineComponent.Instance.GameTimeScale = 1;
            // Level stats and running totals are both cleared only after the wake handler has
            // displayed them.
            UserStatsCollector.doResetUserLevelStats();
            UserStatsCollector.doResetGamePlayTotalStats();
            
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);


            // The submitted score comes from the game state rather than the stats just reset. It
            // is sent only in campaign mode with the high-score board enabled, labelled with the
            // current level string.
            if (LevelManagerComponent.isCampaignMode && Game.highscoreBoardEnabled)
            {
                    Game._myGame.addNewScore("Campaign Mode",
                       Game._myGame.pGameState.pPlayerTotalScore,
                        LevelManagerComponent.GetCurrentLevelStr());

            }

            Game._myGame.ExitToMainMenu();


        }//eof
        #endregion
        private void doSetTextStyle()
        {

            textStyle = new GUITextStyle();
            textStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_48_RESOURCE_REF  ;
            textStyle.TextColor[CustomColor.Base] = GuiConstants.GUI_MENU_ITEM_SELECTED ;
            textStyle.SizeToText = true;
        }//eof

        /// <summary>
        /// Shots is created last but placed highest at y 200. The on-screen order runs shots, hits,
        /// accuracy, deaths, score, in 75-pixel steps.
        /// </summary>
        private void doCreateLabels()
        {

            totalHitsCounter = new GUIText();
            totalHitsCounter.Style = textStyle;
            totalHitsCounter.Position = new Vector2(200, 275);
            totalHitsCounter.Name = "TotalHits";
            totalHitsCounter.Visible = true;
            totalHitsCounter.Folder = this;

            OverAllAccuracy = new GUIText();
            OverAllAccuracy.Style = textStyle;
            OverAllAccuracy.Position = new Vector2(200, 350);
            OverAllAccuracy.Name = "Accuracy";
            OverAllAccuracy.Visible = true;
            OverAllAccuracy.Folder = this;


          
            totalDeathsCounter = new GUIText();
            totalDeathsCounter.Style = textStyle;
            totalDeathsCounter.Position = new Vector2(200, 425);
            totalDeathsCounter.Name = "TotalDeaths";
            totalDeathsCounter.Visible = true;
            totalDeathsCounter.Folder = this;

            totalFinalScore = new GUIText();
            totalFinalScore.Style = textStyle;
            totalFinalScore.Position = new Vector2(200, 500);
            totalFinalScore.Name = "FinalScore";
            totalFinalScore.Visible = true;
            totalFinalScore.Folder = this;

            totalShotsLandedCounter = new GUIText();
            totalShotsLandedCounter.Style = textStyle;
            totalShotsLandedCounter.Position = new Vector2(200, 200);
            totalShotsLandedCounter.Name = string.Format("TotalShots");
            totalShotsLandedCounter.Visible = true;
            totalShotsLandedCounter.Folder = this;

        }//eof

        private void doCreateTotalShotsCounterLabel()
        {
            totalShotsLandedCounter.Text = string.Format("Total Shots........."
                + UserStatsCollector.totalShotsFired);
        }

        private void doCreateTotalHitsCounterLabel()
        {
            totalHitsCounter.Text = "Total Hits.........." + UserStatsCollector.totalHits;
         
        }
        private void doCreateAccuracyCalcLabel()
        {
            int accuracy = 0;
            // The guard keeps the division away from zero shots, which shows 0%.
            if (UserStatsCollector.totalShotsFired > 0)
            {
                // Float division then truncation: 7 hits of 9 shots gives 77.77, which shows as
                // 77%.
                accuracy = (int) ((float)UserStatsCollector.totalHits / (float)UserStatsCollector.totalShotsFired *100);
            }
            OverAllAccuracy.Text = "Accuracy.........." + accuracy +"%" ;
           
        }
        private void doCreateNumberOfDeathsLabel()
        {
            totalDeathsCounter.Text = "Total Deaths......" + UserStatsCollector.totalLivesLost;

        }
        private void doCreateGamerFinalScoreLabel()
        {
            totalFinalScore.Text = "Final Score......." + Game.GameState.pPlayerTotalScore;
        }

        /// <summary>
        /// This adds a text prompt, not a button. Pressing A exits through the binding made in
        /// doSetContentControls.
        /// </summary>
        private void doCreateExiteButton()
        {
            // exit button
            GUIText exitLabel = new GUIText();
            GUITextStyle exitStyle = new GUITextStyle();
            exitStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_24_RESOURCE_REF ;
            exitStyle.TextColor[CustomColor.Base] = GuiConstants.GUI_ELECTRIC_BLUE  ;
            exitStyle.SizeToText = true;

            exitLabel.Style = exitStyle;

            exitLabel.Position = new Vector2(150, 680 );
            exitLabel.Text = "Press A to return to Main Menu";

            exitLabel.Name = string.Format("GuiGameOverMenuExit");
            exitLabel.Visible = true;
            exitLabel.Folder = this;

        }//eof
    }
}
