/*
 * Runs the robot level as a schedule keyed on the tick count passed to doRunRobotLevel. On fixed
 * ticks it loads motion curves, builds the block formations, starts them moving, removes them,
 * stamps out block-shaped enemy groups and finally spawns four bosses. Each formation is built
 * early by doInitRobotLevel as a clone of the robot mount template, with a grid of cloned bee
 * sprites mounted on named link points, and is registered while its curve follower is inactive. A
 * spawn method later switches the follower on and makes the mounted sprites visible. Cleanup marks
 * registered mounts for deletion and puts unregistered placeholders in their fields. After tick
 * 117 the level completes once LevelManagerComponent.activeEnemies is empty, and the next call
 * either moves the campaign to the bee level or ends the game.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using StarterGame2D.WaveDefinitions;
using GarageGames.Torque.Core;
using GarageGames.Torque.Platform;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using GarageGames.Torque.SceneGraph;
using Microsoft.Xna.Framework.Audio;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Util;

namespace StarterGame2D.WaveDefinitions
{
    /// <summary>
    /// Holds one run of the robot level: the loaded curves, the nine formation mounts, the two
    /// flags and the wave state. Its public surface is the constructor, robotLevelState with its
    /// enum, and doRunRobotLevel.
    /// </summary>
    public class RobotLevelWaveDefinitions
    {
        /// <summary>
        /// Name looked up in TorqueObjectDatabase for every formation mount. Each init method
        /// clones the object it finds, so the template object itself is never moved or registered
        /// by this class.
        /// </summary>
        static string ROBOT_MOUNT_TEMPLATE = "enemyRobotMountTemplate";
        /// <summary>
        /// Bee sprite template. Each formation clones it once into a hidden local template and then
        /// clones that local copy for every grid cell.
        /// </summary>
        static string BEE_TEMPLATE = "beeEnemyTemplate";

        /// <summary>
        /// Template for the free-moving block enemies of waves 6 to 10. Each doTetris method
        /// configures one clone of it, and doSpawnEnemiesManually clones that clone again for every
        /// cell.
        /// </summary>
        static string ROBOT_CURVE_FOLLOW_TEMPLATE = "enemyRobotCurveTemplate";
        
        /// <summary>
        /// Does no work. Nothing is loaded until doRunRobotLevel reaches its init step, so the
        /// curve and mount fields hold null until then.
        /// </summary>
        public RobotLevelWaveDefinitions() { }


        /// <summary>
        /// Asset names that doInitActiveCurveDefs appends to data\\curves\\. X and Y are separate
        /// assets, paired on each curve follower as pActiveCurveX and pActiveCurveY.
        /// </summary>
        static string ROBOT_LEVEL_CURVE_X_1 = "CurveX2-1";
        static string ROBOT_LEVEL_CURVE_Y_1 = "CurveY2-1";

        /// <summary>
        /// Curve pair used by the left and right four-way traps.
        /// </summary>
        static string ROBOT_LEVEL_CURVE_X_1_1 = "CurveX2-1-1";
        static string ROBOT_LEVEL_CURVE_Y_1_1 = "CurveY2-1-1";

        /// <summary>
        /// A Y curve with no matching X curve here. The top and bottom traps pair it with
        /// curveX2_1.
        /// </summary>
        static string ROBOT_LEVEL_CURVE_Y_1_2 = "CurveY2-1-2";

        /// <summary>
        /// Shared by both ghost mounts. The second ghost mount reflects their values on both axes.
        /// </summary>
        static string ROBOT_LEVEL_CURVE_X_GHOST1 = "CurveX2Ghost1";
        static string ROBOT_LEVEL_CURVE_Y_GHOST1 = "CurveY2Ghost1";

        /// <summary>
        /// This pair drives the straight and S shapes. curveY2_10 is the Y curve for all five block
        /// shapes of waves 6 to 10.
        /// </summary>
        static string ROBOT_LEVEL_CURVE_X_10 = "CurveX2-10";
        static string ROBOT_LEVEL_CURVE_Y_10 = "CurveY2-10";

        /// <summary>
        /// Alternative X curves: _10_1 drives the square and T shapes, and _10_2 drives the L
        /// shape.
        /// </summary>
        static string ROBOT_LEVEL_CURVE_X_10_1 = "CurveX2-10-1";
        static string ROBOT_LEVEL_CURVE_X_10_2 = "CurveX2-10-2";

        /// <summary>
        /// Loaded by doInitActiveCurveDefs. The init and block methods assign these references to
        /// curve followers, so the curves must be loaded before any of those methods run.
        /// </summary>
        Curve curveX2_1;
        Curve curveY2_1;

        Curve curveX2_1_1;
        Curve curveY2_1_1;

        Curve curveY2_1_2;

        Curve curveX2Ghost1;
        Curve curveY2Ghost1;

        Curve curveX2_10;
        Curve curveY2_10;

        Curve curveX2_10_1;
        Curve curveX2_10_2;

        /// <summary>
        /// Formation mounts filled by the init methods, each holding a grid of bee sprites on link
        /// points. Cleanup replaces each with a new, never-registered T2DSceneObject, so none of
        /// these fields is null after init.
        /// </summary>
        T2DSceneObject retroMountSceneObj;
        T2DSceneObject defenseMountSceneObj;
        T2DSceneObject deployMountSceneObj;
        T2DSceneObject ghost1MountSceneObj;
        T2DSceneObject ghost2MountSceneObj;
        /// <summary>
        /// The four mounts that wave 5 starts together at tick 70.
        /// </summary>
        T2DSceneObject fourWayTrapTop;
        T2DSceneObject fourWayTrapBottom;
        T2DSceneObject fourWayTrapLeft; 
        T2DSceneObject fourWayTrapRight;
        

        /**********STATES***********/
        public ROBOT_LEVEL_STATE robotLevelState;

        /// <summary>
        /// When true, the tick schedule is skipped entirely and the completion check runs on every
        /// call.
        /// </summary>
        bool skipToBoss = false;

        /// <summary>
        /// Works together with skipToBoss. The direct-to-boss setup runs only while both flags are
        /// true, and it clears this flag when it finishes, so the setup happens on a single call.
        /// </summary>
        bool testingBossFirstPass = false;

        /// <summary>
        /// Set only by doRunRobotLevel. ROBOT_LEVEL_COMPLETE is the value that triggers the
        /// hand-off to the bee level or game over on the following call.
        /// </summary>
        public enum ROBOT_LEVEL_STATE
        {
            ROBOT_LEVEL_WAVE1,
            ROBOT_LEVEL_WAVE5,
            ROBOT_LEVEL_WAVE10,
            ROBOT_LEVEL_COMPLETE,
        }

        /// <summary>
        /// Called with the level's tick count; in the switch, a tick that has no case does nothing.
        /// Schedule: tick 1 runs init, 2 starts retro, 12 defense, 21 deploy. Tick 62 removes retro
        /// and deploy and then starts the ghosts; tick 70 removes defense and then starts the
        /// four-way traps. Ticks 104 to 114 spawn block shapes, 116 removes every formation and 117
        /// spawns the bosses.
        /// </summary>
        public void doRunRobotLevel(int tickCounter)
        {
            
            // Direct-to-boss setup. It runs the same init as tick 1 and the same cleanup as tick
            // 116, so every formation is created and then marked for deletion in the same call.
            // The init is still needed because doCleanUp reads IsRegistered on every mount field,
            // and those fields stay null until the init methods run.
            if(skipToBoss && testingBossFirstPass == true)
            {
				// OPTIONAL -- START IN MIDDLE OF LEVE
                BackGroundMusicSoundController.CURRENT_BACKGROUND_MUSIC_STATE = BackGroundMusicSoundController.BACKGROUND_MUSIC_STATE.PLAY_ROBOT_LEVEL_MUSIC;
                // Switches the music the same way tick 1 does, by setting the shared state and
                // then applying it.
                BackGroundMusicSoundController.DoSwitchBackGroundMusicState();

                // Announces the robot level title. Tick 1 does not do this; it only hides the
                // loading screen.
                GarageGames.Torque.Core.TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_ROBOTS);


                doInitRobotLevel();

                // Set before cleanup. WAVE10 is not COMPLETE, so the completion check below still
                // waits on activeEnemies while the bosses are alive.
                robotLevelState = ROBOT_LEVEL_STATE.ROBOT_LEVEL_WAVE10;

                doCleanUp();

              GC.Collect();

              // Spawns the same four bosses as tick 117. Each one is added to activeEnemies, so
              // the completion check cannot pass until those bosses leave that list.
              doSpawnRobotLevelBoss();

              // Cleared so later calls skip this branch. Because skipToBoss stays true, the tick
              // switch below is also skipped, and only the completion logic runs from here on.
              testingBossFirstPass = false;

              GarageGames.Torque.Core.TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.GUI_LEVEL_LOADING_HIDE_EVENT_STRING);
           }

            
            else if (skipToBoss == false)
            {
                // Only the listed ticks do work. A tick value that arrives twice reruns its step;
                // for example, a second tick 117 would spawn four more bosses.
                switch (tickCounter)
                {


                    // First tick: music switch and full init. All formations now exist and are
                    // registered, but they stay still and unseen, because each init sets pIsActive
                    // to false and builds the sprites from a hidden bee template.
                    case 1:

                        BackGroundMusicSoundController.CURRENT_BACKGROUND_MUSIC_STATE = BackGroundMusicSoundController.BACKGROUND_MUSIC_STATE.PLAY_ROBOT_LEVEL_MUSIC;
                        BackGroundMusicSoundController.DoSwitchBackGroundMusicState();


                        doInitRobotLevel();

                        // Starting state. The switch itself never reads robotLevelState; only the
                        // completion logic below checks it.
                        robotLevelState = ROBOT_LEVEL_STATE.ROBOT_LEVEL_WAVE1;

                        // Hides the loading screen once init has finished building every
                        // formation.
                        GarageGames.Torque.Core.TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.GUI_LEVEL_LOADING_HIDE_EVENT_STRING);




                        break;

                    case 2:

                        // Forces a full garbage collection before each wave starts. Most scheduled
                        // steps below repeat this before spawning.
                        GC.Collect();

                        // Starts the retro formation built at tick 1.
                        doSpawnRobotLevelWave1();

                        break;


                    case 12:

                        GC.Collect();

                        // Starts the defense formation, which stays active until tick 70.
                        doSpawnRobotLevelWave2();

                        break;


                    case 21:

                        GC.Collect();
                        // Starts the deploy formation, which is removed at tick 62.
                        doSpawnRobotLevelWave3();
                        break;




                    case 62:

                        // Retro and deploy are marked for deletion before the ghosts start.
                        // Defense stays until tick 70, so for eight ticks the ghosts share the
                        // screen with it.
                        doCleanUpRetro();
                        doCleanUpDeployBlock();

                        GC.Collect();

                        doSpawnRobotLevelWave4();

                        break;

                    case 70:
                        // Removes the last of the three early formations before the four traps
                        // start together.
                        doCleanUpDefenseBlock();


                        GC.Collect();

                        doSpawnRobotLevelWave5();
                        break;

                    case 104:

                        GC.Collect();
                        // Ticks 104 to 114 each register a fresh group of block enemies. They
                        // reuse five shape builders in this order: straight, square, L, S, T, L,
                        // square, T, straight, S.
                        doSpawnRobotLevelWave6();

                        break;


                    case 105:



                        break;

                    case 106:
                        GC.Collect();
                        doSpawnRobotLevelWave7();

                        break;

                    case 107:


                        GC.Collect();
                        doSpawnRobotLevelWave8();


                        break;


                    case 108:

                        GC.Collect();
                        doSpawnRobotLevelWave9();


                        break;


                    case 109:


                        GC.Collect();
                        doSpawnRobotLevelWave10();

                        break;

                    case 110:
                        GC.Collect();
                        doSpawnRobotLevelWave8();

                        break;

                    case 111:

                        GC.Collect();
                        doSpawnRobotLevelWave7();

                        break;

                    case 112:


                        GC.Collect();
                        doSpawnRobotLevelWave10();
                        break;

                    case 113:


                        GC.Collect();
                        doSpawnRobotLevelWave6();
                        break;

                    case 114:

                        GC.Collect();
                        doSpawnRobotLevelWave9();
                        break;


                    case 115:



                        break;


                    case 116:

                        // Marks and resets every mount. Retro, deploy and defense already hold
                        // unregistered placeholders from ticks 62 and 70, so doCleanUp passes over
                        // them.
                        robotLevelState = ROBOT_LEVEL_STATE.ROBOT_LEVEL_WAVE10;

                        doCleanUp();

                        
                        break;

                    case 117:

                        
                        // Bosses spawn one tick after cleanup. From tick 118 on, the check below
                        // starts watching activeEnemies.
                        doSpawnRobotLevelBoss();


                        break;


                    default:

                        break;
                }
            }




            // On the normal path nothing else happens through tick 117, so the level cannot finish
            // before its boss step has run.
            if(skipToBoss == false && tickCounter <= 117)
            {
            }

            else
            {
                // Acts on a state set by an earlier call: completion is detected on one call and
                // handled on the next. For example, if the bosses are gone at tick 130, that call
                // sets COMPLETE, and the call with tick 131 runs the transition.
                if (robotLevelState == ROBOT_LEVEL_STATE.ROBOT_LEVEL_COMPLETE)
                {

                    // Campaign play moves to the bee level. The level manager state is switched,
                    // statistics are shown and the bee title is announced. The tick counter is
                    // then reset to 0 with the first-pass flag set, so counting starts over.
                    if (LevelManagerComponent.isCampaignMode == true)
                    {

                        LevelManagerComponent.LevelManagerState = LevelManagerComponent.LEVELMANAGER_STATE.BEE_LEVEL;
                        Game._myGame.showLevelStatisticsSummary();
                        GarageGames.Torque.Core.TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_BEES);

                        // Resets the shared tick counter. Without this, the next level would
                        // receive tick values past those this schedule uses.
                        LevelManagerComponent.DoResetTickCounter(0);
                        LevelManagerComponent.isLevelTickFirstPass = true;
                        GC.Collect();
                    }

                    else
                    {
                        // Outside campaign mode, finishing this level ends the game.
                        Game.GameState.doGameOver();
                    }

                }

                else if (skipToBoss == true || (tickCounter > 110 && robotLevelState != ROBOT_LEVEL_STATE.ROBOT_LEVEL_COMPLETE))
                {
                    // On the normal path this branch runs only past tick 117, so the tick > 110
                    // test always holds there. Within this class only doSpawnBoss adds to
                    // activeEnemies; the block enemies from doSpawnEnemiesManually are not added.
                    // In effect this waits for the bosses to be removed from that list.
                    if (LevelManagerComponent.activeEnemies.Count == 0)
                    {
                        // Picked up on the next call by the branch above.
                        robotLevelState = ROBOT_LEVEL_STATE.ROBOT_LEVEL_COMPLETE;
                    }
                }
            }
        }

        /**************INIT/ CLEAN UP **************************/
        private void doInitRobotLevel()
        {
            // Curves are loaded first because every formation init below assigns these curve
            // fields to its follower, and the fields would still be null otherwise.
            doInitActiveCurveDefs();

            doInitRetroBlock();

            doInitDefenseBlock();

            doInitDeployBlock();

            doInitGhost1();

            // Must follow doInitGhost1, because it clones ghost1MountSceneObj.
            doInitGhost2();

            // Builds all four trap mounts.
            doInitFourWayTrapArrays();
        }

        /// <summary>
        /// Each curve is loaded through the game's ContentManager from data\\curves\\ plus its
        /// asset name. Followers that are given the same field share the same Curve reference.
        /// </summary>
        private void doInitActiveCurveDefs()
        {

            curveX2_1 = Game._myGame.Content.Load<Curve>("data\\curves\\" + ROBOT_LEVEL_CURVE_X_1);
            curveY2_1 = Game._myGame.Content.Load<Curve>("data\\curves\\" + ROBOT_LEVEL_CURVE_Y_1);

            curveX2_1_1 = Game._myGame.Content.Load<Curve>("data\\curves\\" + ROBOT_LEVEL_CURVE_X_1_1);
            curveY2_1_1 = Game._myGame.Content.Load<Curve>("data\\curves\\" + ROBOT_LEVEL_CURVE_Y_1_1);

            curveY2_1_2 = Game._myGame.Content.Load<Curve>("data\\curves\\" + ROBOT_LEVEL_CURVE_Y_1_2);

            curveX2Ghost1 = Game._myGame.Content.Load<Curve>("data\\curves\\" + ROBOT_LEVEL_CURVE_X_GHOST1);
            curveY2Ghost1 = Game._myGame.Content.Load<Curve>("data\\curves\\" + ROBOT_LEVEL_CURVE_Y_GHOST1);

            curveX2_10 = Game._myGame.Content.Load<Curve>("data\\curves\\" + ROBOT_LEVEL_CURVE_X_10);
            curveY2_10 = Game._myGame.Content.Load<Curve>("data\\curves\\" + ROBOT_LEVEL_CURVE_Y_10);

            curveX2_10_1 = Game._myGame.Content.Load<Curve>("data\\curves\\" + ROBOT_LEVEL_CURVE_X_10_1);
            curveX2_10_2 = Game._myGame.Content.Load<Curve>("data\\curves\\" + ROBOT_LEVEL_CURVE_X_10_2);
        }

        /// <summary>
        /// Builds a 27 by 9 grid of bee sprites on a mount 162 units wide. Every cell gets a sprite
        /// and a link point. The listed cells go through doMoveToForeground; the rest keep the
        /// template's frame and layer, which draws a pattern into the grid. The mount is registered
        /// with its follower inactive until wave 1 starts it.
        /// </summary>
        private void doInitRetroBlock()
        {
            retroMountSceneObj = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_MOUNT_TEMPLATE).Clone() as T2DSceneObject;
            // Link points for all 243 cells are added to this component before the mount is
            // registered.
            T2DLinkPointComponent retroMountLinkPointComponent = retroMountSceneObj.Components.FindComponent<T2DLinkPointComponent>();

            // 162 is 27 columns times 6 units. The y index runs along the width.
            retroMountSceneObj.Size = new Vector2(162, 54);
            retroMountSceneObj.Position = new Vector2(-55, -60);

            // Inactive until doEnableCurveFollowSceneObject switches it on at tick 2. Every
            // formation mount sets pFollowByPosition to true.
            retroMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pIsActive = false;
            retroMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_1;
            retroMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_1;
            retroMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pFollowByPosition = true;

            // Hidden before the per-cell clones are made. doEnableCurveFollowSceneObject later
            // sets Visible on every mounted sprite.
            T2DSceneObject retroBeeTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_TEMPLATE).Clone() as T2DSceneObject;
            retroBeeTemplate.Visible = false;

            // y indexes the 27 positions across the width and x the 9 positions across the height.
            for (int y = 0; y < 27; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    T2DSceneObject retroBlock = null;

                    retroBlock = retroBeeTemplate.Clone() as T2DSceneObject;

                    // FRONT (Foreground objects)
                    if (y == 1 && x >= 1 && x <= 7)
                    {
                        // The else-if chain takes at most one branch per cell, and every branch
                        // does the same thing, so the chain only decides whether a cell is
                        // foreground. Rows y 0, 5, 10, 16, 21 and 26 and columns x 0 and 8 never
                        // match, which leaves background borders and gap rows between foreground
                        // rows.
                        retroBlock = doMoveToForeground(retroBlock);
                        
                    }

                    else if (y == 2 && (x == 3 || x == 4 || x == 7))
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if (y == 3 && (x == 2 || x == 4 || x == 7))
                    {
                        retroBlock = doMoveToForeground(retroBlock);
                    }


                    else if (y == 4 && (x == 1 || x == 5 || x == 6))
                    {
                        retroBlock = doMoveToForeground(retroBlock);
                    }


                    else if (y == 6 && x >= 1 && x <= 7)
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if ((y == 7 || y == 8) && (x == 1 || x == 4 || x == 7))
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }


                    else if (y == 9 && (x == 1 || x == 7))
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if (y == 11 && x == 7)
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if (y == 12 && x == 7)
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if (y == 13 && x >= 1 && x <= 7)
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if (y == 14 && x == 7)
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if (y == 15 && x == 7)
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if (y == 17 && x >= 1 && x <= 7)
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if (y == 18 && (x == 3 || x == 4 || x == 7))
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if (y == 19 && (x == 2 || x == 4 || x == 7))
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }


                    else if (y == 20 && (x == 1 || x == 5 || x == 6))
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if (y == 22 && x >= 2 && (x <= 6))
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if ((y == 23 || y == 24) && (x == 1 || x == 7))
                    {
                        retroBlock = doMoveToForeground(retroBlock);

                    }

                    else if (y == 25 && (x >= 2 && x <= 6))
                    {
                        retroBlock = doMoveToForeground(retroBlock);
                    }
                
                    // Adds a link point named linkPoint<y>-<x> at (y/27, -x/9). For example, y 13
                    // and x 4 give linkPoint13-4 at about (0.481, -0.444). Offsets range from 0 to
                    // 26/27 along x and from 0 to -8/9 along y.
                    retroMountLinkPointComponent.AddLinkPoint("linkPoint" + y + "-" + x, new Vector2((float)y / 27, (float)(-x) / 9), retroMountSceneObj.Rotation);
                    // Mounts the sprite on the link point just added, so the name string built in
                    // both calls must match exactly.
                    retroBlock.Mount(retroMountSceneObj, "linkPoint" + y + "-" + x, true);


                }
            }


             // Registered only after all 243 sprites are mounted.
             TorqueObjectDatabase.Instance.Register(retroMountSceneObj);

        }
        /// <summary>
        /// Same construction as doInitRetroBlock, with a 36 by 9 grid on a mount 216 units wide (36
        /// times 6), placed at (-65, -60) and with its own foreground pattern.
        /// </summary>
        private void doInitDefenseBlock()
        {
            defenseMountSceneObj = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_MOUNT_TEMPLATE).Clone() as T2DSceneObject;
            T2DLinkPointComponent defenseMountLinkPointComponent = defenseMountSceneObj.Components.FindComponent<T2DLinkPointComponent>();

            defenseMountSceneObj.Size = new Vector2(216, 54);
            defenseMountSceneObj.Position = new Vector2(-65, -60);

            defenseMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pIsActive = false;
            defenseMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_1;
            defenseMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_1;
            defenseMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pFollowByPosition = true;

            // Hidden local bee template, so the grid stays unseen until
            // doEnableCurveFollowSceneObject at tick 12.
            T2DSceneObject defenseBeeTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_TEMPLATE).Clone() as T2DSceneObject;
            defenseBeeTemplate.Visible = false;

            for (int y = 0; y < 36; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    T2DSceneObject defenseBlocks = null;

                    defenseBlocks = defenseBeeTemplate.Clone() as T2DSceneObject;

                    // FRONT (Foreground objects)
                    if (y == 1 && x >= 1 && x <= 7)
                    {
                        // Rows y 0, 5, 10, 15, 20, 25, 30 and 35 and columns x 0 and 8 never match
                        // a branch. The foreground pattern therefore sits inside a background
                        // border, with a gap row every five positions.
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 2 && (x == 1 || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 3 && (x == 1 || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }


                    else if (y == 4 && (x >= 2 && x <= 6))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }



                    else if (y == 6 && x >= 1 && x <= 7)
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if ((y == 7 || y == 8) && (x == 1 || x == 4 || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }


                    else if (y == 9 && (x == 1 || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 11 && x >= 1 && x <= 7)
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 12 && (x == 4 || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 13 && (x == 4 || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 14 && x == 7)
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 16 && x >= 1 && x <= 7)
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if ((y == 17 || y == 18) && (x == 1 || x == 4 || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }


                    else if (y == 19 && (x == 1 || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 21 && x >= 1 && x <= 7)
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 22 && x == 5)
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 23 && x == 4)
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 24 && x >= 1 && x <= 7)
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 26 && (x == 2 || x == 5 || x == 6))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if ((y == 27) && (x == 1 || x == 4 || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if ((y == 28) && (x == 1 || x == 4  || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if (y == 29 && (x == 2 || x == 3  || x == 6))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }


                    else if (y == 31 && x >= 1 && x <= 7)
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }

                    else if ((y == 32 || y == 33) && (x == 1 || x == 4 || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }


                    else if (y == 34 && (x == 1 || x == 7))
                    {
                        defenseBlocks = doMoveToForeground(defenseBlocks);

                    }



                    // BACK (Background objects)
                    defenseMountLinkPointComponent.AddLinkPoint("linkPoint" + y + "-" + x, new Vector2((float)y / 36, (float)(-x) / 9), defenseMountSceneObj.Rotation);
                    // The link point just added sits at (y/36, -x/9). For example, y 18 and x 4
                    // give linkPoint18-4 at (0.5, -0.444).
                    defenseBlocks.Mount(defenseMountSceneObj, "linkPoint" + y + "-" + x, true);


                }
            }

            // Registered with 324 mounted sprites, while the follower is still inactive.
            TorqueObjectDatabase.Instance.Register(defenseMountSceneObj);

        }
        /// <summary>
        /// Same construction as doInitRetroBlock, with a 34 by 9 grid, placed at (-60, -60).
        /// </summary>
        private void doInitDeployBlock()
        {
            deployMountSceneObj = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_MOUNT_TEMPLATE).Clone() as T2DSceneObject;
            T2DLinkPointComponent deployMountLinkPointComponent = deployMountSceneObj.Components.FindComponent<T2DLinkPointComponent>();

            // Width 204 matches 34 columns times 6 units, and the link points below divide y by
            // 34.
            deployMountSceneObj.Size = new Vector2(204, 54);
            deployMountSceneObj.Position = new Vector2(-60, -60);

            // Inactive until tick 21, when wave 3 starts it.
            deployMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pIsActive = false;
            deployMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_1;
            deployMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_1;
            deployMountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pFollowByPosition = true;

            // Hidden local bee template that every cell below is cloned from.
            T2DSceneObject deployBeeTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_TEMPLATE).Clone() as T2DSceneObject;
            deployBeeTemplate.Visible = false;

            for (int y = 0; y < 34; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    T2DSceneObject deployBlocks = null;

                    deployBlocks = deployBeeTemplate.Clone() as T2DSceneObject;

                    // Rows y 0, 5, 10, 15, 20, 25, 31 and 33 and columns x 0 and 8 never match a
                    // branch, so those cells keep the template's frame and layer.
                    if (y == 1 && x >= 1 && x <= 7)
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 2 && (x == 1 || x == 7))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 3 && (x == 1 || x == 7))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }


                    else if (y == 4 && (x >= 2 && x <= 6))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }



                    else if (y == 6 && x >= 1 && x <= 7)
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if ((y == 7 || y == 8) && (x == 1 || x == 4 || x == 7))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }


                    else if (y == 9 && (x == 1 || x == 7))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 11 && x >= 1 && x <= 7)
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 12 && (x == 4 || x == 7))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 13 && (x == 4 || x == 7))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 14 && (x == 5 || x == 6))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 16 && x >= 1 && x <= 7)
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if ((y == 17 || y == 18) && (x == 1))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }


                    else if (y == 19 && (x == 1))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 21 && x >= 2 && x <= 6)
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if ((y == 22 || y == 23) && (x == 1 || x == 7))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }


                    else if (y == 24 && x >= 2 && x <= 6)
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 26 && (x == 7))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }


                    else if (y ==  27 && (x == 6))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                     else if (y == 28 && x >= 1 && x <= 5)
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 29 && (x == 6))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 30 && (x == 7))
                    {
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }

                    else if (y == 32 && (x == 1 || x >= 3 && x <= 7))
                    {
                        // && binds tighter than ||, so the test reads x == 1 or x in 3 to 7. Cells
                        // 1, 3, 4, 5, 6 and 7 move forward, and x 2 stays in the background.
                        deployBlocks = doMoveToForeground(deployBlocks);

                    }


                   // y is divided by the 34 columns, as the retro and defense blocks divide by
                   // their own column counts.
                   deployMountLinkPointComponent.AddLinkPoint("linkPoint" + y + "-" + x, new Vector2((float)y / 34, (float)(-x) / 9), deployMountSceneObj.Rotation);
                    // For example, y 17 and x 1 give linkPoint17-1 at (0.5, -0.111).
                    deployBlocks.Mount(deployMountSceneObj, "linkPoint" + y + "-" + x, true);
       
                }
            }


            // Registered while its follower is inactive, until tick 21.
            TorqueObjectDatabase.Instance.Register(deployMountSceneObj);

        }
        /// <summary>
        /// Builds a 17 by 17 grid in which only the listed cells get a sprite. A cell that matches
        /// no branch leaves ghost1Block null and gets neither a link point nor a sprite. Cells in
        /// columns 8 to 10 of rows 6 to 8 and 13 to 15 are foreground. The mount is 175 by 200,
        /// placed at (-150, 45), and follows the ghost curve pair.
        /// </summary>
        private void doInitGhost1()
        {
            ghost1MountSceneObj = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_MOUNT_TEMPLATE).Clone() as T2DSceneObject;
            T2DLinkPointComponent ghost1MountLinkPointComponent = ghost1MountSceneObj.Components.FindComponent<T2DLinkPointComponent>();

            // Unlike the flat formations, this mount is taller than it is wide, to suit a square
            // grid.
            ghost1MountSceneObj.Size = new Vector2(175f, 200f);
            ghost1MountSceneObj.Position = new Vector2(-150f, 45f);


            ghost1MountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pIsActive = false;
            ghost1MountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2Ghost1;
            ghost1MountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2Ghost1;
            ghost1MountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pFollowByPosition = true;

            // Hidden local bee template. Only cells picked by the chain below are cloned from it.
            T2DSceneObject ghost1BeeTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_TEMPLATE).Clone() as T2DSceneObject;

            ghost1BeeTemplate.Visible = false;

            for (int y = 0; y < 17; y++)
            {
                for (int x = 0; x < 17; x++)
                {
                    T2DSceneObject ghost1Block = null;

                    /***** OUTLINE OF GHOST WITH UNDESIRABLE *****/
                    // 1nd LAYER
                    if (y == 0 && x >= 0 && x <= 7)
                    {
                        // Each branch assigns a clone; the null check near the end of the loop
                        // decides whether a cell is mounted.
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }

                    // 2nd LAYER
                    else if (y == 1 && x >= 1 && x <= 10)
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }

                    // 3rd LAYER
                    else if (y == 2 && x >= 2 && x <= 11)
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }

                    // 4th LAYER
                    else if (y == 3 && x >= 2 && x <= 12)
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }


                    // 5th LAYER
                    else if (y == 4 && ((x >= 1 && x <= 6) || (x >= 11 && x <= 13)))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }

                    // 6th LAYER
                    else if (y == 5 && ((x >= 0 && x <= 5) || (x >= 12 && x <= 13)))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }

                    // 7th LAYER
                    else if (y == 6 && ((x >= 0 && x <= 5) || (x >= 12 && x <= 14)))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }


                    else if (y == 6 && (x >= 8 && x <= 10))
                    {
                        // Checked only after the row's background branch fails, so a cell gets at
                        // most one sprite. In row 6, cells x 6, 7, 11, 15 and 16 stay empty.
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                        ghost1Block = doMoveToForeground(ghost1BeeTemplate.Clone() as T2DSceneObject);
                    }


                    // 8th LAYER
                    else if (y == 7 && ((x >= 2 && x <= 5) || (x >= 12 && x <= 14)))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }

                    else if (y == 7 && (x >= 8 && x <= 10))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                        ghost1Block = doMoveToForeground(ghost1BeeTemplate.Clone() as T2DSceneObject);
                    }


                    // 9th LAYER
                    else if (y == 8 && ((x >= 2 && x <= 6) || (x >= 11 && x <= 14)))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }

                    else if (y == 8 && (x >= 8 && x <= 10))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                        ghost1Block = doMoveToForeground(ghost1BeeTemplate.Clone() as T2DSceneObject);
                    }

                    // 10TH LAYER
                    else if (y == 9 && (x >= 2 && x <= 14))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }


                    // 11TH LAYER
                    else if (y == 10 && (x >= 0 && x <= 14))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }


                    // 12 END LAYER
                    else if (y == 11 && ((x >= 0 && x <= 6) || (x >= 11 && x <= 13)))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }

                    // 13 LAYER
                    else if (y == 12 && ((x >= 1 && x <= 5) || (x >= 12 && x <= 13)))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }

                    // 14 LAYER
                    else if (y == 13 && ((x >= 2 && x <= 5) || x == 12))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }


                    else if (y == 13 && (x >= 8 && x <= 10))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                        ghost1Block = doMoveToForeground(ghost1BeeTemplate.Clone() as T2DSceneObject);
                    }

                    // 15 LAYER
                    else if (y == 14 && ((x >= 2 && x <= 5) || x == 12))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }

                    else if (y == 14 && (x >= 8 && x <= 10))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                        ghost1Block = doMoveToForeground(ghost1BeeTemplate.Clone() as T2DSceneObject);
                    }

                    else if (y == 15 && (x >= 8 && x <= 10))
                    {
                        // Checked before the row-15 background branch. Cells x 0, 7 and 12 to 16
                        // of this row stay empty.
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                        ghost1Block = doMoveToForeground(ghost1BeeTemplate.Clone() as T2DSceneObject);
                    }


                    // 16 LAYER
                    else if (y == 15 && ((x >= 1 && x <= 6) || x == 11))
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }

                    // 17 END LAYER
                    else if (y == 16 && x >= 0 && x <= 7)
                    {
                        ghost1Block = ghost1BeeTemplate.Clone() as T2DSceneObject;
                    }


                    /*******CLEAR IRRELEVAN SPRITES******/
                    if (ghost1Block != null)
                    {
                        // Both indices are divided by 17 because the grid is square. For example,
                        // y 8 and x 9 give linkPoint8-9 at about (0.471, -0.529).
                        ghost1MountLinkPointComponent.AddLinkPoint("linkPoint" + y + "-" + x, new Vector2((float)y / 17, (float)(-x) / 17), ghost1MountSceneObj.Rotation);
                        ghost1Block.Mount(ghost1MountSceneObj, "linkPoint" + y + "-" + x, true);
                    }
                }

            }


            // Must be registered before doInitGhost2, which reads this field.
            TorqueObjectDatabase.Instance.Register(ghost1MountSceneObj);

        }
        /// <summary>
        /// Clones the finished ghost1 mount instead of building a new grid, flips it horizontally
        /// and places it at (150, -20). Its follower uses the same ghost curves with both X and Y
        /// reflected. This must run after doInitGhost1.
        /// </summary>
        private void doInitGhost2()
        {
            ghost2MountSceneObj = ghost1MountSceneObj.Clone() as T2DSceneObject;
            ghost2MountSceneObj.FlipX = true;
            ghost2MountSceneObj.Position = new Vector2(150, -20);

            ghost2MountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pIsActive = false;
            ghost2MountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2Ghost1;
            ghost2MountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2Ghost1;
            ghost2MountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = true;
            ghost2MountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pReflectYCurveValues = true;
            ghost2MountSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pFollowByPosition = true;

            // Both ghosts stay inactive until tick 62.
            TorqueObjectDatabase.Instance.Register(ghost2MountSceneObj);

        }
        /// <summary>
        /// Sets StartFrame and Layer to 1, which is what marks a cell as foreground in the grids.
        /// The direct cast means any object that is not a T2DAnimatedSprite throws
        /// InvalidCastException. It returns the same instance so callers can assign the result in
        /// one statement.
        /// </summary>
        private T2DSceneObject doMoveToForeground(T2DSceneObject spawnedEnemy)
        {
            ((T2DAnimatedSprite)spawnedEnemy).StartFrame = 1;
            ((T2DAnimatedSprite)spawnedEnemy).Layer = 1;

            return spawnedEnemy;
        }
        /// <summary>
        /// Puts an animated sprite on frame 0, pauses it and clears PlayOnLoad. Like
        /// doMoveToForeground, it casts directly and returns the same instance.
        /// </summary>
        private T2DSceneObject doSetGhostBody1(T2DSceneObject spawnedEnemyTemp)
        {
            ((T2DAnimatedSprite)spawnedEnemyTemp).SetAnimationFrame(0);
            ((T2DAnimatedSprite)spawnedEnemyTemp).PauseAnimation();
            ((T2DAnimatedSprite)spawnedEnemyTemp).PlayOnLoad = false;

            return spawnedEnemyTemp;
        }
        /// <summary>
        /// Builds the four trap mounts that start together at tick 70. Unlike the other formations,
        /// every grid cell is filled and none is moved to the foreground.
        /// </summary>
        private void doInitFourWayTrapArrays()
        {
            doInitFourWayTrapTop();
            doInitFourWayTrapBottom();
            doInitFourWayTrapLeftArray();
            doInitFourWayTrapRight();
        }
        /// <summary>
        /// Builds a 10 by 8 grid, with every cell filled. Link points are divided by 20 rather than
        /// by the grid counts, so the sprites cover offsets 0 to 0.45 along x and 0 to -0.35 along
        /// y on a 300 by 275 mount placed at (-45, -55).
        /// </summary>
        private void doInitFourWayTrapTop()
        {
            fourWayTrapTop = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_MOUNT_TEMPLATE).Clone() as T2DSceneObject;
            T2DLinkPointComponent fourWayTrapTopLinkPointComponent = fourWayTrapTop.Components.FindComponent<T2DLinkPointComponent>();

            fourWayTrapTop.Size = new Vector2(300, 275);
            fourWayTrapTop.Position = new Vector2(-45, -55);

            fourWayTrapTop.Components.FindComponent<AI_CurveFollowComponent>().pIsActive = false;
            fourWayTrapTop.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_1;
            // Pairs curveX2_1 with curveY2_1_2. The bottom trap uses the same pair with both axes
            // reflected.
            fourWayTrapTop.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_1_2;
            fourWayTrapTop.Components.FindComponent<AI_CurveFollowComponent>().pFollowByPosition = true;

            T2DSceneObject fourWayTrapTopBeeTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_TEMPLATE).Clone() as T2DSceneObject;
            fourWayTrapTopBeeTemplate.Visible = false;


            for (int y = 0; y < 10; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    T2DSceneObject fourWayTrapTopBlocks = null;

                    fourWayTrapTopBlocks = fourWayTrapTopBeeTemplate.Clone() as T2DSceneObject;

                    // as yields null when the clone is not a T2DSceneObject; such a cell is
                    // skipped without a link point.
                    if (fourWayTrapTopBlocks != null)
                    {
                        // For example, y 9 and x 7 give linkPoint9-7 at (0.45, -0.35), the far
                        // corner of the grid.
                        fourWayTrapTopLinkPointComponent.AddLinkPoint("linkPoint" + y + "-" + x, new Vector2((float)y / 20, (float)(-x) / 20), fourWayTrapTop.Rotation);
                        fourWayTrapTopBlocks.Mount(fourWayTrapTop, "linkPoint" + y + "-" + x, true);

                    }
                }
            }

            TorqueObjectDatabase.Instance.Register(fourWayTrapTop);

        }
        /// <summary>
        /// Same grid and curve pair as the top trap, placed at (-20, 115) with both curve axes
        /// reflected.
        /// </summary>
        private void doInitFourWayTrapBottom()
        {
            fourWayTrapBottom = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_MOUNT_TEMPLATE).Clone() as T2DSceneObject;
            T2DLinkPointComponent fourWayTrapBottomLinkPointComponent = fourWayTrapBottom.Components.FindComponent<T2DLinkPointComponent>();

            fourWayTrapBottom.Size = new Vector2(300, 275);
            fourWayTrapBottom.Position = new Vector2(-20, 115);

            fourWayTrapBottom.Components.FindComponent<AI_CurveFollowComponent>().pIsActive = false;
            fourWayTrapBottom.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_1;
            fourWayTrapBottom.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = true;
            fourWayTrapBottom.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_1_2;
            fourWayTrapBottom.Components.FindComponent<AI_CurveFollowComponent>().pReflectYCurveValues = true;
            fourWayTrapBottom.Components.FindComponent<AI_CurveFollowComponent>().pFollowByPosition = true;

            T2DSceneObject fourWayTrapBottomBeeTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_TEMPLATE).Clone() as T2DSceneObject;
            fourWayTrapBottomBeeTemplate.Visible = false;


            for (int y = 0; y < 10; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    T2DSceneObject fourWayTrapBottomBlocks = null;

                    fourWayTrapBottomBlocks = fourWayTrapBottomBeeTemplate.Clone() as T2DSceneObject;

                    if (fourWayTrapBottomBlocks != null)
                    {
                        fourWayTrapBottomLinkPointComponent.AddLinkPoint("linkPoint" + y + "-" + x, new Vector2((float)y / 20, (float)(-x) / 20), fourWayTrapBottom.Rotation);
                        fourWayTrapBottomBlocks.Mount(fourWayTrapBottom, "linkPoint" + y + "-" + x, true);

                    }
                }
            }

            TorqueObjectDatabase.Instance.Register(fourWayTrapBottom);

        }
        /// <summary>
        /// Builds a 4 by 18 grid divided by 20, giving offsets 0 to 0.15 along x and 0 to -0.85
        /// along y. The mount is 250 by 275, placed at (-60, 55), and follows curveX2_1_1 with
        /// curveY2_1_1.
        /// </summary>
        private void doInitFourWayTrapLeftArray()
        {
            fourWayTrapLeft = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_MOUNT_TEMPLATE).Clone() as T2DSceneObject;
            T2DLinkPointComponent fourWayTrapLeftLinkPointComponent = fourWayTrapLeft.Components.FindComponent<T2DLinkPointComponent>();

            fourWayTrapLeft.Size = new Vector2(250, 275);
            fourWayTrapLeft.Position = new Vector2(-60, 55);

            fourWayTrapLeft.Components.FindComponent<AI_CurveFollowComponent>().pIsActive = false;
            fourWayTrapLeft.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_1_1;
            fourWayTrapLeft.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_1_1;
            fourWayTrapLeft.Components.FindComponent<AI_CurveFollowComponent>().pFollowByPosition = true;

            T2DSceneObject fourWayTrapLeftBeeTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_TEMPLATE).Clone() as T2DSceneObject;
            fourWayTrapLeftBeeTemplate.Visible = false;


            for (int y = 0; y < 4; y++)
            {
                for (int x = 0; x < 18; x++)
                {
                    T2DSceneObject fourWayTrapLeftBlocks = null;

                    fourWayTrapLeftBlocks = fourWayTrapLeftBeeTemplate.Clone() as T2DSceneObject;

                    if (fourWayTrapLeftBlocks != null)
                    {
                        fourWayTrapLeftLinkPointComponent.AddLinkPoint("linkPoint" + y + "-" + x, new Vector2((float)y / 20, (float)(-x) / 20), fourWayTrapLeft.Rotation);
                        fourWayTrapLeftBlocks.Mount(fourWayTrapLeft, "linkPoint" + y + "-" + x, true);

                    }
                }
            }

            TorqueObjectDatabase.Instance.Register(fourWayTrapLeft);

        }
        /// <summary>
        /// Same as the left trap, placed at (40, 65), with both curve axes reflected.
        /// </summary>
        private void doInitFourWayTrapRight()
        {
            fourWayTrapRight = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_MOUNT_TEMPLATE).Clone() as T2DSceneObject;
            T2DLinkPointComponent fourWayTrapRightLinkPointComponent = fourWayTrapRight.Components.FindComponent<T2DLinkPointComponent>();

            fourWayTrapRight.Size = new Vector2(250, 275);
            fourWayTrapRight.Position = new Vector2(40, 65);

            fourWayTrapRight.Components.FindComponent<AI_CurveFollowComponent>().pIsActive = false;
            fourWayTrapRight.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_1_1;
            fourWayTrapRight.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = true;
            fourWayTrapRight.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_1_1;
            fourWayTrapRight.Components.FindComponent<AI_CurveFollowComponent>().pReflectYCurveValues = true;
            fourWayTrapRight.Components.FindComponent<AI_CurveFollowComponent>().pFollowByPosition = true;

            T2DSceneObject fourWayTrapRightBeeTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(BEE_TEMPLATE).Clone() as T2DSceneObject;
            fourWayTrapRightBeeTemplate.Visible = false;


            for (int y = 0; y < 4; y++)
            {
                for (int x = 0; x < 18; x++)
                {
                    T2DSceneObject fourWayTrapRightBlocks = null;

                    fourWayTrapRightBlocks = fourWayTrapRightBeeTemplate.Clone() as T2DSceneObject;

                    if (fourWayTrapRightBlocks != null)
                    {
                        fourWayTrapRightLinkPointComponent.AddLinkPoint("linkPoint" + y + "-" + x, new Vector2((float)y / 20, (float)(-x) / 20), fourWayTrapRight.Rotation);
                        fourWayTrapRightBlocks.Mount(fourWayTrapRight, "linkPoint" + y + "-" + x, true);

                    }
                }
            }

            TorqueObjectDatabase.Instance.Register(fourWayTrapRight);

        }
        /// <summary>
        /// Marks the mount for deletion only if it is registered, then replaces the field with a
        /// new, never-registered T2DSceneObject. A later doCleanUp then sees IsRegistered as false
        /// and leaves it alone. The field must not be null, so doInitRobotLevel must have run
        /// first.
        /// </summary>
        private void doCleanUpRetro()
        {
            if (retroMountSceneObj.IsRegistered)
            {
                retroMountSceneObj.MarkForDelete = true;
            }

            retroMountSceneObj = new T2DSceneObject();

            GC.Collect();
        }
        /// <summary>
        /// Same pattern as doCleanUpRetro, for the defense mount at tick 70.
        /// </summary>
        private void doCleanUpDefenseBlock()
        {
            if (defenseMountSceneObj.IsRegistered)
            {
                defenseMountSceneObj.MarkForDelete = true;
            }

            defenseMountSceneObj = new T2DSceneObject();

            GC.Collect();
        }
        /// <summary>
        /// Same pattern as doCleanUpRetro, for the deploy mount at tick 62.
        /// </summary>
        private void doCleanUpDeployBlock()
        {
            if (deployMountSceneObj.IsRegistered)
            {
                deployMountSceneObj.MarkForDelete = true;
            }

            deployMountSceneObj = new T2DSceneObject();

            GC.Collect();
        }
        /// <summary>
        /// Marks every still-registered mount for deletion and then resets all the fields. It is
        /// called at tick 116 and in the direct-to-boss setup. Every field must be non-null, so
        /// doInitRobotLevel must have run earlier.
        /// </summary>
        private void doCleanUp()
        {
            if (retroMountSceneObj.IsRegistered)
            {
                retroMountSceneObj.MarkForDelete = true;
            }

            if (defenseMountSceneObj.IsRegistered)
            {
                defenseMountSceneObj.MarkForDelete = true;
            }


            if (deployMountSceneObj.IsRegistered)
            {
                deployMountSceneObj.MarkForDelete = true;
            }

            if (ghost1MountSceneObj.IsRegistered)
            {
                ghost1MountSceneObj.MarkForDelete = true;
            }

            if (ghost2MountSceneObj.IsRegistered)
            {
                ghost2MountSceneObj.MarkForDelete = true;
            }

            if (retroMountSceneObj.IsRegistered)
            {
                retroMountSceneObj.MarkForDelete = true;
            }


            if (fourWayTrapTop.IsRegistered)
            {
                fourWayTrapTop.MarkForDelete = true;
            }

            if (fourWayTrapBottom.IsRegistered)
            {
                fourWayTrapBottom.MarkForDelete = true;
            }

            if (fourWayTrapLeft.IsRegistered)
            {
                fourWayTrapLeft.MarkForDelete = true;
            }

            if (fourWayTrapRight.IsRegistered)
            {
                fourWayTrapRight.MarkForDelete = true;
            }


            // The reset comes after marking, so the placeholders stop any later cleanup from
            // touching mounts that are already marked.
            doResestDataStructures();


            GC.Collect();
        }
        /// <summary>
        /// Gives every mount field a new, empty, unregistered T2DSceneObject, so later IsRegistered
        /// checks are false and the fields are not null.
        /// </summary>
        private void doResestDataStructures()
        {
            retroMountSceneObj = new T2DSceneObject();

            defenseMountSceneObj = new T2DSceneObject();

            deployMountSceneObj = new T2DSceneObject();

            ghost1MountSceneObj = new T2DSceneObject();

            ghost2MountSceneObj = new T2DSceneObject();

            retroMountSceneObj = new T2DSceneObject();

            fourWayTrapTop = new T2DSceneObject();

            fourWayTrapBottom = new T2DSceneObject();

            fourWayTrapLeft = new T2DSceneObject();

            fourWayTrapRight = new T2DSceneObject();
        }

        /************SPAWN FUNCTIONS********************/
        private void doSpawnRobotLevelWave1()
        {
			// Retro Block
            doEnableCurveFollowSceneObject(retroMountSceneObj);

            GC.Collect();
        }

        /// <summary>
        /// Starts the defense formation at tick 12.
        /// </summary>
        private void doSpawnRobotLevelWave2()
        {
			// Tetris Block
            doEnableCurveFollowSceneObject(defenseMountSceneObj);
        }

        /// <summary>
        /// Starts the deploy formation at tick 21.
        /// </summary>
        private void doSpawnRobotLevelWave3()
        {
            doEnableCurveFollowSceneObject(deployMountSceneObj);
        }

        /// <summary>
        /// Starts both ghost mounts together at tick 62, right after retro and deploy are cleaned
        /// up.
        /// </summary>
        private void doSpawnRobotLevelWave4()
        {
			// Ghost Body
            doEnableCurveFollowSceneObject(ghost1MountSceneObj);
            doEnableCurveFollowSceneObject(ghost2MountSceneObj);
        }

        /// <summary>
        /// Starts all four trap mounts at tick 70. Each follows its own curve pair or reflection.
        /// </summary>
        private void doSpawnRobotLevelWave5()
        {
            doEnableCurveFollowSceneObject(fourWayTrapTop);
            doEnableCurveFollowSceneObject(fourWayTrapBottom);
            doEnableCurveFollowSceneObject(fourWayTrapLeft);
            doEnableCurveFollowSceneObject(fourWayTrapRight);
        }

        private void doSpawnRobotLevelWave6()
        {
            doTetrisStraightBlock();
        }

        /// <summary>
        /// Configures one block template clone and stamps an 8 by 2 group from it. x runs 23, 17,
        /// down to -19, and y is -50 and -56, for 16 enemies in all.
        /// </summary>
        private void doTetrisStraightBlock()
        {
            T2DSceneObject straightBlockSceneObj = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_CURVE_FOLLOW_TEMPLATE).Clone() as T2DSceneObject;

            straightBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_10;
            straightBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_10;
            // Set on the template before doSpawnEnemiesManually clones it. The template itself is
            // never registered.
            straightBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pAddTickCallBackOnRegister = true;

            //                   xEnemies             yEnemies    arthikeSceneObj Xpos         Xposoffset         Ypos     YposOffset
            doSpawnEnemiesManually(8, 2, straightBlockSceneObj, 23, 6, -50, 6);
        }

        private void doSpawnRobotLevelWave7()
        {
            doTetrisSquare();
        }
        /// <summary>
        /// Stamps a 4 by 4 group from (8, -50): x is 8, 2, -4 and -10, and y runs from -50 to -68.
        /// It follows curveX2_10_1 with curveY2_10.
        /// </summary>
        private void doTetrisSquare()
        {
            T2DSceneObject curveLeftBlockSceneObj = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_CURVE_FOLLOW_TEMPLATE).Clone() as T2DSceneObject;

            curveLeftBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_10_1;
            curveLeftBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_10;
            curveLeftBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pAddTickCallBackOnRegister = true;

            //                       xEnemies             yEnemies    arthikeSceneObj Xpos         Xposoffset         Ypos     YposOffset
            doSpawnEnemiesManually(4, 4, curveLeftBlockSceneObj, 8, 6, -50, 6);
        }

        private void doSpawnRobotLevelWave8()
        {
            doTetrisLBlock();
        }

        /// <summary>
        /// Stamps two groups from one template. A 6 by 2 bar sits at x 8 to -22 and y -50 and -56.
        /// A 2 by 2 block sits at x 8 and 2 and y -38 and -44, against the bar's first two columns,
        /// forming an L of 16 enemies.
        /// </summary>
        private void doTetrisLBlock()
        {
            T2DSceneObject lBlockSceneObj = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_CURVE_FOLLOW_TEMPLATE).Clone() as T2DSceneObject;

            lBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_10_2;
            lBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_10;
            lBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pAddTickCallBackOnRegister = true;

            //                   xEnemies             yEnemies    arthikeSceneObj Xpos  Xposoffset   Ypos  YposOffset
            doSpawnEnemiesManually(6, 2, lBlockSceneObj, 8, 6, -50, 6);
            doSpawnEnemiesManually(2, 2, lBlockSceneObj, 8, 6, -38, 6);
        }

        private void doSpawnRobotLevelWave9()
        {
            doTetrisSBlock();
        }

        /// <summary>
        /// Stamps a 4 by 2 group at x 13, 7, 1 and -5 with y -50 and -56, and another at x 0, -6,
        /// -12 and -18 with y -38 and -44. Both follow curveX2_10 reflected in X.
        /// </summary>
        private void doTetrisSBlock()
        {
            T2DSceneObject sBlockSceneObj = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_CURVE_FOLLOW_TEMPLATE).Clone() as T2DSceneObject;

            sBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_10;
            sBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = true;
            sBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_10;
            sBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pAddTickCallBackOnRegister = true;

            //                   xEnemies             yEnemies    arthikeSceneObj Xpos  Xposoffset   Ypos  YposOffset
            doSpawnEnemiesManually(4, 2, sBlockSceneObj, 13, 6, -50, 6);
            doSpawnEnemiesManually(4, 2, sBlockSceneObj, 0, 6, -38, 6);
        }


        private void doSpawnRobotLevelWave10()
        {
            doTetrisTBlock();
        }

        /// <summary>
        /// Stamps a 6 by 2 bar whose columns are 8, 2, -4, -10, -16 and -22, at y -50 and -56. A 2
        /// by 2 block at x -4 and -10, y -38 and -44, sits over the bar's middle pair.
        /// </summary>
        private void doTetrisTBlock()
        {
            T2DSceneObject tBlockSceneObj = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(ROBOT_CURVE_FOLLOW_TEMPLATE).Clone() as T2DSceneObject;
            tBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveX = curveX2_10_1;
            tBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pReflectXCurveValues = true;
            tBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pActiveCurveY = curveY2_10;
            tBlockSceneObj.Components.FindComponent<AI_CurveFollowComponent>().pAddTickCallBackOnRegister = true;

            //                   xEnemies             yEnemies    arthikeSceneObj Xpos  Xposoffset   Ypos  YposOffset
            doSpawnEnemiesManually(6, 2, tBlockSceneObj, 8, 6, -50, 6);
            doSpawnEnemiesManually(2, 2, tBlockSceneObj, -4, 6, -38, 6);
        }

        /// <summary>
        /// Four bosses from one template. Two follow lvl2BossPath1Node, starting at nodes -1 and 1;
        /// two follow lvl2BossPath2Node, starting at nodes 0 and 2. All start with zero velocity.
        /// </summary>
        private void doSpawnRobotLevelBoss()
        {
            doSpawnBoss(new Vector2(50f, -70f), new Vector2(0f, 0f), -1, "lvl2BossPath1Node");
            doSpawnBoss(new Vector2(-20f, 70f), new Vector2(0f, 0f), 1, "lvl2BossPath1Node");

            doSpawnBoss(new Vector2(25f, -70f), new Vector2(0f, 0f), 0, "lvl2BossPath2Node");
            doSpawnBoss(new Vector2(-50f, 70f), new Vector2(0f, 0f), 2, "lvl2BossPath2Node");


        }

        /// <summary>
        /// Clones the boss, a spawner and a health bar. spawner_1 is set up before five clones are
        /// taken from it, each with a spawn window 100 wide, from 10100 to 10200 up to 30100 to
        /// 30200. The five clones and the health bar are mounted on named link points of the boss.
        /// The boss is added to activeEnemies and then registered.
        /// </summary>
        private void doSpawnBoss(Vector2 spawnPosition, Vector2 spawnVelocity, int pathNode, string pathName)
        {
            T2DSceneObject spawnedEnemy;

            // Looked up by name on every call, so each boss is a separate clone.
            spawnedEnemy = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("level2BossTemplate").Clone() as T2DSceneObject;


            T2DSpawnObject beeEnemySpawner_1 = TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>("beeBossEnemySpawner1").Clone() as T2DSpawnObject;


            T2DSceneObject beeEnemySpawnerTemplate_Templ_1 = beeEnemySpawner_1.SpawnTemplate.Clone() as T2DSceneObject;

            T2DSceneObject enemyHealthbar = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("enemyhealthBar").Clone() as T2DSceneObject;
            
            beeEnemySpawner_1.SpawnEnabled = true;
            beeEnemySpawner_1.IsTemplate = false;
            // Set before cloning; the clones below change only their spawn windows.
            beeEnemySpawner_1.pMaxTimesToSpawn = 1000;

            T2DSpawnObject beeEnemySpawner_2 = beeEnemySpawner_1.Clone() as T2DSpawnObject;
            beeEnemySpawner_2.MaxSpawnTime = 10200;
            beeEnemySpawner_2.MinSpawnTime = 10100;

            T2DSpawnObject beeEnemySpawner_3 = beeEnemySpawner_1.Clone() as T2DSpawnObject;
            beeEnemySpawner_3.MaxSpawnTime = 15300;
            beeEnemySpawner_3.MinSpawnTime = 15200;

            T2DSpawnObject beeEnemySpawner_4 = beeEnemySpawner_1.Clone() as T2DSpawnObject;
            beeEnemySpawner_4.MaxSpawnTime = 20400;
            beeEnemySpawner_4.MinSpawnTime = 20300;

            T2DSpawnObject beeEnemySpawner_5 = beeEnemySpawner_1.Clone() as T2DSpawnObject;
            beeEnemySpawner_5.MaxSpawnTime = 20600;
            beeEnemySpawner_5.MinSpawnTime = 20500;

            T2DSpawnObject beeEnemySpawner_6 = beeEnemySpawner_1.Clone() as T2DSpawnObject;
            beeEnemySpawner_6.MaxSpawnTime = 30200;
            beeEnemySpawner_6.MinSpawnTime = 30100;


            // Position is set before the mounts are attached.
            spawnedEnemy.Position = spawnPosition;
            beeEnemySpawner_2.Mount(spawnedEnemy, "LinkPoint1", true);
            beeEnemySpawner_3.Mount(spawnedEnemy, "LinkPoint3", true);
            beeEnemySpawner_4.Mount(spawnedEnemy, "LinkPoint4", true);
            beeEnemySpawner_5.Mount(spawnedEnemy, "LinkPoint5", true);
            beeEnemySpawner_6.Mount(spawnedEnemy, "LinkPoint6", true);
            // The health bar is mounted on heathBarLinkPoint, the name used on the boss template.
            enemyHealthbar.Mount(spawnedEnemy, "heathBarLinkPoint", true);
            spawnedEnemy.Physics.Velocity = spawnVelocity;

            // Path name and starting node come from doSpawnRobotLevelBoss; the two bosses on each
            // path start at different nodes.
            spawnedEnemy.Components.FindComponent<AI_Level2BossPathFollow>().pPathName = pathName;
            spawnedEnemy.Components.FindComponent<AI_Level2BossPathFollow>().pCurrentPathNode = pathNode;

            // as yields null if the cloned bar is not a T2DStaticSprite, and the component then
            // receives null.
            spawnedEnemy.Components.FindComponent<FloatingHealthBarComponent>().pMountedHealthBar = enemyHealthbar as T2DStaticSprite;

            // Added to activeEnemies, the list that the completion check in doRunRobotLevel waits
            // to see empty.
            LevelManagerComponent.activeEnemies.Add(spawnedEnemy);
            TorqueObjectDatabase.Instance.Register(spawnedEnemy);
        }

        /**********CUSTOM WAVE DEFINITION HELPERS ************/
        // Enables processTicks for init CurveFollowComponents
        private void doEnableCurveFollowSceneObject(T2DSceneObject obj)
        {
            // Activates the follower and adds its process tick, then collects every object mounted
            // on obj with the * pattern and sets each one visible. This is what reveals a
            // formation that was built hidden at init. obj must carry an AI_CurveFollowComponent,
            // as every mount from the init methods does.
            obj.Components.FindComponent<AI_CurveFollowComponent>().pIsActive = true;
            obj.Components.FindComponent<AI_CurveFollowComponent>().doAddProcessTick();

            List<T2DSceneObject> mountedEnemies = new List<T2DSceneObject>();
            // Fills the supplied list rather than returning a new one.
            obj.GetMountedObjects("*", mountedEnemies);
            mountedEnemies.ForEach(delegate(T2DSceneObject so)
            {
                so.Visible = true;
            });

        }

        // Spawns specified number of spawned enemies 
        protected void doSpawnEnemiesManually(int xNumEnemies, int yNumEnemies, T2DSceneObject enemeyTemplate,
       float spawnPositionX, float spawnPositionXOffset,
       float spawnPositionY, float spawnPositionYOffset)
        {
            // Places xNumEnemies times yNumEnemies clones on a grid counting down from the start
            // point: X = spawnPositionX - i * XOffset and Y = spawnPositionY - j * YOffset. For
            // example, (6, 2, t, 8, 6, -50, 6) gives x 8, 2, -4, -10, -16 and -22 and y -50 and
            // -56. A count of zero or less places nothing.
            for (int i = 0; i < xNumEnemies; ++i)
            {
                for (int j = 0; j < yNumEnemies; ++j)
                {
                    T2DSceneObject spawnedEnemy = enemeyTemplate.Clone() as T2DSceneObject;

                    spawnedEnemy.Position = new Vector2(spawnPositionX - (i * spawnPositionXOffset),
                        spawnPositionY - (j * spawnPositionYOffset));


                    // Each clone is registered on its own; none is added to
                    // LevelManagerComponent.activeEnemies here.
                    TorqueObjectDatabase.Instance.Register(spawnedEnemy);
                }
            }
        }





    }
}
