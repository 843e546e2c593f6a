using System;
using System.Collections.Generic;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Core;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Sim;
using GarageGames.Torque.SceneGraph;

namespace StarterGame2D
{
    /// <summary>
    /// Enemy component that aims at the active player and fires through the owner's weapon when the
    /// player is within range.
    /// </summary>
    [TorqueXmlSchemaType]
    public class AI_ProximityAttackComponent : TorqueComponent, ITickObject // TorqueComponent is always the base class
    {
        bool isActive = true;

        T2DSceneObject sourceSceneObject, targetObject;
        int attackRange;
        /// <summary>
        /// Firing starts enabled while facing the player starts disabled; doUpdateAttack shoots
        /// when firing is enabled, and turns the sprite for a long range shot only when facing the
        /// player is enabled too.
        /// </summary>
        bool isAttackInProgress, facePlayer, fireEnabled=true;

        /// <summary>
        /// deltaLastShotTime grows by dt every tick and is reset to zero only when a shot is fired.
        /// </summary>
        float accuracy, fireRate, deltaLastShotTime;

        // surrogate event for projectile selection
        private TorqueEvent<string> newPlayerActivated;
        
        /// <summary>
        /// Used to support code completion.
        /// Always use an accessor to convert the owner into the expected type in order to avoid silent conversion errors.            
        /// </summary>
        public T2DSceneObject SceneObject
        {
            get { return Owner as T2DSceneObject; }
        }

        ////////////////////Properties

        public T2DSceneObject pTargetObject
        {
            set { targetObject = value; }
            get { return targetObject; }
        }

        /// <summary>
        /// Default range of 20 is compared against Vector2.Distance in world units.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "20")]
        public int pAttackRange
        {
            get { return attackRange; }
            set { attackRange = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public bool pIsActive
        {
            set { isActive = value; }
            get { return isActive ; }
        }

        public bool pIsAttackInProgress
        {
            set { isAttackInProgress = value; }
            get { return isAttackInProgress; }
        }

        /// <summary>
        /// Accuracy is cast to int before use, so the default 0.50 becomes 0 and gives the widest
        /// angle spread.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "0.50")]
        public float pAccuracy
        {
            set { accuracy = value; }
            get { return accuracy; }
        }

        /// <summary>
        /// Minimum seconds between shots; ticks are skipped until accumulated time reaches this
        /// value.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "0.50")]
        public float pFireRate
        {
            set { fireRate = value; }
            get { return fireRate; }
        }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public bool pIsFireEnabled
        {
            set { fireEnabled = value; }
            get { return fireEnabled; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public bool pIsFacePlayerEnabled
        {
            set { facePlayer = value; }
            get { return facePlayer; }
        }

        /// <summary>
        /// Main update function for this component.
        /// </summary>
        /// <param name="move">The current player control settings.</param>
        /// <param name="dt">Change in time.</param>
        public virtual void ProcessTick(Move move, float dt)
        {
            // increment last shot
            deltaLastShotTime += dt;
            // Cooldown check comes before the state check, so a respawning player only clears the
            // target once the cooldown has elapsed. An inactive enemy neither aims nor fires.
            if (!isActive || fireRate > deltaLastShotTime)
                return;

            // While the player respawns or the game is over the target is dropped, so no shots
            // fire at a ship that cannot be hit.
            if (Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.RESPAWNING ||
                Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.GAMEOVER)
            {
                isAttackInProgress = false;
                targetObject = null;
                return;
            }

            // Runs only after the cooldown passes and the player is neither respawning nor in game
            // over.
            doUpdateAttack(dt);
        }

        /// <summary>
        /// Used for interpolating between ticks.  Generally only applies to physics components.
        /// </summary>
        /// <param name="k">Progress towards next tick, 0-1.</param>		
        public virtual void InterpolateTick(float k)
        {

        }

        /// <summary>
        /// Used by the copy system to copy data on component when copies occur.
        /// </summary>
        /// <param name="obj">Object to copy to.  Will be down-castable to a component of the same type.</param>
        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);

            // A direct cast, so copying to a component of another type throws.
            AI_ProximityAttackComponent component = (AI_ProximityAttackComponent)obj;

            component.pIsActive =pIsActive;
            component.pIsAttackInProgress = pIsAttackInProgress;
            component.pAttackRange = pAttackRange;
            component.pAccuracy = pAccuracy;
            component.pTargetObject = pTargetObject;
            component.pFireRate = pFireRate;
            // Copies the backing fields, which matches the values the properties return.
            component.pIsFacePlayerEnabled = facePlayer;
            component.pIsFireEnabled = fireEnabled;
        }

        /// <summary>
        /// Internal registration method called when the owner is registered with the TorqueObjectDatabase.
        /// </summary>
        /// <param name="owner">The owner of this component.</param>
        /// <returns>Return false if the registration should be aborted.</returns>
        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
                return false;

            // This event object is built but never triggered or listened to within this class.
            newPlayerActivated = new TorqueEvent<string>(Game.GameState.pNewPlayerEventStr);

            // Listens for active player changes so the target follows the newly controlled ship.
            TorqueEventManager.Instance.MgrListenEvents<string>(
                Game.GameState.pOnActivePlayerChangeEvent,
                doFindNewActivePlayerEventHandler,
                this);

            // Cached once here; doUpdateAttack uses it without a null check, so it depends on
            // registration having succeeded.
            sourceSceneObject = Owner as T2DSceneObject;
           
            // Registers the per tick callback; without it ProcessTick never runs and the enemy
            // never fires.
            ProcessList.Instance.AddTickCallback(Owner, this, 0.8f);

            return true;
        }

        /// <summary>
        /// Called when the component is about to be unregistered.
        /// </summary>
        protected override void _OnUnregister()
        {
            // Silences the same handler and owner given to the listen call, so the event manager
            // stops calling into an unregistered component.
            TorqueEventManager.Instance.MgrSilenceEvents<string>(
                Game.GameState.pOnActivePlayerChangeEvent,
                doFindNewActivePlayerEventHandler,
                this);

            base._OnUnregister();
        }

        /// <summary>
        /// Registers what interfaces this component should be found as.
        /// </summary>
        /// <param name="owner">The owner of this component.</param>
        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }
        /// ************************ Generally used methods *********************************************
        /// 
        void doUpdateAttack(float dt)
        {
            // Seeding from tick count plus object id stops enemies built in the same tick from
            // rolling identical values.
            Random rand = new Random(Environment.TickCount + (int)sourceSceneObject.ObjectId);

            // unexpectedly/exceptionally the target is what you're currently controlling
            if (Game.GameState.pActivePlayer != null)
                targetObject = Game.GameState.pActivePlayer;

            // With no active player and no target set earlier, nothing happens this tick and
            // isAttackInProgress stays unchanged.
            if (targetObject != null)
            {
                // calculate angle between me and target
                float angle = T2DVectorUtil.AngleFromTarget(
                    sourceSceneObject.Position, targetObject.Position);

                // calculate distance between me and target
                float distance = Vector2.Distance(
                    sourceSceneObject.Position, targetObject.Position);

                // calculate adjusted fire angle from random factor
                angle = doAdjustAccuracy(angle);

                // With firing off the cooldown keeps growing but nothing fires.
                if( fireEnabled)
                {
                    // In range, the enemy aims its weapon angle and fires without turning its
                    // body.
                    if (distance <= attackRange)
                    {
                        // reset time since last shot
                        deltaLastShotTime = 0;
                        // aim
                        WeaponDefinitionComponent weaponObject = Owner.Components.FindComponent<WeaponDefinitionComponent>();
                        // Assumes the owner carries a WeaponDefinitionComponent; without one this
                        // throws a null reference.
                        weaponObject.pWeaponAngle = angle;
                        // specify that attack is now in process
                        isAttackInProgress = true;
                        // fire
                        weaponObject.doFireWeapon();
                    }
                    else if (rand.Next(1, 1000) <= 1)
                    {
                        // point
                        if (facePlayer)
                            sourceSceneObject.Rotation = angle;
                        
                        // reset time since last shot
                        deltaLastShotTime = 0;
                        // aim
                        WeaponDefinitionComponent weaponObject = Owner.Components.FindComponent<WeaponDefinitionComponent>();
                        // Out of range there is still roughly a one in a thousand chance per
                        // eligible tick of a long range shot; this branch also rotates the sprite
                        // to face the player when facing the player is enabled.
                        weaponObject.pWeaponAngle = angle;
                        // specify that attack is now in process
                        isAttackInProgress = true;
                        // fire
                        weaponObject.doFireWeapon();
                    }
                    else
                    {
                        // Reached only out of range when the random roll fails; the cooldown stays
                        // expired, so the roll repeats on every tick.
                        isAttackInProgress = false;
                    }
                }
            }
        }

