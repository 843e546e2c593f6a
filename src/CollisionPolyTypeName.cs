/*
 * Holds one editor-set string that names a collision shape. When a scene object carrying it serves
 * as a collision template for CollisionSwapingAnimation, the string becomes the collision image's
 * name. If it equals "None" in any letter case, a name built from the frame and polygon indices is
 * used instead. The component does no per-tick work.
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
using GarageGames.Torque.Materials;

namespace StarterGame2D
{
    [TorqueXmlSchemaType()]
    public class CollisionPolyTypeName : TorqueComponent, ITickObject
    {
        public T2DSceneObject SceneObject						// some setup recommended
        {
            get
            {
                return Owner as T2DSceneObject;
            }
        }

        protected string collisionTypeName;


        /// <summary>
        /// The default "NONE" matches the case-insensitive "None" check, so an unset value counts
        /// as no name given.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "NONE")]
        public string pCollisionTypeName
        {
            get { return collisionTypeName; }
            set { collisionTypeName = value; }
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

            CollisionPolyTypeName Clone = obj as CollisionPolyTypeName;

            // The clone gets the same name, so cloned templates give their images the same name.
            Clone.pCollisionTypeName = this.collisionTypeName;
        }

        protected override bool _OnRegister(TorqueObject owner)
        {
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
