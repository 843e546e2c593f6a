/*
 * Runs a T2DSpawnObject from its owner's tick. Once pIsActive is set, each tick resumes an
 * animated owner and its spawn cue, then adds scaled time to elapsedTime. When the pause has
 * passed, it places and enables the spawner once. It registers the spawner in the object database
 * only when auto-recycle is on. When the spawn duration has also passed, it disables spawning and
 * then either deletes the owner or resets to a hidden, idle state. _OnRegister reads pSpawnObject,
 * so that property must be assigned before the component is registered.
 */
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Util;

namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class SmartSpawnerComponent : TorqueComponent, ITickObject
    {
        private T2DSpawnObject spawner;
        /// <summary>
        /// Scales each tick's dt before it is added to elapsedTime: at 0 time never advances, and
        /// at 2 both phases pass twice as fast.
        /// </summary>
        private float tickTimeScaler;
        private float tickPauseBeforeRegister;
        private float spawnDuration;
        /// <summary>
        /// One clock for both phases, measured from activation. Example: with a pause of 1 and a
        /// duration of 3, spawning starts once elapsed exceeds 1 and stops once it reaches 4.
        /// </summary>
        private float elapsedTime;
        /// <summary>
        /// Makes the spawner setup run once per activation; doReset and _OnUnregister clear it.
        /// </summary>
        private bool isRegistered;
        private bool isActive;
        private bool autoRecycle;

        private String onSpawnCueName = null;
        private Microsoft.Xna.Framework.Audio.Cue onSpawnCue = null;

        public T2DSceneObject SceneObject
        {
            get { return Owner as T2DSceneObject; }
        }

        /// <summary>
        /// Ignored by cloning so that CopyTo can give each copy its own cloned spawner rather than
        /// sharing this one.
        /// </summary>
        [TorqueCloneIgnore]
        public T2DSpawnObject pSpawnObject
        {
            get { return spawner; }
            set { spawner = value; }
        }

        public float pSpawnDuration
        {
            get {return spawnDuration;}
            set {spawnDuration = value;}
        }

        public float pTickTimeScaler
        {
            get { return tickTimeScaler; }
            set { tickTimeScaler = value; }
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public float pTickPauseBeforeRegister
        {
            get { return tickPauseBeforeRegister; }
            set { tickPauseBeforeRegister = value; }
        }

        public bool pIsActive
        {
            get {return isActive;}
            set {isActive = value;}
        }

        [TorqueXmlSchemaType(DefaultValue = "0")]
        public bool pAutoRecycle
        {
            get { return autoRecycle; }
            set { autoRecycle = value; }

        }

        [TorqueXmlSchemaType(DefaultValue="NONE")]
        public String pOnSpawnCueName
        {
            get { return onSpawnCueName; }
            set { onSpawnCueName = value; }
        }
        #region Tick Processing

        public virtual void ProcessTick(Move move, float dt)
        {

            // if not active, don't do anything.
            if (!isActive)  { return; }

            // if is active, then just unpause the animation and start the spawner.
            if (SceneObject is T2DAnimatedSprite)
            {
                ((T2DAnimatedSprite)SceneObject).ResumeAnimation();
                
                // The cue plays only for an animated owner whose cue name is not "NONE" and is
                // present in the sound bank.
                if (onSpawnCueName != "NONE" && SoundEffectSoundController.SoundEffectsSoundBank != null && SoundEffectSoundController.SoundEffectsSoundBank.GetCue(onSpawnCueName) != null)
                {
                    // A fresh cue is fetched only when none is playing, so the sound is not
                    // stacked each tick; it restarts after it ends while the spawner stays active.
                    if (onSpawnCue == null || !onSpawnCue.IsPlaying)
                    {
                        onSpawnCue = SoundEffectSoundController.SoundEffectsSoundBank.GetCue(onSpawnCueName);
                        onSpawnCue.Play();
                    }
                }
                SceneObject.Visible = true;
            }

            elapsedTime += dt * tickTimeScaler;

            // keep track of time and register the spawn objects when needed.
            if (!isRegistered && elapsedTime > tickPauseBeforeRegister)
            {

                spawner.Position = SceneObject.Position;
                spawner.SpawnEnabled = true;
                if (autoRecycle) { TorqueObjectDatabase.Instance.Register(spawner);}
                isRegistered = true;
                // The setup tick returns early, so the end of the duration is checked on the next
                // tick at the earliest.
                return;
            }

            if (elapsedTime < spawnDuration + tickPauseBeforeRegister)
            {
                return;
            }

            spawner.SpawnEnabled = false;

            // Deleting the owner leads to _OnUnregister, which also marks the registered spawner
            // for deletion.
            if(autoRecycle) { SceneObject.MarkForDelete = true; }
            else
            {
                // Leaves the component idle and hidden until pIsActive is set again.
                doReset();
            }

        }

        public virtual void InterpolateTick(float k){}

       #endregion


        #region Overrides


        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);

            SmartSpawnerComponent clone = obj as SmartSpawnerComponent;
            clone.pSpawnDuration = spawnDuration;

            if (spawner != null)
            {
                clone.pSpawnObject = (T2DSpawnObject) spawner.Clone();
            }

            clone.pOnSpawnCueName = onSpawnCueName;
            clone.pAutoRecycle = autoRecycle;
            clone.pTickTimeScaler = tickTimeScaler;
            clone.pTickPauseBeforeRegister = tickPauseBeforeRegister;

        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
            {
                return false;
            }

            // Dereferences pSpawnObject, so registration needs it to be assigned already; the
            // spawner stays hidden until activation.
            pSpawnObject.Visible = false;
            pSpawnObject.Position = SceneObject.Position;

            // Hooks ProcessTick into the process list; nothing happens until pIsActive becomes
            // true.
            ProcessList.Instance.AddTickCallback(Owner, this, 1);

            return true;
        }

        protected override void _OnUnregister()
        {
            base._OnUnregister();

            if (autoRecycle) 
            {
                // The spawner registered at activation goes with its owner.
                spawner.MarkForDelete = true;
                spawner = null;
            }

            if (SceneObject is T2DAnimatedSprite)
            {
                ((T2DAnimatedSprite)SceneObject).PauseAnimation();
                SceneObject.Visible = false;

            }

            // Pause and duration are zeroed here as well. A later activation that does not set
            // them again enables the spawner on its first tick with positive elapsed time and
            // disables it on the next tick.
            tickPauseBeforeRegister = 0;
            spawnDuration = 0;
            elapsedTime = 0;
            isRegistered = false;
            isActive = false;
        }

        private void doReset()
        {

            if (SceneObject is T2DAnimatedSprite)
            {
                ((T2DAnimatedSprite)SceneObject).PauseAnimation();
                SceneObject.Visible = false;

            }

            // Zeroes the spawner's count so the next activation starts from none spawned.
            spawner.CurrentSpawnCount = 0;
            
            tickPauseBeforeRegister = 0;
            spawnDuration = 0;
            elapsedTime = 0;
            isRegistered = false;
            isActive = false;

        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }


        #endregion

    }

}
