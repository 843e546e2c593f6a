/*
 * Runs the beetle level from a tick count that the caller passes in. doRunBeetleLevel is the only
 * public entry. Using beetleLevelState and exact tick values, it sets up and switches on eight
 * reusable spawner slots for ten scripted waves. It then spawns seven boss composites and watches
 * LevelManagerComponent.activeEnemies to decide when the level ends. Each slot is a smart spawner,
 * a beetle spawner, the beetle template that spawner uses, and that template's
 * AI_CurveFollowComponent. doInitLevel1 creates all four together, and doUpdateSpawner changes
 * them for each wave. Slots and curves must exist before any wave method runs.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

using GarageGames.Torque.Core;
using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.GUI;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.XNA;

namespace StarterGame2D.WaveDefinitions
{
    /// <summary>
    /// Keeps all level state in instance fields, so one instance has to be kept and called on every
    /// tick. The curve and slot fields are shared by every wave method. Each wave therefore
    /// overwrites whatever the previous wave left on the same slots, unless it sets a value again
    /// explicitly.
    /// </summary>
    class BeetleLevelWaveDefinitions
    {
        /// <summary>
        /// These are the object-database names that every doInitSpawnerN call looks up. Each call
        /// clones the object it finds, and this class only changes the clones, never the objects
        /// returned by the lookup.
        /// </summary>
        private static string BEETLE_SPAWNER_TEMPLATE = "beetleSpawnerTemplate";
        private static string BEETLE_SMART_SPAWNER_TEMPLATE = "beetleSmartSpawnerTemplate";

        /// <summary>
        /// These are the curve asset names that doInitActiveCurveDefs loads from data/curves. Each
        /// must match a content asset name exactly, because Content.Load throws when it cannot find
        /// the asset. Several curves are shared between waves, so changing one asset changes every
        /// wave that uses it.
        /// </summary>
        private static string LEVEL_1_CURVE_X_1 = "CurveX1-1";
        private static string LEVEL_1_CURVE_Y_1 = "CurveY1-1";
        private static string LEVEL_1_CURVE_X_2 = "CurveX1-2";
        private static string LEVEL_1_CURVE_Y_2 = "CurveY1-2";
        private static string LEVEL_1_CURVE_X_5 = "CurveX1-5";
        private static string LEVEL_1_CURVE_Y_5 = "CurveY1-5";
        private static string LEVEL_1_CURVE_X_6 = "CurveX1-6";
        private static string LEVEL_1_CURVE_Y_6 = "CurveY1-6";
        private static string LEVEL_1_CURVE_X_SIN7 = "CurveXSin7";
        private static string LEVEL_1_CURVE_X_COS7 = "CurveXCos7";
        private static string LEVEL_1_CURVE_Y7 = "CurveY7";
        private static string LEVEL_1_CURVE_X_8 = "CurveX1-8";
        private static string LEVEL_1_CURVE_Y_8 = "CurveY1-8";
        /// <summary>
        /// Unlike its neighbours, this name begins with "Curves". It is passed to Content.Load
        /// exactly as written.
        /// </summary>
        private static string LEVEL_1_CURVE_X_9 = "CurvesX1-9";
        private static string LEVEL_1_CURVE_Y_9 = "CurvesY1-9";
        private static string LEVEL_1_CURVE_X_10 = "CurveX1-10";
        private static string LEVEL_1_CURVE_Y_10 = "CurveY1-10";
        private static string LEVEL_1_CURVE_X_10_1 = "CurveX1-10-1";
        private static string LEVEL_1_CURVE_Y_10_1 = "CurveY1-10-1";

        /// <summary>
        /// This cap is passed as maxEnemiesToSpawn and written to pMaxTimesToSpawn on the beetle
        /// spawner. Most wave setups use 50. Waves 8 and 9 pass the literal 75 on every slot, and
        /// wave 7 passes it on two slots.
        /// </summary>
        private static readonly int MAX_ENEMIES_TO_SPAWN_50 = 50;
        private static readonly int MAX_ENEMIES_TO_SPAWN_25 = 25;
        /// <summary>
        /// This is the base that every tickWaitBeforeEnable offset is added to. Staggered slots add
        /// 0.5, 1 or 1.5 to it, so with a zero base the waits come out as exactly 0, 0.5, 1 and
        /// 1.5. Changing this value shifts every staggered wait by the same amount.
        /// </summary>
        private static readonly float TIME_BEFORE_TICK_ENABLE_ZERO = 0;
        /// <summary>
        /// Minimum and maximum are both 200, so the spawn time handed to each spawner has no
        /// spread. Staggered slots add 5 or 10 to both values. Three slots on one side therefore
        /// get 200, 205 and 210, for example slots 1, 2 and 3 in waves 1 to 4.
        /// </summary>
        private static readonly float MIN_SPAWN_TIME = 200;
        private static readonly float MAX_SPAWN_TIME = 200;
        /// <summary>
        /// Every wave setup writes this value to pSpawnDuration on the smart spawner, and no wave
        /// passes a different value. Changing it therefore changes all ten waves at once.
        /// </summary>
        private static readonly float SPAWN_DURATION = 5;

        /// <summary>
        /// These are the coarse phases of the level. Each state owns a block of tick values in
        /// doRunBeetleLevel, and the state only moves forward when one particular tick is handled.
        /// The enum has no explicit values, so a beetleLevelState field that was never assigned
        /// reads as BEETLE_LEVEL_WAVE1.
        /// </summary>
        public enum BEETLE_LEVEL_STATE
        {
            /// <summary>
            /// Covers ticks 1 to 47. These set up the level, run waves 1 to 4 and spawn all four
            /// parts of wave 5.
            /// </summary>
            BEETLE_LEVEL_WAVE1, 
            /// <summary>
            /// Entered at tick 47. Covers ticks 55 to 92, which run waves 6 to 9 and the first part
            /// of wave 10.
            /// </summary>
            BEETLE_LEVEL_WAVE5, 
            /// <summary>
            /// Entered at tick 92, or directly by the boss shortcut. Covers wave 10 parts 2 to 6
            /// and the boss spawn at tick 110.
            /// </summary>
            BEETLE_LEVEL_WAVE10, 
            /// <summary>
            /// Set once activeEnemies is empty after tick 110, or on any call in skip-to-boss mode.
            /// The call after that ends the level or moves to the next one.
            /// </summary>
            BEETLE_LEVEL_COMPLETED 
        };

        /// <summary>
        /// Curves loaded by doInitActiveCurveDefs. Each is assigned by reference to the
        /// curve-follow components of one or more templates. curveXSin7, curveXCos7 and curveY7 are
        /// used in wave 5 and again in wave 10, where their X and Y roles are swapped.
        /// </summary>
        private Curve curveX1_1;
        private Curve curveX1_2;
        private Curve curveX1_5;
        private Curve curveX1_6;
        private Curve curveXSin7;
        private Curve curveXCos7;
        private Curve curveX1_8;
        private Curve curveX1_9;
        private Curve curveX1_10;
        private Curve curveX1_10_1;
        private Curve curveY1_1;
        private Curve curveY1_2;
        private Curve curveY1_5;
        private Curve curveY1_6;
        private Curve curveY7;
        private Curve curveY1_8;
        private Curve curveY1_9;
        private Curve curveY1_10;
        private Curve curveY1_10_1;

        /// <summary>
        /// Slot N is made of smartSpawnerN, beetleSpawnerN, beetleTemplateN and
        /// beetleTemplateNCurveFollowComponentRef, all created together in doInitSpawnerN. The
        /// smart spawner's SmartSpawnerComponent holds the beetle spawner in pSpawnObject.
        /// doUpdateSpawner reaches the beetle spawner only through that link.
        /// </summary>
        private T2DSceneObject smartSpawner1;
        private T2DSceneObject smartSpawner2;
        private T2DSceneObject smartSpawner3;
        private T2DSceneObject smartSpawner4;
        private T2DSceneObject smartSpawner5;
        private T2DSceneObject smartSpawner6;
        private T2DSceneObject smartSpawner7;
        private T2DSceneObject smartSpawner8;

        /// <summary>
        /// Beetle spawners cloned from the spawner template. Each one's SpawnTemplate is replaced
        /// with its own cloned beetle template, so no two slots share a template object.
        /// </summary>
        private T2DSpawnObject beetleSpawner1; 
        private T2DSpawnObject beetleSpawner2;
        private T2DSpawnObject beetleSpawner3;
        private T2DSpawnObject beetleSpawner4;
        private T2DSpawnObject beetleSpawner5;
        private T2DSpawnObject beetleSpawner6;
        private T2DSpawnObject beetleSpawner7;
        private T2DSpawnObject beetleSpawner8;

        /// <summary>
        /// Template clones, one per slot. Each is the same object that the matching beetle spawner
        /// holds as its SpawnTemplate. The curve-follow component a wave changes is therefore the
        /// one on that spawner's own template.
        /// </summary>
        private T2DSceneObject beetleTemplate1;
        private T2DSceneObject beetleTemplate2;
        private T2DSceneObject beetleTemplate3;
        private T2DSceneObject beetleTemplate4;
        private T2DSceneObject beetleTemplate5;
        private T2DSceneObject beetleTemplate6;
        private T2DSceneObject beetleTemplate7;
        private T2DSceneObject beetleTemplate8;

        /// <summary>
        /// The AI_CurveFollowComponent of each template, looked up once in doInitSpawnerN so wave
        /// methods can set curves and reflect flags without searching again. Values set through
        /// these references stay on the template until a later wave sets them again.
        /// </summary>
        private AI_CurveFollowComponent beetleTemplate1CurveFollowComponentRef;
        private AI_CurveFollowComponent beetleTemplate2CurveFollowComponentRef;
        private AI_CurveFollowComponent beetleTemplate3CurveFollowComponentRef;
        private AI_CurveFollowComponent beetleTemplate4CurveFollowComponentRef;
        private AI_CurveFollowComponent beetleTemplate5CurveFollowComponentRef;
        private AI_CurveFollowComponent beetleTemplate6CurveFollowComponentRef;
        private AI_CurveFollowComponent beetleTemplate7CurveFollowComponentRef;
        private AI_CurveFollowComponent beetleTemplate8CurveFollowComponentRef;


        /// <summary>
        /// Public phase of the level. Within this class only doRunBeetleLevel reads and changes it.
        /// It starts as BEETLE_LEVEL_WAVE1 by default.
        /// </summary>
        public BEETLE_LEVEL_STATE beetleLevelState;
        /// <summary>
        /// While true, the tick schedule is never consulted and the completion check runs on every
        /// call. If testingBossFirstPass is also true, the first call jumps straight to the boss
        /// setup.
        /// </summary>
        private bool skipToBoss;
        /// <summary>
        /// Makes the skip-to-boss setup run on one call only; the setup clears this flag at its
        /// end.
        /// </summary>
        private bool testingBossFirstPass;

        /// <summary>
        /// Main game controller for the beetle level. 
        /// Controls Level 1 boss spawns, wave state, and level termination.
        /// </summary>
        /// <param name="tickCounter"></param>
        public void doRunBeetleLevel(int tickCounter)
        {
            // Boss shortcut. In a single call it switches the music, builds the level, cleans it
            // up and spawns the boss, then clears testingBossFirstPass. Later calls skip both this
            // branch and the tick schedule, because the else-if below needs skipToBoss to be
            // false.
            if (skipToBoss && testingBossFirstPass)
            {
                // DoSwitchBackGroundMusicState takes no argument, so the wanted music state is
                // written to the static field before the call.
                BackGroundMusicSoundController.CURRENT_BACKGROUND_MUSIC_STATE = BackGroundMusicSoundController.BACKGROUND_MUSIC_STATE.PLAY_LADYBUG_LEVEL_MUSIC;
                BackGroundMusicSoundController.DoSwitchBackGroundMusicState();

                // Sends the lady bug title through pOnLevelStatusUpdateEvent. The same event later
                // carries the loading-hide string, at the end of this branch.
                TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_LADY_BUG);
                // Initialisation must come before doCleanUp. Cleanup reads IsRegistered on every
                // smart spawner and beetle spawner field without a null check, so running it on
                // slots that were never created would throw NullReferenceException.
                doInitLevel1();
                // Puts the state where the tick-110 path would leave it, so the completion logic
                // sees a state that is not completed until activeEnemies is empty.
                beetleLevelState = BEETLE_LEVEL_STATE.BEETLE_LEVEL_WAVE10;
                // Marks the spawners and templates just created for deletion and replaces the
                // fields, because no waves run in this mode.
                doCleanUp();
                GC.Collect();
                // Adds seven boss composites to activeEnemies. While they stay in that list, the
                // completion check below cannot fire.
                doSpawnBeetleLevelBoss();
                testingBossFirstPass = false;
                // Hides the loading screen only after the boss is in place, so it stays visible
                // while the setup runs.
                TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.GUI_LEVEL_LOADING_HIDE_EVENT_STRING);
            }
            else if (!skipToBoss)
            {
                // Tick schedule. The outer switch picks the state and the inner switch acts only
                // on exact tick values. A tick that never arrives, or that arrives while a
                // different state is active, triggers nothing.
                switch (beetleLevelState)
                {
                    #region BEETLE LEVEL WAVE1 TO WAVE4

                    // Every tick that spawns first forces a full, blocking GC.Collect and then
                    // configures and activates slots. The same pattern repeats in all three
                    // states.
                    case BEETLE_LEVEL_STATE.BEETLE_LEVEL_WAVE1:
                        switch (tickCounter)
                        {
                            // Tick 1 only prepares the level: it switches the music, builds the
                            // eight slots, loads the curves and hides the loading screen. No slot
                            // is active yet, because doInitSpawnerN leaves pIsActive false.
                            case 1:
                                BackGroundMusicSoundController.CURRENT_BACKGROUND_MUSIC_STATE = BackGroundMusicSoundController.BACKGROUND_MUSIC_STATE.PLAY_LADYBUG_LEVEL_MUSIC;
                                BackGroundMusicSoundController.DoSwitchBackGroundMusicState();

                                doInitLevel1();
                                // Writes the value the state already has in this branch.
                                beetleLevelState = BEETLE_LEVEL_STATE.BEETLE_LEVEL_WAVE1;

                                TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.GUI_LEVEL_LOADING_HIDE_EVENT_STRING);
                                break;

                            // Tick 2 runs wave 1, which activates slots 1 to 6. Waves 2, 3 and 4,
                            // at ticks 13, 22 and 32, reconfigure those same six slots in place
                            // rather than creating new ones.
                            case 2:
                                GC.Collect();
                                doSpawnBeetleLevelWave1();
                                break;

                            // Wave 2 overwrites the curves, positions and timings that wave 1 put
                            // on slots 1 to 6.
                            case 13:
                                GC.Collect();
                                doSpawnBeetleLevelWave2();
                                break;

                            // Wave 3 sets both reflect flags explicitly on all six slots, so flags
                            // left by waves 1 and 2 stop mattering from here on.
                            case 22:
                                GC.Collect();
                                doSpawnBeetleLevelWave3();
                                break;

                            // Wave 4 moves slots 1 to 6 near y = -50, three to the left and three
                            // to the right, and gives them the wave 4 curves.
                            case 32:
                                GC.Collect();
                                doSpawnBeetleLevelWave4();
                                break;
                            // Ticks 41, 43, 45 and 47 run the four parts of wave 5 in turn. Parts
                            // 1 and 3 both use slots 1 to 4, and parts 2 and 4 both use slots 5 to
                            // 8. Each later part therefore moves slots the earlier part had
                            // already switched on.
                            case 41:
                                GC.Collect();
                                doSpawnBeetleLevelWave5(1);
                                break;

                            case 43:
                                GC.Collect();
                                doSpawnBeetleLevelWave5(2);
                                break;

                            case 45:
                                GC.Collect();
                                doSpawnBeetleLevelWave5(3);
                                break;

                            // The state changes to BEETLE_LEVEL_WAVE5 in the same call as the last
                            // part of wave 5. From tick 48 on, ticks are looked up in that state's
                            // table.
                            case 47:
                                GC.Collect();
                                beetleLevelState = BEETLE_LEVEL_STATE.BEETLE_LEVEL_WAVE5;
                                doSpawnBeetleLevelWave5(4);
                                break;
                            // Ticks between the listed values, for example 3 to 12, land here and
                            // do nothing.
                            default:
                                break;
                        }
                        break;

                    #endregion
                    #region BEETLE LEVEL WAVE5 TO WAVE9

                    // Reached from tick 48 on. Only ticks 55, 61, 65, 73, 81 and 92 do anything;
                    // all others fall through the inner switch.
                    case BEETLE_LEVEL_STATE.BEETLE_LEVEL_WAVE5:
                        switch (tickCounter)
                        {
                            // Wave 6 is the first wave to use all eight slots at once, with two
                            // slots in each corner of the play area.
                            case 55:
                                GC.Collect();
                                doSpawnBeetleLevelWave6();
                                break;

                            // Wave 7 comes in two parts four ticks apart: tick 61 sets slots 1 to
                            // 4 and tick 65 sets slots 5 to 8.
                            case 61:
                                GC.Collect();
                                doSpawnBeetleLevelWave7(1);
                                break;

                            case 65:
                                GC.Collect();
                                doSpawnBeetleLevelWave7(2);
                                break;

                            // Wave 8 uses all eight slots, with the shorter spawn times 100 to 140
                            // and a cap of 75.
                            case 73:
                                GC.Collect();
                                doSpawnBeetleLevelWave8();
                                break;

                            // Wave 9 reconfigures all eight slots with curve pair 1-10-1. Compared
                            // with wave 8, it swaps which slot group goes to which side.
                            case 81:
                                GC.Collect();
                                doSpawnBeetleLevelWave9();
                                break;

                            // Tick 92 switches to BEETLE_LEVEL_WAVE10 and spawns the first part of
                            // wave 10 in the same call. Parts 2 to 6 are then found in that
                            // state's table.
                            case 92:
                                GC.Collect();
                                beetleLevelState = BEETLE_LEVEL_STATE.BEETLE_LEVEL_WAVE10;
                                doSpawnBeetleLevelWave10(1);
                                break;
                        }
                        break;

                    #endregion
                    #region BEETLE LEVEL WAVE10 
                    // Wave 10 parts 2 to 6 arrive on even ticks two apart. The odd ticks in
                    // between are listed but do nothing, exactly like the default branch.
                    case BEETLE_LEVEL_STATE.BEETLE_LEVEL_WAVE10:
                        switch (tickCounter)
                        {

                            case 94:
                                GC.Collect();
                                doSpawnBeetleLevelWave10(2);
                                break;

                            case 95:
                                break;

                            case 96:
                                GC.Collect();
                                doSpawnBeetleLevelWave10(3);
                                break;

                            case 97:
                                break;

                            case 98:
                                GC.Collect();
                                doSpawnBeetleLevelWave10(4);
                                break;

                            case 99:
                                break;

                            case 100:
                                GC.Collect();
                                doSpawnBeetleLevelWave10(5);
                                break;

                            case 101:
                                break;

                            case 102:
                                GC.Collect();
                                doSpawnBeetleLevelWave10(6);
                                break;

                            // Tick 110 removes the wave slots and then spawns the boss. From the
                            // next call on, the check below compares ticks above 110 and starts
                            // testing activeEnemies.
                            case 110:
                                // Writes the value the state already has in this branch.
                                beetleLevelState = BEETLE_LEVEL_STATE.BEETLE_LEVEL_WAVE10;
                                // Cleanup runs before the boss spawn. The boss objects are never
                                // stored in the slot fields, so the marking and field reset done
                                // by cleanup do not reach them.
                                doCleanUp();
                                GC.Collect();
                                doSpawnBeetleLevelBoss();
                                break;

                            default:
                                break;
                        }
                        break;
                    #endregion


                    default:
                        break;
                }
            }

            // The completion and timeout check runs on every call after tick 110, or on every call
            // in skip-to-boss mode. It does not depend on the schedule above.
            if (skipToBoss || tickCounter > 110)
            {
                // Trial-mode cut-off: in trial mode, every call with a tick of 141 or more calls
                // doGameOver.
                if (tickCounter > 140 && Guide.IsTrialMode)
                {
                    Game.GameState.doGameOver();
                }



                // Completion takes effect one call after it is detected. The else branch below
                // sets BEETLE_LEVEL_COMPLETED, and the next call that meets the outer condition
                // lands here.
                if (beetleLevelState == BEETLE_LEVEL_STATE.BEETLE_LEVEL_COMPLETED)
                {
                    // In trial mode, finishing the level ends the game instead of moving on.
                    if (Guide.IsTrialMode)
                    {
                        Game.GameState.doGameOver();
                    }
                    else
                    {
                        // In campaign mode the level manager moves to the squid level. Outside
                        // campaign mode, a completed level ends the game.
                        if (LevelManagerComponent.isCampaignMode)
                        {
                            // Sets the level manager's squid state, shows the statistics summary,
                            // sends the squid title, then resets the tick counter to 0 and sets
                            // isLevelTickFirstPass. beetleLevelState stays BEETLE_LEVEL_COMPLETED,
                            // so any later call to this method that meets the outer condition
                            // takes this branch again.
                            LevelManagerComponent.LevelManagerState = LevelManagerComponent.LEVELMANAGER_STATE.SQUID_LEVEL;
                            Game._myGame.showLevelStatisticsSummary();

                            TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_SQUID);
                            LevelManagerComponent.DoResetTickCounter(0);
                            LevelManagerComponent.isLevelTickFirstPass = true;
                        }
                        else
                        {
                            // Outside campaign mode there is no next level here, so a completed
                            // level ends the game.
                            Game.GameState.doGameOver();
                        }
                    }
                    // A full collection is forced after a completion is handled, whichever of the
                    // three outcomes ran.
                    GC.Collect();
                }
                else
                    if ((skipToBoss || tickCounter > 110) && (beetleLevelState != BEETLE_LEVEL_STATE.BEETLE_LEVEL_COMPLETED))
                    {
                        //if all enemies in Level 1 wave 10 are destroyed, complete level
                        if (LevelManagerComponent.activeEnemies.Count == 0)
                        {
                            // Reached only when the state is not completed; both halves of the
                            // enclosing test already hold here. The count is read fresh on every
                            // call, so any call that finds the list empty completes the level. The
                            // seven bosses added at tick 110 keep the list non-empty until they
                            // leave it, and this class never removes them.
                            beetleLevelState = BEETLE_LEVEL_STATE.BEETLE_LEVEL_COMPLETED;
                        }
                    }
            }
        }

        /// <summary>
        /// Initialize and create the LEVEL_1 templates, spanwners, enemies, and curves.
        /// </summary>
        private void doInitLevel1()
        {
            // Builds slots 1 to 8 in order, then loads the curves. Wave methods set properties
            // through the cached curve-follow components and pass the curve fields, so this must
            // run before the first wave tick. Both tick 1 and the boss shortcut call it.
            doInitSpawner1();
            doInitSpawner2();
            doInitSpawner3();
            doInitSpawner4();
            doInitSpawner5();
            doInitSpawner6();
            doInitSpawner7();
            doInitSpawner8();

            // Loads all nineteen curves at once, so wave ticks only have to assign references.
            doInitActiveCurveDefs();
        }

        /// <summary>
        /// Initialize and register a new level 1 beetle spawner, template and smart spawner.
        /// </summary>
        private void doInitSpawner1()
        {
            // Builds slot 1. It clones the smart spawner and the beetle spawner from the database,
            // gives the beetle spawner its own clone of the spawn template, and links the smart
            // spawner to it. The `as` cast yields null if the clone is not a T2DSceneObject, and
            // the FindComponent call below would then throw. The explicit casts throw
            // InvalidCastException instead.
            smartSpawner1 = TorqueObjectDatabase.Instance.FindObject(BEETLE_SMART_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;

            //Clone the spawner from the object database
            beetleSpawner1 = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(BEETLE_SPAWNER_TEMPLATE).Clone();
            //Clone the Spawn Template
            beetleTemplate1 = (T2DSceneObject)beetleSpawner1.SpawnTemplate.Clone();
            //Find the component on the spawn template
            beetleTemplate1CurveFollowComponentRef = beetleTemplate1.Components.FindComponent<AI_CurveFollowComponent>();

            // Marks the clone as a live spawner but leaves spawning off. Activation later happens
            // through the smart spawner's pIsActive in doUpdateSpawner, not through SpawnEnabled.
            beetleSpawner1.IsTemplate = false;
            beetleSpawner1.SpawnEnabled = false;
            // Swapping in the slot's own template clone is what lets each slot carry its own
            // curves and flags. The cached curve-follow component was taken from this same clone.
            beetleSpawner1.SpawnTemplate = beetleTemplate1;

            // doUpdateSpawner uses this link to set MinSpawnTime, MaxSpawnTime and
            // pMaxTimesToSpawn on beetleSpawner1.
            smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = beetleSpawner1;
            // The slot stays idle until a wave calls doUpdateSpawner with spawner number 1.
            smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;


            // Both spawners are registered here but the template clone is not. doCleanUp checks
            // IsRegistered on each object before marking it for deletion.
            TorqueObjectDatabase.Instance.Register(beetleSpawner1);
            TorqueObjectDatabase.Instance.Register(smartSpawner1);
        }



        /// <summary>
        /// Initialize and register a new level 1 beetle spawner, template and smart spawner.
        /// </summary>
        private void doInitSpawner2()
        {
            // Slot 2 is built exactly like slot 1. doUpdateSpawner and doCleanUp treat all eight
            // slots alike, so a change to one builder has to be made in all eight.
            smartSpawner2 = TorqueObjectDatabase.Instance.FindObject(BEETLE_SMART_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;

            //Clone the spawner from the object database
            beetleSpawner2 = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(BEETLE_SPAWNER_TEMPLATE).Clone();
            //Clone the Spawn Template
            beetleTemplate2 = (T2DSceneObject)beetleSpawner2.SpawnTemplate.Clone();
            //Find the component on the spawn template
            beetleTemplate2CurveFollowComponentRef = beetleTemplate2.Components.FindComponent<AI_CurveFollowComponent>();

            beetleSpawner2.IsTemplate = false;
            beetleSpawner2.SpawnEnabled = false;
            beetleSpawner2.SpawnTemplate = beetleTemplate2;


            smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = beetleSpawner2;
            smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;


            TorqueObjectDatabase.Instance.Register(beetleSpawner2);
            TorqueObjectDatabase.Instance.Register(smartSpawner2);
        }

        /// <summary>
        /// Initialize and register a new level 1 beetle spawner, template and smart spawner.
        /// </summary>
        private void doInitSpawner3()
        {
            // Slot 3, built the same way as slot 1.
            smartSpawner3 = TorqueObjectDatabase.Instance.FindObject(BEETLE_SMART_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;

            //Clone the spawner from the object database
            beetleSpawner3 = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(BEETLE_SPAWNER_TEMPLATE).Clone();
            //Clone the Spawn Template
            beetleTemplate3 = (T2DSceneObject)beetleSpawner3.SpawnTemplate.Clone();
            //Find the component on the spawn template
            beetleTemplate3CurveFollowComponentRef = beetleTemplate3.Components.FindComponent<AI_CurveFollowComponent>();

            beetleSpawner3.IsTemplate = false;
            beetleSpawner3.SpawnEnabled = false;
            beetleSpawner3.SpawnTemplate = beetleTemplate3;


            smartSpawner3.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = beetleSpawner3;
            smartSpawner3.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;


            TorqueObjectDatabase.Instance.Register(beetleSpawner3);
            TorqueObjectDatabase.Instance.Register(smartSpawner3);
        }

        /// <summary>
        /// Initialize and register a new level 1 beetle spawner, template and smart spawner.
        /// </summary>
        private void doInitSpawner4()
        {
            // Slot 4, built the same way as slot 1.
            smartSpawner4 = TorqueObjectDatabase.Instance.FindObject(BEETLE_SMART_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;

            //Clone the spawner from the object database
            beetleSpawner4 = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(BEETLE_SPAWNER_TEMPLATE).Clone();
            //Clone the Spawn Template
            beetleTemplate4 = (T2DSceneObject)beetleSpawner4.SpawnTemplate.Clone();
            //Find the component on the spawn template
            beetleTemplate4CurveFollowComponentRef = beetleTemplate4.Components.FindComponent<AI_CurveFollowComponent>();

            beetleSpawner4.IsTemplate = false;
            beetleSpawner4.SpawnEnabled = false;
            beetleSpawner4.SpawnTemplate = beetleTemplate4;

            smartSpawner4.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = beetleSpawner4;
            smartSpawner4.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;


            TorqueObjectDatabase.Instance.Register(beetleSpawner4);
            TorqueObjectDatabase.Instance.Register(smartSpawner4);
        }

        /// <summary>
        /// Initialize and register a new level 1 beetle spawner, template and smart spawner.
        /// </summary>
        private void doInitSpawner5()
        {
            // Slot 5, built the same way as slot 1.
            smartSpawner5 = TorqueObjectDatabase.Instance.FindObject(BEETLE_SMART_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;

            //Clone the spawner from the object database
            beetleSpawner5 = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(BEETLE_SPAWNER_TEMPLATE).Clone();
            //Clone the Spawn Template
            beetleTemplate5 = (T2DSceneObject)beetleSpawner5.SpawnTemplate.Clone();
            //Find the component on the spawn template
            beetleTemplate5CurveFollowComponentRef = beetleTemplate5.Components.FindComponent<AI_CurveFollowComponent>();

            beetleSpawner5.IsTemplate = false;
            beetleSpawner5.SpawnEnabled = false;
            beetleSpawner5.SpawnTemplate = beetleTemplate5;

            smartSpawner5.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = beetleSpawner5;
            smartSpawner5.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;


            TorqueObjectDatabase.Instance.Register(beetleSpawner5);
            TorqueObjectDatabase.Instance.Register(smartSpawner5);
        }

        /// <summary>
        /// Initialize and register a new level 1 beetle spawner, template and smart spawner.
        /// </summary>
        private void doInitSpawner6()
        {
            // Slot 6, built the same way as slot 1.
            smartSpawner6 = TorqueObjectDatabase.Instance.FindObject(BEETLE_SMART_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;

            //Clone the spawner from the object database
            beetleSpawner6 = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(BEETLE_SPAWNER_TEMPLATE).Clone();
            //Clone the Spawn Template
            beetleTemplate6 = (T2DSceneObject)beetleSpawner6.SpawnTemplate.Clone();
            //Find the component on the spawn template
            beetleTemplate6CurveFollowComponentRef = beetleTemplate6.Components.FindComponent<AI_CurveFollowComponent>();

            beetleSpawner6.IsTemplate = false;
            beetleSpawner6.SpawnEnabled = false;
            beetleSpawner6.SpawnTemplate = beetleTemplate6;

            smartSpawner6.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = beetleSpawner6;
            smartSpawner6.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;


            TorqueObjectDatabase.Instance.Register(beetleSpawner6);
            TorqueObjectDatabase.Instance.Register(smartSpawner6);
        }

        /// <summary>
        /// Initialize and register a new level 1 beetle spawner, template and smart spawner.
        /// </summary>
        private void doInitSpawner7()
        {
            // Slot 7, built the same way as slot 1.
            smartSpawner7 = TorqueObjectDatabase.Instance.FindObject(BEETLE_SMART_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;

            //Clone the spawner from the object database
            beetleSpawner7 = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(BEETLE_SPAWNER_TEMPLATE).Clone();
            //Clone the Spawn Template
            beetleTemplate7 = (T2DSceneObject)beetleSpawner7.SpawnTemplate.Clone();
            //Find the component on the spawn template
            beetleTemplate7CurveFollowComponentRef = beetleTemplate7.Components.FindComponent<AI_CurveFollowComponent>();

            beetleSpawner7.IsTemplate = false;
            beetleSpawner7.SpawnEnabled = false;
            beetleSpawner7.SpawnTemplate = beetleTemplate7;

            smartSpawner7.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = beetleSpawner7;
            smartSpawner7.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;


            TorqueObjectDatabase.Instance.Register(beetleSpawner7);
            TorqueObjectDatabase.Instance.Register(smartSpawner7);
        }

        /// <summary>
        /// Initialize and register a new level 1 beetle spawner, template and smart spawner.
        /// </summary>
        private void doInitSpawner8()
        {
            // Slot 8, built the same way as slot 1. The boss template and boss spawner are
            // separate from these slots and are looked up only in doSpawnBoss.
            smartSpawner8 = TorqueObjectDatabase.Instance.FindObject(BEETLE_SMART_SPAWNER_TEMPLATE).Clone() as T2DSceneObject;

            //Clone the spawner from the object database
            beetleSpawner8 = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>(BEETLE_SPAWNER_TEMPLATE).Clone();
            //Clone the Spawn Template
            beetleTemplate8 = (T2DSceneObject)beetleSpawner8.SpawnTemplate.Clone();
            //Find the component on the spawn template
            beetleTemplate8CurveFollowComponentRef = beetleTemplate8.Components.FindComponent<AI_CurveFollowComponent>();

            beetleSpawner8.IsTemplate = false;
            beetleSpawner8.SpawnEnabled = false;
            beetleSpawner8.SpawnTemplate = beetleTemplate8;

            smartSpawner8.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject = beetleSpawner8;
            smartSpawner8.Components.FindComponent<SmartSpawnerComponent>().pIsActive = false;


            TorqueObjectDatabase.Instance.Register(beetleSpawner8);
            TorqueObjectDatabase.Instance.Register(smartSpawner8);
        }

        /// <summary>
        /// Preload curves into memory. 
        /// </summary>
        private void doInitActiveCurveDefs()
        {
            //level 1
            curveX1_1 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_X_1));
            // Each path is data/curves/<name>, joined with Path.Combine and so using the
            // platform's separator. Content.Load resolves it relative to the content manager's
            // root directory.
            curveY1_1 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_Y_1));
            curveX1_2 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_X_2));
            curveY1_2 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_Y_2));
            curveX1_5 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_X_5));
            curveY1_5 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_Y_5));
            curveX1_6 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_X_6));
            curveY1_6 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_Y_6));
            curveXSin7 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_X_SIN7));
            curveXCos7 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_X_COS7));
            curveY7 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_Y7));
            curveX1_8 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_X_8));
            curveY1_8 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_Y_8));
            curveX1_9 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_X_9));
            curveY1_9 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_Y_9));
            curveX1_10 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_X_10));
            curveY1_10 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_Y_10));
            curveX1_10_1 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_X_10_1));
            curveY1_10_1 = Game._myGame.Content.Load<Microsoft.Xna.Framework.Curve>(System.IO.Path.Combine(System.IO.Path.Combine("data", "curves"), LEVEL_1_CURVE_Y_10_1));
        }

        /// <summary>
        /// Cleans up spawners and templates from the level and resets fields.
        /// </summary>
        private void doCleanUp()
        {
            //Clean Up Spawners
            if (smartSpawner1.IsRegistered)
            {
                // Spawners are only marked for deletion, not removed at once. Each IsRegistered
                // check skips any object the database does not currently hold as registered.
                smartSpawner1.MarkForDelete = true;
            }
            if (beetleSpawner1.IsRegistered)
            {
                beetleSpawner1.MarkForDelete = true;
            }
            if (smartSpawner2.IsRegistered)
            {
                smartSpawner2.MarkForDelete = true;
            }
            if (beetleSpawner2.IsRegistered)
            {
                beetleSpawner2.MarkForDelete = true;
            }
            if (smartSpawner3.IsRegistered)
            {
                smartSpawner3.MarkForDelete = true;
            }
            if (beetleSpawner3.IsRegistered)
            {
                beetleSpawner3.MarkForDelete = true;
            }
            if (smartSpawner4.IsRegistered)
            {
                smartSpawner4.MarkForDelete = true;
            }
            if (beetleSpawner4.IsRegistered)
            {
                beetleSpawner4.MarkForDelete = true;
            }
            if (smartSpawner5.IsRegistered)
            {
                smartSpawner5.MarkForDelete = true;
            }
            if (beetleSpawner5.IsRegistered)
            {
                beetleSpawner5.MarkForDelete = true;
            }
            if (smartSpawner6.IsRegistered)
            {
                smartSpawner6.MarkForDelete = true;
            }
            if (beetleSpawner6.IsRegistered)
            {
                beetleSpawner6.MarkForDelete = true;
            }
            if (smartSpawner7.IsRegistered)
            {
                smartSpawner7.MarkForDelete = true;
            }
            if (beetleSpawner7.IsRegistered)
            {
                beetleSpawner7.MarkForDelete = true;
            }
            if (smartSpawner8.IsRegistered)
            {
                smartSpawner8.MarkForDelete = true;
            }
            if (beetleSpawner8.IsRegistered)
            {
                beetleSpawner8.MarkForDelete = true;
            }

            //Clean up templates
            if ((beetleTemplate1 != null) && beetleTemplate1.IsRegistered)
            {
                // This class never registers the template clones itself. The null test covers
                // slots whose template was never built.
                beetleTemplate1.MarkForDelete = true;
            }
            if ((beetleTemplate2 != null) && beetleTemplate2.IsRegistered)
            {
                beetleTemplate2.MarkForDelete = true;
            }
            if ((beetleTemplate3 != null) && beetleTemplate3.IsRegistered)
            {
                beetleTemplate3.MarkForDelete = true;
            }
            if ((beetleTemplate4 != null) && beetleTemplate4.IsRegistered)
            {
                beetleTemplate4.MarkForDelete = true;
            }
            if ((beetleTemplate5 != null) && beetleTemplate5.IsRegistered)
            {
                beetleTemplate5.MarkForDelete = true;
            }
            if ((beetleTemplate6 != null) && beetleTemplate6.IsRegistered)
            {
                beetleTemplate6.MarkForDelete = true;
            }
            if ((beetleTemplate7 != null) && beetleTemplate7.IsRegistered)
            {
                beetleTemplate7.MarkForDelete = true;
            }
            if ((beetleTemplate8 != null) && beetleTemplate8.IsRegistered)
            {
                beetleTemplate8.MarkForDelete = true;
            }

            // Forces a collection after all the marks are made, then replaces every slot and curve
            // field.
            GC.Collect();

            // The reset must come after the marks. Marking works through the fields that still
            // point at the old objects; resetting first would leave those objects unmarked and
            // unreachable from this class.
            doResetDataStructures();
        }

        /// <summary>
        /// Reset data structures. 
        /// </summary>
        private void doResetDataStructures()
        {
            //Reset Data Structures
            smartSpawner1 = new T2DSceneObject();
            // New, unconnected instances keep every slot field non-null, so a later doCleanUp can
            // read IsRegistered on them without a NullReferenceException.
            beetleSpawner1 = new T2DSpawnObject();

            smartSpawner2 = new T2DSceneObject();
            beetleSpawner2 = new T2DSpawnObject();

            smartSpawner3 = new T2DSceneObject();
            beetleSpawner3 = new T2DSpawnObject();

            smartSpawner4 = new T2DSceneObject();
            beetleSpawner4 = new T2DSpawnObject();

            smartSpawner5 = new T2DSceneObject();
            beetleSpawner5 = new T2DSpawnObject();

            smartSpawner6 = new T2DSceneObject();
            beetleSpawner6 = new T2DSpawnObject();

            smartSpawner7 = new T2DSceneObject();
            beetleSpawner7 = new T2DSpawnObject();

            smartSpawner8 = new T2DSceneObject();
            beetleSpawner8 = new T2DSpawnObject();

            // Templates and curve-follow components are replaced too, which drops this class's
            // references to the old clones.
            beetleTemplate1 = new T2DSceneObject();
            beetleTemplate2 = new T2DSceneObject();
            beetleTemplate3 = new T2DSceneObject();
            beetleTemplate4 = new T2DSceneObject();
            beetleTemplate5 = new T2DSceneObject();
            beetleTemplate6 = new T2DSceneObject();
            beetleTemplate7 = new T2DSceneObject();
            beetleTemplate8 = new T2DSceneObject();

            
            beetleTemplate1CurveFollowComponentRef = new AI_CurveFollowComponent();
            beetleTemplate2CurveFollowComponentRef = new AI_CurveFollowComponent();
            beetleTemplate3CurveFollowComponentRef = new AI_CurveFollowComponent();
            beetleTemplate4CurveFollowComponentRef = new AI_CurveFollowComponent();
            beetleTemplate5CurveFollowComponentRef = new AI_CurveFollowComponent();
            beetleTemplate6CurveFollowComponentRef = new AI_CurveFollowComponent();
            beetleTemplate7CurveFollowComponentRef = new AI_CurveFollowComponent();
            beetleTemplate8CurveFollowComponentRef = new AI_CurveFollowComponent();

            // The curve fields get empty Curve objects. doInitActiveCurveDefs must load the curves
            // again before any wave method runs.
            curveX1_1 = new Curve();
            curveX1_2 = new Curve();
            curveX1_5 = new Curve();
            curveX1_6 = new Curve();
            curveXSin7 = new Curve();
            curveXCos7 = new Curve();
            curveX1_8 = new Curve();
            curveX1_9 = new Curve();
            curveX1_10 = new Curve();
            curveX1_10_1 = new Curve();
            curveY1_1 = new Curve();
            curveY1_2 = new Curve();
            curveY1_5 = new Curve();
            curveY1_6 = new Curve();
            curveY7 = new Curve();
            curveY1_8 = new Curve();
            curveY1_9 = new Curve();
            curveY1_10 = new Curve();
            curveY1_10_1 = new Curve();

        }


        /// <summary>
        /// Set global defaults for the spawners regardless of which curves are used.
        /// </summary>
        private void doUpdateSpawner(int spawnerNumber, Vector2 spawnerPosition, float minSpawnTime, float maxSpawnTime, int maxEnemiesToSpawn, float tickWaitBeforeEnable, float spawnDuration)
        {
            // Applies one wave's settings to a slot and switches it on. Every assignment goes
            // through the SmartSpawnerComponent, which is looked up again with FindComponent each
            // time. A spawnerNumber outside 1 to 8 falls to default and changes nothing, without
            // any error.
            switch (spawnerNumber)
            {
                case 1:
                    // Only the smart spawner is moved here; this method never positions the beetle
                    // spawner reached through pSpawnObject.
                    smartSpawner1.Position = spawnerPosition;
                    // Spawn times and the cap go onto the T2DSpawnObject held in pSpawnObject,
                    // which doInitSpawner1 set to beetleSpawner1. The pause and the duration go
                    // onto the smart spawner's own component.
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = minSpawnTime;
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = maxSpawnTime;
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = maxEnemiesToSpawn;
                    // tickWaitBeforeEnable goes to pTickPauseBeforeRegister. Waves stagger slots
                    // by giving this 0, 0.5, 1 or 1.5.
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = tickWaitBeforeEnable;
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = spawnDuration;
                    // pIsActive is set last, after every other value for this call is in place.
                    smartSpawner1.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

                    break;

                // Cases 2 to 8 repeat case 1, each for its own slot, so an edit to one case has to
                // be copied to the other seven.
                case 2:
                    smartSpawner2.Position = spawnerPosition;
                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = minSpawnTime;
                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = maxSpawnTime;
                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = maxEnemiesToSpawn;
                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = tickWaitBeforeEnable;
                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = spawnDuration;
                    smartSpawner2.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

                    break;

                case 3:
                    smartSpawner3.Position = spawnerPosition;
                    smartSpawner3.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = minSpawnTime;
                    smartSpawner3.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = maxSpawnTime;
                    smartSpawner3.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = maxEnemiesToSpawn;
                    smartSpawner3.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = tickWaitBeforeEnable;
                    smartSpawner3.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = spawnDuration;
                    smartSpawner3.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

                    break;

                case 4:
                    smartSpawner4.Position = spawnerPosition;
                    smartSpawner4.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = minSpawnTime;
                    smartSpawner4.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = maxSpawnTime;
                    smartSpawner4.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = maxEnemiesToSpawn;
                    smartSpawner4.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = tickWaitBeforeEnable;
                    smartSpawner4.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = spawnDuration;
                    smartSpawner4.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

                    break;

                case 5:
                    smartSpawner5.Position = spawnerPosition;
                    smartSpawner5.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = minSpawnTime;
                    smartSpawner5.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = maxSpawnTime;
                    smartSpawner5.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = maxEnemiesToSpawn;
                    smartSpawner5.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = tickWaitBeforeEnable;
                    smartSpawner5.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = spawnDuration;
                    smartSpawner5.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

                    break;

                case 6:
                    smartSpawner6.Position = spawnerPosition;
                    smartSpawner6.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = minSpawnTime;
                    smartSpawner6.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = maxSpawnTime;
                    smartSpawner6.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = maxEnemiesToSpawn;
                    smartSpawner6.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = tickWaitBeforeEnable;
                    smartSpawner6.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = spawnDuration;
                    smartSpawner6.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

                    break;

                case 7:
                    smartSpawner7.Position = spawnerPosition;
                    smartSpawner7.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = minSpawnTime;
                    smartSpawner7.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = maxSpawnTime;
                    smartSpawner7.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = maxEnemiesToSpawn;
                    smartSpawner7.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = tickWaitBeforeEnable;
                    smartSpawner7.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = spawnDuration;
                    smartSpawner7.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

                    break;

                case 8:
                    smartSpawner8.Position = spawnerPosition;
                    smartSpawner8.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MinSpawnTime = minSpawnTime;
                    smartSpawner8.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.MaxSpawnTime = maxSpawnTime;
                    smartSpawner8.Components.FindComponent<SmartSpawnerComponent>().pSpawnObject.pMaxTimesToSpawn = maxEnemiesToSpawn;
                    smartSpawner8.Components.FindComponent<SmartSpawnerComponent>().pTickPauseBeforeRegister = tickWaitBeforeEnable;
                    smartSpawner8.Components.FindComponent<SmartSpawnerComponent>().pSpawnDuration = spawnDuration;
                    smartSpawner8.Components.FindComponent<SmartSpawnerComponent>().pIsActive = true;

                    break;

                // An unknown slot number leaves every slot unchanged, and no error is raised.
                default:
                    break;
            }
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 1.
        /// Enemies come from the left side and from the right side.
        /// </summary>
        private void doSpawnBeetleLevelWave1()
        {
            // Wave 1 uses slots 1 to 3 on the left and 4 to 6 on the right, all with the same
            // curve pair. The right side differs only by the X reflect flag and by positive X
            // positions.
            doSpawnLevel1Wave1LeftSide();
            doSpawnLevel1Wave1RightSide();
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 1's left side.
        /// </summary>
        private void doSpawnLevel1Wave1LeftSide()
        {
            // Slots 1 to 3 get no reflect flags here, so they keep whatever values the template
            // clone brought from the database.
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveX1_1;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveY1_1;

            // Slot 1 leads the group: base spawn time 200, wait 0, position (-42, 10).
            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(-42, 10),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveX1_1;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveY1_1;

            // Each following slot sits two units closer to x = 0 with a Y value two lower, spawns
            // five time units later and waits half a unit longer. Slot 2 is at (-40, 8) with 205
            // and 0.5; slot 3 is at (-38, 6) with 210 and 1.
            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(-40, 8),
                minSpawnTime: MIN_SPAWN_TIME + 5,
                maxSpawnTime: MAX_SPAWN_TIME + 5,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveX1_1;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveY1_1;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(-38, 6),
                minSpawnTime: MIN_SPAWN_TIME + 10,
                maxSpawnTime: MAX_SPAWN_TIME + 10,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1f,
                spawnDuration: SPAWN_DURATION
            );
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 1's right side.
        /// </summary>
        private void doSpawnLevel1Wave1RightSide()
        {
            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveX1_1;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveY1_1;
            // Sets pReflectXCurveValues on slot 4's template. The right side mirrors the left only
            // through this flag and the sign of the X position.
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(42, 10),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveX1_1;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveY1_1;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(40, 8),
                minSpawnTime: MIN_SPAWN_TIME + 5,
                maxSpawnTime: MAX_SPAWN_TIME + 5,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveX1_1;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveY1_1;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(38, 6),
                minSpawnTime: MIN_SPAWN_TIME + 10,
                maxSpawnTime: MAX_SPAWN_TIME + 10,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1f,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 2.
        /// Enemies come from the left side and from the right side.
        /// </summary>
        private void doSpawnBeetleLevelWave2()
        {
            // Wave 2 reuses slots 1 to 6 with curve pair 1-2. The right side also sets the Y
            // reflect flag and places its slots at negated X and Y, for example (45, -18) against
            // the left's (-45, 18).
            doSpawnLevel1Wave2LeftSide();
            doSpawnLevel1Wave2RightSide();
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 2's left side.
        /// </summary>
        private void doSpawnLevel1Wave2LeftSide()
        {
            // Slots 1 to 3 again get no reflect flags, so they keep the values wave 1 left on
            // them. Wave 1 did not set flags on these slots either.
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveX1_2;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveY1_2;

            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(-45, 18),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveX1_2;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveY1_2;

            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(-43, 16),
                minSpawnTime: MIN_SPAWN_TIME + 5,
                maxSpawnTime: MAX_SPAWN_TIME + 5,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveX1_2;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveY1_2;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(-41, 14),
                minSpawnTime: MIN_SPAWN_TIME + 10,
                maxSpawnTime: MAX_SPAWN_TIME + 10,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 2's right side.
        /// </summary>
        private void doSpawnLevel1Wave2RightSide()
        {
            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveX1_2;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveY1_2;
            // Both flags become true on templates 4 to 6 and stay true until wave 3 sets them
            // again.
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = true;


            // Slot 4 sits at (45, -18), the point reflected through the origin from slot 1's (-45,
            // 18); slots 5 and 6 follow the same rule.
            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(45, -18),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveX1_2;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveY1_2;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(43, -16),
                minSpawnTime: MIN_SPAWN_TIME + 5,
                maxSpawnTime: MAX_SPAWN_TIME + 5,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveX1_2;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveY1_2;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(41, -14),
                minSpawnTime: MIN_SPAWN_TIME + 10,
                maxSpawnTime: MAX_SPAWN_TIME + 10,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1f,
                spawnDuration: SPAWN_DURATION
            );

        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 3.
        /// Enemies come from the left side and from the right side.
        /// </summary>
        private void doSpawnBeetleLevelWave3()
        {
            doSpawnLevel1Wave3LeftSide();
            doSpawnLevel1Wave3RightSide();
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 3's left side.
        /// </summary>
        private void doSpawnLevel1Wave3LeftSide()
        {
            // Wave 3 is the first wave to set both flags on every slot it uses, so earlier flag
            // values stop mattering. Here the left side reflects X and the right side does not,
            // the reverse of waves 1 and 2.
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveX1_5;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveY1_5;
            beetleTemplate1CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate1CurveFollowComponentRef.pReflectYCurveValues = false;

            // Left slots start at (-45, -28) and step by +2 in both X and Y: (-43, -26), then
            // (-41, -24).
            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(-45, -28),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveX1_5;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveY1_5;
            beetleTemplate2CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate2CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(-43, -26),
                minSpawnTime: MIN_SPAWN_TIME + 5,
                maxSpawnTime: MAX_SPAWN_TIME + 5,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveX1_5;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveY1_5;
            beetleTemplate3CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate3CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(-41, -24),
                minSpawnTime: MIN_SPAWN_TIME + 10,
                maxSpawnTime: MAX_SPAWN_TIME + 10,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1f,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 3's right side.
        /// </summary>
        private void doSpawnLevel1Wave3RightSide()
        {
            // Right slots keep both flags false. Their positions mirror the left side in X only:
            // (45, -28), (43, -26), (41, -24).
            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveX1_5;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveY1_5;
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(45, -28),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveX1_5;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveY1_5;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(43, -26),
                minSpawnTime: MIN_SPAWN_TIME + 5,
                maxSpawnTime: MAX_SPAWN_TIME + 5,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveX1_5;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveY1_5;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(41, -24),
                minSpawnTime: MIN_SPAWN_TIME + 10,
                maxSpawnTime: MAX_SPAWN_TIME + 10,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1f,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 4.
        /// Enemies come from the top left side and from the top right side.
        /// </summary>
        private void doSpawnBeetleLevelWave4()
        {
            doSpawnLevel1Wave4TopLeftSide();
            doSpawnLevel1Wave4TopRightSide();
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 4's top left side.
        /// </summary>
        private void doSpawnLevel1Wave4TopLeftSide()
        {
            // Wave 4: top-left slots reflect Y only and top-right slots reflect both axes, so the
            // two sides differ by the X flag and the sign of X.
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveX1_6;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveY1_6;
            beetleTemplate1CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate1CurveFollowComponentRef.pReflectYCurveValues = true;

            // Left positions run (-25, -50), (-23, -48), (-21, -46); the right side uses the same
            // values with positive X.
            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(-25, -50),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveX1_6;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveY1_6;
            beetleTemplate2CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate2CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(-23, -48),
                minSpawnTime: MIN_SPAWN_TIME + 5,
                maxSpawnTime: MAX_SPAWN_TIME + 5,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveX1_6;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveY1_6;
            beetleTemplate3CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate3CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(-21, -46),
                minSpawnTime: MIN_SPAWN_TIME + 10,
                maxSpawnTime: MAX_SPAWN_TIME + 10,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1f,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 4's top right side.
        /// </summary>
        private void doSpawnLevel1Wave4TopRightSide()
        {
            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveX1_6;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveY1_6;
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(25, -50),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveX1_6;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveY1_6;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(23, -48),
                minSpawnTime: MIN_SPAWN_TIME + 5,
                maxSpawnTime: MAX_SPAWN_TIME + 5,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveX1_6;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveY1_6;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(21, -46),
                minSpawnTime: MIN_SPAWN_TIME + 10,
                maxSpawnTime: MAX_SPAWN_TIME + 10,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1f,
                spawnDuration: SPAWN_DURATION
            );
        }


        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 5.
        /// Enemies come from the top left side, the top middle left side,
        /// the top middle right side and the top right side.
        /// </summary>
        private void doSpawnBeetleLevelWave5(int subWave)
        {
            // Dispatches one of the four parts of wave 5. doRunBeetleLevel calls it at ticks 41,
            // 43, 45 and 47 with 1 to 4; any other value does nothing.
            switch (subWave)
            {

                case 1:
                    doSpawnLevel1Wave5TopLeftSide();
                    break;

                case 2:
                    doSpawnLevel1Wave5TopMiddleLeftSide();
                    break;

                case 3:
                    doSpawnLevel1Wave5TopMiddleRightSide();
                    break;

                case 4:
                    doSpawnLevel1Wave5TopRightSide();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 5's top left side.
        /// </summary>
        private void doSpawnLevel1Wave5TopLeftSide()
        {
            // Part 1 stacks slots 1 to 4 on one point, (-20, -70). They differ only by spawn time
            // (200, 210, 220, 230) and by curve: the sin and cos X curves alternate, and slots 3
            // and 4 reflect X.
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveXSin7;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate1CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate1CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(-20, -70),
                minSpawnTime: 200,
                maxSpawnTime: 200,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            // Slot 2 also gets pCurveNameX and pCurveNameY. Only slots 2 and 8 have these names
            // set anywhere in this class, and the names stay on those templates in later waves.
            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveXCos7;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate2CurveFollowComponentRef.pCurveNameX = LEVEL_1_CURVE_X_COS7;
            beetleTemplate2CurveFollowComponentRef.pCurveNameY = LEVEL_1_CURVE_Y7;
            beetleTemplate2CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate2CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(-20, -70),
                minSpawnTime: 210,
                maxSpawnTime: 210,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveXSin7;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate3CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate3CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(-20, -70),
                minSpawnTime: 220,
                maxSpawnTime: 220,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveXCos7;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(-20, -70),
                minSpawnTime: 230,
                maxSpawnTime: 230,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 5's top middle left side.
        /// </summary>
        private void doSpawnLevel1Wave5TopMiddleLeftSide()
        {
            // Part 2 does the same with slots 5 to 8 at (-7.5, -70). Their spawn times, 205 to
            // 235, fall between part 1's.
            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveXSin7;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(-7.5f, -70),
                minSpawnTime: 205,
                maxSpawnTime: 205,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveXCos7;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(-7.5f, -70),
                minSpawnTime: 215,
                maxSpawnTime: 215,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate7CurveFollowComponentRef.pActiveCurveX = curveXSin7;
            beetleTemplate7CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate7CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate7CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 7,
                spawnerPosition: new Vector2(-7.5f, -70),
                minSpawnTime: 225,
                maxSpawnTime: 225,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            // Slot 8 gets the same curve names as slot 2, and also reflects X like slot 7.
            beetleTemplate8CurveFollowComponentRef.pActiveCurveX = curveXCos7;
            beetleTemplate8CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate8CurveFollowComponentRef.pCurveNameX = LEVEL_1_CURVE_X_COS7;
            beetleTemplate8CurveFollowComponentRef.pCurveNameY = LEVEL_1_CURVE_Y7;
            beetleTemplate8CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate8CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 8,
                spawnerPosition: new Vector2(-7.5f, -70),
                minSpawnTime: 235,
                maxSpawnTime: 235,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 5's top middle right side.
        /// </summary>
        private void doSpawnLevel1Wave5TopMiddleRightSide()
        {
            // Part 3 reconfigures slots 1 to 4, which part 1 switched on four ticks earlier. It
            // moves their shared point to (8, -70) and keeps the same times and flags. The slots
            // are not cleared first; their values are simply overwritten.
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveXSin7;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate1CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate1CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(8, -70),
                minSpawnTime: 200,
                maxSpawnTime: 200,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveXCos7;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate2CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate2CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(8, -70),
                minSpawnTime: 210,
                maxSpawnTime: 210,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveXSin7;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate3CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate3CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(8, -70),
                minSpawnTime: 220,
                maxSpawnTime: 220,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveXCos7;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(8, -70),
                minSpawnTime: 230,
                maxSpawnTime: 230,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 5's top right side.
        /// </summary>
        private void doSpawnLevel1Wave5TopRightSide()
        {
            // Part 4 likewise moves slots 5 to 8 from part 2's point to (20, -70), with the same
            // times and flags.
            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveXSin7;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(20, -70),
                minSpawnTime: 205,
                maxSpawnTime: 205,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveXCos7;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(20, -70),
                minSpawnTime: 215,
                maxSpawnTime: 215,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate7CurveFollowComponentRef.pActiveCurveX = curveXSin7;
            beetleTemplate7CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate7CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate7CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 7,
                spawnerPosition: new Vector2(20, -70),
                minSpawnTime: 225,
                maxSpawnTime: 225,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate8CurveFollowComponentRef.pActiveCurveX = curveXCos7;
            beetleTemplate8CurveFollowComponentRef.pActiveCurveY = curveY7;
            beetleTemplate8CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate8CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 8,
                spawnerPosition: new Vector2(20, -70),
                minSpawnTime: 235,
                maxSpawnTime: 235,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 6.
        /// Enemies come from the top left, top right, bottom left and bottom right.
        /// </summary>
        private void doSpawnBeetleLevelWave6()
        {
            // Wave 6 spreads the eight slots over the four corners, two per corner. Each pair
            // shares spawn time 200 and differs only by position and a 0.5 wait.
            doSpawnLevel1Wave6TopLeft();
            doSpawnLevel1Wave6TopRight();
            doSpawnLevel1Wave6BottomLeft();
            doSpawnLevel1Wave6BottomRight();
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 6's top left.
        /// </summary>
        private void doSpawnLevel1Wave6TopLeft()
        {
            // Top-left: no reflection. Top-right reflects X, bottom-left reflects Y and
            // bottom-right reflects both, matching the signs of the corner positions.
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveX1_8;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveY1_8;
            beetleTemplate1CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate1CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(-30, -50),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveX1_8;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveY1_8;
            beetleTemplate2CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate2CurveFollowComponentRef.pReflectYCurveValues = false;

            // Slot 2 sits four units inward from slot 1, at (-26, -46) against (-30, -50), and
            // waits 0.5 longer.
            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(-26, -46),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 6's top right side. 
        /// </summary>
        private void doSpawnLevel1Wave6TopRight()
        {
            // Top-right pair: the same layout with positive X and the X flag set.
            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveX1_8;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveY1_8;
            beetleTemplate3CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate3CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(30, -50),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveX1_8;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveY1_8;
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(26, -46),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 6's bottom left side. 
        /// </summary>
        private void doSpawnLevel1Wave6BottomLeft()
        {
            // Bottom-left pair: positive Y and the Y flag set.
            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveX1_8;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveY1_8;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(-30, 50),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveX1_8;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveY1_8;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(-26, 46),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 6's bottom right side.
        /// </summary>
        private void doSpawnLevel1Wave6BottomRight()
        {
            // Bottom-right pair: both signs positive and both flags set.
            beetleTemplate7CurveFollowComponentRef.pActiveCurveX = curveX1_8;
            beetleTemplate7CurveFollowComponentRef.pActiveCurveY = curveY1_8;
            beetleTemplate7CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate7CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 7,
                spawnerPosition: new Vector2(30, 50),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate8CurveFollowComponentRef.pActiveCurveX = curveX1_8;
            beetleTemplate8CurveFollowComponentRef.pActiveCurveY = curveY1_8;
            beetleTemplate8CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate8CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 8,
                spawnerPosition: new Vector2(26, 46),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 7.
        /// Enemies come from the top right side, then from the bottom left side.
        /// </summary>
        private void doSpawnBeetleLevelWave7(int subWave)
        {
            // Wave 7 dispatcher: part 1 at tick 61, part 2 at tick 65. Any other value does
            // nothing.
            switch (subWave)
            {
                case 1:
                    doSpawnLevel1Wave7TopRight();
                    break;

                case 2:
                    doSpawnLevel1Wave7BottomLeft();
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 7's top right.
        /// </summary>
        private void doSpawnLevel1Wave7TopRight()
        {
            // Top-right group: slots 1 to 4 with no reflection, stepping by (+2, +2) from (10,
            // -58), with waits of 0.5, 1 and 1.5.
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveX1_9;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveY1_9;
            beetleTemplate1CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate1CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(10, -58),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveX1_9;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveY1_9;
            beetleTemplate2CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate2CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(12, -56),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveX1_9;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveY1_9;
            beetleTemplate3CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate3CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(14, -54),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveX1_9;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveY1_9;
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = false;

            // The fourth slot breaks the group's pattern: spawn time 130 instead of 200, cap 75
            // instead of 50, and a literal wait of 2.
            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(16, -52),
                minSpawnTime: 130,
                maxSpawnTime: 130,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: 2,
                spawnDuration: SPAWN_DURATION
            );
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 7's bottom left side. 
        /// </summary>
        private void doSpawnLevel1Wave7BottomLeft()
        {
            // Bottom-left group: slots 5 to 8 reflect both axes and sit at the negated positions
            // of slots 1 to 4, for example (-10, 58) for (10, -58).
            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveX1_9;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveY1_9;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(-10, 58),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 0.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveX1_9;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveY1_9;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(-12, 56),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate7CurveFollowComponentRef.pActiveCurveX = curveX1_9;
            beetleTemplate7CurveFollowComponentRef.pActiveCurveY = curveY1_9;
            beetleTemplate7CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate7CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 7,
                spawnerPosition: new Vector2(-14, 54),
                minSpawnTime: MIN_SPAWN_TIME,
                maxSpawnTime: MAX_SPAWN_TIME,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1.5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate8CurveFollowComponentRef.pActiveCurveX = curveX1_9;
            beetleTemplate8CurveFollowComponentRef.pActiveCurveY = curveY1_9;
            beetleTemplate8CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate8CurveFollowComponentRef.pReflectYCurveValues = true;

            // Slot 8 repeats slot 4's different time, cap and wait.
            doUpdateSpawner(
                spawnerNumber: 8,
                spawnerPosition: new Vector2(-16, 52),
                minSpawnTime: 130,
                maxSpawnTime: 130,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: 2,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 8.
        /// Enemies come from the left side and from the right side.
        /// </summary>
        private void doSpawnBeetleLevelWave8()
        {
            // Wave 8: the left group is slots 1 to 4 with no reflection; the right group is slots
            // 5 to 8 reflecting both axes at negated positions. Spawn times step 100, 120, 130,
            // 140 and waits 0, 0.5, 1, 1.5, all with cap 75.
            doSpawnWave8LeftSide();
            doSpawnWave8RightSide();
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 8's left side.
        /// </summary>
        private void doSpawnWave8LeftSide()
        {
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveX1_10;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveY1_10;
            beetleTemplate1CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate1CurveFollowComponentRef.pReflectYCurveValues = false;

            // Left positions step by (-1, +1): (-36, -20), (-37, -19), (-38, -18), (-39, -17).
            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(-36, -20),
                minSpawnTime: 100,
                maxSpawnTime: 100,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveX1_10;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveY1_10;
            beetleTemplate2CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate2CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(-37, -19),
                minSpawnTime: 120,
                maxSpawnTime: 120,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + .5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveX1_10;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveY1_10;
            beetleTemplate3CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate3CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(-38, -18),
                minSpawnTime: 130,
                maxSpawnTime: 130,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveX1_10;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveY1_10;
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(-39, -17),
                minSpawnTime: 140,
                maxSpawnTime: 140,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1.5f,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 8's right side.
        /// </summary>
        private void doSpawnWave8RightSide()
        {
            // The right group mirrors the left through the origin, (36, 20) for (-36, -20), with
            // both reflect flags on.
            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveX1_10;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveY1_10;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(36, 20),
                minSpawnTime: 100,
                maxSpawnTime: 100,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveX1_10;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveY1_10;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(37, 19),
                minSpawnTime: 120,
                maxSpawnTime: 120,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + .5f,
                spawnDuration: SPAWN_DURATION
            );



            beetleTemplate7CurveFollowComponentRef.pActiveCurveX = curveX1_10;
            beetleTemplate7CurveFollowComponentRef.pActiveCurveY = curveY1_10;
            beetleTemplate7CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate7CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 7,
                spawnerPosition: new Vector2(38, 18),
                minSpawnTime: 130,
                maxSpawnTime: 130,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate8CurveFollowComponentRef.pActiveCurveX = curveX1_10;
            beetleTemplate8CurveFollowComponentRef.pActiveCurveY = curveY1_10;
            beetleTemplate8CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate8CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 8,
                spawnerPosition: new Vector2(39, 17),
                minSpawnTime: 140,
                maxSpawnTime: 140,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1.5f,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 9.
        /// Enemies come from the left side and from the right side.
        /// </summary>
        private void doSpawnBeetleLevelWave9()
        {
            // Wave 9 swaps wave 8's groups: slots 5 to 8 go left with both flags on, and slots 1
            // to 4 go right with both off. Every slot's flags are set again, so nothing carries
            // over from wave 8.
            doSpawnWave9LeftSide();
            doSpawnWave9RightSide();
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 9's left side.
        /// </summary>
        private void doSpawnWave9LeftSide()
        {
            // Left positions step by (+2, +2) from (-39, -42). Times and waits follow wave 8's
            // pattern: 100 to 140 and 0 to 1.5.
            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveX1_10_1;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveY1_10_1;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(-39, -42),
                minSpawnTime: 100,
                maxSpawnTime: 100,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveX1_10_1;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveY1_10_1;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(-37, -40),
                minSpawnTime: 120,
                maxSpawnTime: 120,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + .5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate7CurveFollowComponentRef.pActiveCurveX = curveX1_10_1;
            beetleTemplate7CurveFollowComponentRef.pActiveCurveY = curveY1_10_1;
            beetleTemplate7CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate7CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 7,
                spawnerPosition: new Vector2(-35, -38),
                minSpawnTime: 130,
                maxSpawnTime: 130,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate8CurveFollowComponentRef.pActiveCurveX = curveX1_10_1;
            beetleTemplate8CurveFollowComponentRef.pActiveCurveY = curveY1_10_1;
            beetleTemplate8CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate8CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 8,
                spawnerPosition: new Vector2(-33, -36),
                minSpawnTime: 140,
                maxSpawnTime: 140,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1.5f,
                spawnDuration: SPAWN_DURATION
            );
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 9's right side.
        /// </summary>
        private void doSpawnWave9RightSide()
        {
            // Right positions step by (+2, +2) from (35, 36), with the same times and waits as the
            // left group.
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveX1_10_1;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveY1_10_1;
            beetleTemplate1CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate1CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(35, 36),
                minSpawnTime: 100,
                maxSpawnTime: 100,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveX1_10_1;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveY1_10_1;
            beetleTemplate2CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate2CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(37, 38),
                minSpawnTime: 120,
                maxSpawnTime: 120,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + .5f,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveX1_10_1;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveY1_10_1;
            beetleTemplate3CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate3CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(39, 40),
                minSpawnTime: 130,
                maxSpawnTime: 130,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveX1_10_1;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveY1_10_1;
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(41, 42),
                minSpawnTime: 140,
                maxSpawnTime: 140,
                maxEnemiesToSpawn: 75,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO + 1.5f,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 10.
        /// Enemies come from the left top, left mid and left bottom,
        /// then from the right top, right mid and right bottom.
        /// </summary>
        private void doSpawnBeetleLevelWave10(int subWave)
        {
            // Wave 10 dispatcher: part 1 at tick 92, parts 2 to 6 at ticks 94 to 102 in steps of
            // two. Parts alternate between slot groups 1-4 and 5-8, so each part moves the group
            // that the part two before it had switched on.
            switch (subWave)
            {
                case 1:
                    doSpawnLevel1Wave10TopLeftSide();
                    break;

                case 2:
                    doSpawnLevel1Wave10MidLeftSide();
                    break;

                case 3:
                    doSpawnLevel1Wave10LowLeftSide();
                    break;

                case 4:
                    doSpawnLevel1Wave10TopRightSide();
                    break;

                case 5:
                    doSpawnLevel1Wave10MidRightSide();
                    break;

                case 6:
                    doSpawnLevel1Wave10LowRightSide();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 10's top left.
        /// </summary>
        private void doSpawnLevel1Wave10TopLeftSide()
        {
            // Wave 10 reuses wave 5's curves with their roles swapped: curveY7 drives X and the
            // sin or cos curve drives Y. In each part the four slots share one point and differ by
            // spawn times 200 to 230.
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate1CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate1CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(-50, -30),
                minSpawnTime: 200,
                maxSpawnTime: 200,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate2CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate2CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(-50, -30),
                minSpawnTime: 210,
                maxSpawnTime: 210,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate3CurveFollowComponentRef.pReflectXCurveValues = false;
            // On the left, the third and fourth slot of each part reflect Y.
            beetleTemplate3CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(-50, -30),
                minSpawnTime: 220,
                maxSpawnTime: 220,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(-50, -30),
                minSpawnTime: 230,
                maxSpawnTime: 230,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 10's mid left.
        /// </summary>
        private void doSpawnLevel1Wave10MidLeftSide()
        {
            // Mid-left: slots 5 to 8 at (-55, -20), with the same curve and flag pattern as part
            // 1.
            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(-55, -20),
                minSpawnTime: 200,
                maxSpawnTime: 200,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(-55, -20),
                minSpawnTime: 210,
                maxSpawnTime: 210,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate7CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate7CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate7CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate7CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 7,
                spawnerPosition: new Vector2(-55, -20),
                minSpawnTime: 220,
                maxSpawnTime: 220,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate8CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate8CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate8CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate8CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 8,
                spawnerPosition: new Vector2(-55, -20),
                minSpawnTime: 230,
                maxSpawnTime: 230,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 10's low left.
        /// </summary>
        private void doSpawnLevel1Wave10LowLeftSide()
        {
            // Low-left: slots 1 to 4 again, moved from part 1's point to (-60, -10).
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate1CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate1CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(-60, -10),
                minSpawnTime: 200,
                maxSpawnTime: 200,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate2CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate2CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(-60, -10),
                minSpawnTime: 210,
                maxSpawnTime: 210,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate3CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate3CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(-60, -10),
                minSpawnTime: 220,
                maxSpawnTime: 220,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = false;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(-60, -10),
                minSpawnTime: 230,
                maxSpawnTime: 230,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 10's top right.
        /// </summary>
        private void doSpawnLevel1Wave10TopRightSide()
        {
            // The right-hand parts set the X flag on all four slots and the Y flag on the third
            // and fourth. This part starts with slots 5 to 8 at (50, 10).
            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(50, 10),
                minSpawnTime: 200,
                maxSpawnTime: 200,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(50, 10),
                minSpawnTime: 210,
                maxSpawnTime: 210,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate7CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate7CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate7CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate7CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 7,
                spawnerPosition: new Vector2(50, 10),
                minSpawnTime: 220,
                maxSpawnTime: 220,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate8CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate8CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate8CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate8CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 8,
                spawnerPosition: new Vector2(50, 10),
                minSpawnTime: 230,
                maxSpawnTime: 230,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );
        }
        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 10's mid right.
        /// </summary>
        private void doSpawnLevel1Wave10MidRightSide()
        {
            // Mid-right: slots 1 to 4 moved to (55, 20).
            beetleTemplate1CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate1CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate1CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate1CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 1,
                spawnerPosition: new Vector2(55, 20),
                minSpawnTime: 200,
                maxSpawnTime: 200,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate2CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate2CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate2CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate2CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 2,
                spawnerPosition: new Vector2(55, 20),
                minSpawnTime: 210,
                maxSpawnTime: 210,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate3CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate3CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate3CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate3CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 3,
                spawnerPosition: new Vector2(55, 20),
                minSpawnTime: 220,
                maxSpawnTime: 220,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate4CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate4CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate4CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate4CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 4,
                spawnerPosition: new Vector2(55, 20),
                minSpawnTime: 230,
                maxSpawnTime: 230,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Wave 10's low right.
        /// </summary>
        private void doSpawnLevel1Wave10LowRightSide()
        {
            // Low-right: slots 5 to 8 moved to (60, 30).
            beetleTemplate5CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate5CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate5CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate5CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 5,
                spawnerPosition: new Vector2(60, 30),
                minSpawnTime: 200,
                maxSpawnTime: 200,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate6CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate6CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate6CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate6CurveFollowComponentRef.pReflectYCurveValues = false;

            doUpdateSpawner(
                spawnerNumber: 6,
                spawnerPosition: new Vector2(60, 30),
                minSpawnTime: 210,
                maxSpawnTime: 210,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate7CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate7CurveFollowComponentRef.pActiveCurveY = curveXSin7;
            beetleTemplate7CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate7CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 7,
                spawnerPosition: new Vector2(60, 30),
                minSpawnTime: 220,
                maxSpawnTime: 220,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );

            beetleTemplate8CurveFollowComponentRef.pActiveCurveX = curveY7;
            beetleTemplate8CurveFollowComponentRef.pActiveCurveY = curveXCos7;
            beetleTemplate8CurveFollowComponentRef.pReflectXCurveValues = true;
            beetleTemplate8CurveFollowComponentRef.pReflectYCurveValues = true;

            doUpdateSpawner(
                spawnerNumber: 8,
                spawnerPosition: new Vector2(60, 30),
                minSpawnTime: 230,
                maxSpawnTime: 230,
                maxEnemiesToSpawn: MAX_ENEMIES_TO_SPAWN_50,
                tickWaitBeforeEnable: TIME_BEFORE_TICK_ENABLE_ZERO,
                spawnDuration: SPAWN_DURATION
            );
        }

        /// <summary>
        /// Spawn the Beetles for Level 1 Boss.
        /// </summary>
        private void doSpawnBeetleLevelBoss()
        {
            // Spawns seven boss composites, each with its own start point and fixed velocity. For
            // example, the first starts at (20, -70) with velocity (5, -10).
            doSpawnBoss(new Vector2(20, -70), new Vector2(5, -10));
            doSpawnBoss(new Vector2(-20, 70), new Vector2(-5, -3));
            doSpawnBoss(new Vector2(-50, 0), new Vector2(-15, -7));
            doSpawnBoss(new Vector2(50, 0), new Vector2(5, 12));
            doSpawnBoss(new Vector2(-40, 60), new Vector2(10, 3));
            doSpawnBoss(new Vector2(10, -70), new Vector2(-10, 12));
            doSpawnBoss(new Vector2(-10, 70), new Vector2(10, 12));
        }

        /// <summary>
        /// Method to spawn the level 1 boss enemy and register in master list.
        /// Also add a floating health bar at the designated mount point. 
        /// Velocity is set here instead of in a curve. 
        /// </summary>
        /// <param name="spawnPosition"></param>
        /// <param name="spawnVelocity"></param>
        private void doSpawnBoss(Vector2 spawnPosition, Vector2 spawnVelocity)
        {
            // Builds one boss. It clones the composite, a spawner and a health bar from the
            // database, and mounts three spawner clones and the health bar onto the composite's
            // link points. Then it adds the composite to activeEnemies and registers it. No field
            // keeps a reference, so the boss is reachable from here only through activeEnemies.
            T2DSceneObject myCompositeObject;
            T2DSpawnObject mySpawnObject;
            T2DSceneObject myBossHealthBar;

            // If a lookup yields null, the Clone call on it throws NullReferenceException. The
            // `as` cast yields null if the clone is not a T2DSceneObject.
            myCompositeObject = TorqueObjectDatabase.Instance.FindObject("level1BossTemplate").Clone() as T2DSceneObject;
            mySpawnObject = (T2DSpawnObject)TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>("bossEnemySpawner1").Clone();
            T2DSceneObject mySpawnTemplate = (T2DSceneObject)mySpawnObject.SpawnTemplate.Clone();
            myBossHealthBar = TorqueObjectDatabase.Instance.FindObject("enemyhealthBar").Clone() as T2DSceneObject;

            // These settings are made on mySpawnObject before the three link-point clones are
            // taken from it.
            mySpawnObject.SpawnEnabled = true;
            mySpawnObject.IsTemplate = false;
            // This is 1000, against 50 or 75 for the wave spawners.
            mySpawnObject.pMaxTimesToSpawn = 1000;

            // Three clones of the configured spawner, one for each link point on the composite.
            T2DSpawnObject myLinkPoint1 = (T2DSpawnObject)mySpawnObject.Clone();
            T2DSpawnObject myLinkPoint2 = (T2DSpawnObject)mySpawnObject.Clone();
            T2DSpawnObject myLinkPoint3 = (T2DSpawnObject)mySpawnObject.Clone();

            // The composite is positioned before anything is mounted on it.
            myCompositeObject.Position = spawnPosition;

            // Mounts each spawner clone at a named link point on the composite. The third argument
            // is true for every mount, including the health bar's.
            myLinkPoint1.Mount(myCompositeObject, "LinkPoint1", true);
            myLinkPoint2.Mount(myCompositeObject, "LinkPoint2", true);
            myLinkPoint3.Mount(myCompositeObject, "LinkPoint3", true);
            // The health bar is mounted at the link point "heathBarLinkPoint", spelled exactly as
            // shown. TrackMountRotation is then turned off for the bar only.
            myBossHealthBar.Mount(myCompositeObject, "heathBarLinkPoint", true);
            myBossHealthBar.TrackMountRotation = false;

            // The explicit cast throws InvalidCastException if the cloned health bar is not a
            // T2DStaticSprite.
            myCompositeObject.Components.FindComponent<FloatingHealthBarComponent>().pMountedHealthBar = (T2DStaticSprite)myBossHealthBar;
            myCompositeObject.Physics.Velocity = spawnVelocity;

            // Added to activeEnemies before registration. doRunBeetleLevel's completion check
            // waits for this list to be empty, so every boss added here holds off completion while
            // it stays listed.
            LevelManagerComponent.activeEnemies.Add(myCompositeObject);
            // Only the composite is registered here. The link points and the health bar are
            // attached to it by Mount, but this method does not register them.
            TorqueObjectDatabase.Instance.Register(myCompositeObject);
        }

    }
}
