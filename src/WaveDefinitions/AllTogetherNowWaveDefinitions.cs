/*
 * Runs a final combined level as a state machine driven by ticks. Each call to
 * doRunAllTogetherNowLevel gets the current tick count, does fixed work on ticks 1 and 2, and then
 * moves atnLevelState forward at most one step. Ticks 1 and 2 start the bee-level music and spawn
 * four beetle bosses and two robot bosses that follow paths. Once
 * LevelManagerComponent.activeEnemies is empty, the scroller and music change and three steps, one
 * tick apart, place four wormhole smart spawners and four squid bosses. When the list empties
 * again, every typed animated sprite except objPlayer is damaged, four particle effects appear,
 * and later calls show the campaign summary. Each boss is cloned from a named TorqueObjectDatabase
 * template, added to activeEnemies and registered, so that list is the shared state the stage
 * checks read.
 */
using System.Collections.Generic;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace StarterGame2D.WaveDefinitions
{
    /// <summary>
    /// The level's progress is kept in instance fields, so the same instance must receive every
    /// tick of the level for atnLevelState and currentTickCounter to carry over between calls.
    /// </summary>
    class AllTogetherNowWaveDefinitions
    {
        /// <summary>
        /// Name of the squid spawner template in TorqueObjectDatabase; each wormhole clones it and
        /// also clones its SpawnTemplate, so every wormhole has its own spawner and body template.
        /// </summary>
        private static readonly string SQUID_SPAWNER_TEMPLATE = "squidSpawnerTemplate";
        /// <summary>
        /// Name of the template cloned for every wormhole; the SmartSpawnerComponent on each clone
        /// is given that wormhole's own squid spawner.
        /// </summary>
        private static readonly string SQUID_SPIRAL_SMART_SPAWER_TEMPLATE = "squidSpiralSmartSpawnerTemplate";

        T2DSceneObject bossBodyContainer = new T2DSceneObject();

        /// <summary>
        /// Stages in the order doRunAllTogetherNowLevel moves through them: INIT on tick 1, WAVE1
        /// while the beetle and robot bosses remain, three PRE_WAVE5 steps one tick apart, WAVE5
        /// while the squid bosses remain, then WAVE10.
        /// </summary>
        public enum ALL_TOGETHER_NOW_LEVEL_STATE
        {
            ATN_LEVEL_INIT,
            ATN_LEVEL_WAVE1,
            ATN_LEVEL_PRE_WAVE5_1,
            ATN_LEVEL_PRE_WAVE5_2,
            ATN_LEVEL_PRE_WAVE5_3,
            ATN_LEVEL_WAVE5,
            ATN_LEVEL_WAVE10,
            ATN_LEVEL_COMPLETE
        }

        /// <summary>
        /// Starts at WAVE1, but tick 1 sets INIT before the WAVE1 check runs in the same call, so
        /// an empty enemy list on tick 1 can't start the squid stage before any boss exists.
        /// </summary>
        public ALL_TOGETHER_NOW_LEVEL_STATE atnLevelState = ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_WAVE1;
        /// <summary>
        /// Tick of the last staged transition. Each PRE_WAVE5 step fires only when the call's tick
        /// equals this value plus one. For example, if the wormhole transition stores 40, the next
        /// step needs tick 41 and the one after needs 42.
        /// </summary>
        int currentTickCounter;

        /// <summary>
        /// Expects one call per tick with rising tickCounter values. A PRE_WAVE5 step moves forward
        /// only on a call whose tick is exactly one past currentTickCounter, so a skipped tick
        /// number leaves the state where it is.
        /// </summary>
        public void doRunAllTogetherNowLevel(int tickCounter)
        {
            //fire up the background music
            switch (tickCounter)
            {
                // Tick 1 switches to the bee music and hides the loading screen; the state checks
                // below still run in this same call.
                case 1:
                    BackGroundMusicSoundController.CURRENT_BACKGROUND_MUSIC_STATE = BackGroundMusicSoundController.BACKGROUND_MUSIC_STATE.PLAY_BEE_LEVEL_MUSIC;
                    BackGroundMusicSoundController.DoSwitchBackGroundMusicState();

                    // The loading screen is hidden by firing the level status event with the GUI
                    // hide string.
                    TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.GUI_LEVEL_LOADING_HIDE_EVENT_STRING);

                    //set the state to level base
                    atnLevelState = ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_INIT;
                    break;

                // Tick 2 builds six bosses, four beetles and two robots, and each is added to
                // activeEnemies. When the WAVE1 check below runs in this same call, the count is
                // therefore non-zero and no transition happens yet.
                case 2:
                    //spawn the two bosses for the bee level
                    doSpawnBeetleLevelBoss();
                    doSpawnRobotLevelBoss();

                    //set the level state ready for spawning and wait for the end state
                    atnLevelState = ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_WAVE1;

                    break;
            }

            // Checked on every call; the level stays in WAVE1 until activeEnemies is empty.
            if (atnLevelState == ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_WAVE1)
            {
                // When the list is empty, the scroller takes the material of the scrollerBlackHole
                // sprite and the squid music starts, marking the move into the squid stage.
                if (LevelManagerComponent.activeEnemies.Count == 0)
                {

                    //Transition
                    TorqueObjectDatabase.Instance.FindObject<T2DScroller>("ailenWritingScoller").Material = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("scrollerBlackHole").Material;

                    // As on tick 1, the music state is set first and DoSwitchBackGroundMusicState
                    // is called after it.
                    BackGroundMusicSoundController.CURRENT_BACKGROUND_MUSIC_STATE = BackGroundMusicSoundController.BACKGROUND_MUSIC_STATE.PLAY_SQUID_LEVEL_MUSIC;
                    BackGroundMusicSoundController.DoSwitchBackGroundMusicState();

                    atnLevelState = ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_PRE_WAVE5_1;
                    // Storing this tick starts the one-tick spacing that the three PRE_WAVE5
                    // checks count from.
                    currentTickCounter = tickCounter;

                    //spawn wormhole templateA
                    doSpawnWormHoles1();
                    // Every stage ends with a return, so one call moves the state forward at most
                    // one step.
                    return;
                }
            }

            //delay for 1 second 
            if (atnLevelState == ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_PRE_WAVE5_1 && tickCounter == (currentTickCounter + 1))
            {
                // One tick after the transition: the second wormhole appears at (-35, 25) and the
                // first squid boss at (5, -53).
                atnLevelState = ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_PRE_WAVE5_2;
                doSpawnWormHoles2();
                doSpawnSquidLevelBoss1();
                currentTickCounter = tickCounter;
                return;
            }

            // The next tick adds the third wormhole at (35, 25), squid boss two at (-35, 25) on
            // top of the second wormhole, and another copy of wormhole one at (0, -50).
            if (atnLevelState == ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_PRE_WAVE5_2 && tickCounter == (currentTickCounter + 1))
            {
                atnLevelState = ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_PRE_WAVE5_3;
                doSpawnWormHoles3();
                doSpawnSquidLevelBoss2();
                doSpawnWormHoles1();
                currentTickCounter = tickCounter;
                return;
            }

            // The last staged step adds squid boss three at (35, 25) and a second copy of squid
            // boss one at (5, -53), bringing the squid bosses added to activeEnemies to four.
            if (atnLevelState == ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_PRE_WAVE5_3 && tickCounter == (currentTickCounter + 1))
            {
                atnLevelState = ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_WAVE5;
                doSpawnSquidLevelBoss3();
                doSpawnSquidLevelBoss1();
                currentTickCounter = tickCounter;
                // Without this return, the WAVE5 check would run in the same call; the four bosses
                // just added keep its count check false, but the return keeps to the
                // one-step-per-call rule.
                return;
            }


            // Fires once activeEnemies is empty again. The doSpawnWormHoles methods don't add to
            // that list, so only what is in the list decides this stage.
            if ((atnLevelState == ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_WAVE5) & (LevelManagerComponent.activeEnemies.Count ==0) )
            {
                //destroy all the smartSpawners
                List<T2DAnimatedSprite> allEnemyObjects = TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DAnimatedSprite>();
                ObjectTypeComponent objectType = new ObjectTypeComponent();
                // Walks every registered T2DAnimatedSprite. Sprites without an ObjectTypeComponent
                // are skipped, one whose type is named objPlayer is spared, and every other one
                // takes manual damage.
                for (int i = 0; i < allEnemyObjects.Count; i++)
                {
                    objectType = allEnemyObjects.ElementAt(i).Components.FindComponent<ObjectTypeComponent>();
                    if (objectType != null)
                    {
                        if (objectType.pObjectType.Name != "objPlayer")
                        {
                            LevelManagerComponent.DoApplyManualDamage(allEnemyObjects.ElementAt(i), true); 
                        }
                    }
                }

                // WAVE10 is set before the effects are placed and the method returns, so the
                // summary is shown from the next call onward.
                atnLevelState = ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_WAVE10;
                doSpawnFinally();
                return;
            }

            // No code here leaves WAVE10, so showCampaignCompleteSummary is called again on every
            // later call.
            if (atnLevelState == ALL_TOGETHER_NOW_LEVEL_STATE.ATN_LEVEL_WAVE10)
            {
                Game._myGame.showCampaignCompleteSummary();
            }
        }

        #region ATN_BOSS_LEVEL_HELPER_FUNCTIONS
        /// <summary>
        /// Places four beetle bosses symmetrically: two at (20, -70) and (-20, 70), and two at
        /// (-50, 0) and (50, 0), each with its own starting velocity.
        /// </summary>
        private void doSpawnBeetleLevelBoss()
        {
            doSpawnBeetleBoss(new Vector2(20.0f, -70.0f), new Vector2(5.0f, -10));
            doSpawnBeetleBoss(new Vector2(-20.0f, 70.0f), new Vector2(-5.0f, -3));
            doSpawnBeetleBoss(new Vector2(-50.0f, 0), new Vector2(-15.0f, -7));
            doSpawnBeetleBoss(new Vector2(50.0f, 0), new Vector2(5.0f, 12));

        }

        /// <summary>
        /// Builds one beetle boss from level1BossTemplate. Three spawner clones go on LinkPoint1 to
        /// LinkPoint3 and a health bar clone on heathBarLinkPoint. The boss then gets its velocity,
        /// joins activeEnemies and is registered; of these objects, only the boss is passed to
        /// Register here.
        /// </summary>
        private void doSpawnBeetleBoss(Vector2 spawnPosition, Vector2 spawnVelocity)
        {

            var beetleBossTemplate = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject("level1BossTemplate");

            //CLONED OBJECTS
            //boss bee
            T2DSceneObject beetleEnemyObject = beetleBossTemplate.Clone() as T2DSceneObject;

            //beeBoss spawners
            var beeEnemyLeftWing = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>("bossEnemySpawner1").Clone();
            var bee1 = (T2DSceneObject)beeEnemyLeftWing.SpawnTemplate.Clone();

            //beeBoss health bar         
            T2DSceneObject healthBar = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject("enemyhealthBar").Clone();

            // These settings are made on the spawner before it is cloned three times. That spawner
            // itself is never mounted; only its three clones are attached to the boss.
            beeEnemyLeftWing.SpawnEnabled = true;
            beeEnemyLeftWing.IsTemplate = false;
            beeEnemyLeftWing.pMaxTimesToSpawn = 1000;

            //clone the spawners across to allow the smart spawning
            T2DSpawnObject beeEnemyLeftWing2 = (T2DSpawnObject)beeEnemyLeftWing.Clone();
            T2DSpawnObject beeEnemyLeftWing3 = (T2DSpawnObject)beeEnemyLeftWing.Clone();
            T2DSpawnObject beeEnemyRightWing1 = (T2DSpawnObject)beeEnemyLeftWing.Clone();

            //set position
            beetleEnemyObject.Position = spawnPosition;

            //mount the spawners
            beeEnemyLeftWing2.Mount(beetleEnemyObject, "LinkPoint1", true);
            beeEnemyLeftWing3.Mount(beetleEnemyObject, "LinkPoint2", true);
            beeEnemyRightWing1.Mount(beetleEnemyObject, "LinkPoint3", true);
            // The bar is mounted first and then handed to FloatingHealthBarComponent after a cast
            // to T2DStaticSprite. The cast throws if the enemyhealthBar clone isn't a static
            // sprite.
            healthBar.Mount(beetleEnemyObject, "heathBarLinkPoint", true);
            healthBar.TrackMountRotation = false; //healthbar stays orthanganl to the screen

            //give beetle a mounted healthBar for the FloatingHealthBar component
            beetleEnemyObject.Components.FindComponent<FloatingHealthBarComponent>().pMountedHealthBar = (T2DStaticSprite)healthBar;

            //set the velocity for boss fight bee			
            beetleEnemyObject.Physics.Velocity = spawnVelocity;



            //add to activeEnemies and register the object
            LevelManagerComponent.activeEnemies.Add(beetleEnemyObject);
            // Adding the boss to activeEnemies is what holds the WAVE1 stage open until this boss
            // is removed from that list.
            TorqueObjectDatabase.Instance.Register(beetleEnemyObject);
        }

        /// <summary>
        /// Two robot bosses at (50, -70) and (-50, 70), both at rest. Their movement is set through
        /// AI_Level2BossPathFollow: node -1 with lvl2BossPath1Node, and node 2 with
        /// lvl2BossPath2Node.
        /// </summary>
        private void doSpawnRobotLevelBoss()
        {
            doSpawnRobotBoss(new Vector2(50, -70.0f), new Vector2(0, 0), -1, "lvl2BossPath1Node");
            doSpawnRobotBoss(new Vector2(-50, 70), new Vector2(0, 0), 2, "lvl2BossPath2Node");
        }

        /// <summary>
        /// Built the same way as doSpawnBeetleBoss, but from level2BossTemplate and
        /// beeBossEnemySpawner1. It uses five spawner clones and sets a path name and starting
        /// node; TrackMountRotation is left unchanged on the health bar.
        /// </summary>
        private void doSpawnRobotBoss(Vector2 spawnPosition, Vector2 spawnVelocity, int pathNode, string pathName)
        {

            var robotBossTemplate = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject("level2BossTemplate");

            //CLONED OBJECTS
            //boss bee
            T2DSceneObject robotEnemyObject = robotBossTemplate.Clone() as T2DSceneObject;

            //beeBoss spawners
            var beeEnemyLeftWing = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>("beeBossEnemySpawner1").Clone();
            var bee1 = (T2DSceneObject)beeEnemyLeftWing.SpawnTemplate.Clone();

            //beeBoss health bar         
            T2DSceneObject healthBar = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject("enemyhealthBar").Clone();

            beeEnemyLeftWing.SpawnEnabled = true;
            beeEnemyLeftWing.IsTemplate = false;
            beeEnemyLeftWing.pMaxTimesToSpawn = 1000;

            //clone the spawners across to allow the smart spawning
            T2DSpawnObject beeEnemyLeftWing2 = (T2DSpawnObject)beeEnemyLeftWing.Clone();
            // Each clone gets its own 100-wide window between MinSpawnTime and MaxSpawnTime: 10100
            // to 10200, 15200 to 15300, 20300 to 20400, 20500 to 20600 and 30100 to 30200, so no
            // two windows overlap.
            beeEnemyLeftWing2.MaxSpawnTime = 10200;
            beeEnemyLeftWing2.MinSpawnTime = 10100;

            T2DSpawnObject beeEnemyLeftWing3 = (T2DSpawnObject)beeEnemyLeftWing.Clone();
            beeEnemyLeftWing3.MaxSpawnTime = 15300;
            beeEnemyLeftWing3.MinSpawnTime = 15200;

            T2DSpawnObject beeEnemyRightWing1 = (T2DSpawnObject)beeEnemyLeftWing.Clone();
            beeEnemyRightWing1.MaxSpawnTime = 20400;
            beeEnemyRightWing1.MinSpawnTime = 20300;

            T2DSpawnObject beeEnemyRightWing2 = (T2DSpawnObject)beeEnemyLeftWing.Clone();
            beeEnemyRightWing2.MaxSpawnTime = 20600;
            beeEnemyRightWing2.MinSpawnTime = 20500;

            T2DSpawnObject beeEnemyRightWing3 = (T2DSpawnObject)beeEnemyLeftWing.Clone();
            beeEnemyRightWing3.MaxSpawnTime = 30200;
            beeEnemyRightWing3.MinSpawnTime = 30100;

            //set position
            robotEnemyObject.Position = spawnPosition;

            //mount the spawners
            beeEnemyLeftWing2.Mount(robotEnemyObject, "LinkPoint1", true);
            // The five clones go on LinkPoint1 and LinkPoint3 to LinkPoint6 of the robot template.
            beeEnemyLeftWing3.Mount(robotEnemyObject, "LinkPoint3", true);
            beeEnemyRightWing1.Mount(robotEnemyObject, "LinkPoint4", true);
            beeEnemyRightWing2.Mount(robotEnemyObject, "LinkPoint5", true);
            beeEnemyRightWing3.Mount(robotEnemyObject, "LinkPoint6", true);

            healthBar.Mount(robotEnemyObject, "heathBarLinkPoint", true);

            //set the velocity for boss fight bee			
            robotEnemyObject.Physics.Velocity = spawnVelocity;

            // Each assignment looks up the component again; both values land on the same
            // AI_Level2BossPathFollow of this boss.
            robotEnemyObject.Components.FindComponent<AI_Level2BossPathFollow>().pPathName = pathName;
            robotEnemyObject.Components.FindComponent<AI_Level2BossPathFollow>().pCurrentPathNode = pathNode;
           
            //give beetle a mounted healthBar for the FloatingHealthBar component
            robotEnemyObject.Components.FindComponent<FloatingHealthBarComponent>().pMountedHealthBar = (T2DStaticSprite)healthBar;
           
            //add to activeEnemies and register the object
            LevelManagerComponent.activeEnemies.Add(robotEnemyObject);
            // As with the beetles, joining activeEnemies keeps WAVE1 open until this robot leaves
            // the list.
            TorqueObjectDatabase.Instance.Register(robotEnemyObject);
        }

        //wormholes in the squid level
        private void doSpawnWormHoles1()
        {
            //wormhole spawns squid enemies

            T2DSceneObject smartSpawnWormhole1 = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject(SQUID_SPIRAL_SMART_SPAWER_TEMPLATE).Clone();
            // Each call creates a new wormhole, squid spawner and body template, so repeated
            // calls, as in the two uses of this method, share none of these objects.
            T2DSpawnObject squidSpawner = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(SQUID_SPAWNER_TEMPLATE).Clone();
            T2DSceneObject bossSquidBody = (T2DSceneObject)squidSpawner.SpawnTemplate.Clone();

            // SpawnEnabled is left off on the spawner, which is reached only through the
            // SmartSpawnerComponent's pSpawnObject.
            squidSpawner.IsTemplate = false;
            squidSpawner.SpawnEnabled = false;
            squidSpawner.SpawnTemplate = bossSquidBody;

            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = squidSpawner;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;//disabled, so wont spawn

            // A 50 by 50 wormhole at (0, -50), close to where doSpawnSquidLevelBoss1 places its
            // boss at (5, -53).
            smartSpawnWormhole1.Size = new Vector2(50, 50);
            smartSpawnWormhole1.Position = new Vector2(0, -50);

            // MinSpawnTime and MaxSpawnTime are both 100, so they give one value rather than a
            // range; pMaxTimesToSpawn is set to -1.
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = 100f;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = 100f;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = -1;

            // The component stays inactive while it is set up and is switched on only after
            // pTickPauseBeforeRegister of 2 and pSpawnDuration of 5 are in place.
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = 2f;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = 5f;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

            // The spawner is registered before the wormhole whose component refers to it.
            TorqueObjectDatabase.Instance.Register(squidSpawner);
            TorqueObjectDatabase.Instance.Register(smartSpawnWormhole1);
        }


        /// <summary>
        /// Same setup as doSpawnWormHoles1, differing only in the position (-35, 25), the spot
        /// where doSpawnSquidLevelBoss2 places its boss.
        /// </summary>
        private void doSpawnWormHoles2()
        {
            T2DSceneObject smartSpawnWormhole1 = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject(SQUID_SPIRAL_SMART_SPAWER_TEMPLATE).Clone();
            T2DSpawnObject squidSpawner = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(SQUID_SPAWNER_TEMPLATE).Clone();
            T2DSceneObject bossSquidBody = (T2DSceneObject)squidSpawner.SpawnTemplate.Clone();

            squidSpawner.IsTemplate = false;
            squidSpawner.SpawnEnabled = false;
            squidSpawner.SpawnTemplate = bossSquidBody;

            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = squidSpawner;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;//disabled, so wont spawn

            smartSpawnWormhole1.Size = new Vector2(50, 50);
            smartSpawnWormhole1.Position = new Vector2(-35, 25);

            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = 100;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = 100;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = -1;


            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = 2;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = 5;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

            TorqueObjectDatabase.Instance.Register(squidSpawner);
            TorqueObjectDatabase.Instance.Register(smartSpawnWormhole1);
        }


        /// <summary>
        /// Mirror of doSpawnWormHoles2 at (35, 25), the spot where doSpawnSquidLevelBoss3 places
        /// its boss.
        /// </summary>
        private void doSpawnWormHoles3()
        {
            T2DSceneObject smartSpawnWormhole1 = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject(SQUID_SPIRAL_SMART_SPAWER_TEMPLATE).Clone();
            T2DSpawnObject squidSpawner = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(SQUID_SPAWNER_TEMPLATE).Clone();
            T2DSceneObject bossSquidBody = (T2DSceneObject)squidSpawner.SpawnTemplate.Clone();

            squidSpawner.IsTemplate = false;
            squidSpawner.SpawnEnabled = false;
            squidSpawner.SpawnTemplate = bossSquidBody;

            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = squidSpawner;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;//disabled, so wont spawn

            smartSpawnWormhole1.Size = new Vector2(50, 50);
            smartSpawnWormhole1.Position = new Vector2(35, 25);

            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = 100;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = 100;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = -1;


            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = 2;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = 5;
            smartSpawnWormhole1.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

            TorqueObjectDatabase.Instance.Register(squidSpawner);
            TorqueObjectDatabase.Instance.Register(smartSpawnWormhole1);
        }

        //top x3 squid boss spawners
        private void doSpawnSquidLevelBoss1()
        {
            // This variable holds a registered clone, not the template itself.
            T2DSceneObject squidBoss = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("level3BossTemplate").Clone();
            T2DSceneObject healthBar = TorqueObjectDatabase.Instance.FindObject("enemyhealthBar").Clone() as T2DSceneObject;

            // Boss one keeps the spiral settings of the template, while bosses two and three
            // override them.
            squidBoss.Position = new Vector2(5, -53);

            healthBar.Mount(squidBoss, "heathBarLinkPoint", true);
            healthBar.TrackMountRotation = false; //healthbar stays orthanganl to the screen

            //give squid a mounted healthBar for the FloatingHealthBar component
            squidBoss.Components.FindComponent<FloatingHealthBarComponent>().pMountedHealthBar = (T2DStaticSprite)healthBar;
            // Health is set to 50 after cloning, the same value used for all three squid boss
            // methods.
            squidBoss.Components.FindComponent<DestructableObjectComponent>().pCurrentHealth = 50;

            //add to activeEnemies and register the object
            LevelManagerComponent.activeEnemies.Add(squidBoss);
            // Being in activeEnemies, each squid boss holds the WAVE5 stage open until it leaves
            // that list.
            TorqueObjectDatabase.Instance.Register(squidBoss);
        }

        /// <summary>
        /// Like boss one but placed at (-35, 25), turning clockwise with pAngleRotatePerTick of
        /// -0.25.
        /// </summary>
        private void doSpawnSquidLevelBoss2()
        {
            T2DSceneObject squidBoss = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("level3BossTemplate").Clone();
            T2DSceneObject healthBar = TorqueObjectDatabase.Instance.FindObject("enemyhealthBar").Clone() as T2DSceneObject;

            squidBoss.Components.FindComponent<AI_SpiralFollowComponent>().pRotateClockwise = true;
            squidBoss.Components.FindComponent<AI_SpiralFollowComponent>().pAngleRotatePerTick = -0.25f;
            squidBoss.Position = new Vector2(-35, 25);

            healthBar.Mount(squidBoss, "heathBarLinkPoint", true);
            healthBar.TrackMountRotation = false; //healthbar stays orthanganl to the screen

            //give squid a mounted healthBar for the FloatingHealthBar component
            squidBoss.Components.FindComponent<FloatingHealthBarComponent>().pMountedHealthBar = (T2DStaticSprite)healthBar;
            squidBoss.Components.FindComponent<DestructableObjectComponent>().pCurrentHealth = 50;

            //add to activeEnemies and register the object
            LevelManagerComponent.activeEnemies.Add(squidBoss);
            TorqueObjectDatabase.Instance.Register(squidBoss);
        }

        /// <summary>
        /// Mirror of boss two at (35, 25) with the same clockwise spiral and -0.25 per tick.
        /// </summary>
        private void doSpawnSquidLevelBoss3()
        {
            T2DSceneObject squidBoss = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("level3BossTemplate").Clone();
            T2DSceneObject healthBar = TorqueObjectDatabase.Instance.FindObject("enemyhealthBar").Clone() as T2DSceneObject;

            squidBoss.Components.FindComponent<AI_SpiralFollowComponent>().pRotateClockwise = true;
            squidBoss.Components.FindComponent<AI_SpiralFollowComponent>().pAngleRotatePerTick = -0.25f;
            squidBoss.Position = new Vector2(35, 25);

            healthBar.Mount(squidBoss, "heathBarLinkPoint", true);
            healthBar.TrackMountRotation = false; //healthbar stays orthanganl to the screen

            //give squid a mounted healthBar for the FloatingHealthBar component
            squidBoss.Components.FindComponent<FloatingHealthBarComponent>().pMountedHealthBar = (T2DStaticSprite)healthBar;
            squidBoss.Components.FindComponent<DestructableObjectComponent>().pCurrentHealth = 50;

            //add to activeEnemies and register the object
            LevelManagerComponent.activeEnemies.Add(squidBoss);
            TorqueObjectDatabase.Instance.Register(squidBoss);
        }

        /// <summary>
        /// Places four particle effects in a cross around the origin, 10 units out: (0, -10), (10,
        /// 0), (-10, 0) and (0, 10). They are registered but not added to activeEnemies.
        /// </summary>
        private void doSpawnFinally()
        {
            // Each effect is a clone of a named template, so the template itself stays in the
            // database unchanged.
            T2DParticleEffect beetleBossFinalExplosion1 = (T2DParticleEffect)TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("beetleBossExplosionParticleEffectTemplate").Clone();
            beetleBossFinalExplosion1.Position = new Vector2(0f, -10f);
            TorqueObjectDatabase.Instance.Register(beetleBossFinalExplosion1);

            T2DParticleEffect robotBossFinalExplosion1 = (T2DParticleEffect)TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("robotBossExplosionParticleEffectTemplate").Clone();
            robotBossFinalExplosion1.Position = new Vector2(10, 0);
            TorqueObjectDatabase.Instance.Register(robotBossFinalExplosion1);

            T2DParticleEffect squidBossFinalExplosion1 = (T2DParticleEffect)TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("squidBossExplotionParticles").Clone();
            squidBossFinalExplosion1.Position = new Vector2(-10, 0);
            TorqueObjectDatabase.Instance.Register(squidBossFinalExplosion1);

            //beetle boss up top
            T2DParticleEffect beetleBossFinalExplosion3 = (T2DParticleEffect)TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("bossBeeDestroyedEffect").Clone();
            // The bossBeeDestroyedEffect clone sits above the origin, opposite the first beetle
            // explosion at (0, -10).
            beetleBossFinalExplosion3.Position = new Vector2(0f, 10f);
            TorqueObjectDatabase.Instance.Register(beetleBossFinalExplosion3);
        }

        #endregion

    }
}
