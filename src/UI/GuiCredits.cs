/*
 * Credits screen with a background bitmap and a single focusable button that returns to the main
 * menu. The constructor builds the button, stores it in _buttons and binds confirm inputs to
 * Select. Select invokes the delegate of the button at _currentSelection. Because that index stays
 * 0 and only one button exists, any confirm runs the exit handler. Waking the screen plays the
 * cycle sound and then calls the game's doWait.
 */
using System.Collections;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Util;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework;

namespace StarterGame2D.UI
{
    public class GuiCredits : GarageGames.Torque.GUI.GUIBitmap, IGUIScreen
    {
        /// <summary>
        /// Never changed here, so it always indexes the back button.
        /// </summary>
        private int _currentSelection = 0;

        private ArrayList _buttons = new ArrayList();


        public GuiCredits()
        {
            // name is used to idenfity which gui screen this is
            Name = GuiConstants.GUI_CREDITS_SCREEN_OBJECT_NAME_LABEL;

            // Background bitmap
            GarageGames.Torque.GUI.GUIBitmapStyle bitMapStyle = new GarageGames.Torque.GUI.GUIBitmapStyle();
                Style = bitMapStyle;

            this.Bitmap = GuiConstants.GUI_CREDITS_MENU_BITMAP_RESOURCE_REF;

            // Back button
            //--------------------------
            GUIButtonStyle buttonStyle = new GUIButtonStyle();

            buttonStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_36_RESOURCE_REF;

            buttonStyle.TextColor[CustomColor.Color0] = GuiConstants.GUI_MENU_ITEM_BASE_COLOR;
            buttonStyle.TextColor[CustomColor.Color1] = GuiConstants.GUI_MENU_ITEM_SELECTED;
            buttonStyle.TextColor[CustomColor.Color2] = GuiConstants.GUI_MENU_ITEM_NONFOCUS;
            buttonStyle.TextColor[CustomColor.Color3] = GuiConstants.GUI_MENU_ITEM_FOCUS;
            buttonStyle.Alignment = TextAlignment.CenterCenter;
            buttonStyle.Focusable = true;

            float startX;
            float startY;

            // Integer arithmetic centres the 700-wide button. A 1280x720 viewport gives startX 290
            // and startY 560, and an odd width such as 1279 truncates to 289.
            startX = (Game.Instance.GraphicsDevice.Viewport.Width - 700) / 2;
            startY = (Game.Instance.GraphicsDevice.Viewport.Height / 2) + 200;

            GUIButton myBackButton;

            // The same device name is looked up again in SetupInputMap for the controller binding.
            myBackButton = new GUIButton( GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            myBackButton.Style = buttonStyle;
            myBackButton.Position = new Vector2(startX , startY);
            myBackButton.Size = new Vector2(700, 100);
            myBackButton.Visible = true;
            myBackButton.Folder = this;
            myBackButton.ButtonText = "Exit To Main Menu";
            myBackButton.OnSelectedDelegate = new OnButtonSelected(this.On_Option1_Select);
            myBackButton.OnGUIGainFocus = new OnGainFocusDelegate( playMenuCycleSound );
            // Gives the only button focus at construction so it starts out as the current
            // selection.
            myBackButton.OnGainFocus( null );
            
            if ( GuiConstants.XBOX360_BUILD )
            {
                myBackButton.FocusOnWake = true;
            }

            _buttons.Add(myBackButton);


            OnGUIWake = new OnWakeDelegate(OnCreditsScreenWake);

            SetupInputMap();

        }

        public void OnCreditsScreenWake(GarageGames.Torque.GUI.GUIControl old)
        {
            playMenuCycleSound( old );

            Game._myGame.doWait();   

        }


        private void SetupInputMap()
        {
            if ( GuiConstants.XBOX360_BUILD )
            {
                int device360 = InputManager.Instance.FindDevice( GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex );
                // Binds code 1024 on the player's controller to Select on release (the break
                // delegate); the make delegate is null, so pressing does nothing until release.
                this.InputMap.BindCommand( device360, 
                1024, 
                null, 
                new InputMap.BreakDelegate(this.Select) );
            }

            if ( GuiConstants.KEYBOARD_BUILD )
            {
                int keyboardDevice = InputManager.Instance.FindDevice( GameConstants.PLAYER_KEYBOARD_REF);

                this.InputMap.BindCommand( keyboardDevice, 
                (int)Microsoft.Xna.Framework.Input.Keys.Enter, 
                null, 
                new InputMap.BreakDelegate(this.Select) );


            }            
            
        }
 
    private void playMenuCycleSound( GUIControl ctrl )
    {
        SoundEffectSoundController.PlaySoundEffect( GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF );
    }


        private void Select()
        {
            // play the select sound
             SoundEffectSoundController.PlaySoundEffect( GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF );

            ((GUIButton)_buttons[_currentSelection]).OnSelectedDelegate();
        }

        private void On_Option1_Select()
        {  
            SoundEffectSoundController.PlaySoundEffect( GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF );
            // Game time scale is set to zero before leaving, which stops game time from advancing.
            TorqueEngineComponent.Instance.GameTimeScale = 0;
            Game._myGame.ExitToMainMenu( );
        }
    }
}
