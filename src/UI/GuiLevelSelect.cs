/*
 * Builds the practice-mode level select screen: a title and six buttons stacked in one column,
 * kept in _buttons in display order so that _currentSelection indexes them. Keyboard Up/Down move
 * focus through that list, Enter or gamepad A invokes the focused button's delegate, and Escape
 * returns to the main menu. Each level choice clears the campaign flag, sets the level manager
 * state and starts the game. In trial mode levels 2 to 4 show masked titles and only play the
 * squidExpandSoundEffect cue, and level 5 does that in every mode. The wake handler restores the
 * real titles once trial mode is off.
 */
using System;
using System.Linq;
using System.Collections;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Platform;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;


namespace StarterGame2D.UI
{
    class GuiLevelSelect : GUIBitmap, IGUIScreen
    {
        /// <summary>
        /// Index into _buttons of the focused button; MoveUp and MoveDown keep it within 0 to
        /// Count-1.
        /// </summary>
        private int _currentSelection = 0;
        /// <summary>
        /// The order of the Add calls below sets the navigation order.
        /// </summary>
        private ArrayList _buttons = new ArrayList();
        
        GUIButton option1;
        GUIButton option2;
        GUIButton option3;
        GUIButton option4;
        GUIButton option5;
        GUIButton option6;
        private bool isFirstWake = true;
        public GuiLevelSelect()
        {
            Name = GuiConstants.GUI_PRATICE_MODE_MENU_OBJECT_LABEL_NAME;
            
            GUIBitmapStyle background = new GUIBitmapStyle();
            Style = background;
            Bitmap = GuiConstants.GUI_PRACTICE_MODE_MENU_BITMAP_RESOURCE_REF;

            GUIText title = new GUIText();
            GUITextStyle titleStyle = new GUITextStyle();
            

            titleStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_72_RESOURCE_REF;
            titleStyle.TextColor[CustomColor.ColorBase] = GuiConstants.GUI_ELECTRIC_BLUE;
            titleStyle.SizeToText = true;
            title.Style = titleStyle;
            title.Position = new Vector2(70, 40);
            title.Text = String.Format("Practice Mode");
            title.Name = String.Format("GuiPracticeMenuLabel");
            title.Visible = true;
            title.Folder = this;

            GUIButtonStyle buttonStyle = new GUIButtonStyle();
            buttonStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_36_RESOURCE_REF;
            buttonStyle.TextColor[CustomColor.ColorBase] = GuiConstants.GUI_MENU_ITEM_BASE_COLOR;
            buttonStyle.TextColor[CustomColor.ColorHL] = GuiConstants.GUI_MENU_ITEM_SELECTED;
            buttonStyle.TextColor[CustomColor.ColorNA] = GuiConstants.GUI_MENU_ITEM_NONFOCUS;
            buttonStyle.TextColor[CustomColor.ColorSEL] = GuiConstants.GUI_MENU_ITEM_FOCUS;
            buttonStyle.Alignment = TextAlignment.JustifyLeft;
            buttonStyle.Focusable = true;

            // Each button is tied to the player's controller by name, built from the controller
            // reference plus Game.playerControllerIndex.
            option1 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option1.Style = buttonStyle;
            float startX;
            float startY;

            Viewport v = Game.Instance.GraphicsDevice.Viewport;

            // Integer math on the viewport: a 1280-wide viewport gives startX (1280-800)/2 = 240,
            // and a 720-high one gives startY 720/3-25 = 215. Later rows sit 75 px apart, at 290,
            // 365, 440, 515 and 590.
            startX = (v.Width - 800)/2;

            startY = (Game.Instance.GraphicsDevice.Viewport.Height / 3)-25;

            option1.Position = new Vector2(startX, startY);
            option1.Size = new Vector2(1000, 70);
            option1.Visible = true;
            option1.Folder = this;
            option1.ButtonText = "Level 1  " + GameConstants.LEVEL_TITLE_LADY_BUG;
            option1.OnSelectedDelegate = this.On_Option1_Select;
            // Option 1 starts focused, matching _currentSelection 0. Its focus sound is attached
            // only after this call, so no sound plays here.
            option1.OnGainFocus(null);
            option1.OnGUIGainFocus = this.playMenuCycleSound;
            //Xbox
            if(GuiConstants.XBOX360_BUILD)
                option1.FocusOnWake = true;
            _buttons.Add(option1);
            option2 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option2.Style = buttonStyle;
            option2.Position = new Vector2(startX, startY + 75);
            option2.Size = new Vector2(1000, 70);
            option2.Visible = true;
            option2.Folder = this;
            // Trial mode shows a masked title; OnLevelSelectScreenWake swaps in the real one once
            // trial mode is off.
            if (Guide.IsTrialMode)
                option2.ButtonText = "Level 2 ????????????????";
            else
                option2.ButtonText = "Level 2 " + GameConstants.LEVEL_TITLE_SQUID;
            option2.OnSelectedDelegate = this.On_Option2_Select;
            _buttons.Add(option2);
            option3 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option3.Style = buttonStyle;
            option3.Position = new Vector2(startX, startY + 150);
            option3.Size = new Vector2(1000, 70);
            option3.Visible = true;
            option3.Folder = this;
            if (Guide.IsTrialMode)
                option3.ButtonText = "Level 3 ????????????????";
            else
                option3.ButtonText = "Level 3 " + GameConstants.LEVEL_TITLE_ROBOTS;
            option3.OnSelectedDelegate = this.On_Option3_Select;
            _buttons.Add(option3);
            option4 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option4.Style = buttonStyle;
            option4.Position = new Vector2(startX, startY + 225);
            option4.Size = new Vector2(1000, 70);
            option4.Visible = true;
            option4.Folder = this;
            if (Guide.IsTrialMode)
                option4.ButtonText = "Level 4 ????????????????";
            else
                option4.ButtonText = "Level 4 " + GameConstants.LEVEL_TITLE_BEES;
            option4.OnSelectedDelegate = this.On_Option4_Select;
            _buttons.Add(option4);
            option5 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option5.Style = buttonStyle;
            option5.Position = new Vector2(startX, startY + 300);
            option5.Size = new Vector2(1000, 70);
            option5.Visible = true;
            option5.Folder = this;
            option5.ButtonText = "Level 5 ????????????????";
            option5.OnSelectedDelegate = this.On_Option5_Select;
            _buttons.Add(option5);
            option6 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option6.Style = buttonStyle;
            option6.Position = new Vector2(startX, startY + 375);
            option6.Size = new Vector2(500, 70);
            option6.Visible = true;
            option6.Folder = this;
            option6.ButtonText = "Return To Main Menu";
            option6.OnSelectedDelegate = this.On_Option6_Select;
            _buttons.Add(option6);

            // The wake handler is installed after all buttons exist, since it touches options 2 to
            // 6.
            base.OnGUIWake = this.OnLevelSelectScreenWake;

            SetupInputMap();
        }

