using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;
using Microsoft.Xna.Framework;

namespace StarterGame2D
{
    /// <summary>
    /// Holds score, lives, shields, the active player ship and the player life-cycle state, reached
    /// through Game.GameState.
    /// </summary>
    public class GameStateComponent
    {
        private const string newPlayerEventStr = "newActivePlayerEvent";
        private const string increaseScoreEventStr = "increaseScoreEvent";
        private const string increaseLivesEventStr = "increasePlayerLivesEvent";
        private const string playerDiedEventStr = "playerDiedEvent";
        private const string levelStatusUpdateEventStr = "levelStatusUpdateEvent";
        private const string playerRespawnUpdateEventStr = "playerRespawningEvent";
        private const string PLAYER_OBJECT = "playerShipTemplate";

        /// <summary>
        /// Static, so the death listener is added only once even when the state is initialised
        /// again.
        /// </summary>
        private static bool isRegistered = false;

        StarterGame2D.UI.GuiBubbleShieldUseText shieldUsetext;
        StarterGame2D.UI.GuiPlayerScore activeGuiPlayerScore;

        /// <summary>
        /// Cycle: DEAD when a life is lost, then RESPAWNING after a spawn, ACTIVE elsewhere, and
        /// GAMEOVER once no lives remain.
        /// </summary>
        public enum PLAYER_STATE
        {
            DEAD,
            RESPAWNING,
            ACTIVE,
            GAMEOVER
        };

        public PLAYER_STATE CURRENT_PLAYER_STATE;

        private TorqueEvent<string> onIncreaseScoreEvent = new TorqueEvent<string>(increaseScoreEventStr);
        private TorqueEvent<string> onActivePlayerChangeEvent = new TorqueEvent<string>(newPlayerEventStr);
        private TorqueEvent<string> onPlayerDiedEvent = new TorqueEvent<string>(playerDiedEventStr);
        private TorqueEvent<string> onPlayerLivesIncreasedEvent = new TorqueEvent<string>(increaseLivesEventStr);
        private TorqueEvent<string> onlevelStatuusUpdateEvent = new TorqueEvent<string>(levelStatusUpdateEventStr);
        private TorqueEvent<string> onPlayerRespawnUpdateEvent = new TorqueEvent<string>(playerRespawnUpdateEventStr);

        /// <summary>
        /// Threshold index and points are static, so they persist across games until
        /// doResetNextraLifeCounters runs.
        /// </summary>
        public static int nextraLifeIndex = 1;
        /// <summary>
        /// Thresholds are fib(n)*10000: 10000, 20000, 30000, 50000, 80000 for n = 1 to 5.
        /// </summary>
        public static int nextraLifePointValue = 10000; // fib(1) * 10000

        private int playerTotalScore;
        private int playerLivesRemaining = 5;

        /// <summary>
        /// Not the standard sequence, since fib(2) is 2; it is recursive and exponential in n, and
        /// n below 1 never ends the recursion.
        /// </summary>
        public static int fib(int n)
        {
            if (n == 1)
                return 1;
            else if (n == 2)
                return 2;
            else
                return fib(n - 1) + fib(n - 2);
        }

        public GameStateComponent()
        {}

        #region Properties

        public TorqueEvent<string> pOnPlayerDiedEvent
        {
            get { return onPlayerDiedEvent; }
        }
        public TorqueEvent<string> pOnPlayerLivesIncreasedEvent
        {
            get { return onPlayerLivesIncreasedEvent; }
        }
        public TorqueEvent<string> pOnIncementScore
        {
            get { return onIncreaseScoreEvent; }
        }
        public TorqueEvent<string> pOnActivePlayerChangeEvent
        {
            get { return onActivePlayerChangeEvent; }
        }
        public TorqueEvent<string> pOnLevelStatusUpdateEvent
        {
            get { return onlevelStatuusUpdateEvent; }
        }
        public TorqueEvent<string> pOnPlayerRespawnUpdateEvent
        {
            get { return onPlayerRespawnUpdateEvent; }
        }
        
