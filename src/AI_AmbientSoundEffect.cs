/*
 * Plays a sound-bank cue from a scene object at a fixed interval while the component is
 * registered. Registration rejects owners that are not T2DSceneObject, resets the counters and
 * adds a tick callback. Each ProcessTick adds dt to elapsedTime; once that passes the interval, it
 * tries to start the cue and restarts the count. The play-once and play-while-alive flags decide
 * when ticks stop doing anything, and unregistering stops a cue that is still playing.
 */
using System;
using StarterGame2D.UI;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Materials;
using GarageGames.Torque.Platform;

namespace StarterGame2D
{
    /// <summary>
    /// A custom behavior.
    /// </summary>
    [TorqueXmlSchemaType()]
    public class AI_AmbientSoundEffect : TorqueComponent, ITickObject
    {
        #region AI-SOUND-EFFECT_MEMBER_VARIABLES

        public T2DSceneObject SceneObject { get { return Owner as T2DSceneObject; } }
        /// <summary>
        /// The literal "NONE" is the marker doPlayAmbientSoundEffect checks before it touches the
        /// sound bank.
        /// </summary>
        private string ambientSoundEffectCueName = "NONE";
        /// <summary>
        /// The last cue started is kept so a new play waits until it ends, and so _OnUnregister can
        /// stop it.
        /// </summary>
        private Cue onAmbientSoundEffectCue;
        private int playIntervalInSec;
        /// <summary>
        /// This counts interval expiries, not sounds heard: it rises even when
        /// doPlayAmbientSoundEffect starts nothing.
        /// </summary>
        private int numberOfTimesPlayed;
        private float elapsedTime;
        private bool playOnce;
        private bool playWhileAlive;
        /// <summary>
        /// This stays 1 here, so a component that is neither play-once nor play-while-alive stops
        /// after its first play.
        /// </summary>
        private int numberOfTimesToRepeat = 1;

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public int pPlayInterval
        {
            get { return playIntervalInSec; }
            set { playIntervalInSec = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "NONE")]
        public string pAmbientSoundEffectCueName
        {
            get { return ambientSoundEffectCueName; }
            set { ambientSoundEffectCueName = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public bool pPlayOnce
        {
            get { return playOnce; }
            set { playOnce = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public bool pPlayWhileAlive
        {
            get { return playWhileAlive; }
            set { playWhileAlive = value; }
        }

        #endregion

        #region PROCESS_FUNCTIONS
        public virtual void ProcessTick(Move move, float dt)
        {
            elapsedTime += dt;

            // The first clause ends a play-once sound after one play. The second ends a repeating
            // one after numberOfTimesToRepeat plays. With pPlayWhileAlive set, neither clause can
            // hold, so the sound keeps recurring.
            if (    (numberOfTimesPlayed == 1 && playOnce && !playWhileAlive) 
                ||  (numberOfTimesPlayed >= numberOfTimesToRepeat && !playOnce && !playWhileAlive) )
            {
                return;
            }
            else
            {
                // The comparison is strict. With an interval of 5 and ticks adding 1 each,
                // elapsedTime reaches 5 without playing and plays at 6. An interval of 0 plays on
                // the first tick with a positive dt.
                if (elapsedTime > playIntervalInSec)
                {
                    doPlayAmbientSoundEffect();
                    elapsedTime = 0;
                    numberOfTimesPlayed++;
                }
            }
        }

        public virtual void InterpolateTick(float k) { }

        #endregion

        #region COMPONENT_DEFAULT_FUNCTIONS
        public override void CopyTo(TorqueComponent obj)
        {
            // Only the four settings are copied; the counters and the current cue are not carried
            // over, and _OnRegister starts them afresh.
            base.CopyTo(obj);

            AI_AmbientSoundEffect ai_AmbientSoundEffect = obj as AI_AmbientSoundEffect;
            ai_AmbientSoundEffect.pPlayInterval = playIntervalInSec;
            ai_AmbientSoundEffect.pAmbientSoundEffectCueName = ambientSoundEffectCueName;        
            ai_AmbientSoundEffect.pPlayOnce = playOnce;
            ai_AmbientSoundEffect.pPlayWhileAlive = playWhileAlive;
        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner))
                return false;

            // Owners must be scene objects, so SceneObject is non-null on a registered component.
            if(!(owner is T2DSceneObject))
                return false;

            numberOfTimesPlayed = 0;
            elapsedTime = 0f;

            // Ticks only start here, so the interval clock begins at registration.
            ProcessList.Instance.AddTickCallback(Owner, this, 1f);

            return true;
        }

        protected override void _OnUnregister()
        {
            // The last cue is stopped at once so its sound does not go on after the component
            // leaves its object.
            if (onAmbientSoundEffectCue != null && onAmbientSoundEffectCue.IsPlaying)
            {
                onAmbientSoundEffectCue.Stop(AudioStopOptions.Immediate);
            }

            base._OnUnregister();
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }
        #endregion

        #region AI_SOUND-EFFECT_FUNCTIONS
        private void doPlayAmbientSoundEffect()
        {
            if (ambientSoundEffectCueName != "NONE")
            {
                // This skips quietly when no sound bank is loaded or the bank has no cue by this
                // name.
                if( SoundEffectSoundController.SoundEffectsSoundBank != null
                    && SoundEffectSoundController.SoundEffectsSoundBank.GetCue(ambientSoundEffectCueName) != null)
                {
                    // A cue that is still playing is left alone rather than overlapped, yet
                    // ProcessTick still counts the interval as a play.
                    if (onAmbientSoundEffectCue == null || !onAmbientSoundEffectCue.IsPlaying)
                    {
                        onAmbientSoundEffectCue = SoundEffectSoundController.SoundEffectsSoundBank.GetCue(ambientSoundEffectCueName);
                        onAmbientSoundEffectCue.Play();
                    }
                }
            }
        }
        #endregion
    }
}