        /// <summary>
        /// On the first wake only, attaches the menu-cycle sound to options 2 to 6, so their focus
        /// changes before that wake are silent. Every wake outside trial mode rewrites the titles
        /// of levels 2 to 4 and then plays the cycle sound once.
        /// </summary>
        public void OnLevelSelectScreenWake(GUIControl old)
        {
            if(isFirstWake)
            {
                option2.OnGUIGainFocus = this.playMenuCycleSound;
                option3.OnGUIGainFocus = this.playMenuCycleSound;
                option4.OnGUIGainFocus = this.playMenuCycleSound;
                option5.OnGUIGainFocus = this.playMenuCycleSound;
                option6.OnGUIGainFocus = this.playMenuCycleSound;
                isFirstWake = false;
            }
            if (!Guide.IsTrialMode)
            {
                if (option2.ButtonText != "Level 2 " + GameConstants.LEVEL_TITLE_SQUID)
                    option2.ButtonText = "Level 2 " + GameConstants.LEVEL_TITLE_SQUID;
                if (option3.ButtonText != "Level 3 " + GameConstants.LEVEL_TITLE_ROBOTS)
                    option3.ButtonText = "Level 3 " + GameConstants.LEVEL_TITLE_ROBOTS;
                if (option4.ButtonText != "Level 4 " + GameConstants.LEVEL_TITLE_BEES)
                    option4.ButtonText = "Level 4 " + GameConstants.LEVEL_TITLE_BEES;
            }

            playMenuCycleSound(old);
        }

        public override bool OnInputEvent(ref TorqueInputDevice.InputEventData data)
        {
            // Accepts input from the player's own controller, or from any device on keyboard
            // builds. A rejected event short-circuits, never reaches base handling and returns
            // false.
            return (data.DeviceNumber == Game.playerControllerIndex ||
                       GuiConstants.KEYBOARD_BUILD)
                           && base.OnInputEvent(ref data);
        }

