/*
 * Drives its owning 2D scene object along a pair of XNA curves, one per axis, sampled at an
 * accumulated curve time. On registration with a T2DSceneObject it caches the owner and its
 * starting position, and it may add itself to the tick list. Each tick while active, it advances
 * curve time and, through doFollowCurve, either writes an absolute position or sets physics
 * velocity from the curves. Position mode adds the start position and a linear slope term to each
 * curve sample, and either mode can negate an axis. Unregistering resets curve time, so the next
 * registration starts the path over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework;

namespace StarterGame2D
{
	[TorqueXmlSchemaType]
	public class AI_CurveFollowComponent : TorqueComponent, ITickObject
    {
		//cached fields
		private T2DSceneObject sceneObjectFollowingCurve;
		/// <summary>
		/// Yields null when the owner is not a T2DSceneObject; otherwise it is the same object as
		/// the cached field.
		/// </summary>
		public T2DSceneObject SceneObject { get { return Owner as T2DSceneObject; } }
		//editor published fields
		[TorqueXmlSchemaType(DefaultValue = "1")]
		public bool pAddTickCallBackOnRegister { get { return addTickCallBackOnregister; } set { addTickCallBackOnregister = value; } }
		public string pCurveNameX { get { return curveNameX; } set { curveNameX = value; } }
		public string pCurveNameY { get { return curveNameY; } set { curveNameY = value; } }

		/// <summary>
		/// Both curves are sampled at timeAliveTick; a null curve leaves that axis alone in both
		/// follow modes.
		/// </summary>
		public Curve pActiveCurveX { get { return activeCurveX; } set { activeCurveX = value; } }
		public Curve pActiveCurveY { get { return activeCurveY; } set { activeCurveY = value; } }

		[TorqueXmlSchemaType(DefaultValue = "0")]
		public bool pIsActive { get { return isActive; } set { isActive = value; } }

		[TorqueXmlSchemaType(DefaultValue = "0")]
		public bool pFollowByPosition { get { return followByPosition; } set { followByPosition = value; } }

		[TorqueXmlSchemaType(DefaultValue = "1")]
		public bool pFollowByVelocity { get { return followByVelocity; } set { followByVelocity = value; } }

        /// <summary>
        /// Exposes the accumulated curve time, not a wall-clock value; setting it moves the sample
        /// point, so the next tick reads that part of the curve.
        /// </summary>
        public float pTimeAlive { get { return timeAliveTick; } set { timeAliveTick = value; } }

		/// <summary>
		/// This is the origin for position mode; any value set here is replaced by the owner's
		/// position when the component registers.
		/// </summary>
		public float pStartPosX { get { return startPosX; } set { startPosX = value; } }

		public float pStartPosY { get { return startPosY; } set { startPosY = value; } }

		/// <summary>
		/// In position mode only, curve time times this value is added, giving a straight drift on
		/// top of the curve; for example, 0.5 adds 5 units by curve time 10.
		/// </summary>
		[TorqueXmlSchemaType(DefaultValue = "0")]
		public float pXPositionSlopeOverTime { get { return xPositionSlopeOverTime; } set { xPositionSlopeOverTime = value; } }

		[TorqueXmlSchemaType(DefaultValue = "0")]
		public float pYPositionSlopeOverTime { get { return yPositionSlopeOverTime; } set { yPositionSlopeOverTime = value; } }

		[TorqueXmlSchemaType(DefaultValue = "0")]
		public Boolean pReflectXCurveValues { get { return reflectXCurveValues; } set { reflectXCurveValues = value; } }

		[TorqueXmlSchemaType(DefaultValue = "0")]
		public Boolean pReflectYCurveValues { get { return reflectYCurveValues; } set { reflectYCurveValues = value; } }

		[TorqueXmlSchemaType(DefaultValue = "1")]
		public Boolean pFaceVelocity { get { return faceVelocity; } set { faceVelocity = value; } }

		//private fields
		private string curveNameX;
		private string curveNameY;

		private Curve activeCurveX;
		private Curve activeCurveY;

		private Boolean isActive = false; 
		private Boolean followByPosition = false;
		private Boolean followByVelocity = false;

		private Boolean reflectXCurveValues = false;
		private Boolean reflectYCurveValues = false;

		private Boolean addTickCallBackOnregister = false;
		private Boolean faceVelocity = false;

		private float timeAlive = 0;	
		private float timeAliveTick = 0;
		private float startPosX = 0;
		private float startPosY = 0;
		private float xPositionSlopeOverTime = 0;
		private float yPositionSlopeOverTime = 0;
        private float elapsedTime;


		 
        /// <summary>
        /// Does nothing while inactive, so curve time freezes and nothing here touches the object's
        /// position or velocity until pIsActive turns true.
        /// </summary>
        public virtual void ProcessTick(Move move, float dt)
        {
			if (!isActive)
				return;
		
			// Curve time advances 25 units per second of dt: a 0.04 s tick adds 1.0, so curve keys
			// are read in these units rather than in seconds.
			timeAliveTick += dt * 25;
			doFollowCurve();
            
            elapsedTime = 0;
        }

        public virtual void InterpolateTick(float k)
        {
        }



		/// <summary>
		/// Overridden from SimComponent.
		/// </summary>
		/// <param name="obj"></param>
		public override void CopyTo(TorqueComponent obj)
		{
			base.CopyTo(obj);
			AI_CurveFollowComponent clone = (AI_CurveFollowComponent)obj;
			clone.pCurveNameX = curveNameX;
			clone.pCurveNameY = curveNameY;

			// Curve is a reference type, so the clone shares the same curve instances; editing
			// keys on one changes the other's path too.
			clone.pActiveCurveX = activeCurveX;
			clone.pActiveCurveY = activeCurveY;
			

			clone.pIsActive = isActive;
			clone.pFollowByPosition = followByPosition;
			clone.pFollowByVelocity = followByPosition;
			clone.pStartPosX = pStartPosX;
			clone.pStartPosY = pStartPosY;
			clone.pReflectXCurveValues = reflectXCurveValues;
			clone.pReflectYCurveValues = reflectYCurveValues;

			// These later assignments are the ones that stand for the clone's two follow flags.
			clone.pFollowByPosition = followByPosition;
			clone.pFollowByVelocity = followByVelocity;

			// The clone resumes from the source's current curve time instead of zero, while its
			// copied start position is replaced when it registers.
			clone.pTimeAlive = timeAliveTick;
			clone.xPositionSlopeOverTime = xPositionSlopeOverTime;
			clone.yPositionSlopeOverTime = yPositionSlopeOverTime;
			clone.pAddTickCallBackOnRegister = addTickCallBackOnregister;
			clone.pFaceVelocity = faceVelocity;
						
		}

		/// <summary>
		/// Overridden from SimComponent.
		/// </summary>
		/// <param name="owner"></param>
		protected override bool _OnRegister(TorqueObject owner)
		{
			// Make sure this is a scene object component.
			if (!base._OnRegister(owner) || !(owner is T2DSceneObject)) return false;
			

			// Cache.
			sceneObjectFollowingCurve = owner as T2DSceneObject;
			// The position at registration becomes the origin that position mode offsets from, so
			// moving the object before it registers shifts the whole path.
			startPosX = sceneObjectFollowingCurve.Position.X;
			startPosY = sceneObjectFollowingCurve.Position.Y;
            
			// When this is off, ProcessTick is not scheduled here; doAddProcessTick can schedule
			// it later.
			if (addTickCallBackOnregister)
			{
				ProcessList.Instance.AddTickCallback(Owner, this, 1.0f);
			}

			return true;
		}

		/// <summary>
		/// Overridden from SimComponent.
		/// </summary>
		protected override void _OnUnregister()
		{
			base._OnUnregister();
            // Clearing curve time lets a re-registered object start its path from the beginning.
            timeAlive = 0;
            timeAliveTick = 0;
            elapsedTime = 0;
		}

		/// <summary>
		/// Overridden from SimComponent.
		/// </summary>
		/// <param name="owner"></param>
		protected override void _RegisterInterfaces(TorqueObject owner)
		{
			base._RegisterInterfaces(owner);
		}


		public void doAddProcessTick()
		{
			// Schedules ProcessTick for a component registered with pAddTickCallBackOnRegister
			// off; the last argument is 0.8 here and 1.0 in _OnRegister.
			ProcessList.Instance.AddTickCallback(Owner, this, 0.8f);
		}

		public void doFollowCurve()
		{
			// Position mode wins when both flags are set; with both off, ticks still advance curve
			// time but move nothing.
			if (followByPosition)
				doFollowByPostionOverTime();
			else if (followByVelocity)
				doFollowByVelocityOverTime();
		}



		/// <summary>
		/// Each curved axis becomes start + curve(t) + t × slope, or start − curve(t) + t × slope
		/// when reflected. With startPosX 5, a curve value of 3 at t 10 and slope 0.5, X is 13, or
		/// 7 when reflected.
		/// </summary>
		private void doFollowByPostionOverTime()
		{

			// An axis whose curve is null keeps its current value.
			float newX = sceneObjectFollowingCurve.Position.X; 
			float newY = sceneObjectFollowingCurve.Position.Y;

			if (activeCurveX != null)
			{
				if (reflectXCurveValues)
					newX = (-activeCurveX.Evaluate(timeAliveTick)) + startPosX + timeAliveTick * xPositionSlopeOverTime;
				else
					newX = + activeCurveX.Evaluate(timeAliveTick)  + startPosX + timeAliveTick * xPositionSlopeOverTime;
			
			}

			if (activeCurveY != null)
			{
				if (reflectYCurveValues)
					newY = -activeCurveY.Evaluate(timeAliveTick) + startPosY + timeAliveTick * yPositionSlopeOverTime;
				else
					newY = activeCurveY.Evaluate(timeAliveTick) + startPosY + timeAliveTick * yPositionSlopeOverTime;
			}
		
			// The position is assigned outright each tick, replacing whatever the object had on
			// the curved axes.
			sceneObjectFollowingCurve.Position = new Vector2(newX, newY); 
		}


		private void doFollowByVelocityOverTime()
		{
			// Velocity mode writes curve samples straight into physics velocity, so the start
			// position and slope fields play no part here.
			if (activeCurveX != null)
			{
				if (reflectXCurveValues)
					sceneObjectFollowingCurve.Physics.VelocityX = -activeCurveX.Evaluate(timeAliveTick);
				else
					sceneObjectFollowingCurve.Physics.VelocityX = activeCurveX.Evaluate(timeAliveTick);
			}

			if (activeCurveY != null)
			{
				if (reflectYCurveValues)
					sceneObjectFollowingCurve.Physics.VelocityY = -activeCurveY.Evaluate(timeAliveTick);
				else
					sceneObjectFollowingCurve.Physics.VelocityY = activeCurveY.Evaluate(timeAliveTick);
			}
			
			// Rotation follows the resulting velocity, including any axis whose curve is null and
			// which kept its previous velocity.
			if (faceVelocity)
			{
				SceneObject.Rotation = T2DVectorUtil.AngleFromVector(sceneObjectFollowingCurve.Physics.Velocity);
			}
		}

    };

}
