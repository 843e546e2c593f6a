/*
 * Drives full campaign play through the menus and the level manager. StartCampaign builds the
 * scene, presses A on the main menu and steps until the player is active. Tests then set the
 * sticks, press buttons, call collision delegates and fire events by hand, and check HUD text,
 * game state and registered objects. The helpers clone named projectiles and call the level
 * manager's collision handlers directly, so a hit needs no physics contact. JumpToLevel together
 * with TestGame.StepWaves reaches a level's bosses without playing the earlier levels. The game
 * pads, the object database and the game state are shared statics that each test resets through
 * TestGame.
 */
using System.Collections.Generic;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using StarterGame2D.UI;
using Xunit;

namespace StarterGame2D.Tests
{
    public class GameplayTests
    {
        /// <summary>A campaign game started from the main menu, the player active after the respawn sequence.</summary>
        public static Game StartCampaign(bool isTrial = true, SignedInGamer gamer = null)
        {
            // isTrial defaults to true, so a campaign started without arguments is a trial. Tests
            // that play past the beetle level pass false.
            Game game = TestGame.StartAtMainMenu(PlayerIndex.One, isTrial, gamer);
            TestScene.Build();
            TestGame.Press(PlayerIndex.One, Buttons.A);
            // 10.1 s matches the respawn sequence in
            // CampaignModeShowsTheHudAndRunsThePlayersRespawnSequence, whose steps add up to 1.4 +
            // 3.7 + 5.0 = 10.1 s before the player is active.
            TestGame.Step(10.1f);
            return game;
        }

        /// <summary>
        /// Read from game state on every use, so after a death it returns the respawned ship rather
        /// than the one that died.
        /// </summary>
        public static T2DSceneObject Player { get { return Game.GameState.pActivePlayer; } }

        public static List<T2DSceneObject> Shots()
        {
            // Unlike the count in AiComponentTests, this applies no IsTemplate filter. Tests
            // therefore compare counts before and after an action rather than absolute values.
            return TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DSceneObject>()
                .FindAll(o => o.Components.FindComponent<ProjectileDefinitionComponent>() != null);
        }

        /// <summary>A live enemy of the given health, as the waves spawn them.</summary>
        public static T2DSceneObject Enemy(int health)
        {
            T2DSceneObject enemy = new T2DAnimatedSprite();
            enemy.Components.AddComponent(TestScene.Health(health, 100));
            // The objEnemy kind is what ShotsDamageTheirTargetTypeAndAKillScoresAndRemovesTheEnemy
            // relies on: a player shot hurts this enemy, while an enemy shot leaves it untouched.
            enemy.Components.AddComponent(TestScene.Kind("objEnemy"));
            TorqueObjectDatabase.Instance.Register(enemy);
            return enemy;
        }

        /// <summary>Hits the victim with a shot cloned from the named projectile, through the collision delegate the scene gives it.</summary>
        public static T2DSceneObject Hit(T2DSceneObject victim, string projectile = "playerProjectile", string polygon = null)
        {
            // Each hit clones and registers its own shot from the named object in the database, so
            // repeated hits never reuse a projectile.
            T2DSceneObject shot = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject(projectile).Clone();
            TorqueObjectDatabase.Instance.Register(shot);
            T2DResolveCollisionDelegate resolve = null;
            T2DCollisionMaterial material = new T2DCollisionMaterial();
            // A null polygon name is the plain hit. The collision test below passes "bounce" and
            // "damageable" instead to select other handling.
            T2DCollisionInfo info = new T2DCollisionInfo { Normal = new Vector2(0, 1), CollisionPollyName = polygon };
            LevelManagerComponent.prop_doApplyWeaponDamage(shot, victim, info, ref resolve, ref material);
            return shot;
        }

        /// <summary>Destroys the active enemies (the bosses) with the player's shots.</summary>
        public static void KillActiveEnemies()
        {
            // ToArray takes a snapshot, so the loop does not enumerate activeEnemies directly
            // while the kills it causes remove bosses from it.
            foreach (T2DSceneObject boss in LevelManagerComponent.activeEnemies.ToArray())
            {
                while (boss.Components.FindComponent<DestructableObjectComponent>().pCurrentHealth > 0) Hit(boss);
            }
        }

