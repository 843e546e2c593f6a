using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using StarterGame2D.UI;
using Xunit;

namespace StarterGame2D.Tests
{
    public class GameplayTests
    {
        /// <summary>A campaign game started from the main menu, the player active after the respawn sequence.</summary>
        public static Game StartCampaign(bool isTrial = true)
        {
            Game game = TestGame.StartAtMainMenu(PlayerIndex.One, isTrial);
            TestScene.Build();
            TestGame.Press(PlayerIndex.One, Buttons.A);
            TestGame.Step(10.1f);
            return game;
        }

        public static T2DSceneObject Player { get { return Game.GameState.pActivePlayer; } }

        [Fact]
        public void CampaignModeShowsTheHudAndRunsThePlayersRespawnSequence()
        {
            TestGame.StartAtMainMenu(PlayerIndex.One);
            TestScene.Build();
            TestGame.Press(PlayerIndex.One, Buttons.A);

            Assert.IsType<GuiPlay>(TestGame.Screen);
            Assert.Equal("0", GuiPlay.playerScore.Text);
            Assert.Equal("x5", GuiPlay.lives.Text);
            Assert.Equal("x2", GuiPlay.bubbleShieldUseCount.Text);
            Assert.True(GuiPlay.levelStatus.Visible);
            Assert.Equal("Loading...." + GameConstants.LEVEL_TITLE_LADY_BUG, GuiPlay.levelStatus.Text);
            PlayerMovementComponent controls = Player.Components.FindComponent<PlayerMovementComponent>();
            Assert.Equal(GameStateComponent.PLAYER_STATE.RESPAWNING, Game.GameState.CURRENT_PLAYER_STATE);
            Assert.False(controls.pPlayerControlsEnabled);

            TestGame.Step(1.4f);
            Assert.True(controls.pPlayerControlsEnabled);
            Assert.False(Game.GameState.isAutoFireEnabled);
            Assert.StartsWith("Respawn In...", GuiPlay.respawnWarningCounter.Text);
            TestGame.Step(3.7f);
            Assert.True(Game.GameState.isAutoFireEnabled);
            Assert.Equal(GameStateComponent.PLAYER_STATE.RESPAWNING, Game.GameState.CURRENT_PLAYER_STATE);
            TestGame.Step(5.0f);

            Assert.Equal(GameStateComponent.PLAYER_STATE.ACTIVE, Game.GameState.CURRENT_PLAYER_STATE);
            Assert.True(Player.Visible);
            Assert.True(Player.Components.FindComponent<DestructableObjectComponent>().pIsDamageable);
            Assert.False(GuiPlay.respawnWarningCounter.Visible);
            Assert.False(GuiPlay.levelStatus.Visible);
        }

        [Fact]
        public void TheBeetleLevelRunsItsWavesAndItsBossesEndIt()
        {
            StartCampaign(false);
            TestGame.Step(6.0f);
            int beetles = TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DAnimatedSprite>()
                .Count(o => o.Components.FindComponent<AI_CurveFollowComponent>() != null);
            Assert.True(beetles > 10);

            TestGame.Step(3 * 106);
            Assert.Equal(7, LevelManagerComponent.activeEnemies.Count);
            foreach (T2DSceneObject boss in LevelManagerComponent.activeEnemies.ToArray()) LevelManagerComponent.DoApplyManualDamage(boss, true);
            TestGame.Step(6.1f);

            Assert.IsType<GuiStatsLevelSummary>(TestGame.Screen);
            Assert.Equal(LevelManagerComponent.LEVELMANAGER_STATE.SQUID_LEVEL, LevelManagerComponent.LevelManagerState);
        }
    }
}
