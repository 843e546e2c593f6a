using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;

namespace StarterGame2D
{
    /// <summary>
    /// This class holds per-level and whole-game counters in static fields shared by every
    /// instance. Only the events and increment methods are per instance.
    /// </summary>
    public class UserStatsCollector
    {
    #region Turque Events

        private const string incrementShotsFiredEventStr = "shotsFiredEvent";
        private const string incrementHitsEventStr = "shotHitEvent";
        private const string incrementPlayerLivesLostEventStr = "playerLivesLostEvent";

        //Event to update list of shots fired
        private TorqueEvent<string> onShotFiredEvent = new TorqueEvent<string>(incrementShotsFiredEventStr);

        //Event to update number of shots that hit the mark
        private TorqueEvent<string> onShotHitEvent = new TorqueEvent<string>(incrementHitsEventStr);

        //Event to update the number of lives lost
        private TorqueEvent<string> onPlayerLiveLostEvent = new TorqueEvent<string>(incrementPlayerLivesLostEventStr);

        #endregion
    #region Attribtues in Players Level Stats

        //number of shot that were fired within a level
        static int numberOfShotsPerLevel = 0;
        /// <summary>
        /// Per-level counts are added to the totals only by doUpdateTotalGameStats. Resetting the
        /// level stats first would drop that level from the totals.
        /// </summary>
        static int numberOfHitsPerLevel = 0;
        static int numberOfLivesLostPerLevel = 0;
        public static int totalShotsFired = 0;
        public static int totalHits = 0;
        public static int totalLivesLost = 0;

        //score fo the user at the end of the level
        public static int levelScore = 0;

    #endregion

    #region Torque property Accessro methods for Statistic Collecting on User Level Stats

        public TorqueEvent<string>  pOnIncementNumShotFired
        {
            get{return onShotFiredEvent;}
        }

        public TorqueEvent<string>  pOnIncementHitsDetected
        {
            get { return onShotHitEvent; }
        }

        public static int pNumberOfShotsPerLevel
        {
            get { return numberOfShotsPerLevel; }
        }

        public static int pNumberOfHitsDetectedPerLevel
        {
            get { return numberOfHitsPerLevel; }
        }

        public static int pNumberLivesLostPerLevel
        {
            get { return numberOfLivesLostPerLevel; }
        }

        public static int pLevelScore
        {
            get { return levelScore; }
        }

    #endregion


    #region Public Methods For Stats Collection

        //called by event methods to collect the number of bullets fired
        public void updateNumberOfShotsPerLevel()
        {
            // Each call adds 2 shots, so three calls give 6 shots.
            numberOfShotsPerLevel+=2;
        }

        //called by ImpactDetector to collect the number of bullets that hit the mark
        public void updateNumberOfHitsPerLevel()
        {
            // Hits rise by 1 while shots rise by 2 per call. With 3 fire calls and 3 hits, the
            // counters read 6 shots and 3 hits.
            numberOfHitsPerLevel++;
        }

        //called by ObjectDamageComponent to cllect number of lives lost per level
        public void updateLivesLostPerLevel()
        {
            numberOfLivesLostPerLevel++;
        }

        //for the future -- not in use for now
        public void updateTimeToCompleteLevel()
        {

        }

        //called by Game during instantiation to reset all of the Game Play Users Level Statistics
        public static void doRestAllStats()
        {
            // Level stats and game totals are both cleared, so a new game starts from zero.
            doResetUserLevelStats();
            doResetGamePlayTotalStats();

        }

        //reset the users level stats
        public static void doResetUserLevelStats()
        {
            numberOfHitsPerLevel = 0;
            numberOfShotsPerLevel = 0;
            numberOfLivesLostPerLevel = 0;
            // levelScore is cleared with the level stats but is never added to any total.
            levelScore = 0;
        }

        //retain the stats at the end of the level -> upate the UsersGamePlay Stats
        public static void doUpdateTotalGameStats()
        {
            // This must run before doResetUserLevelStats at the end of a level. Calling it twice
            // without a reset counts the level twice.
            totalShotsFired += numberOfShotsPerLevel;
            totalHits += numberOfHitsPerLevel;
            totalLivesLost += numberOfLivesLostPerLevel;
        }

        //reset the game stats at the end of the game
        public static void doResetGamePlayTotalStats()
        {
            totalShotsFired = 0;
            totalHits = 0;
            totalLivesLost = 0;
        }

     #endregion  

    }

}
