/*
 * Drives the main menu and its sub-screens with simulated pad presses. Each test checks the
 * focused button text, the current screen type, the sound cues played, or the level and mode
 * state. The one-argument StartAtMainMenu leaves the trial on: Exit Game then leads to
 * GuiTrialModeOver, and a seventh Purchase entry appears. Passing false turns the trial off, and
 * the list ends at Exit Game. Returning to the main menu puts focus back on Campaign Mode, which
 * is why each test counts its Down presses from the top. The entry order is Campaign Mode,
 * Practice Mode, Highscores, Instructions, Credits, Exit Game, then Purchase.
 */
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using StarterGame2D.UI;
using Xunit;

namespace StarterGame2D.Tests
{
    public class MenuTests
    {
        private static void Down(int times)
        {
            for (int i = 0; i < times; i++) TestGame.Press(PlayerIndex.One, Buttons.DPadDown);
        }

        private static void Select() { TestGame.Press(PlayerIndex.One, Buttons.A); }

        [Fact]
        public void TheDPadMovesTheFocusWithoutWrappingAndPlaysTheCycleCue()
        {
            TestGame.StartAtMainMenu(PlayerIndex.One);
            // Clearing the recorded cues means the Contains check below sees only cues from the
            // next press.
            TorqueEngineComponent.Instance.SFXDevice.PlayedCueNames.Clear();

            Down(1);
            Assert.Equal("Practice Mode", TestGame.FocusedButtonText);
            Assert.Contains(GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF, TorqueEngineComponent.Instance.SFXDevice.PlayedCueNames);

            // The first Up returns to Campaign Mode. The second does nothing because focus does
            // not wrap past the top.
            TestGame.Press(PlayerIndex.One, Buttons.DPadUp);
            TestGame.Press(PlayerIndex.One, Buttons.DPadUp);
            Assert.Equal("Campaign Mode", TestGame.FocusedButtonText);

            // Ten presses overshoot the list, and focus stops on its last trial entry.
            Down(10);
            Assert.Equal("Purchase", TestGame.FocusedButtonText);
        }

        [Fact]
        public void OnlyThePlayersPadDrivesTheMenu()
        {
            // The menu is bound to player two, so player one's move and select must change neither
            // the screen nor the focus.
            TestGame.StartAtMainMenu(PlayerIndex.Two);

            TestGame.Press(PlayerIndex.One, Buttons.DPadDown);
            TestGame.Press(PlayerIndex.One, Buttons.A);
            Assert.IsType<GuiMainMenu2>(TestGame.Screen);
            Assert.Equal("Campaign Mode", TestGame.FocusedButtonText);

            TestGame.Press(PlayerIndex.Two, Buttons.DPadDown);
            Assert.Equal("Practice Mode", TestGame.FocusedButtonText);
        }

        [Fact]
        public void PracticeLevelOneStartsAPracticeGameAndReturnLeadsBack()
        {
            TestGame.StartAtMainMenu(PlayerIndex.One);
            TestScene.Build();
            // Campaign mode and BEE_LEVEL are set first, so the asserts below prove that starting
            // practice resets them.
            LevelManagerComponent.isCampaignMode = true;
            LevelManagerComponent.LevelManagerState = LevelManagerComponent.LEVELMANAGER_STATE.BEE_LEVEL;
            Down(1);
            Select();
            Assert.IsType<GuiLevelSelect>(TestGame.Screen);
            // In level select, the sixth entry returns to the main menu.
            Down(5);
            Select();
            Assert.IsType<GuiMainMenu2>(TestGame.Screen);

            Down(1);
            Select();
            // The first Select opens level select and the second picks Level 1, which is the
            // ladybug level.
            Select();

            Assert.IsType<GuiPlay>(TestGame.Screen);
            Assert.True(Game.isGameInProgress);
            Assert.False(LevelManagerComponent.isCampaignMode);
            Assert.Equal(LevelManagerComponent.LEVELMANAGER_STATE.LADYBUG_LEVEL, LevelManagerComponent.LevelManagerState);
        }

