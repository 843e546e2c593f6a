/*
 * Tracks a scene object's health and turns each hit into damage feedback, an enemy kill that may
 * add score, or the player's death sequence. doReduceHealth is the entry point. It lowers health,
 * refreshes any FloatingHealthBarComponent on the owner, then branches on the owner's
 * ObjectTypeComponent instance name to the private destroyed or damaged helpers. The player path
 * changes shared game state (camera, time scale, player state) and fires the level's player-died
 * event. Health is refilled to the maximum when the component unregisters, and CopyTo carries the
 * editable settings over to clones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Util;
using GarageGames.Torque.T2D;

namespace StarterGame2D
{
    /// <summary>
    /// Handles health, damage and destruction of a scene object,
    /// including score, sound effects and the player's death sequence.
    /// </summary>
    [TorqueXmlSchemaType]
    public class DestructableObjectComponent : TorqueComponent, ITickObject
    {
        /// <summary>
        /// Gate checked first in doReduceHealth; while false, every hit is ignored. doPlayerDeath
        /// clears it, so a dead player takes no further damage.
        /// </summary>
        private bool isDamageable = true;

        /// <summary>
        /// Can drop below zero because doReduceHealth subtracts without clamping: 2 health hit for
        /// 5 leaves -2, which still takes the destroyed path.
        /// </summary>
        private int currentHealth;
        [TorqueXmlSchemaType(DefaultValue = "1")]
        public int pCurrentHealth
        {
            get { return currentHealth; }
            set { currentHealth = value; }
        }

        /// <summary>
        /// Upper bound for doIncreaseHealth and the value currentHealth is reset to on unregister;
        /// it is also passed to the floating health bar.
        /// </summary>
        private int maxHealth;
        [TorqueXmlSchemaType(DefaultValue = "1")]
        public int pMaxHealth
        {
            get { return maxHealth; }
            set { maxHealth = value; }
        }

        /// <summary>
        /// Added to the current score when a non-projectile object is destroyed with addToScore
        /// set.
        /// </summary>
        private int scoreValue;
        [TorqueXmlSchemaType(DefaultValue = "10")]
        public int pScoreValue
        {
            get { return scoreValue; }
            set { scoreValue = value; }
        }

        private T2DParticleEffect destructionParticleEffect;
        public T2DParticleEffect pDestructionParticleEffect
        {
            get { return destructionParticleEffect; }
            set { destructionParticleEffect = value; }
        }

        private T2DParticleEffect damagingParticleEffect;
        public T2DParticleEffect pDamagingParticleEffect
        {
            get { return damagingParticleEffect; }
            set { damagingParticleEffect = value; }
        }

        /// <summary>
        /// Backs pOnDestroyedMusicCueName. The literal "NONE", which is the default, suppresses the
        /// destruction cue; any other value is passed to
        /// SoundEffectSoundController.PlaySoundEffect.
        /// </summary>
        private string onDestroyedSoundEffectCueName;
        [TorqueXmlSchemaType(DefaultValue = "NONE")]
        public string pOnDestroyedMusicCueName
        {
            get { return onDestroyedSoundEffectCueName; }
            set { onDestroyedSoundEffectCueName = value; }
        }

        /// <summary>
        /// Uses the same "NONE" convention as the destroyed cue and is played on hits that do not
        /// destroy the object.
        /// </summary>
        private string onDamageSoundEffectCueName;
        [TorqueXmlSchemaType(DefaultValue = "NONE")]
        public string pOnDamageSoundEffectCueName
        {
            get { return onDamageSoundEffectCueName; }
            set { onDamageSoundEffectCueName = value; }
        }

        private T2DAnimatedSprite destructionAnimation;
        public T2DAnimatedSprite pDestructionAnimation
        {
            get { return destructionAnimation; }
            set { destructionAnimation = value; }
        }

        private T2DAnimatedSprite destructionDistortionAnimation;
        public T2DAnimatedSprite pDestructionDistortionAnim
        {
            get { return destructionDistortionAnimation; }
            set { destructionDistortionAnimation = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public bool pIsDamageable
        {
            get { return isDamageable; }
            set { isDamageable = value; }
        }

        //XBOX360 Rumble Attributes
        private float rumbleLevel = 0.0f;
        [TorqueXmlSchemaType(DefaultValue = "0")]
        public float pRumbleLevel
        {
            get { return rumbleLevel; }
            set { rumbleLevel = value; }
        }

        private float rumbleDuration = 0.0f;
        [TorqueXmlSchemaType(DefaultValue = "0")]
        public float pRumbleDuration
        {
            get { return rumbleDuration; }
            set { rumbleDuration = value; }
        }

        //Camera Shake Attributes
        private bool cameraShakeOnDestroyEnabled = false;
        [TorqueXmlSchemaType(DefaultValue = "0")]
        public bool pCameraShakeOnDestroyEnabled 
        {
            get { return cameraShakeOnDestroyEnabled; }
            set { cameraShakeOnDestroyEnabled = value; }
        }

        /// <summary>
        /// Passed with pCameraShakeDuration to the follow camera's StartShake when the player dies.
        /// </summary>
        private float cameraShakeLevel = 0;
        [TorqueXmlSchemaType(DefaultValue = "0")]
        public float pCameraShakeLevel
        {
            get { return cameraShakeLevel; }
            set { cameraShakeLevel = value; }
        }

        private float cameraShakeDuration = 0.0f;
        [TorqueXmlSchemaType(DefaultValue = "0")]
        public float pCameraShakeDuration
        {
            get { return cameraShakeDuration; }
            set { cameraShakeDuration = value; }
        }

        private bool gamePadRumbleEnabled = false;
        [TorqueXmlSchemaType(DefaultValue = "0")]
        public bool pGamePadRumbleEnabled
        {
            get { return gamePadRumbleEnabled; }
            set { gamePadRumbleEnabled = value; }
        }

        /// <summary>
        /// The owner of this component as a scene object.
        /// </summary>
        public T2DSceneObject SceneObject
        {
            // Null when the owner is not a T2DSceneObject; _OnRegister refuses registration on any
            // other owner type.
            get { return this.Owner as T2DSceneObject; }
        }

        public virtual void ProcessTick(GarageGames.Torque.Sim.Move move, float dt)
        {

        }

        public virtual void InterpolateTick(float k)
        {

        }

        /// <summary>
        /// Copies every editable setting, including current health and the damageable flag, onto
        /// the clone. obj must be a DestructableObjectComponent or the cast throws
        /// InvalidCastException. Some lines assign fields and others properties, with the same
        /// effect since the properties are plain wrappers.
        /// </summary>
        public override void CopyTo(TorqueComponent obj)
        {
            // call base copy function
            base.CopyTo(obj);

            // type cast reference to our type
            DestructableObjectComponent clone = (DestructableObjectComponent)obj;

            clone.pMaxHealth = this.pMaxHealth;
            clone.pCurrentHealth = this.pCurrentHealth;

            clone.pDestructionParticleEffect = this.pDestructionParticleEffect;
            clone.damagingParticleEffect = this.pDamagingParticleEffect;

            clone.pOnDestroyedMusicCueName = this.onDestroyedSoundEffectCueName;
            clone.onDestroyedSoundEffectCueName = this.onDestroyedSoundEffectCueName;

            clone.pOnDamageSoundEffectCueName = this.onDamageSoundEffectCueName;

            clone.pDestructionAnimation = this.pDestructionAnimation;
            clone.destructionDistortionAnimation = this.pDestructionDistortionAnim;

            clone.pScoreValue = this.pScoreValue;

            clone.pRumbleLevel = this.pRumbleLevel;
            clone.pRumbleDuration = this.pRumbleDuration;

            clone.pCameraShakeOnDestroyEnabled = this.pCameraShakeOnDestroyEnabled;
            clone.pCameraShakeLevel = this.pCameraShakeLevel;
            clone.pCameraShakeDuration = this.pCameraShakeDuration;

            clone.pGamePadRumbleEnabled = this.pGamePadRumbleEnabled;

            clone.pIsDamageable = this.pIsDamageable;
        }

        /// <summary>
        /// Default overload: the damage counts toward score, and a lethal hit plays the destruction
        /// sound.
        /// </summary>
        public void doReduceHealth(int damageValue)
        {
            doReduceHealth(damageValue, true);
        }


        /// <summary>
        /// Health is lowered and the health bar refreshed before the branch, so the bar shows the
        /// post-hit value even on a kill. Objects without an ObjectTypeComponent only count a hit
        /// and play the damage cue, whatever health remains.
        /// </summary>
        public void doReduceHealth(int damageValue, bool addToScore)
        {
            if (isDamageable)
            {
                // reduce health
                currentHealth -= damageValue;
                doReduceFloatingHealthBar();

                ObjectTypeComponent objectType = Owner.Components.FindComponent<ObjectTypeComponent>();
                if (objectType != null)
                {
                    // Example: 3 health hit for 3 leaves 0 and is destroyed; hit for 4 it leaves
                    // -1 and takes the same path.
                    if (currentHealth <= 0)
                    {
                        doDetermineDestroyedObjectType(objectType, addToScore);
                    }
                    else if (currentHealth > 0)
                    {
                        doObjectDamagedUpdate(objectType);
                    }
                }
                else
                {
                    //PASS IN DEFAULT DAMAGE CALL
                    Game.UserStatsCollector.updateNumberOfHitsPerLevel();
                    doPlayDamagingSound();
                }

            }

        }

        /// <summary>
        /// Adds the heal only when the result stays within maxHealth, so an overshooting heal is
        /// dropped whole rather than capped: 8 of 10 plus 3 stays 8. providerSource is not read.
        /// </summary>
        public void doIncreaseHealth(int healthUpValue, TorqueObject providerSource)
        {
            if (currentHealth + healthUpValue <= maxHealth)
            {
                currentHealth += healthUpValue;
            }
        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            // make sure we registered with proper parent
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
                return false;

            return true;
        }

        protected override void _OnUnregister()
        {
            // Detaches the object from any mount and stops its motion before the base unregisters
            // it.
            if (this.SceneObject != null)
            {
                this.SceneObject.Dismount();
                this.SceneObject.Physics.Velocity = new Vector2(0.0f, 0.0f);
            }

            // call base unregister
            base._OnUnregister();

            // Refills health after unregistering, so a later registration of this component starts
            // at full health.
            currentHealth = maxHealth;
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

        #region Internal Post Death Methods
        //--------------------------------------------
        /// Health Management Methods
        /// play destroyed effect, 
        /// 
        /// send a player died message if the source object is the player
        /// add to the score if the source object is an enemy

        public void doPlayDestructionEffect()
        {
            doPlayDestructionSound();
        }
        

        private void doPlayDamagingSound()
        {
            if (this.onDamageSoundEffectCueName != "NONE")
            {
                SoundEffectSoundController.PlaySoundEffect(this.onDamageSoundEffectCueName);
            }
        }

        private void doPlayDestructionSound()
        {
            if (this.onDestroyedSoundEffectCueName != "NONE")
            {
                SoundEffectSoundController.PlaySoundEffect(this.onDestroyedSoundEffectCueName);
            }
        }

        /// <summary>
        /// Does nothing when the owner has no FloatingHealthBarComponent. The values are read after
        /// the subtraction, so they may be negative.
        /// </summary>
        private void doReduceFloatingHealthBar()
        {
            FloatingHealthBarComponent healthBar = Owner.Components.FindComponent<FloatingHealthBarComponent>();

            if (healthBar != null)
            {
                //Float health bar needs to know these values
                healthBar.doUpdateHealthBar(pMaxHealth, pCurrentHealth);
                
            }
        }

        /// <summary>
        /// Runs once per death: clearing isDamageable near the end stops doReduceHealth from
        /// reaching here again.
        /// </summary>
        private void doPlayerDeath()
        {
            Game.Instance.isCameraZoomedIn = false;

            //Trigger Camera Zoom
            Game.Instance.doZoomInCamera();

            // Blocks the calling thread for 100 ms, which stalls the game loop if this runs on it.
            System.Threading.Thread.Sleep(100);

            // After the stat update, the game is slowed to a tenth of normal speed (0.1 scale).
            // The camera is then detached from the player and shaken with this component's shake
            // settings, and the cast requires playerFollowCamera to be a T2DSceneCamera.
            Game.UserStatsCollector.updateLivesLostPerLevel();

            //Slow Mo Player Death
            Game.Instance.Engine.GameTimeScale = 0.1f;

            //Dismount Camera from player
            Game.Instance.playerFollowCamera.Dismount();

            //Trigger Camera Shake to enhance death
            ((T2DSceneCamera)Game.Instance.playerFollowCamera).StartShake(pCameraShakeLevel, pCameraShakeDuration);

            isDamageable = false;
            // The player is marked DEAD before pOnPlayerDiedEvent fires, so handlers of that event
            // already see the dead state.
            Game.GameState.CURRENT_PLAYER_STATE = GameStateComponent.PLAYER_STATE.DEAD;
            //Let the game level know the player died
            TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnPlayerDiedEvent, null);
        }

        /// <summary>
        /// Projectiles never add score; other objects add scoreValue and a level hit only when
        /// addToScore is true.
        /// </summary>
        private void doEnemyDeath(ObjectTypeComponent objectType, bool addToScore)
        {

            if (objectType.pObjectInstanceName != "objProjectile")
            {
                if (addToScore)
                {
                    Game.GameState.addScoreValueToCurrentScore(scoreValue);
                    Game.UserStatsCollector.updateNumberOfHitsPerLevel();
                }
            }
        }

        /// <summary>
        /// Lets an AI_DamageAbsorberComponent on the same object react through doPuffUp; without
        /// one, nothing happens.
        /// </summary>
        private void doEnemeyDamageAbsorbCheck()
        {
            AI_DamageAbsorberComponent damageAbsorber = SceneObject.Components.FindComponent<AI_DamageAbsorberComponent>();

            if (damageAbsorber != null)
            {
                damageAbsorber.doPuffUp();
            }
        }

        /// <summary>
        /// The destruction sound plays only when addToScore is true, so a kill without score is
        /// silent. The instance name "objPlayer" selects the death sequence, and every other type
        /// goes to doEnemyDeath.
        /// </summary>
        private void doDetermineDestroyedObjectType(ObjectTypeComponent objectType, bool addToScore)
        {
            if (addToScore)
            {
                //Run Damage FX
                doPlayDestructionEffect();
            }

            if (objectType.pObjectInstanceName == "objPlayer")
            {
                doPlayerDeath();
            }
            else
            {
                doEnemyDeath(objectType, addToScore);
            }
            
        }

        /// <summary>
        /// A non-lethal hit on a projectile produces no effect, stat or sound. Other types get the
        /// absorber reaction, a hit count and the damage cue.
        /// </summary>
        private void doObjectDamagedUpdate(ObjectTypeComponent objectType)
        {
            if (objectType.pObjectInstanceName != "objProjectile")
            {
                //Run Damage FX for Enemies After Checking for DMG absorb
                doEnemeyDamageAbsorbCheck();

                Game.UserStatsCollector.updateNumberOfHitsPerLevel();

                doPlayDamagingSound();
            }
            
        }

        #endregion
    }

}
