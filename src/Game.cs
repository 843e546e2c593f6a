#region Using Directives
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using StarterGame2D.UI;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Materials;
using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using GarageGames.Torque.XNA;

using Highscores2;
#endregion End Usings

namespace StarterGame2D
{
    public class Game : TorqueGame
    {
        //Singleton Reference of the main game object.
        public static Game _myGame;

        public static Game Instance
        {
            get
            {
                return _myGame;
            }

        }

        //central state tracker
        public static GameStateComponent GameState = new GameStateComponent();
        public static UserStatsCollector UserStatsCollector = new UserStatsCollector();
        public GameStateComponent pGameState { get { return GameState; } }

        public Storage localHighScore;
        public Network networkHighScoreComponent;


        #region  Main Demo/Game Game States

        //Tricky...xna only lets us detect the gamepad one time
        //which is when we boot up.  The game must be rebooted each time the GameEngine instance needs to
        //initiailze with a new gamepad controller.   But this control setting index is set
        //only after the player selects the gamepad controller he wants to use once the game
        //has booted.  Once the game boots, all classes and their references are created and stored, so
        //there is no way to create a new gamecontroller with a new index in the gamecontrol constructor.  HENCE
        //this crappy static flag.
        private static bool isStartUp = true;



        //flag let other classes know if the camera is zoomed in and zoomed in..
        public bool isCameraZoomedIn = false; //because the default camera is zoomed out...

        /// <summary>
        /// The player controlled game object.
        /// </summary>
        public T2DSceneObject player;

        public GuiPlay pGuiPlay
        {
            get
            {
                return guiPlayField;
            }
        }

        /// <summary>
        /// The camera the player follows in the game.
        /// </summary>
        public T2DSceneObject playerFollowCamera;
        public T2DSceneObject pPlayerCamera
        {
            get
            {
                return playerFollowCamera;
            }
        }

        /// <summary>
        /// The active level manager object, per level.
        /// </summary>
        public static T2DSceneObject activeLevelManager;


        #region GUI Elements

        /// <summary>
        /// Top-level main menu.
        /// </summary>
        private static GuiMainMenu2 guiMainMenu;

        /// <summary>
        /// Pause screen menu.
        /// </summary>
        private static GuiPauseGameScreen guiGamePlayPauseScreen;


        /// <summary>
        /// Level complete stats explaining what your score was on this level.
        /// </summary>
        private static GuiStatsLevelSummary guiGamePlayLevelStatsSummary;

        /// <summary>
        /// Active play screen.
        /// </summary>
        public static GuiPlay guiPlayField;


        /// <summary>
        /// In-game instructions for what buttons to push to navigate/control the game.
        /// </summary>
        public static GuiInstructions guiInstructions;

        /// <summary>
        /// Game credits.
        /// </summary>
        public static GuiCredits guiCredits;

        /// <summary>
        /// Game over screen.
        /// </summary>
        public static GuiGameOverScreen guiGamePlayGameOverLevelStatsSummary;

        /// <summary>
        /// Displays the persistent highscores for the demo.
        /// </summary>
        public static GuiHighScoreScreen guiHighScoreScreen;

        /// <summary>
        /// Screen container for the levels the player has unlocked.
        /// </summary>
        private static GuiLevelSelect guiLevelSelectScreen;

        public static GuiSplashScreen splashJallafen;
        public static GiuEldaviaIntro splashEldavia;

        /// <summary>
        /// Screen shown when the campaign is complete.
        /// </summary>
        public static GuiCampaignComplete campaignCompleteScreen;

        public static GuiGGLogoSplash guiGGLogoSplash;



        #endregion


        #region  INPUT DEVICES

        //Input section
        //Singleton Reference of the current gamepad controller for the game.
        public static PlayerIndex playerIndex;

        //int reference for the current player controller for the game (desktop, 360, ps3)
        public static int playerControllerIndex;

        //user selects the type of controller they want to use at once the game boots-up.
        public static GuiPlayerSelect guiPlayerControllerSelect;

        #endregion


        /// <summary>
        /// The main GUI canvas the game should display to mimic a trial mode game.
        /// </summary>
        public static GuiTrialModeOver guiTrialModeOver;


        public static bool highscoreBoardEnabled = false;
        public static GuiShowPurchaseOver guiShowPurchaseOver;


