using System;
using System.Collections.Generic;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.SceneGraph; 
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace StarterGame2D
{
	[TorqueXmlSchemaType]
	public class WeaponDefinitionComponent : TorqueComponent, ITickObject
	{
		//cached fields
		private T2DSceneObject projectileTemplate; 
        private T2DSceneObject projectileTemplateLaser; 
        public T2DSceneObject SceneObject { get { return Owner as T2DSceneObject; } }
		
		//private fields
        private String onFireWeaponEventName;
        /// <summary>
        /// The event is built from the configured name at registration, so changing
        /// pOnFireWeaponEventName afterwards has no effect until the next registration.
        /// </summary>
        private TorqueEvent<String> fireWeaponEvent;

        private float weaponAngle;
        private Boolean isDualForwardFireEnabled = true;
        private Cue onWeaponFiredCue;

        //editor published fields
        public T2DSceneObject pProjectileTemplate { get { return projectileTemplate; } set { projectileTemplate = value; } }
        public T2DSceneObject pProjectileTemplateLaser { get { return projectileTemplateLaser; } set { projectileTemplateLaser = value; } }
        
        [TorqueXmlSchemaType(DefaultValue = "OnFireWeapon")]
        public string pOnFireWeaponEventName { get { return onFireWeaponEventName; } set { onFireWeaponEventName = value; } }
        public float pWeaponAngle { get { return weaponAngle; } set { weaponAngle = value; } }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public Boolean pIsDualForwardFireEnabled { get { return isDualForwardFireEnabled; } set { isDualForwardFireEnabled = value; } }
        
        public virtual void ProcessTick(Move move, float dt)
        {
        }

        public virtual void InterpolateTick(float k)
        {
        }

        public override void CopyTo(TorqueComponent obj)
        {
			base.CopyTo(obj);
            WeaponDefinitionComponent loWeaponDefinitionComponent = obj as WeaponDefinitionComponent;
            loWeaponDefinitionComponent.pProjectileTemplate = pProjectileTemplate; 
            loWeaponDefinitionComponent.pProjectileTemplateLaser = pProjectileTemplateLaser; 
            loWeaponDefinitionComponent.pWeaponAngle = weaponAngle;
            // The event name field is copied directly, so the copy listens on the same event once
            // it registers.
            loWeaponDefinitionComponent.onFireWeaponEventName = onFireWeaponEventName;
            loWeaponDefinitionComponent.pIsDualForwardFireEnabled = isDualForwardFireEnabled; 
		}

        public void doFireWeapon()
        {
			// The flag selects both the template used and the firing pattern: paired forward shots
			// from projectileTemplate, or front and rear shots from projectileTemplateLaser.
			if (isDualForwardFireEnabled)
            {
                doFireDualForwardShots(); 
            }
            else
            {
                doFireFrontRearShots();
            }

        }


		protected override bool _OnRegister(TorqueObject owner)
		{
			// Make sure this is a scene object component.
			if (!base._OnRegister(owner) || !(owner is T2DSceneObject)) 
                return false;

            // Every component registered with the same event name receives each fire event, so all
            // of them fire together.
            fireWeaponEvent = new TorqueEvent<string>(onFireWeaponEventName);

            TorqueEventManager.Instance.MgrListenEvents<string>(fireWeaponEvent, doFireWeaponEventHandler, this);

            return true;
		}

		protected override void _OnUnregister()
		{
            // Silencing must use the same event object that was listened to, so fireWeaponEvent
            // must not be replaced between register and unregister.
            TorqueEventManager.Instance.MgrSilenceEvents<string>(fireWeaponEvent, doFireWeaponEventHandler, this);
            base._OnUnregister();
		}

		protected override void _RegisterInterfaces(TorqueObject owner)
		{
			base._RegisterInterfaces(owner);
		}


        /// <summary>
        /// The event data, when given, names a template to look up; the laser template is only looked up when
        /// one is already assigned, and a failed lookup keeps the current template.
        /// </summary>
        protected void doFireWeaponEventHandler(string eventName, string projectileTemplateName)
        {
			// Assume this is for the player or a friendly NPC
            if (projectileTemplateName != null && this.isDualForwardFireEnabled)
            {
                projectileTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(projectileTemplateName) ?? projectileTemplate;
            
            }
			// Assume this is for a laser-wielding boss
            else if (projectileTemplateName != null && this.projectileTemplateLaser != null && !this.isDualForwardFireEnabled)
            {
                projectileTemplateLaser = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(projectileTemplateName) ?? projectileTemplateLaser;
            }
         
            
            // Fires even when no template lookup was done, using whatever template is already
            // held.
            doFireWeapon();


        }

        //Player & NPC weapon fire
        private void doFireDualForwardShots()
        {
            
           
            T2DSceneObject loProjectileTemplateLeftFire = projectileTemplate.Clone() as T2DSceneObject;
            ProjectileDefinitionComponent loProjDefLeftFire = loProjectileTemplateLeftFire.Components.FindComponent<ProjectileDefinitionComponent>();
            loProjDefLeftFire.pProjectileAngle = weaponAngle;
            // Velocity is set from the definition after its angle is assigned, so the direction
            // reflects weaponAngle only if pProjectileDirection is derived from pProjectileAngle.
            loProjectileTemplateLeftFire.Physics.Velocity = loProjDefLeftFire.pProjectileDirection * loProjDefLeftFire.pProjectileSpeed;

            //2 shots are fired from the sceneObject
            //Create the projectile
            //Set Position
            if (weaponAngle == 0)
                loProjectileTemplateLeftFire.Position = SceneObject.Position + new Vector2(2, -2);
            else if (weaponAngle == 180)
                loProjectileTemplateLeftFire.Position = SceneObject.Position + new Vector2(-2, 2);
            else if (weaponAngle == 90)
                loProjectileTemplateLeftFire.Position = SceneObject.Position + new Vector2(2, 2);
            else if (weaponAngle == 270)
                loProjectileTemplateLeftFire.Position = SceneObject.Position + new Vector2(-2, -2);

            loProjectileTemplateLeftFire.Rotation = SceneObject.Rotation; 

            TorqueObjectDatabase.Instance.Register(loProjectileTemplateLeftFire);
             
        
            //now do right fire. Classic mirrowring fire.
            T2DSceneObject loProjectileTemplateRightFire = projectileTemplate.Clone() as T2DSceneObject;
            ProjectileDefinitionComponent loProjectileDefinitionRightFire = loProjectileTemplateRightFire.Components.FindComponent<ProjectileDefinitionComponent>();
            loProjectileDefinitionRightFire.pProjectileAngle = weaponAngle;
            loProjectileTemplateRightFire.Physics.Velocity = loProjectileDefinitionRightFire.pProjectileDirection * loProjectileDefinitionRightFire.pProjectileSpeed;


            // Each offset mirrors the left shot across the firing axis; at angle 0 the shots sit
            // at x +2 and -2, both at y -2.
            if (weaponAngle == 0)
                loProjectileTemplateRightFire.Position = SceneObject.Position + new Vector2(-2, -2);
            else if (weaponAngle == 180)
                loProjectileTemplateRightFire.Position = SceneObject.Position + new Vector2(2, 2);
            else if (weaponAngle == 90)
                loProjectileTemplateRightFire.Position = SceneObject.Position + new Vector2(2, -2);
            else if (weaponAngle == 270)
                loProjectileTemplateRightFire.Position = SceneObject.Position + new Vector2(-2, 2);

            loProjectileTemplateRightFire.Rotation = SceneObject.Rotation;
            TorqueObjectDatabase.Instance.Register(loProjectileTemplateRightFire);
        }

        //CommandCenter weapon fire
        private void doFireFrontRearShots()
        {

            T2DSceneObject loProjectileLaserTemplateFrontFire = projectileTemplateLaser.Clone() as T2DSceneObject;
            ProjectileDefinitionComponent loProjDefLaserLeftFire = loProjectileLaserTemplateFrontFire.Components.FindComponent<ProjectileDefinitionComponent>();
            loProjDefLaserLeftFire.pProjectileAngle = weaponAngle;
            loProjectileLaserTemplateFrontFire.Physics.Velocity = loProjDefLaserLeftFire.pProjectileDirection * loProjDefLaserLeftFire.pProjectileSpeed;
            loProjectileLaserTemplateFrontFire.Position = SceneObject.Position;
            loProjectileLaserTemplateFrontFire.Rotation = SceneObject.Rotation;

            TorqueObjectDatabase.Instance.Register(loProjectileLaserTemplateFrontFire);
              
            //now do rear fire.
            T2DSceneObject loProjectileLaserTemplateRearFire = (projectileTemplateLaser.Clone() as T2DSceneObject);
            ProjectileDefinitionComponent loProjDefLaserLeftFire2 = loProjectileLaserTemplateRearFire.Components.FindComponent<ProjectileDefinitionComponent>();
            // The rear shot's angle is offset from the front one by the angle of the vector (0,
            // 90), and its rotation is offset by the same amount.
            loProjDefLaserLeftFire2.pProjectileAngle = weaponAngle + T2DVectorUtil.AngleFromVector(new Vector2(0, 90));
            loProjectileLaserTemplateRearFire.Physics.Velocity = loProjDefLaserLeftFire2.pProjectileDirection * loProjDefLaserLeftFire2.pProjectileSpeed;

            // Both laser shots start at the owner's centre, with no offset.
            loProjectileLaserTemplateRearFire.Position = SceneObject.Position;
            loProjectileLaserTemplateRearFire.Rotation = SceneObject.Rotation + T2DVectorUtil.AngleFromVector(new Vector2(0, 90));

            TorqueObjectDatabase.Instance.Register(loProjectileLaserTemplateRearFire); 
        }

    };

}
