using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
namespace StarterGame2D
{
    [TorqueXmlSchemaType] 
    public class AI_MarkAndAttack : TorqueComponent, ITickObject
    {
        // this is used to set up how often to update the ai
        // lower to update more often, higher to skip updates
        // this is used to save CPU and can mean a large difference.
        private float maxTickDt = 0.4f;
        /// <summary>
        /// Seconds to wait in the KAMAKAZI state before charging; compared against
        /// kamakaziWaitTime, which builds up from tick dt values.
        /// </summary>
        private float kamakaziWaitDt = 1.0f;

        /// <summary>
        /// SEARCH waits for the target to come in range, KAMAKAZI waits out the delay after
        /// marking, and KAMAKAZI_ING is the charge, which never leaves that state.
        /// </summary>
        public enum EnemyAITypes
        {
            SEARCH,
            KAMAKAZI,
            KAMAKAZI_ING,
        }

        /// <summary>
        /// The enemy that has this component
        /// </summary>
        public T2DSceneObject SceneObject
        {
            get {
                return Owner as T2DSceneObject;
            }

        } // SceneObject

        /// <summary>
        /// Set to the owner in _OnRegister; used for every position and velocity change, so it must
        /// not be read before registration.
        /// </summary>
        private T2DSceneObject chasingSceneObject = null;
        private T2DSceneObject targetSceneObject;
        private float moveSpeed;
        private float chaseMaxDistance;
        private bool isActive;
        private EnemyAITypes aiTypes = EnemyAITypes.SEARCH;
        private float elapsedTime = 0;
        private float angleToTarget = 0;

        /// <summary>
        /// To be defualt behaviour
        /// </summary>
        private Vector2 markedPostion = new Vector2(0, 0);

        /// <summary>
        /// After marking the place of the target,
        /// wait to give the players a chance then rush for the target
        /// </summary>
        private float kamakaziWaitTime;

        /// <summary>
        /// The game event when a new player has been activated
        /// </summary>
        TorqueEvent<string> newPlayerActivated;

        public T2DSceneObject pTargetSceneObject
        {
            get { return targetSceneObject; }
            set { targetSceneObject = value; }
        }


