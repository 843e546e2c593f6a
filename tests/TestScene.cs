/*
 * Assembles a test scene from the game's own components and registers each object in the
 * TorqueObjectDatabase under the name the game looks it up by. Most objects are templates. Small
 * factory helpers set the shared values: health and score, object kind, projectiles, fixed-rate
 * spawners and bosses. Build chains these helpers to create the player, the placed objects and
 * each enemy family's templates. Sound cue names are set to "NONE" or to a named cue.
 */
using GarageGames.Torque.Core;
using GarageGames.Torque.Materials;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;

namespace StarterGame2D.Tests
{
    /// <summary>
    /// Builds, with the game's own components, the objects that the scene made in the engine's
    /// editor would hold, under the names the game looks up, with the values a scene would give.
    /// </summary>
    static class TestScene
    {
        /// <summary>
        /// Resolves a type by name from the database. Kind uses it for an object's type, and
        /// Projectile uses it for a collision mask.
        /// </summary>
        public static TorqueObjectType Type(string name) { return TorqueObjectDatabase.Instance.GetObjectType(name); }

        /// <summary>Registers an object of the scene; a template is found by name but not part of the game.</summary>
        public static T Add<T>(string name, bool isTemplate, params TorqueComponent[] components) where T : T2DSceneObject, new()
        {
            // Every object added here starts at 10 by 10, and some callers then resize it, such as
            // the health bar.
            T obj = new T { Name = name, IsTemplate = isTemplate, Size = new Vector2(10, 10) };
            // Components are attached before Register, so the object already carries them when it
            // enters the database.
            foreach (TorqueComponent component in components) obj.Components.AddComponent(component);
            TorqueObjectDatabase.Instance.Register(obj);
            return obj;
        }

        public static T Template<T>(string name, params TorqueComponent[] components) where T : T2DSceneObject, new()
        {
            return Add<T>(name, true, components);
        }

        public static DestructableObjectComponent Health(int health, int score)
        {
            // Current health starts equal to max health. For example, Health(3, 1000) gives a boss
            // 3 of 3 health and a score value of 1000.
            return new DestructableObjectComponent { pMaxHealth = health, pCurrentHealth = health, pScoreValue = score, pOnDamageSoundEffectCueName = "NONE", pOnDestroyedMusicCueName = "NONE" };
        }

        public static ObjectTypeComponent Kind(string type)
        {
            // The instance name is the same string as the type name, for example "objEnemy".
            return new ObjectTypeComponent { pObjectType = Type(type), pObjectInstanceName = type };
        }

        public static T2DSceneObject Projectile(string name, string targetType, int damage)
        {
            // A projectile is a template with health 1, score 0 and kind objProjectile. Its damage
            // and speed come from the definition component.
            T2DSceneObject projectile = Template<T2DStaticSprite>(name,
                new ProjectileDefinitionComponent { pDamageAmount = damage, pProjectileSpeed = 50, pOnProjectileFireCueName = "NONE" },
                Health(1, 0), Kind("objProjectile"));
            // The collision mask is the target's type. Player shots are built against objEnemy and
            // enemy shots against objPlayer.
            projectile.Collision.CollidesWith = Type(targetType);
            return projectile;
        }

        private static T2DSpawnObject Spawner(string name, T2DSceneObject spawnTemplate, float milliseconds)
        {
            // The spawner is an empty template. Its spawn template and both spawn-time bounds are
            // set afterwards.
            T2DSpawnObject spawner = Template<T2DSpawnObject>(name);
            spawner.SpawnTemplate = spawnTemplate;
            // Minimum and maximum get the same value, so the spawn time has no range. The beetle
            // spawner, for example, gets 200 for both.
            spawner.MinSpawnTime = milliseconds;
            spawner.MaxSpawnTime = milliseconds;
            return spawner;
        }

