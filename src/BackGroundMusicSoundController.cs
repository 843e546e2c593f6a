/*
 * Plays one background music track at a time from an XACT wave bank and sound bank created on the
 * engine's sound device. Callers set CURRENT_BACKGROUND_MUSIC_STATE and then call
 * DoSwitchBackGroundMusicState, which maps the state to one of five private play methods; setting
 * the field alone changes nothing you can hear. Each play method stops whichever of the other four
 * cues is playing, then starts its own track from a fresh cue unless that track is already
 * playing. DoInitializeBackGroundMusic must run before the first switch, because the play methods
 * call GetCue on the sound bank field without a null check.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using GarageGames.Torque.Core;
using GarageGames.Torque.XNA;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Util;
using GarageGames.Torque.T2D;
using GarageGames.Torque.MathUtil;

using GarageGames.Torque.Sim;
using GarageGames.Torque.Materials;
using GarageGames.Torque.Platform;



namespace StarterGame2D
{
    /// <summary>
    /// Every field and method is static, so one music state and one set of cues is shared by the
    /// whole game and no instance is created.
    /// </summary>
    class BackGroundMusicSoundController
    {
        /// <summary>
        /// Both banks are created once by DoInitializeBackGroundMusic and then reused; the sound
        /// bank supplies every cue the play methods fetch.
        /// </summary>
        private static WaveBank _backgroundMusicWaveBank;
        private static SoundBank _backgroundMusicSoundBank;

        /// <summary>
        /// One cue per track. Each stays null until its track first plays, and afterwards it holds
        /// the last cue fetched even once stopped, so the play methods test both null and
        /// IsPlaying.
        /// </summary>
        private static Cue _mainMenuBackgroundMusicCue;
        private static Cue _ladyBugLevelBackgroundMusicCue;
        private static Cue _squidLevelBackgroundMusicCue;
        private static Cue _beeLevelBackgroundMusicCue;
        private static Cue _robotLevelBackgroundMusicCue;

        /// <summary>
        /// Selects which track DoSwitchBackGroundMusicState plays; each value maps to exactly one
        /// play method in that switch.
        /// </summary>
        public enum BACKGROUND_MUSIC_STATE
        {
            PLAY_MAIN_MENU_MUSIC,
            PLAY_LADYBUG_LEVEL_MUSIC,
            PLAY_SQUID_LEVEL_MUSIC,
            PLAY_BEE_LEVEL_MUSIC,
            PLAY_ROBOT_LEVEL_MUSIC
        }

        //Global Var References
        public static BACKGROUND_MUSIC_STATE CURRENT_BACKGROUND_MUSIC_STATE = BACKGROUND_MUSIC_STATE.PLAY_MAIN_MENU_MUSIC;
        //-------------------------------*     METHODS    *----------------------------------//
        //-------------------------------*****************----------------------------------//
        public static void DoInitializeBackGroundMusic()
        {
            // The null checks make repeated initialization harmless: a second call keeps the
            // existing banks instead of creating them again.
            if (_backgroundMusicWaveBank == null)
            {
                _backgroundMusicWaveBank = new WaveBank(Game._myGame.Engine.SFXDevice, GameConstants.MUSIC_BACKGROUND_WAVE_BANK_REF);
            }

            if (_backgroundMusicSoundBank == null)
            {
                _backgroundMusicSoundBank = new SoundBank(Game._myGame.Engine.SFXDevice, GameConstants.MUSIC_BACKGROUND_SOUND_BANK_REF);
            }
            
        }

        /// <summary>
        /// Reads the shared state once and starts the matching track. Calling it again with an
        /// unchanged state leaves a track that is still playing untouched, so it can be called at
        /// each screen or level change without restarting the music.
        /// </summary>
        public static void DoSwitchBackGroundMusicState()
        {
            // Example: with the state set to PLAY_BEE_LEVEL_MUSIC, the bee case runs, the menu,
            // ladybug, squid and robot cues are stopped if playing, and the bee track starts.
            switch (CURRENT_BACKGROUND_MUSIC_STATE)
            {
                case BACKGROUND_MUSIC_STATE.PLAY_MAIN_MENU_MUSIC:
                    {
                        PlayMainMenuBackgroundMusicOnly();
                        break;
                    }

                case BACKGROUND_MUSIC_STATE.PLAY_LADYBUG_LEVEL_MUSIC:
                    {
                        PlayLadyBugLevelBackgroundMusicOnly();
                        break;
                    }

                case BACKGROUND_MUSIC_STATE.PLAY_SQUID_LEVEL_MUSIC:
                    {
                        PlaySquidLevelBackgroundMusicOnly();
                        break;
                    }

                case BACKGROUND_MUSIC_STATE.PLAY_BEE_LEVEL_MUSIC:
                    {
                        PlayBeeLevelBackgroundMusicOnly();
                        break;
                    }

                case BACKGROUND_MUSIC_STATE.PLAY_ROBOT_LEVEL_MUSIC:
                    {
                        PlayRobotLevelBackgroundMusicOnly();
                        break;
                    }

                // Only reached for a value outside the five named members, such as an out-of-range
                // cast integer; the music then stays as it is.
                default:
                    {
                        break;
                    }
            }
        
        }

        /// <summary>
        /// Stops the four level tracks first, so the old track is silenced before the main menu
        /// track begins.
        /// </summary>
        private static void PlayMainMenuBackgroundMusicOnly()
        {
            // A null cue means that track was never played, so there is nothing to stop; the null
            // test also keeps IsPlaying from being read on null.
            if (_ladyBugLevelBackgroundMusicCue != null)
            {
                if (_ladyBugLevelBackgroundMusicCue.IsPlaying == true)
                {
                    // Immediate stops the cue without any authored fade, so the cut between tracks
                    // is abrupt.
                    _ladyBugLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }
            if (_beeLevelBackgroundMusicCue != null)
            {
                if (_beeLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _beeLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }
            if (_squidLevelBackgroundMusicCue != null)
            {
                if (_squidLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _squidLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_robotLevelBackgroundMusicCue != null)
            {
                if (_robotLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _robotLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }
            

            // If the menu cue exists and is still playing, nothing happens and the track continues
            // rather than restarting. A stopped or never-fetched cue leads to a new cue.
            if (_mainMenuBackgroundMusicCue == null || _mainMenuBackgroundMusicCue.IsPlaying == false)
            {
                // A new cue is fetched instead of replaying the old one, since an XNA cue cannot
                // be played again once it has been stopped; the old reference is simply replaced.
                _mainMenuBackgroundMusicCue = _backgroundMusicSoundBank.GetCue(GameConstants.MUSIC_BACKGROUND_MAIN_MENU_CUE_REF);
                _mainMenuBackgroundMusicCue.Play();
            }
        }

        /// <summary>
        /// Same pattern as the main menu method with the roles swapped: the menu, bee, squid and
        /// robot cues are stopped, then the ladybug track starts if it is not already playing.
        /// </summary>
        private static void PlayLadyBugLevelBackgroundMusicOnly()
        {

            if (_mainMenuBackgroundMusicCue != null)
            {
                if (_mainMenuBackgroundMusicCue.IsPlaying == true)
                {
                    _mainMenuBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_beeLevelBackgroundMusicCue != null)
            {
                if (_beeLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _beeLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_squidLevelBackgroundMusicCue != null)
            {
                if (_squidLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _squidLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_robotLevelBackgroundMusicCue != null)
            {
                if (_robotLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _robotLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            // Example: if the ladybug cue was stopped by an earlier switch to the menu, IsPlaying
            // is false here, so a new ladybug cue is fetched and played from the start.
            if (_ladyBugLevelBackgroundMusicCue == null || _ladyBugLevelBackgroundMusicCue.IsPlaying == false)
            {
                _ladyBugLevelBackgroundMusicCue = _backgroundMusicSoundBank.GetCue(GameConstants.MUSIC_BACKGROUND_LADYBUG_LEVEL_CUE_REF);
                _ladyBugLevelBackgroundMusicCue.Play();
            }
        }

        /// <summary>
        /// Stops the menu, ladybug, bee and robot cues, then starts the squid track unless its
        /// current cue is still playing.
        /// </summary>
        private static void PlaySquidLevelBackgroundMusicOnly()
        {
            if (_mainMenuBackgroundMusicCue != null)
            {
                if (_mainMenuBackgroundMusicCue.IsPlaying == true)
                {
                    _mainMenuBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }
            if (_ladyBugLevelBackgroundMusicCue != null)
            {
                if (_ladyBugLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _ladyBugLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }
            if (_beeLevelBackgroundMusicCue != null)
            {
                if (_beeLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _beeLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }
            if (_robotLevelBackgroundMusicCue != null)
            {
                if (_robotLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _robotLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_squidLevelBackgroundMusicCue == null || _squidLevelBackgroundMusicCue.IsPlaying == false)
            {
                _squidLevelBackgroundMusicCue = _backgroundMusicSoundBank.GetCue(GameConstants.MUSIC_BACKGROUND_SQUID_LEVEL_CUE_REF);
                _squidLevelBackgroundMusicCue.Play();
            }
        }

        /// <summary>
        /// Stops the menu, ladybug, squid and robot cues before starting the bee track; a bee cue
        /// that is already playing is left running.
        /// </summary>
        private static void PlayBeeLevelBackgroundMusicOnly()
        {

            if (_mainMenuBackgroundMusicCue != null)
            {
                if (_mainMenuBackgroundMusicCue.IsPlaying == true)
                {
                    _mainMenuBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_ladyBugLevelBackgroundMusicCue != null)
            {
                if (_ladyBugLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _ladyBugLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_squidLevelBackgroundMusicCue != null)
            {
                if (_squidLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _squidLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_robotLevelBackgroundMusicCue != null)
            {
                if (_robotLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _robotLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_beeLevelBackgroundMusicCue == null || _beeLevelBackgroundMusicCue.IsPlaying == false)
            {
                _beeLevelBackgroundMusicCue = _backgroundMusicSoundBank.GetCue(GameConstants.MUSIC_BACKGROUND_BEE_LEVEL_CUE_REF);
                _beeLevelBackgroundMusicCue.Play();
            }
        }

        /// <summary>
        /// Stops the other four cues, then fetches and plays a new robot cue only when none is
        /// playing yet.
        /// </summary>
        private static void PlayRobotLevelBackgroundMusicOnly()
        {

            if (_mainMenuBackgroundMusicCue != null)
            {
                if (_mainMenuBackgroundMusicCue.IsPlaying == true)
                {
                    _mainMenuBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_ladyBugLevelBackgroundMusicCue != null)
            {
                if (_ladyBugLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _ladyBugLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_beeLevelBackgroundMusicCue != null)
            {
                if (_beeLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _beeLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_squidLevelBackgroundMusicCue != null)
            {
                if (_squidLevelBackgroundMusicCue.IsPlaying == true)
                {
                    _squidLevelBackgroundMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            if (_robotLevelBackgroundMusicCue == null || _robotLevelBackgroundMusicCue.IsPlaying == false)
            {
                _robotLevelBackgroundMusicCue = _backgroundMusicSoundBank.GetCue(GameConstants.MUSIC_BACKGROUND_ROBOT_LEVEL_CUE_REF);
                _robotLevelBackgroundMusicCue.Play();
            }
        }

        //-------------------------------*****************----------------------------------//
        //----------------------------*     END METHODS    *----------------------------------//
    }
}