        public string pNewPlayerEventStr
        {
            get { return newPlayerEventStr; }
        }
        public string pPlayerRespawningEventStr
        {
            get { return playerRespawnUpdateEventStr; }
        }
        
        public int pPlayerLivesRemaining
        {
            get { return playerLivesRemaining; }
            set { playerLivesRemaining = value; }
        }

        /// <summary>
        /// Score recorded for the current player.
        /// </summary>
        public int pPlayerTotalScore
        {
            // Setting the score refreshes the GUI, so activeGuiPlayerScore must be assigned first
            // or this throws.
            set 
            {
                playerTotalScore = value;

                // every time the score is reset, you will need to refresh the GUI which show the current scoe.

                activeGuiPlayerScore.updateScoreText();
            }

            get { return playerTotalScore; }
        }
        public StarterGame2D.UI.GuiPlayerScore pActiveGuiPlayerScore
        {
            get { return activeGuiPlayerScore; }
            set { activeGuiPlayerScore = value; }
        }
        public StarterGame2D.UI.GuiBubbleShieldUseText pShieldText
        {
            get { return shieldUsetext; }
            set { shieldUsetext = value; }
        }

        /// <summary>
        /// New Shields per level per campaign.
        /// </summary>
        public static int shieldsAvailable = 0;         
        /// <summary>
        /// Backed by a static field; the setter calls shieldUsetext, which must be assigned
        /// beforehand.
        /// </summary>
        public int pShieldsAvailable
        { 
            set {
                    shieldsAvailable = value;
                    shieldUsetext.updateShieldsLeftText();
                }

            get { return shieldsAvailable; }
        }

        /// <summary>
        /// A new level ininitalizes a new list of available shields based upon the new level (e.g different level for campaign or arcade mode)
        /// </summary>
        public void doResetShieldsAvailable()
        {
            // Campaign mode always starts a level with 2 shields.
            shieldsAvailable = 2;

            shieldUsetext.updateShieldsLeftText();
        }

        #endregion Properties

        /// <summary>
        /// Called when the player uses a shield.
        /// </summary>
        public void doUseShield()
        {
            // Shields can only be spent while the player is active, and the count never drops
            // below zero.
            if (Game.GameState.CURRENT_PLAYER_STATE == PLAYER_STATE.ACTIVE && shieldsAvailable > 0)
            {
                shieldsAvailable--;
                shieldUsetext.updateShieldsLeftText();
            }
        }
        /// <summary>
        /// Add specified value to players score.
        /// </summary>
        /// <param name="updateValue">The value to add to the past local score.</param>
        public void addScoreValueToCurrentScore(int updateValue)
        {
            // Score is added only while the player is active, so points are lost during respawn
            // and after game over.
            if (Game.GameState.CURRENT_PLAYER_STATE == PLAYER_STATE.ACTIVE)
            {
                // Bonus lives are checked only when the new total reaches the current threshold.
                if (playerTotalScore + updateValue >= nextraLifePointValue)
                {
                    doSetCalcExtraLivesUpdate(updateValue);
                }

                // Goes through the property so the score GUI updates.
                pPlayerTotalScore += updateValue;
                UserStatsCollector.levelScore += updateValue;
            }
        }


