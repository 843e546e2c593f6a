using System;
using System.Collections.Generic;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Platform;
using GarageGames.Torque.Util;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Materials;

namespace StarterGame2D.WaveDefinitions
{
    /// <summary>
    /// Drives one squid level from the level tick counter: waves at fixed ticks, the boss at tick
    /// 136, then the stats screen and the move to the robot level or game over. Both spawners are
    /// reused across waves, so spiral settings set on a template carry over to later waves unless
    /// they are overwritten.
    /// </summary>
    class SquidLevelWaveDefinitions
    {
        /// <summary>
        /// LEVEL3_WAVE5 is set at tick 20 and SQUID_LEVEL_WAVE10 marks the boss stage. Only
        /// SQUID_LEVEL_COMPLETE is tested, and it unlocks the end-of-level branch.
        /// </summary>
        public enum SQUILD_LEVEL_STATE
        {
            SQUID_LEVEL_WAVE1,
            LEVEL3_WAVE5,
            SQUID_LEVEL_WAVE10,
            SQUID_LEVEL_COMPLETE,
        };

        //USED TO INSTANTIATE SPAWNER THAT WILL INSPAWN SQUIDS
        static string SQUID_SPAWNER_TEMPLATE = "squidSpawnerTemplate";

        //USED TO INSTANTIATE SPAWNER THAT WILL INSPAWN SQUID WITH SPIRAL TO PLAYER
        static string SQUID_SPIRAL_SMART_SPAWER_TEMPLATE = "squidSpiralSmartSpawnerTemplate";

        /// <summary>
        /// These are working copies cloned from the database templates, so template changes never
        /// touch the shared originals. doCleanUp replaces them with fresh empty objects.
        /// </summary>
        private T2DSceneObject smartSpawner1, smartSpawner2;
        private T2DSpawnObject squidSpawner1, squidSpawner2;
        private T2DSceneObject squidTemplate1, squidTemplate2;

        /// <summary>
        /// These point into the cloned squid templates. Setting a field here changes every squid
        /// spawned afterwards from that spawner, not the squids already in play.
        /// </summary>
        private AI_SpiralFollowComponent squidTemplate1SpiralFollowComponentRef, squidTemplate2SpiralFollowComponentRef;


        //level state information
        public SQUILD_LEVEL_STATE squidLevelState = SQUILD_LEVEL_STATE.SQUID_LEVEL_WAVE1;
        
        //test boss level
        private bool skipToBoss = false;

        //used for boss testing
        private bool testingBossFirstPass = false;
        /// <summary>
        /// Once true, this stops the skipToBoss half of the completion check from repeating after
        /// the level is complete.
        /// </summary>
        private bool bossTestEnd = false;
        /// <summary>
        /// This flag gives one extra pass between completion and the next level: the first pass
        /// sets it and returns, and the following pass moves on.
        /// </summary>
        private bool reviewedLevelStats = false;



