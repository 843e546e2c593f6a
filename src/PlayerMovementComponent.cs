/*
 * Torque X component on a T2DSceneObject that turns player input into ship movement, facing,
 * animation frames, firing, shield use and controller rumble. At registration it caches the owner,
 * sets the starting facing and fire threshold, binds gamepad and keyboard inputs into the player's
 * input map through doSetupInputMap, and asks ProcessList for tick callbacks. On each tick, while
 * controls are enabled and a Move is supplied, ProcessTick sets velocity from stick 0, classifies
 * the movement state from that velocity, fires if auto-fire is on and enough time has passed, sets
 * facing from stick 1, picks an animation frame, then counts down the rumble and shield timers.
 * Shield, auto-fire and pause state is shared with Game.GameState, which this component both reads
 * and writes. The tick steps depend on each other's order, so the sequence in ProcessTick must be
 * kept.
 */
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Sim;

// To pass Custom "Data Fields" to your prefab you need to derive it from
// TorqueComponent since custom data fields are implemented as components
// in Torque X.

// T2DPhysicsComponent is required on every Vehicle.

namespace StarterGame2D
{
    /// <summary>
    /// The schema attributes expose this component and its data fields to the editor, and the
    /// dependency requires a T2DPhysicsComponent on the owner because doSetShipVelocity writes
    /// through Physics.
    /// </summary>
    [TorqueXmlSchemaType]
    [TorqueXmlSchemaDependency(Type = typeof(T2DPhysicsComponent))]
    public class PlayerMovementComponent : TorqueComponent, ITickObject
    {
        private float tickTimeDt = 0.2f;
        /// <summary>
        /// Multiplies a stick axis into a velocity, so full deflection of 1.0 gives 20 with the
        /// default. doSetPlayerMovementState also divides by these scalers, so they must be nonzero
        /// for its thresholds to mean anything.
        /// </summary>
        private float stickScalerVelocityX = 20.0f;
        private float stickScalerVelocityY = 20.0f;
        
        /// <summary>
        /// Seconds between auto-fire shots; fireRateThreshold takes one of these two values. At
        /// 0.175 that is roughly 5.7 shots per second, and at 0.25 exactly 4.
        /// </summary>
        private float FORWARD_FIRE_RATE = 0.175f;
        private float FRONTBACK_FIRE_RATE = 0.25f;

        /// <summary>
        /// Set to the owner in _OnRegister. Movement, rotation and animation all act on this
        /// object, while firing reads Owner.
        /// </summary>
        private T2DSceneObject playerSceneObject;
        private int playerIndex;
        /// <summary>
        /// Set to 1 only when the gamepad is found at device index 0. The vibration calls in this
        /// class use Game.playerControllerIndex instead.
        /// </summary>
        private int playerRumbleIndex;
        /// <summary>
        /// Accumulates tick time between auto-fire shots and is reset to zero after each shot in
        /// ProcessTick.
        /// </summary>
        private float elapsedTime;

        /// <summary>
        /// Used by doAutoFire, whose fire rate is the square of this value. doResetFireTimeCounter
        /// clears it.
        /// </summary>
        private float fireTimeElapsed;
        private float fireRate;
        private float fireRateThreshold;
        /// <summary>
        /// Counted down by doWeaponCoolDown. While isWeaponOverHeated is true, doFireProjectile
        /// does nothing.
        /// </summary>
        private float weaponOverHeatElapsedTime;
        private bool isFireButtonDown;
        private bool isWeaponOverHeated;
        /// <summary>
        /// Local copy of the auto-fire flag. ProcessTick decides on
        /// Game.GameState.isAutoFireEnabled, not on this field.
        /// </summary>
        private bool isAutoFireEnabled;

        /// <summary>
        /// Set only by the orientation code and read by doSetAnimationFrame to choose frames.
        /// </summary>
        private PLAYER_SHIP_DIRECTION enumPlayerShipDirection;
        private PLAYER_MOVEMENT_STATE enumPlayerMovementState;
        private PLAYER_SHIP_ANIMATION_STATE enumPlayerShipAnimationState;

        /// <summary>
        /// Seconds of vibration left, counted down by doRumbleDecay while isRumbling is true.
        /// </summary>
        private float rumbleTimer;
        private float rumbleTimeElapsed;
        /// <summary>
        /// Seconds of shield left. doShield sets it to 4.0 and doShieldDecay counts it down.
        /// </summary>
        private float shieldTimer;
        private float shieldTimerElapsed;

        /// <summary>
        /// doSetupInputMap overwrites this: it is set true if a gamepad is found, then set false if
        /// a keyboard is found. Because the keyboard check runs second, finding both devices leaves
        /// rumble disabled.
        /// </summary>
        private bool isRumbleEnabled = true;
        private bool isRumbling;
        /// <summary>
        /// ProcessTick ignores all input while this is false, which is the C# default, so it must
        /// be turned on through pPlayerControlsEnabled or copied in through CopyTo.
        /// </summary>
        private bool playerControlsEnabled;
        private bool isShieldActive;

