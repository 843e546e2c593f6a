/*
 * Shows the instructions backdrop with a single "Exit To Main Menu" button centred in the lower
 * part of the screen. Gamepad A (or Enter, when keyboard builds are enabled) calls Select. Select
 * plays the select sound and invokes the current button's delegate. With one button, that delegate
 * is always On_Option1_Select, which freezes game time and returns to the main menu. Waking the
 * screen plays the menu-cycle sound.
 */
#region
using System;
using System.Collections;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Platform;
using Microsoft.Xna.Framework;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework.Graphics;
#endregion
namespace StarterGame2D.UI
{
    public class GuiInstructions : GUIBitmap, IGUIScreen
    {
        /// <summary>
        /// Index of the currently selected button
        /// </summary>
        private int _currentSelection;

        /// <summary>
        /// Array of buttons
        /// </summary>
        private ArrayList _buttons = new ArrayList();

        public GuiInstructions()
        {
            Name = GuiConstants.GUI_INSTRUCTIONS_SCREEN_OBJECT_NAME_LABEL;

            GUIBitmapStyle lGuiStyle =
                new GUIBitmapStyle();
            
            Style = lGuiStyle;

            Bitmap = GuiConstants.GUI_INSTRUCTIONS_MENU_BITMAP_RESOURCE_REF ;

            GUIButtonStyle lButtonStyle = new GUIButtonStyle();
            lButtonStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_36_RESOURCE_REF  ;
            lButtonStyle.TextColor[CustomColor.Color0] = GuiConstants.GUI_MENU_ITEM_BASE_COLOR ;
            lButtonStyle.TextColor[CustomColor.Color1] = GuiConstants.GUI_MENU_ITEM_SELECTED ;
            lButtonStyle.TextColor[CustomColor.Color2] = GuiConstants.GUI_MENU_ITEM_NONFOCUS    ;
            lButtonStyle.TextColor[CustomColor.Color3] = GuiConstants.GUI_MENU_ITEM_FOCUS  ;
            lButtonStyle.Alignment = TextAlignment.JustifyCenter  ;
            lButtonStyle.Focusable = true;

            GUIButton lButton;

            float lXorigin, lYorigin;

            Viewport lClientViewPort = Game.Instance.GraphicsDevice.Viewport;
            // This centres the 700-wide button using integer arithmetic before conversion to
            // float. A 1280-wide viewport gives 290, and 1279 gives 289.
            lXorigin = (lClientViewPort.Width - 700) / 2;
            // The viewport is read once here, so the layout is fixed at construction. A height of
            // 720 gives 560, which places the button at y 600.
            lYorigin = Game.Instance.GraphicsDevice.Viewport.Height / 2 + 200;

            // The button is tied to the active player's gamepad by the same prefix-plus-index name
            // used for the bindings.
            lButton = new
                GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            lButton.Style = lButtonStyle;
            lButton.Position = new Vector2(lXorigin, lYorigin + 40);
            lButton.Size = new Vector2(700, 100);
            lButton.Visible = true; 
            

            
            lButton.Folder = this;
            lButton.ButtonText = "Exit To Main Menu";
            lButton.OnSelectedDelegate = On_Option1_Select;
            lButton.OnGUIGainFocus = playMenuCycleSound;
            // Calling OnGainFocus directly gives the button focus as soon as it is built, before
            // any wake.
            lButton.OnGainFocus(null);

            if (GuiConstants.XBOX360_BUILD)
            {
                lButton.FocusOnWake = true;
            }

            // _currentSelection is never changed from 0, so Select always reaches this button.
            _buttons.Add(lButton);

            OnGUIWake = OnInstructionScreenWake;

            SetupInputMap();
            
        }//eof ctor




        public void OnInstructionScreenWake(GUIControl old)
        {
            playMenuCycleSound(old);
            Game._myGame.doWait();

        }//eof()

        private void SetupInputMap()
        {
            if (GuiConstants.XBOX360_BUILD)
            {
                int xBoxGamepadID = InputManager.Instance.FindDevice(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
                InputMap.BindCommand(xBoxGamepadID, (int)XGamePadDevice.GamePadObjects.A,
                    null, Select);

            }

            if (GuiConstants.KEYBOARD_BUILD)
            {


                int keyboardID = InputManager.Instance.FindDevice(GameConstants.PLAYER_KEYBOARD_REF);
                InputMap.BindCommand(keyboardID, (int)Microsoft.Xna.Framework.Input.Keys.Enter, null, Select);

            }

        }

        private void playMenuCycleSound(GUIControl ctrl)
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF);
        }
        
        /// <summary>
        /// Select casts the stored entry back to GUIButton and calls its delegate, which must be
        /// set or the call fails.
        /// </summary>
        private void Select()
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
            // call delegate
            ((GUIButton)_buttons[_currentSelection]).OnSelectedDelegate();
        }//eo Select()


        private void On_Option1_Select()
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);

           

            // Game time is set to 0 before leaving for the main menu, whereas the game-over screen
            // sets it to 1.
            TorqueEngineComponent.Instance.GameTimeScale = 0;
            Game._myGame.ExitToMainMenu();

        }// eof 

    }
}