        /// <summary>
        /// Points the sprite at the active player, or along its velocity when there is none.
        /// </summary>
        void doTrackTarget()
        {
            // unexpectedly/exceptionally the target is what you're currently controlling
            float angle;

            if (Game.GameState.pActivePlayer != null)
            {
                targetObject = Game.GameState.pActivePlayer;

                // calculate angle between me and target
                angle = T2DVectorUtil.AngleFromTarget(sourceSceneObject.Position, targetObject.Position);
            }
            else
            {
                // calculate angle based on current velocity
                angle = T2DVectorUtil.AngleFromVector(SceneObject.Physics.Velocity);
            }

            // point
            sourceSceneObject.Rotation = angle;
        }


        /// <summary>
        /// Turns the angle to one side or the other by the part of a random factor in
        /// [accuracy/100, 0.99] that falls short of 1, times 45 degrees; with accuracy 50 the
        /// result lies within 22.5 degrees of the angle, whatever the angle.
        /// </summary>
        float doAdjustAccuracy(float angle)
        {
            // An unseeded Random built on each call can repeat the same value when several are
            // created within the same clock tick.
            Random rand = new Random();

            // Random.Next excludes the upper bound, so the factor never reaches 1.0 and an
            // accuracy of 100 or more throws ArgumentOutOfRangeException.
            float accuracyFactor = rand.Next((int)accuracy, 100) / 100.0f;

            return angle + (1.0f - accuracyFactor) * (rand.Next(2) == 0 ? -45.0f : 45.0f);
        }

        /// <summary>
        /// The event data parameter is ignored; the target is always read back from the game state.
        /// </summary>
        void doFindNewActivePlayerEventHandler(string eventName, string eventData)
        {
            targetObject = Game.GameState.pActivePlayer;
        }
    }
}
