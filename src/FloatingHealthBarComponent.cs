using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace StarterGame2D
{
    [TorqueXmlSchemaType] 
    public class FloatingHealthBarComponent  : TorqueComponent, ITickObject
    {
        /// <summary>
        /// The scene object being ticked.
        /// </summary>
        public T2DSceneObject SceneObject
        {
            get
            {
                return Owner as T2DSceneObject;
            }
        } // SceneObject

        /// <summary>
        /// The sprite that shows the health bar.
        /// </summary>
        private T2DStaticSprite healthBarSprite;

        /// <summary>
        /// Starting bar length of full health bar
        /// </summary>
        private float startingXLength;
        private float startingYHieght;

        /// <summary>
        /// The health bar sprite mounted on this object
        /// </summary>
        public T2DStaticSprite pMountedHealthBar
        {
            get { return healthBarSprite; }
             
            // The full size is captured when the sprite is set and later treated as full health;
            // resizing the sprite afterwards will not change that base.
            set { 
                    healthBarSprite = value;
                    startingXLength = healthBarSprite.Size.X;
                    startingYHieght = healthBarSprite.Size.Y;
                }
        }
       

        /// <summary>
        /// Callback function called on a frequency of TicksPerSecond
        /// </summary>
        /// <param name="move">Not used</param>
        /// <param name="dt">The time elapsed (in sconds) since the last tick (should be 1/ TicksPerSecond)</param>
        public virtual void ProcessTick(GarageGames.Torque.Sim.Move move, float dt) 
        {
        }


        /// <summary>
        /// Called each render frame
        /// </summary>
        /// <param name="k">The parameter to interpolate with.</param>
        public virtual void InterpolateTick( float k) 
        {

        } // InterpolateTick

        /// <summary>
        /// Called everytime you want to duplicate this object, say during cloning or the editor.
        /// </summary>
        /// <param name="obj"></param>
        public override void CopyTo(TorqueComponent obj)
        {
            // Neither the sprite nor its base size is copied, so a clone needs pMountedHealthBar
            // set before doUpdateHealthBar is called.
            base.CopyTo(obj);
        } // CopyTo


        /// <summary>
        /// Width scales with curHealth / maxHealth and the height stays the same, for example 30 of
        /// 100 with a base of 10 gives width 3. A maxHealth of 0 divides by zero in float math, and
        /// health below 0 gives a negative width.
        /// </summary>
        public void doUpdateHealthBar(int maxHealth, int curHealth)
        {
            healthBarSprite.Size = new Vector2( ((float)curHealth / (float)maxHealth) * startingXLength, startingYHieght);

        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
                return false;
            return true;
        } // _OnRegister

        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

     
    } // FloatingHealthBarComponent
} // namespace StarterGame2D
