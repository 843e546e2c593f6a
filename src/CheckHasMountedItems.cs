/*
 * Watches the objects mounted on its T2D scene object on every tick. When exactly one remains
 * mounted, doApplyManualDamge damages it through LevelManagerComponent and marks every registered
 * static sprite typed objProjectile for deletion. It then empties the active enemy list and
 * deletes its own owner. Otherwise, after more than ten seconds of accumulated tick time, it turns
 * every mounted object to the owner's rotation.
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
  public class  CheckHasMountedItems :TorqueComponent,ITickObject
    {
      /// <summary>
      /// Refilled from scratch on every tick and shared with doApplyManualDamge.
      /// </summary>
      List<T2DSceneObject> mountList = new List<T2DSceneObject>();
        #region Torque Properties

        #endregion

        #region Torque Interfaces

        /// <summary>
        /// Zero or several mounted objects fall to the else branch. elapsedTime is reset only
        /// there, after passing 10 seconds, so the alignment runs at most about once per ten
        /// seconds of tick time.
        /// </summary>
        public virtual void ProcessTick(Move move, float dt)
        {
          
            mountList.Clear();
            elapsedTime += dt;
            SceneObject.GetMountedObjects("*", mountList);

            int count = mountList.Count;

            if (mountList.Count == 1)
            {
                doApplyManualDamge();
            }
            else
            {
                if (elapsedTime > 10)
                {
                    elapsedTime = 0;
                    foreach (T2DSceneObject leftOver in mountList)
                    {
                        leftOver.Rotation = this.SceneObject.Rotation;
                    }
                }
            }
          
        }

        public virtual void InterpolateTick(float k)
        {
        }

        #endregion

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner)) return false;

            if (owner is T2DSceneObject)
            {
                ProcessList.Instance.AddTickCallback(Owner, this, 1);
                
              

                return true;
            }

            return false;
        }

        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

        public T2DSceneObject SceneObject { get { return Owner as T2DSceneObject; } }
        private float elapsedTime;
        /// <summary>
        /// The MarkForDelete checks keep objects from being marked again if this runs on a later
        /// tick before the owner is removed. Sprites without an ObjectTypeComponent are skipped.
        /// </summary>
        void doApplyManualDamge()
        {
            mountList.ForEach(leftOver => LevelManagerComponent.DoApplyManualDamage(leftOver, true));

            List<T2DStaticSprite> sprites = TorqueObjectDatabase.Instance.FindObjects<T2DStaticSprite>();
            foreach (T2DStaticSprite sprite in sprites)
            {
                ObjectTypeComponent type = sprite.Components.FindComponent<ObjectTypeComponent>();

                if (type != null)
                    if (type.pObjectType.Name == "objProjectile")
                        if (sprite.IsRegistered && !sprite.MarkForDelete)
                            sprite.MarkForDelete = true;
            }

            LevelManagerComponent.activeEnemies.Clear();
            if (SceneObject.IsRegistered && !SceneObject.MarkForDelete)
                SceneObject.MarkForDelete = true;
        }
    }
}