        /// <summary>
        /// Groups of five per facing. It is assigned in doSetRotationRight, _OnRegister and CopyTo,
        /// but doSetAnimationFrame chooses frames 0 to 4 directly rather than from this value.
        /// </summary>
        private enum PLAYER_SHIP_ANIMATION_STATE
        {            //POSITION ID:
            FACING_FORWARD_STATIONARY,           // 0
            FACING_FORWARD_MOVING_FORWARD,       // 1
            FACING_FORWARD_MOVING_BACKWARD,      // 2
            FACING_FORWARD_MOVING_RIGHT,         // 3
            FACING_FORWARD_MOVING_LEFT,          // 4

            FACING_RIGHT_STATIONARY,             // 5
            FACING_RIGHT_MOVING_FORWARD,         // 6
            FACING_RIGHT_MOVING_BACKWARD,        // 7
            FACING_RIGHT_MOVING_RIGHT,           // 8
            FACING_RIGHT_MOVING_LEFT,            // 9

            FACING_BACKWARDS_STATIONARY,        // 10
            FACING_BACKWARDS_MOVING_FORWARD,    // 11
            FACING_BACKWARDS_MOVING_BACKWARD,   // 12
            FACING_BACKWARDS_MOVING_RIGHT,      // 13
            FACING_BACKWARDS_MOVING_LEFT,       // 14

            FACING_LEFT_STATIONARY,             // 15
            FACING_LEFT_MOVING_FORWARD,         // 16
            FACING_LEFT_MOVING_BACKWARD,        // 17
            FACING_LEFT_MOVING_RIGHT,           // 18
            FACING_LEFT_MOVING_LEFT             // 19
        }

        /// <summary>
        /// Written by doSetShipOrientation and doSetRotationRight, and compared in
        /// doSetAnimationFrame.
        /// </summary>
        private enum PLAYER_SHIP_DIRECTION
        {
            FACING_NORTH,
            FACING_SOUTH,
            FACING_WEST,
            FACING_EAST
        }

        /// <summary>
        /// Derived from the physics velocity in doSetPlayerMovementState, in compass terms rather
        /// than relative to the ship's facing.
        /// </summary>
        private enum PLAYER_MOVEMENT_STATE
        {
            STATIONARY,
            MOVING_NORTH,
            MOVING_EAST,
            MOVING_SOUTH,
            MOVING_WEST
        }

        /// <summary>
        /// We cast the scene object to a "T2DSceneObject".  All your "vehicle" objects should
        /// also be of type "T2DSceneObject".
        /// </summary>
        public T2DSceneObject SceneObject
        {
            get
            {
                // The 'as' cast yields null when the owner is not a T2DSceneObject.
                return Owner as T2DSceneObject;
            }
        }

        /// <summary>
        /// Finically speaking, the player can be the controller of lots
        /// of types of vehicles.  You could add if statements to set the 
        /// controlled behavior in this CS file.  
        /// </summary>
        public int pPlayerIndex
        {
            // Passed to PlayerManager.GetPlayer in doSetupInputMap during _OnRegister, so it must
            // be set before the component registers.
            get { return playerIndex; }
            set { playerIndex = value; }
        }


        /// <summary>
        /// The Scaler X velocity of the player.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "20")]
        public float pStickScalerVelocityX
        {
            // The schema default of "20" matches the field initialiser.
            get { return stickScalerVelocityX; }
            set { stickScalerVelocityX = value; }
        }

        /// <summary>
        /// The Scaler Y velocity of the player.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "20")]
        public float pStickScalerVelocityY
        {
            get { return stickScalerVelocityY; }
            set { stickScalerVelocityY = value; }
        }

        public T2DSceneObject pPlayerSceneObject
        {
            // _OnRegister replaces any value assigned here with the registering owner.
            get { return playerSceneObject; }
            set { playerSceneObject = value; }
        }

        public bool pPlayerControlsEnabled
        {
            get { return playerControlsEnabled; }
            set { playerControlsEnabled = value; }
        }

        /// <summary>
        /// This function is where the output of your Players Controls are
        /// read each (hence the "Tick" name) Process Tick.
        /// </summary>
        /// <param name="move">The Torque Move information.</param>
        /// <param name="dt">Delta Time</param>
        public virtual void ProcessTick(Move move, float dt)
        {
            // A null Move or disabled controls skips the whole tick, including the rumble and
            // shield countdowns, so those timers pause while input is off.
            if (playerControlsEnabled && move != null)
            {
                // Velocity must be written first, because doSetPlayerMovementState reads the
                // physics velocity back to classify movement.
                doSetShipVelocity(move);
                doSetPlayerMovementState();

                // Example: with threshold 0.175 and dt 0.05, elapsedTime reaches 0.2 on the fourth
                // tick, a shot fires and the 0.025 overshoot is dropped. The real interval is
                // therefore rounded up to whole ticks.
                elapsedTime += dt;
                //AutoFire
                if (Game.GameState.isAutoFireEnabled ==true && elapsedTime >= fireRateThreshold)
                {
                    doFireProjectile();
                    elapsedTime = 0.0f;
                }
            
                // Orientation is updated before the frame is chosen, because doSetAnimationFrame
                // depends on the facing.
                doSetShipOrientation(move);
                doSetAnimationFrame();
             
                // Each countdown runs only while its flag is set. The decay methods clear the flag
                // when time runs out.
                if (isRumbling == true)
                {
                    doRumbleDecay(dt);
                }

                if (isShieldActive == true)
                {
                    doShieldDecay(dt);
                }
            }
        }