        /// <summary>Sends the level manager to the start of a level, as the end of the previous level does.</summary>
        public static void JumpToLevel(LevelManagerComponent.LEVELMANAGER_STATE level)
        {
            // The three fields are set together: the state picks the level, the tick counter
            // restarts at 0, and the first-pass flag is raised, so the level runs as from its
            // start.
            LevelManagerComponent.LevelManagerState = level;
            LevelManagerComponent.DoResetTickCounter(0);
            LevelManagerComponent.isLevelTickFirstPass = true;
        }

        [Fact]
        public void CampaignModeShowsTheHudAndRunsThePlayersRespawnSequence()
        {
            // StartCampaign is not used here, because the HUD and the respawning state are checked
            // before any time has passed.
            TestGame.StartAtMainMenu(PlayerIndex.One);
            TestScene.Build();
            TestGame.Press(PlayerIndex.One, Buttons.A);

            Assert.IsType<GuiPlay>(TestGame.Screen);
            Assert.Equal("0", GuiPlay.playerScore.Text);
            // A campaign opens with five lives and two shields.
            Assert.Equal("x5", GuiPlay.lives.Text);
            Assert.Equal("x2", GuiPlay.bubbleShieldUseCount.Text);
            Assert.True(GuiPlay.levelStatus.Visible);
            // The level title follows the four dots directly, with no space.
            Assert.Equal("Loading...." + GameConstants.LEVEL_TITLE_LADY_BUG, GuiPlay.levelStatus.Text);
            PlayerMovementComponent controls = Player.Components.FindComponent<PlayerMovementComponent>();
            Assert.Equal(GameStateComponent.PLAYER_STATE.RESPAWNING, Game.GameState.CURRENT_PLAYER_STATE);
            Assert.False(controls.pPlayerControlsEnabled);

            // At 1.4 s controls are back but autofire is still off while the respawn countdown
            // shows. At 5.1 s autofire is on but the ship is still respawning. At 10.1 s it is
            // active, visible and damageable, and both HUD texts are hidden.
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
        public void TheSticksMoveAndTurnTheShipAndAutofireShootsTheSelectedWeapon()
        {
            StartCampaign();
            foreach (Vector2 lightPush in new[] { new Vector2(0, -0.3f), new Vector2(0.3f, 0) })
            {
                // A light push south or east is no move north or west: the ship keeps its still frame.
                GamePad.SetThumbSticks(PlayerIndex.One, lightPush, Vector2.Zero);
                TestGame.Step(0.2f);
                Assert.Equal(0, ((T2DAnimatedSprite)Player).CurrentFrame);
            }
            int shots = Shots().Count;
            // The cue log is cleared so the Contains check below only sees cues from the next
            // second.
            TorqueEngineComponent.Instance.SFXDevice.PlayedCueNames.Clear();

            // Left stick full right and right stick straight down; stick Y points up, so -1 aims
            // down.
            GamePad.SetThumbSticks(PlayerIndex.One, new Vector2(1, 0), new Vector2(0, -1));
            TestGame.Step(1.0f);

            // Full deflection gives an X velocity of 20, so after a second the ship must be past
            // 15.
            Assert.Equal(20, Player.Physics.VelocityX);
            Assert.True(Player.Position.X > 15);
            // Aiming down gives rotation 180, the same angle the newest shot carries.
            Assert.Equal(180, Player.Rotation);
            Assert.Contains(GameConstants.SOUNDEFFECT_PLAYER_SHIP_ROTATE_CUE_REF, TorqueEngineComponent.Instance.SFXDevice.PlayedCueNames);
            Assert.True(Shots().Count >= shots + 10);
            Assert.Equal(180, Shots().Last().Components.FindComponent<ProjectileDefinitionComponent>().pProjectileAngle);
            shots = Shots().Count;
            // An event naming an unknown projectile still fires, adding two shots.
            TorqueEventManager.Instance.MgrTriggerEvent(new TorqueEvent<string>("OnFireWeapon"), "noSuchShot");
            Assert.Equal(shots + 2, Shots().Count);

            // X changes the weapon: dual forward fire goes off, and the newest shots carry damage
            // 2.
            TestGame.Press(PlayerIndex.One, Buttons.X);
            TestGame.Step(0.5f);
            Assert.False(Player.Components.FindComponent<WeaponDefinitionComponent>().pIsDualForwardFireEnabled);
            Assert.Equal(2, Shots().Last().Components.FindComponent<ProjectileDefinitionComponent>().pDamageAmount);
            // Both a null name and an unknown name must still add two shots of damage 2, so the X
            // weapon is used in each case.
            foreach (string name in new[] { null, "noSuchShot" })
            {
                shots = Shots().Count;
                TorqueEventManager.Instance.MgrTriggerEvent(new TorqueEvent<string>("OnFireWeapon"), name);
                Assert.Equal(shots + 2, Shots().Count);
                Assert.Equal(2, Shots().Last().Components.FindComponent<ProjectileDefinitionComponent>().pDamageAmount);
            }

            // B switches autofire off straight away, with no step needed.
            TestGame.Press(PlayerIndex.One, Buttons.B);
            Assert.False(Game.GameState.isAutoFireEnabled);
        }

        [Fact]
        public void TheShieldSpendsOneShieldAndGuardsTheShipForFourSeconds()
        {
            StartCampaign();
            DestructableObjectComponent health = Player.Components.FindComponent<DestructableObjectComponent>();

            // A spends a shield: the HUD count drops from x2 to x1, the ship stops taking damage,
            // and a shield is mounted at bubbleShieldLinkPoint.
            TestGame.Press(PlayerIndex.One, Buttons.A);

            Assert.Equal("x1", GuiPlay.bubbleShieldUseCount.Text);
            Assert.False(health.pIsDamageable);
            Assert.NotNull(Player.GetMountedObject("bubbleShieldLinkPoint"));
            // A second press while the shield is up spends nothing, leaving one shield.
            TestGame.Press(PlayerIndex.One, Buttons.A);
            Assert.Equal(1, Game.GameState.pShieldsAvailable);

            // After 4.1 s the shield is gone, damage is back on, and autofire runs.
            TestGame.Step(4.1f);
            Assert.True(health.pIsDamageable);
            Assert.Null(Player.GetMountedObject("bubbleShieldLinkPoint"));
            Assert.True(Game.GameState.isAutoFireEnabled);
        }

        [Fact]
        public void YZoomsTheCameraInOnTheShipAndOut()
        {
            Game game = StartCampaign();
            // The ship is pushed right so that its position and the camera's origin no longer
            // coincide.
            GamePad.SetThumbSticks(PlayerIndex.One, new Vector2(1, 0), Vector2.Zero);

            TestGame.Press(PlayerIndex.One, Buttons.Y);
            // After a step, the zoomed camera sits on the ship. The second press zooms out and
            // puts the camera back at the origin.
            TestGame.Step(1.0f);
            Assert.True(game.isCameraZoomedIn);
            Assert.Equal(Player.Position, game.playerFollowCamera.Position);

            TestGame.Press(PlayerIndex.One, Buttons.Y);
            TestGame.Step(1.0f);
            Assert.False(game.isCameraZoomedIn);
            Assert.Equal(Vector2.Zero, game.playerFollowCamera.Position);
        }

        [Fact]
        public void PauseFreezesTimeAndItsOptionsResumeOrLeave()
        {
            StartCampaign();
            GamePad.SetThumbSticks(PlayerIndex.One, new Vector2(1, 0), Vector2.Zero);

            // Back pauses play: GameTimeScale drops to 0, so a second of steps with the stick held
            // right leaves the ship where it was.
            TestGame.Press(PlayerIndex.One, Buttons.Back);
            Assert.IsType<GuiPauseGameScreen>(TestGame.Screen);
            Assert.Equal(0, TorqueEngineComponent.Instance.GameTimeScale);
            Vector2 position = Player.Position;
            TestGame.Step(1.0f);
            Assert.Equal(position, Player.Position);

            // Start resumes play and restores the time scale to 1.
            TestGame.Press(PlayerIndex.One, Buttons.Start);
            Assert.IsType<GuiPlay>(TestGame.Screen);
            Assert.Equal(1, TorqueEngineComponent.Instance.GameTimeScale);

            TestGame.Press(PlayerIndex.One, Buttons.Back);
            // One DPadDown from the menu's first option focuses Resume Game, and A returns to
            // play.
            TestGame.Press(PlayerIndex.One, Buttons.DPadDown);
            Assert.Equal("Resume Game", TestGame.FocusedButtonText);
            TestGame.Press(PlayerIndex.One, Buttons.A);
            Assert.IsType<GuiPlay>(TestGame.Screen);

            TestGame.Press(PlayerIndex.One, Buttons.Back);
            // Two DPadDowns then A lead, in this trial campaign, to the trial-over screen.
            TestGame.Press(PlayerIndex.One, Buttons.DPadDown);
            TestGame.Press(PlayerIndex.One, Buttons.DPadDown);
            TestGame.Press(PlayerIndex.One, Buttons.A);
            Assert.IsType<GuiTrialModeOver>(TestGame.Screen);

            // There, two DPadDowns then A return to the main menu and leave no game in progress.
            TestGame.Press(PlayerIndex.One, Buttons.DPadDown);
            TestGame.Press(PlayerIndex.One, Buttons.DPadDown);
            TestGame.Press(PlayerIndex.One, Buttons.A);
            Assert.IsType<GuiMainMenu2>(TestGame.Screen);
            Assert.False(Game.isGameInProgress);
        }

        [Fact]
        public void ShotsDamageTheirTargetTypeAndAKillScoresAndRemovesTheEnemy()
        {
            StartCampaign();
            T2DSceneObject enemy = Enemy(2);
            // The enemy is added to activeEnemies by hand, so the test can check that the kill
            // removes it.
            LevelManagerComponent.activeEnemies.Add(enemy);

            // An enemy projectile leaves the enemy's health at 2.
            Hit(enemy, "enemyProjectile");
            Assert.Equal(2, enemy.Components.FindComponent<DestructableObjectComponent>().pCurrentHealth);

            Hit(enemy);
            Assert.Equal(1, enemy.Components.FindComponent<DestructableObjectComponent>().pCurrentHealth);
            // The hit is counted in the per-level stats.
            Assert.Equal(1, UserStatsCollector.pNumberOfHitsDetectedPerLevel);
            Hit(enemy);
            // The step lets the kill take effect: the score and HUD read 100, and the enemy is
            // unregistered and gone from activeEnemies.
            TestGame.Step(0.1f);

            Assert.Equal(100, Game.GameState.pPlayerTotalScore);
            Assert.Equal("100", GuiPlay.playerScore.Text);
            Assert.False(enemy.IsRegistered);
            Assert.Empty(LevelManagerComponent.activeEnemies);

            // A clone of a template that takes no damage takes none either.
            DestructableObjectComponent armour = TestScene.Health(2, 100);
            // Damage is switched off on the template's component before cloning, so the clone must
            // still have health 2 after a hit.
            armour.pIsDamageable = false;
            T2DSceneObject armoured = (T2DSceneObject)TestScene.Template<T2DAnimatedSprite>("armouredTemplate", armour, TestScene.Kind("objEnemy")).Clone();
            TorqueObjectDatabase.Instance.Register(armoured);
            Hit(armoured);
            Assert.Equal(2, armoured.Components.FindComponent<DestructableObjectComponent>().pCurrentHealth);
        }

        [Fact]
        public void ACollisionWithTheShipDamagesItAndAShotsDamageablePolygonTurnsTheDamageAroundAndBouncePolygonReflects()
        {
            StartCampaign();
            T2DSceneObject enemy = Enemy(1);
            T2DSceneObject shot = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject("playerProjectile").Clone();
            TorqueObjectDatabase.Instance.Register(shot);
            shot.Physics.Velocity = new Vector2(0, -10);
            T2DResolveCollisionDelegate resolve = null;
            // Restitution 0.5 halves the reflected speed.
            T2DCollisionMaterial material = new T2DCollisionMaterial { Restitution = 0.5f };

            // Here the enemy comes first and the shot second, the reverse of Hit's order. The
            // bounce polygon reflects the shot's (0, -10) to (0, 5) and gives it spin 180.
            LevelManagerComponent.pDoDecideCollisionType(enemy, shot, new T2DCollisionInfo { Normal = new Vector2(0, -1), CollisionPollyName = "bounce" }, ref resolve, ref material);
            Assert.Equal(new Vector2(0, 5), shot.Physics.Velocity);
            Assert.Equal(180, shot.Physics.AngularVelocity);

            // A damageable polygon makes the hit land on the enemy, taking its health from 1 to 0.
            LevelManagerComponent.pDoDecideCollisionType(enemy, shot, new T2DCollisionInfo { CollisionPollyName = "damageable" }, ref resolve, ref material);
            Assert.Equal(0, enemy.Components.FindComponent<DestructableObjectComponent>().pCurrentHealth);

            T2DSceneObject ship = Player;
            T2DSceneObject enemyShot = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject("enemyProjectile").Clone();
            // The enemy shot is cloned but never registered, yet the collision still takes the
            // ship's health to 0.
            LevelManagerComponent.pDoDecideCollisionType(enemyShot, ship, new T2DCollisionInfo(), ref resolve, ref material);
            Assert.Equal(0, ship.Components.FindComponent<DestructableObjectComponent>().pCurrentHealth);
        }

        [Fact]
        public void TheBounceResolverReflectsTheVelocityAlongTheNormalAndAnglesTheSpin()
        {
            // No game is started; only plain objects and the static resolver are needed.
            T2DSceneObject ours = new T2DSceneObject();
            ours.Physics.Velocity = new Vector2(0, -10);
            T2DSceneObject theirs = new T2DSceneObject();
            theirs.Physics.Velocity = new Vector2(0, 10);
            T2DCollisionInfo info = new T2DCollisionInfo { Normal = new Vector2(0, 1) };

            // Ours, at (0, -10) against normal (0, 1), reflects to (0, 10) and is halved by
            // restitution to (0, 5) with spin 180. Theirs, at (0, 10), becomes (0, -5) with spin
            // 0.
            LevelManagerComponent.BounceRotateCollision(ours, theirs, ref info, new T2DCollisionMaterial { Restitution = 0.5f }, true);

            Assert.Equal(new Vector2(0, 5), ours.Physics.Velocity);
            Assert.Equal(180, ours.Physics.AngularVelocity);
            Assert.Equal(new Vector2(0, -5), theirs.Physics.Velocity);
            Assert.Equal(0, theirs.Physics.AngularVelocity);
        }

        [Fact]
        public void ScorePastEachFibonacciThresholdGivesAnExtraLifeWithTheOneUpEffect()
        {
            StartCampaign();
            // The particle-effect count is taken as a baseline; one new effect is expected for the
            // first extra life.
            int effects = TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DParticleEffect>().Count;

            // 10000 points passes the first threshold, so lives go from 5 to 6 and the next
            // threshold moves to 20000. Another 100 points grants nothing.
            Game.GameState.addScoreValueToCurrentScore(10000);
            Assert.Equal(6, Game.GameState.pPlayerLivesRemaining);
            Game.GameState.addScoreValueToCurrentScore(100);
            Assert.Equal(6, Game.GameState.pPlayerLivesRemaining);
            Assert.Equal("x6", GuiPlay.lives.Text);
            Assert.Equal(20000, GameStateComponent.nextraLifePointValue);
            Assert.Equal(effects + 1, TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DParticleEffect>().Count);

            // The score reaches 30100, passing both 20000 and 30000. That adds two lives, for 8,
            // and moves the threshold to 50000, which is 20000 + 30000.
            Game.GameState.addScoreValueToCurrentScore(20000);
            Assert.Equal(8, Game.GameState.pPlayerLivesRemaining);
            Assert.Equal(50000, GameStateComponent.nextraLifePointValue);
        }

        [Fact]
        public void ADeathCostsALifeAndRespawnsTheShipAndTheLastEndsTheGame()
        {
            StartCampaign();
            T2DSceneObject ship = Player;

            // One enemy shot kills the ship. Lives go from 5 to 4, the old ship is unregistered,
            // and Player returns a new one.
            Hit(ship, "enemyProjectile");
            TestGame.Step(0.1f);
            Assert.Equal(GameStateComponent.PLAYER_STATE.RESPAWNING, Game.GameState.CURRENT_PLAYER_STATE);
            Assert.Equal(4, Game.GameState.pPlayerLivesRemaining);
            Assert.Equal("x4", GuiPlay.lives.Text);
            Assert.False(ship.IsRegistered);
            Assert.NotSame(ship, Player);
            Assert.Equal(1, UserStatsCollector.pNumberLivesLostPerLevel);
            // A hit while respawning costs no life.
            Hit(Player, "enemyProjectile");
            Assert.Equal(4, Game.GameState.pPlayerLivesRemaining);

            // With one life left the next death is the last. The 13.5 s step lets the respawn
            // finish first.
            Game.GameState.pPlayerLivesRemaining = 1;
            TestGame.Step(13.5f);
            Assert.Equal(GameStateComponent.PLAYER_STATE.ACTIVE, Game.GameState.CURRENT_PLAYER_STATE);
            Game.GameState.addScoreValueToCurrentScore(300);
            // This second death ends the game; the game-over screen lists two deaths and the 300
            // points as dotted lines.
            Hit(Player, "enemyProjectile");

            Assert.Equal(GameStateComponent.PLAYER_STATE.GAMEOVER, Game.GameState.CURRENT_PLAYER_STATE);
            Assert.IsType<GuiGameOverScreen>(TestGame.Screen);
            List<string> texts = TestGame.Screen.Children.OfType<GUIText>().Select(t => t.Text).ToList();
            Assert.Contains("Total Deaths......2", texts);
            Assert.Contains("Final Score.......300", texts);
            TestGame.Press(PlayerIndex.One, Buttons.A);
            Assert.IsType<GuiMainMenu2>(TestGame.Screen);
        }

        [Fact]
        public void ASmartSpawnerSpawnsUpToItsCapAfterItsPauseForItsDurationThenResets()
        {
            StartCampaign();
            T2DSpawnObject spawner = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>("beetleSpawnerTemplate").Clone();
            spawner.pMaxTimesToSpawn = 3;
            // The cap of 3 is what limits the count the test checks.
            spawner.MinSpawnTime = spawner.MaxSpawnTime = 100;
            TorqueObjectDatabase.Instance.Register(spawner);
            T2DSceneObject owner = new T2DAnimatedSprite { Position = new Vector2(7, 7) };
            SmartSpawnerComponent smart = new SmartSpawnerComponent { pSpawnObject = spawner, pTickTimeScaler = 1, pOnSpawnCueName = "NONE" };
            owner.Components.AddComponent(smart);
            TorqueObjectDatabase.Instance.Register(owner);
            System.Func<int> spawned = () => TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DAnimatedSprite>()
                .Count(o => o.Position == owner.Position && o.Components.FindComponent<AI_CurveFollowComponent>() != null);

            // Timeline: at 0.5 s the pause has not ended and the spawner is off. At 2.0 s it is
            // on, moved to the owner at (7, 7), and has spawned its cap of three. At 2.6 s, past
            // the 0.5 + 2 = 2.5 s end, it is off again, the component is inactive and the spawn
            // count is reset to 0.
            smart.pTickPauseBeforeRegister = 0.5f;
            smart.pSpawnDuration = 2;
            smart.pIsActive = true;
            TestGame.Step(0.5f);
            Assert.False(spawner.SpawnEnabled);
            TestGame.Step(1.5f);
            Assert.True(spawner.SpawnEnabled);
            Assert.Equal(new Vector2(7, 7), spawner.Position);
            Assert.Equal(3, spawned());
            TestGame.Step(0.6f);

            Assert.False(spawner.SpawnEnabled);
            Assert.False(smart.pIsActive);
            Assert.Equal(0, spawner.CurrentSpawnCount);
        }

        /// <summary>A new game whose scene holds the three nodes of "testPath".</summary>
        static void StartWithPath()
        {
            TestGame.Start();
            // The nodes are named as the path name plus an index: testPath0 at the origin,
            // testPath1 at (10, 0) and testPath2 at (10, 10).
            TestScene.Add<T2DSceneObject>("testPath0", false);
            TestScene.Add<T2DSceneObject>("testPath1", false).Position = new Vector2(10, 0);
            TestScene.Add<T2DSceneObject>("testPath2", false).Position = new Vector2(10, 10);
        }

        /// <summary>An object at the path's first node, moved by the given follower.</summary>
        static T2DSceneObject OnPath(TorqueComponent follower)
        {
            T2DSceneObject owner = new T2DStaticSprite();
            owner.Components.AddComponent(follower);
            TorqueObjectDatabase.Instance.Register(owner);
            return owner;
        }

        [Fact]
        public void ABossGoesFromNodeToNodeAndTurnsBackAtTheEndOfItsPath()
        {
            StartWithPath();
            AI_Level2BossPathFollow path = new AI_Level2BossPathFollow { pPathName = "testPath", pSpeed = 10, pReverseAtEndOfPath = true };
            T2DSceneObject boss = OnPath(path);

            // At speed 10, node 1 is 10 away and node 2 is 10 further. So at 1.5 s node 2 is the
            // target, and by 2.4 s the boss has turned back toward node 1, moving in -Y with Y
            // about 6.
            TestGame.Step(1.5f);
            Assert.Equal(2, path.pCurrentPathNode);
            TestGame.Step(0.9f);

            Assert.Equal(1, path.pCurrentPathNode);
            Assert.True(boss.Physics.VelocityY < 0 && boss.Position.Y > 5);
        }

        [Fact]
        public void AtTheEndOfItsPathABossWrapsToNodeZeroWithoutReverseAndAPathFollowerLeavesAfterItsLastCycle()
        {
            StartWithPath();
            AI_Level2BossPathFollow path = new AI_Level2BossPathFollow { pPathName = "testPath", pSpeed = 10 };
            T2DSceneObject boss = OnPath(path);
            // Without reverse, once node 2 is reached at 2.0 s the target wraps to node 0. From
            // near (10, 10) toward the origin, both velocity components are negative.
            TestGame.Step(2.4f);
            Assert.Equal(0, path.pCurrentPathNode);
            Assert.True(boss.Physics.VelocityX < 0 && boss.Physics.VelocityY < 0);

            // With zero path cycles to complete, by 2.5 s the follower has stopped following and
            // leaves at (0, pLeaveSceneVelocityY), with its node index left at 1.
            AI_PathFollowComponent follow = new AI_PathFollowComponent { pPathName = "testPath", pSpeed = 10, pReverseAtPathEnd = true, pTimesToCompletePath = 0, pLeaveSceneVelocityY = 50 };
            T2DSceneObject follower = OnPath(follow);
            TestGame.Step(2.5f);
            Assert.Equal(1, follow.pCurrentPathNode);
            Assert.Equal(new Vector2(0, 50), follower.Physics.Velocity);
        }

        [Fact]
        public void TheBeetleLevelRunsItsWavesAndItsBossesLeadToTheSquidLevel()
        {
            // The full game is needed here, since the trial ends after this level.
            StartCampaign(false);
            TestGame.Step(6.0f);
            int beetles = TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DAnimatedSprite>()
                .Count(o => o.Components.FindComponent<AI_CurveFollowComponent>() != null);
            Assert.True(beetles > 10);

            // 106 waves reach the level's seven bosses. Killing them and waiting 6.1 s brings up
            // the level summary, with the squid level next.
            TestGame.StepWaves(106);
            Assert.Equal(7, LevelManagerComponent.activeEnemies.Count);
            KillActiveEnemies();
            TestGame.Step(6.1f);

            Assert.IsType<GuiStatsLevelSummary>(TestGame.Screen);
            Assert.Equal(LevelManagerComponent.LEVELMANAGER_STATE.SQUID_LEVEL, LevelManagerComponent.LevelManagerState);
            // A continues into play with three shields and the black-hole background scroller.
            TestGame.Press(PlayerIndex.One, Buttons.A);
            Assert.IsType<GuiPlay>(TestGame.Screen);
            Assert.Equal("x3", GuiPlay.bubbleShieldUseCount.Text);
            Assert.Equal("scrollerBlackHole", TorqueObjectDatabase.Instance.FindObject<T2DScroller>("ailenWritingScoller").Material.Name);
        }

        [Fact]
        public void InTheTrialTheGameEndsAfterTheBeetleLevel()
        {
            StartCampaign();
            // The trial uses 108 waves here to reach the same seven bosses; after they die, the
            // game-over screen follows instead of a summary.
            TestGame.StepWaves(108);
            Assert.Equal(7, LevelManagerComponent.activeEnemies.Count);
            KillActiveEnemies();
            TestGame.Step(6.1f);

            Assert.IsType<GuiGameOverScreen>(TestGame.Screen);
        }

        [Theory]
        [InlineData(LevelManagerComponent.LEVELMANAGER_STATE.SQUID_LEVEL, 137, 1, 3, LevelManagerComponent.LEVELMANAGER_STATE.ROBOT_LEVEL)]
        [InlineData(LevelManagerComponent.LEVELMANAGER_STATE.ROBOT_LEVEL, 118, 4, 2, LevelManagerComponent.LEVELMANAGER_STATE.BEE_LEVEL)]
        [InlineData(LevelManagerComponent.LEVELMANAGER_STATE.BEE_LEVEL, 73, 1, 2, LevelManagerComponent.LEVELMANAGER_STATE.CAMPAIGN_BONUS_LEVEL)]
        public void ALevelsWavesRunToItsBossesWhoseEndLeadsToTheNextLevel(LevelManagerComponent.LEVELMANAGER_STATE level, int bossWave, int bosses, int wavesToEnd, LevelManagerComponent.LEVELMANAGER_STATE nextLevel)
        {
            // Each row gives the wave at which the bosses appear, how many there are, and how many
            // further waves after their deaths lead to the summary and the next level.
            StartCampaign(false);
            JumpToLevel(level);
            TestGame.StepWaves(bossWave);
            Assert.Equal(bosses, LevelManagerComponent.activeEnemies.Count);

            KillActiveEnemies();
            TestGame.StepWaves(wavesToEnd);

            Assert.IsType<GuiStatsLevelSummary>(TestGame.Screen);
            Assert.Equal(nextLevel, LevelManagerComponent.LevelManagerState);
            // Twelve objects whose names contain Path are expected after each of these levels.
            Assert.Equal(12, TorqueObjectDatabase.Instance.FindObjects<TorqueObject>().Count(o => o.Name != null && o.Name.Contains("Path")));
        }

        [Fact]
        public void TheBonusLevelCompletesTheCampaignDoublingTheScore()
        {
            StartCampaign(false);
            JumpToLevel(LevelManagerComponent.LEVELMANAGER_STATE.CAMPAIGN_BONUS_LEVEL);
            // The bonus level brings six bosses after two waves, then four more after four further
            // waves.
            TestGame.StepWaves(2);
            Assert.Equal(6, LevelManagerComponent.activeEnemies.Count);
            KillActiveEnemies();
            TestGame.StepWaves(4);
            Assert.Equal(4, LevelManagerComponent.activeEnemies.Count);
            KillActiveEnemies();
            TestGame.StepWaves(1);
            // The score is read one wave before completion, so the last wave must exactly double
            // it.
            int score = Game.GameState.pPlayerTotalScore;
            TestGame.StepWaves(1);

            Assert.IsType<GuiCampaignComplete>(TestGame.Screen);
            Assert.Equal("YOU WIN!", ((GUIText)TestGame.Screen.Children[0]).Text);
            Assert.Equal(score * 2, Game.GameState.pPlayerTotalScore);
            TestGame.Press(PlayerIndex.One, Buttons.A);
            Assert.IsType<GuiMainMenu2>(TestGame.Screen);
        }

        [Fact]
        public void PickUpsAreAddedToTheInventoryAndCountedByName()
        {
            StartCampaign();
            InventoryManagerComponent inventory = Player.Components.FindComponent<InventoryManagerComponent>();
            T2DSceneObject laser = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject("playerLaser");
            T2DResolveCollisionDelegate resolve = null;
            T2DCollisionMaterial material = new T2DCollisionMaterial();
            // Each pickup carries 2 lasers against a capacity of 3.
            T2DSceneObject template = TestScene.Template<T2DStaticSprite>("laserPickUp", new InventoryItemComponent { prop_itemName = "laser", prop_itemCount = 2, prop_itemCapacity = 3, prop_projectileTemplate = laser });
            for (int i = 0; i < 2; i++)
            {
                T2DSceneObject pickUp = (T2DSceneObject)template.Clone();
                TorqueObjectDatabase.Instance.Register(pickUp);
                // Both pickups merge into one inventory entry whose count of 2 + 2 is held at the
                // capacity of 3. Each pickup is marked for deletion once collected.
                InventoryManagerComponent.doAddItemToInventory(pickUp, Player, new T2DCollisionInfo(), ref resolve, ref material);
                Assert.True(pickUp.MarkForDelete);
            }

            Assert.Equal(1, inventory.prop_inventoryItemsCount);
            Assert.Equal(3, inventory.doGetInventoryItemByName("laser").prop_itemCount);
            // Selecting next from the starting selection picks the laser and puts its projectile
            // template on the ship's weapon.
            inventory.doSelectNextInventoryItem();
            Assert.Equal("laser", inventory.prop_currentlySelectedItemName);
            Assert.Same(laser, Player.Components.FindComponent<WeaponDefinitionComponent>().pProjectileTemplate);

            // Past the last item is the empty selection; before it, the last item again.
            inventory.doSelectNextInventoryItem();
            Assert.Equal(-1, inventory.prop_currentItemSelectedIndex);
            inventory.doSelectPreviousInventoryItem();
            Assert.Equal("laser", inventory.prop_currentlySelectedItemName);
        }
    }
}