        /// <summary>
        /// This is called with the level tick counter. Each wave case fires only on its exact tick,
        /// so if a tick is skipped that wave never spawns.
        /// </summary>
        public void doRunSquidLevel(int tickCounter)
        {
            

            //used for boss testing - skip first part of level and go directly to boss
            if (skipToBoss == true && testingBossFirstPass == true)
            {
                //place players at default locations
                TorqueEventManager.Instance.MgrTriggerEvent(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_SQUID);

                //play music associated with squid level
                BackGroundMusicSoundController.CURRENT_BACKGROUND_MUSIC_STATE = BackGroundMusicSoundController.BACKGROUND_MUSIC_STATE.PLAY_SQUID_LEVEL_MUSIC;
                // The music state must be set before the switch call, which acts on
                // CURRENT_BACKGROUND_MUSIC_STATE.
                BackGroundMusicSoundController.DoSwitchBackGroundMusicState();

                //do level initialization like spawns positions for squid enemies for boss test
                doInitSquidLevel();
                squidLevelState = SQUILD_LEVEL_STATE.SQUID_LEVEL_WAVE1;

                //jump to the begin of boss stage test

                squidLevelState = SQUILD_LEVEL_STATE.SQUID_LEVEL_WAVE10;
                // The spawners were just made by doInitSquidLevel and are torn down straight away,
                // so only the boss is spawned in this path.
                doCleanUp();

                GC.Collect();

                //squid level boss test first pass
                squidLevelState = SQUILD_LEVEL_STATE.SQUID_LEVEL_WAVE10;
                doSpawnSquidLevelBoss();

                // Clearing this makes the boss-test setup run only once.
                testingBossFirstPass = false;

                //hide loading message
                TorqueEventManager.Instance.MgrTriggerEvent(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.GUI_LEVEL_LOADING_HIDE_EVENT_STRING);

            }
            else if (skipToBoss == false)
            {
                //perform level

                switch (tickCounter)
                {

                    // Tick 1 builds both spawners. Every later wave dereferences them, so this
                    // case has to come first.
                    case 1:
                        BackGroundMusicSoundController.CURRENT_BACKGROUND_MUSIC_STATE = BackGroundMusicSoundController.BACKGROUND_MUSIC_STATE.PLAY_SQUID_LEVEL_MUSIC;
                        BackGroundMusicSoundController.DoSwitchBackGroundMusicState();
                        doInitSquidLevel();
                        squidLevelState = SQUILD_LEVEL_STATE.SQUID_LEVEL_WAVE1;

                        //hide loading message
                        TorqueEventManager.Instance.MgrTriggerEvent(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.GUI_LEVEL_LOADING_HIDE_EVENT_STRING);

                        break;
                    case 2:
                        doSpawnSquidLevelWave1();
                        break;
                    case 3: 
                        GC.Collect();
                        doSpawnSquidLevelWave2();
                        break;
                    case 10:
                        GC.Collect();
                        doSpawnSquidLevelWave3();
                        break;
                    case 15:
                        GC.Collect();
                        doSpawnSquidLevelWave4();
                        break;
                    case 20:
                        GC.Collect();
                        squidLevelState = SQUILD_LEVEL_STATE.LEVEL3_WAVE5;
                        doSpawnSquidLevelWave5();
                        break;
                    case 35:
                        GC.Collect();
                        doSpawnSquidLevelWave6();
                        break;
                    case 36:
                        GC.Collect();
                        doSpawnSquidLevelWave7();
                        break;
                    case 65:
                        GC.Collect();
                        doSpawnSquidLevelWave8();
                        break;
                    case 79:
                        GC.Collect();
                        doSpawnSquidLevelWave9();
                        break;
                    case 100:
                        GC.Collect();
                        doSpawnSquidLevelWave10();
                        break;
                    case 106:
                        GC.Collect();
                        doSpawnSquidLevelWave11();
                        break;
                    case 134:
                        GC.Collect();
                        doSpawnSquidLevelWave12();
                        break;
                    // The spawners are removed before the boss appears. After this,
                    // smartSpawner1/2 are blank objects, so any wave on a later tick would act on
                    // them.
                    case 136:

                        doCleanUp();
                        GC.Collect();

                        //squid level boss state
                        squidLevelState = SQUILD_LEVEL_STATE.SQUID_LEVEL_WAVE10;
                        doSpawnSquidLevelBoss();

                        break;
                    default:

                        break;
                }
            }
            // Completion is checked only after tick 137, one tick after the boss spawns, so the
            // empty enemy list before the boss cannot end the level. Once the state is COMPLETE,
            // control falls to the else branch.
            if ((skipToBoss == true && bossTestEnd == false) || ((tickCounter > 137) && (squidLevelState != SQUILD_LEVEL_STATE.SQUID_LEVEL_COMPLETE)))
            {
                // activeEnemies holds the boss among its entries, so this goes true only after the
                // boss is gone.
                if (LevelManagerComponent.activeEnemies.Count == 0)
                {

                    //player destroyed all of the enemies 

                    //apply damage to all remaining non-player sprites
                    List<T2DAnimatedSprite> anmSprites = TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DAnimatedSprite>();
                    ObjectTypeComponent otc = new ObjectTypeComponent();

                    for (int i = 0; i < anmSprites.Count; i++)
                    {
                        otc = anmSprites.ElementAt(i).Components.FindComponent<ObjectTypeComponent>();

                        // Sprites without an ObjectTypeComponent are skipped, never damaged.
                        if (otc != null)
                        {
                            if (otc.pObjectType.Name != "objPlayer")
                            {
                                LevelManagerComponent.DoApplyManualDamage(anmSprites.ElementAt(i), true); //boss kill complete damage
                            }
                        }
                    }

                    squidLevelState = SQUILD_LEVEL_STATE.SQUID_LEVEL_COMPLETE;

                    //used for testing to stop level from spawning enemies after scuccessful round is complete
                    bossTestEnd = true;
                    // This is reset so the else branch makes its one-pass stats stop before
                    // advancing.
                    reviewedLevelStats = false;

                }

            }
            else
            {
                // The first pass after completion only marks the stats as reviewed and returns.
                // The level advances on the pass after.
                if (!reviewedLevelStats && squidLevelState == SQUILD_LEVEL_STATE.SQUID_LEVEL_COMPLETE)
                {
                    //activate gui stats screen
                    reviewedLevelStats = true;
                    return;
                }

                if (reviewedLevelStats && squidLevelState == SQUILD_LEVEL_STATE.SQUID_LEVEL_COMPLETE)
                {
                    //start next level or terminate the game
                    if (LevelManagerComponent.isCampaignMode)
                    {
                        // The next level's state must be set before the tick counter resets, so
                        // tick 1 runs the robot level and not this one again.
                        LevelManagerComponent.LevelManagerState = LevelManagerComponent.LEVELMANAGER_STATE.ROBOT_LEVEL;

                        //activate summary screen
                        Game._myGame.showLevelStatisticsSummary();

                        //emit event to display the robot level loop -> place at top right
                        TorqueEventManager.Instance.MgrTriggerEvent(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_ROBOTS);

                        //reset level manager states and counters manu
                        LevelManagerComponent.DoResetTickCounter(0);
                        // This makes the level manager treat the next tick as the first pass of
                        // the new level.
                        LevelManagerComponent.isLevelTickFirstPass = true;
                        GC.Collect();

                    }
                    else
                    {
                        //game over
                        Game.GameState.doGameOver();

                    }

                    return; //squid level completed

                } //if

            } //else

        }


