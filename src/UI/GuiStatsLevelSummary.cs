/*
 * Shows the end-of-level statistics screen, works out the level bonus and adds it to the player's
 * score. The constructor builds the background, header, text labels and footer and binds the
 * continue keys; the shared text style is created before the labels because each label takes it
 * from the textStyle field. When the screen wakes, OnLevelStatsSummaryWake stops rumble, sets the
 * game time scale to zero and fills the labels in a fixed order: the bonus ratio must be set
 * before the bonus points, and the points added before the total is shown. Any bound key or button
 * calls resume, which restores time, resets the level stats and either continues the campaign or
 * returns to the main menu.
 */
using System;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Materials;
using GarageGames.Torque.Sim;

using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using GarageGames.Torque.Platform;

namespace StarterGame2D.UI
{
    /// <summary>
    /// Acts both as the full-screen bitmap and as the screen object; every text control built here
    /// is parented to it through its Folder property.
    /// </summary>
    public class GuiStatsLevelSummary : GarageGames.Torque.GUI.GUIBitmap, GarageGames.Torque.GUI.IGUIScreen
    {     
     /// <summary>
     /// The stat labels are kept as fields because the wake handler rewrites their Text each time
     /// the screen is shown; the header and footer are locals since nothing updates them later.
     /// </summary>
     private GUIText hitsPerLevelCounter;
     private GUIText shotsPerLevelCounter;
     private GUIText calculatedAccuracyPerLevel;
     private GUIText deathsPerLevelCounter;
     private GUIText rawLevelScore;
     private GUIText levelBonusPercent;   
     private GUIText finalLevelBonusScore;
     private GUIText totalScoreLabel;

     /// <summary>
     /// Shared by all eight stat labels, so changing it restyles them together.
     /// </summary>
     private GUITextStyle textStyle;

     /// <summary>
     /// Bonus percentage from accuracy minus the death penalty, clamped at zero; set by
     /// doSetLevelBonusRatio and read by doCalcLevelBonusScore, so those two calls must keep their
     /// order.
     /// </summary>
     private double levelBonusRatio;
     /// <summary>
     /// Bonus points for the level, computed by doCalcLevelBonusScore and then added to the total
     /// score by doUpdateTotalScore.
     /// </summary>
     private int levelBonusPoints;



        //----------------------------
        //----------------------------
        public GuiStatsLevelSummary()
        {
            // Order matters: doSetTextStyle must run before doBuildLabels, otherwise the labels
            // would take a null style from the field. The wake handler registered here runs each
            // time the screen is shown, not at construction.
            doBuildBackGround();
            doBuildHeader();
            OnGUIWake = new OnWakeDelegate(OnLevelStatsSummaryWake);         
            doSetContentControls();
            doSetTextStyle();
            doBuildLabels();
            doBuildFooter();
        }


        //___________________________________________________________
        //___________________________________________________________
        //                         METHODS
        //___________________________________________________________                                      
        //___________________________________________________________
        public void OnLevelStatsSummaryWake(GUIControl mainGuiControl)
        {
            //Pause the Game, So The Next level Doesnt Start
            if (Game.GameState.pActivePlayer != null)
            {
                // Stops controller vibration so it does not keep going while the game sits on this
                // screen; skipped when there is no active player.
                Game.GameState.pActivePlayer.Components.FindComponent <PlayerMovementComponent>().doHaltRumble();
            }
            Game._myGame.doWait();
            // Zero time scale freezes scaled game time while the screen is up; resume sets it back
            // to 1.0 once the player continues.
            TorqueEngineComponent.Instance.GameTimeScale = 0f;

            //Calculate Player 1's Accuracy
            doSetTotalShotsCounter();
            // The bonus steps depend on each other: the ratio feeds the points, and the points are
            // added to the total before the total label is written, so the displayed total already
            // includes this level's bonus.
            doSetTotalHitsCounter();
            doAccuracyCalc();
            doSetNumberOfDeaths();
            doSetRawLevelScore();
            doSetLevelBonusRatio();
            doCalcLevelBonusScore();
            doUpdateTotalScore();
        }

        //___________________________________________________________
        //___________________________________________________________
        //    (Buffer IO) Device -> provides Game Controller Information to the User Interface
        //___________________________________________________________
        //___________________________________________________________

