/*
 * Holds the shared XACT wave and sound banks for sound effects and plays cues by name.
 * DoInitializeSoundEffectBanks must run before any PlaySoundEffect call, because PlaySoundEffect
 * reads SoundEffectsSoundBank. It creates each bank only if not already present, then fetches the
 * beetle cues.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Util;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Core;

using System.Xml.Schema;
using GarageGames.Torque.T2D;

namespace StarterGame2D
{
    static class SoundEffectSoundController
    {

        //Sound Effects Audio Banks
        public static WaveBank SoundEffectsWaveBank;
        public static SoundBank SoundEffectsSoundBank;

        private static readonly string SOUND_EFFECT__CUE_NAME_BEETLE_DESTROYED = "beetleExplodeSoundEffect";

        //References to the actual cues,[to be intialized after loading the sound engine]
        private static Cue beetleDestroyed1;
        private static Cue beetleDestroyed2;
        private static Cue beetleDestroyed3;
        private static Cue beetleDestroyed4;

        public static void DoInitializeSoundEffectBanks()
        {
            //Sound Effects Audio Bank
            if (SoundEffectsWaveBank == null)
                SoundEffectsWaveBank = new WaveBank(Game._myGame.Engine.SFXDevice, GameConstants.SOUNDEFFECTS_WAVE_BANK_REF);
            if (SoundEffectsSoundBank == null)
                SoundEffectsSoundBank = new SoundBank(Game._myGame.Engine.SFXDevice, GameConstants.SOUNDEFFECTS_SOUND_BANK_REF);

            doInitBeetleLevelSoundEffects();
        }

        /// <summary>
        /// Fetches a new Cue from the sound bank on every call, so repeated plays of one name can
        /// overlap instead of restarting a shared cue.
        /// </summary>
        public static void PlaySoundEffect(string soundEffectName)
        {
            Cue soundEffectCue = SoundEffectsSoundBank.GetCue(soundEffectName);
            soundEffectCue.Play();
        }

        /// <summary>
        /// Each GetCue call returns a separate Cue, so the four fields hold independent instances
        /// of the same sound.
        /// </summary>
        public static void doInitBeetleLevelSoundEffects()
        {
            beetleDestroyed1 = SoundEffectsSoundBank.GetCue(SOUND_EFFECT__CUE_NAME_BEETLE_DESTROYED);
            beetleDestroyed2 = SoundEffectsSoundBank.GetCue(SOUND_EFFECT__CUE_NAME_BEETLE_DESTROYED);
            beetleDestroyed3 = SoundEffectsSoundBank.GetCue(SOUND_EFFECT__CUE_NAME_BEETLE_DESTROYED);
            beetleDestroyed4 = SoundEffectsSoundBank.GetCue(SOUND_EFFECT__CUE_NAME_BEETLE_DESTROYED);
        }
    }
}
