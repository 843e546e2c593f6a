/*
 * Runs the bee level as a script driven by a tick counter. Fixed tick values trigger music and
 * title events, a one-time setup, a series of enemy waves and finally a boss. Setup loads paired
 * X/Y curves from content and builds two swarm owner objects, each holding an array of up to 30
 * hidden bee clones. Most waves clone a queen, mount a spawner clone and the current swarm owner
 * onto her, give her a curve path and register her; other waves lay out grids of minion clones.
 * After tick 72 the level waits for LevelManagerComponent.activeEnemies to empty, then moves to
 * the campaign bonus level or ends the game, and setup at tick 2 must precede the first two waves
 * because they read the fields it fills.
 */
using System;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using StarterGame2D;
using Microsoft.Xna.Framework.Graphics;

namespace StarterGame2D.WaveDefinitions
{
    /// <summary>
    /// Holds the schedule and spawn settings for the bee level. An instance keeps the loaded
    /// curves, swarm objects and boss reference between calls, so the same instance must receive
    /// every tick of doRunBeeLevel.
    /// </summary>
    class BeeLevelWaveDefinitions
    {
        #region Dynamic Curves
        //LEVEL 4 CURVE DEFINITION ASSEGNMENTS
        static string LEVEL_4_CURVE_X_1 = "CurveX1-1";
        /// <summary>
        /// Each X/Y pair of strings is an asset name that doInitActiveCurveDefs appends to
        /// "data\curves\". An X curve and its Y partner are always assigned together to one queen's
        /// curve-follow component.
        /// </summary>
        static string LEVEL_4_CURVE_Y_1 = "CurveY1-1";

        static string LEVEL_4_CURVE_X_2 = "CurveX1-2";
        static string LEVEL_4_CURVE_Y_2 = "CurveY1-2";

        static string LEVEL_4_CURVE_X_5 = "CurveX1-5";
        static string LEVEL_4_CURVE_Y_5 = "CurveY1-5";

        static string LEVEL_4_CURVE_X_6 = "CurveX1-6";
        static string LEVEL_4_CURVE_Y_6 = "CurveY1-6";

        /// <summary>
        /// Unlike the other pairs, these names use a "Curves" prefix. They must match the content
        /// asset names exactly, because the content manager throws when an asset cannot be found
        /// during level setup.
        /// </summary>
        static string LEVEL_4_CURVE_X_9 = "CurvesX1-9";
        static string LEVEL_4_CURVE_Y_9 = "CurvesY1-9";
        #endregion

        #region Template Names
        /// <summary>
        /// Names looked up in TorqueObjectDatabase. Every use in this class clones the object it
        /// finds, so these templates themselves are never registered by this class.
        /// </summary>
        static string BEE_SWARM_OWNER_TEMPLATE = "swarmTemplate"; //bee owner used for spawning
        static string BEE_TEMPLATE = "enemySwarmBeeTemplate"; //swarm bee template
        private static string KAMAKZI_SPAWNER_TEMPLATE = "beeBossEnemySpawner1"; //example kamakzi spawner
        static string QUEEN_BEE_TEMPLATE = "queenBeeTemplate";  
        static string BEE_MINION_TEMPLATE = "bossBeeMinionTemplate"; 
        #endregion
        #region Enum States
        /// <summary>
        /// Coarse progress marker read by the completion check, with values 0 to 3 in declaration
        /// order. WAVE1 is set at tick 1 or on the boss-test pass, WAVE10 is set when the boss
        /// spawns at tick 72, and COMPLETE is set once no active enemies remain.
        /// </summary>
        public enum BEE_LEVEL_STATE
        {
            BEE_LEVEL_WAVE1 = 0,
            LEVEL4_WAVE5,
            BEE_LEVEL_WAVE10,
            BEE_LEVEL_COMPLETE
        }
        #endregion
        #region Core Level Logic

