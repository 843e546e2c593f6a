/*
 * Tests the game's AI components one at a time. Each test starts a new game, builds a live scene
 * object carrying the component under test, advances game time with TestGame.Step, and then checks
 * position, velocity, rotation, spawned shots or the cue log. Live is the shared setup path: it
 * places the object, attaches the components, and only then registers it. Every test begins with
 * TestGame.Start, because the database, game state and sound device it reads are reached through
 * shared singletons.
 */
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework;
using Xunit;

namespace StarterGame2D.Tests
{
    public class AiComponentTests
    {
        /// <summary>A live object of the scene holding the given components.</summary>
        static T Live<T>(Vector2 position, params TorqueComponent[] components) where T : T2DSceneObject, new()
        {
            // The position is set in the initializer, before any component is attached or the
            // object is registered.
            T obj = new T { Position = position };
            foreach (TorqueComponent component in components) obj.Components.AddComponent(component);
            // Registration comes last, so the object is registered with every given component
            // already in place.
            TorqueObjectDatabase.Instance.Register(obj);
            return obj;
        }

        [Fact]
        public void ACurveFollowerByPositionKeepsTheAxisThatHasNoCurve()
        {
            TestGame.Start();
            // pActiveCurveX is an empty Curve, which evaluates to 0 everywhere, and no Y curve is
            // given. So only the X slope over time can move the object, and Y must stay at 7.
            T2DSceneObject beetle = Live<T2DStaticSprite>(new Vector2(5, 7),
                new AI_CurveFollowComponent { pIsActive = true, pAddTickCallBackOnRegister = true, pFollowByPosition = true, pActiveCurveX = new Curve(), pXPositionSlopeOverTime = 1 });

            TestGame.Step(0.4f);

            // X only has to grow past its start of 5; the exact amount depends on the slope and
            // the step size.
            Assert.True(beetle.Position.X > 5);
            Assert.Equal(7, beetle.Position.Y);
        }

        [Fact]
        public void ACloneOfADigitalMoveTemplateStepsItsGridOnTheTemplatesInterval()
        {
            TestGame.Start();
            T2DSceneObject cell = new T2DStaticSprite();
            T2DSceneObject template = new T2DStaticSprite { IsTemplate = true };
            template.Components.AddComponent(new AI_DigitalMove
            {
                pEnemyArray = new T2DSceneObject[,] { { cell } }, pMaxElapsedTime = 1, pYMoveSize = 1, pMaxLiveTime = 100,
                pEnemyMoveTypeStateEnum = AI_DigitalMove.DIGITAL_MOVE_TYPES_ENUM.MOVE_DOWN_ROW_BY_ROW_BOTTOM_TO_TOP
            });
            // Only the clone is registered, yet the assertions read the original cell. The test
            // therefore expects the clone to move that same object through the grid array it got
            // from the template.
            TorqueObjectDatabase.Instance.Register(template.Clone());

            // pMaxElapsedTime is 1. After 0.5 s the cell has not moved; after 1.1 s in total it
            // has taken one pYMoveSize step, from Y = 0 to Y = 1.
            TestGame.Step(0.5f);
            Assert.Equal(0, cell.Position.Y);
            TestGame.Step(0.6f);
            Assert.Equal(1, cell.Position.Y);
        }

        [Fact]
        public void ABossSwitchedOffForAWhileFollowsItsPathAgainOnceSwitchedOn()
        {
            TestGame.Start();
            TestScene.Add<T2DSceneObject>("aiPath0", false);
            // The path is named by prefix: aiPath0 sits at the origin and aiPath1 at (10, 0).
            TestScene.Add<T2DSceneObject>("aiPath1", false).Position = new Vector2(10, 0);
            AI_Level2BossPathFollow path = new AI_Level2BossPathFollow { pPathName = "aiPath", pSpeed = 10 };
            T2DSceneObject boss = Live<T2DStaticSprite>(Vector2.Zero, path);

            // The component is switched off for the first half second. After it is switched back
            // on, 0.5 s is enough for node 1 to be the target, with velocity pSpeed 10 times the
            // unit direction (1, 0), giving (10, 0).
            path.pIsActive = false;
            TestGame.Step(0.5f);
            path.pIsActive = true;
            TestGame.Step(0.5f);

            Assert.Equal(1, path.pCurrentPathNode);
            Assert.Equal(new Vector2(10, 0), boss.Physics.Velocity);
        }

