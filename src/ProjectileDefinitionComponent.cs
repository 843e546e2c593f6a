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
    public class ProjectileDefinitionComponent : TorqueComponent, ITickObject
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

        private TorqueObjectType target;
        /// <summary>
        /// An object type for the projectile's target, copied across when the projectile is cloned.
        /// </summary>
        public TorqueObjectType pTarget
        {
            get { return target; }
            set { target = value; }
        }
        private int damageAmount;
        public int pDamageAmount
        {
            get { return damageAmount; }
            set { damageAmount = value; }
        }


        private float projectileSpeed;
        [TorqueXmlSchemaType(DefaultValue = "10")]
        public float pProjectileSpeed
        {
            get { return projectileSpeed; }
            set { projectileSpeed = value; }
        }


        private Vector2 projectileDirection;
        public Vector2 pProjectileDirection
        {
            get { return projectileDirection; }
            set { projectileDirection = value; }
        }

        /// <summary>
        /// Setting the angle also recomputes the direction vector, so the angle wins over any
        /// direction set just before it.
        /// </summary>
        private float projectileAngle;
        public float pProjectileAngle
        {
            get { return projectileAngle; }
            // Direction is derived from the angle in this setter; setting pProjectileDirection
            // afterwards breaks the link between the two.
            set { 
                projectileAngle = value;
                projectileDirection = T2DVectorUtil.VectorFromAngle(value);
            }
        }

        private string onProjectileFireCueName;
        /// <summary>
        /// The string NONE is the value that means no fire sound is chosen.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "NONE")]
        public string pOnProjectileFireCueName
        {
            get { return onProjectileFireCueName; }
            set { onProjectileFireCueName = value; }
        }
        /// <summary>
        /// The same particle effect reference is handed to each clone in CopyTo, not a copy of it.
        /// </summary>
        private T2DParticleEffect wakeEffect;
        public T2DParticleEffect pWakeEffect
        {
            get { return wakeEffect; }
            set { wakeEffect = value; }
        }
        

        /// <summary>
        /// Callback function called on a frequency of TicksPerSecond
        /// </summary>
        /// <param name="move">Not used</param>
        /// <param name="dt">The time elapsed (in sconds) since the last tick (should be 1/ TicksPerSecond)</param>
        public virtual void ProcessTick(GarageGames.Torque.Sim.Move move, float dt) 
        {
            // do nothing, used only to take advantage of the extra horsepower 
            // of the ProcessObject
        } // ProcessTick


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
            base.CopyTo(obj);
            // A direct cast, so CopyTo throws if given a component of any other type.
            ProjectileDefinitionComponent projectileDefinition = (ProjectileDefinitionComponent)obj;
            // Direction is copied before the angle on purpose: the angle setter then rebuilds the
            // direction, so the copy's direction always comes from its angle.
            projectileDefinition.pProjectileDirection = pProjectileDirection;
            projectileDefinition.pProjectileSpeed = pProjectileSpeed;
            projectileDefinition.pTarget = pTarget;
            projectileDefinition.pDamageAmount = pDamageAmount;
            projectileDefinition.pOnProjectileFireCueName = pOnProjectileFireCueName;
            projectileDefinition.pProjectileAngle = pProjectileAngle;
            projectileDefinition.pWakeEffect = wakeEffect;
        } // CopyTo

        /// <summary>
        /// No tick callback is added here, so ProcessTick and InterpolateTick are never driven by
        /// registration.
        /// </summary>
        protected override bool _OnRegister(TorqueObject owner)
        {
            // don't need this component to process ticks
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

        
    } // ProjectileDefinitionComponent
} // namespace StarterGame2D