        /// <summary>
        /// Note: moving the left stick would be equal to a joystick, while the right stick would directly dictate orientation regardless of the velocity.
        /// </summary>
        public void doSetShipVelocity(Move move)
        {
            // Stick 0 drives velocity. Y is negated because stick-up is positive while scene Y
            // grows southward. Example: stick (0.5, 1.0) with both scalers at 20 gives velocity
            // (10, -20), which is east and north.
            this.playerSceneObject.Physics.VelocityX = move.Sticks[0].X * stickScalerVelocityX;
            this.playerSceneObject.Physics.VelocityY =  -move.Sticks[0].Y * stickScalerVelocityY;
        }

        /// <summary>
        /// Sets the players movement state internal switch.  Helps us keep track of player movement data.
        /// </summary>
        /// <remarks>
        /// X-Velocity: Positive = East, Negative = West.
        /// Y-Velocity: Positive = SOUTH, Negative  = North. 
        /// </remarks>
        public void doSetPlayerMovementState()
        {
            // Each axis is taken as a fraction of its scaler: below 0.1 counts as still, and
            // beyond ±0.5 counts as moving. Diagonal motion, or a fraction between 0.1 and 0.5,
            // matches no branch, so the previous state is kept. Example: velocity (1, -12) with
            // scalers 20 gives 0.05 and -0.6, which is MOVING_NORTH. Velocity (15, 15) gives 0.75
            // and 0.75, so the state stays unchanged.
            if (System.Math.Abs(playerSceneObject.Physics.VelocityX) / stickScalerVelocityX < 0.1f &&
                System.Math.Abs(playerSceneObject.Physics.VelocityY) / stickScalerVelocityY < 0.1f)
            {
                enumPlayerMovementState = PLAYER_MOVEMENT_STATE.STATIONARY;
            }
            else if (System.Math.Abs(playerSceneObject.Physics.VelocityX) / stickScalerVelocityX < 0.1f &&
                playerSceneObject.Physics.Velocity.Y / stickScalerVelocityY > 0.5f)
            {
                enumPlayerMovementState = PLAYER_MOVEMENT_STATE.MOVING_SOUTH;
            }
            else if (System.Math.Abs(playerSceneObject.Physics.VelocityX) / stickScalerVelocityX < 0.1f &&
                     playerSceneObject.Physics.Velocity.Y / stickScalerVelocityY < -0.5f)
            {
                enumPlayerMovementState = PLAYER_MOVEMENT_STATE.MOVING_NORTH;
            }
            else if (playerSceneObject.Physics.Velocity.X / stickScalerVelocityX > 0.5f &&
                     System.Math.Abs(playerSceneObject.Physics.VelocityY) / stickScalerVelocityY < 0.1f)
            {
                enumPlayerMovementState = PLAYER_MOVEMENT_STATE.MOVING_EAST;
            }
            else if (playerSceneObject.Physics.Velocity.X / stickScalerVelocityX < -0.5f &&
                     System.Math.Abs(playerSceneObject.Physics.VelocityY) / stickScalerVelocityY < 0.1f)
            {
                enumPlayerMovementState = PLAYER_MOVEMENT_STATE.MOVING_WEST;
            }
        }

