using System;
using System.Collections;
using System.Linq;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;

using Microsoft.Xna.Framework.GamerServices;


//This will display the trial mode over screen.

namespace StarterGame2D.UI
{
    /// <summary>
    /// Trial-over screen with three vertically stacked buttons, navigated through _buttons and
    /// _currentSelection.
    /// </summary>
    public class GuiTrialModeOver : GUIBitmap, IGUIScreen
	{

		#region Private Members

		// use an index to keep track which option we're on.
		private int _currentSelection = 0;

		// A list to hold our buttons
		private ArrayList _buttons = new ArrayList();

		private GUIButton option1;
		private GUIButton option2;
		private GUIButton option3;


    	#endregion

		#region GUI Components

	    bool isFirstWake = true;
        public GuiTrialModeOver()
        {
                       
            // The screen is looked up by this name, so it must not change while callers push
            // "Purchase".
            Name = "Purchase";

            //------------------------------------------------------------
            // this is the background of the screen

            doBuildBitMapStyle();

            //****************************************************
            // Initialize them externally, otherwise you're going to have to either use
            // the builder pattern style, or initialize the order in which they appear inside class
            GUIText thanksLabel = new GUIText();
            GUIText forPlayingLabel = new GUIText();

            //------------------------------------------------------------
            // lets add two messages for the purchase screen.
            // the style for both is the same.

            thanksLabel.Style = doBuildTextStyle();
            forPlayingLabel.Style = doBuildTextStyle();

            //---------------------------------------------
            // create our two messagge instances and add them externally
            // otherwise the order in wich they are added is off by one for some reason.

            thanksLabel = doBuildBuildText(thanksLabel);
            forPlayingLabel = doBuildText2(forPlayingLabel);

            //------------------------------------------------------------
            // we will have three options lastly.  The buttons for it, will need some style settings as well.

            GUIButtonStyle optionsStyle = doBuildButtonStyle();

            // horizontal offset that centers the buttons on screen
            float buttonsX = (Game.Instance.GraphicsDevice.Viewport.Width - 550) / 2;

            // A third of the height minus 50; for 720 this is 190, putting buttons at 490, 565 and
            // 640, 75 apart.
            float buttonsY = Game.Instance.GraphicsDevice.Viewport.Height / 3 - 50;

            // need to pass in an identifer for which index controller to listen to (keyboard is managed separately)

            option1 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF+Game.playerControllerIndex);
            option1.Style = optionsStyle;
            option1.Position = new Vector2(buttonsX + 25, buttonsY + 300);
            option1.Size = new Vector2(500, 70);
            option1.Visible = true;
            option1.Folder = this;
            option1.ButtonText = "I want more!";
            option1.OnSelectedDelegate = On_Option1_Select;

            if (GuiConstants.XBOX360_BUILD)
            {
                option1.FocusOnWake = true;
            }

            // The first button starts focused, matching _currentSelection of 0.
            option1.OnGainFocus(null);



            // List order defines navigation order, so buttons must be added top to bottom.
            _buttons.Add(option1);

            option2 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex); // create a button
            option2.Style = optionsStyle; // apply style
            option2.Position = new Vector2(buttonsX + 25, buttonsY + 375); // make sure they're all in a straight line
            option2.Size = new Vector2(500, 70); // size of button
            option2.Visible = true;
            option2.Folder = this;
            option2.ButtonText = "I need a break.";
            option2.OnSelectedDelegate = On_Option2_Select; // quits the game

            _buttons.Add(option2);

            option3 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option3.Style = optionsStyle;
            option3.Position = new Vector2(buttonsX + 25, buttonsY + 450);
            option3.Size = new Vector2(500, 70);
            option3.Visible = true;
            option3.Folder = this;
            option3.ButtonText = "Dude, I'm lost.";
            option3.OnSelectedDelegate = On_Option3_Select; // <-- this one goes back to the main menu, transitions.
            _buttons.Add(option3);

            SetupInputMap();