        /// <summary>
        /// Based upon the updateValue determine if we have surpassed the next extra life level,
        /// loop and determine the correct number of lives to increment,
        /// finally determine what the next extra life level is. extra life level is based upon fib(n)*10,000
        /// updateValue is the increment value of the target hit (i.e. 100 for non important target,500 for power up etc)
        /// </summary>
        /// <param name="updateValue">Value by which to update local score counter.</param>
        private void doSetCalcExtraLivesUpdate(int updateValue)
        {
            ///Take the updateValue (i.e. of the blast hit target), the accumulating amount and compare with 
            /// the next extraLifeLevel. if surpassed, increment number of live and in so doing reset the next 
            /// extra life level
            int runningScore = playerTotalScore;


            // Steps in chunks of 100 so one large award can cross several thresholds; 500 counts
            // as five steps, and a value that is not a multiple of 100 is rounded up.
            while (updateValue > 0)
            {
                runningScore += 100;  //the minimum blast hit amount no matter the target hit (tried to save keep some sort of role in scoring)
                updateValue -= 100;
                // Each crossing grants a life and moves to the next fib threshold, so a single
                // chunk grants at most one life.
                if (runningScore >= nextraLifePointValue)
                {
                    playerLivesRemaining += 1;
                    // imperitive, otherwise the new life will initially/default to the PlayerMovement Component 'total number of lives' attribute
                    TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnPlayerLivesIncreasedEvent, null);

                    nextraLifeIndex++;

                    nextraLifePointValue = GameStateComponent.fib(nextraLifeIndex) * 10000;

                    // special effects: ONE UP!
                    SoundEffectSoundController.PlaySoundEffect("player1UpNoise");

                    // Clones a registered particle template by name; the clone must be registered
                    // before it appears.
                    T2DParticleEffect oneUp = TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("oneUpParticles").Clone() as T2DParticleEffect;

                    oneUp.Position = new Vector2(-54, -45);
                    TorqueObjectDatabase.Instance.Register(oneUp);
                }
            }
        }



        /// <summary>
        /// The current 'active' player in terms of game play.
        /// </summary>
        public T2DSceneObject pActivePlayer
        {
            // Every assignment fires the change event, including null, and enemies retarget on it.
            set { activePlayer = value; 

                // trigger event for weapon components
                TorqueEventManager.Instance.MgrTriggerEvent<string>(onActivePlayerChangeEvent,"newPlayer");
            }

            get { return activePlayer; }
        }

        public T2DParticleEffect pPlayerMovementWakeParticleEffect
        {
            set { playerMovementWakeParticleEffect = value; }

            get { return playerMovementWakeParticleEffect; }
        }

        /// <summary>
        /// Called when the Game State Component is (re)initialized. This is generally
        /// at the beginning of a new campaign game.
        /// </summary>
        public void doInitGameState()
        {
            // reset player stats
            doResetStats();

            // Ensure we don't listen for player death events more than once.
            if (!isRegistered)
            {
                // doEvaluateGameState runs on player death events and decides between respawn and
                // game over.
                TorqueEventManager.Instance.MgrListenEvents<string>(onPlayerDiedEvent, doEvaluateGameState, this);
                isRegistered = true;
            }

            // start game in dead-like state.
            TorqueEventManager.Instance.MgrTriggerEvent<string>(onPlayerLivesIncreasedEvent, "newGame");
            // The DEAD state, together with a later death event, drives the first spawn through
            // doEvaluateGameState.
            CURRENT_PLAYER_STATE = PLAYER_STATE.DEAD;
        }
 
