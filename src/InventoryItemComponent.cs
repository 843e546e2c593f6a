using System;
using System.Collections.Generic;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Core;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Sim;
using GarageGames.Torque.SceneGraph;

namespace StarterGame2D
{
    /// <summary>
    /// Marked for the Torque XML schema so the component and its public properties can be set from
    /// level data.
    /// </summary>
    [TorqueXmlSchemaType]
    public class InventoryItemComponent : TorqueComponent, ITickObject // TorqueComponent is always the base class
    {
        /// <summary>
        /// Returns null when the owner is not a scene object, although registration refuses such
        /// owners anyway.
        /// </summary>
        public T2DSceneObject SceneObject
        {
            // Always use an accessor to convert the owner into the expected type in order to avoid silent conversion errors.            
            get { return Owner as T2DSceneObject; }
        }

        /// <summary>
        /// Item fields hold plain values with no range checks; a count above capacity or below zero
        /// is never rejected here.
        /// </summary>
        int itemCount;
        int itemCapacity;
        string itemName;
        string useItemEventName;
        string useItemEventData;

        /// <summary>
        /// Projectile template kept as a reference to a scene object, set through the property
        /// below.
        /// </summary>
        T2DSceneObject projectileTemplate;

        #region Properties

        /// <summary>
        /// Public properties exist so the XML schema can read and set the private fields.
        /// </summary>
        public int prop_itemCount
        {
            set { itemCount = value; }
            get { return itemCount; }
        }

        public int prop_itemCapacity
        {
            set { itemCapacity = value; }
            get { return itemCapacity; }
        }

        public string prop_itemName
        {
            set { itemName = value; }
            get { return itemName; }
        }

        public string prop_useItemEventName
        {
            set { useItemEventName = value; }
            get { return useItemEventName; }
        }

        public string prop_useItemEventData
        {
            set { useItemEventData = value; }
            get { return useItemEventData; }
        }

        public T2DSceneObject prop_projectileTemplate
        {
            set { projectileTemplate = value; }
            get { return projectileTemplate; }
        }

        #endregion

        /// <summary>
        /// Main update function for this component.
        /// </summary>
        /// <param name="move">The current player control settings.</param>
        /// <param name="dt">Change in time.</param>
        public virtual void ProcessTick(Move move, float dt)
        {

        }

        /// <summary>
        /// Used for interpolating between ticks.  Generally only applies to physics components.
        /// </summary>
        /// <param name="k">Progress towards next tick, 0-1.</param>		
        public virtual void InterpolateTick(float k)
        {

        }

        /// <summary>
        /// Used by the copy system to copy data on component when copies occur.
        /// </summary>
        /// <param name="obj">Object to copy to.  Will be down-castable to a component of the same type.</param>
        public override void CopyTo(TorqueComponent obj)
        {
            // Clones carry the source's item count, capacity, names, event and template.
            base.CopyTo(obj);
            InventoryItemComponent copy = (InventoryItemComponent)obj;
            copy.prop_itemCount = itemCount;
            copy.prop_itemCapacity = itemCapacity;
            copy.prop_itemName = itemName;
            copy.prop_useItemEventName = useItemEventName;
            copy.prop_useItemEventData = useItemEventData;
            copy.prop_projectileTemplate = projectileTemplate;
        }

        /// <summary>
        /// Internal registration method called when the owner is registered with the TorqueObjectDatabase.
        /// </summary>
        /// <param name="owner">The owner of this component.</param>
        /// <returns>Return false if the registration should be aborted.</returns>
        protected override bool _OnRegister(TorqueObject owner)
        {
            // Registration is refused for any owner that is not a scene object, so SceneObject is
            // non-null once registered.
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
                return false;

            return true;
        }


        /// <summary>
        /// Called when the component is about to be unregistered.
        /// </summary>
        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }

        /// <summary>
        /// Registers what interfaces this component should be found as.
        /// </summary>
        /// <param name="owner">The owner of this component.</param>
        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }
    }
}