        /// <summary>
        /// How fast the enemy is allowed to move when chasing its target
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "20.0")]
        public float pMoveSpeed
        {
            get { return moveSpeed; }
            set { moveSpeed = value; }
        }

        /// <summary>
        /// After marking the place of the target,
        /// wait to give the players a chance then rush for the target
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "0.0")]
        public float pKamakaziWaitTime
        {
            get { return kamakaziWaitTime; }
            set { kamakaziWaitTime = value; }
        }

        /// <summary>
        /// The maximum time tw wait before kamakazi
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "1.0")]
        public float pKamakaziWaitDt
        {
            get { return kamakaziWaitDt; }
            set { kamakaziWaitDt = value; }
        }    

        /// <summary>
        /// The maximum distance the enemy can be from its target and still chase
        /// </summary>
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

        // callback function called on a frequcenty of 
        // ticks per seond
        public virtual void ProcessTick(GarageGames.Torque.Sim.Move move, float dt)
        {
            // main method called to update the AI

            if (!isActive)
            {
                // inactive so don't do any updates
                return;
            }

            elapsedTime += dt;

            // Once the charge starts in KAMAKAZI_ING, every later tick returns here, so the enemy
            // keeps the velocity set at launch and never searches or aims again while registered.
            if (elapsedTime < maxTickDt || aiTypes == EnemyAITypes.KAMAKAZI_ING)
            {
                return;
            }
            
            // With no active player to target, the state machine stays where it is and no timers
            // beyond elapsedTime advance.
            if (targetSceneObject != null)
            {
                switch (aiTypes)
                {
                    case EnemyAITypes.SEARCH:
                        doUpdateSearch();
                        break;
                    case EnemyAITypes.KAMAKAZI:
                        // Only the dt of this tick is passed on, so the wait counts time spent in
                        // KAMAKAZI ticks alone, not the time since the mark was made.
                        doUpdateKamakazi(dt);
                        break;
                }

            }
        }

        public virtual void InterpolateTick(float k)
        {

        }

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
            AI_MarkAndAttack aiTickComponent = obj as AI_MarkAndAttack;
            aiTickComponent.pIsActive = isActive;
            // The target reference is shared with the copy, not cloned; _OnRegister replaces it
            // with the active player anyway.
            aiTickComponent.pTargetSceneObject = targetSceneObject;
            aiTickComponent.pMoveSpeed = moveSpeed;
            aiTickComponent.pChaseMaxDistance = chaseMaxDistance;
            // Copies the wait time already built up, so a clone of a part-way enemy begins with
            // that much of its delay spent.
            aiTickComponent.pKamakaziWaitTime = kamakaziWaitTime;
            aiTickComponent.pKamakaziWaitDt = kamakaziWaitDt;
        } // CopyTo

        protected override bool _OnRegister(TorqueObject owner)
        {
            // This component moves its owner through Position and Physics, so it refuses any owner
            // that is not a T2DSceneObject.
            if ( !base._OnRegister(owner) || !(owner is T2DSceneObject ) )
                return false;

            chasingSceneObject = Owner as T2DSceneObject;

            newPlayerActivated = new TorqueEvent<string>(Game.GameState.pNewPlayerEventStr);

            // Listens for active-player changes so the target follows the player; _OnUnregister
            // silences this same event and delegate.
            TorqueEventManager.Instance.MgrListenEvents<string>(Game.GameState.pOnActivePlayerChangeEvent,
               new TorqueEventDelegate<string>(doFindNewActivePlayerEventHandler), this);

            // target set to current player
            // should be corrected via an event if player changes (i.e. via edge zones)
            targetSceneObject = Game.GameState.pActivePlayer;

            // register with sim system to have this object ticked
            // the parameter is the pre-tick time ( 1/ fequency )
            ProcessList.Instance.AddTickCallback(Owner, this, 0.8f);

            return true;
        } // _OnRegister

        protected override void _OnUnregister()
        {
            TorqueEventManager.Instance.MgrSilenceEvents<string>(Game.GameState.pOnActivePlayerChangeEvent,
                new TorqueEventDelegate<string>(doFindNewActivePlayerEventHandler), this);

           
            base._OnUnregister();

            // reset to the default behaviour
            aiTypes = EnemyAITypes.SEARCH;
            elapsedTime = 0;
            markedPostion = new Vector2(0, 0);
            kamakaziWaitTime = 0;
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

        /// <summary>
        /// Show turtle on what to do each tick
        /// </summary>
        private void doUpdateSearch()
        {
            // test is target is in range
            float distanceFromTarget =  Vector2.Distance( chasingSceneObject.Position, targetSceneObject.Position);

            // set aiType to kamukazi
            if (distanceFromTarget <= chaseMaxDistance)
            {
                // Target is in range, mark the taget's location set it as target

                // rotateToPlayer
                float angleToTarget = T2DVectorUtil.AngleFromTarget(chasingSceneObject.Position, targetSceneObject.Position);
                // Faces the enemy toward the target as the position is marked; it is not turned
                // again during the wait or the charge.
                chasingSceneObject.Rotation = angleToTarget;
                
                // note the marked position
                markedPostion = targetSceneObject.Position;

                // rotation phase is over, move to chasing phase
                aiTypes = EnemyAITypes.KAMAKAZI;
                // Clearing elapsedTime makes the first KAMAKAZI update come at least maxTickDt
                // later.
                elapsedTime = 0;
            }

           

        }

        /// <summary>
        /// Shows Turtle on what to do for the kamakazi stage
        /// </summary>
        /// <param name="dtFromSearchMark">Change in time since off search mark</param>
        private void doUpdateKamakazi(float dtFromSearchMark)
        {
            

            kamakaziWaitTime += dtFromSearchMark;

            // Example: with dt 0.8 per tick and a wait of 1.0, the wait reaches 0.8 on the first
            // KAMAKAZI tick and 1.6 on the second, which starts the charge.
            if (kamakaziWaitTime > kamakaziWaitDt)
            {
                // Aims at the marked position, not the target's current one, so a player who has
                // moved since the mark is missed.
                chasingSceneObject.Physics.Velocity = T2DVectorUtil.VelocityFromTarget(chasingSceneObject.Position, 
                    markedPostion, moveSpeed);

                aiTypes = EnemyAITypes.KAMAKAZI_ING;
            }

           
        }

        /// <summary>
        /// The second argument is the event's data string; it is ignored and the target is read
        /// again from the game state.
        /// </summary>
        private void doFindNewActivePlayerEventHandler( string eventName, string eventData)
        { 
            // target the new activePlayer
            targetSceneObject = Game.GameState.pActivePlayer;
        }


        /// <summary>
        /// Sets a fixed upward drift at speed 20 with rotation reset; nothing in this class calls
        /// it.
        /// </summary>
        private void doWander()
        {
            
            SceneObject.Rotation = 0;
            SceneObject.Physics.Velocity = new Vector2(0, -20);
        }

       
    } // AI_MarkAndAttack
} // namespace StarterGame2D