        public void doResetStats()
        {
            pPlayerTotalScore = 0;

            // Needs activeGuiPlayerScore to be set, just like the score setter above it.
            activeGuiPlayerScore.resetScore();                      //gui

            UserStatsCollector.doRestAllStats();                    //Singleton: user stats

            doSetShieldsAndLives();                                 //Shields and lives

            doResetNextraLifeCounters();
        }
        private void doSetShieldsAndLives()
        {
            // Campaign gives 5 lives and 2 shields; arcade gives 10 lives and 2 to 5 shields
            // depending on the level.
            if (LevelManagerComponent.isCampaignMode)
            {
                doResetShieldsAvailable();
                playerLivesRemaining = 5;
                TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnPlayerLivesIncreasedEvent, null);
            }
            else //ARCADE
            {
                playerLivesRemaining = 10;
                TorqueEventManager.Instance.MgrTriggerEvent<string>(Game.GameState.pOnPlayerLivesIncreasedEvent, null);

                // A level state outside these cases leaves the shield count unchanged.
                switch (LevelManagerComponent.LevelManagerState)
                {
                    case (LevelManagerComponent.LEVELMANAGER_STATE.LADYBUG_LEVEL):
                        pShieldsAvailable = 2;
                        break;
                    case (LevelManagerComponent.LEVELMANAGER_STATE.SQUID_LEVEL):
                        pShieldsAvailable = 3;
                        break;
                    case (LevelManagerComponent.LEVELMANAGER_STATE.ROBOT_LEVEL):
                        pShieldsAvailable = 4;
                        break;
                    case (LevelManagerComponent.LEVELMANAGER_STATE.BEE_LEVEL):
                        pShieldsAvailable = 5;
                        break;
                }
            }/*end arcade*/
        }


       /// <summary>
       /// Restores the first threshold of fib(1)*10000 so a new game does not keep the last game's
       /// bonus progress.
       /// </summary>
       public void doResetNextraLifeCounters()
       {
            nextraLifeIndex = 1;
            nextraLifePointValue = 10000;
       }


        public void doUnregister()
        {
            // Guarded by the static flag so a listener that was never added is not silenced, and a
            // later init can listen again.
            if (isRegistered)
            {
                // make sure we clean up by silencing the event
                TorqueEventManager.Instance.MgrSilenceEvents<string>(onPlayerDiedEvent, doEvaluateGameState, this);
                isRegistered = false;
            }
        }

        /// <summary>
        /// Spawns a new player ship, hidden and not yet controllable, in the respawning state.
        /// </summary>
        public void doSpawnPlayer()
        {
            // The player template must exist in the object database, or the clone below throws.
            T2DSceneObject playerTemplate = TorqueObjectDatabase.Instance.FindObject<T2DAnimatedSprite>(PLAYER_OBJECT);
            LevelManagerComponent.isTimeScaleOnDeathReset = false;
            activePlayer = playerTemplate.Clone() as T2DSceneObject;
            // Ship starts invulnerable, hidden and uncontrollable; the respawn sequence is
            // expected to enable these.
            activePlayer.Components.FindComponent<DestructableObjectComponent>().pIsDamageable = false;
            activePlayer.Visible = false;
            activePlayer.Position = new Vector2(0, 32);
            activePlayer.Name = "activePlayerShip";

            // disable player controls until spawning sequence completes
            activePlayer.Components.FindComponent<PlayerMovementComponent>().pPlayerControlsEnabled = false;

            TorqueObjectDatabase.Instance.Register(activePlayer);
            // Assigning activePlayer directly skips the change event that the pActivePlayer setter
            // fires.
            CURRENT_PLAYER_STATE = PLAYER_STATE.RESPAWNING;
        }

        /// <summary>
        /// Called when game is over.
        /// </summary>
        public void doGameOver()
        {
            // Setting GAMEOVER first stops enemy fire and scoring before the summary screen is
            // shown.
            CURRENT_PLAYER_STATE = PLAYER_STATE.GAMEOVER;

            UserStatsCollector.doUpdateTotalGameStats();

            Game._myGame.showGameOverStatisticsSummary();
        }

        public void doEvaluateGameState( string eventName, string addValue)
        {
            // Only acts in the DEAD state, so a repeated death event does not cost a second life.
            if (CURRENT_PLAYER_STATE == PLAYER_STATE.DEAD)
            {
                --pPlayerLivesRemaining;
                
                isAutoFireEnabled = false;   //Disable auto fire. Wait for time delay to reset

                // On the final life this reaches zero and the game ends instead of spawning.
                if (pPlayerLivesRemaining > 0)
                {
                    doSpawnPlayer();
                }
                else
                {
                    doGameOver();
                }
            }
        }

        public bool isAutoFireEnabled;
        private T2DSceneObject activePlayer;
        private T2DParticleEffect playerMovementWakeParticleEffect, currentPlayerWakeParticleEffectSpawner;
    }
}