        [Fact]
        public void InTheTrialLevelsTwoToFiveAreLockedAndNamelessAfterItTheirTitlesShowAndStartThem()
        {
            TestGame.StartAtMainMenu(PlayerIndex.One);
            TestScene.Build();
            Down(1);
            Select();
            Down(1);
            // In the trial, Level 2 shows question marks instead of its title.
            Assert.Equal("Level 2 ????????????????", TestGame.FocusedButtonText);
            TorqueEngineComponent.Instance.SFXDevice.PlayedCueNames.Clear();
            Select();
            Assert.IsType<GuiLevelSelect>(TestGame.Screen);
            // Selecting a locked level stays on level select and plays only this cue.
            Assert.Equal(new[] { "squidExpandSoundEffect" }, TorqueEngineComponent.Instance.SFXDevice.PlayedCueNames);

            Guide.SimulateTrialMode = false;
            // Four presses from Level 2 reach the return entry. The following presses reopen
            // Practice and move to Level 3.
            Down(4);
            Select();
            Down(1);
            Select();
            Down(2);
            Select();
            // After the first Select on Level 3, focus stays on it and its title is shown. Only
            // the second Select starts the robot level.
            Assert.Equal("Level 3 " + GameConstants.LEVEL_TITLE_ROBOTS, TestGame.FocusedButtonText);
            Select();
            Assert.IsType<GuiPlay>(TestGame.Screen);
            Assert.Equal(LevelManagerComponent.LEVELMANAGER_STATE.ROBOT_LEVEL, LevelManagerComponent.LevelManagerState);
        }

        [Fact]
        public void HighscoresInstructionsAndCreditsShowThenReturnToTheMainMenu()
        {
            TestGame.StartAtMainMenu(PlayerIndex.One);
            Down(2);
            Select();
            Assert.IsType<GuiHighScoreScreen>(TestGame.Screen);
            // The scores screen returns on Back, while Instructions and Credits below return on A.
            TestGame.Press(PlayerIndex.One, Buttons.Back);
            Assert.IsType<GuiMainMenu2>(TestGame.Screen);

            Down(3);
            Select();
            Assert.IsType<GuiInstructions>(TestGame.Screen);
            Select();
            Assert.IsType<GuiMainMenu2>(TestGame.Screen);

            Down(4);
            Select();
            Assert.IsType<GuiCredits>(TestGame.Screen);
            Select();
            Assert.IsType<GuiMainMenu2>(TestGame.Screen);
        }

        [Fact]
        public void ExitGameInTheTrialShowsTheTrialOverScreenWhoseOptionsLeadOn()
        {
            Game game = TestGame.StartAtMainMenu(PlayerIndex.One);
            Down(5);
            Select();
            Assert.IsType<GuiTrialModeOver>(TestGame.Screen);

            // On the trial-over screen, the third option leads back to the main menu and the
            // second exits.
            Down(2);
            Select();
            Assert.IsType<GuiMainMenu2>(TestGame.Screen);

            // Purchase, the seventh entry, also opens the trial-over screen.
            Down(6);
            Select();
            Assert.IsType<GuiTrialModeOver>(TestGame.Screen);
            Down(1);
            Select();
            Assert.True(game.IsExiting);
        }

        [Fact]
        public void IWantMoreAsksForSignInUnlessASignedInGamerMayBuyThenShowsThePurchaseScreen()
        {
            TestGame.StartAtMainMenu(PlayerIndex.One);
            Down(6);
            Select();
            // With nobody signed in, the first option keeps the trial-over screen up.
            Select();
            Assert.IsType<GuiTrialModeOver>(TestGame.Screen);

            Gamer.SignedInGamers.SignIn(PlayerIndex.One, new SignedInGamer("Buyer", true, new GamerPrivileges { AllowPurchaseContent = true }));
            Select();
            Assert.IsType<GuiShowPurchaseOver>(TestGame.Screen);
            // Showing the purchase screen does not end the trial by itself.
            Assert.True(Guide.IsTrialMode);

            TestGame.Press(PlayerIndex.One, Buttons.B);
            Assert.IsType<GuiMainMenu2>(TestGame.Screen);
        }

        [Fact]
        public void ExitGameWithTheTrialOffUnloadsTheSceneAndEndsTheProgram()
        {
            Game game = TestGame.StartAtMainMenu(PlayerIndex.One, false);
            // With the trial off there is no Purchase entry, so the list ends at Exit Game.
            Down(10);
            Assert.Equal("Exit Game", TestGame.FocusedButtonText);

            Select();

            Assert.True(game.IsExiting);
        }
    }
}