        private static T2DSceneObject Enemy(int health, params TorqueComponent[] components)
        {
            // Unlike Add, this builds a 5 by 5 template without registering it. It is either
            // handed to a spawner as its spawn template, or named and registered by the caller.
            T2DAnimatedSprite enemy = new T2DAnimatedSprite { Size = new Vector2(5, 5), IsTemplate = true };
            // Every enemy made here scores 100.
            enemy.Components.AddComponent(Health(health, 100));
            enemy.Components.AddComponent(Kind("objEnemy"));
            foreach (TorqueComponent component in components) enemy.Components.AddComponent(component);
            return enemy;
        }

        private static AI_CurveFollowComponent CurveFollow(bool addTick)
        {
            // Only the robot mount passes false for the tick callback. Every other curve follower
            // passes true.
            return new AI_CurveFollowComponent { pIsActive = true, pAddTickCallBackOnRegister = addTick, pFollowByVelocity = true, pFaceVelocity = true };
        }

        private static SmartSpawnerComponent SmartSpawner()
        {
            return new SmartSpawnerComponent { pTickTimeScaler = 1, pOnSpawnCueName = "NONE" };
        }

        private static void Boss(string name, params TorqueComponent[] components)
        {
            // Every boss gets 3 health, a score of 1000, a floating health bar and a link point.
            // Any extra components are added after these.
            T2DSceneObject boss = Template<T2DStaticSprite>(name, Health(3, 1000), Kind("objEnemy"), new FloatingHealthBarComponent(), new T2DLinkPointComponent());
            foreach (TorqueComponent component in components) boss.Components.AddComponent(component);
        }