        /// <summary>
        /// Both spawners must exist before any doSpawnSquidLevelWave call, since every wave
        /// dereferences them.
        /// </summary>
        private void doInitSquidLevel()
        {
            //used to declare a targeting enemies 
            doInitSpawner1();
            doInitSpawner2();

        }

        /// <summary>
        /// This clones the smart spawner, the spawn object and its squid template, then wires the
        /// clones together. Spawning stays off until doUpdateSpawner activates it.
        /// </summary>
        private void doInitSpawner1()
        {
            smartSpawner1 = TorqueObjectDatabase.Instance.FindObject(SQUID_SPIRAL_SMART_SPAWER_TEMPLATE).Clone() as T2DSceneObject;

            //allocate my working copies of spawner and enemy thats will be spawned
            squidSpawner1 = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(SQUID_SPAWNER_TEMPLATE).Clone();

            // The squid template is cloned too, so the spiral changes made by the waves touch only
            // this spawner's squids.
            squidTemplate1 = (T2DSceneObject)squidSpawner1.SpawnTemplate.Clone();
            squidTemplate1SpiralFollowComponentRef = squidTemplate1.Components.FindComponent<AI_SpiralFollowComponent>();

            // The cloned spawner has to be a non-template object so it can spawn.
            squidSpawner1.IsTemplate = false;

            //turn off timer -> dont want it active until explicitly changed by command or combinatoiral tree traversal
            squidSpawner1.SpawnEnabled = false;

            //link enemy object ref with the spawner object -> note we are working with copies all thats left to do is activate it
            squidSpawner1.SpawnTemplate = squidTemplate1;

            //set level spawner enemy that will be used to follow spiral function depending on the state of wave1 - 
            smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = squidSpawner1;


            //turn off by default
            smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;

            //register game objects within torque object database
            TorqueObjectDatabase.Instance.Register(squidSpawner1);
            TorqueObjectDatabase.Instance.Register(smartSpawner1);


        }

