/*
 * Fires projectiles for its owning scene object whenever a named event is posted. Registration
 * builds an event from pOnFireWeaponEventName and listens for it. The handler may swap the
 * projectile or laser template by the name carried in the event, then doFireWeapon picks a firing
 * mode. Dual-forward mode clones the projectile template into two shots offset to either side of
 * the owner; otherwise two laser clones leave the owner's position, one at weaponAngle and one
 * turned further. Each clone gets its angle, velocity, position and rotation set before it is
 * registered.
 */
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
        /// Kept from registration so that _OnUnregister silences the same event object it listened
        /// on.
        /// </summary>
        private TorqueEvent<String> fireWeaponEvent;

        private float weaponAngle;
        /// <summary>
        /// Chooses the firing pattern in doFireWeapon and decides which template the event handler
        /// may replace.
        /// </summary>
        private Boolean isDualForwardFireEnabled = true;
        private Cue onWeaponFiredCue;

        //editor published fields
        public T2DSceneObject pProjectileTemplate { get { return projectileTemplate; } set { projectileTemplate = value; } }
        public T2DSceneObject pProjectileTemplateLaser { get { return projectileTemplateLaser; } set { projectileTemplateLaser = value; } }
        
        [TorqueXmlSchemaType(DefaultValue = "OnFireWeapon")]
        public string pOnFireWeaponEventName { get { return onFireWeaponEventName; } set { onFireWeaponEventName = value; } }
        /// <summary>
        /// Only 0, 90, 180 and 270 select a side offset in dual-forward mode; in both modes, the
        /// value is passed to every projectile as its angle.
        /// </summary>
        public float pWeaponAngle { get { return weaponAngle; } set { weaponAngle = value; } }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public Boolean pIsDualForwardFireEnabled { get { return isDualForwardFireEnabled; } set { isDualForwardFireEnabled = value; } }
        
        /// <summary>
        /// Empty, because firing is event-driven; this component never adds itself to the tick
        /// list.
        /// </summary>
        public virtual void ProcessTick(Move move, float dt)
        {
        }

        public virtual void InterpolateTick(float k)
        {
        }

        public override void CopyTo(TorqueComponent obj)
        {
			base.CopyTo(obj);
            WeaponDefinitionComponent clone = obj as WeaponDefinitionComponent;
            // Template objects are shared by reference, not cloned, so the source and clone fire
            // from the same templates until a handler swaps one.
            clone.pProjectileTemplate = pProjectileTemplate; 
            clone.pProjectileTemplateLaser = pProjectileTemplateLaser; 
            clone.pWeaponAngle = weaponAngle;
            // The clone gets the same event name, so once registered it listens to the same event
            // and fires alongside the source.
            clone.onFireWeaponEventName = onFireWeaponEventName;
            clone.pIsDualForwardFireEnabled = isDualForwardFireEnabled; 
		}

        /// <summary>
        /// Each call creates exactly two projectiles, with the pattern picked by
        /// isDualForwardFireEnabled.
        /// </summary>
        public void doFireWeapon()
        {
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

            // Built from the name current at registration, so changing pOnFireWeaponEventName
            // afterwards does not move the listener.
            fireWeaponEvent = new TorqueEvent<string>(onFireWeaponEventName);

            TorqueEventManager.Instance.MgrListenEvents<string>(fireWeaponEvent, doFireWeaponEventHandler, this);

            return true;
		}

		protected override void _OnUnregister()
		{
            // Silenced before base unregistration, using the event instance stored at
            // registration.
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
                // A successful lookup replaces the template permanently, so later events that
                // carry no name fire the new projectile.
                projectileTemplate = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(projectileTemplateName) ?? projectileTemplate;
            
            }
			// Assume this is for a laser-wielding boss
            else if (projectileTemplateName != null && this.projectileTemplateLaser != null && !this.isDualForwardFireEnabled)
            {
                projectileTemplateLaser = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(projectileTemplateName) ?? projectileTemplateLaser;
            }
         
            
            // Fires even when the name is null or matched nothing, using whichever templates are
            // current.
            doFireWeapon();


        }

        //Player & NPC weapon fire
        private void doFireDualForwardShots()
        {
            
           
            // Each shot is a fresh clone of the template; this code never places the template
            // itself in the scene.
            T2DSceneObject leftProjectile = projectileTemplate.Clone() as T2DSceneObject;
            ProjectileDefinitionComponent leftProjectileDefinition = leftProjectile.Components.FindComponent<ProjectileDefinitionComponent>();
            // The angle is assigned before the direction is read, and velocity is that direction
            // scaled by the projectile's speed.
            leftProjectileDefinition.pProjectileAngle = weaponAngle;
            leftProjectile.Physics.Velocity = leftProjectileDefinition.pProjectileDirection * leftProjectileDefinition.pProjectileSpeed;

            //2 shots are fired from the sceneObject
            //Create the projectile
            //Set Position
            if (weaponAngle == 0)
                leftProjectile.Position = SceneObject.Position + new Vector2(2, -2);
            else if (weaponAngle == 180)
                leftProjectile.Position = SceneObject.Position + new Vector2(-2, 2);
            else if (weaponAngle == 90)
                leftProjectile.Position = SceneObject.Position + new Vector2(2, 2);
            else if (weaponAngle == 270)
                leftProjectile.Position = SceneObject.Position + new Vector2(-2, -2);

            // Above, the left shot is offset 2 units on each axis from the owner according to the
            // angle: with the owner at (10, 10) and angle 0 it starts at (12, 8), while the right
            // shot starts at (8, 8). Other angles keep the template's own position. Both shots
            // copy the owner's rotation rather than deriving it from weaponAngle.
            leftProjectile.Rotation = SceneObject.Rotation; 

            // Registering adds the clone to the object database, which makes it a live object.
            TorqueObjectDatabase.Instance.Register(leftProjectile);
             
        
            //now do right fire. Classic mirrowring fire.
            T2DSceneObject rightProjectile = projectileTemplate.Clone() as T2DSceneObject;
            ProjectileDefinitionComponent rightProjectileDefinition = rightProjectile.Components.FindComponent<ProjectileDefinitionComponent>();
            rightProjectileDefinition.pProjectileAngle = weaponAngle;
            rightProjectile.Physics.Velocity = rightProjectileDefinition.pProjectileDirection * rightProjectileDefinition.pProjectileSpeed;


            // Mirrors the left offsets: for angle 90 the left shot sits at +(2, 2) and this one at
            // +(2, −2).
            if (weaponAngle == 0)
                rightProjectile.Position = SceneObject.Position + new Vector2(-2, -2);
            else if (weaponAngle == 180)
                rightProjectile.Position = SceneObject.Position + new Vector2(2, 2);
            else if (weaponAngle == 90)
                rightProjectile.Position = SceneObject.Position + new Vector2(2, -2);
            else if (weaponAngle == 270)
                rightProjectile.Position = SceneObject.Position + new Vector2(-2, 2);

            rightProjectile.Rotation = SceneObject.Rotation;
            TorqueObjectDatabase.Instance.Register(rightProjectile);
        }

        //CommandCenter weapon fire
        private void doFireFrontRearShots()
        {

            // Both lasers start exactly at the owner's position; this mode applies no side offset.
            T2DSceneObject frontLaser = projectileTemplateLaser.Clone() as T2DSceneObject;
            ProjectileDefinitionComponent frontLaserDefinition = frontLaser.Components.FindComponent<ProjectileDefinitionComponent>();
            frontLaserDefinition.pProjectileAngle = weaponAngle;
            frontLaser.Physics.Velocity = frontLaserDefinition.pProjectileDirection * frontLaserDefinition.pProjectileSpeed;
            frontLaser.Position = SceneObject.Position;
            frontLaser.Rotation = SceneObject.Rotation;

            TorqueObjectDatabase.Instance.Register(frontLaser);
              
            //now do rear fire.
            T2DSceneObject rearLaser = projectileTemplateLaser.Clone() as T2DSceneObject;
            ProjectileDefinitionComponent rearLaserDefinition = rearLaser.Components.FindComponent<ProjectileDefinitionComponent>();
            // Adds the angle of the vector (0, 90) to both the rear laser's projectile angle and
            // its rotation, turning it by the same amount relative to the front laser.
            rearLaserDefinition.pProjectileAngle = weaponAngle + T2DVectorUtil.AngleFromVector(new Vector2(0, 90));
            rearLaser.Physics.Velocity = rearLaserDefinition.pProjectileDirection * rearLaserDefinition.pProjectileSpeed;

            rearLaser.Position = SceneObject.Position;
            rearLaser.Rotation = SceneObject.Rotation + T2DVectorUtil.AngleFromVector(new Vector2(0, 90));

            TorqueObjectDatabase.Instance.Register(rearLaser); 
        }

    };

}
