/*
 * Runs the game's levels: a scene component whose tick drives the current level's wave
 * definitions, plus static collision callbacks that apply damage, destroy objects and spawn their
 * effects. Every three seconds of accumulated tick time, ProcessTick advances a shared step
 * counter and hands it to the wave-definition object for LevelManagerState. On the first step of a
 * level it rebuilds that object and clears activeEnemies. DoInitLevelMannager resets this shared
 * static state and must run before a level starts. Collision delegates exposed as properties route
 * hits through DoDecideCollisionType or doApplyWeaponDamage into ProcessDamagingCollision. While
 * the player is not active, each tick also runs the timed respawn sequence in doCheckPlayerState.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Util;
using StarterGame2D.WaveDefinitions;

namespace StarterGame2D
{
    /// <summary>
    /// key level module, it works in unison with the WaveDefinitions to give a levl its looks and also its feel
    /// </summary>
    [TorqueXmlSchemaType]
    public class LevelManagerComponent : TorqueComponent, ITickObject
    {
        #region Vars

        /// <summary>
        /// Built once and shared by every instance; BounceRotateCollision hands out this same
        /// delegate.
        /// </summary>
        protected static T2DResolveCollisionDelegate _bounceRotateCollision =
                          new T2DResolveCollisionDelegate(_resolveBounceRotate);


        /// <summary>
        /// Per-instance accumulator of tick time in seconds. It is set back to 0 after each level
        /// step, so any time over three seconds is dropped.
        /// </summary>
        protected float elapsedTime;

        /// <summary>
        /// Counts level steps and is passed to the wave definitions; the first step of a level sees
        /// 1 when reset to 0, or 0 when set to -1 through pDoResetLevelManagerTickCounter.
        /// </summary>
        private static int tickCounter = 0;

        /// <summary>
        /// Counts calls to ProcessDamagingCollision so that a garbage collection is forced on every
        /// eleventh call.
        /// </summary>
        private static int forceGC = 0;

        /// <summary>
        /// Shared list of enemies in play. It is cleared on init and on each level's first step,
        /// and destroyed objects are removed from it.
        /// </summary>
        public static List<T2DSceneObject> activeEnemies = new List<T2DSceneObject>();
        /// <summary>
        /// When true, the next level step rebuilds the current level's wave definitions before
        /// running them.
        /// </summary>
        public static bool isLevelTickFirstPass = true;

        /// <summary>
        /// Gates ProcessTick: while false, no level steps run and the respawn sequence does not
        /// advance.
        /// </summary>
        public static bool isTickActive = false;
       
        public static bool isCampaignMode = true;
        /// <summary>
        /// Chooses which wave definitions ProcessTick runs and which title GetCurrentLevelStr
        /// returns.
        /// </summary>
        public static LEVELMANAGER_STATE LevelManagerState = LEVELMANAGER_STATE.LADYBUG_LEVEL;
        /// <summary>
        /// Makes the camera zoom-out and time-scale reset in doCheckPlayerState happen once per
        /// respawn instead of on every tick.
        /// </summary>
        public static Boolean isTimeScaleOnDeathReset = false;
        /// <summary>
        /// Seconds since the player entered RESPAWNING. doCheckPlayerState reads it against
        /// thresholds of 0.3, 1.3, 5 and 10, and sets it back to 0 when the player becomes active.
        /// </summary>
        private float playerRespawnTimer;

        #endregion



        #region WaveLevel Instances
        /// <summary>
        /// One wave-definition object per level. Each is rebuilt by DoInitLevelMannager and on a
        /// level's first step, which restarts that level's own progress.
        /// </summary>
        private static BeetleLevelWaveDefinitions ldyBugLvlWvDftns;
        private static RobotLevelWaveDefinitions rbtLvlWvDftns;
        private static SquidLevelWaveDefinitions sqdLvlWvDftns;
        private static BeeLevelWaveDefinitions beeLvlWvDftns;
        private static AllTogetherNowWaveDefinitions atnLvlWvDftns;
        private static Cue soundEffectQue;
        #endregion


        /// <summary>
        /// Each value selects one branch in ProcessTick; CAMPAIGN_BONUS_LEVEL runs the
        /// all-together-now waves.
        /// </summary>
        public enum LEVELMANAGER_STATE
        {
            LADYBUG_LEVEL, SQUID_LEVEL, ROBOT_LEVEL, BEE_LEVEL, CAMPAIGN_BONUS_LEVEL
        }

        /// <summary>
        /// Maps the current state to its title constant. CAMPAIGN_BONUS_LEVEL has no case, so it
        /// returns the empty string.
        /// </summary>
        public static String GetCurrentLevelStr()
        {
            String text = "";
            switch (LevelManagerState)
            {
                case LEVELMANAGER_STATE.LADYBUG_LEVEL:
                    text =  GameConstants.LEVEL_TITLE_LADY_BUG;
                    break;
                case LEVELMANAGER_STATE.SQUID_LEVEL:
                    text = GameConstants.LEVEL_TITLE_SQUID;
                    break;
                case LEVELMANAGER_STATE.ROBOT_LEVEL:
                    text = GameConstants.LEVEL_TITLE_ROBOTS;
                    break;
                case LEVELMANAGER_STATE.BEE_LEVEL:
                    text = GameConstants.LEVEL_TITLE_BEES;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Ends a practice run: it does a full reset that also restores campaign mode and the first
        /// level, then returns to the main menu.
        /// </summary>
        public static void DoPracticeModeLevelEnd()
        {
            DoInitLevelMannager(true);
            Game._myGame.ExitToMainMenu();
        }

        /// <summary>
        /// Recreates all five wave-definition objects, stops ticking, sets the step counter to 0,
        /// arms the first-pass flag and empties activeEnemies. With resetCampaignFlag it also gives
        /// the scroller the star-field material and restarts the campaign at the ladybug level. The
        /// scroller and star-field sprite are fetched by name and used directly, so both must be
        /// registered.
        /// </summary>
        public static void DoInitLevelMannager(Boolean resetCampaignFlag)
        {
            ldyBugLvlWvDftns = new BeetleLevelWaveDefinitions();
            sqdLvlWvDftns = new SquidLevelWaveDefinitions();
            rbtLvlWvDftns = new RobotLevelWaveDefinitions();
            beeLvlWvDftns = new BeeLevelWaveDefinitions();
            atnLvlWvDftns = new AllTogetherNowWaveDefinitions();

            if (resetCampaignFlag)
            {
                T2DScroller scrollerField = TorqueObjectDatabase.Instance.FindObject<T2DScroller>("ailenWritingScoller");
                scrollerField.Material = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("scrollerStarField").Material;

                isCampaignMode = true;
                LevelManagerState = LEVELMANAGER_STATE.LADYBUG_LEVEL;
            }
            isTickActive = false;
            DoResetTickCounter(0);
            isLevelTickFirstPass = true;
            activeEnemies.Clear();
            System.GC.Collect();
        }


        /// <summary>
        /// Frame-change callback that ignores its arguments and only forces a garbage collection on
        /// each frame change it is attached to.
        /// </summary>
        public static void DoFrameChange(int frameIndex, T2DSceneObject animatedObject)
        {
            System.GC.Collect();
        }

        public static void DoResetTickCounter(int resetValue)
        {
            tickCounter = resetValue;
        }



        /// <summary>
        /// Collision resolver that reflects velocity and turns each physics object to face its new
        /// direction of travel.
        /// </summary>
        public static T2DResolveCollisionDelegate BounceRotateCollision
        {
            get { return _bounceRotateCollision; }
        }
               

        /// <summary>
        /// When our object has physics, its velocity component along the normal is reflected and
        /// scaled by restitution, but only while moving into the surface. The other object gets the
        /// mirror treatment with the negated normal when handleBoth is set.
        /// </summary>
        protected static void _resolveBounceRotate(T2DSceneObject ourObject,
            T2DSceneObject theirObject, ref T2DCollisionInfo info,
            T2DCollisionMaterial physicsMaterial, bool handleBoth)
        {
            // Are we a physics object?
            if (ourObject.Physics != null)
            {
                // Yes, we do the response.
                // Compute velocity along normal: v dot n, where n is normalized
                float velDotN = Vector2.Dot(ourObject.Physics.Velocity, info.Normal);

                // Are we moving into the obstruction (negative dot)?
                if (velDotN < 0)
                {
                    // Example: velocity (0,-10), normal (0,1) and restitution 0.5 give velDotN =
                    // -10, so velocity becomes (0,-10) + 1.5*10*(0,1) = (0,5).
                    ourObject.Physics.Velocity -= (1 + physicsMaterial.Restitution) * velDotN * info.Normal;
                }

               // Angle us with respect to our new velocity...
                ourObject.Physics.AngularVelocity =
                    T2DVectorUtil.AngleFromVector(ourObject.Physics.Velocity);
            }


            // The other object is only touched when the engine asks this resolver to handle both
            // sides.
            if (handleBoth)
            {

                // Are they a physics object?
                if (theirObject.Physics != null)
                {
                    // Same reflection seen from the other side: the dot uses -normal, and adding
                    // along +normal pushes it away from us.
                    float velDotN = Vector2.Dot(theirObject.Physics.Velocity, -info.Normal);

                    // Are we moving into the obstruction (negative dot)?
                    if (velDotN < 0)
                    {
                        theirObject.Physics.Velocity += (1 + physicsMaterial.Restitution) * velDotN * info.Normal;
                    }

                    // Angle us with respect to our new velocity...
                    theirObject.Physics.AngularVelocity =
                        T2DVectorUtil.AngleFromVector(theirObject.Physics.Velocity);
                }
            }

        }

        /// <summary>
        /// Routes a collision by the victim's object type. A player victim takes damage from the
        /// source. A projectile victim hit on its "damageable" polygon is treated as the damage
        /// source instead, so the roles are swapped. A hit on its "bounce" polygon reflects the
        /// projectile. Victims without an ObjectTypeComponent, or of any other type, are left
        /// alone.
        /// </summary>
        public static void DoDecideCollisionType(
            T2DSceneObject damageSourceObject,
            T2DSceneObject victimObject,
            T2DCollisionInfo collisionInfo,
            ref T2DResolveCollisionDelegate resolve,
            ref T2DCollisionMaterial physicsMaterial)
        {
            ObjectTypeComponent victimObjectType = victimObject.Components.FindComponent<ObjectTypeComponent>();
            if (victimObjectType != null)
            {
                TorqueObjectType victimType = victimObjectType.pObjectType;
                if (victimType.Name == "objPlayer")
                {
                    ProcessDamagingCollision(damageSourceObject, victimObject, collisionInfo, ref resolve, ref physicsMaterial);
                    return;
                }
            }

            // victimObjectType is checked again because the player branch above only returns on a
            // match.
            if (victimObjectType != null && victimObjectType.pObjectType.Name == "objProjectile")
            {
                if (collisionInfo.CollisionPollyName != null && collisionInfo.CollisionPollyName == "damageable")
                {
                    ProcessDamagingCollision(victimObject, damageSourceObject, collisionInfo, ref resolve, ref physicsMaterial);
                    return;
                }

                // Bounce reflects the projectile only while its velocity points along the normal.
                // Example: normal (0,1), velocity (0,10) and restitution 1 give velDotN = -10, so
                // velocity becomes (0,10) + 2*(-10)*(0,1) = (0,-10).
                if (collisionInfo.CollisionPollyName != null && collisionInfo.CollisionPollyName == "bounce"
                    && victimObject.Physics != null)
                {
                    float velDotN = Vector2.Dot(victimObject.Physics.Velocity, -collisionInfo.Normal);
                    if (velDotN < 0)
                    {
                        victimObject.Physics.Velocity += (1 + physicsMaterial.Restitution) * velDotN * collisionInfo.Normal;
                    }
                    // The bounced projectile gets a fixed spin of 180 instead of being aimed along
                    // its new velocity.
                    victimObject.Physics.AngularVelocity = 180;
                }
            }
        }

        /// <summary>
        /// Weapon hit handler that applies damage only when the victim still collides, has a
        /// damageable DestructableObjectComponent, and its object type name equals the name of the
        /// type the source is set to collide with.
        /// </summary>
        public static void doApplyWeaponDamage(
            T2DSceneObject damageSourceObject,
            T2DSceneObject victimObject,
            T2DCollisionInfo collisionInfo,
            ref T2DResolveCollisionDelegate resolve,
            ref T2DCollisionMaterial physicsMaterial)
        {

            if (victimObject.CollisionsEnabled == true
                 && victimObject.Components.FindComponent<DestructableObjectComponent>() != null
                 && victimObject.Components.FindComponent<DestructableObjectComponent>().pIsDamageable == true)
            {

                ObjectTypeComponent victimObjectType = victimObject.Components.FindComponent<ObjectTypeComponent>();
                if (victimObjectType != null && damageSourceObject.Collision.CollidesWith.Name == victimObjectType.pObjectType.Name)
                {

                    ProcessDamagingCollision(damageSourceObject, victimObject, collisionInfo, ref resolve, ref physicsMaterial);

                }
            }
        }

        /// <summary>
        /// Reduces the victim's health by the source's projectile damage. A victim at 0 or below
        /// gets the destruction response; a surviving victim gets a hit effect. If the victim is
        /// itself a projectile, the source then takes the victim's damage as well. The source must
        /// carry a DestructableObjectComponent, and it must carry a ProjectileDefinitionComponent
        /// whenever the victim has a DestructableObjectComponent, because both are used without a
        /// null check.
        /// </summary>
        public static void ProcessDamagingCollision(
            T2DSceneObject damageSourceObject,
            T2DSceneObject victimObject,
            T2DCollisionInfo collisionInfo,
            ref T2DResolveCollisionDelegate resolve,
            ref T2DCollisionMaterial physicsMaterial)
        {


            DestructableObjectComponent victimDamageComponent = victimObject.Components.FindComponent<DestructableObjectComponent>();
            ProjectileDefinitionComponent sourceProjectileComponent = damageSourceObject.Components.FindComponent<ProjectileDefinitionComponent>();
            if (victimDamageComponent != null)
            {
                victimDamageComponent.doReduceHealth(sourceProjectileComponent.pDamageAmount);
                if (victimDamageComponent.pCurrentHealth <= 0)
                {
                    // Rumble is only sent for victims with a positive rumble level, and it goes to
                    // the active player's controller whatever the source was.
                    if (victimDamageComponent.pRumbleLevel > 0.0f)
                    {
                        Game.GameState.pActivePlayer.Components.FindComponent<PlayerMovementComponent>().doUpdateRumble(victimDamageComponent.pRumbleLevel, victimDamageComponent.pRumbleLevel, victimDamageComponent.pRumbleDuration);
                    }
                    // The component's own destruction effect runs first, and then the template
                    // clones below, which add particles and animations at the victim's position.
                    victimDamageComponent.doPlayDestructionEffect();

                    DoPlayDestructionEffect(victimDamageComponent, victimObject);


                    if (activeEnemies.Contains(victimObject) == true)
                    {
                        activeEnemies.Remove(victimObject);
                    }

                    // Shake needs the flag plus positive level and duration; the camera is also
                    // zoomed out before shaking.
                    if (victimDamageComponent.pCameraShakeOnDestroyEnabled == true
                        && victimDamageComponent.pCameraShakeLevel > 0.0f
                        && victimDamageComponent.pCameraShakeDuration > 0.0f)
                    {
                        
                        Game._myGame.doZoomCameraOut();
                        // Casting to camera class is to give it  2D shake memebr method
                        ((T2DSceneCamera)Game._myGame.playerFollowCamera).StartShake(victimDamageComponent.pCameraShakeLevel, victimDamageComponent.pCameraShakeDuration);
                    }
                    // The destroyed victim is stopped in place so the effects spawned at its
                    // position stay aligned with it.
                    victimObject.Physics.Velocity = new Vector2(0.0f, 0.0f);

                    bool isSwarmLocked = false;
                    AI_SwarmingBehaviorComponent swarmComponent = victimObject.Components.FindComponent<AI_SwarmingBehaviorComponent>();
                    if (swarmComponent != null)
                    {
                        isSwarmLocked = swarmComponent.isLocked;
                    }

                    // A swarm-locked victim is left in the scene after dying; only unlocked or
                    // non-swarm objects are queued for deletion.
                    if (isSwarmLocked == false)
                    {
                        victimObject.Components.FindComponent<DestructableObjectComponent>().SceneObject.MarkForDelete = true;
                    }

                }
                else
                {
                    DoPlayDamagingEffect(victimDamageComponent, victimObject, damageSourceObject);
                }




                // Reciprocal damage: when the victim is a projectile, both sides of the hit lose
                // health.
                ProjectileDefinitionComponent victimProjectileComponent = victimObject.Components.FindComponent<ProjectileDefinitionComponent>();
                if (victimProjectileComponent != null)
                {
                    damageSourceObject.Components.FindComponent<DestructableObjectComponent>().doReduceHealth(victimProjectileComponent.pDamageAmount);
                }

                // Unlike the victim path, a dead source gets no effects, rumble, shake or
                // activeEnemies removal; it is only stopped and possibly deleted.
                if (damageSourceObject.Components.FindComponent<DestructableObjectComponent>().pCurrentHealth <= 0)
                {
                    damageSourceObject.Physics.Velocity = new Vector2(0.0f, 0.0f);

                    bool isSwarmLocked = false;
                    // The source's own swarm lock decides whether the source is deleted.
                    AI_SwarmingBehaviorComponent swarmComponent = damageSourceObject.Components.FindComponent<AI_SwarmingBehaviorComponent>();
                    if (swarmComponent != null)
                    {
                        isSwarmLocked = swarmComponent.isLocked;
                    }

                    if (isSwarmLocked == false)
                    {
                        damageSourceObject.MarkForDelete = true;
                    }
                }
            }
            // Counter runs on every call, even when the victim had no DestructableObjectComponent.
            // It goes 1..11 and collects when it passes 10.
            forceGC++;
            if (forceGC > 10)
            {
                forceGC = 0;
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Kills an object outright with 1000 damage. It is queued for deletion and dropped from
        /// activeEnemies even if its health stays above 0. Rumble, destruction effects and stopping
        /// only happen when addToSCore is true and the object died.
        /// </summary>
        public static void DoApplyManualDamage(T2DSceneObject victimObject, Boolean addToSCore)
        {

            DestructableObjectComponent victimDamageComponent = victimObject.Components.FindComponent<DestructableObjectComponent>();
            if (victimDamageComponent != null)
            {
                victimDamageComponent.doReduceHealth(1000, addToSCore);
                if (victimDamageComponent.pCurrentHealth <= 0)
                {
                    if (addToSCore)
                    {
                        // Rumble here is sent even when the rumble level is 0, unlike in
                        // ProcessDamagingCollision.
                        Game.GameState.pActivePlayer.Components.FindComponent<PlayerMovementComponent>().doUpdateRumble(victimDamageComponent.pRumbleLevel, victimDamageComponent.pRumbleLevel, victimDamageComponent.pRumbleDuration);
                        DoPlayDestructionEffect(victimDamageComponent, victimObject);

                        victimObject.Physics.Velocity = new Vector2(0.0f, 0.0f);

                    }
                }
                victimDamageComponent.SceneObject.MarkForDelete = true;
                if (activeEnemies.Contains(victimObject) == true)
                {
                    activeEnemies.Remove(victimObject);
                }
            }

        }

        /// <summary>
        /// Spawns the victim's damage particle effect at the source's position, marking where the
        /// hit landed rather than the victim's centre.
        /// </summary>
        private static void DoPlayDamagingEffect(DestructableObjectComponent victimObjectDamageComponent, T2DSceneObject victimObject, T2DSceneObject damageSourceObject)
        {
            T2DParticleEffect particleEffectTemplate = victimObject.Components.FindComponent<DestructableObjectComponent>().pDamagingParticleEffect;

            if (particleEffectTemplate != null)
            {
                // The template is cloned so each hit gets its own registered effect instead of
                // moving the shared template.
                T2DParticleEffect particleEffect = (T2DParticleEffect)particleEffectTemplate.Clone();
                particleEffect.Position = damageSourceObject.Position;
                TorqueObjectDatabase.Instance.Register(particleEffect);
            }
        }

        /// <summary>
        /// Each of the three visuals is optional and checked separately, so any combination of
        /// particles, animation and distortion may play.
        /// </summary>
        private static void DoPlayDestructionEffect(DestructableObjectComponent victimObjectDamageComponent, T2DSceneObject victimObject)
        {
            if (victimObjectDamageComponent.pDestructionParticleEffect != null)
            {
                DoInstanceDestructionParticleEffect(victimObjectDamageComponent, victimObject);
            }

            if (victimObjectDamageComponent.pDestructionAnimation != null)
            {
                DoInstanceDestructionAnimation(victimObjectDamageComponent, victimObject);
            }

            if (victimObjectDamageComponent.pDestructionDistortionAnim != null)
            {
                DoInstanceDestructionDistortionAnimation(victimObjectDamageComponent, victimObject);
            }

        }

        /// <summary>
        /// Clones the destruction particle template, places it at the scene object that owns the
        /// damage component, and registers it so it appears in the scene.
        /// </summary>
        private static void DoInstanceDestructionParticleEffect(DestructableObjectComponent victimObjectDamageComponent, T2DSceneObject victimObject)
        {
            T2DParticleEffect particleEffectTemplate = victimObject.Components.FindComponent<DestructableObjectComponent>().pDestructionParticleEffect;

            if (particleEffectTemplate != null)
            {
                T2DParticleEffect particleEffect = (T2DParticleEffect)particleEffectTemplate.Clone();
                particleEffect.Position = victimObjectDamageComponent.SceneObject.Position;
                TorqueObjectDatabase.Instance.Register(particleEffect);
            }
        }

        /// <summary>
        /// Same clone, place and register pattern for the destruction sprite animation.
        /// </summary>
        private static void DoInstanceDestructionAnimation(DestructableObjectComponent victimObjectDamageComponent, T2DSceneObject victimObject)
        {
            T2DAnimatedSprite destructionAnimationTemplate = victimObject.Components.FindComponent<DestructableObjectComponent>().pDestructionAnimation;
            if (destructionAnimationTemplate != null)
            {
                T2DAnimatedSprite destructionAnimation = (T2DAnimatedSprite)destructionAnimationTemplate.Clone();

                destructionAnimation.Position = victimObjectDamageComponent.SceneObject.Position;
                TorqueObjectDatabase.Instance.Register(destructionAnimation);
            }
        }

        /// <summary>
        /// Same pattern for the distortion animation, which is a separate template from
        /// pDestructionAnimation.
        /// </summary>
        private static void DoInstanceDestructionDistortionAnimation(DestructableObjectComponent victimObjectDamageComponent, T2DSceneObject victimObject)
        {
            T2DAnimatedSprite destructionAnimationTemplate = victimObject.Components.FindComponent<DestructableObjectComponent>().pDestructionDistortionAnim;
            if (destructionAnimationTemplate != null)
            {
                T2DAnimatedSprite destructionAnimation = (T2DAnimatedSprite)destructionAnimationTemplate.Clone();

                destructionAnimation.Position = victimObjectDamageComponent.SceneObject.Position;
                TorqueObjectDatabase.Instance.Register(destructionAnimation);

            }
        }


        #region Properties

        /// <summary>
        /// Exposes doApplyWeaponDamage as a collision delegate under a schema type, so scene data
        /// can attach it to objects.
        /// </summary>
        [TorqueXmlSchemaType]
        public static T2DOnCollisionDelegate prop_doApplyWeaponDamage
        {
            get { return doApplyWeaponDamage; }
        }

        /// <summary>
        /// Exposes the type-based router DoDecideCollisionType as a collision delegate for scene
        /// data.
        /// </summary>
        [TorqueXmlSchemaType]
        public static T2DOnCollisionDelegate pDoDecideCollisionType
        {
            get { return DoDecideCollisionType; }
        }

        /// <summary>
        /// Exposes the garbage-collecting frame-change callback for animated sprites in scene data.
        /// </summary>
        [TorqueXmlSchemaType]
        public static OnFrameChangeDelegate pDoFrameChange
        {
            get { return DoFrameChange; }
        }

        /// <summary>
        /// Owner as a scene object, or null if the owner is another kind of object.
        /// </summary>
        public T2DSceneObject SceneObject
        {
            get { return Owner as T2DSceneObject; }
        }

        /// <summary>
        /// Instance wrapper over the static flag, so setting it on any instance starts or stops
        /// ticking for all of them.
        /// </summary>
        public bool pIsTickActive
        {
            get { return isTickActive; }
            set { isTickActive = value; }
        }

        /// <summary>
        /// Write-only. Any assigned value sets the counter to -1, so the next level step runs with
        /// 0.
        /// </summary>
        public int pDoResetLevelManagerTickCounter
        {
            set { tickCounter = -1; }
        }

        #endregion



        #region Ticking
        /// <summary>
        /// Required by ITickObject; this component has no per-frame interpolation.
        /// </summary>
        virtual public void InterpolateTick(float k)
        {
        }

       
        /// <summary>
        /// Only the base state is copied; elapsedTime and playerRespawnTimer are not carried to the
        /// copy.
        /// </summary>
        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// Pauses and skips the tick while the system guide is open or the player's gamepad is
        /// disconnected, and does nothing while ticking is inactive. Otherwise it accumulates time,
        /// advances the respawn sequence every tick while the player is not active, and runs one
        /// level step once three seconds have built up. At dt = 1/60, that is about every 180
        /// ticks.
        /// </summary>
        public virtual void ProcessTick(Move move, float dt)
        {

            if (Guide.IsVisible)
            {
                Game._myGame.pauseGame();
                return;
            }

            GamePadState gamePadState = GamePad.GetState(Game.playerIndex);
            if (gamePadState.IsConnected == false)
            {
                Game._myGame.pauseGame();
                return;
            }

            if (isTickActive == false)
            {
                return;
            }

            elapsedTime += dt;

            if (Game.GameState.CURRENT_PLAYER_STATE != GameStateComponent.PLAYER_STATE.ACTIVE)
            {
                // The respawn sequence still runs during the three-second wait, so respawn timing
                // does not depend on level steps.
                doCheckPlayerState(dt);
            }

            // Time below three seconds ends the tick here, so the block below runs only once the
            // threshold is reached.
            if (elapsedTime < 3.0f)
            {
                return;
            }

            // Is it time to do some sims?
            if (elapsedTime >= 3.0f)
            {
                // Do some sims...
                tickCounter++;

                // On a level's first step, activeEnemies is cleared and its wave definitions are
                // rebuilt, along with those of one neighbouring level. Later steps only pass the
                // counter on.
                switch (LevelManagerState)
                {
                    case LEVELMANAGER_STATE.LADYBUG_LEVEL:
                        if (isLevelTickFirstPass == true)
                        {
                            activeEnemies.Clear();
                            ldyBugLvlWvDftns = new BeetleLevelWaveDefinitions();
                            System.GC.Collect();
                            isLevelTickFirstPass = false;
                        }

                        ldyBugLvlWvDftns.doRunBeetleLevel(tickCounter);
                        break;
                    case LEVELMANAGER_STATE.SQUID_LEVEL:
                        if (isLevelTickFirstPass == true)
                        {
                            activeEnemies.Clear();
                            // The squid branch also rebuilds the ladybug definitions along with
                            // its own.
                            ldyBugLvlWvDftns = new BeetleLevelWaveDefinitions();
                            sqdLvlWvDftns = new SquidLevelWaveDefinitions();
                            System.GC.Collect();
                            isLevelTickFirstPass = false;
                        }

                        sqdLvlWvDftns.doRunSquidLevel(tickCounter);
                        break;
                    case LEVELMANAGER_STATE.ROBOT_LEVEL:
                        if (isLevelTickFirstPass == true)
                        {
                            activeEnemies.Clear();
                            sqdLvlWvDftns = new SquidLevelWaveDefinitions();
                            System.GC.Collect();
                            rbtLvlWvDftns = new RobotLevelWaveDefinitions();
                            isLevelTickFirstPass = false;
                        }
                        rbtLvlWvDftns.doRunRobotLevel(tickCounter);
                        break;
                    case LEVELMANAGER_STATE.BEE_LEVEL:
                        if (isLevelTickFirstPass == true)
                        {
                            activeEnemies.Clear();
                            rbtLvlWvDftns = new RobotLevelWaveDefinitions();
                            System.GC.Collect();
                            beeLvlWvDftns = new BeeLevelWaveDefinitions();
                            isLevelTickFirstPass = false;
                        }
                        beeLvlWvDftns.doRunBeeLevel(tickCounter);
                        break;

                    case LEVELMANAGER_STATE.CAMPAIGN_BONUS_LEVEL:
                        if (isLevelTickFirstPass == true)
                        {
                            activeEnemies.Clear();
                            atnLvlWvDftns = new AllTogetherNowWaveDefinitions();
                            System.GC.Collect();
                            // The bonus branch also rebuilds the robot definitions after its own.
                            rbtLvlWvDftns = new RobotLevelWaveDefinitions();
                            isLevelTickFirstPass = false;
                        }
                        atnLvlWvDftns.doRunAllTogetherNowLevel(tickCounter);
                        break;

                }

                // Reset our timer...
                elapsedTime = 0.0f;
            }
        }

        /// <summary>
        /// Monitor Respawn state of player ship
        /// Handles visibility flashing
        /// Turns back on controls
        /// Always forces the players autofire on
        /// </summary>
        /// <param name="dt"></param>
        private void doCheckPlayerState(float dt)
        {
            // Countdown shown to the player: 10 minus the whole seconds elapsed. For example, 3.7
            // s gives 7.
            int respawnTimerSubtractor = 10;

            // While respawning, the timer advances, the countdown event fires, and the ship's
            // visibility toggles each tick to flash it, but only at normal time scale.
            if (Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.RESPAWNING)
            {
                playerRespawnTimer += dt;
               
                respawnTimerSubtractor = respawnTimerSubtractor - (int)playerRespawnTimer;
                TorqueEventManager.Instance.MgrTriggerEvent(Game.GameState.pOnPlayerRespawnUpdateEvent, respawnTimerSubtractor.ToString());
                
                if (Game.Instance.Engine.GameTimeScale == 1.0f)
                {
                    Game.GameState.pActivePlayer.Visible = !Game.GameState.pActivePlayer.Visible;
                }
            }
            // Each stage below returns, so at most one stage acts per tick. The stages run in
            // order: camera and time scale reset at 0.3 s, controls back at 1.3 s, autofire at 5
            // s, and full activation at 10 s. The first stage runs once, guarded by
            // isTimeScaleOnDeathReset.
            if (isTimeScaleOnDeathReset == false && Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.RESPAWNING
                && playerRespawnTimer >= 0.3)
            {

                // The zoomed-in flag is set first so that doZoomCameraOut acts from the zoomed-in
                // state.
                Game.Instance.isCameraZoomedIn = true;
                Game.Instance.doZoomCameraOut();

                if (Game.Instance.Engine.GameTimeScale != 1.0f)
                {
                    Game.Instance.Engine.GameTimeScale = 1.0f;
                }

                isTimeScaleOnDeathReset = true;

                return;
            }

            // Controls come back once, after 1.3 s; the check on the enabled flag keeps this stage
            // from holding later stages back.
            if (Game.GameState.pActivePlayer.Components.FindComponent<PlayerMovementComponent>().pPlayerControlsEnabled == false
                && Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.RESPAWNING
                && playerRespawnTimer >= 1.3
                )
            {
                Game.GameState.pActivePlayer.Components.FindComponent<PlayerMovementComponent>().pPlayerControlsEnabled = true;

                return;
            }

            if (Game.GameState.isAutoFireEnabled == false
                && Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.RESPAWNING
                && playerRespawnTimer >= 5.0)
            {
                Game.GameState.isAutoFireEnabled = true;
                return;
            }
            // Final stage: it fetches the ship by name, makes it visible and damageable, marks the
            // player ACTIVE, hides the respawn overlay, and resets the timer and time scale. The
            // next tick then skips doCheckPlayerState.
            if (Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.RESPAWNING
                && playerRespawnTimer >= 10.0)
            {
                Game.GameState.pActivePlayer = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject("activePlayerShip");
                Game.GameState.pActivePlayer.Visible = true;
                Game.GameState.pActivePlayer.Components.FindComponent<DestructableObjectComponent>().pIsDamageable = true;

                Game.GameState.CURRENT_PLAYER_STATE = GameStateComponent.PLAYER_STATE.ACTIVE;

                TorqueEventManager.Instance.MgrTriggerEvent(Game.GameState.pOnPlayerRespawnUpdateEvent, GameConstants.GUI_LEVEL_LOADING_HIDE_EVENT_STRING);
                Game.GameState.isAutoFireEnabled = true;
                playerRespawnTimer = 0.0f;
                Game.Instance.Engine.GameTimeScale = 1.0f;
            }

            return;
        }

        #endregion



        /// <summary>
        /// Refuses owners that are not scene objects. Otherwise it registers for tick callbacks,
        /// which is what makes ProcessTick run.
        /// </summary>
        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
            {
                return false;
            }

            // Register for the tick callback...
            ProcessList.Instance.AddTickCallback(Owner, this, 1);

            return true;
        }

        /// <summary>
        /// Adds nothing beyond the base unregister.
        /// </summary>
        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }

        /// <summary>
        /// Registers no interfaces of its own beyond the base.
        /// </summary>
        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }
    }
}
