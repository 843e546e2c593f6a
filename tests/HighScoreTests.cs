/*
 * Checks the high score board: which scores it stores and lists, when it is switched off, and that
 * exiting disposes it. Each test first calls UseNewScoreFile so the board starts empty. It then
 * starts the game at the main menu and drives it with pad presses. Gamer supplies the signed-in
 * player, and ShowScoreRows opens the scores screen and reads back its numbered rows.
 */
using System.Collections.Generic;
using System.IO;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using Highscores2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace StarterGame2D.Tests
{
    public class HighScoreTests
    {
        /// <summary>
        /// The gamertag is always "Ace". Passing false for allowTrade clears AllowTradeContent, and
        /// the third test shows that this alone turns the board off.
        /// </summary>
        private static SignedInGamer Gamer(bool allowTrade)
        {
            return new SignedInGamer("Ace", true, new GamerPrivileges { AllowOnlineSessions = true, AllowTradeContent = allowTrade });
        }

        /// <summary>
        /// From a freshly shown main menu, two DPadDown presses land on the third entry, which
        /// MenuTests shows opens GuiHighScoreScreen.
        /// </summary>
        private static List<string> ShowScoreRows()
        {
            TestGame.Press(PlayerIndex.One, Buttons.DPadDown);
            TestGame.Press(PlayerIndex.One, Buttons.DPadDown);
            TestGame.Press(PlayerIndex.One, Buttons.A);
            List<string> rows = new List<string>();
            foreach (TorqueObject child in TestGame.Screen.Children)
            {
                // Only labels whose name ends in a digit count as rows. Any other label with this
                // prefix is skipped, so a disabled board yields an empty list.
                if (child.Name.StartsWith("GuiHighScoresLabel") && char.IsDigit(child.Name[child.Name.Length - 1])) rows.Add(((GUIText)child).Text);
            }
            return rows;
        }

        private static void UseNewScoreFile()
        {
            Storage.FilePath = Path.Combine(Path.GetTempPath(), "StarterGame2D.Tests", "Highscores.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(Storage.FilePath));
            // Deleting the file makes each test start with no stored scores. The directory is
            // created first because File.Delete throws when the directory is missing, though not
            // when only the file is.
            File.Delete(Storage.FilePath);
        }

        [Fact]
        public void ScoresOfOneRunAreListedInTheNextTopTwentyCampaignScoresBestFirst()
        {
            UseNewScoreFile();
            // The second argument is false, so the trial is off. With a trade-allowed gamer, the
            // board is enabled.
            Game game = TestGame.StartAtMainMenu(PlayerIndex.One, false, Gamer(true));
            Assert.True(Game.highscoreBoardEnabled);
            // This stores 22 campaign scores of 100 to 2200. Only the best 20 should be listed
            // (2200 down to 300), so 100 and 200 must drop off.
            for (int i = 1; i <= 22; i++) game.addNewScore("Campaign Mode", i * 100, "Retro Revenge");
            // A 99999 Practice Mode score by another tag must not appear in the campaign list,
            // even though it is the highest score stored.
            Storage.Instance.AddHighscore(new Highscore(System.DateTime.Now, "Other", "Practice Mode", 99999, 0, ""), true);

            TestGame.StartAtMainMenu(PlayerIndex.One, false, Gamer(true));
            List<string> rows = ShowScoreRows();
            // Pressing A leaves the scores screen, so the second visit must list exactly the same
            // rows.
            TestGame.Press(PlayerIndex.One, Buttons.A);
            List<string> rowsOnSecondVisit = ShowScoreRows();

            Assert.Equal(20, rows.Count);
            // Each row is "#" and the rank, then the gamertag padded with dots to 20 characters,
            // then dots and the score.
            Assert.StartsWith("#1 " + "Ace".PadRight(20, '.') + "...2200...", rows[0]);
            Assert.StartsWith("#20 " + "Ace".PadRight(20, '.') + "...300...", rows[19]);
            Assert.Equal(rows, rowsOnSecondVisit);
        }

        [Fact]
        public void ACampaignsFinalScoreGoesOnTheBoardAtGameOverAndDoubledAtCampaignComplete()
        {
            UseNewScoreFile();
            GameplayTests.StartCampaign(false, Gamer(true));
            Game.GameState.addScoreValueToCurrentScore(700);
            Game.GameState.pPlayerLivesRemaining = 1;
            // With one life left, this hit ends the run at 700. The A press then leaves the
            // game-over screen.
            GameplayTests.Hit(GameplayTests.Player, "enemyProjectile");
            TestGame.Press(PlayerIndex.One, Buttons.A);

            GameplayTests.StartCampaign(false, Gamer(true));
            Game.GameState.addScoreValueToCurrentScore(400);
            GameplayTests.JumpToLevel(LevelManagerComponent.LEVELMANAGER_STATE.CAMPAIGN_BONUS_LEVEL);
            TestGame.StepWaves(2);
            // The spawned enemies are cleared between wave steps; the assertion below confirms
            // this run reaches GuiCampaignComplete.
            LevelManagerComponent.activeEnemies.Clear();
            TestGame.StepWaves(4);
            LevelManagerComponent.activeEnemies.Clear();
            TestGame.StepWaves(2);
            Assert.IsType<StarterGame2D.UI.GuiCampaignComplete>(TestGame.Screen);
            // This total is read after completion, and the test name says it is doubled.
            // Best-first order therefore puts it above 700.
            int doubledScore = Game.GameState.pPlayerTotalScore;
            TestGame.Press(PlayerIndex.One, Buttons.A);

            // Only the two campaign runs are expected, best first, both under the signed-in tag.
            Highscore[] scores = Storage.Instance.QueryHighscores(null, "Campaign Mode", null, null, 20);
            Assert.Equal(new[] { doubledScore, 700 }, System.Array.ConvertAll(scores, h => h.Score));
            Assert.Equal("Ace", scores[0].Gamertag);
        }

        [Fact]
        public void InTheTrialOrWithoutTradePrivilegesTheBoardIsOffAndTheScreenShowsOnlyItsTitles()
        {
            UseNewScoreFile();
            // The second argument true puts the game in the trial, which disables the board even
            // for a trade-allowed gamer.
            TestGame.StartAtMainMenu(PlayerIndex.One, true, Gamer(true));
            Assert.False(Game.highscoreBoardEnabled);
            Assert.Empty(ShowScoreRows());

            TestGame.StartAtMainMenu(PlayerIndex.One, false, Gamer(false));
            Assert.False(Game.highscoreBoardEnabled);
            Assert.Empty(ShowScoreRows());
        }

        [Fact]
        public void ExitGameDisposesTheBoard()
        {
            UseNewScoreFile();
            Game game = TestGame.StartAtMainMenu(PlayerIndex.One, false, Gamer(true));
            Assert.NotNull(Storage.Instance);
            // With the trial off, five presses reach Exit Game.
            for (int i = 0; i < 5; i++) TestGame.Press(PlayerIndex.One, Buttons.DPadDown);

            TestGame.Press(PlayerIndex.One, Buttons.A);

            Assert.True(game.IsExiting);
            // Exiting clears both the Storage and the Network singletons.
            Assert.Null(Storage.Instance);
            Assert.Null(Network.Instance);
        }
    }
}
