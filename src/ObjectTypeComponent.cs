/*
 * Attaches an object type and an instance name to a T2DSceneObject, so both can be set from XML
 * and read through pObjectType and pObjectInstanceName. The tick methods do nothing, registration
 * succeeds only for T2DSceneObject owners, and CopyTo carries both values over to the copied
 * component.
 */
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework;

namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class ObjectTypeComponent : TorqueComponent, ITickObject
    {
        private TorqueObjectType objectType;
        private string objectInstanceName;

        public T2DSceneObject SceneObject
        {
            get { return Owner as T2DSceneObject; }
        }

        public TorqueObjectType pObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }


        [TorqueXmlSchemaType(DefaultValue = "DEFAULT")]
        public string pObjectInstanceName
        {
            get { return objectInstanceName; }
            set { objectInstanceName = value; }
        }

        /// <summary>
        /// Implements ITickObject but does no per-tick work.
        /// </summary>
        public virtual void ProcessTick(GarageGames.Torque.Sim.Move move, float dt)
        {

        }


        public virtual void InterpolateTick(float k)
        {

        }

        /// <summary>
        /// Copies both settings so a copy of the owning object keeps the same type and instance
        /// name.
        /// </summary>
        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);

            ObjectTypeComponent comp = obj as ObjectTypeComponent;
            comp.pObjectType = objectType;
            comp.pObjectInstanceName = objectInstanceName;


        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            // Rejects owners that are not T2DSceneObjects, matching the type the SceneObject
            // property casts to.
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
            {
                return false;
            }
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
