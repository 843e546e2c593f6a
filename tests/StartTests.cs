/*
 * Each test starts a fresh game through TestGame and drives it only by stepping time and pressing
 * gamepad buttons. It then checks which screen the GUI canvas shows, along with the player's
 * controller fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using StarterGame2D.UI;
using Xunit;

namespace StarterGame2D.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashesThenStartOnAPadMakeItThePlayersControllerAndShowTheMainMenu()
        {
            TestGame.Start();
            Assert.IsType<GuiGGLogoSplash>(TestGame.Screen);
            TestGame.Step(6.1f);
            Assert.IsType<GuiSplashScreen>(TestGame.Screen);
            TestGame.Step(6.1f);
            Assert.IsType<GiuEldaviaIntro>(TestGame.Screen);
            TestGame.Step(6.1f);
            Assert.IsType<GuiPlayerSelect>(TestGame.Screen);

            TestGame.Press(PlayerIndex.Two, Buttons.Start);

            Assert.IsType<GuiMainMenu2>(TestGame.Screen);
            // PlayerIndex numbers its pads from zero, so pressing Start on PlayerIndex.Two is
            // expected to store controller index 1.
            Assert.Equal(1, Game.playerControllerIndex);
            Assert.Equal(PlayerIndex.Two, Game.playerIndex);
            Assert.Equal("Campaign Mode", TestGame.FocusedButtonText);
        }

        [Fact]
        public void AButtonEndsASplashOnceItHasBeenShownItsWaitTime()
        {
            TestGame.Start();
            // This A press comes right after start, and the logo splash is asserted to still be
            // showing after it.
            TestGame.Press(PlayerIndex.One, Buttons.A);
            Assert.IsType<GuiGGLogoSplash>(TestGame.Screen);

            TestGame.Step(2.0f);

            Assert.IsType<GuiSplashScreen>(TestGame.Screen);
        }
    }
}