        #region Beginning
        /// <summary>
        /// Drives the level from the tick counter supplied by the caller. Each switch case fires on
        /// one exact tick value, so a tick that is skipped or passed twice skips or repeats its
        /// wave. With skipToBoss and testingBossFirstPass both true, the waves are bypassed and the
        /// boss spawns once; with skipToBoss true and the first-pass flag cleared, only the
        /// completion check below runs.
        /// </summary>
        public void doRunBeeLevel(int tickCounter)
        {
            // Test path: sets the music and title as tick 1 would, then spawns the boss directly
            // without calling doInitBeeLevel. It clears testingBossFirstPass, so later calls do
            // not spawn the boss again.
            if (skipToBoss == true && testingBossFirstPass == true)
            {

                BackGroundMusicSoundController.CURRENT_BACKGROUND_MUSIC_STATE = BackGroundMusicSoundController.BACKGROUND_MUSIC_STATE.PLAY_BEE_LEVEL_MUSIC;
                BackGroundMusicSoundController.DoSwitchBackGroundMusicState();
                TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_BEES);
                beeLevelState = BEE_LEVEL_STATE.BEE_LEVEL_WAVE1;
                doSpawnBeeBoss();
                testingBossFirstPass = false;
            }
            else if (skipToBoss == false)
            {
                // Tick schedule: wave 1 runs at tick 2, wave 2 at 10 and wave 3 at 17, continuing
                // up to the boss at 72. Ticks between the listed values do nothing inside the
                // switch.
                switch (tickCounter)
                {
                    case 1:
                        // Tick 1 only switches the music, posts the level title and sets the
                        // state. No objects are created until tick 2.
                        BackGroundMusicSoundController.CURRENT_BACKGROUND_MUSIC_STATE = BackGroundMusicSoundController.BACKGROUND_MUSIC_STATE.PLAY_BEE_LEVEL_MUSIC;
                        BackGroundMusicSoundController.DoSwitchBackGroundMusicState();
                        TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_BEES);
                        beeLevelState = BEE_LEVEL_STATE.BEE_LEVEL_WAVE1;
                        break;
                    case 2:
                        // Setup must run before doSpawnBeeLevelWave1 on the same tick. Wave 1
                        // reads swarmSceneObj1 and the first curve pair, and on a first run those
                        // fields are still null until doInitBeeLevel fills them.
                        doInitBeeLevel();
                        // The same status event carries the loading-hide string here, after setup
                        // has finished its content loads.
                        TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.GUI_LEVEL_LOADING_HIDE_EVENT_STRING);
                        doSpawnBeeLevelWave1();
                        break;
                    case 10:
                        doSpawnBeeLevelWave2();
                        break;
                    case 17:
                        doSpawnBeeLevelWave3();
                        break;
                    case 22:
                        doSpawnBeeLevelWave4();
                        break;
                    case 28:
                        doSpawnBeeLevelWave5();
                        break;
                    case 34:
                        doSpawnBeeLevelWave6();
                        break;

