/*
 * Pause menu screen built on a bitmap, with a "Game Paused" title and three stacked focusable
 * buttons: exit to the main menu, resume, and exit the game. The constructor builds the controls,
 * records them in _buttons in top-to-bottom order, and binds gamepad or keyboard input. Each time
 * the screen wakes, it halts the active player's rumble, calls doWait and sets the engine's game
 * time scale to zero. Up and Down move _currentSelection through _buttons, and Enter or gamepad A
 * runs that button's select delegate. Back and Start resume the game directly, skipping the
 * selection.
 */
namespace StarterGame2D.UI
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using GarageGames.Torque.Core;
    using GarageGames.Torque.GUI;
    using GarageGames.Torque.MathUtil;
    using GarageGames.Torque.Materials;
    using GarageGames.Torque.Sim;
    using GarageGames.Torque.Util;
    using GarageGames.Torque.T2D;
    using GarageGames.Torque.Platform;
    using GarageGames.Torque.XNA;
    using System;
    using System.Collections;
    using StarterGame2D;
    using Game = StarterGame2D.Game;



    class GuiPauseGameScreen : GUIBitmap, IGUIScreen
    {

        /// <summary>
        /// Index into _buttons of the highlighted option. It starts at 0, which matches the focus
        /// given to option1 in the constructor. Nothing here resets it on wake, so the last
        /// selection carries over to the next pause.
        /// </summary>
        private int _currentSelection;
        private GUIButton option1, option2, option3;
        private bool isFirstWake = true;
        /// <summary>
        /// The order of entries must match the on-screen order, because MoveUp, MoveDown and Select
        /// address buttons by index.
        /// </summary>
        private ArrayList _buttons = new ArrayList();

        // CONSTRUCTOR
        public GuiPauseGameScreen()
        {
            Name = GuiConstants.GUI_PAUSE_MENU_SCREEN_OBJECT_NAME_LABEL;

            this.Style = new GUIBitmapStyle();
            this.Bitmap = GuiConstants.GUI_PAUSE_MODE_MENU_BITMAP_RESOURCE_REF;

            // add NAME TEXT LABEL
            GUIText nameLabel = new GUIText();
            GUITextStyle nameLabelStyle = new GUITextStyle();
            nameLabelStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_72_RESOURCE_REF;
            nameLabelStyle.TextColor[CustomColor.ColorBase] = GuiConstants.GUI_ELECTRIC_BLUE;
            nameLabelStyle.SizeToText = true;
            nameLabel.Style = nameLabelStyle;
            nameLabel.Position = new Vector2(100, 40);
            nameLabel.Text = string.Format("Game Paused");
            nameLabel.Name = string.Format("GuiPausedMenuLabel");
            nameLabel.Visible = true;
            nameLabel.Folder = this;

            // BUTTONS
            GUIButtonStyle buttonStyle = new GUIButtonStyle();
            buttonStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_36_RESOURCE_REF;
            buttonStyle.TextColor[CustomColor.ColorBase] = GuiConstants.GUI_MENU_ITEM_BASE_COLOR;
            buttonStyle.TextColor[CustomColor.ColorHL] = GuiConstants.GUI_MENU_ITEM_SELECTED;
            buttonStyle.TextColor[CustomColor.ColorNA] = GuiConstants.GUI_MENU_ITEM_NONFOCUS;
            buttonStyle.TextColor[CustomColor.ColorSEL] = GuiConstants.GUI_MENU_ITEM_FOCUS;
            buttonStyle.Alignment = TextAlignment.JustifyCenter;
            buttonStyle.Focusable = true;

            // BUTTON POSITIONING TO BE CALCULATED 
            float xcenterAligned, ycenterAlignedPlusHeight;
            // Width - 700 is computed in integer arithmetic before it is stored as a float. For a
            // 1280x720 viewport, x = 580 / 2 = 290 and y = 720 / 3 - 25 = 215, so the buttons sit
            // at y 215, 290 and 365.
            xcenterAligned = (Game.Instance.GraphicsDevice.Viewport.Width - 700) / 2;
            ycenterAlignedPlusHeight = Game.Instance.GraphicsDevice.Viewport.Height / 3 - 25;


            // option1  - EXIT TO MAIN MENU
            option1 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option1.Style = buttonStyle;
            option1.Position = new Vector2(xcenterAligned, ycenterAlignedPlusHeight);
            option1.Size = new Vector2(700, 100);
            option1.Visible = true;
            option1.Folder = this;
            option1.ButtonText = "Exit To Main Menu";
            option1.OnSelectedDelegate = On_Option1_Select;
            option1.OnGUIGainFocus = this.playMenuCycleSound;
            // Gives option1 the initial highlight so that it agrees with _currentSelection being
            // 0.
            option1.OnGainFocus(null);
            if (GuiConstants.XBOX360_BUILD)
            {
               // Only Xbox builds ask the GUI to refocus option1 when the screen wakes.
               option1.FocusOnWake = true;
            }

            _buttons.Add(option1);
            // option2 - RESUME
            option2 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option2.Style = buttonStyle;
            option2.Position = new Vector2(xcenterAligned, ycenterAlignedPlusHeight + 75);
            option2.Size = new Vector2(700, 100);
            option2.Visible = true;
            option2.Folder = this;
            option2.ButtonText = "Resume Game";
            option2.OnSelectedDelegate = On_Option2_Select;
            option2.OnGUIGainFocus = this.playMenuCycleSound;

            _buttons.Add(option2);
            // option3 - EXIT
            option3 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option3.Style = buttonStyle;
            option3.Position = new Vector2(xcenterAligned, ycenterAlignedPlusHeight + 150);
            option3.Size = new Vector2(700, 100);
            option3.Visible = true;
            option3.Folder = this;
            option3.ButtonText = "Exit Game";
            option3.OnSelectedDelegate = On_Option3_Select;
            option3.OnGUIGainFocus =  this.playMenuCycleSound;

            _buttons.Add(option3);

            // OnPauseScreenWake runs every time the screen is shown, not just once at
            // construction.
            OnGUIWake = OnPauseScreenWake;
           
            SetupInputMap();
        }

        public void OnPauseScreenWake(GUIControl old)
        {
            // The focus sound handlers are reassigned only on the first wake, and the flag is
            // cleared so later wakes skip this block.
            if (isFirstWake)
            {
                option1.OnGUIGainFocus = this.playMenuCycleSound;
                option2.OnGUIGainFocus = this.playMenuCycleSound;
                option3.OnGUIGainFocus = this.playMenuCycleSound;
                isFirstWake = false;
            }

            if (Game.GameState.pActivePlayer != null)
            {
                // Skipped when no player is active. The component lookup result is used without a
                // null check.
                Game.GameState.pActivePlayer.Components.FindComponent<PlayerMovementComponent>().doHaltRumble();
            }

            Game._myGame.doWait();

            // A scale of zero stops game time while the menu is up. On_Option1_Select sets it to
            // zero again before leaving.
            TorqueEngineComponent.Instance.GameTimeScale = 0.0f;

            // Plays the cycle cue on every wake; the control that had focus before is passed in
            // but ignored.
            this.playMenuCycleSound(old);
        }

        private void SetupInputMap()
        {
            if ( GuiConstants.XBOX360_BUILD)
            {
                int gamepadDevice = InputManager.Instance.FindDevice(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);

                // Gamepad A shares the Select path with keyboard Enter, so both run the
                // highlighted button's delegate.
                InputMap.BindCommand(gamepadDevice, (int)XGamePadDevice.GamePadObjects.A, null, this.Select);

                // back and start resume the game
                InputMap.BindAction(gamepadDevice, (int)XGamePadDevice.GamePadObjects.Back, doOnBackButton);
                InputMap.BindAction(gamepadDevice, (int)XGamePadDevice.GamePadObjects.Start, doOnBackButton);
            }

            // Not an else branch: when both build flags are set, gamepad and keyboard bindings are
            // both installed.
            if (GuiConstants.KEYBOARD_BUILD)
            {
                int keyboardDevice = InputManager.Instance.FindDevice(GameConstants.PLAYER_KEYBOARD_REF);

                InputMap.BindCommand(keyboardDevice, (int)Keys.Down, null, this.MoveDown);
                InputMap.BindCommand(keyboardDevice, (int)Keys.Up, null, this.MoveUp);
                InputMap.BindCommand(keyboardDevice, (int)Keys.Enter, null, this.Select);
            }
            return;
        }


        public override bool OnInputEvent(ref TorqueInputDevice.InputEventData data)
        {
            // Without keyboard support, events from any device numbered differently from the
            // active controller are refused before the base GUI sees them. Keyboard builds let
            // every device through.
            if (data.DeviceNumber != Game.playerControllerIndex && GuiConstants.KEYBOARD_BUILD == false)
                return false;

            return base.OnInputEvent(ref data);
        }


        /// <summary>
        /// The input value is ignored. It resumes only while a game is in progress; otherwise it
        /// plays a different cue and the screen stays up.
        /// </summary>
        private void doOnBackButton(float val)
        {
            if (Game.isGameInProgress)
            {
                SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
                Game._myGame.resumeGame();
            }
            else
            {
                SoundEffectSoundController.PlaySoundEffect("squidExpandSoundEffect");
            }
        }


        private void MoveDown()
        {
            // Movement is clamped rather than wrapping. With three buttons, Down at index 2 does
            // nothing and plays no sound.
            if ((_currentSelection + 1) < _buttons.Count)
            {
                SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF);
                // Focus is cleared on every button first, so exactly one button ends up
                // highlighted.
                for (int i = 0; i < _buttons.Count; i++)
                {
                    ((GUIButton)(_buttons[i])).OnLoseFocus(null);
                }
               
                _currentSelection++;
                ((GUIButton)(_buttons[_currentSelection])).OnGainFocus(null);
            }
        }


        private void MoveUp()
        {
            // Up at index 0 is ignored in the same way.
            if ((_currentSelection - 1) >= 0)
            {
                SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF);
                for (int i = 0; i < _buttons.Count; i++)
                {
                    ((GUIButton)(_buttons[i])).OnLoseFocus(null);
                }
                
                _currentSelection--;
                ((GUIButton)(_buttons[_currentSelection])).OnGainFocus(null);
            }
        }

        /// <summary>
        /// Plays the select cue, then runs the delegate of whichever button _currentSelection
        /// points at.
        /// </summary>
        private void Select()
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
            ((GUIButton)_buttons[_currentSelection]).OnSelectedDelegate();
        }

        /// <summary>
        /// The signature matches the buttons' focus-gain hook; the control argument is unused.
        /// </summary>
        private void playMenuCycleSound(GUIControl ctrl)
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF);
        }


        #region Button Responses

        private void On_Option1_Select()
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);

            // The time scale is kept at zero while cleanup and the return to the main menu run.
            TorqueEngineComponent.Instance.GameTimeScale = 0.0f;

            // Cleanup runs before ExitToMainMenu is called.
            Game.doCleanMemory();       // clear them off

            Game._myGame.ExitToMainMenu();
        }

        private void On_Option2_Select()
        {
            // Same gate as doOnBackButton: without a game in progress, a different cue plays and
            // nothing resumes.
            if (Game.isGameInProgress)
            {
                SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
                Game._myGame.resumeGame();
            }
            else
            {
                SoundEffectSoundController.PlaySoundEffect("squidExpandSoundEffect");
            }
        }

        private void On_Option3_Select()
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
            // Plays the select cue, then hands control to the game's exit routine.
            Game._myGame.exitGame();
        }
        #endregion

    }
}
