/*
 * Makes the owning scene object's width pulse by stepping it up and down by pResizeXValue while
 * leaving its height unchanged. A tick callback accumulates time. Each time pTimeScale seconds
 * pass while pIsActive is set, it applies one grow or shrink step and restarts the timer. Each
 * step counts toward pReverseSizeShiftCount, and reaching it flips direction, so the width climbs
 * for that many steps and then falls for that many. Registration resets the timer and counter and
 * starts in the growing direction.
 */
using System;
using System.Collections.Generic;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Core;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Sim;

namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class AI_MultiLayerObjBaseObjSizeChanger : TorqueComponent, ITickObject
    {

        public T2DSceneObject SceneObject { get { return Owner as T2DSceneObject; } }
        private float resizeXValue;
        private float resizeYValue;
        private float timeScale;
        private float elapsedTime;
        private int reverseSizeShiftCount;
        private int currentShiftCount;
        private bool isGrowing;
        private bool isShrinking;
        private bool isActive;


        [TorqueXmlSchemaType(DefaultValue = "0")]
        public float pResizeXValue
        {
            get { return resizeXValue; }
            set { resizeXValue = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public float pResizeYValue
        {
            get { return resizeYValue; }
            set { resizeYValue = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public float pTimeScale
        {
            get { return timeScale; }
            set { timeScale = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pReverseSizeShiftCount
        {
            get { return reverseSizeShiftCount; }
            set { reverseSizeShiftCount = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public bool pIsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        // CALLED TO PROCESS A TICK
        public virtual void ProcessTick(Move move, float dt)
        {
            // Time keeps accumulating while inactive, so the first step after activation can fire
            // on the very next tick.
            elapsedTime += dt;
            if(isActive)
            {
                if (elapsedTime >= timeScale)
                {
                    if (isGrowing)
                    {
                        doGrowSize();
                    }
                    else if (isShrinking)
                    {
                        doShrinkSize();
                    }
                    else if (!isGrowing && !isShrinking)
                    {
                        isShrinking = true;
                    }
                    // Restarting from zero rather than subtracting timeScale drops any overshoot.
                    // With the default timeScale 0, a step runs on every tick.
                    elapsedTime = 0.0f;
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
            // Runtime state such as direction, counter and timer is not copied; the clone's
            // registration resets it.
            AI_MultiLayerObjBaseObjSizeChanger cloned = (AI_MultiLayerObjBaseObjSizeChanger)obj;
            cloned.pResizeXValue = resizeXValue;
            cloned.pResizeYValue = resizeYValue;
            cloned.pReverseSizeShiftCount = reverseSizeShiftCount;
            cloned.pTimeScale = timeScale;
            cloned.pIsActive = isActive;
        }

        // CALLED WHEN OWNER IS REGISTERED
        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner))
                return false;

            // MUST BE A SCENE OBJECT
            if (!(owner is T2DSceneObject))
                return false;

            elapsedTime = 0.0f;
            // Growing and shrinking start as opposites and are always flipped together, so from
            // here on exactly one of them is set.
            isGrowing = true;
            isShrinking = false;
            currentShiftCount = 0;

            ProcessList.Instance.AddTickCallback(Owner, this, 1.0f);

            return true;
        }

        // CALLED WHEN OWNER IS UNREGISTERED
        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }

        // CALLED FOR SERVER OBJECTS. PUTS THE INTERFACES FOR THE COMPONENT ON THE OWNER.
        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

        private void doGrowSize()
        {
            float deltaX = SceneObject.Size.X + resizeXValue;
            float deltaY = SceneObject.Size.Y;
            Vector2 tempVect = new Vector2(1, 1);
            // The same floor of 1 applies when growing, for example with a negative resizeXValue.
            if (deltaX >= 1)
            {
                tempVect.X = deltaX;
            }
            
            tempVect.Y = deltaY;
            SceneObject.Size = tempVect;
            doUpdateSizeShiftCounter();
        }

        private void doShrinkSize()
        {
            float deltaX = SceneObject.Size.X - resizeXValue;
            float deltaY = SceneObject.Size.Y;
            Vector2 tempVect = new Vector2(1, 1);
            // Widths below 1 are replaced by 1 from the Vector2(1, 1) default. Width 1.5 shrunk by
            // 2 gives 1, not -0.5, so the next grow by 2 gives 3 and the cycle no longer returns
            // to its starting width.
            if (deltaX >= 1)
            {
                tempVect.X = deltaX;
            }
            
            tempVect.Y = deltaY;
            SceneObject.Size = tempVect;
            doUpdateSizeShiftCounter();
        }

        private void doUpdateSizeShiftCounter()
        {
            currentShiftCount++;
            // Example: reverseSizeShiftCount 3, resizeXValue 2 and width 10 give 12, 14, 16, then
            // 14, 12, 10, and repeat. With the default 0 this check passes on every step, so the
            // direction flips after each step.
            if(currentShiftCount >= reverseSizeShiftCount)
            {
                isGrowing = !isGrowing;
                isShrinking = !isShrinking;
                currentShiftCount = 0;
            }
        }
    }
}
