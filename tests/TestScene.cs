using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;

namespace StarterGame2D.Tests
{
    /// <summary>
    /// Builds, with the game's own components, the templates that the scene made in the engine's
    /// editor would hold, registered under the names the game looks up.
    /// </summary>
    static class TestScene
    {
        public static TorqueObjectType Type(string name) { return TorqueObjectDatabase.Instance.GetObjectType(name); }

        public static T Template<T>(string name, params TorqueComponent[] components) where T : T2DSceneObject, new()
        {
            T template = new T { Name = name, IsTemplate = true, Size = new Vector2(10, 10) };
            foreach (TorqueComponent component in components) template.Components.AddComponent(component);
            TorqueObjectDatabase.Instance.Register(template);
            return template;
        }

        public static T2DSceneObject Projectile(string name, string targetType, int damage)
        {
            T2DSceneObject projectile = Template<T2DStaticSprite>(name,
                new ProjectileDefinitionComponent { pDamageAmount = damage, pProjectileSpeed = 50, pOnProjectileFireCueName = "NONE" },
                new DestructableObjectComponent { pMaxHealth = 1, pCurrentHealth = 1, pOnDamageSoundEffectCueName = "NONE", pOnDestroyedMusicCueName = "NONE" },
                new ObjectTypeComponent { pObjectType = Type("objProjectile"), pObjectInstanceName = "objProjectile" });
            projectile.Collision.CollidesWith = Type(targetType);
            return projectile;
        }

        /// <summary>The player ship template and the camera.</summary>
        public static void Build()
        {
            Template<T2DAnimatedSprite>("playerShipTemplate",
                new DestructableObjectComponent { pMaxHealth = 1, pCurrentHealth = 1, pOnDamageSoundEffectCueName = "NONE", pOnDestroyedMusicCueName = "playerExplode" },
                new PlayerMovementComponent(),
                new WeaponDefinitionComponent { pProjectileTemplate = Projectile("playerProjectile", "objEnemy", 1) },
                new ObjectTypeComponent { pObjectType = Type("objPlayer"), pObjectInstanceName = "objPlayer" },
                new InventoryManagerComponent());
            TorqueObjectDatabase.Instance.Register(new T2DSceneCamera { Name = "Camera" });
        }
    }
}