        private void doSetContentControls()
        {

            // Both flags can be true, in which case controller and keyboard are bound together.
            // Every binding goes to resume, so any of these buttons or keys leaves the screen.
            if (GuiConstants.XBOX360_BUILD)
            {
                int xBoxController;
                // The device name is the controller reference with the current player's controller
                // index appended, so only that player's pad is bound.
                xBoxController = InputManager.Instance.FindDevice(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
                InputMap.BindCommand(xBoxController, (int)InputState.Action.MenuDown, null, this.resume);
                InputMap.BindCommand(xBoxController, (int)InputState.Action.MenuUp, null, this.resume);
                InputMap.BindCommand(xBoxController, (int)InputState.Action.MenuConfirm, null, this.resume);
            }

            if (GuiConstants.KEYBOARD_BUILD)
            {
                int keyboard;
                keyboard = InputManager.Instance.FindDevice("keyboard");
                // A, Enter, Escape and B all do the same thing here; there is no separate cancel
                // action.
                InputMap.BindCommand(keyboard, (int)Keys.A, null, this.resume);
                InputMap.BindCommand(keyboard, (int)Keys.Enter, null, this.resume);
                InputMap.BindCommand(keyboard, (int)Keys.Escape, null, this.resume);
                InputMap.BindCommand(keyboard, (int)Keys.B, null, this.resume);
            }
           
        
        
        }

        //___________________________________________________________
        //___________________________________________________________
        //    Resume -> resumes game from pause screen
        //___________________________________________________________
        //___________________________________________________________
        private void resume()
        {
            // The total-stats update runs before the level-stats reset, then normal game speed is
            // restored and the menu select sound plays.
            UserStatsCollector.doUpdateTotalGameStats();
            TorqueEngineComponent.Instance.GameTimeScale = 1.0f;
            UserStatsCollector.doResetUserLevelStats();
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);


            // Campaign play moves on to the next level unless the player has reached game over;
            // game over and any non-campaign mode go back to the main menu.
            if (LevelManagerComponent.isCampaignMode)
            {
                
                if (Game.GameState.CURRENT_PLAYER_STATE != GameStateComponent.PLAYER_STATE.GAMEOVER)
                {
                   
                    Game.doCleanMemory();
                    // The next level's scroller background and shield count are set before
                    // continueGame is called.
                    doSetScrollerBackGroundAndSetShield();
                    Game._myGame.continueGame();
                }
                else
                {
                    Game._myGame.ExitToMainMenu();
                }

            }
            else
            {//@if we are in freeplay modes, then we just want to return to the parent selecxt gui stuff
                Game._myGame.ExitToMainMenu();
            }
        }


        private void doSetScrollerBackGroundAndSetShield()
        {
            // Chooses by the level manager's current state: the scroller named ailenWritingScoller
            // takes the material of a named static sprite, and the shield count is set to 3, 4, 5
            // or 10 for the squid, robot, bee and campaign bonus levels.
            switch (LevelManagerComponent.LevelManagerState)
            {
                case LevelManagerComponent.LEVELMANAGER_STATE.SQUID_LEVEL:
                    {
                        // The sprite's material is assigned to the scroller, so the scroller draws
                        // that sprite's image from now on.
                        TorqueObjectDatabase.Instance.FindObject<T2DScroller>("ailenWritingScoller").Material = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("scrollerBlackHole").Material;
                        Game.GameState.pShieldsAvailable = 3;
                        break;
                    }
                case LevelManagerComponent.LEVELMANAGER_STATE.ROBOT_LEVEL:
                    {
                        TorqueObjectDatabase.Instance.FindObject<T2DScroller>("ailenWritingScoller").Material = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("scrollerNebula").Material;
                        Game.GameState.pShieldsAvailable = 4;
                        break;
                    }
                case LevelManagerComponent.LEVELMANAGER_STATE.BEE_LEVEL:
                    {
                        TorqueObjectDatabase.Instance.FindObject<T2DScroller>("ailenWritingScoller").Material = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("scrollerQuasar").Material;
                        Game.GameState.pShieldsAvailable = 5;
                        break;
                    }
                case LevelManagerComponent.LEVELMANAGER_STATE.CAMPAIGN_BONUS_LEVEL:
                    {

                        TorqueObjectDatabase.Instance.FindObject<T2DScroller>("ailenWritingScoller").Material = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("scrollerStarField").Material;
                        SoundEffectSoundController.PlaySoundEffect("player1UpNoise");
                        // Example: 2 lives remaining become 12; the lives-increased event is then
                        // raised so listeners of that event see the new count.
                        Game.GameState.pPlayerLivesRemaining = Game.GameState.pPlayerLivesRemaining + 10;
                        TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnPlayerLivesIncreasedEvent, null);
                        
                        Game.GameState.pShieldsAvailable = 10;
                        break;
                    }

                // Any other level state leaves the scroller material and shield count as they
                // were.
                default:
                    { return; }
            }

        }
        //___________________________________________________________
        //___________________________________________________________
        //    Set Gui Buffer/Display Content Styles
        //___________________________________________________________
        //___________________________________________________________
        private void doSetTextStyle()
        {
            // Stored in a field because doBuildLabels reads it for every stat label; SizeToText
            // sizes each label to its text, which the wake handler changes.
            textStyle = new GUITextStyle();
            textStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_24_RESOURCE_REF;
            textStyle.TextColor[CustomColor.ColorBase] = GuiConstants.GUI_MENU_ITEM_SELECTED;
            textStyle.SizeToText = true;
        
        }