        /// <summary>
        /// Determines if the XBOX has a game in progress, aka "Game"
        /// This flag is used by the xbox to determine if they should jump back into the gamelevel.
        /// "Resume"  When the X is hit, this should be set to false.
        /// </summary>
        public static bool isGameInProgress = false;

        #endregion

        public static void Main()
        {
            _myGame = new Game();
            _myGame.Run();
        }

        protected override void BeginRun()
        {
            base.BeginRun();
            // Need to do this first because all gamerservices classes must have
            // access to a gameservice component (the way XNA was written.)
            Components.Add(new GamerServicesComponent(this));
            // The scene has to be loaded before the splash and sound setup, since those look up
            // objects and resources it provides.
            SceneLoader.Load(GameConstants.SCENE_RESOURCE_REF);


            doInitSplashScreen();
            doInitAudioSources();
        }


        private void doInitAudioSources()
        {
            SoundEffectSoundController.DoInitializeSoundEffectBanks();
            BackGroundMusicSoundController.DoInitializeBackGroundMusic();
        }


        /// <summary>
        /// Creates all GUI screens of the game.
        /// </summary>
        private void doInitGuiScreens()
        {
            guiMainMenu = new GuiMainMenu2();
            guiGamePlayLevelStatsSummary = new GuiStatsLevelSummary();
            guiGamePlayPauseScreen = new GuiPauseGameScreen();
            guiGamePlayLevelStatsSummary = new GuiStatsLevelSummary();

            guiPlayField = new GuiPlay();

            guiInstructions = new GuiInstructions();
            guiCredits = new GuiCredits();
            guiGamePlayGameOverLevelStatsSummary = new GuiGameOverScreen();
            guiHighScoreScreen = new GuiHighScoreScreen();
            guiLevelSelectScreen = new GuiLevelSelect();
            campaignCompleteScreen = new GuiCampaignComplete();

            // The trial and purchase screens exist only in trial mode, so exitGame,
            // doShowTrialModeOver and doShowPurchaseOver rely on Guide.IsTrialMode being true.
            if (Guide.IsTrialMode)
            {
                guiTrialModeOver = new GuiTrialModeOver();
                guiShowPurchaseOver = new GuiShowPurchaseOver();
            }

            // The splash screens are marked for deletion once every menu screen exists;
            // doInitOnStartUp marks them a second time after the main menu is shown.
            doCleanUpSplashScreens();

        }

        private void doInitSplashScreen()
        {
            guiGGLogoSplash = new GuiGGLogoSplash();
            GUICanvas.Instance.SetContentControl(guiGGLogoSplash);
        }

        public void doPlayerControllerSelect()
        {
            guiPlayerControllerSelect = new GuiPlayerSelect();
            ShowPlayerControllerSelect();
        }


        public void doInitOnStartUp()
        {
            doInitGuiScreens();
            doInitHighScoreBoard();
            LevelManagerComponent.DoInitLevelMannager(true);
            // The level manager is set up in non-campaign mode before the main menu appears;
            // doInitializeGame sets it up again using the current isCampaignMode.
            ShowMainMenu();

            doCleanUpSplashScreens();
        }

        public void doInitHighScoreBoard()
        {
            // Both the online-session and trade-content privileges are needed for the controller
            // selected at boot; with no gamer signed in on that index, highscoreBoardEnabled stays
            // false and addNewScore drops every score.
            if (!Guide.IsTrialMode && Gamer.SignedInGamers[((PlayerIndex)playerControllerIndex)] != null && Gamer.SignedInGamers[((PlayerIndex)playerControllerIndex)].Privileges.AllowOnlineSessions && Gamer.SignedInGamers[((PlayerIndex)playerControllerIndex)].Privileges.AllowTradeContent)
            {
                doInitNetworkHighScoreBoard();
                highscoreBoardEnabled = true;
            }
        }


        private void doCleanUpSplashScreens()
        {
            guiGGLogoSplash.MarkForDelete = true;
            // Marks splashJallafen and splashEldavia as well, so both must have been assigned
            // before this runs, or a null reference follows.
            splashJallafen.MarkForDelete = true;
            splashEldavia.MarkForDelete = true;
        }