        /// <summary>The whole scene: the player, the camera, the level manager and every level's templates.</summary>
        public static void Build()
        {
            // The laser is built first because the player's weapon component takes it alongside
            // the ordinary one-damage projectile.
            T2DSceneObject laser = Projectile("playerLaser", "objEnemy", 2);
            // The player's health component is written out in full rather than through Health.
            // This gives it the "playerExplode" destroyed cue and leaves its score unset.
            Template<T2DAnimatedSprite>("playerShipTemplate",
                new DestructableObjectComponent { pMaxHealth = 1, pCurrentHealth = 1, pOnDamageSoundEffectCueName = "NONE", pOnDestroyedMusicCueName = "playerExplode" },
                new PlayerMovementComponent(),
                new WeaponDefinitionComponent { pProjectileTemplate = Projectile("playerProjectile", "objEnemy", 1), pProjectileTemplateLaser = laser, pOnFireWeaponEventName = "OnFireWeapon" },
                Kind("objPlayer"),
                new InventoryManagerComponent());
            // These few objects are placed with isTemplate false; the rest of Build registers
            // templates.
            Add<T2DSceneCamera>("Camera", false);
            Add<T2DStaticSprite>("blackBackground", false);
            Add<T2DScroller>("ailenWritingScoller", false);
            foreach (string scroller in new[] { "scrollerStarField", "scrollerBlackHole", "scrollerNebula", "scrollerQuasar" })
            {
                // Each scroller template gets a render material carrying its own name.
                Template<T2DStaticSprite>(scroller).Material = new RenderMaterial { Name = scroller };
            }
            Add<T2DSceneObject>("Level1Manger", false, new LevelManagerComponent());
            Template<T2DStaticSprite>("playerBubbleShield");
            Template<T2DParticleEffect>("bubbleParticleEffect");
            Template<T2DParticleEffect>("oneUpParticles");
            Template<T2DStaticSprite>("enemyhealthBar").Size = new Vector2(10, 1);
            // One enemy projectile template is shared by both boss spawners.
            T2DSceneObject enemyShot = Projectile("enemyProjectile", "objPlayer", 1);

            // Beetles
            Template<T2DAnimatedSprite>("beetleSmartSpawnerTemplate", SmartSpawner());
            // Beetles spawn as one-health curve followers.
            Spawner("beetleSpawnerTemplate", Enemy(1, CurveFollow(true)), 200);
            Spawner("bossEnemySpawner1", enemyShot, 1000);
            Boss("level1BossTemplate");

            // Squids
            Template<T2DAnimatedSprite>("squidSpiralSmartSpawnerTemplate", SmartSpawner());
            // Squids spawn as one-health arch-spiral followers.
            Spawner("squidSpawnerTemplate", Enemy(1, new AI_SpiralFollowComponent { pIsAcitve = true, pIsArchSpiral = true, pMaxTickDt = 0.1f, pAngleRotatePerTick = 0.1f, pRadiusScaler = 1 }), 200);
            Boss("level3BossTemplate", new AI_SpiralFollowComponent { pIsAcitve = true, pIsArchSpiral = true, pMaxTickDt = 0.1f, pAngleRotatePerTick = 0.1f, pRadiusScaler = 1 });

            // Robots
            Template<T2DSceneObject>("enemyRobotMountTemplate", new T2DLinkPointComponent(), CurveFollow(false));
            T2DSceneObject bee = Enemy(1);
            bee.Name = "beeEnemyTemplate";
            // Enemy does not register, so these named enemies are registered by hand.
            TorqueObjectDatabase.Instance.Register(bee);
            T2DSceneObject block = Enemy(1, CurveFollow(true));
            block.Name = "enemyRobotCurveTemplate";
            TorqueObjectDatabase.Instance.Register(block);
            Boss("level2BossTemplate", new AI_Level2BossPathFollow { pPathName = "lvl2BossPath", pSpeed = 10, pIsActive = true });
            Spawner("beeBossEnemySpawner1", enemyShot, 1000);
            foreach (string path in new[] { "lvl2BossPath1Node", "lvl2BossPath2Node", "beeBossPathNode" })
            {
                // Four nodes per path, named path plus 0 to 3, placed at the corners in order. i=0
                // gives (-40,-40), i=1 gives (40,-40), i=2 gives (40,40) and i=3 gives (-40,40).
                for (int i = 0; i < 4; i++) Add<T2DSceneObject>(path + i, false).Position = new Vector2(i % 3 == 0 ? -40 : 40, i < 2 ? -40 : 40);
            }

            // Bees
            Template<T2DSceneObject>("swarmTemplate", new AI_SwarmingBehaviorComponent { pIsActive = true, pAutoRegisterForTickCallBack = true, pMaxSpeed = 15, pAcceleration = 10, pAccelerationToCenterOfSwarm = 50, pReverseDirectionDistance = 25, pMaxDistToStrayFromCenter = 25, pOnSwarmCueSoundEffectName = "NONE" });
            T2DSceneObject swarmBee = Enemy(1);
            swarmBee.Name = "enemySwarmBeeTemplate";
            TorqueObjectDatabase.Instance.Register(swarmBee);
            // The queen bee has 2 health and scores 200.
            Template<T2DSceneObject>("queenBeeTemplate", Health(2, 200), Kind("objEnemy"), CurveFollow(true), new T2DLinkPointComponent());
            Template<T2DSceneObject>("bossBeeMinionTemplate", Health(1, 100), Kind("objEnemy"), new AI_MarkAndAttack { pIsActive = true, pMoveSpeed = 20, pChaseMaxDistance = 30 });
            T2DAnimatedSprite beeBoss = Template<T2DAnimatedSprite>("enemyBeeBoss", Health(3, 1000), Kind("objEnemy"), new FloatingHealthBarComponent(),
                new AI_Level2BossPathFollow { pPathName = "beeBossPathNode", pSpeed = 10, pIsActive = true }, new T2DLinkPointComponent());
            // The bee boss's animation data is set to 4 frames over a duration of 1.
            beeBoss.AnimationData = new T2DAnimationData { FrameCount = 4, AnimationDuration = 1 };
        }
    }
}
