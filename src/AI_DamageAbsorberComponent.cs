using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;

namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class AI_DamageAbsorberComponent : TorqueComponent, ITickObject
    {
        /// <summary>
        /// The owner must also be an animated sprite for doPuffUp to change the animation speed.
        /// </summary>
        public T2DSceneObject SceneObject { get { return this.Owner as T2DSceneObject; } }
        /// <summary>
        /// Hit counters start at zero for each instance and are not copied by CopyTo.
        /// </summary>
        private int puffCounter = 0;
        private int puffEveryXHits = 2;
        private int spitEveryXHits = 0;
        private int spitCounter = 0;
        private T2DSceneObject spitObjTemplate;
        private bool applyImpulse; // apply additive velocity from spitting off inaceiva
                                   // else project to target velocity using VelocityFromTarget
        private float rescaleFactor = 1.25f;
        private string onPuffCueName = "NONE";
        private string onMinionSpitCueName = "NONE";

        [TorqueXmlSchemaType(DefaultValue = "2")]
        public int pPuffEveryXHits { get { return puffEveryXHits; } set { puffEveryXHits = value; } }
        [TorqueXmlSchemaType(DefaultValue = "1.25")]
        public float pRecaleFactor { get { return rescaleFactor; } set { rescaleFactor = value; } }
        public T2DSceneObject pSpitObjTemplate { get { return spitObjTemplate; } set { spitObjTemplate = value; } }
        [TorqueXmlSchemaType(DefaultValue = "1")]
        public int pSpitEveryXHits { get { return spitEveryXHits; } set { spitEveryXHits = value; } }
        [TorqueXmlSchemaType(DefaultValue = "1")]
        public bool pApplyImpulse { get { return applyImpulse; } set { applyImpulse = value; } }
        [TorqueXmlSchemaType(DefaultValue = "NONE")]
        public string pOnPuffCueName { get { return onPuffCueName; } set { onPuffCueName = value; } }
        [TorqueXmlSchemaType(DefaultValue = "NONE")]
        public string pOnMinionSpitCueName { get { return onMinionSpitCueName; } set { onMinionSpitCueName = value; } }
        

        // Does a process tick.  If you don't want this to happen on every frame you'll need to
        // call InterpolateTick and ProcessTick yourself.
        public virtual void ProcessTick(GarageGames.Torque.Sim.Move move, float dt)
        {
        }

        // Does an interpolate tick.  If you don't want this to happen on every frame you'll need to
        // call it yourself.
        public virtual void InterpolateTick(float k)
        {
        }

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);

            // This assumes obj is an AI_DamageAbsorberComponent, since the cast result is used
            // without a null check.
            AI_DamageAbsorberComponent clone = obj as AI_DamageAbsorberComponent;
            clone.pPuffEveryXHits = puffEveryXHits;
            clone.pRecaleFactor = rescaleFactor;
            clone.pSpitObjTemplate = spitObjTemplate;
            clone.pApplyImpulse = applyImpulse;
            clone.pSpitEveryXHits = spitEveryXHits;
            clone.pOnPuffCueName = onPuffCueName;
            clone.pOnMinionSpitCueName = onMinionSpitCueName;
        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            // Registration is refused unless the owner is a scene object, because SceneObject is
            // relied on for size, position and velocity.
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
                return false;

            return true;
        }

        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

        // if called, scale up ai and change animation speed
        // on puffCounter == PuffEveryXHit, become rescaleFactorP size
        public void doPuffUp()
        {
            puffCounter++;
            // With the default of 2, growth happens on hits 2, 4, 6 and so on. A puffEveryXHits of
            // zero makes this modulo throw on the first hit.
            if (puffCounter%puffEveryXHits == 0)
            {
                // increase animation
                if ((this.SceneObject as T2DAnimatedSprite).AnimationTimeScale <= 5.0f)
                    (this.SceneObject as T2DAnimatedSprite).AnimationTimeScale += 1.0f;

                // play sound if stated/exist
                if (onPuffCueName != "NONE" && SoundEffectSoundController.SoundEffectsSoundBank != null)
                     if(SoundEffectSoundController.SoundEffectsSoundBank.GetCue(onPuffCueName) != null)
                         SoundEffectSoundController.SoundEffectsSoundBank.GetCue(onPuffCueName).Play();

                // increase scale
                SceneObject.Size *= new Microsoft.Xna.Framework.Vector2(rescaleFactor, rescaleFactor);
            }
            // Spitting runs on every call, whether or not this hit caused a puff, so the two
            // counters advance independently.
            doSpitEnemyMinion();
        }

        private void doSpitEnemyMinion()
        {
            spitCounter++;
            // Counts every hit and fires once it reaches spitEveryXHits, then resets to zero. With
            // a value of 1 or less, every hit spits a minion. Without a spit template none is
            // spat.
            if (spitCounter >= spitEveryXHits && spitObjTemplate != null)
            {
                // play sound if stated/exist
                if (onMinionSpitCueName != "NONE" && SoundEffectSoundController.SoundEffectsSoundBank != null)
                    if (SoundEffectSoundController.SoundEffectsSoundBank.GetCue(onMinionSpitCueName) != null)
                        SoundEffectSoundController.SoundEffectsSoundBank.GetCue(onMinionSpitCueName).Play();

                // spit the enemy out
                T2DSceneObject spitObj = (T2DSceneObject)spitObjTemplate.Clone();
                // The clone still carries the template flag and has to be cleared before it is
                // registered, so that it behaves as a live object.
                spitObj.IsTemplate = false;

                spitObj.Position = SceneObject.Position;
                spitObj.Rotation = SceneObject.Rotation;
                // Impulse mode adds 10 units along the owner's heading to the owner's current
                // velocity. Otherwise the minion is aimed from the owner's position toward the
                // origin at a speed of 100.
                if(applyImpulse)
                    spitObj.Physics.Velocity = T2DVectorUtil.VectorFromAngle(SceneObject.Rotation)
                                               * 10f + SceneObject.Physics.Velocity;
                else
                    spitObj.Physics.Velocity = T2DVectorUtil.VelocityFromTarget(SceneObject.Position,
                                               new Microsoft.Xna.Framework.Vector2(0,0), 100f);

                // The minion becomes active in the scene only once it is registered with the
                // object database.
                TorqueObjectDatabase.Instance.Register(spitObj);
                
                spitCounter = 0;
            }
        }
    }
}