        public void doInitNetworkHighScoreBoard()
        {
            // Attaches local storage first and hooks every handler before StartLoading runs, so
            // load events raised early are not missed.
            localHighScore = Storage.Attach(this, false);
            localHighScore.HighscoresChanged += new EventHandler(HighscoresChanged);        // do something with the highscores
            localHighScore.LoadComplete += new EventHandler(st_LoadComplete);
            localHighScore.NewHighscoreFound += new HighscoreEventHandler(st_NewHighscoreFound);
            localHighScore.SaveComplete += new EventHandler(st_SaveComplete);
            localHighScore.UserRefusedStorage += new EventHandler(st_UserRefusedStorage);

            // When loading cannot start, the player is asked to choose a storage device again.
            if (!localHighScore.StartLoading())
            {
                localHighScore.ReselectStorage();
            }

            // Network sharing is attached only after local loading has begun; the shared board is
            // fed from the local one.
            networkHighScoreComponent = Network.Attach(this);

            networkHighScoreComponent.ShareSomeHighscores();
            networkHighScoreComponent.SessionDisconnected += new EventHandler(nw_SessionDisconnected);
            networkHighScoreComponent.SessionEstablished += new SessionEstablishedHandler(nw_SessionEstablished);
            networkHighScoreComponent.TryingConnection += new EventHandler(nw_TryingConnection);
            networkHighScoreComponent.GamerJoined += new GamerEventHandler(nw_GamerJoined);
            networkHighScoreComponent.GamerLeft += new GamerEventHandler(nw_GamerLeft);
        }

        public void HighscoresChanged(object sender, EventArgs e)
        {
        }

        public void st_LoadComplete(object sender, EventArgs e)
        {

        }

        public void st_NewHighscoreFound(object sender, HighscoreEventArgs e)
        {

        }

        private void st_SaveComplete(object sender, EventArgs e)
        {

        }

        private void st_UserRefusedStorage(object sender, EventArgs e)
        {

        }

        private void nw_GamerLeft(object sender, GamerEventArgs e)
        {

        }

        private void nw_GamerJoined(object sender, GamerEventArgs e)
        {

        }

        private void nw_TryingConnection(object sender, EventArgs e)
        {

        }

        private void nw_SessionEstablished(object sender, SessionEstablishedEventArgs e)
        {

        }

        private void nw_SessionDisconnected(object sender, EventArgs e)
        {
            // Sharing starts again whenever the session drops, so the board keeps looking for
            // peers for as long as the game runs.
            Network.Instance.ShareSomeHighscores();
        }

        public void addNewScore(string gameType, int gameScore, string gameLevel)
        {
            // The gamer check uses playerControllerIndex, while the name below is read through
            // playerIndex, so "Guest" is only used when the slot at playerIndex has no signed-in
            // gamer.
            if (!Guide.IsTrialMode && (Gamer.SignedInGamers[((PlayerIndex)playerControllerIndex)] != null && Gamer.SignedInGamers[((PlayerIndex)playerControllerIndex)].Privileges.AllowOnlineSessions) && !Guide.IsTrialMode && highscoreBoardEnabled)
            {
                // The timestamp is built from Timing.NowTicks, and the level number field is
                // always 0; the level is carried in gameLevel.
                Highscore newHighScore = new Highscore(new DateTime(Timing.NowTicks), Gamer.SignedInGamers[playerIndex] == null ? "Guest" : Gamer.SignedInGamers[playerIndex].Gamertag, gameType, gameScore, 0, gameLevel);
                Storage.Instance.AddHighscore(newHighScore, true);
            }
        }


        public void ShowPlayerControllerSelect()
        {
            doPlayMainMenuMusic();
            GUICanvas.Instance.SetContentControl(guiPlayerControllerSelect);
        }

        public void ShowMainMenu()
        {
            doPlayMainMenuMusic();
            GUICanvas.Instance.SetContentControl(guiMainMenu);
        }

        public void ShowInstructionsMenu()
        {
            GUICanvas.Instance.SetContentControl(guiInstructions);
        }

        public void ShowHighScore()
        {
            GUICanvas.Instance.SetContentControl(guiHighScoreScreen);
        }

        public void ShowCredits()
        {
            GUICanvas.Instance.SetContentControl(guiCredits);
        }

