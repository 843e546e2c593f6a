/*
 * Steers a T2D scene object along a spiral by setting its velocity and rotation, not its position.
 * Once registered on a scene object it gets tick callbacks, but it only acts after maxTickDt
 * seconds of tick time have built up. Each step, doSetAngle moves the shared angle in degrees.
 * Then either doArchSpriral, whose speed rises by radiusScaler each step, or doEquiSpiral, whose
 * vector length grows exponentially with the angle, writes the new velocity and turns the object
 * to face it. Unregistering resets the angle and the working radius.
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
   public class AI_SpiralFollowComponent: TorqueComponent,ITickObject
    {

        #region Torque Properties
        /// <summary>
        /// Starting speed for doArchSpriral. It is copied into radiusUsed when the component
        /// registers and again when it unregisters, so a change while ticking only takes effect
        /// then.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "1")]
              public float  pRadius
        {
            get { return radius; }
            set { radius = value; }
        }

/// <summary>
/// Added to radiusUsed on every doArchSpriral step, so with radius 1 and scaler 1 the speed runs 2,
/// 3, 4 on successive steps.
/// </summary>
[TorqueXmlSchemaType(DefaultValue = "1")]
public float pRadiusScaler
        {
            get { return radiusScaler; }
            set { radiusScaler = value; }
        }
/// <summary>
/// Added to the doEquiSpiral vector before it becomes the velocity, so it offsets the velocity
/// rather than the object's place. doArchSpriral ignores it, and pYOrigin as well.
/// </summary>
[TorqueXmlSchemaType(DefaultValue = "0")]
public float  pXOrigin
        {
            get { return xOrigin; }
            set { xOrigin = value; }
        }
[TorqueXmlSchemaType(DefaultValue = "0")]
public float  pYOrigin
        {
            get { return yOrigin; }
            set { yOrigin = value; }
        }
/// <summary>
/// Growth rate of the doEquiSpiral length, multiplied by the angle in radians inside the exponent.
/// </summary>
[TorqueXmlSchemaType(DefaultValue = "0.1")]
public float  pExponentScaler
        {
            get { return exponentScaler; }
            set { exponentScaler = value; }
        }
/// <summary>
/// Setting either spiral flag sets the other to its opposite, so whichever of the pair is assigned
/// last decides both. CopyTo assigns pIsEquiSpiral last.
/// </summary>
[TorqueXmlSchemaType(DefaultValue = "0")]
public bool  pIsArchSpiral
        {
            get { return isArchSpiral; }
            set { isArchSpiral = value; isEquiSpiral = !isArchSpiral; }
        }
[TorqueXmlSchemaType(DefaultValue = "0")]
public bool  pIsEquiSpiral
        {

            get { return isEquiSpiral; }
            set { isEquiSpiral = value; isArchSpiral = !isEquiSpiral; }
        }
[TorqueXmlSchemaType(DefaultValue = "1")]
public bool  pRotateClockwise
        {
            get { return rotateClockWise; }
            set { rotateClockWise = value; }
        }
/// <summary>
/// Degrees added to or taken from the angle on each step, not on each engine tick.
/// </summary>
[TorqueXmlSchemaType(DefaultValue = "1")]
public float pAngleRotatePerTick
        {
            get { return angleRotatePerTick; }
            set { angleRotatePerTick = value; }
        }
/// <summary>
/// Seconds of tick time to build up before a step. With 0.1 and ticks arriving 60 times a second,
/// about every sixth tick acts.
/// </summary>
[TorqueXmlSchemaType(DefaultValue = "0.1")]
public float pMaxTickDt
        {
            get { return maxTickDt; }
            set { maxTickDt = value; }
        }
[TorqueXmlSchemaType(DefaultValue = "1")]
public bool pIsAcitve
        {
            get { return isActive; }
            set { isActive = value; }
        }

/// <summary>
/// Setting either follow flag sets the other to its opposite, so the last one assigned decides
/// both.
/// </summary>
[TorqueXmlSchemaType(DefaultValue = "1")]
public bool pFollowByVelocity
        {
            get { return followByVelocity; }
            set { followByVelocity = value; followByPosition = !followByVelocity;}

        }
[TorqueXmlSchemaType(DefaultValue = "0")]
public bool pFollowByPosition
        {
            get { return followByPosition; }
            set { followByPosition = value; followByVelocity = !followByPosition; }

        }

        #endregion
        private float radius;
        /// <summary>
        /// Working speed for doArchSpriral, grown each step starting from radius.
        /// </summary>
        private float radiusUsed;
        private float radiusScaler;
        /// <summary>
        /// Current angle in degrees, kept by doSetAngle between 0 and 359 apart from a brief dip
        /// below zero when counting down.
        /// </summary>
        private float angle;
        private float angleRotatePerTick;
        /// <summary>
        /// Tick time since the last step, reset only after a step runs.
        /// </summary>
        private float elapsedTime;
        private float xOrigin;
        private float yOrigin;
        private float exponentScaler;
        private float maxTickDt;
        private bool isArchSpiral;
        private bool isEquiSpiral;
        private bool rotateClockWise;
        private bool isActive;
        //% defaulting to follow by velocity here
        private bool followByVelocity;
        private bool followByPosition;
        #region Torque Interfaces

        /// <summary>
        /// Leftover time past the threshold is dropped when elapsedTime goes back to zero, so steps
        /// come once per interval rather than per tick. If neither spiral flag is true, the angle
        /// still moves but velocity and rotation are left alone.
        /// </summary>
        public virtual void ProcessTick(Move move, float dt)
        {

            if(!isActive)
                return;
    
            elapsedTime += dt;
            if (elapsedTime < maxTickDt)
                return;

            doSetAngle();
            
            if (isArchSpiral)
                doArchSpriral();
            else if (isEquiSpiral)
                  doEquiSpiral();

            elapsedTime = 0;
          
        }

        public virtual void InterpolateTick(float k)
        {
        }

        #endregion

        /// <summary>
        /// Only configuration is copied; angle, radiusUsed and elapsedTime are not. obj must be an
        /// AI_SpiralFollowComponent, since the result of the as cast is used without a check.
        /// </summary>
        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
            AI_SpiralFollowComponent spiralObj = obj as AI_SpiralFollowComponent;
            spiralObj.isActive = isActive;
            spiralObj.pRadius = pRadius;
            spiralObj.pRadiusScaler = pRadiusScaler;
            spiralObj.pAngleRotatePerTick = pAngleRotatePerTick;
            spiralObj.pExponentScaler = exponentScaler;
            spiralObj.pMaxTickDt = pMaxTickDt;
            spiralObj.pXOrigin = pXOrigin;
            spiralObj.pYOrigin = pYOrigin;
            spiralObj.pIsArchSpiral = pIsArchSpiral;
            spiralObj.pIsEquiSpiral = pIsEquiSpiral;
            spiralObj.pRotateClockwise = pRotateClockwise;
            spiralObj.pFollowByPosition = pFollowByPosition;
            spiralObj.pFollowByVelocity = pFollowByVelocity;

        }


        /// <summary>
        /// The length is e raised to exponentScaler times the angle in radians, and the direction
        /// follows the angle. doSetAngle always counts up for this spiral, so the turning direction
        /// comes from the choice of sine and cosine below.
        /// </summary>
        public void doEquiSpiral()
        {
            //% y = a^(α θ)sinθ
            //% x = a^(α θ)cosθ
           
        
            Vector2 pos;
            pos = new Vector2();
            // The angle counts degrees; the trig and the exponent take it in radians.
            double radians = angle * Math.PI / 180.0;
            if (rotateClockWise)
            {
              // The magnitude is e^(pExponentScaler*radians). With 0.1 it grows from 1 to about
              // 1.87 near 359 degrees, before the angle wraps and it falls back to 1.
              pos.X = (float)(xOrigin + ((float)Math.Exp(exponentScaler * radians) * (float)Math.Cos(radians)));
              pos.Y = (float)(yOrigin + ((float)Math.Exp(exponentScaler * radians) * Math.Sin(radians)));
             

            }
            else
            {
                // Swapping sine and cosine mirrors the vector across the line x equals y, so as
                // the angle rises it turns the opposite way to the branch above.
                pos.X = (float)(xOrigin + ((float)Math.Exp(exponentScaler * radians) * (float)Math.Sin(radians)));
                pos.Y = (float)(yOrigin + ((float)Math.Exp(exponentScaler * radians) * Math.Cos(radians)));
            }

            // Faces the object along the new velocity, origin offset included.
            SceneObject.Rotation = T2DVectorUtil.AngleFromVector(pos);
            SceneObject.Physics.Velocity = pos;

        }
        /// <summary>
        /// radiusUsed grows before use, so the first step already moves at radius plus
        /// radiusScaler. The velocity then points along the angle with length radiusUsed, so the
        /// path widens as it turns.
        /// </summary>
        public void doArchSpriral()
        {
        
            radiusUsed = radiusUsed + radiusScaler   ; 
            Vector2 newPos;
            newPos = new Vector2();
            // The angle counts degrees; the trig takes it in radians.
            newPos.X = (float)Math.Cos(angle * Math.PI / 180.0) * radiusUsed;
            newPos.Y = (float)Math.Sin(angle * Math.PI / 180.0) * radiusUsed;
      
            SceneObject.Physics.Velocity = newPos;
           
            SceneObject.Rotation = T2DVectorUtil.AngleFromVector(newPos);

          
        }

        /// <summary>
        /// Counts up when rotateClockWise is set or doEquiSpiral is in use, otherwise down. Going
        /// up with step 1, 357 becomes 358 and 358 wraps to 0, because 359 is not below 359, so 359
        /// is never reached. Going down with step 1, 1 becomes 0 and 0 jumps to 359. With step 2
        /// from 359, the angle goes 1, then -1, then 359.
        /// </summary>
        public void doSetAngle()
        {
            if (rotateClockWise || isEquiSpiral)
            {
                if (angle < 359 && angle + angleRotatePerTick < 359)
                    angle += angleRotatePerTick;
                else
                    angle = 0;
            }
            else
            {
                if (angle > 0 && angle <= 359)
                    angle -= angleRotatePerTick;
                else
                    angle = 359;
            }
        }
        /// <summary>
        /// Only a T2DSceneObject owner is accepted, which SceneObject relies on. Registration
        /// resets radiusUsed from radius and adds this component to the tick list.
        /// </summary>
        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner)) return false;

            if (owner is T2DSceneObject)
            {
              
                radiusUsed = radius;
                ProcessList.Instance.AddTickCallback(Owner, this, 0.8f);
              
                return true;
            }

            return false;
        }

        /// <summary>
        /// Resets radiusUsed and the angle so a later registration starts the spiral over;
        /// elapsedTime is kept.
        /// </summary>
        protected override void _OnUnregister()
        {
            base._OnUnregister();
            radiusUsed = radius;
            angle = 0;
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

        /// <summary>
        /// Null when the owner is not a T2DSceneObject, a case _OnRegister refuses.
        /// </summary>
        public T2DSceneObject SceneObject { get { return Owner as T2DSceneObject; } }

    }
}