        /// <summary>
        /// This mirrors doInitSpawner1 for spawner 2, with its own template so each spawner keeps
        /// separate spiral settings.
        /// </summary>
        private void doInitSpawner2()
        {
            smartSpawner2 = TorqueObjectDatabase.Instance.FindObject(SQUID_SPIRAL_SMART_SPAWER_TEMPLATE).Clone() as T2DSceneObject;

            //allocate my working copies of spawner and enemy thats will be spawned
            squidSpawner2 = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(SQUID_SPAWNER_TEMPLATE).Clone();
                
            squidTemplate2 = (T2DSceneObject)squidSpawner2.SpawnTemplate.Clone();
            squidTemplate2SpiralFollowComponentRef = squidTemplate2.Components.FindComponent<AI_SpiralFollowComponent>();

            squidSpawner2.IsTemplate = false;


            //turn off timer -> dont want it active until explicitly changed by command or combinatoiral tree traversal
            squidSpawner2.SpawnEnabled = false;

            //link enemy object ref with the spawner object -> note we are working with copies all thats left to do is activate it
            squidSpawner2.SpawnTemplate = squidTemplate2;

            //set level spawner enemy that will be used to follow spiral function depending on the state of wave1 - 
            smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = squidSpawner2;

            //turn off by default
            smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;

            //register game objects within torque object database
            TorqueObjectDatabase.Instance.Register(squidSpawner2);
            TorqueObjectDatabase.Instance.Register(smartSpawner2);
        }
        /// <summary>
        /// This marks each registered clone for deletion, then replaces the fields with blank
        /// objects. Only the templates are null-checked, so the spawner fields must be non-null
        /// here, which holds once doInitSquidLevel has run.
        /// </summary>
        private void doCleanUp()
        {

            if (smartSpawner1.IsRegistered)
            {
                smartSpawner1.MarkForDelete = true;
            }

            if (squidSpawner1.IsRegistered)
            {
                squidSpawner1.MarkForDelete = true;
            }

            if (squidTemplate1 != null && squidTemplate1.IsRegistered)
            {
                squidTemplate1.MarkForDelete = true;
            }

            if (smartSpawner2.IsRegistered)
            {
                smartSpawner2.MarkForDelete = true;
            }

            if (squidSpawner2.IsRegistered)
            {
                squidSpawner2.MarkForDelete = true;
            }

            if (squidTemplate2 != null && squidTemplate2.IsRegistered)
            {
                squidTemplate2.MarkForDelete = true;
            }

            GC.Collect();

            doResetDataStructures();
        }

        /// <summary>
        /// After this, the fields hold unregistered blanks. Settings written to them, such as the
        /// spiral refs, reach no live object.
        /// </summary>
        private void doResetDataStructures()
        {
            //deallocate dynamic objects for reuse
            smartSpawner1 = new T2DSceneObject();
            smartSpawner2 = new T2DSceneObject();
            squidSpawner1 = new T2DSpawnObject();
            squidSpawner2 = new T2DSpawnObject();
            squidTemplate1 = new T2DSceneObject();
            squidTemplate2 = new T2DSceneObject();
            squidTemplate1SpiralFollowComponentRef = new AI_SpiralFollowComponent();
            squidTemplate2SpiralFollowComponentRef = new AI_SpiralFollowComponent();
        }
        /// <summary>
        /// spawnerNumber must be 1 or 2; any other value does nothing. Each call overwrites every
        /// setting and reactivates the spawner, so one spawner runs one wave at a time.
        /// </summary>
        private void doUpdateSpawner(int spawnerNumber, Vector2 spawnerPosition, float minSpawnTime, float maxSpawnTime, int maxEnemiesToSpawn, float tickWaitBeforeEnable, float spawnDuration)
        {


            switch (spawnerNumber)
            {               
                case 1:

                    //set the spawn position
                    smartSpawner1.Position = spawnerPosition;

                    //set the spawn min
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = minSpawnTime;

                    //set the spawn max
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = maxSpawnTime;

                    //set number enemies to spawn
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = maxEnemiesToSpawn;

                    //set the tick wait before the spawn is activated -> normally 5
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = tickWaitBeforeEnable;

                    //set the spawn duration
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = spawnDuration;
                    //activate
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

                    break;
                case 2:

                    //set the spawn position
                    smartSpawner2.Position = spawnerPosition;

                    //set the spawn min
                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = minSpawnTime;

                    //set the spawn max
                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = maxSpawnTime;

                    //set number enemies to spawn
                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = maxEnemiesToSpawn;

                    //set the tick wait before the spawn is activated -> normally 5
                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = tickWaitBeforeEnable;

                    //set the spawn duration
                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = spawnDuration;

                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

                    break;
                default:

                    break;

            }
        }