                    case 41:
                        doSpawnBeeLevelWave7();
                        break;
                    case 45:
                        doSpawnBeeLevelWave8();
                        break;
                    case 51:
                        doSpawnBeeLevelWave9();
                        break;
                    case 57:
                        doSpawnBeeLevelWave10();
                        break;
                    case 60:
                        doSpawnBeeLevelWave11();
                        break;
                    case 64:
                        doSpawnBeeLevelWave12();
                        break;
                    case 66:
                        doSpawnBeeLevelWave13();
                        break;
                    // Tick 68 runs waves 12 and 13 again in one call. That registers 2 × 96
                    // minions from wave 12 plus 2 × 20 from wave 13, so 232 clones in a single
                    // tick.
                    case 68:
                        doSpawnBeeLevelWave12();
                        doSpawnBeeLevelWave13();
                        break;
                    // Boss tick. doCleanUp first marks the current swarm owners and the bee
                    // template clone for deletion and swaps in placeholders. The boss is then
                    // spawned and the state set to WAVE10, which is the state the post-72 check
                    // starts from.
                    case 72:
                        doCleanUp();
                        // Forces a collection after the swarm references have been replaced and
                        // before the boss is cloned.
                        GC.Collect();
                        doSpawnBeeBoss();
                        beeLevelState = BEE_LEVEL_STATE.BEE_LEVEL_WAVE10;
                        break;


                }
            }
            // Completion takes two ticks. The first tick after 72 that finds activeEnemies empty
            // only sets COMPLETE and collects; a later tick that still finds the list empty runs
            // the exit. If an enemy is added between those ticks, the state stays COMPLETE and the
            // exit waits until the list is empty again.
            if (tickCounter > 72)
            {
                // The boss is the only object this class adds to activeEnemies, so this condition
                // holds once the boss has been removed, along with anything other code added.
                if (LevelManagerComponent.activeEnemies.Count == 0 && beeLevelState != BEE_LEVEL_STATE.BEE_LEVEL_COMPLETE)
                {
                    beeLevelState = BEE_LEVEL_STATE.BEE_LEVEL_COMPLETE;
                    GC.Collect();
                }
                else if (beeLevelState == BEE_LEVEL_STATE.BEE_LEVEL_COMPLETE && LevelManagerComponent.activeEnemies.Count == 0)
                {
                    //deactivate the bee states
                    if (LevelManagerComponent.isCampaignMode == true)
                    {
                        // Campaign exit. It switches the manager to the bonus level, clears this
                        // level's swarm objects and shows the statistics summary. It then posts
                        // the next title and resets the tick counter to 0 with the first-pass flag
                        // set, so tick-driven code starts counting again from zero.
                        LevelManagerComponent.LevelManagerState = LevelManagerComponent.LEVELMANAGER_STATE.CAMPAIGN_BONUS_LEVEL;
                        // On the normal path, the swarm fields now hold the placeholders left by
                        // the tick-72 cleanup, so the IsRegistered checks run on objects rather
                        // than null references.
                        doCleanUp();
                        Game._myGame.showLevelStatisticsSummary();
                        TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_ATN);
                        LevelManagerComponent.DoResetTickCounter(0);
                        LevelManagerComponent.isLevelTickFirstPass = true;
                    }
                    else
                    {
                        // Outside campaign mode, clearing the level ends the game instead of
                        // moving on.
                        Game.GameState.doGameOver();
                    }

                }
            }
        }
        /// <summary>
        /// Runs once, at tick 2. It loads all the curves and then builds both swarm owners. Each
        /// owner builder replaces swarmingBeeTemplate, so afterwards that field holds the clone
        /// made for owner 2.
        /// </summary>
        private void doInitBeeLevel()
        {
            doInitActiveCurveDefs();
            doInitSwarmOwner1();
            doInitSwarmOwner2();
        }
        /// <summary>
        /// Loads ten curves through the game's content manager. The XNA content manager caches
        /// loaded assets by name, so repeated loads of the same name return the cached Curve
        /// objects.
        /// </summary>
        private void doInitActiveCurveDefs()
        {
            curveX4_1 = Game._myGame.Content.Load<Curve>("data\\curves\\" + LEVEL_4_CURVE_X_1);
            curveY4_1 = Game._myGame.Content.Load<Curve>("data\\curves\\" + LEVEL_4_CURVE_Y_1);

            curveX4_2 = Game._myGame.Content.Load<Curve>("data\\curves\\" + LEVEL_4_CURVE_X_2);
            curveY4_2 = Game._myGame.Content.Load<Curve>("data\\curves\\" + LEVEL_4_CURVE_Y_2);

            curveX4_5 = Game._myGame.Content.Load<Curve>("data\\curves\\" + LEVEL_4_CURVE_X_5);
            curveY4_5 = Game._myGame.Content.Load<Curve>("data\\curves\\" + LEVEL_4_CURVE_Y_5);

            curveX4_6 = Game._myGame.Content.Load<Curve>("data\\curves\\" + LEVEL_4_CURVE_X_6);
            curveY4_6 = Game._myGame.Content.Load<Curve>("data\\curves\\" + LEVEL_4_CURVE_Y_6);

            curveX4_9 = Game._myGame.Content.Load<Curve>("data\\curves\\" + LEVEL_4_CURVE_X_9);
            curveY4_9 = Game._myGame.Content.Load<Curve>("data\\curves\\" + LEVEL_4_CURVE_Y_9);
        }
        /// <summary>
        /// Builds swarm owner 1. It clones the owner template, clones the bee template once, then
        /// clones that copy 30 times, once per array slot. A bee clone is kept only if it has an
        /// ObjectTypeComponent, is not named "objPlayer" and is not the active player; any other
        /// slot stays null. Kept bees are hidden, parked at (200, 200) and registered.
        /// </summary>
        private void doInitSwarmOwner1()
        {
            swarmSceneObj1 = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_SWARM_OWNER_TEMPLATE).Clone() as T2DSceneObject;
            swarmArray1 = new T2DSceneObject[30];
            swarmingBeeTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject curSwarmObj;
                        for (int i = 0; i < swarmArray1.Length; i++)
                        {
                            curSwarmObj = swarmingBeeTemplate.Clone() as T2DSceneObject;
                            ObjectTypeComponent curTypeCmp = curSwarmObj.Components.FindComponent<ObjectTypeComponent>();
                            if (curTypeCmp != null && curTypeCmp.pObjectInstanceName != "objPlayer"
                            && !curSwarmObj.Equals(Game.GameState.pActivePlayer))
                            {
                                curSwarmObj.Visible = false;
                                curSwarmObj.Position = new Vector2(DEFAULT_POSITION, DEFAULT_POSITION);
                                swarmArray1[i] = curSwarmObj;
                                TorqueObjectDatabase.Instance.Register(swarmArray1[i]);
                            }
            
                        }
            // The whole array, null slots included, is assigned after the loop. Calling this
            // method again builds a new owner and array and overwrites swarmSceneObj1 and
            // swarmArray1, while any earlier owner stays mounted on the queen that holds it.
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pSwarmArray = swarmArray1;
        }
        /// <summary>
        /// Builds swarm owner 2 the same way, writing swarmSceneObj2, swarmArray2 and again
        /// swarmingBeeTemplate. Its loop count is read from swarmArray1.Length, so owner 1 must
        /// already exist when this runs, as it does in doInitBeeLevel.
        /// </summary>
        private void doInitSwarmOwner2()
        {
            swarmSceneObj2 = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_SWARM_OWNER_TEMPLATE).Clone() as T2DSceneObject;
            swarmArray2 = new T2DSceneObject[30];
            swarmingBeeTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject curSwarmObj;
            for (int i = 0; i < swarmArray1.Length; i++)
            {
                curSwarmObj = swarmingBeeTemplate.Clone() as T2DSceneObject;
                ObjectTypeComponent curTypeCmp = curSwarmObj.Components.FindComponent<ObjectTypeComponent>();
                if (curTypeCmp != null && curTypeCmp.pObjectInstanceName != "objPlayer"
                && !curSwarmObj.Equals(Game.GameState.pActivePlayer))
                {
                    curSwarmObj.Visible = false;
                    curSwarmObj.Position = new Vector2(DEFAULT_POSITION, DEFAULT_POSITION);
                    swarmArray2[i] = curSwarmObj;
                    TorqueObjectDatabase.Instance.Register(swarmArray2[i]);
                }

            }
            // Owner 2's swarming component receives swarmArray2. The queen waves that use owner 2
            // read this array through the owner.
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pSwarmArray = swarmArray2;
        }
        #endregion
        #region Clean Up Related
        /// <summary>
        /// Cleans up and removes the Objects created 
        /// at the beginning of the level
        /// </summary>
        private void doCleanUp()
        {
            // Each object is marked for deletion only when it reports IsRegistered. The three
            // checks are independent, so a missing registration on one does not affect the others.
            if (swarmSceneObj1.IsRegistered)
            {
                swarmSceneObj1.MarkForDelete = true;
            }
            if (swarmSceneObj2.IsRegistered)
            {
                swarmSceneObj2.MarkForDelete = true;
            }
            if (swarmingBeeTemplate.IsRegistered)
            {
                swarmingBeeTemplate.MarkForDelete = true;
            }
            GC.Collect();
            // Resetting after marking leaves the fields pointing at new, empty objects. A later
            // doCleanUp call, such as the one on campaign completion, then has non-null objects to
            // test.
            doResetDataStructures();
        }
        /// <summary>
        /// Replaces the swarm data structures with empty ones
        /// for the level reset
        /// </summary>
        private void doResetDataStructures()
        {
            // The placeholder arrays have length 1, so they are non-null but hold no bees.
            swarmSceneObj1 = new T2DSceneObject();
            swarmSceneObj2 = new T2DSceneObject();
            swarmingBeeTemplate = new T2DSceneObject();
            swarmArray1 = new T2DSceneObject[1];
            swarmArray2 = new T2DSceneObject[1];
        }
        #endregion
        #region Wave Definitions

        /// <summary>
        /// Wave 1, at tick 2: clones a queen and a spawner, and reuses swarm owner 1 as built by
        /// doInitBeeLevel rather than rebuilding it. The queen starts at (-42, 10) on curve pair 1
        /// with no reflect flags set.
        /// </summary>
        private void doSpawnBeeLevelWave1()
        {
            T2DSceneObject queenBee_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(QUEEN_BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject bossSpawner_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(KAMAKZI_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;
            // The spawner clone stops being a template. The casts to T2DSpawnObject assume the
            // spawner object is of that type, and they throw InvalidCastException otherwise.
            bossSpawner_T2D.IsTemplate = false;
            ((T2DSpawnObject)bossSpawner_T2D).pMaxTimesToSpawn = 15;
            ((T2DSpawnObject)bossSpawner_T2D).MaxSpawnTime = 2010;
            ((T2DSpawnObject)bossSpawner_T2D).MinSpawnTime = 2000;
            // The spawner is mounted at "LinkPoint1" and the swarm owner at "LinkPoint2" on the
            // queen. The spawner settings above allow up to 15 spawns with a spawn time range of
            // 2000 to 2010.
            bossSpawner_T2D.Mount(queenBee_T2D, "LinkPoint1", true);
            swarmSceneObj1.Mount(queenBee_T2D, "LinkPoint2", true);

            // Swarming settings: stray radius 10, reverse distance 50 and maximum speed 100. Waves
            // 8 and 10 widen the stray radius to 15, and every other queen wave uses these values.
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pIsActive = true;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pAutoRegisterForTickCallBack = true;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxDistToStrayFromCenter = 10;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pReverseDirectionDistance = 50;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxSpeed = 100;

            queenBee_T2D.Position = new Vector2(-42, 10);
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX4_1;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY4_1;


            // The queen is registered last, after every component setting, so she enters the
            // database already configured. She is the only object registered here.
            TorqueObjectDatabase.Instance.Register(queenBee_T2D);
        }
        /// <summary>
        /// Wave 2, at tick 10: uses swarm owner 2 as built at setup. The queen starts at (42, -10),
        /// which is wave 1's start point negated, on the same curve pair with both reflect flags
        /// set. Owner 2 is also moved to that start point.
        /// </summary>
        private void doSpawnBeeLevelWave2()
        {
            T2DSceneObject queenBee_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(QUEEN_BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject bossSpawner_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(KAMAKZI_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;
            bossSpawner_T2D.IsTemplate = false;
            ((T2DSpawnObject)bossSpawner_T2D).pMaxTimesToSpawn = 15;
            ((T2DSpawnObject)bossSpawner_T2D).MaxSpawnTime = 2010;
            ((T2DSpawnObject)bossSpawner_T2D).MinSpawnTime = 2000;
            bossSpawner_T2D.Mount(queenBee_T2D, "LinkPoint1", true);
            swarmSceneObj2.Mount(queenBee_T2D, "LinkPoint2", true);
            swarmSceneObj2.Position = new Vector2(42, -10);

            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pIsActive = true;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pAutoRegisterForTickCallBack = true;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxDistToStrayFromCenter = 10;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pReverseDirectionDistance = 50;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxSpeed = 100;

            queenBee_T2D.Position = new Vector2(42, -10);
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX4_1;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = true;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY4_1;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectYCurveValues = true;


            TorqueObjectDatabase.Instance.Register(queenBee_T2D);
        }
        /// <summary>
        /// Wave 3, at tick 17: rebuilds swarm owner 1 first. This gives the new queen a fresh owner
        /// and bee array, while wave 1's owner stays mounted on wave 1's queen. The queen starts at
        /// (-35, 10) on curve pair 2 with no reflection.
        /// </summary>
        private void doSpawnBeeLevelWave3()
        {
            doInitSwarmOwner1();
            T2DSceneObject queenBee_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(QUEEN_BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject bossSpawner_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(KAMAKZI_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;
            bossSpawner_T2D.IsTemplate = false;
            ((T2DSpawnObject)bossSpawner_T2D).pMaxTimesToSpawn = 15;
            ((T2DSpawnObject)bossSpawner_T2D).MaxSpawnTime = 2010;
            ((T2DSpawnObject)bossSpawner_T2D).MinSpawnTime = 2000;
            bossSpawner_T2D.Mount(queenBee_T2D, "LinkPoint1", true);
            swarmSceneObj1.Mount(queenBee_T2D, "LinkPoint2", true);

            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pIsActive = true;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pAutoRegisterForTickCallBack = true;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxDistToStrayFromCenter = 10;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pReverseDirectionDistance = 50;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxSpeed = 100;

            queenBee_T2D.Position = new Vector2(-35, 10);
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX4_2;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY4_2;


            TorqueObjectDatabase.Instance.Register(queenBee_T2D);
        }
        /// <summary>
        /// Wave 4, at tick 22: rebuilds swarm owner 2. Both the owner and the queen are placed at
        /// (50, -20), and the queen uses curve pair 2 with both reflect flags set.
        /// </summary>
        private void doSpawnBeeLevelWave4()
        {
            doInitSwarmOwner2();
            T2DSceneObject queenBee_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(QUEEN_BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject bossSpawner_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(KAMAKZI_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;
            bossSpawner_T2D.IsTemplate = false;
            ((T2DSpawnObject)bossSpawner_T2D).pMaxTimesToSpawn = 15;
            ((T2DSpawnObject)bossSpawner_T2D).MaxSpawnTime = 2010;
            ((T2DSpawnObject)bossSpawner_T2D).MinSpawnTime = 2000;
            bossSpawner_T2D.Mount(queenBee_T2D, "LinkPoint1", true);
            swarmSceneObj2.Mount(queenBee_T2D, "LinkPoint2", true);
            swarmSceneObj2.Position = new Vector2(50, -20);

            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pIsActive = true;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pAutoRegisterForTickCallBack = true;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxDistToStrayFromCenter = 10;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pReverseDirectionDistance = 50;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxSpeed = 100;

            queenBee_T2D.Position = new Vector2(50, -20);
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX4_2;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = true;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY4_2;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectYCurveValues = true;

            TorqueObjectDatabase.Instance.Register(queenBee_T2D);
        }
        /// <summary>
        /// Wave 5, at tick 28: rebuilds owner 1. The queen starts at (-45, -30) on curve pair 5,
        /// with X reflection on and Y reflection off.
        /// </summary>
        private void doSpawnBeeLevelWave5()
        {
            doInitSwarmOwner1();
            T2DSceneObject queenBee_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(QUEEN_BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject bossSpawner_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(KAMAKZI_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;
            bossSpawner_T2D.IsTemplate = false;
            ((T2DSpawnObject)bossSpawner_T2D).pMaxTimesToSpawn = 15;
            ((T2DSpawnObject)bossSpawner_T2D).MaxSpawnTime = 2010;
            ((T2DSpawnObject)bossSpawner_T2D).MinSpawnTime = 2000;
            bossSpawner_T2D.Mount(queenBee_T2D, "LinkPoint1", true);
            swarmSceneObj1.Mount(queenBee_T2D, "LinkPoint2", true);

            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pIsActive = true;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pAutoRegisterForTickCallBack = true;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxDistToStrayFromCenter = 10;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pReverseDirectionDistance = 50;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxSpeed = 100;

            queenBee_T2D.Position = new Vector2(-45, -30);
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX4_5;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY4_5;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = true;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectYCurveValues = false;

            TorqueObjectDatabase.Instance.Register(queenBee_T2D);
        }
        /// <summary>
        /// Wave 6, at tick 34: rebuilds owner 2 and places it and the queen at (42, 30). The queen
        /// uses curve pair 5 with the reflect flags swapped relative to wave 5.
        /// </summary>
        private void doSpawnBeeLevelWave6()
        {
            doInitSwarmOwner2();
            T2DSceneObject queenBee_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(QUEEN_BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject bossSpawner_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(KAMAKZI_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;
            bossSpawner_T2D.IsTemplate = false;
            ((T2DSpawnObject)bossSpawner_T2D).pMaxTimesToSpawn = 15;
            ((T2DSpawnObject)bossSpawner_T2D).MaxSpawnTime = 2010;
            ((T2DSpawnObject)bossSpawner_T2D).MinSpawnTime = 2000;
            bossSpawner_T2D.Mount(queenBee_T2D, "LinkPoint1", true);
            swarmSceneObj2.Mount(queenBee_T2D, "LinkPoint2", true);
            swarmSceneObj2.Position = new Vector2(42, 30);

            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pIsActive = true;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pAutoRegisterForTickCallBack = true;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxDistToStrayFromCenter = 10;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pReverseDirectionDistance = 50;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxSpeed = 100;

            queenBee_T2D.Position = new Vector2(42, 30);
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX4_5;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY4_5;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = false;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectYCurveValues = true;


            TorqueObjectDatabase.Instance.Register(queenBee_T2D);
        }
        /// <summary>
        /// Wave 7, at tick 41: clones the minion template once and activates mark-and-attack on
        /// that copy. The copy is then passed as the pattern that doSpawnEnemiesManually clones,
        /// and the copy itself is not registered.
        /// </summary>
        private void doSpawnBeeLevelWave7()
        {

            T2DSceneObject tempMinion = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_MINION_TEMPLATE).Clone()
            as T2DSceneObject; //clone copy we need to change system values based off level number
            tempMinion.Components.FindComponent<AI_MarkAndAttack>().pIsActive = true;
            // Each call lays out a 2 × 16 grid, which is 32 minions. This one uses x = -30 and -36
            // with y running from 42 down to -48 in steps of 6; the second call uses x = 36 and
            // 30, giving 64 minions in all.
            doSpawnEnemiesManually(2, 16, tempMinion, -30, 6, 42, 6);
                    doSpawnEnemiesManually(2, 16, tempMinion, 36, 6, 42, 6);
        }
        /// <summary>
        /// Wave 8, at tick 45: rebuilds owner 1. The queen starts at (-25, -50) on curve pair 6
        /// with Y reflection only, and the stray radius is 15.
        /// </summary>
        private void doSpawnBeeLevelWave8()
        {
            doInitSwarmOwner1();
            T2DSceneObject queenBee_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(QUEEN_BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject bossSpawner_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(KAMAKZI_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;
            bossSpawner_T2D.IsTemplate = false;
            ((T2DSpawnObject)bossSpawner_T2D).pMaxTimesToSpawn = 15;
            ((T2DSpawnObject)bossSpawner_T2D).MaxSpawnTime = 2010;
            ((T2DSpawnObject)bossSpawner_T2D).MinSpawnTime = 2000;
            bossSpawner_T2D.Mount(queenBee_T2D, "LinkPoint1", true);
            swarmSceneObj1.Mount(queenBee_T2D, "LinkPoint2", true);

            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pIsActive = true;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pAutoRegisterForTickCallBack = true;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxDistToStrayFromCenter = 15;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pReverseDirectionDistance = 50;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxSpeed = 100;

            queenBee_T2D.Position = new Vector2(-25, -50);
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX4_6;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY4_6;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = false;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectYCurveValues = true;

            TorqueObjectDatabase.Instance.Register(queenBee_T2D);
        }
        /// <summary>
        /// Wave 9, at tick 51: rebuilds owner 2. The queen starts at (25, 50), wave 8's start point
        /// negated, on curve pair 6 with X reflection only. Unlike waves 2, 4 and 6, owner 2's
        /// position is not set here.
        /// </summary>
        private void doSpawnBeeLevelWave9()
        {
            doInitSwarmOwner2();
            T2DSceneObject queenBee_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(QUEEN_BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject bossSpawner_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(KAMAKZI_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;
            bossSpawner_T2D.IsTemplate = false;
            ((T2DSpawnObject)bossSpawner_T2D).pMaxTimesToSpawn = 15;
            ((T2DSpawnObject)bossSpawner_T2D).MaxSpawnTime = 2010;
            ((T2DSpawnObject)bossSpawner_T2D).MinSpawnTime = 2000;
            bossSpawner_T2D.Mount(queenBee_T2D, "LinkPoint1", true);
            swarmSceneObj2.Mount(queenBee_T2D, "LinkPoint2", true);

            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pIsActive = true;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pAutoRegisterForTickCallBack = true;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxDistToStrayFromCenter = 10;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pReverseDirectionDistance = 50;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxSpeed = 100;

            queenBee_T2D.Position = new Vector2(25, 50);
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX4_6;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY4_6;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = true;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectYCurveValues = false;

            TorqueObjectDatabase.Instance.Register(queenBee_T2D);
        }
        /// <summary>
        /// Wave 10, at tick 57: rebuilds owner 1. The queen starts at (30, -60) on curve pair 9
        /// with both reflect flags off, and the stray radius is 15.
        /// </summary>
        private void doSpawnBeeLevelWave10()
        {
            doInitSwarmOwner1();
            T2DSceneObject queenBee_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(QUEEN_BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject bossSpawner_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(KAMAKZI_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;
            bossSpawner_T2D.IsTemplate = false;
            ((T2DSpawnObject)bossSpawner_T2D).pMaxTimesToSpawn = 15;
            ((T2DSpawnObject)bossSpawner_T2D).MaxSpawnTime = 2010;
            ((T2DSpawnObject)bossSpawner_T2D).MinSpawnTime = 2000;
            bossSpawner_T2D.Mount(queenBee_T2D, "LinkPoint1", true);
            swarmSceneObj1.Mount(queenBee_T2D, "LinkPoint2", true);

            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pIsActive = true;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pAutoRegisterForTickCallBack = true;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxDistToStrayFromCenter = 15;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pReverseDirectionDistance = 50;
            swarmSceneObj1.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxSpeed = 100;

            queenBee_T2D.Position = new Vector2(30, -60);
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX4_9;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY4_9;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = false;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectYCurveValues = false;

            TorqueObjectDatabase.Instance.Register(queenBee_T2D);
        }
        /// <summary>
        /// Wave 11, at tick 60: rebuilds owner 2. The queen starts at (-30, -60), wave 10's x
        /// negated with the same y, on curve pair 9 with X reflection only.
        /// </summary>
        private void doSpawnBeeLevelWave11()
        {
            doInitSwarmOwner2();
            T2DSceneObject queenBee_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(QUEEN_BEE_TEMPLATE).Clone() as T2DSceneObject;
            T2DSceneObject bossSpawner_T2D = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(KAMAKZI_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;
            bossSpawner_T2D.IsTemplate = false;
            ((T2DSpawnObject)bossSpawner_T2D).pMaxTimesToSpawn = 15;
            ((T2DSpawnObject)bossSpawner_T2D).MaxSpawnTime = 2010;
            ((T2DSpawnObject)bossSpawner_T2D).MinSpawnTime = 2000;
            bossSpawner_T2D.Mount(queenBee_T2D, "LinkPoint1", true);
            swarmSceneObj2.Mount(queenBee_T2D, "LinkPoint2", true);

            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pIsActive = true;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pAutoRegisterForTickCallBack = true;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxDistToStrayFromCenter = 10;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pReverseDirectionDistance = 50;
            swarmSceneObj2.Components.FindComponent<AI_SwarmingBehaviorComponent>().pMaxSpeed = 100;

            queenBee_T2D.Position = new Vector2(-30, -60);
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX4_9;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY4_9;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = true;
            queenBee_T2D.Components.FindComponent<AI_CurveFollowComponent>().pReflectYCurveValues = false;

            TorqueObjectDatabase.Instance.Register(queenBee_T2D);
        }

        /// <summary>
        /// Wave 12, at ticks 64 and 68, lays out two 6 × 16 grids with rows from y 42 down to -48.
        /// The first grid's x runs from -30 to -60 and the second from 60 to 30, giving 96 minions
        /// per grid and 192 per call.
        /// </summary>
        private void doSpawnBeeLevelWave12()
        {

            T2DSceneObject tempMinion = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_MINION_TEMPLATE).Clone()  as T2DSceneObject; //clone copy we need to change system values based off level number
            tempMinion.Components.FindComponent<AI_MarkAndAttack>().pIsActive = true;
            doSpawnEnemiesManually(6, 16, tempMinion, -30, 6, 42, 6);
            doSpawnEnemiesManually(6, 16, tempMinion, 60, 6, 42, 6);

        }
        /// <summary>
        /// Wave 13, at ticks 66 and 68, lays out two 10 × 2 grids with x running from 28 down to
        /// -26. The first grid's rows sit at y 55 and 49 and the second's at -50 and -56, giving 20
        /// minions per grid and 40 per call.
        /// </summary>
        private void doSpawnBeeLevelWave13()
        {
            T2DSceneObject tempMinion = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_MINION_TEMPLATE).Clone() as T2DSceneObject; //clone copy we need to change system values based off level number
            tempMinion.Components.FindComponent<AI_MarkAndAttack>().pIsActive = true;
            doSpawnEnemiesManually(10, 2, tempMinion, 28, 6, 55, 6);
            doSpawnEnemiesManually(10, 2, tempMinion, 28, 6, -50, 6);

        }

        private void doSpawnBeeBoss()
        {
            // Clones the boss, sets its animation duration to 3 and attaches the shared
            // frame-change handler. The boss starts at (0, 160) on node 0 of the "beeBossPathNode"
            // path.
            bossBodyContainer2 = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("enemyBeeBoss").Clone() as T2DSceneObject;
            ((T2DAnimatedSprite)bossBodyContainer2).AnimationData.AnimationDuration = 3;
            ((T2DAnimatedSprite)bossBodyContainer2).OnFrameChange = CollisionSwapingAnimation.pDoFrameChange;
            bossBodyContainer2.Position = new Vector2(0, 160);
            bossBodyContainer2.Components.FindComponent<AI_Level2BossPathFollow>().pPathName = "beeBossPathNode";
            bossBodyContainer2.Components.FindComponent<AI_Level2BossPathFollow>().pCurrentPathNode = 0;

            // A cloned health bar is mounted at "HealthBarLinkPoint" and handed to the boss's
            // floating health bar component. The cast to T2DStaticSprite assumes the health bar
            // object is of that type.
            T2DSceneObject mountedBossHealthBar = ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject("enemyhealthBar"))
                .Clone() as T2DSceneObject;
        
            mountedBossHealthBar.Mount(bossBodyContainer2, "HealthBarLinkPoint", true);
            bossBodyContainer2.Components.FindComponent<FloatingHealthBarComponent>().pMountedHealthBar = (T2DStaticSprite)mountedBossHealthBar;

            // The boss is added to activeEnemies before it is registered. This is the only add in
            // this file, so the completion check in doRunBeeLevel waits on the boss.
            LevelManagerComponent.activeEnemies.Add(bossBodyContainer2);
            TorqueObjectDatabase.Instance.Register(bossBodyContainer2);



        }
        /// <summary>
        /// Registers xNumEnemies × yNumEnemies clones of the template in a grid that grows toward
        /// smaller coordinates, with slot (i, j) at (X - i·XOffset, Y - j·YOffset). For (2, 16, t,
        /// -30, 6, 42, 6), slot i = 1, j = 15 lands at (-36, -48). Counts of zero or less register
        /// nothing, and the clones are not added to activeEnemies here.
        /// </summary>
        protected void doSpawnEnemiesManually(int xNumEnemies, int yNumEnemies, T2DSceneObject enemeyTemplate, float spawnPositionX, float spawnPositionXOffset, float spawnPositionY, float spawnPositionYOffset)
        {
            T2DSceneObject spawnedEnemy;
            for (int i = 0; i < xNumEnemies; i++)
            {
                for (int j = 0; j < yNumEnemies; j++)
                {
                    spawnedEnemy = enemeyTemplate.Clone() as T2DSceneObject;
                    spawnedEnemy.Position = new Vector2(spawnPositionX - (i * spawnPositionXOffset), spawnPositionY - (j * spawnPositionYOffset));
                    TorqueObjectDatabase.Instance.Register(spawnedEnemy);
                }

            }
        }

        /// <summary>
        /// This is our official referenced object that we are doing Damage calculations against
        /// </summary>
        private T2DSceneObject bossBodyContainer2 = new T2DSceneObject();
        #endregion

        #endregion
        /// <summary>
        /// Public so other code can read the level's progress. Within this class, only
        /// doRunBeeLevel writes it.
        /// </summary>
        public BEE_LEVEL_STATE beeLevelState;

        #region Curves
        #region Level 4 Curve Definitions
        /// <summary>
        /// Filled by doInitActiveCurveDefs at tick 2 and read by the queen waves. Each pair is used
        /// by two consecutive queen waves with different reflect flags; for example, pair 5 has X
        /// reflection in wave 5 and Y reflection in wave 6.
        /// </summary>
        private Curve curveX4_1;
        private Curve curveY4_1;

        private Curve curveX4_2;
        private Curve curveY4_2;

        private Curve curveX4_5;
        private Curve curveY4_5;

        private Curve curveX4_6;
        private Curve curveY4_6;

        private Curve curveX4_9;
        private Curve curveY4_9;
       
        #endregion

        #endregion

        #region Swarm References
        /// <summary>
        /// The current swarm owners and their bee arrays. Each rebuild overwrites them, so only the
        /// newest owner of each kind is reachable from here, and doCleanUp acts on those alone.
        /// </summary>
        private T2DSceneObject swarmSceneObj1;
        private T2DSceneObject swarmSceneObj2;
        /// <summary>
        /// Intermediate clone of the bee template that every per-slot bee is cloned from. Each
        /// owner rebuild overwrites it.
        /// </summary>
        private T2DSceneObject swarmingBeeTemplate;
        private T2DSceneObject[] swarmArray1;
        private T2DSceneObject[] swarmArray2;
        #endregion
        #region const values
        /// <summary>
        /// Parking coordinate for hidden swarm bees, used for both x and y, so bees sit at (200,
        /// 200).
        /// </summary>
        private const float DEFAULT_POSITION = 200.0f;
        #endregion
        #region Test variables
        /// <summary>
        /// Test switches set from outside this class. doRunBeeLevel uses the pair to choose between
        /// the scripted waves, a one-time boss spawn, or only the completion check.
        /// </summary>
        public bool skipToBoss;
        public bool testingBossFirstPass;
        #endregion
    }
}
