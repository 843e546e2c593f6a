using System;
using System.Collections.Generic;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;

namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class InventoryManagerComponent : TorqueComponent, ITickObject
    {

        #region Helper Methods

        public T2DSceneObject SceneObject
        {
            get { return Owner as T2DSceneObject; }
        }


        private const int INVENTORY_EMPTY_INDEX = -1;

        /// <summary>
        /// Exposed as a collision delegate so a pickup's collision handler can be wired to it from
        /// level data.
        /// </summary>
        [TorqueXmlSchemaType]
        public static T2DOnCollisionDelegate doAddItemToInventory
        {
            get { return new T2DOnCollisionDelegate(doProcessAddInventoryItem); }
        }
        
        /// <summary>
        /// The first object is the pickup, the second the collider; pickups hitting objects without
        /// a manager are left alone.
        /// </summary>
        public static void doProcessAddInventoryItem(T2DSceneObject inventorySceneObject, T2DSceneObject sceneObjectWithAnInventoryManger, T2DCollisionInfo collisionInfo, 
                                                    ref T2DResolveCollisionDelegate resolve, ref T2DCollisionMaterial physicsMaterial)

        {

            InventoryItemComponent inventoryComponent = inventorySceneObject.Components.FindComponent<InventoryItemComponent>();
            InventoryManagerComponent managerComponent = sceneObjectWithAnInventoryManger.Components.FindComponent<InventoryManagerComponent>();

            if (managerComponent != null)
            {
                managerComponent.doAddInventoryItem(inventoryComponent);

                // The pickup is only deleted when it was actually added to a manager.
                inventorySceneObject.MarkForDelete = true;
            }

        }

        /// <summary>
        /// Tracked state only; nothing shown changes it from EMPTY.
        /// </summary>
        private enum PLAYER_INVENTORY_STATE
        {
            FULL = 0,  // full
            EMPTY = 1, // empty
        }



        /// <summary>
         /// Grab the item name at the specified position in the inventory list.
         /// </summary>
         /// <param name="index">The position in the inventory to fetch the item name from.</param>
         /// <returns>The item Name at the specified inventory position.</returns>
        public string doGetItemNameByPosition(int index)
        {
            // Throws for index -1 or past the list end; prop_currentlySelectedItemName does not
            // ask while nothing is selected.
            return inventoryItemsList[index].prop_itemName;
        }


        public InventoryItemComponent doGetInventoryItemByPosition(int index)
        {
            return inventoryItemsList[index];
        }


        public InventoryItemComponent doGetInventoryItemByName(string itemName)
        {
            foreach (InventoryItemComponent item in inventoryItemsList)
            {
                // Names match exactly and case-sensitively; the first match wins.
                if (item.prop_itemName.CompareTo(itemName) == 0)
                {
                    return item;
                }
            }

            return null;
        }

        List<InventoryItemComponent> inventoryItemsList = new List<InventoryItemComponent>();
        int currentItemSelectedIndex = INVENTORY_EMPTY_INDEX;
        /// <summary>
        /// Starts at 1 and rises by one per new item, so it is always one more than the item count;
        /// the extra slot is the empty selection, so the selection cycles through -1 and every item.
        /// </summary>
        int maxInventoryCapacity = 1;  //can be set to whatever value you like
        PLAYER_INVENTORY_STATE playerInventoryState = PLAYER_INVENTORY_STATE.EMPTY; //default
        #endregion
        #region Properties

        public int prop_currentItemSelectedIndex
        {
            get { return currentItemSelectedIndex; }
            set { currentItemSelectedIndex = value; }
        }

        public string prop_currentlySelectedItemName
        {
            get { return currentItemSelectedIndex == INVENTORY_EMPTY_INDEX ? null : doGetItemNameByPosition(currentItemSelectedIndex); }
        }

        public int prop_inventoryItemsCount
        {
            get { return inventoryItemsList.Count; }
        }

        #endregion

        #region Tick Processing

        public virtual void ProcessTick(Move move, float dt) { }

        public virtual void InterpolateTick(float k) { }
       #endregion


        #region Overrides


        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
        }

        
        public void doSelectNextInventoryItem()
        {
            // Wraps to the empty selection after the last item; the capacity exceeds the item count
            // by one, that empty slot.
            if (currentItemSelectedIndex + 1 >= maxInventoryCapacity - 1)
            {
                currentItemSelectedIndex = INVENTORY_EMPTY_INDEX;
            }
            else
            {
                currentItemSelectedIndex++;
            }

            // Selecting an item immediately equips it, costing nothing; the amount only checks
            // that at least one is held.
            doUseItem(prop_currentItemSelectedIndex, 1);

        }

        public void doSelectPreviousInventoryItem()
        {
            // Below the empty selection wraps to capacity minus two, the final item.
            if (currentItemSelectedIndex - 1 < INVENTORY_EMPTY_INDEX)
            {
                currentItemSelectedIndex = maxInventoryCapacity - 2;
            }
            else
            {
                currentItemSelectedIndex--;
            }
            doUseItem(prop_currentItemSelectedIndex, 1);

        }

        // add a single item
        public void doAddInventoryItem(InventoryItemComponent item)
        {
            doAddInventoryItem(item.prop_itemName, item.prop_itemCount, item.prop_itemCapacity, item.prop_useItemEventName, item.prop_useItemEventData, item.prop_projectileTemplate);
        }

        //add a single item
        public void doAddInventoryItem(string itemName, int itemAmount, int itemCapacity, string eventName, string eventData, T2DSceneObject inventoryItemTemplate)
        {

            // Re-picking an existing item adds to its count instead of creating a second entry.
            InventoryItemComponent inventoryItem = doGetInventoryItemByName(itemName);
            
            // if the inventory item doesn't exist
            if (inventoryItem == null)
            {
                // create a new one.
                inventoryItem = new InventoryItemComponent();
                inventoryItem.prop_itemName = itemName;
                inventoryItem.prop_itemCount = itemAmount;
                inventoryItem.prop_itemCapacity = itemCapacity;
                inventoryItem.prop_useItemEventName = eventName;
                inventoryItem.prop_useItemEventData = eventData;
                inventoryItem.prop_projectileTemplate = inventoryItemTemplate;
                // add it, and then increase out Item counter
                inventoryItemsList.Add(inventoryItem);
                // Kept in step with the list so selection wraps over all items.
                maxInventoryCapacity++;
            }
            // else just increase the item count
            else
            {
                inventoryItem.prop_itemCount += itemAmount;
            }

            // just check overflow issues.
            if (inventoryItem.prop_itemCount > itemCapacity)
            {
                inventoryItem.prop_itemCount = itemCapacity;
            }
        }


        public void doUseItem(int itemIndex, int amountToUse)
        {

            // Negative indexes, including the empty selection of -1, are ignored.
            if (itemIndex >= 0) // if its the empty option, don't do anything.
            {

                InventoryItemComponent inventoryItem = doGetInventoryItemByPosition(itemIndex);

                if (inventoryItem != null)
                {

                
                    // if we have enough, execute its associated event
                    if (inventoryItem.prop_itemCount >= amountToUse)
                    {

                        // Assumes player 0 controls an object carrying a
                        // WeaponDefinitionComponent; otherwise this throws.
                        TorqueObject player = PlayerManager.Instance.GetPlayer(0).ControlObject;

                        // if its a projectile weapon, set the projectile.
                        WeaponDefinitionComponent weaponComponent = player.Components.FindComponent<WeaponDefinitionComponent>();
                        // Only the projectile template is applied; the item's event name and data
                        // are not used here.
                        weaponComponent.pProjectileTemplate = inventoryItem.prop_projectileTemplate;

                    }

                }
            }
        }

        // remove a single item
        public void doRemoveInventoryItem(string itemName)
        {

            InventoryItemComponent inventoryItem = doGetInventoryItemByName(itemName);
            // Its position, or -1 when it is not held.
            int removedItemIndex = inventoryItemsList.IndexOf(inventoryItem);

            // If we found it
            if (inventoryItem != null)
            {
                // remove it
                inventoryItemsList.Remove(inventoryItem);
                // and decrement the index counter
                maxInventoryCapacity--;
            }

            // An unknown item, or one after the selection, leaves the selection on its item.
            if (removedItemIndex < 0 || removedItemIndex > currentItemSelectedIndex)
            {
                return;
            }

            // Otherwise the selection steps back, and drops to -1 when it was at 0.
            if (currentItemSelectedIndex - 1 >= 0)
            {
                currentItemSelectedIndex--;
            }
            else
            {
                currentItemSelectedIndex = INVENTORY_EMPTY_INDEX;
            }
 
        }

        #endregion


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
