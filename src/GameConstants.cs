/*
 * Holds the game's shared string keys: the scene file path, input device names, XACT wave and
 * sound bank paths, music and sound effect cue names, level titles and a GUI event string. Each is
 * a static readonly field that other classes read. For example, GuiShowPurchaseOver plays the menu
 * cue names.
 */
namespace StarterGame2D
{
    static class GameConstants
    {

        public static readonly string SCENE_RESOURCE_REF = @"data\levels\levelData.txscene";


        /// <summary>
        /// Used as a prefix: GuiShowPurchaseOver looks up the gamepad device as this string
        /// followed by the controller index.
        /// </summary>
        public static readonly string PLAYER_XBOX_CONTROLLER_REF = "gamepad"; // The refernece used with the input manager for creating and finding reference to a player.
        public static readonly string PLAYER_KEYBOARD_REF = "keyboard";
       
        /// <summary>
        /// Each bank comes as a pair, a .xwb wave bank and its .xsb sound bank; the cue names below
        /// are played through these banks.
        /// </summary>
        public static readonly string MUSIC_BACKGROUND_WAVE_BANK_REF = @"data\sounds\backgroundMusicWaveBank.xwb";
        public static readonly string MUSIC_BACKGROUND_SOUND_BANK_REF = @"data\sounds\backgroundMusicSoundBank.xsb";

        public static readonly string SOUNDEFFECTS_WAVE_BANK_REF = @"data\sounds\soundEffectsWaveBank.xwb";
        public static readonly string SOUNDEFFECTS_SOUND_BANK_REF = @"data\sounds\soundEffectSoundBank.xsb";

        public static readonly string MUSIC_BACKGROUND_MAIN_MENU_CUE_REF = "temperence-IntroScreen";
        public static readonly string MUSIC_BACKGROUND_LADYBUG_LEVEL_CUE_REF = "Driven-LadyBugLevel";
        public static readonly string MUSIC_BACKGROUND_SQUID_LEVEL_CUE_REF = "cyber-SquidLevel";
        public static readonly string MUSIC_BACKGROUND_BEE_LEVEL_CUE_REF = "breakthru-beeLevel";
        public static readonly string MUSIC_BACKGROUND_ROBOT_LEVEL_CUE_REF = "nintendo-RobotLevel";




        /// <summary>
        /// GuiShowPurchaseOver plays the cycle cue when its screen wakes and the select cue when
        /// the player leaves it.
        /// </summary>
        public static readonly string SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF = "guiMenuCycleSoundEffect";
        public static readonly string SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF = "guiMenuSelectSoundEffect";
        public static readonly string SOUNDEFFECT_PLAYER_LASER_FIRE_CUE_REF = "playerLaserSoundEffect";
        public static readonly string SOUNDEFFECT_PLAYER_SHIP_ROTATE_CUE_REF = "playerShipRotate";


        // Level Names for Messages at level loading time:
        public static readonly string LEVEL_TITLE_LADY_BUG = "Ladybugpocalyps";
        public static readonly string LEVEL_TITLE_SQUID = "Squidtactular";
        public static readonly string LEVEL_TITLE_ROBOTS = "Retro Revenge";
        public static readonly string LEVEL_TITLE_BEES = "Just Beecause";
        public static readonly string LEVEL_TITLE_ATN = "All Together Now";


        // event strings:
        public static readonly string GUI_LEVEL_LOADING_HIDE_EVENT_STRING = "HIDE";
    }
}
