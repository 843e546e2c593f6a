/*
 * Moves its owning scene object along a chain of scene objects whose names are a path prefix
 * followed by a number, one node at a time. ProcessTick calls doGoToNextPathNode on active ticks.
 * That method switches between two modes held in destinationReached: it picks the next node by
 * name, then steers toward it on later ticks until the object is within one unit. At the end of
 * the chain it either wraps to node 0 or, when pReverseAtEndOfPath is set, turns around. The tick
 * callback is added only when the component registers on a T2DSceneObject.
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
    public class AI_Level2BossPathFollow : TorqueComponent, ITickObject
    {
        /// <summary>
        /// The owner, cached as a T2DSceneObject when the component registers; all velocity,
        /// rotation and distance checks act on it.
        /// </summary>
        private T2DSceneObject pathFollowingObject;

        public T2DSceneObject SceneObject
        {
            get
            {
                return Owner as T2DSceneObject;
            }
        }

        private T2DSceneObject targetPathNode;
        /// <summary>
        /// Index of the current target node. Starting at -1 means the first lookup, after the
        /// increment, is for index 0; a caller that sets 0 makes the first target index 1.
        /// </summary>
        private int currentPathNode = -1;
        
        private string pathName;
        public string pPathName
        {
            get
            {
                return pathName;
            }
            set
            {
                pathName = value;
            }
        }

        private float elapsedTime = 0.0f;

        /// <summary>
        /// CopyTo does not copy this value and it is marked to be skipped on clone, so a caller
        /// sets it after cloning, as BeeBossDefinition does.
        /// </summary>
        [TorqueCloneIgnore]
        public int pCurrentPathNode
        {
            get
            {
                return currentPathNode;
            }
            set
            {
                currentPathNode = value;
            }
        }
        private float speed = 5.0f;
        [TorqueXmlSchemaType(DefaultValue = "10.0")]
        public float pSpeed
        {
            get
            {
                return speed;
            }
            set
            {
                speed = value;
            }
        }

        /// <summary>
        /// Longest tick delta, in seconds, for which a path step still runs. ProcessTick resets
        /// elapsedTime on every tick, so a step runs on each active tick whose dt is at most 0.2.
        /// </summary>
        private float pathCheckDuration = 0.20f;
        /// <summary>
        /// Direction through the node indices: true increments and false decrements. It flips only
        /// when a node lookup fails and reverseAtEnd is set.
        /// </summary>
        private bool movingForward = true;

        private bool reverseAtEnd = false;
        [TorqueXmlSchemaType(DefaultValue = "0")]
        public bool pReverseAtEndOfPath
        {
            get
            {
                return reverseAtEnd;
            }
            set
            {
                reverseAtEnd = value;
            }
        }

        /// <summary>
        /// True means the next doGoToNextPathNode call selects a new node, and false means it
        /// steers toward targetPathNode. It starts true so the first step selects a node.
        /// </summary>
        private bool destinationReached = true;
        private bool isActive = true;
        [TorqueXmlSchemaType(DefaultValue = "1")]
        public bool pIsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }


        public virtual void ProcessTick(Move move, float dt)
        {

            elapsedTime = elapsedTime + dt;

            // An inactive tick, or one more than pathCheckDuration after the last step, restarts
            // the timer, so the path is followed again from the next active tick.
            if (!isActive || elapsedTime > pathCheckDuration)
            {
                elapsedTime = 0;
                return;
            }

            doGoToNextPathNode();

            elapsedTime = 0;


        }
        #region Base Class Overrides
        public virtual void InterpolateTick(float k) { }

        /// <summary>
        /// This override copies only the four settable properties; the path index, direction,
        /// target and timer are left at the copy's own values.
        /// </summary>
        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);

            AI_Level2BossPathFollow copyFollowMe = obj as AI_Level2BossPathFollow;

            copyFollowMe.pPathName = this.pPathName;
            copyFollowMe.pReverseAtEndOfPath = this.pReverseAtEndOfPath;
            copyFollowMe.pSpeed = this.pSpeed;
            copyFollowMe.pIsActive = this.pIsActive;
        }

        /// <summary>
        /// Refuses owners that are not T2DSceneObjects, so the tick callback below is only added
        /// when there is a scene object to move.
        /// </summary>
        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
            {
                return false;
            }

            pathFollowingObject = Owner as T2DSceneObject;

            ProcessList.Instance.AddTickCallback(Owner, this, 0.8f);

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

        #endregion

        #region Private Methods

        private void doGoToNextPathNode()
        {
            string nextPathNode;
            
            if (destinationReached == true)
            {
                if (movingForward == true)
                {
                    currentPathNode++;
                }
                else
                {
                    currentPathNode--;
                }

                // Node names are the prefix followed by the decimal index; for example,
                // "beeBossPathNode" and index 2 give "beeBossPathNode2".
                nextPathNode = pathName + currentPathNode.ToString();
               
                targetPathNode = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(nextPathNode);

                if (targetPathNode == null)
                {
                    // seems we might be at the end of the path
                    if (reverseAtEnd == true)
                    {
                        // Example going forward over nodes 0 to 3: after node 3 is reached the
                        // index becomes 4 and the lookup fails. The direction then flips to
                        // backward and the index drops by two to 2, the neighbour of the node just
                        // reached.
                        movingForward = !movingForward;

                        if (movingForward == true)
                        {
                            currentPathNode = currentPathNode + 2; // step past the node just visited
                        }
                        else
                        {
                            currentPathNode = currentPathNode - 2;
                        }
                    }
                    else
                    {
                        // Without reversing, the path loops, so after the last node the next
                        // target is node 0.
                        currentPathNode = 0;
                        
                    }
                    
                    nextPathNode = pathName + currentPathNode.ToString();
                    
                    targetPathNode = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(nextPathNode);
                }
                
                

                // Steering toward the new node begins on the next active tick; on this tick the
                // velocity set for the previous node stays in effect.
                destinationReached = false;
            }
            else
            {
                MulitFrameAnimationComponent spriteAnimation = Owner.Components.FindComponent<MulitFrameAnimationComponent>();
                
                float newAngle = T2DVectorUtil.AngleFromTarget(pathFollowingObject.Position, targetPathNode.Position);

                // Velocity is recomputed toward the target at speed on every step, so the heading
                // is corrected as the object moves.
                pathFollowingObject.Physics.Velocity = T2DVectorUtil.VelocityFromTarget(pathFollowingObject.Position, targetPathNode.Position, speed);


                // With a MulitFrameAnimationComponent on the owner, the animation state is chosen
                // from the velocity components instead of rotating the object.
                if (spriteAnimation == null)
                {
                    pathFollowingObject.Rotation = newAngle;
                }
                else
                {
                    spriteAnimation.setAnimationState(pathFollowingObject.Physics.VelocityX, pathFollowingObject.Physics.VelocityY);
                }
                    float distanceToNode = Vector2.Distance(pathFollowingObject.Position, targetPathNode.Position);
                
                    // A node counts as reached at a distance of one unit or less. The velocity set
                    // above is not cleared, so the object keeps moving until the next node is
                    // chosen.
                    if (distanceToNode <= 1.0f)
                    {
                        destinationReached = true;
                    }
            }

        }
        #endregion

    }
}
