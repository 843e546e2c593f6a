/*
 * Turns the owning 2D scene object toward the active player on a throttled tick. ProcessTick adds
 * each tick's dt to an accumulator. Once the total passes pUpDateFrequency seconds, it resets the
 * total and, if pFaceTarget is set, calls doFaceTargetObject. That method reads the shared
 * Game.GameState: while the player state is not ACTIVE it aligns rotation with the object's
 * velocity, and otherwise it rotates toward the active player's position. Registration subscribes
 * to the active-player-change event and adds the tick callback, and unregistration silences that
 * same event subscription.
 */
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.MathUtil;
using Microsoft.Xna.Framework;


namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class AI_FaceTarget : TorqueComponent, ITickObject
    {
        private bool faceTarget;
        // this is the time between updates - in seconds
        private float upDateFrequency;

        /// <summary>
        /// Seconds accumulated since the last update; reset to zero each time an update fires.
        /// </summary>
        private float elapsedTime;

        T2DSceneObject targetSceneObject;

        #region Shortcuts to owner's components

        public T2DSceneObject SceneObject
        {
            get
            {
                // Null only if the owner is not a T2DSceneObject, which _OnRegister rejects, so
                // after a successful registration this returns the owner.
                return Owner as T2DSceneObject;
            }
        }


        #endregion

        #region Properties

        public T2DSceneObject pTrackSceneObject
        {
            get
            {
                return targetSceneObject; 
            }
            set
            {
                targetSceneObject = value; 
            }
        }

        public bool pFaceTarget
        {
            get { return faceTarget; }
            set { faceTarget = value; }
        }

        public float pUpDateFrequency
        {
            get { return upDateFrequency; }
            set { upDateFrequency = value; }
        }

        #endregion

        #region ITickObject 

        public virtual void ProcessTick(GarageGames.Torque.Sim.Move move, float dt)
        {
            // Update when appropriate
            this.elapsedTime += dt;

            // Strict comparison: with a frequency of 0.5 and dt of 0.2, elapsedTime runs 0.2, 0.4,
            // 0.6 and the update fires on the third tick. With the default frequency of 0, any
            // positive dt triggers an update every tick.
            if (elapsedTime > upDateFrequency )
            {
                elapsedTime = 0;

                if ( faceTarget )
                {
                    doFaceTargetObject();
                }

            }



        }
        public virtual void InterpolateTick(float k)
        {
        }
        #endregion

        #region TorqueObject

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
            AI_FaceTarget clone = obj as AI_FaceTarget;

            clone.pFaceTarget = faceTarget;
            // Copies the reference, so the clone and the source track the same object instance.
            clone.pTrackSceneObject = targetSceneObject;
            clone.pUpDateFrequency = upDateFrequency;


        }

        #endregion

        #region TorqueComponent
        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner))
                return false;

            // Abort if this is not an SceneObject
            if (!(owner is T2DSceneObject))
                return false;

            // This subscription must be matched by the MgrSilenceEvents call in _OnUnregister with
            // the same event, handler and listener.
            TorqueEventManager.Instance.MgrListenEvents<string>(Game.GameState.pOnActivePlayerChangeEvent, doFindNewActivePlayerEventHandler, this);

            ProcessList.Instance.AddTickCallback(Owner, this, 0.8f);

            return true;

        }

        /// <see cref="TorqueComponent._OnUnregister"/>
        protected override void _OnUnregister()
        {
            TorqueEventManager.Instance.MgrSilenceEvents<string>(Game.GameState.pOnActivePlayerChangeEvent, doFindNewActivePlayerEventHandler, this);

            base._OnUnregister();
        }

        /// <see cref="TorqueComponent._RegisterInterfaces(TorqueObject)"/>
        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

        #endregion

        #region utility methods


        private void doFaceTargetObject()
        {
            // Outside the ACTIVE player state the object points along its current velocity instead
            // of at the player.
            if ( Game.GameState.CURRENT_PLAYER_STATE != GameStateComponent.PLAYER_STATE.ACTIVE )
            {
                SceneObject.Rotation = GarageGames.Torque.T2D.T2DVectorUtil.AngleFromVector(SceneObject.Physics.Velocity);
                return;
            }

            // target is attacking human
            if ( Game.GameState.pActivePlayer != null )
            {
                // Angle from this object's position toward the active player's position, applied
                // directly with no turn-rate limit; when pActivePlayer is null the rotation is
                // left as it was.
                float targetAngle = T2DVectorUtil.AngleFromTarget (SceneObject.Position, Game.GameState.pActivePlayer.Position);
                SceneObject.Rotation = targetAngle;
            }
        }

        private void doFindNewActivePlayerEventHandler(string eventName, string eventData)
        {
           // The event's name and data are ignored; the current active player is read from
           // GameState instead.
           targetSceneObject = Game.GameState.pActivePlayer;

        }


        #endregion
    }
}
