/*
 * Shows the online campaign top-20 list and returns to the main menu on a button press. The
 * constructor builds the background, title labels and footer, and binds the return buttons once.
 * Each wake plays a menu sound, rebuilds the score rows from a fresh high-score query and calls
 * the game's wait routine. Rows are GUIText children of this screen tracked in listOfHighScores,
 * so a rebuild first detaches the previous rows.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.MathUtil;
using System.Collections.Generic;
using Highscores2;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;

namespace StarterGame2D.UI
{
    /// <summary>
    /// GuiHighScoreScreen Menu
    /// </summary>
    public class GuiHighScoreScreen : GUIBitmap, IGUIScreen
    {
        /******************************
        * Private Member Variables that Change During Gameplay
        ******************************/

        private GUITextStyle textStyle;
        /// <summary>
        /// Holds the score rows currently attached to the screen, so the next wake can detach them.
        /// </summary>
        private List<GUIText> listOfHighScores = new List<GUIText>();

		/******************************
		* DoOnObjectRegister Methods
		******************************/
		public GuiHighScoreScreen()
			: base()
		{
			this.Name = "GuiCampaignHighScoreMenu";

			GUIBitmapStyle guiBitmapStyle = new GUIBitmapStyle();
			// The size is fixed at 800 by 600 below with the aspect ratio kept, rather than taken
			// from the bitmap.
			guiBitmapStyle.SizeToBitmap = false;
			guiBitmapStyle.PreserveAspectRatio = true;

			this.Style = guiBitmapStyle;
			this.Bitmap = GuiConstants.GUI_LEVEL_STATS_SUMMARY_MODE_MENU_BITMAP_RESOURCE_REF;
			this.Size = new Vector2(800, 600);

			GUITextStyle titleStyle = new GUITextStyle();
			titleStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_36_RESOURCE_REF;
			titleStyle.TextColor[CustomColor.DefaultColor] = GuiConstants.GUI_ELECTRIC_BLUE;
			titleStyle.SizeToText = true;


			GUIText titleLabel = new GUIText();
			titleLabel.Style = titleStyle;
			titleLabel.Position = new Vector2(90, 40);
			titleLabel.Text = string.Format("Campaign Mode High Scores");
			titleLabel.Name = string.Format("GuiHighScoresLabelBottom");
			titleLabel.Visible = true;
			// Setting Folder attaches the label to this screen. The labels are not stored because
			// nothing here changes them afterwards.
			titleLabel.Folder = this;

			GUIText subtitleLabel = new GUIText();
			subtitleLabel.Style = titleStyle;
			subtitleLabel.Position = new Vector2(250, 80);
			subtitleLabel.Text = string.Format("Global Top 20");
			subtitleLabel.Name = string.Format("GuiHighScoresLabelTop");
			subtitleLabel.Visible = true;
			subtitleLabel.Folder = this;


			// The score list is reloaded each time the screen wakes, rather than once at
			// construction.
			this.OnGUIWake = new OnWakeDelegate(OnLevelStatsSummaryWake);
            doSetContentControls();
            doSetTextStyle();

            GUIText bottomLabel = new GUIText();

            GUITextStyle btmStyle = new GUITextStyle();
			btmStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_24_RESOURCE_REF;
            btmStyle.TextColor[CustomColor.DefaultColor] = GuiConstants.GUI_ELECTRIC_BLUE;
            btmStyle.SizeToText = true;

            bottomLabel.Style = btmStyle;
            bottomLabel.Position = new Vector2(150, 700);
			bottomLabel.Text = string.Format("Press A to return to Main Menu");
            bottomLabel.Name = string.Format("GuiStatsMenuLabel2");
            bottomLabel.Visible = true;
            bottomLabel.Folder = this;
        }


        /******************************
        * Init Methods                                    
        ******************************/
        public void OnLevelStatsSummaryWake(GUIControl mainGuiControl)
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF);
            doPopulateTopScoresList();
            Game._myGame.doWait();

        }

        private void doSetContentControls()
        {
            // Both blocks run when both build flags are set, which binds the controller and the
            // keyboard together.
            if (GuiConstants.XBOX360_BUILD)
            {
                // The index is read when the screen is built, so a later change of
                // Game.playerControllerIndex does not rebind these buttons.
                int index = InputManager.Instance.FindDevice(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
                // The make delegate is null and resume is the break delegate, so resume runs when
                // the button is released.
                InputMap.BindCommand(index, (int)MenuControlScheme.Back, null, resume);
                InputMap.BindCommand(index, (int)MenuControlScheme.Menu, null, resume);
                InputMap.BindCommand(index, (int)MenuControlScheme.Select, null, resume);        

            }
            if (GuiConstants.KEYBOARD_BUILD)
            {
                int index = InputManager.Instance.FindDevice("keyboard");
                InputMap.BindCommand(index, (int)Keys.A, null, resume);
                InputMap.BindCommand(index, (int)Keys.Enter, null, resume);
                InputMap.BindCommand(index, (int)Keys.Escape, null, resume);
                InputMap.BindCommand(index, (int)Keys.B, null, resume);
            }
        }



        /**********************************
         * Control Functions ... Begin   
         **********************************/
        private void resume()
        {

            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
            Game._myGame.ExitToMainMenu();

        }

        /********************************
         * Init Methods                                    
         ********************************/
        private void doSetTextStyle()
        {
            // Builds the style kept in textStyle; the score rows make their own styles in
            // buildNextScoreLabel.
            textStyle = new GUITextStyle();
			textStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_24_RESOURCE_REF;
            textStyle.TextColor[CustomColor.DefaultColor] = GuiConstants.GUI_MENU_ITEM_SELECTED;
            textStyle.SizeToText = true;
        }
        
        private void doPopulateTopScoresList()
        {
            // Offline, or Trial Mode - Exit
            if (Guide.IsTrialMode || !Game.highscoreBoardEnabled || Gamer.SignedInGamers[(PlayerIndex)Game.playerControllerIndex] == null || !Gamer.SignedInGamers[(PlayerIndex)Game.playerControllerIndex].Privileges.AllowOnlineSessions)
            {
                // The list is left as it was: rows from an earlier successful visit are neither
                // cleared nor refreshed.
                return;
            }

            // Asks for at most 20 "Campaign Mode" entries, with board, year and week passed as
            // null. Fewer rows are built when fewer scores come back, and none when the result is
            // empty.
            Highscore[] topScores = Storage.Instance.QueryHighscores(
                null, // board
                "Campaign Mode", // category
                null, // year
                null, // week
                20);

            // The labels of the last visit are taken out of this folder before the list is built
            // again, so each visit shows one row per rank.
            foreach (GUIText oldLabel in listOfHighScores) oldLabel.Folder = null;
            listOfHighScores.Clear();

            // Add Pages GUIText controls
			for (int i = 0; i < topScores.Count(); i++)
			{
				// The row index i is both the rank shown and the vertical slot.
				listOfHighScores.Add(buildNextScoreLabel(i, topScores[i]));
			}
        }

        /// <summary>
        /// Builds one white row for rank i + 1 and attaches it to this screen.
        /// </summary>
        private GUIText buildNextScoreLabel(int i, Highscore scoreInfo)
        {
            GUIText textScore = new GUIText();
            GUITextStyle textScoreStyle = new GUITextStyle();
			textScoreStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_24_RESOURCE_REF;
			textScoreStyle.TextColor[CustomColor.DefaultColor] = Color.White;
            textScoreStyle.SizeToText = true;


            textScore.Style = textScoreStyle;
            // Rows start at y 150 and step down by 30: index 0 sits at 150 and index 19 at 720.
            textScore.Position = new Vector2(100, 150 + (30 * i));
            string gamertag = scoreInfo.Gamertag;
            // Gamertags are forced to exactly 20 characters so the score column lines up. Longer
            // ones are cut and shorter ones are padded with dots; for example, "Ace" becomes "Ace"
            // followed by 17 dots.
            if (gamertag.Length > 20)
            {
                gamertag = gamertag.Substring(0,20);
            }
            else if (gamertag.Length < 20)
            {
                for (; gamertag.Length < 20; gamertag += ".");
            }
            // For index 3, gamertag Ace and score 1200, this gives "#4 Ace" plus 17 dots, then
            // "...1200..." and the date in the current culture's short date form.
            string scoreLine = "#" + (1 + i) + " " + gamertag + "..." + scoreInfo.Score.ToString() + "..." + scoreInfo.Date.ToShortDateString();

			textScore.Text = string.Format(scoreLine);
			// Names are unique per rank, from GuiHighScoresLabel0 up to GuiHighScoresLabel19.
			textScore.Name = string.Format("GuiHighScoresLabel" + i);
            textScore.Visible = true;
            textScore.Folder = this;

            return textScore;
        }
    }
}