        private void doSpawnSquidLevelWave1()
        {
            // With maxEnemiesToSpawn at 0, whether anything spawns depends on how pMaxTimesToSpawn
            // treats 0.
            doUpdateSpawner(1, new Vector2(0, -50), 100.0f, 100.0f, 0, 5.0f, 1.0f);
        }

        private void doSpawnSquidLevelWave2()
        {
            doUpdateSpawner(2, new Vector2(-30, -20), 150.0f, 150.0f, 5, 5.0f, 1.0f);
        }

        private void doSpawnSquidLevelWave3()
        {
            // Spiral settings must be written before activation so the newly spawned squids pick
            // them up.
            squidTemplate1SpiralFollowComponentRef.pRotateClockwise = false;
            doUpdateSpawner(1, new Vector2(25, 45), 150.0f, 150.0f, 5, 2.0f, 5.0f);
        }

        private void doSpawnSquidLevelWave4()
        {
            doUpdateSpawner(2, new Vector2(25, -45), 150.0f, 150.0f, 5, 2.0f, 5.0f);
        }

        /// <summary>
        /// Only spawner 1's template changes here. Spawner 2 keeps whatever its template had.
        /// </summary>
        private void doSpawnSquidLevelWave5()
        {
            squidTemplate1SpiralFollowComponentRef.pIsArchSpiral = true;
            squidTemplate1SpiralFollowComponentRef.pRotateClockwise = false;
            squidTemplate1SpiralFollowComponentRef.pRadius = .5f;
            squidTemplate1SpiralFollowComponentRef.pRadiusScaler = .25f;
            squidTemplate1SpiralFollowComponentRef.pFollowByPosition = true;

            doUpdateSpawner(1, new Vector2(0, 0), 150.0f, 150.0f, 10, 2.0f, 5.0f);
        }

        private void doSpawnSquidLevelWave6()
        {
            // pIsEquiSpiral stays true on template 2 for the rest of the level, since no later
            // wave resets it.
            squidTemplate2SpiralFollowComponentRef.pRotateClockwise = true;
            squidTemplate2SpiralFollowComponentRef.pIsEquiSpiral = true;
            squidTemplate2SpiralFollowComponentRef.pExponentScaler = .05f;

            doUpdateSpawner(2, new Vector2(0, -45), 250.0f, 250.0f, 15, 2.0f, 5.0f);

        }


        private void doSpawnSquidLevelWave7()
        {
            // pIsArchSpiral is left true from wave 5, so both flags are set for this wave.
            squidTemplate1SpiralFollowComponentRef.pIsEquiSpiral = true;
            squidTemplate1SpiralFollowComponentRef.pExponentScaler = .05f;
            squidTemplate1SpiralFollowComponentRef.pRotateClockwise = false;

            doUpdateSpawner(1, new Vector2(0, 45), 250.0f, 250.0f, 20, 2.0f, 5.0f);
        }

