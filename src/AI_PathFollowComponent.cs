/*
 * Steers a 2D scene object through a chain of scene objects used as waypoints, each found by
 * appending a node index to a path name. After the first tenth of a second, each tick hands off to
 * doGoToNextPathNode. That method either advances the index and looks up the next waypoint, or
 * steers toward the current one through doMoveAlongPath. When no waypoint exists for an index, the
 * path end is handled by reversing or wrapping to zero, and a cycle is counted. After enough
 * cycles the object is given a fixed velocity, and path following stops for good.
 */
using System;
using System.Collections.Generic;

using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using GarageGames.Torque.Sim;


using Microsoft.Xna.Framework;

namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class AI_PathFollowComponent : TorqueComponent, ITickObject
    {

        private T2DSceneObject sceneObjectFollowingPath;
        private T2DSceneObject targetObject;
        private string pathName;
        /// <summary>
        /// Index appended to pPathName to name the waypoint; with the default of zero and forward
        /// motion, the first waypoint looked up is index 1.
        /// </summary>
        private int currentPathNode;
        /// <summary>
        /// Number of path-end cycles allowed before leaving the scene; -2 means follow the path
        /// forever.
        /// </summary>
        private int timesToCompletePath;
        /// <summary>
        /// Counts path ends reached; with reversing on, each one-way run along the path counts as
        /// one.
        /// </summary>
        private int fullCycleCount;
        
        private float speed;
        private float leaveSceneVelocityX;
        private float leaveSceneVelocityY;


        private bool reverseAtPathEnd = true;
        private bool movingForaward = true;
        /// <summary>
        /// Starts true so the first moving tick advances the index and finds a target before any
        /// steering is attempted.
        /// </summary>
        private bool destinationReached = true;
        private bool isActive = true;
        /// <summary>
        /// Once set, doGoToNextPathNode returns at once and the object keeps the leave velocity.
        /// </summary>
        private bool isLeavingScene = false;
        /// <summary>
        /// Accumulated since the first tick and never reset, so once it reaches maxTickDt every
        /// later tick moves the object.
        /// </summary>
        private float elapsedTime = 0.0f;
        private float maxTickDt = 0.1f;

        public AI_PathFollowComponent()
        {

        }

        public T2DSceneObject SceneObject
        {
            get { return Owner as T2DSceneObject; }
        }

        public string pPathName
        {
            get { return pathName; }
            set { pathName = value; }
        }

        public int pCurrentPathNode
        {
            get { return currentPathNode; }
            set { currentPathNode = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "10.0")]
        public float pSpeed
        {
            get { return speed; }
            set { speed = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public bool pReverseAtPathEnd
        {
            get { return reverseAtPathEnd; }
            set { reverseAtPathEnd = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public bool pIsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "-2")]
        public int pTimesToCompletePath
        {
            get { return timesToCompletePath; }
            set { timesToCompletePath = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "100")]
        public float pLeaveSceneVelocityX
        {
            get { return leaveSceneVelocityX; }
            set { leaveSceneVelocityX = value; }
        }
        [TorqueXmlSchemaType(DefaultValue = "100")]
        public float pLeaveSceneVelocityY
        {
            get { return leaveSceneVelocityY; }
            set { leaveSceneVelocityY = value; }
        }

        public virtual void ProcessTick(GarageGames.Torque.Sim.Move move, float dt)
        {

            elapsedTime += dt;

            if (!isActive || maxTickDt > elapsedTime)
            {
                return;
            }

            doGoToNextPathNode(dt);
            
        }

        public virtual void InterpolateTick(float k)
        {

        }

        /// <summary>
        /// Copies only the configured settings; direction, cycle count, target, elapsed time and
        /// leaving state keep their initial values in the copy.
        /// </summary>
        public override void CopyTo(TorqueComponent obj)
        {

            base.CopyTo(obj);

            AI_PathFollowComponent comp = (AI_PathFollowComponent)obj;
            comp.pPathName = this.pathName;
            comp.pReverseAtPathEnd = this.reverseAtPathEnd;
            comp.pCurrentPathNode = this.currentPathNode;
             comp.pIsActive = this.isActive;
            comp.pSpeed = this.speed;
            comp.pTimesToCompletePath = this.timesToCompletePath;
            comp.pLeaveSceneVelocityX = this.leaveSceneVelocityX;
            comp.pLeaveSceneVelocityY = this.leaveSceneVelocityY;

        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            // Refuses owners that are not T2DSceneObjects, since movement needs Position, Rotation
            // and Physics.
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
            {
                return false;
            }

            sceneObjectFollowingPath = owner as T2DSceneObject;

            ProcessList.Instance.AddTickCallback(this.Owner, this, 0.8f);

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


        private void doGoToNextPathNode(float dt)
        {

            if (isLeavingScene)
            {
                return;
            }

            // Example: with pTimesToCompletePath set to 1, leaving starts on the tick after
            // fullCycleCount reaches 2.
            if (timesToCompletePath != -2 && fullCycleCount > timesToCompletePath)
            {
                isLeavingScene = true;
                sceneObjectFollowingPath.Physics.Velocity = new Vector2(leaveSceneVelocityX, leaveSceneVelocityY);
                return;
            }

            if (destinationReached)
            {
                if (movingForaward)
                {
                    currentPathNode++;
                }
                else
                {
                    currentPathNode--;
                }

                doSetNextPathNode();

                // No object under the new index means the index has run past either end of the
                // path.
                if (targetObject == null)
                {
                    //last path node reached
                    doDeterminePathEndReachedBehaviour();
                }

                // Steering toward the new target starts next tick; during this tick the previous
                // velocity is left unchanged.
                destinationReached = false;


            }
            else
            {
                doMoveAlongPath();
            }




        }

        private void doSetNextPathNode()
        {
            // For a path name of path and index 3, the object looked up is path3.
            string targetObjectName = pathName + currentPathNode.ToString();

            T2DSceneObject foundObject = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(targetObjectName);
            // A clone of the found waypoint is kept, and only its Position is read.
            targetObject = foundObject == null ? null : (T2DSceneObject)foundObject.Clone();

        }

        private void doDeterminePathEndReachedBehaviour()
        {
            if (reverseAtPathEnd)
            {
                // on first tick at zero
                movingForaward = !movingForaward;

                // Example with nodes 1 to 3: moving forward the index reaches 4 and finds nothing,
                // direction flips to backward, and 4 minus 2 gives node 2, so node 3 is not
                // targeted twice in a row.
                if (movingForaward)
                {
                    currentPathNode += 2;
                }
                else
                {
                    currentPathNode -= 2;
                }



            }
            else
            {
                // Without reversing, the path restarts at node 0, which is then looked up by name
                // like any other node.
                currentPathNode = 0;
            }

            fullCycleCount++;

            doSetNextPathNode();
        }



        private void doMoveAlongPath()
        {

            // Turns the object to face the waypoint and sets its velocity toward it at pSpeed.
            float angle = T2DVectorUtil.AngleFromTarget(sceneObjectFollowingPath.Position, targetObject.Position);
            sceneObjectFollowingPath.Rotation = angle;
            sceneObjectFollowingPath.Physics.Velocity = T2DVectorUtil.VelocityFromTarget(sceneObjectFollowingPath.Position, targetObject.Position, speed);

            float deltaDistance = Vector2.Distance(sceneObjectFollowingPath.Position, targetObject.Position);

            // Coming within one world unit counts as arrival, so the next tick advances to the
            // following node.
            if (deltaDistance <= 1.0f)
            {
                destinationReached = true;
            }

        }

    }








}