        /// <summary>
        /// Bindings depend on the build flags: gamepad A selects, while the keyboard gets Up/Down
        /// navigation, Enter to select and Escape to go straight to the main-menu action.
        /// </summary>
        private void SetupInputMap()
        {
            //Xbox
            if (GuiConstants.XBOX360_BUILD)
            {
                int device1 = InputManager.Instance.FindDevice(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
                InputMap.BindCommand(device1, (int)XGamePadDevice.GamePadObjects.A, null, Select);
            }
            //Keyboard
            if (GuiConstants.KEYBOARD_BUILD)
            {
                int keyboard = InputManager.Instance.FindDevice(GameConstants.PLAYER_KEYBOARD_REF);
                InputMap.BindCommand(keyboard, (int)Microsoft.Xna.Framework.Input.Keys.Down, null, MoveDown);

                InputMap.BindCommand(keyboard, (int)Microsoft.Xna.Framework.Input.Keys.Up, null, MoveUp);

                InputMap.BindCommand(keyboard, (int)Microsoft.Xna.Framework.Input.Keys.Enter, null, Select);

                InputMap.BindCommand(keyboard, (int)Microsoft.Xna.Framework.Input.Keys.Escape, null, On_Option6_Select);

            }
        }


        /// <summary>
        /// Stops at the last entry without wrapping: with six buttons, selection 5 stays 5. All
        /// buttons lose focus first, so only the new one is highlighted.
        /// </summary>
        private void MoveDown()
        {
            if (_currentSelection + 1 < _buttons.Count)
            {
                for (int i = 0; i < _buttons.Count; ++i)
                    ((GUIButton)_buttons[i]).OnLoseFocus(null);

                _currentSelection++;
                ((GUIButton)_buttons[_currentSelection]).OnGainFocus(null);
            }
        }
        /// <summary>
        /// Mirror of MoveDown that stops at index 0.
        /// </summary>
        private void MoveUp()
        {
            if (_currentSelection - 1 >= 0)
            {
                for (int i = 0; i < _buttons.Count; ++i)
                    ((GUIButton)_buttons[i]).OnLoseFocus(null);

                _currentSelection--;
                ((GUIButton)_buttons[_currentSelection]).OnGainFocus(null);


            }
        }

        /// <summary>
        /// The control argument is ignored, so the same cue plays for every button.
        /// </summary>
        private void playMenuCycleSound(GUIControl ctrl)
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF);
        }

        /// <summary>
        /// Runs whatever OnSelectedDelegate the focused button holds, so keyboard and gamepad
        /// selection share the per-button handlers.
        /// </summary>
        private void Select()
        {
            ((GUIButton)_buttons[_currentSelection]).OnSelectedDelegate.Invoke();
        }

        /// <summary>
        /// The campaign flag and level state are set before StartGame, so the game starts on the
        /// ladybug level in practice mode.
        /// </summary>
        private void On_Option1_Select()
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);

            LevelManagerComponent.isCampaignMode = false;
            LevelManagerComponent.LevelManagerState = LevelManagerComponent.LEVELMANAGER_STATE.LADYBUG_LEVEL;

            Game._myGame.StartGame();
            
        }

        /// <summary>
        /// In trial mode this plays the squidExpandSoundEffect cue instead of starting; levels 3
        /// and 4 repeat the same pattern.
        /// </summary>
        private void On_Option2_Select()
        {
            if (!Guide.IsTrialMode)
            {
                SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
                LevelManagerComponent.isCampaignMode = false;
                LevelManagerComponent.LevelManagerState = LevelManagerComponent.LEVELMANAGER_STATE.SQUID_LEVEL;
                Game._myGame.StartGame();
            }
            else
            {
                SoundEffectSoundController.PlaySoundEffect("squidExpandSoundEffect");
            }
        }

        private void On_Option3_Select()
        {
            if (!Guide.IsTrialMode)
            {
                SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
                LevelManagerComponent.isCampaignMode = false;
                LevelManagerComponent.LevelManagerState = LevelManagerComponent.LEVELMANAGER_STATE.ROBOT_LEVEL;
                Game._myGame.StartGame();
            }
            else
            {
                SoundEffectSoundController.PlaySoundEffect("squidExpandSoundEffect");
            }
        }

        private void On_Option4_Select()
        {
            if (!Guide.IsTrialMode)
            {
                SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
                LevelManagerComponent.isCampaignMode = false;
                LevelManagerComponent.LevelManagerState = LevelManagerComponent.LEVELMANAGER_STATE.BEE_LEVEL;
                Game._myGame.StartGame();
            }
            else
            {
                SoundEffectSoundController.PlaySoundEffect("squidExpandSoundEffect");
            }
        }
        /// <summary>
        /// Never starts a level; it only plays the squidExpandSoundEffect cue.
        /// </summary>
        private void On_Option5_Select()
        {
            SoundEffectSoundController.PlaySoundEffect("squidExpandSoundEffect");

        }
        /// <summary>
        /// Also bound to Escape in keyboard builds.
        /// </summary>
        private void On_Option6_Select()
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);

            Game._myGame.ExitToMainMenu();
        }
    }
}
