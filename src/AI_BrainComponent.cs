/*
 * Switches an enemy between movement behaviours by turning sibling AI components on and off. At
 * registration it looks up the proximity-attack, chase-avoid, path, curve and spiral components on
 * the same owner, records a starting state from whichever follow component is active, and
 * registers for ticks. Each tick, while an attack is in progress it may roll into a chase, and
 * once the attack ends it falls back to the starting state. aiState and origAiState are shared by
 * these methods, and the component flags are rewritten only when aiState actually changes.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using Microsoft.Win32;

using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.Platform;
using Microsoft.Xna.Framework;

using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace StarterGame2D
{
    [TorqueXmlSchemaDependency(Type = typeof(AI_CurveFollowComponent))]
    [TorqueXmlSchemaType()]
    [TorqueXmlSchemaDependency(Type = typeof(AI_ChaseAvoidComponent))]
    [TorqueXmlSchemaDependency(Type = typeof(AI_ProximityAttackComponent))]
    [TorqueXmlSchemaDependency(Type = typeof(AI_SpiralFollowComponent))]
    [TorqueXmlSchemaDependency(Type = typeof(AI_PathFollowComponent))]
    public class AI_BrainComponent : TorqueComponent, ITickObject
    {
        public T2DSceneObject SceneObject						// some setup recommended
        {
            get
            {
                return Owner as T2DSceneObject;
            }
        }


        // set by you in the editor
        protected bool isAiOn;
        public enum AI_STATE_ENUM
        {
            AI_PATROL,
            AI_ATTACK,
            AI_CHASE,
            AI_AVOID,
            AI_CURVE,
            AI_SPIRAL
        }
        /// <summary>
        /// Starts as AI_ATTACK, which origAiState is never set to here. So the first tick with no
        /// attack running sees a change and calls doSetEnemyState, which applies the starting
        /// flags.
        /// </summary>
        protected AI_STATE_ENUM aiState = AI_STATE_ENUM.AI_ATTACK;


        protected AI_ChaseAvoidComponent chaseAvoidCompRef;
        protected AI_CurveFollowComponent curveFollowCompRef;
        protected AI_PathFollowComponent pathFollowCompRef;
        protected AI_ProximityAttackComponent proximityAttackCompRef;
        protected AI_SpiralFollowComponent spiralFollowCompRef;
        /// <summary>
        /// This is the state to return to when no attack is running. It stays at the enum default
        /// AI_PATROL if none of the path, curve or spiral components is active at registration.
        /// </summary>
        protected AI_STATE_ENUM origAiState;

        protected float maxTickDt = 0.4f;
        protected float elapsedTime;
        protected Random rand = new Random();


        /// <summary>
        /// A default of "1" means the AI runs unless it is turned off in the editor; doProcessAI
        /// and ProcessTick both return at once when it is off.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "1")]
        public bool prop_isAiOn
        {
            get { return isAiOn; }
            set { isAiOn = value; }
        }


        /// <summary>
        /// this is the new method of processing AI.
        /// still not sure which method is better ...
        /// so i am including both
        /// </summary>
        /// <param name="dt"></param>
        public void doProcessAI(float dt)
        {
            if (!isAiOn)
            {
                return;
            }

            // invariant ...
            AI_STATE_ENUM oldAiState = aiState;


            // Unlike ProcessTick, this never rolls for a chase; it only restores the starting
            // state once the attack has finished.
            if (!proximityAttackCompRef.pIsAttackInProgress)
            {
                aiState = origAiState;
            }

            // recover invariant
            //
            if (oldAiState != aiState)
            {
                // The flags are applied only on a transition, for the same reason as in
                // ProcessTick.
                doSetEnemyState();
            }
        }

        public void doSetEnemyState()
        {
            // Every case writes all five flags, so the result depends only on aiState and not on
            // the earlier flags, and the proximity attack stays active in every state. AI_ATTACK
            // and AI_AVOID have no case and fall to default, which switches off every movement
            // component.
            switch (aiState)
            {
                case (AI_STATE_ENUM.AI_PATROL):
                    pathFollowCompRef.pIsActive = true;
                    proximityAttackCompRef.pIsActive = true;

                    chaseAvoidCompRef.pIsActive = false;
                    curveFollowCompRef.pIsActive = false;
                    spiralFollowCompRef.pIsAcitve = false;
                    break;
                case (AI_STATE_ENUM.AI_CHASE):
                    pathFollowCompRef.pIsActive = false;
                    proximityAttackCompRef.pIsActive = true;

                    chaseAvoidCompRef.pIsActive = true;
                    curveFollowCompRef.pIsActive = false;
                    spiralFollowCompRef.pIsAcitve = false;
                    break;
                case (AI_STATE_ENUM.AI_CURVE):
                    pathFollowCompRef.pIsActive = false;
                    proximityAttackCompRef.pIsActive = true;

                    chaseAvoidCompRef.pIsActive = false;
                    // Entering the curve restarts it from the object's current position with
                    // pTimeAlive at 0, so the curve is traced from wherever the enemy was when it
                    // left its previous state.
                    curveFollowCompRef.pIsActive = true;
                    {
                        // lets reset this particular AI/Component state..
                        //
                        SceneObject.Components.FindComponent<AI_CurveFollowComponent>().pStartPosX = this.SceneObject.Position.X;
                        SceneObject.Components.FindComponent<AI_CurveFollowComponent>().pStartPosY = this.SceneObject.Position.Y;
                        SceneObject.Components.FindComponent<AI_CurveFollowComponent>().pTimeAlive = 0;
                    }
                    spiralFollowCompRef.pIsAcitve = false;
                    break;
                case (AI_STATE_ENUM.AI_SPIRAL):
                    pathFollowCompRef.pIsActive = false;
                    proximityAttackCompRef.pIsActive = true;

                    chaseAvoidCompRef.pIsActive = false;
                    curveFollowCompRef.pIsActive = false;
                    spiralFollowCompRef.pIsAcitve = true;
                    break;
                default:
                    pathFollowCompRef.pIsActive = false;
                    proximityAttackCompRef.pIsActive = true;

                    chaseAvoidCompRef.pIsActive = false;
                    curveFollowCompRef.pIsActive = false;
                    spiralFollowCompRef.pIsAcitve = false;
                    break;
            }
        }

        /// <summary>
        /// Called each tick while an attack is in progress. It only ever moves aiState into
        /// AI_CHASE and never out of it; the way back is the reset in ProcessTick.
        /// </summary>
        public void doDecideEnemyChase()
        {
            if (proximityAttackCompRef.pTargetObject != null)
            {
                // give your enemies time to catch you...
                // dont always launch an attack ...
                int chaseRoll = rand.Next(1, 100);

                float distance = Vector2.Distance(proximityAttackCompRef.SceneObject.Position,
                    proximityAttackCompRef.pTargetObject.Position);

                // rand.Next(1, 100) returns 1 to 99. Within 30 units a roll of 1 or 2 starts a
                // chase, a 2 in 99 chance per tick; farther away only a roll of 1 does, a 1 in 99
                // chance.
                if (distance < 30)
                {
                    if (chaseRoll <= 2)
                    {
                        // they need something other than just shooting at u ....
                        aiState = AI_STATE_ENUM.AI_CHASE;
                    }
                }
                else
                {
                    if (chaseRoll <= 1)
                    {
                        // they need something other than just shooting at u ....
                        aiState = AI_STATE_ENUM.AI_CHASE;
                    }
                }
            }
        }


        /// <summary>
        /// This is the tick callback registered in _OnRegister; dt and move are not used.
        /// </summary>
        public virtual void ProcessTick(Move move, float dt)
        {
            if (!isAiOn)
            {
                return;
            }

            // The state is snapshotted before any change so a transition can be detected below.
            AI_STATE_ENUM oldAiState = aiState;

            // is attack in progress ??
            if (proximityAttackCompRef.pIsAttackInProgress)
            {
                // attack is keeping us engaged...
                //
                // if we are near hero we now have the choice
                // to chase or just shoot at him.
                //
                doDecideEnemyChase();
            }
            else
            {
                // Once the attack ends, any chase chosen on an earlier tick is dropped in favour
                // of the starting state.
                aiState = origAiState;
            }

            // recover invariant
            //
            if (oldAiState != aiState)
            {
                // This check matters most for AI_CURVE: calling doSetEnemyState on every tick
                // would reset the curve's start point and pTimeAlive on every tick.
                doSetEnemyState();
            }
        }

        public virtual void InterpolateTick(float k)
        {
        }

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);

            AI_BrainComponent Clone = obj as AI_BrainComponent;

            // Only the on/off flag is carried over. The component references and origAiState are
            // looked up again when the clone registers.
            Clone.prop_isAiOn = this.isAiOn;
        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
            {
                return false;
            }

            // The owner must carry all five AI components, because the results are used directly
            // here and in doSetEnemyState.
            proximityAttackCompRef = base.Owner.Components.FindComponent<AI_ProximityAttackComponent>();
            chaseAvoidCompRef = base.Owner.Components.FindComponent<AI_ChaseAvoidComponent>();

            pathFollowCompRef = base.Owner.Components.FindComponent<AI_PathFollowComponent>();
            // The checks run in the order path, curve, spiral, so when more than one is active the
            // last one wins. For example, path and spiral both active gives AI_SPIRAL.
            if (pathFollowCompRef.pIsActive)
            {
                origAiState = AI_STATE_ENUM.AI_PATROL;
            }

            curveFollowCompRef = base.Owner.Components.FindComponent<AI_CurveFollowComponent>();
            if (curveFollowCompRef.pIsActive)
            {
                origAiState = AI_STATE_ENUM.AI_CURVE;
            }

            spiralFollowCompRef = base.Owner.Components.FindComponent<AI_SpiralFollowComponent>();
            if (spiralFollowCompRef.pIsAcitve)
            {
                origAiState = AI_STATE_ENUM.AI_SPIRAL;
            }


            // Registers this component so that the process list calls ProcessTick for the owner.
            ProcessList.Instance.AddTickCallback(base.Owner, this, 0.8f);

            return true;
        }

        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }
    }
}
