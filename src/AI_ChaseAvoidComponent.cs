/*
 * Steers the owning scene object toward or away from the active player, depending on pAITypes,
 * from a tick callback registered on the owner. On register it caches the owner and sets the
 * target to Game.GameState.pActivePlayer. It also listens for the active-player-change event so
 * the target follows player switches, and unregister silences that listener. Each tick adds dt to
 * elapsedTime. Once the component is active, has a target and has run for at least pauseBeforeAI
 * seconds, the tick dispatches to the chase or avoid update, which set the owner's rotation and
 * physics velocity directly.
 */
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;

namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class AI_ChaseAvoidComponent : TorqueComponent, ITickObject
    {
        public enum EnemyAITypes
        {
            CHASE,
            AVOID
        }
        public T2DSceneObject SceneObject { get { return Owner as T2DSceneObject; } }
        /// <summary>
        /// Owner cached as a scene object in _OnRegister; the steering methods move and rotate this
        /// object.
        /// </summary>
        private T2DSceneObject chasingSceneObject;
        /// <summary>
        /// Object steered toward or away from. It is replaced whenever the active-player-change
        /// event fires, and ProcessTick skips steering while it is null.
        /// </summary>
        private T2DSceneObject targetSceneObject;
        private float moveSpeed;
        private float chaseMaxDistance;
        private float avoidMinDistance;
        private bool isActive;
        private EnemyAITypes aiTypes;
        /// <summary>
        /// Seconds of ticks since registration. It is not reset while registered, so once it passes
        /// both thresholds the AI runs on every tick. It keeps growing while isActive is false.
        /// </summary>
        private float elapsedTime;
        /// <summary>
        /// Both delays are compared with elapsedTime: ticks return early before maxTickDt, and
        /// steering also waits for pauseBeforeAI, so with these values steering starts about 1
        /// second after registration.
        /// </summary>
        private float maxTickDt = 0.4f;
        private float pauseBeforeAI = 1.0f;
        private TorqueEvent<string> newPlayerActivated;

        public T2DSceneObject pTargetSceneObject
        {
            get { return targetSceneObject; }
            set { targetSceneObject = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "CHASE")]
        public AI_ChaseAvoidComponent.EnemyAITypes pAITypes
        {
            get { return aiTypes; }
            set { aiTypes = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "10.0")]
        public float pMoveSpeed
        {
            get { return moveSpeed; }
            set { moveSpeed = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "30.0")]
        public float pAvoidMinDistance
        {
            get { return avoidMinDistance; }
            set { avoidMinDistance = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "30.0")]
        public float pChaseMaxDistance
        {
            get { return chaseMaxDistance; }
            set { chaseMaxDistance = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public bool pIsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        // CALLED TO PROCESS A TICK
        public virtual void ProcessTick(Move move, float dt)
        {
            elapsedTime += dt;
            // Inactive owners return here, but elapsedTime has already advanced, so turning
            // pIsActive on after the pause starts steering at once.
            if (!isActive || maxTickDt > elapsedTime)
            {
                return;
            }

            if (targetSceneObject != null && elapsedTime >= pauseBeforeAI)
            {
                switch (aiTypes)
                {
                    case (EnemyAITypes.CHASE):
                        doUpdateChase(dt);
                        break;
                    case (EnemyAITypes.AVOID):
                        doUpdateAvoid(dt);
                        break;
                    default:
                        break;
                }

            }
        }

        // CALLED DURING THE INTERPOLATE TICK!
        public virtual void InterpolateTick(float k)
        {

        }

        // ALLOW THIS COMPONENT TO BE COPIED
        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
            // The cast throws if obj is not this component type. Only the configured values are
            // copied; chasingSceneObject and elapsedTime come from the clone's own registration.
            AI_ChaseAvoidComponent cloned = (AI_ChaseAvoidComponent)obj;
            cloned.pAITypes = aiTypes;
            cloned.pIsActive = isActive;
            cloned.pTargetSceneObject = targetSceneObject;
            cloned.pMoveSpeed = moveSpeed;
            cloned.pAvoidMinDistance = avoidMinDistance;
            cloned.pChaseMaxDistance = chaseMaxDistance;
        }

        // CALLED WHEN OWNER IS REGISTERED
        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner))
                return false;

            // MUST BE A SCENE OBJECT
            if (!(owner is T2DSceneObject))
                return false;
            chasingSceneObject = Owner as T2DSceneObject;

            newPlayerActivated = new TorqueEvent<string>(Game.GameState.pNewPlayerEventStr);
            // The handler re-reads pActivePlayer rather than using the event data, so the target
            // is always whatever player the game state marks active.
            TorqueEventManager.Instance.MgrListenEvents<string>(Game.GameState.pOnActivePlayerChangeEvent, this.doFindNewActivePlayerEventHandler, this);

            
            // The initial target may be null if no player is active yet; ProcessTick then waits
            // until the event handler supplies one.
            targetSceneObject = Game.GameState.pActivePlayer;
            
            ProcessList.Instance.AddTickCallback(Owner, this, 0.8f);
            return true;
        }

        // CALLED WHEN OWNER IS UNREGISTERED
        protected override void _OnUnregister()
        {
            TorqueEventManager.Instance.MgrSilenceEvents<string>(Game.GameState.pOnActivePlayerChangeEvent, this.doFindNewActivePlayerEventHandler, this);
            base._OnUnregister();
            // Resetting here means a re-registered owner waits the full pause again before
            // steering.
            elapsedTime = 0.0f;
        }

        // CALLED FOR SERVER OBJECTS. PUTS THE INTERFACES FOR THE COMPONENT ON THE OWNER.
        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

        private void doUpdateChaseAvoidAI(float dt)
        {
            switch (aiTypes)
            {
                case (EnemyAITypes.CHASE):
                    doUpdateChase(dt);
                    break;
                case (EnemyAITypes.AVOID):
                    doUpdateAvoid(dt);
                    break;
                default:
                    break;
            }
        }

        private void doUpdateChase(float dt)
        {
            
            // Outside the ACTIVE player state the chaser ignores the target and wanders instead.
            if (Game.GameState.CURRENT_PLAYER_STATE != GameStateComponent.PLAYER_STATE.ACTIVE)
            {
                
                doWander();
            }
            else
            {
                float distFromPlayer = Vector2.Distance(chasingSceneObject.Position, targetSceneObject.Position);
                // Inclusive range check. With chaseMaxDistance 30, a target 30 units away is
                // chased; one 31 units away is not, and the owner keeps whatever velocity it
                // already had.
                if (distFromPlayer <= chaseMaxDistance)
                {
                    float degrees = T2DVectorUtil.AngleFromTarget(chasingSceneObject.Position,
                    targetSceneObject.Position);
                    chasingSceneObject.Rotation = degrees;
                    
                    // VelocityFromTarget gives a vector toward the target at moveSpeed, so the
                    // owner heads straight at the player's current position on each tick.
                    chasingSceneObject.Physics.Velocity = T2DVectorUtil.VelocityFromTarget(chasingSceneObject.Position, targetSceneObject.Position, moveSpeed);
                }
            }

        }

        private void doUpdateAvoid(float dt)
        {
            // Avoiders always turn to face the target, whether fleeing or standing still. Unlike
            // chase, this path does not check the player state.
            float degrees = T2DVectorUtil.AngleFromTarget(chasingSceneObject.Position,
                        targetSceneObject.Position);
            chasingSceneObject.Rotation = degrees;
            float distFromPlayer = Vector2.Distance(chasingSceneObject.Position, targetSceneObject.Position);
            // Strict comparison: at exactly avoidMinDistance the owner stops rather than flees.
            if (distFromPlayer < avoidMinDistance)
            {
                

                Vector2 normalizeVect = T2DVectorUtil.VelocityFromTarget(chasingSceneObject.Position, targetSceneObject.Position, moveSpeed);
                // Negating the toward-target velocity makes the owner move directly away from the
                // target at moveSpeed.
                chasingSceneObject.Physics.Velocity = Vector2.Negate(normalizeVect);
            }
            else
            {
                chasingSceneObject.Physics.Velocity = Vector2.Zero;
            }
        }
        private void doFindNewActivePlayerEventHandler(string eventName, string eventData)
        {
            targetSceneObject = Game.GameState.pActivePlayer;
        }

        private void doWander()
        {
            SceneObject.Rotation = 0.0f;
            // Fixed velocity of 20 units along negative Y, independent of moveSpeed, with rotation
            // reset to 0.
            SceneObject.Physics.Velocity = new Vector2(0, -20.0f);
        }
    }
}
