/*
 * Picks one of four directional animation clips for an animated sprite from a velocity.
 * setAnimationState compares the magnitudes of the two components and uses the larger axis and its
 * sign to choose a clip. It starts the clip only if the sprite is not already playing it, so
 * calling it on every update keeps a running clip going rather than restarting it. The four clips
 * are set through their properties, and CopyTo passes them on to clones.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Win32;

using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.Platform;
using Microsoft.Xna.Framework;
using GarageGames.Torque.GUI;

namespace StarterGame2D
{
    [TorqueXmlSchemaType()]
    public class MulitFrameAnimationComponent : TorqueComponent, ITickObject
    {
        public T2DSceneObject SceneObject						// some setup recommended
        {
            get
            {
                return Owner as T2DSceneObject;
            }
        }

        /// <summary>
        /// This is null when the owner is a plain T2DSceneObject. Registration accepts such an
        /// owner, but setAnimationState needs an animated sprite.
        /// </summary>
        public T2DAnimatedSprite pAnimatedSprite
        {
            get { return Owner as T2DAnimatedSprite; }
        }

        private T2DSceneObject sceneObject;
        private T2DAnimationData animateNorth;
        private T2DAnimationData animateSouth;
        private T2DAnimationData animateEast;
        private T2DAnimationData animateWest;


        public T2DAnimationData pAnimateNorth
        {
            get { return animateNorth; }
            set { animateNorth = value; }
        }
        public T2DAnimationData pAnimateSouth
        {
            get { return animateSouth; }
            set { animateSouth = value; }
        }
        public T2DAnimationData pAnimateEast
        {
            get { return animateEast; }
            set { animateEast = value; }
        }
        public T2DAnimationData pAnimateWest
        {
            get { return animateWest; }
            set { animateWest = value; }
        }


        public virtual void ProcessTick(Move move, float dt)
        {
        }
        public virtual void InterpolateTick(float k)
        {
        }


        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);

            MulitFrameAnimationComponent clone = obj as MulitFrameAnimationComponent;

            // The references are copied, so the clone and the source point to the same animation
            // data objects.
            clone.animateNorth = this.animateNorth;
            clone.animateSouth = this.animateSouth;
            clone.animateEast = this.animateEast;
            clone.animateWest = this.animateWest;
        }


        /// <summary>
        /// Horizontal wins only when it is strictly larger, so equal magnitudes take the vertical
        /// branch. A zero on the chosen axis leaves the current clip alone. For example, (3, -5)
        /// plays animateNorth, (-4, 2) plays animateEast, and (0, 0) changes nothing.
        /// </summary>
        public void setAnimationState(float xVelocity, float yVelocity)
        {
            if (Math.Abs(xVelocity) > Math.Abs(yVelocity))
            {
                // Positive x selects the clip held in animateWest and negative x selects
                // animateEast. On the vertical axis, positive y selects animateSouth.
                if (xVelocity > 0)
                {
                    // Comparing against the current AnimationData stops the clip from restarting
                    // at its first frame on each call.
                    if (pAnimatedSprite.AnimationData != animateWest)
                    {
                        pAnimatedSprite.PlayAnimation(animateWest);
                    }
                }
                else if (xVelocity < 0)
                {
                    if (pAnimatedSprite.AnimationData != animateEast)
                    {
                        pAnimatedSprite.PlayAnimation(animateEast);
                    }
                }
            }
            else
            {
                if (yVelocity > 0)
                {
                    if (pAnimatedSprite.AnimationData != animateSouth)
                    {
                        pAnimatedSprite.PlayAnimation(animateSouth);
                    }
                }
                else if (yVelocity < 0)
                {
                    if (pAnimatedSprite.AnimationData != animateNorth)
                    {
                        pAnimatedSprite.PlayAnimation(animateNorth);
                    }
                }
            }

        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
            {
                return false;
            }

            sceneObject = owner as T2DSceneObject;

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