        /// <summary>
        /// Note: moving the right stick will dictate the orientation of the player's ship.
        /// </summary>
        public void doSetShipOrientation(Move move)
        {
            /************** Set The Players Ship Orientation **************/
            //East: Right
            if (move.Sticks[1].X > 0.1f)
            {
                // X is tested before Y, so a diagonal right stick turns the ship east or west.
                // Inside the ±0.1 dead zone no branch runs and the facing is kept. The inner check
                // makes the rotation and the sound happen only when the facing actually changes,
                // not on every tick the stick is held.
                if (enumPlayerShipDirection != PLAYER_SHIP_DIRECTION.FACING_EAST)
                {
                    // Rotation comes from a vector pointing toward positive X, which is east in
                    // scene coordinates.
                    playerSceneObject.Rotation =  GarageGames.Torque.T2D.T2DVectorUtil.AngleFromVector(new Microsoft.Xna.Framework.Vector2(90,0));
                    enumPlayerShipDirection = PLAYER_SHIP_DIRECTION.FACING_EAST;

                    SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECT_PLAYER_SHIP_ROTATE_CUE_REF);
                }
            }
            //West Left
            else if (move.Sticks[1].X < -0.1f)
            {
                if (enumPlayerShipDirection != PLAYER_SHIP_DIRECTION.FACING_WEST)
                {
                    playerSceneObject.Rotation =  GarageGames.Torque.T2D.T2DVectorUtil.AngleFromVector(new Microsoft.Xna.Framework.Vector2(-90,0));
                    enumPlayerShipDirection = PLAYER_SHIP_DIRECTION.FACING_WEST;

                    SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECT_PLAYER_SHIP_ROTATE_CUE_REF);
                }
            }
            //South: Bottom
            else if (move.Sticks[1].Y < -0.1f)
            {
                if (enumPlayerShipDirection != PLAYER_SHIP_DIRECTION.FACING_SOUTH)
                {
                    // Stick-down (negative Y) maps to positive scene Y, which is south. This is
                    // the same sign flip used for velocity.
                    playerSceneObject.Rotation =  GarageGames.Torque.T2D.T2DVectorUtil.AngleFromVector(new Microsoft.Xna.Framework.Vector2(0, 90));
                    enumPlayerShipDirection = PLAYER_SHIP_DIRECTION.FACING_SOUTH;

                    SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECT_PLAYER_SHIP_ROTATE_CUE_REF);
                }
            }
            //North: Up
            else if (move.Sticks[1].Y > 0.1f)
            {
                if (enumPlayerShipDirection != PLAYER_SHIP_DIRECTION.FACING_NORTH)
                {
                    // Stick-up maps to a negative scene-Y vector, which is north.
                    playerSceneObject.Rotation =  GarageGames.Torque.T2D.T2DVectorUtil.AngleFromVector(new Microsoft.Xna.Framework.Vector2(0, -90));
                    enumPlayerShipDirection = PLAYER_SHIP_DIRECTION.FACING_NORTH;

                    SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECT_PLAYER_SHIP_ROTATE_CUE_REF);
                }
            }
        }

        /// <summary>
        /// Unlike doSetShipOrientation, this sets east facing and plays the sound without checking
        /// the current facing. It then maps the movement state to an animation state, and leaves
        /// that state unchanged when stationary.
        /// </summary>
        private void doSetRotationRight()
        {
            playerSceneObject.Rotation = GarageGames.Torque.T2D.T2DVectorUtil.AngleFromVector(new Microsoft.Xna.Framework.Vector2(90, 0));

            enumPlayerShipDirection = PLAYER_SHIP_DIRECTION.FACING_EAST;
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECT_PLAYER_SHIP_ROTATE_CUE_REF);

            if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_NORTH)
            {
                enumPlayerShipAnimationState = PLAYER_SHIP_ANIMATION_STATE.FACING_RIGHT_MOVING_FORWARD;
            }
            else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_SOUTH)
            {
                enumPlayerShipAnimationState = PLAYER_SHIP_ANIMATION_STATE.FACING_RIGHT_MOVING_BACKWARD;
            }
            else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_WEST)
            {
                enumPlayerShipAnimationState = PLAYER_SHIP_ANIMATION_STATE.FACING_RIGHT_MOVING_LEFT;
            }
            else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_EAST)
            {
                enumPlayerShipAnimationState = PLAYER_SHIP_ANIMATION_STATE.FACING_RIGHT_MOVING_RIGHT;
            }
        }

        /// <summary>
        /// Player ship stationary = Image Frame 0
        /// </summary>
        private void doSetAnimationFrame()
        {
            //FACING FORWARD BEGIN

            /************** Set The Players Animation When STATIONARY **************/
            if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.STATIONARY)
            {
                // Being stationary always shows frame 0, whatever the facing. The explicit cast
                // requires playerSceneObject to be a T2DAnimatedSprite and throws otherwise.
                // Checking CurrentFrame first avoids resetting the frame on every tick.
                if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 0)
                {
                    ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(0);
                }
            }
            /********** Set The Players Animation When FACING_NORTH AND MOVING **********/
            else if (enumPlayerShipDirection == PLAYER_SHIP_DIRECTION.FACING_NORTH)
            {
                // Frames are relative to facing: 1 means moving toward the facing, 2 means moving
                // away from it, 3 means moving toward the ship's left side and 4 toward its right
                // side. Facing north, a westward move is to the left, so it shows frame 3.
                if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_NORTH)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 1)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(1);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_SOUTH)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 2)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(2);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_WEST)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 3)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(3);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_EAST)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 4)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(4);
                    }
                }
            }
            //FACING FORWARD END


            /********** Set The Players Animation When FACING_SOUTH AND MOVING **********/
            else if (enumPlayerShipDirection == PLAYER_SHIP_DIRECTION.FACING_SOUTH)
            {
                // This is the mirror of the north case. Facing south, a northward move is backward
                // (2) and an eastward move is to the ship's left (3).
                if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_NORTH)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 2)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(2);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_SOUTH)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 1)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(1);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_WEST)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 4)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(4);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_EAST)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 3)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(3);
                    }
                }
            }


            /********** Set The Players Animation When FACING_EAST AND MOVING **********/
            else if (enumPlayerShipDirection == PLAYER_SHIP_DIRECTION.FACING_EAST)
            {
                // Example: facing east and moving south is toward the ship's right side, so frame
                // 4 is shown. Moving west is backward, so frame 2 is shown.
                if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_NORTH)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 3)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(3);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_SOUTH)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 4)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(4);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_WEST)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 2)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(2);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_EAST)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 1)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(1);
                    }
                }
            }


            /********** Set The Players Animation When FACING_WEST AND MOVING **********/
            else if (enumPlayerShipDirection == PLAYER_SHIP_DIRECTION.FACING_WEST)
            {
                // Facing west, south lies on the ship's left (3) and north on its right (4).
                if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_NORTH)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 4)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(4);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_SOUTH)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 3)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(3);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_WEST)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 1)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(1);
                    }
                }
                else if (enumPlayerMovementState == PLAYER_MOVEMENT_STATE.MOVING_EAST)
                {
                    if (((T2DAnimatedSprite)playerSceneObject).CurrentFrame != 2)
                    {
                        ((T2DAnimatedSprite)playerSceneObject).SetAnimationFrame(2);
                    }
                }
            }
        }

        /// <summary>
        /// Rumble Decay will kill the shake that occurs on the players controller
        /// don't worry if you don't use a controller this wont happen.
        /// </summary>
        private void doRumbleDecay(float dt)
        {
            // The stop happens on the first tick after the timer is no longer positive. Example:
            // 0.3 with dt 0.2 goes to 0.1, then to -0.1, and vibration is cleared on the third
            // tick.
            if (rumbleTimer > 0.0f)
            {
                rumbleTimer -= dt;
            }
            else
            {
                isRumbling = false;
                rumbleTimer = 0.0f;

                // Vibration is addressed by Game.playerControllerIndex, the same index used when
                // starting and halting rumble.
                GarageGames.Torque.Sim.InputManager.Instance.SetVibration(Game.playerControllerIndex, 0.0f, 0.0f);
            }
        }

        /// <summary>
        /// Shield Decay is the ticker iterator that brings down the shield power up.
        /// </summary>
        private void doShieldDecay(float dt)
        {
            // Same countdown pattern as the rumble. Starting from doShield's 4.0, the shield ends
            // on the first tick after the timer is no longer positive.
            if (shieldTimer > 0.0f)
            {
                shieldTimer -= dt;
            }
            else
            {
                isShieldActive = false;
                shieldTimer = 0.0f;

                // Without an active player in the ACTIVE state, only the local flag is cleared,
                // and the mounted objects and damageability are left as they are.
                if (Game.GameState.pActivePlayer != null && Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.ACTIVE)
                {
                    // The result is used without a null check, so the active player must carry a
                    // DestructableObjectComponent.
                    Game.GameState.pActivePlayer.Components.FindComponent<DestructableObjectComponent>().pIsDamageable = true;

                    // Looks up the link point name that doShield mounted the shield sprite on.
                    T2DSceneObject bubbleShield = Game.GameState.pActivePlayer.GetMountedObject("bubbleShieldLinkPoint");
                    if (bubbleShield != null)
                    {
                        bubbleShield.Dismount();
                        bubbleShield.MarkForDelete = true;
                    }

                    // The particle effect is stopped before it is dismounted and marked for
                    // deletion. The cast requires the object mounted there to be a
                    // T2DParticleEffect.
                    T2DSceneObject bubbleEffect = Game.GameState.pActivePlayer.GetMountedObject("bubbleEffectLinkPoint");
                    if (bubbleEffect != null)
                    {
                        ((T2DParticleEffect)bubbleEffect).StopEffect(true);
                        bubbleEffect.Dismount();
                        bubbleEffect.MarkForDelete = true;
                    }

                    // Auto-fire is switched on when the shield ends, whatever it was before the
                    // shield began.
                    isAutoFireEnabled = true;
                    Game.GameState.isAutoFireEnabled = true;
                }
            }
        }

        /// <summary>
        /// This is required by ITickObject and is left empty, so no per-frame interpolation happens
        /// between ticks.
        /// </summary>
        public virtual void InterpolateTick(float k)
        {
        }

        /// <summary>
        /// Override CopyTo to copy over the data fields you want to allow teams to customize/tune
        /// in the editor.
        /// </summary>
        /// <param name="obj"></param>
        public override void CopyTo(TorqueComponent obj)
        {
            // The 'as' cast is dereferenced directly, so obj must be a PlayerMovementComponent.
            base.CopyTo(obj);
            PlayerMovementComponent copy = obj as PlayerMovementComponent;

            copy.pPlayerIndex = this.pPlayerIndex;
            copy.pPlayerSceneObject = this.pPlayerSceneObject;
            copy.pStickScalerVelocityX = pStickScalerVelocityX;
            copy.pStickScalerVelocityY = pStickScalerVelocityY;
            // Tuning values and the enabled flag are copied. The fire threshold and timers are
            // not, and _OnRegister sets the threshold.
            copy.playerControlsEnabled = this.playerControlsEnabled;

            // Direction and movement state are reset rather than copied, matching what _OnRegister
            // sets.
            copy.enumPlayerShipDirection = PLAYER_SHIP_DIRECTION.FACING_NORTH;
            copy.enumPlayerMovementState = PLAYER_MOVEMENT_STATE.MOVING_NORTH;
            copy.enumPlayerShipAnimationState = PLAYER_SHIP_ANIMATION_STATE.FACING_FORWARD_STATIONARY;
        }

        /// <summary>
        /// _OnRegister is very useful on many levels.
        /// 
        /// If you need to do something when the object
        /// is first created that is how you do it. In 
        /// addition if you required any special data
        /// in your "inherited" class this is the perfect
        /// function to do that.
        /// </summary>
        /// <param name="owner"></param>
        /// <returns>True if OnRegister was okay.</returns>
        protected override bool _OnRegister(TorqueObject owner)
        {
            // Registration is refused when the owner is not a scene object, because every movement
            // method depends on one.
            if (!base._OnRegister(owner) || !(Owner is T2DSceneObject))
            {
                return false;
            }

            playerSceneObject = owner as T2DSceneObject;
            // The movement state starts as MOVING_NORTH even though the ship is at rest. The first
            // tick with centred sticks reclassifies it as STATIONARY.
            enumPlayerShipDirection = PLAYER_SHIP_DIRECTION.FACING_NORTH;
            enumPlayerMovementState = PLAYER_MOVEMENT_STATE.MOVING_NORTH;
            enumPlayerShipAnimationState = PLAYER_SHIP_ANIMATION_STATE.FACING_FORWARD_STATIONARY;

            // The threshold starts at the forward rate. Only the local auto-fire flag is cleared
            // here, and Game.GameState.isAutoFireEnabled is left as it is.
            fireRateThreshold = FORWARD_FIRE_RATE;
            isAutoFireEnabled = false;

            // Input System !!! Input Processing - Individual Players to Move Command.
            this.doSetupInputMap
            (
                playerSceneObject, playerIndex,
                GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex,
                GameConstants.PLAYER_KEYBOARD_REF
            );

            // Make sure we are being updated an appropriate interval
            ProcessList.Instance.AddTickCallback(Owner, this, 0.5f);

            // By this point the input map is bound and the tick callback is registered, so
            // ProcessTick starts receiving Moves.
            return true;
        }

        /// <summary>
        /// Called by TorqueComponent during unregistration, this method must release the 
        /// specified component from any registered client interfaces.
        /// </summary>
        protected override void _OnUnregister()
        {
            // Vibration is forced off only when the game is over. In any other player state, an
            // active rumble is left running when the component unregisters.
            if (Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.GAMEOVER)
            {
                isRumbling = false;
                rumbleTimer = 0.0f;

                GarageGames.Torque.Sim.InputManager.Instance.SetVibration(Game.playerControllerIndex, 0.0f, 0.0f);
            }
            base._OnUnregister();
        }

        /// <summary>
        /// Called by TorqueComponent during registration, this method must register the 
        /// specified component with any relevant client interfaces.
        /// </summary>
        /// <param name="owner">Owner to use when registering interfaces.</param>
        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            // Only the base interfaces are registered here. Ticking is arranged in _OnRegister
            // instead.
            base._RegisterInterfaces(owner);
        }

        /// <summary>
        /// doSetupInputMap - will bind and attach the keyboard controls to the specified player/object
        /// </summary>
        /// <param name="player">the torqueObject that the players input bindings will be attached to</param>
        /// <param name="playerIndex">the identification index for the player to bind input to</param>
        private void doSetupInputMap(TorqueObject player, int playerIndex, string gamePad, string keyboard)
        {
            // This is how we set the control object.
            GarageGames.Torque.Sim.PlayerManager.Instance.GetPlayer(playerIndex).ControlObject = player;

            // Alias a reference to the action map for readability.
            InputMap playerMap = GarageGames.Torque.Sim.PlayerManager.Instance.GetPlayer(playerIndex).InputMap;

            // Find a gamepad device.
            int deviceIndex = GarageGames.Torque.Sim.InputManager.Instance.FindDevice(gamePad);
            // The gamepad name is the controller prefix plus Game.playerControllerIndex. A
            // negative index means no such device, and then no gamepad bindings are made.
            if (deviceIndex >= 0)
            {
                isRumbleEnabled = true;

                if (deviceIndex == 0)
                {
                    playerRumbleIndex = 1;
                }

                // Bind the move controls.
                //Velocity: Translation for the X and Y axis
                playerMap.BindMove(deviceIndex, 16384, MoveMapTypes.StickAnalogHorizontal, 0); //X axis: East/West
                // This pair feeds stick slot 0, which doSetShipVelocity reads as velocity.
                playerMap.BindMove(deviceIndex, 32768, MoveMapTypes.StickAnalogVertical, 0); //Y axis: North/South

                //Orientation: Rotation around the Z-Axis
                playerMap.BindMove(deviceIndex, 1048576, MoveMapTypes.StickAnalogHorizontal, 1); //X axis: East/West
                // This pair feeds stick slot 1, which doSetShipOrientation reads as facing.
                playerMap.BindMove(deviceIndex, 2097152, MoveMapTypes.StickAnalogVertical, 1); //Y axis: North/South


                //Back Button Actions
                playerMap.BindAction(deviceIndex, 32, doOnBackButton);
                // Both of these buttons route to doOnBackButton, which pauses the game.
                playerMap.BindAction(deviceIndex, 16, doOnBackButton);

                //Shield Controls
                playerMap.BindCommand(
                    deviceIndex,
                    1024, 
                    doShield,
                    null);

                //Autofire
                playerMap.BindCommand(
                    deviceIndex,
                    2048,
                    doAutoFireOn,
                    null);

                //Switch Weapon Type
                playerMap.BindCommand(
                    deviceIndex,
                    4096,
                    doSwitchFireType,
                    null);

                //CameraMode
                playerMap.BindCommand(
                    deviceIndex,
                    8192,
                    doCameraModeSwitch,
                    null);
            }


            // Find Keyboard.
            int kbdIndex = GarageGames.Torque.Sim.InputManager.Instance.FindDevice(keyboard);
            // Keyboard bindings go into the same input map as the gamepad bindings, so both
            // devices can be active at once.
            if (kbdIndex >= 0)
            {
                isRumbleEnabled = false;

                // Bind the move controls.
                playerMap.BindMove(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.Right, MoveMapTypes.StickDigitalRight, 1); //Right: East
                // The arrow keys drive stick slot 1, so they turn the ship rather than move it.
                playerMap.BindMove(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.Left, MoveMapTypes.StickDigitalLeft, 1); //Left: West
                playerMap.BindMove(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.Up, MoveMapTypes.StickDigitalUp, 1); //Up: North
                playerMap.BindMove(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.Down, MoveMapTypes.StickDigitalDown, 1); //Down: South

                // W, A, S and D drive stick slot 0, so they move the ship.
                playerMap.BindMove(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.D, MoveMapTypes.StickDigitalRight, 0); //Right: East
                playerMap.BindMove(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.A, MoveMapTypes.StickDigitalLeft, 0); //Left: West
                playerMap.BindMove(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.W, MoveMapTypes.StickDigitalUp, 0); //Up: North
                playerMap.BindMove(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.S, MoveMapTypes.StickDigitalDown, 0); //Down: South


                //Switch Weapon Type
                playerMap.BindCommand(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.Space, doSwitchFireType, null);

                //CameraMode
                playerMap.BindCommand(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.Z, doCameraModeSwitch, null);


                //Back Button Actions
                playerMap.BindAction(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.Escape, doOnBackButton);

                //Shield Controls
                playerMap.BindCommand(kbdIndex, (int)Microsoft.Xna.Framework.Input.Keys.X, doShield, null);

                //Autofire
                playerMap.BindCommand(
                    kbdIndex,
                    (int)Microsoft.Xna.Framework.Input.Keys.Q,
                    doAutoFireOn,
                    null);
            }
        }


        /************************ Player Movement Methods *************************/

        private void doAutoFireOn()
        {
            // The toggle is refused while a shield is up, because doShield has forced auto-fire
            // off. Each flag flips its own value, so the two stay in agreement only if they agreed
            // beforehand.
            if (isShieldActive == false)
            {
                Game.GameState.isAutoFireEnabled = !Game.GameState.isAutoFireEnabled;
                isAutoFireEnabled = !isAutoFireEnabled;
            }
        }

        private void doShield()
        {
            // A shield starts only when none is running, the player is active and Game.GameState
            // reports at least one shield available.
            if (isShieldActive == false && Game.GameState.pActivePlayer != null && 
                Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.ACTIVE &&
                Game.GameState.pShieldsAvailable > 0)
            {
                // Auto-fire is turned off for the shield's duration. doShieldDecay turns it back
                // on.
                isAutoFireEnabled = false;
                Game.GameState.isAutoFireEnabled = false;

                // The player is made undamageable until doShieldDecay restores damage.
                Game.GameState.pActivePlayer.Components.FindComponent<DestructableObjectComponent>().pIsDamageable = false;

                //Attach Steel Shield
                T2DStaticSprite shieldObject = GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("playerBubbleShield").Clone() as T2DStaticSprite;

                // The shield sprite and its particle effect are cloned from named templates. Both
                // lookups are used without null checks, so the templates must exist.
                T2DParticleEffect vortexEffect = GarageGames.Torque.Core.TorqueObjectDatabase.Instance.FindObject<T2DParticleEffect>("bubbleParticleEffect").Clone() as T2DParticleEffect;
                vortexEffect.Mount(shieldObject, "bubbleEffectLinkPoint", true);
                // The effect is mounted on the shield sprite, the sprite is registered, and only
                // afterwards is it mounted on the player.
                TorqueObjectDatabase.Instance.Register(shieldObject);

                //Add Shield timer
                isShieldActive = true;
                // Four seconds, counted down by doShieldDecay on each enabled tick.
                shieldTimer = 4.0f;

                // This is called after the availability check above, which requires
                // pShieldsAvailable to be greater than 0.
                Game.GameState.doUseShield();

                SoundEffectSoundController.PlaySoundEffect("bubbleShieldTimer");
                isAutoFireEnabled = false;

                // The link point name here is the one doShieldDecay later looks up to remove the
                // shield.
                shieldObject.Mount(Game.GameState.pActivePlayer, "bubbleShieldLinkPoint", true);
            }
        }

        private void doOnBackButton(float val)
        {
            // A positive value means the button is pressed. Pause is only requested while the
            // player is ACTIVE.
            if (val > 0.0f && Game.GameState.CURRENT_PLAYER_STATE == GameStateComponent.PLAYER_STATE.ACTIVE)
            {
                Game._myGame.pauseGame();
            }
        }

        private void doCameraModeSwitch()
        {
            // Camera zoom switching is delegated entirely to the game instance.
            Game.Instance.doSwapCameraZoomMode();
        }

        /// <summary>
        /// The rate grows with the square of the accumulated time. Example: at 0.3 s it is 0.09,
        /// which is within 0.175, so a shot fires. At 0.5 s it is 0.25, so the weapon overheats
        /// instead.
        /// </summary>
        private void doAutoFire(float dtTime)
        {
            fireTimeElapsed += dtTime;
            fireRate = (float)Math.Pow((double)fireTimeElapsed, 2);

            if (fireRate <= fireRateThreshold)
            {
                doFireProjectile();
            }
            else
            {
                doWeaponOverHeated(dtTime);
            }
        }

        private void doWeaponOverHeated(float dt)
        {
            // The overheat time is set to this tick's dt rather than added to it, so a cool-down
            // needs only about one tick of time to clear it.
            weaponOverHeatElapsedTime = dt;
            isWeaponOverHeated = true;
        }

        private void doWeaponCoolDown(float dt)
        {
            // Example: 0.05 cooling by 0.02 per call becomes 0.03, then 0.01, and is cleared on
            // the third call. fireRate decays by the same dt and is clamped at zero.
            weaponOverHeatElapsedTime -= dt;
            if (weaponOverHeatElapsedTime <= 0.0f)
            {
                weaponOverHeatElapsedTime = 0.0f;
                isWeaponOverHeated = false;
            }

            fireRate -= dt;
            if (fireRate < 0.0f)
            {
                fireRate = 0.0f;
            }
        }

        public void doFireProjectile()
        {
            // A shot needs an owner and a weapon that is not overheated. The weapon component is
            // used without a null check, so the owner must carry a WeaponDefinitionComponent.
            if (Owner != null &&
                isWeaponOverHeated == false)
            {
                //The weapon fires in the direction the ship is facing.
                WeaponDefinitionComponent weapon = Owner.Components.FindComponent<WeaponDefinitionComponent>();

                // The shot angle is the owner's current rotation. That rotation is set through
                // playerSceneObject, which _OnRegister sets to the owner.
                weapon.pWeaponAngle = ((T2DSceneObject)Owner).Rotation;
                weapon.doFireWeapon();
                
                isFireButtonDown = true;

                // Every shot, whether automatic or not, is counted in the per-level statistics.
                Game.UserStatsCollector.updateNumberOfShotsPerLevel();
            }
        }

        public void doUpdateRumble(float maxRumble, float minRumble, float timeToRumble)
        {
            // A new rumble is ignored while one is already running, and whenever a keyboard was
            // found at setup. The device receives the minimum value before the maximum.
            if (isRumbleEnabled == true && isRumbling == false)
            {
                rumbleTimer = timeToRumble;
                isRumbling = true;

                GarageGames.Torque.Sim.InputManager.Instance.SetVibration(Game.playerControllerIndex, minRumble, maxRumble);
            }
        }

        public void doHaltRumble()
        {
            // This stops vibration at once, whatever the state, and resets the timer so
            // doRumbleDecay has nothing left to do.
            rumbleTimer = 0.0f;
            isRumbling = false;

            GarageGames.Torque.Sim.InputManager.Instance.SetVibration(Game.playerControllerIndex, 0.0f, 0.0f);
        }

        private void doResetFireTimeCounter()
        {
            // Clears the shot-hold flag and the time that doAutoFire squares, which restarts its
            // fire-rate curve.
            isFireButtonDown = false;
            fireTimeElapsed = 0.0f;
        }

        public void doSelectNextInventoryItem()
        {
            // The three inventory methods always use player 0's control object, not pPlayerIndex.
            // That object must carry an InventoryManagerComponent.
            TorqueObject player = GarageGames.Torque.Sim.PlayerManager.Instance.GetPlayer(0).ControlObject;
            InventoryManagerComponent accessInvManager = player.Components.FindComponent<InventoryManagerComponent>();

            accessInvManager.doSelectNextInventoryItem();
        }

        public void doSelectPreviousInventoryItem()
        {
            TorqueObject player = GarageGames.Torque.Sim.PlayerManager.Instance.GetPlayer(0).ControlObject;
            InventoryManagerComponent accessInvManager = player.Components.FindComponent<InventoryManagerComponent>();
            
            accessInvManager.doSelectPreviousInventoryItem();
        }

        public void doUseInventoryItem()
        {
            TorqueObject player = GarageGames.Torque.Sim.PlayerManager.Instance.GetPlayer(0).ControlObject;
            InventoryManagerComponent accessInvManager = player.Components.FindComponent<InventoryManagerComponent>();

            // Uses the currently selected slot, with a count of 1.
            accessInvManager.doUseItem(accessInvManager.prop_currentItemSelectedIndex, 1);
        }

        ///<summary>
        ///doSwitchFireType - is used to switch the force/type of projectile when firing.
        ///</summary>
        public void doSwitchFireType()
        {
            if (Owner != null)
            {
                WeaponDefinitionComponent weapon = Owner.Components.FindComponent<WeaponDefinitionComponent>();
                // Toggling dual forward fire also changes the auto-fire interval: on gives the
                // faster 0.175 s, off gives 0.25 s.
                weapon.pIsDualForwardFireEnabled = !weapon.pIsDualForwardFireEnabled;

                if (weapon.pIsDualForwardFireEnabled == true)
                {
                    fireRateThreshold = FORWARD_FIRE_RATE;
                }
                else if(weapon.pIsDualForwardFireEnabled == false)
                {
                    fireRateThreshold = FRONTBACK_FIRE_RATE;
                }
            }
        }
    }
}