        public void doPlayMainMenuMusic()
        {
            BackGroundMusicSoundController.CURRENT_BACKGROUND_MUSIC_STATE = BackGroundMusicSoundController.BACKGROUND_MUSIC_STATE.PLAY_MAIN_MENU_MUSIC;
            BackGroundMusicSoundController.DoSwitchBackGroundMusicState();
        }


        public void ShowLevelSelectMenu()
        {
            GUICanvas.Instance.SetContentControl(guiLevelSelectScreen);
        }

        public void showLevelStatisticsSummary()
        {
            // A time scale of 0 freezes gameplay while the summary is shown; resumeGame or
            // continueGame set it back to 1.
            TorqueEngineComponent.Instance.GameTimeScale = 0.0f;
            GUICanvas.Instance.SetContentControl(guiGamePlayLevelStatsSummary);
        }

        public void showGameOverStatisticsSummary()
        {
            TorqueEngineComponent.Instance.GameTimeScale = 0.0f;  // pause gameplay
            GUICanvas.Instance.SetContentControl(guiGamePlayGameOverLevelStatsSummary);
        }

        public void doShowPurchaseOver()
        {
            TorqueEngineComponent.Instance.GameTimeScale = 0.0f;  // pause gameplay        
            GUICanvas.Instance.SetContentControl(guiShowPurchaseOver);
        }

        public void showCampaignCompleteSummary()
        {
            TorqueEngineComponent.Instance.GameTimeScale = 0.0f;
            GUICanvas.Instance.SetContentControl(campaignCompleteScreen);
        }

        public void pauseGame()
        {
            // Turns rumble off for the selected controller so it does not keep vibrating while the
            // game is paused.
            InputManager.Instance.SetVibration(playerControllerIndex, 0, 0);

            GUICanvas.Instance.SetContentControl(guiGamePlayPauseScreen);
        }

        public void resumeGame()
        {
            //turn off the visibility of the game-pause screen.
            guiGamePlayPauseScreen.Visible = false;
            TorqueEngineComponent.Instance.GameTimeScale = 1.0f;
            // Shows the play screen by its object name, not through the guiPlayField field.
            GUICanvas.Instance.SetContentControl(GuiConstants.GUI_PLAY_SCREEN_OBJECT_NAME_LABEL);
        }

        public void continueGame()
        {
            TorqueEngineComponent.Instance.GameTimeScale = 1.0f;
            GUICanvas.Instance.SetContentControl(GuiConstants.GUI_PLAY_SCREEN_OBJECT_NAME_LABEL);
        }


        public void exitGame()
        {
            //unload game level
            if (!Guide.IsTrialMode)
            {
                //revert game back to Startup state.
                SceneLoader.UnloadLastScene();
                // Only disposes the board parts when they were created; in trial mode, or without
                // privileges, they stay null and this branch would fail without the check.
                if (networkHighScoreComponent != null && highscoreBoardEnabled)
                {
                    networkHighScoreComponent.DetachCurrentSession();
                    networkHighScoreComponent.Dispose();
                    localHighScore.Dispose();
                }
                System.GC.Collect();
                TorqueEngineComponent.Instance.Exit();
            }
            else
            {
                GUICanvas.Instance.SetContentControl(guiTrialModeOver);
            }
        }

        public void doShowTrialModeOver()
        {
            GUICanvas.Instance.SetContentControl(guiTrialModeOver);
        }


        public void ExitToMainMenu()
        {
            //End the current game.

            // reset to initial "should be bootup" state
            isGameInProgress = false;
            // Stops the level tick and resets its counter to 0 so a later StartGame begins the
            // level timing from the start.
            LevelManagerComponent.isTickActive = false;
            LevelManagerComponent.DoResetTickCounter(0);

            //take down all objects that create end-game resource clutter
            List<T2DSceneObject> allGameObjects = TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DSceneObject>();
            foreach (T2DSceneObject obj in allGameObjects)
            {
                // Unlike doCleanMemory, this also removes particle effects and does not spare the
                // player, because the game is over and nothing carries into the next run.
                if (obj.Components.FindComponent<ObjectTypeComponent>() != null || obj is T2DSpawnObject || obj is T2DParticleEffect)
                {
                    obj.MarkForDelete = true;
                }
            }


            System.GC.Collect();
            ShowMainMenu();
        }