        //___________________________________________________________
        //___________________________________________________________
        //    Set Reference points for what image to use etc..
        //___________________________________________________________
        //___________________________________________________________

        //-----------------------------
        //-----------------------------
        //Set Background     
        private void doBuildBackGround()
        {
            GUIBitmapStyle backgroundStyle = new GUIBitmapStyle();
            backgroundStyle.SizeToBitmap = false;// we do not want it to size to the bitmap dimensions, we want it to stretch to cover the whole screen
            backgroundStyle.PreserveAspectRatio = true;
            
            // The screen covers an 800 by 600 area and is identified by this name.
            Name = "GuiLevelStatsMenu";
            Style = backgroundStyle;
            Bitmap = GuiConstants.GUI_LEVEL_STATS_SUMMARY_MODE_MENU_BITMAP_RESOURCE_REF;
            Size = new Vector2(800, 600);
        }

        //-----------------------------
        //-----------------------------
        //Set Header
        private void doBuildHeader()
        {
            GUIText headerText = new GUIText();

            GUITextStyle headerStyle = new GUITextStyle();
            headerStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_72_RESOURCE_REF;
            headerStyle.TextColor[CustomColor.ColorBase] = GuiConstants.GUI_ELECTRIC_BLUE;
            headerStyle.SizeToText = true;

            headerText.Style = headerStyle;
            headerText.Position = new Vector2(150, 40);
            headerText.Text = string.Format("Level Stats");
            headerText.Name = string.Format("GuiStatsHeaderLabel");
            headerText.Visible = true;
            // Setting Folder to this screen attaches the header to it, so it is shown as part of
            // this screen.
            headerText.Folder = this;
        }

        //-----------------------------
        //-----------------------------
        //Set Footer
        private void doBuildFooter()
        {
            // Built the same way as the header but with the smaller font constant; like the header
            // it is a local that nothing updates later.
            GUIText footerText = new GUIText();
            GUITextStyle footerStyleText = new GUITextStyle();
            footerStyleText.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_24_RESOURCE_REF;
            footerStyleText.TextColor[CustomColor.ColorBase] = GuiConstants.GUI_ELECTRIC_BLUE;
            footerStyleText.SizeToText = true;

            footerText.Style = footerStyleText;
            footerText.Position = new Vector2(250, 700);
            footerText.Text = string.Format("Press A to continue");
            footerText.Name = string.Format("GuiStatsMenuLabe2");
            footerText.Visible = true;
            footerText.Folder = this;
        }


        /// <summary>
        /// Creates the eight stat labels in a column at x 75, spaced 50 apart from y 150 to 500.
        /// Their Text stays empty until the wake handler fills them.
        /// </summary>
        private void doBuildLabels()
        {
            //Build Shots Per Total Level Stat Counter
            shotsPerLevelCounter = new GUIText();
            shotsPerLevelCounter.Style = textStyle;
            shotsPerLevelCounter.Position = new Vector2(75, 150);
            shotsPerLevelCounter.Name = string.Format("Shots");
            shotsPerLevelCounter.Visible = true;
            shotsPerLevelCounter.Folder = this;

            //Build Hits Per Total Level Stat Counter
            hitsPerLevelCounter = new GUIText();
            hitsPerLevelCounter.Style = textStyle;
            hitsPerLevelCounter.Position = new Vector2(75, 200);
            hitsPerLevelCounter.Name = string.Format("Hits");
            hitsPerLevelCounter.Visible = true;
            hitsPerLevelCounter.Folder = this;

            //Build Accuracy per Level 
            calculatedAccuracyPerLevel = new GUIText();
            calculatedAccuracyPerLevel.Style = textStyle;
            calculatedAccuracyPerLevel.Position = new Vector2(75, 250);
            calculatedAccuracyPerLevel.Name = string.Format("Accuracy");
            calculatedAccuracyPerLevel.Visible = true;
            calculatedAccuracyPerLevel.Folder = this;
            
            //Build Deaths Per Level 
            deathsPerLevelCounter = new GUIText();
            deathsPerLevelCounter.Style = textStyle;
            deathsPerLevelCounter.Position = new Vector2(75, 300);
            deathsPerLevelCounter.Name = string.Format("Deaths");
            deathsPerLevelCounter.Visible = true;
            deathsPerLevelCounter.Folder = this;
   
            //Build Raw User score perlevel without The Level Bonus
            rawLevelScore = new GUIText();
            rawLevelScore.Style = textStyle;
            rawLevelScore.Position = new Vector2(75.0f, 350.0f);
            rawLevelScore.Name = string.Format("RawLevelScore");
            rawLevelScore.Visible = true;
            rawLevelScore.Folder = this;

            //Build Bonus Ratio Per Level
            levelBonusPercent = new GUIText();
            levelBonusPercent.Style = textStyle;
            levelBonusPercent.Position = new Vector2(75, 400);
            levelBonusPercent.Name = "LevelBonus";
            levelBonusPercent.Visible = true;
            levelBonusPercent.Folder = this;


            //Build Final Actual Bonus Points added to total Score
             finalLevelBonusScore= new GUIText(); 
             finalLevelBonusScore.Style = textStyle;
             finalLevelBonusScore.Position = new Vector2(75, 450);
             finalLevelBonusScore.Name = string.Format("FinalLevelBonusScore");
             finalLevelBonusScore.Visible = true;
             finalLevelBonusScore.Folder = this;

            
            //Set Total Player Score From Past Levels
             totalScoreLabel = new GUIText();
             totalScoreLabel.Style = textStyle;
             totalScoreLabel.Position = new Vector2(75.0f, 500.0f);
             totalScoreLabel.Name = "FinalTotalScore";
             totalScoreLabel.Visible = true;
             totalScoreLabel.Folder = this;

        }