            // Focus sounds are hooked on first wake, not here, so the initial focus above makes no
            // sound.
            OnGUIWake = this.OnMainMenuScreenWake;

        }

        #region PlayerInterface Methods

        void doBuildBitMapStyle()
        {
            GUIBitmapStyle style = new GUIBitmapStyle();
            Style = style;
            
            // select a label from the GuiConstants.cs class
            Bitmap = GuiConstants.GUI_MAIN_MENU_BITMAP_RESOURCE_REF;
        }

        GUITextStyle doBuildTextStyle()
        {
            // make sure style is enabled for textual elements.
            GUITextStyle textStyle1 = new GUITextStyle();
            textStyle1.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_72_RESOURCE_REF;
            textStyle1.TextColor[CustomColor.ColorBase] = Color.White;
            textStyle1.SizeToText = true;
            // center alignment, left alignment, and right alignment is there,
            // as well as capacity for full screen elements that are focusable.
            return textStyle1;
        }
        
        GUIText doBuildBuildText(GUIText guiText)
        {
            guiText.Position = new Vector2(275, 200);
            guiText.Text = "Thanks";
            guiText.Name = "GuiPurchaseMenuLabel";
            guiText.Visible = true;
            guiText.Folder = this;

            return guiText;
        }

        GUIText doBuildText2(GUIText guiText)
        {
            guiText.Position = new Vector2(150, 300);
            guiText.Text = "For Playing.";
            guiText.Name = "GuiPurchaseMenuLabel2";
            guiText.Visible = true;
            guiText.Folder = this;

            return guiText;
        }

        
        GUIButtonStyle doBuildButtonStyle()
        {
            GUIButtonStyle style = new GUIButtonStyle();
            // set its font, color, and alignment
            style.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_36_RESOURCE_REF;
            style.TextColor[CustomColor.ColorBase] = GuiConstants.GUI_MENU_ITEM_BASE_COLOR;
            style.TextColor[CustomColor.ColorHL] = GuiConstants.GUI_MENU_ITEM_SELECTED;
            style.TextColor[CustomColor.ColorNA] = GuiConstants.GUI_MENU_ITEM_NONFOCUS;
            style.TextColor[CustomColor.ColorSEL] = GuiConstants.GUI_MENU_ITEM_FOCUS;
            style.Alignment = TextAlignment.JustifyCenter;
            style.Focusable = true;

            return style;
        }

        #endregion
        /// <summary>
		/// Processes on main menu screen wake.
		/// </summary>
		/// <param name="old">The GUI control.</param>
        public void OnMainMenuScreenWake(GUIControl old)
        {
            // The first wake only wires focus sounds; later wakes play the cycle sound once to
            // mark returning.
            if (isFirstWake)
            {
                option1.OnGUIGainFocus = playMenuCycleSound;
                option2.OnGUIGainFocus = playMenuCycleSound;
                option3.OnGUIGainFocus = playMenuCycleSound;
                isFirstWake = false;
            }
            else
            {
                playMenuCycleSound(old);
            }
                    

            Game._myGame.doWait();

        }



        public override bool OnInputEvent(ref TorqueInputDevice.InputEventData data)
        {

            // Input from other pads is dropped unless keyboard support is on, in which case all
            // devices pass.
            return (data.DeviceNumber == Game.playerControllerIndex ||GuiConstants.KEYBOARD_BUILD)&& base.OnInputEvent(ref data);

        }

        /*
         InputMap is just how this holds bindings for what inputs to feed the gui to tell
         it where we're at.

         Here we are saying, if we are inside this gui, then look read the input and do something (perform a command)

         So if this game is used on the PC ports, keyboards are here by default.
         */
        void SetupInputMap()
        {

            if (GuiConstants.XBOX360_BUILD)
            {
                int gamepadDevice = InputManager.Instance.FindDevice(GameConstants.PLAYER_XBOX_CONTROLLER_REF+Game.playerControllerIndex);

                // The pad only binds Select; pad movement is left to the buttons' own focus
                // handling.
                InputMap.BindCommand(gamepadDevice, (int)GarageGames.Torque.Platform.XGamePadDevice.GamePadObjects.A, null, Select);
                 
            }

            if(GuiConstants.KEYBOARD_BUILD)
            {
                int keyboardDevice = InputManager.Instance.FindDevice(GameConstants.PLAYER_KEYBOARD_REF);

                InputMap.BindCommand(keyboardDevice, (int)Microsoft.Xna.Framework.Input.Keys.Down, null, MoveDown);
                InputMap.BindCommand(keyboardDevice, (int)Microsoft.Xna.Framework.Input.Keys.Up, null, MoveUp);
                InputMap.BindCommand(keyboardDevice, (int)Microsoft.Xna.Framework.Input.Keys.Enter, null, Select);   

            }

        }

        // sets sound when gaining focus on buttons

        
        void playMenuCycleSound(GUIControl ctrl)
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF);
        }
            
        

        /*
        This is how you move down a gui when using Gamepads and Dpad,
        It just iterates the instance field of current selection, and increments it.
        Or decrements it based on actions.
        So, take the buttons in the button class, add it to an index array pointer
        and whoohoo!  You got gui control with those yummy controller inputs.
         */

        void MoveDown()
        {
            // make sure we don't select to far too the right
            if (_currentSelection + 1 < _buttons.Count)
            {
                 // Every button loses focus first, so exactly one ends highlighted.
                 for (int i = 0; i < _buttons.Count; ++i)
                {
                    ((GUIButton)_buttons[i]).OnLoseFocus(null);
                }
                _currentSelection++;
                 ((GUIButton)_buttons[_currentSelection]).OnGainFocus(null);
            }
            
        }


        /// <summary>
        /// Stops at the top button instead of wrapping.
        /// </summary>
        void MoveUp()
        {
            // make sure we don't select too far to the left
            if (_currentSelection - 1 >= 0)
            {
                
                for (int i = 0; i < _buttons.Count; ++i)
                {
                    ((GUIButton)_buttons[i]).OnLoseFocus(null);
                }
                _currentSelection--;
                ((GUIButton)_buttons[_currentSelection]).OnGainFocus(null);
            }
        }


        /// <summary>
        /// Plays the select sound here, and option 1 plays it again itself, so keyboard selection
        /// of it sounds twice.
        /// </summary>
        void Select()
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
            
            ((GUIButton)_buttons[_currentSelection]).OnSelectedDelegate();
        }



        // go to the marketplace, or ask the player to sign in first
        void On_Option1_Select()
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);

            PlayerIndex player = (PlayerIndex)Game.playerControllerIndex;

            // The marketplace opens only for a signed-in Live profile allowed to purchase;
            // everyone else gets the sign-in prompt.
            if (CanBuyGame(player))
            {
                Guide.ShowMarketplace(player);
                Game._myGame.doShowPurchaseOver();
                return;
            }

            // Asks for a single pane and online-only profiles.
            Guide.ShowSignIn(1, true);
        }
         

        // exit the game
        void On_Option2_Select()
        {
            // The scene is unloaded before the engine exits.
            Game._myGame.SceneLoader.UnloadLastScene();
            GarageGames.Torque.XNA.TorqueEngineComponent.Instance.Exit();
        }

        // go back to the main menu
        void On_Option3_Select()
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF);
        
            Game._myGame.ExitToMainMenu();
        }

        public bool CanBuyGame(PlayerIndex player)
        {
        // Check if the player is currently signed in
        SignedInGamer sig = Gamer.SignedInGamers[player];
        
        // A slot with no signed-in profile returns null.
        if ( sig == null ) return false;

        // Check the current Live status
        if ( !sig.IsSignedInToLive ) return false;

        // Check if the player has enough privilege to buy content
        return sig.Privileges.AllowPurchaseContent;
   }

#endregion
	}
}