        public static void doCleanMemory()
        {
            ObjectPooler.clearPools();

            //take down all objects that create end-game resource clutter
            List<T2DSceneObject> allGameObjects = TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DSceneObject>();
            foreach (T2DSceneObject obj in allGameObjects)
            {
                // Only objects carrying an ObjectTypeComponent or spawners are removed, and the
                // player instance is kept, because doInitializeGame calls this before respawning
                // the player.
                if ((obj.Components.FindComponent<ObjectTypeComponent>() != null && obj.Components.FindComponent<ObjectTypeComponent>().pObjectInstanceName != "objPlayer") || obj is T2DSpawnObject)
                {
                    obj.MarkForDelete = true;
                }
            }
            System.GC.Collect();
        }

        /// <summary>
        /// Abstraction allowing any component to call the wait method on the game object.
        /// </summary>
        public void doWait()
        {
            // Blocks the calling thread for 100 ms, which stalls the whole game loop for that
            // long.
            System.Threading.Thread.Sleep(100);
        }

        public void StartGame()
        {
            isGameInProgress = true;
            doInitializeGame();

        }
        /// <summary>
        /// Called by StartGame to set up the level, the player and the camera.
        /// </summary>
        private void doInitializeGame()
        {
            // Clears the pools and marks everything from a previous run, other than the object
            // named "objPlayer", before the level manager and player are set up again, so enemies
            // and spawners from the last game do not linger into the new one.
            doCleanMemory();

            // The board may not have been set up at start-up if no gamer had the needed privileges
            // then, so it is tried again each time a game starts until it succeeds.
            if (!highscoreBoardEnabled)
            {
                doInitHighScoreBoard();
            }

            LevelManagerComponent.DoInitLevelMannager(LevelManagerComponent.isCampaignMode);
            doSetLevelLoadingWarning();

            GameState.doInitGameState();
            GameState.doSpawnPlayer();

            doInitializePlayerCamera();
            doInitializeLevel();

            //trigger content canvas
            GUICanvas.Instance.SetContentControl(TorqueObjectDatabase.Instance.FindObject<GUISceneview>());
            // The scene view is set first and the play GUI last, so the play GUI is the content
            // control left showing.
            GUICanvas.Instance.SetContentControl(guiPlayField);//set the Gui screen as the last component to display.


        }

        private void doInitializePlayerCamera()
        {
            playerFollowCamera = TorqueObjectDatabase.Instance.FindObject<T2DSceneCamera>("Camera");
            ((T2DSceneCamera)playerFollowCamera).FarDistance = 10000.0f;
            // isCameraZoomedIn starts false, so this call does nothing on the first game; after
            // that it brings a camera left zoomed in back to the wide view.
            doZoomCameraOut();
        }


        private void doInitializeLevel()
        {
            TorqueEngineComponent.Instance.GameTimeScale = 1.0f;
            // Looked up by the scene name as written; if no object has that name,
            // activeLevelManager is null.
            activeLevelManager = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Level1Manger");
            LevelManagerComponent.isTickActive = true;
        }

