/*
 * Spawns the bee boss as two clones of the "enemyBeeBossLeftAnim" sprite, one of them mirrored,
 * mounted on the left and right links of a clone of the "bossBeeContainerTemplate" object. Both
 * halves are added to LevelManagerComponent.activeEnemies and registered. The container's path
 * follower is set to follow the "beeBossPathNode" chain. The animations stay paused and the
 * container's components stay inactive until mounting is done. Each call replaces
 * bossBodyContainer with the newly cloned container.
 */
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;


namespace StarterGame2D.WaveDefinitions
{
    internal class BeeBossDefinition
    {

        /// <summary>
        /// spawn the two bee boss halves and mount them on a path following body container
        /// </summary>
        public void doSpawnBeeBoss()
        {
           // Both halves start paused, with a 3 second animation and
           // CollisionSwapingAnimation.pDoFrameChange as their frame-change handler.
           T2DSceneObject newBeeBossSceneObject = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("enemyBeeBossLeftAnim").Clone();

           // Setup the BossA:
            newBeeBossSceneObject.Position = new Vector2(0, 0);
           ((T2DAnimatedSprite)newBeeBossSceneObject).AnimationPaused = true;
            ((T2DAnimatedSprite)newBeeBossSceneObject).AnimationData.AnimationDuration = 3.00f;
            ((T2DAnimatedSprite)newBeeBossSceneObject).OnFrameChange = CollisionSwapingAnimation.pDoFrameChange;
            LevelManagerComponent.activeEnemies.Add(newBeeBossSceneObject);
            TorqueObjectDatabase.Instance.Register(newBeeBossSceneObject);

            // Setup the BossB:
            T2DSceneObject newBeeBossSceneObject2 = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("enemyBeeBossLeftAnim").Clone();
            newBeeBossSceneObject2.Position = new Vector2(10, 0);

            ((T2DAnimatedSprite)newBeeBossSceneObject2).AnimationPaused = true;
            // Mirrored so that this clone serves as the other half of the pair.
            newBeeBossSceneObject2.FlipX = true;
            ((T2DAnimatedSprite)newBeeBossSceneObject2).AnimationPaused = true;
            ((T2DAnimatedSprite)newBeeBossSceneObject2).AnimationData.AnimationDuration = 3.00f;
            ((T2DAnimatedSprite)newBeeBossSceneObject2).OnFrameChange = CollisionSwapingAnimation.pDoFrameChange;
            LevelManagerComponent.activeEnemies.Add(newBeeBossSceneObject2);
            TorqueObjectDatabase.Instance.Register(newBeeBossSceneObject2);

            // Setup the container:
            bossBodyContainer = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("bossBeeContainerTemplate").Clone();
            // Both components are switched off while the container is configured and switched back
            // on before it is registered.
            bossBodyContainer.Components.FindComponent<AI_Level2BossPathFollow>().pIsActive = false;
            bossBodyContainer.Components.FindComponent<AI_MultiLayerObjBaseObjSizeChanger>().pIsActive = false;
            bossBodyContainer.Size = new Vector2(90.0f, 20.0f);
            bossBodyContainer.Position = new Vector2(0.0f, 0.0f);
            bossBodyContainer.Physics.Velocity = new Vector2(5.0f, 5.0f);

            bossBodyContainer.Components.FindComponent<AI_Level2BossPathFollow>().pPathName = "beeBossPathNode";
            // The follower increments the index before its first lookup, so starting at 0 makes
            // the first node sought "beeBossPathNode1".
            bossBodyContainer.Components.FindComponent<AI_Level2BossPathFollow>().pCurrentPathNode = 0;

            // The mount offset is zero, so each half sits at its link point, and
            // TrackMountRotation makes it turn with the container.
            newBeeBossSceneObject.Mount(bossBodyContainer, "LinkRight", new Vector2(0, 0), 0, true);
            newBeeBossSceneObject.TrackMountRotation = true;

            newBeeBossSceneObject2.Mount(bossBodyContainer, "LinkLeft", new Vector2(0, 0), 0, true);
            newBeeBossSceneObject2.TrackMountRotation = true;

            bossBodyContainer.Components.FindComponent<AI_Level2BossPathFollow>().pIsActive = true;
            bossBodyContainer.Components.FindComponent<AI_MultiLayerObjBaseObjSizeChanger>().pIsActive = true;

            // Boss is ready lets go!
            ((T2DAnimatedSprite)newBeeBossSceneObject).AnimationPaused = false;
            ((T2DAnimatedSprite)newBeeBossSceneObject2).AnimationPaused = false;

            TorqueObjectDatabase.Instance.Register(bossBodyContainer);

            TorqueObjectDatabase.Instance.Register(newBeeBossSceneObject);
            TorqueObjectDatabase.Instance.Register(newBeeBossSceneObject2);

        }

        T2DSceneObject bossBodyContainer = new T2DSceneObject();
        

    
    
    }
}