        [Fact]
        public void AProximityAttackerWithDefaultSettingsFiresNearThePlayersBearingUntilSwitchedOff()
        {
            TestGame.Start();
            // The player is at (-1, -10), about 10.05 from the enemy at the origin, so it is
            // inside pAttackRange 20.
            T2DSceneObject player = Live<T2DStaticSprite>(new Vector2(-1, -10));
            Game.GameState.pActivePlayer = player;
            Game.GameState.CURRENT_PLAYER_STATE = GameStateComponent.PLAYER_STATE.ACTIVE;
            WeaponDefinitionComponent weapon = new WeaponDefinitionComponent { pProjectileTemplate = TestScene.Projectile("aiShot", "objPlayer", 1), pOnFireWeaponEventName = "aiFire" };
            AI_ProximityAttackComponent attack = new AI_ProximityAttackComponent { pAttackRange = 20 };
            T2DSceneObject enemy = Live<T2DStaticSprite>(Vector2.Zero, weapon, attack);
            float bearing = T2DVectorUtil.AngleFromTarget(enemy.Position, player.Position);
            // Counts registered non-template objects that carry a projectile definition, so the
            // template projectile is left out of the count.
            System.Func<int> shots = () => TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DSceneObject>()
                .Count(o => !o.IsTemplate && o.Components.FindComponent<ProjectileDefinitionComponent>() != null);

            // Ten steps of 0.03 s; after each one the weapon angle must lie within 45 degrees
            // either side of the bearing to the player.
            for (int i = 0; i < 10; i++)
            {
                TestGame.Step(0.03f);
                Assert.InRange(weapon.pWeaponAngle, bearing - 45, bearing + 45);
            }
            Assert.Equal(20, shots());

            // Once the component is switched off, half a second more must add no shots to the 20
            // already counted.
            attack.pIsActive = false;
            TestGame.Step(0.5f);
            Assert.Equal(20, shots());
        }

        [Fact]
        public void SpiralsTurnTheirHeadingOneDegreePerStepAndTheExponentialOneKeepsItsSpeed()
        {
            TestGame.Start();
            T2DSceneObject arch = Live<T2DStaticSprite>(Vector2.Zero,
                new AI_SpiralFollowComponent { pIsAcitve = true, pIsArchSpiral = true, pRotateClockwise = true, pMaxTickDt = 0.1f, pAngleRotatePerTick = 1, pRadius = 1, pRadiusScaler = 1 });
            T2DSceneObject equi = Live<T2DStaticSprite>(Vector2.Zero,
                new AI_SpiralFollowComponent { pIsAcitve = true, pIsEquiSpiral = true, pRotateClockwise = true, pMaxTickDt = 0.1f, pAngleRotatePerTick = 1, pExponentScaler = 0.1f });

            // The expected 91 degrees, checked to two decimals, depends on how 0.15 s splits into
            // ticks of at most pMaxTickDt 0.1 at pAngleRotatePerTick 1. Changing either value
            // moves it.
            TestGame.Step(0.15f);
            Assert.Equal(91f, arch.Rotation, 2);
            TestGame.Step(20);

            // After a further 20 s, the exponential spiral's speed must still lie between 1 and
            // 1.87.
            Assert.InRange(equi.Physics.Velocity.Length(), 1, 1.87f);
        }

        [Fact]
        public void ADamageAbsorberWithoutASpitTemplatePuffsUpOnHitsAndSpitsNothing()
        {
            TestGame.Start();
            T2DSceneObject enemy = Live<T2DAnimatedSprite>(Vector2.Zero, TestScene.Health(5, 100), TestScene.Kind("objEnemy"), new AI_DamageAbsorberComponent());
            enemy.Size = new Vector2(4, 4);
            int objects = TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DSceneObject>().Count;

            // Two hits of 1 each, made directly on the health component rather than through a
            // collision.
            enemy.Components.FindComponent<DestructableObjectComponent>().doReduceHealth(1);
            enemy.Components.FindComponent<DestructableObjectComponent>().doReduceHealth(1);

            // Two hits take the size from 4 by 4 to 5 by 5. The registered-object count taken
            // before the hits must be unchanged, so nothing is spawned.
            Assert.Equal(new Vector2(5, 5), enemy.Size);
            Assert.Equal(objects, TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DSceneObject>().Count);
        }

        [Fact]
        public void ASwarmMadeWithoutASoundNamePlaysNoSound()
        {
            TestGame.Start();
            T2DSceneObject[] bees = { new T2DStaticSprite(), new T2DStaticSprite() };
            Live<T2DSceneObject>(Vector2.Zero, new AI_SwarmingBehaviorComponent { pIsActive = true, pAutoRegisterForTickCallBack = true, pSwarmArray = bees });
            // The log is cleared after setup, so only cues played during the step below are
            // checked.
            TorqueEngineComponent.Instance.SFXDevice.PlayedCueNames.Clear();

            TestGame.Step(0.1f);

            // SoundBank.GetCue builds a cue even for a null name, and Cue.Play would then log
            // null. The absence of null therefore shows that no cue was played for the missing
            // name.
            Assert.DoesNotContain(null, TorqueEngineComponent.Instance.SFXDevice.PlayedCueNames);
            // The bees were never registered, yet the swarm must still give the first one a
            // velocity through its array.
            Assert.True(bees[0].Physics.Velocity != Vector2.Zero);
        }
    }
}