        private void doSetLevelLoadingWarning()
        {
            // Each level swaps the intro scroller's material for that level's background and
            // raises its title event; any other state leaves the scroller unchanged and raises no
            // title.
            if (LevelManagerComponent.LevelManagerState == LevelManagerComponent.LEVELMANAGER_STATE.LADYBUG_LEVEL)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DScroller>("ailenWritingScoller").Material = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("scrollerStarField").Material;
                TorqueEventManager.Instance.MgrTriggerEvent<string>(GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_LADY_BUG);
            }
            else if (LevelManagerComponent.LevelManagerState == LevelManagerComponent.LEVELMANAGER_STATE.SQUID_LEVEL)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DScroller>("ailenWritingScoller").Material = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("scrollerBlackHole").Material;
                TorqueEventManager.Instance.MgrTriggerEvent<string>(GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_SQUID);
            }
            else if (LevelManagerComponent.LevelManagerState == LevelManagerComponent.LEVELMANAGER_STATE.ROBOT_LEVEL)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DScroller>("ailenWritingScoller").Material = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("scrollerNebula").Material;
                TorqueEventManager.Instance.MgrTriggerEvent<string>(GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_ROBOTS);
            }
            else if (LevelManagerComponent.LevelManagerState == LevelManagerComponent.LEVELMANAGER_STATE.BEE_LEVEL)
            {
                TorqueObjectDatabase.Instance.FindObject<T2DScroller>("ailenWritingScoller").Material = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("scrollerQuasar").Material;
                TorqueEventManager.Instance.MgrTriggerEvent<string>(GameState.pOnLevelStatusUpdateEvent, GameConstants.LEVEL_TITLE_BEES);
            }
        }

        #region   ------  Zoom ----------------------------

        public void doSwapCameraZoomMode()
        {
            // Zoom only toggles while the player is active, so it cannot be switched during death
            // or respawn.
            if (GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.ACTIVE)
            {
                if (!isCameraZoomedIn)
                {
                    doZoomInCamera();
                }
                else
                {
                    doZoomCameraOut();
                }
            }

        }



        /// <summary>
        /// Zooms the player follow camera into the player at the passed in position using the
        /// default standard-view zoom scale.
        /// </summary>
        /// <param name="deathLocation">Position to center the zoom on (player position where the
        ///   player died.</param>
        public void doZoomInCamera(Vector2 deathLocation)
        {
            // The flag makes repeat calls do nothing; isCameraZoomedIn must match the real camera
            // state or a later toggle goes the wrong way.
            if (isCameraZoomedIn == false)
            {
                // The camera is left unmounted here and warped to the given spot, so it stays
                // fixed on the death location and does not follow anything.
                playerFollowCamera.Dismount();  //undock from any objects

                //set the position of the camera-parent back to the player position.
                ((T2DSceneObject)((T2DSceneCamera)playerFollowCamera)).WarpToPosition(deathLocation, 0.0f);

                ((T2DSceneCamera)playerFollowCamera).AnimateZoomTarget = 2.0f;
                ((T2DSceneCamera)playerFollowCamera).AnimateZoomTime = 10.0f;
                ((T2DSceneCamera)playerFollowCamera).AnimateZoom();
                isCameraZoomedIn = true;
            }
        }

        public void doZoomInCamera()
        {
            if (isCameraZoomedIn == false)
            {
                playerFollowCamera.Dismount();  //undock from any objects

                //set the position of the camera-parent back to the player position.
                ((T2DSceneObject)((T2DSceneCamera)playerFollowCamera)).WarpToPosition(GameState.pActivePlayer.Position, 0.0f);
                // Mounting to the player's "CameraLinkPoint" makes the camera follow the ship;
                // TrackMountRotation is turned off below so the view does not spin as the ship
                // turns.
                playerFollowCamera.Mount(GameState.pActivePlayer, "CameraLinkPoint", new Vector2(0, 0), 0.0f, false);


                ((T2DSceneCamera)playerFollowCamera).AnimateZoomTarget = 2.0f;
                ((T2DSceneCamera)playerFollowCamera).AnimateZoomTime = 10.0f;
                ((T2DSceneCamera)playerFollowCamera).AnimateZoom();

                playerFollowCamera.TrackMountRotation = false;
                isCameraZoomedIn = true;
            }
        }


        public void doZoomCameraOut()
        {
            if (isCameraZoomedIn == true)
            {
                playerFollowCamera.Dismount();
                T2DStaticSprite blackBackground = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("blackBackground");
                // Mount force is turned off before the mount so the camera snaps to the
                // background, rather than being pulled across.
                playerFollowCamera.UseMountForce = false;
                ((T2DSceneObject)((T2DSceneCamera)playerFollowCamera)).WarpToPosition(new Vector2(0, 0), 0.0f);
                playerFollowCamera.Mount(blackBackground, "CameraLinkPoint", new Vector2(0, 0), 0.0f, false);

                ((T2DSceneCamera)playerFollowCamera).AnimateZoomTarget = 1.0f;
                ((T2DSceneCamera)playerFollowCamera).AnimateZoomTime = 10.0f;
                ((T2DSceneCamera)playerFollowCamera).AnimateZoom();

                // The camera is mounted and unmounted at once, so it ends up resting at the
                // origin, centred on the background, and not attached to anything.
                playerFollowCamera.Dismount();
                isCameraZoomedIn = false;
            }


        }
        #endregion
    }
}