        private void doSpawnSquidLevelWave8()
        {
            squidTemplate1SpiralFollowComponentRef.pRotateClockwise = true;
            // This clears the equiangular flag left on by wave 7 so the arch spiral settings
            // apply.
            squidTemplate1SpiralFollowComponentRef.pIsEquiSpiral = false;
            squidTemplate1SpiralFollowComponentRef.pIsArchSpiral = true;
            squidTemplate1SpiralFollowComponentRef.pRadius = .5f;
            squidTemplate1SpiralFollowComponentRef.pRadiusScaler = .15f;
            squidTemplate1SpiralFollowComponentRef.pFollowByPosition = true;

            doUpdateSpawner(1, new Vector2(25, -20), 250.0f, 250.0f, 20, 2.0f, 5.0f);
        }

        private void doSpawnSquidLevelWave9()
        {
            squidTemplate1SpiralFollowComponentRef.pRotateClockwise = true;
            squidTemplate1SpiralFollowComponentRef.pIsArchSpiral = true;
            squidTemplate1SpiralFollowComponentRef.pRadius = .5f;
            squidTemplate1SpiralFollowComponentRef.pRadiusScaler = .15f;
            squidTemplate1SpiralFollowComponentRef.pFollowByPosition = true;
            // This overrides the true set above, so wave 9 rotates counter-clockwise.
            squidTemplate1SpiralFollowComponentRef.pRotateClockwise = false;

            doUpdateSpawner(1, new Vector2(-35, 0), 250.0f, 250.0f, 25, 2.0f, 5.0f);
        }

        private void doSpawnSquidLevelWave10()
        {
            squidTemplate1SpiralFollowComponentRef.pIsArchSpiral = true;
            squidTemplate1SpiralFollowComponentRef.pRadius = .5f;
            squidTemplate1SpiralFollowComponentRef.pRadiusScaler = .15f;
            squidTemplate1SpiralFollowComponentRef.pFollowByPosition = true;
            squidTemplate1SpiralFollowComponentRef.pRotateClockwise = true;


            doUpdateSpawner(1, new Vector2(-35, -56), 250.0f, 250.0f, 25, 2.0f, 5.0f);
        }

        /// <summary>
        /// The spawn duration is 10 here against 5 in the earlier waves. Arch settings carry over
        /// from wave 10.
        /// </summary>
        private void doSpawnSquidLevelWave11() //spawn duration has been doubled to 10
        {
            squidTemplate1SpiralFollowComponentRef.pIsEquiSpiral = true;
            squidTemplate1SpiralFollowComponentRef.pRotateClockwise = true;


            doUpdateSpawner(1, new Vector2(-30, 50), 100.0f, 100.0f, 50, 2.0f, 10.0f);
        }

        private void doSpawnSquidLevelWave12()
        {
            // The spawner size changes only for this final wave and is discarded with the spawner
            // at tick 136.
            smartSpawner1.Size = new Vector2(50.0f, 50.0f);
            // Here -1 is passed as the spawn count, which the other waves never use.
            doUpdateSpawner(1, new Vector2(0, -50), 100.0f, 100.0f, -1, 2.0f, 5.0f);
        }

        private void doSpawnSquidLevelBoss()
        {
            //level is nearing its end -> add boss object
            T2DSceneObject finalBoss = (T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("level3BossTemplate").Clone();

            T2DSceneObject bossHealthBar = TorqueObjectDatabase.Instance.FindObject("enemyhealthBar").Clone() as T2DSceneObject;
            // The boss is placed at (5, -53).
            finalBoss.Position = new Vector2(5, -53); //bottom center offset so that all parts of boss are visible

            //set boss health bar
            bossHealthBar.Mount(finalBoss, "heathBarLinkPoint", true);
            bossHealthBar.TrackMountRotation = false;
            finalBoss.Components.FindComponent<FloatingHealthBarComponent>().pMountedHealthBar = (T2DStaticSprite)bossHealthBar;

            //add final boss to collection
            LevelManagerComponent.activeEnemies.Add(finalBoss);
            TorqueObjectDatabase.Instance.Register(finalBoss);


        }


    }
}