        private void doSetTotalShotsCounter()
        {
            // Text is rebuilt from the level stats on each wake, so each showing reflects the
            // current counts.
            shotsPerLevelCounter.Text = "Shots........................."+UserStatsCollector.pNumberOfShotsPerLevel;
        }
        private void doSetTotalHitsCounter()
        {
            hitsPerLevelCounter.Text = "Hits.........................." + UserStatsCollector.pNumberOfHitsDetectedPerLevel;
        }

        private void doAccuracyCalc()
        {
            // Starts at 0 so a level with no shots shows 0% instead of dividing by zero.
            int accuracyPercent = 0;
            if (UserStatsCollector.pNumberOfShotsPerLevel > 0)
            {
                // Float division gives the fraction before scaling, and the int cast truncates: 1
                // hit from 3 shots gives 33.33 and shows 33%.
                accuracyPercent = (int)((float)UserStatsCollector.pNumberOfHitsDetectedPerLevel / (float)UserStatsCollector.pNumberOfShotsPerLevel * 100);
            }
            calculatedAccuracyPerLevel.Text = "Accuracy...................." + accuracyPercent  + "%";
        }

        private void doSetNumberOfDeaths()
        {
            deathsPerLevelCounter.Text="Deaths......................."+UserStatsCollector.pNumberLivesLostPerLevel;
        }

        private void doSetRawLevelScore()
        {
            rawLevelScore.Text="Raw Level Score.........."+UserStatsCollector.pLevelScore;
        }

        private void doSetLevelBonusRatio()
        {
            // Repeats the accuracy calculation from doAccuracyCalc, so both labels use the same
            // truncated percentage.
            int currentAccuracyPercent = 0;
            if (UserStatsCollector.pNumberOfShotsPerLevel > 0)
            {
                currentAccuracyPercent = (int)((float)UserStatsCollector.pNumberOfHitsDetectedPerLevel / (float)UserStatsCollector.pNumberOfShotsPerLevel * 100);
            }
            // Each life lost takes 10 percentage points off the bonus. Example: 75% accuracy with
            // 2 deaths gives 75 - 20 = 55%.
            int deathPenaltyPercent = UserStatsCollector.pNumberLivesLostPerLevel*10;            
            levelBonusRatio = currentAccuracyPercent - deathPenaltyPercent;
            // Clamped at zero: 75% accuracy with 9 deaths gives -15, which is shown as 0%, so
            // deaths can remove the bonus but not make it negative.
            if (levelBonusRatio < 0)
            {
                levelBonusRatio = 0;
            }
            levelBonusPercent.Text ="Level Bonus %............."+levelBonusRatio+"%";
        }

        private void doCalcLevelBonusScore()
        {
            // The division by 100 is done in double arithmetic because levelBonusRatio is a
            // double. Example: a level score of 2000 with a 55% ratio gives 1100 points, and any
            // fraction is truncated by the int cast.
            levelBonusPoints = (int)(UserStatsCollector.levelScore * (levelBonusRatio / 100));
            // The ratio is already at least zero, so this only takes effect if the level score
            // itself is negative.
            if (levelBonusPoints < 0) { levelBonusPoints = 0; }
            finalLevelBonusScore.Text = "Level Bonus Score........"+levelBonusPoints;
        }

        private void doUpdateTotalScore()
        {
            // Adds the bonus to the running score through the game state, then reads the updated
            // total back for the label.
            Game.GameState.addScoreValueToCurrentScore(levelBonusPoints);
            totalScoreLabel.Text="Total Score................"+Game.GameState.pPlayerTotalScore;
        }


        
       
    }
}
