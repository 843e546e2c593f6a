/*
 * Main menu screen: builds a background, a title and six stacked buttons, plus a seventh Purchase
 * button when the game starts in trial mode. Buttons go into _buttons in top-to-bottom order, and
 * _currentSelection indexes that list. MoveUp and MoveDown shift focus along it without wrapping,
 * and Select runs the current button's delegate, which plays a cue and calls into Game. The wake
 * handler attaches focus sounds on the first wake and drops the Purchase button on a later wake
 * once trial mode has ended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Util;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;
using Microsoft.Xna.Framework;


namespace StarterGame2D.UI
{
    class GuiMainMenu2: GUIBitmap, IGUIScreen
    {
        /// <summary>
        /// Index into _buttons of the focused button; it must stay below _buttons.Count, which the
        /// wake handler re-clamps when Purchase is removed.
        /// </summary>
        private int _currentSelection = 0;

        private GUIButton option1;
        private GUIButton option2;
        private GUIButton option3;
        private GUIButton option4;
        private GUIButton option5;
        private GUIButton option6;
        /// <summary>
        /// Created only in trial mode and set back to null when it is removed on wake; the wake
        /// handler's null checks depend on that.
        /// </summary>
        private GUIButton option7;

        /// <summary>
        /// Holds the buttons in visual order; indices into this list, not the option fields, drive
        /// navigation and Select.
        /// </summary>
        private ArrayList _buttons = new ArrayList();

        /// <summary>
        /// Lets the wake handler tell the first wake, which attaches focus sounds, from later
        /// returns to this menu, which check trial status.
        /// </summary>
        private bool isFirstWake = true;


        public GuiMainMenu2()
        {
            Name = GuiConstants.GUI_MAIN_MENU_SCREEN_OBJECT_NAME_LABEL;

            doBuildBitMapStyle();

            doBuildTextStyle();

            GUIText titleText = new GUIText();

            titleText.Style = doBuildTextStyle();

            titleText = doBuildBuildText(titleText);


            GUIButtonStyle buttonStyle = doBuildButtonStyle();

            float startX;
            float startY;

            // Rows start a third of the way down minus 50 and step 75 pixels (70-high buttons plus
            // a 5-pixel gap). At 1280x720, startX is 365 and the rows sit at y 190, 265, 340, 415,
            // 490 and 565, with Purchase at 640.
            startX = ( Game.Instance.GraphicsDevice.Viewport.Width - 550 ) / 2;
            startY = (Game.Instance.GraphicsDevice.Viewport.Height / 3)-50;


            // Start game on normal mode
            option1 = new GUIButton( GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option1.Style = buttonStyle;
            option1.Position = new Vector2(startX, startY);
            option1.Size = new Vector2(500, 70);
            option1.Visible = true;
            option1.Folder = this;
            option1.ButtonText = "Campaign Mode";
            option1.OnSelectedDelegate = new OnButtonSelected(this.On_Option1_Select);
            if ( GuiConstants.XBOX360_BUILD )
            {
                option1.FocusOnWake = true;
            }
            // Focus starts on the first button, matching _currentSelection's initial 0.
            option1.OnGainFocus( null );
            // Adding order defines navigation order; inserting a button elsewhere in the list
            // changes which option MoveUp, MoveDown and Select reach.
            _buttons.Add(option1);

            // Start game on level 1
            option2 = new GUIButton(  GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option2.Style = buttonStyle;
            option2.Position = new Vector2(startX, startY + 75);
            option2.Size = new Vector2(500, 70);
            option2.Visible = true;
            option2.Folder = this;
            option2.ButtonText = "Practice Mode";
            option2.OnSelectedDelegate = new OnButtonSelected(this.On_Option2_Select);

            _buttons.Add(option2);


            // Show highscores
            option3 = new GUIButton(  GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option3.Style = buttonStyle;
            option3.Position = new Vector2(startX, startY + 150);
            option3.Size = new Vector2(500, 70);
            option3.Visible = true;
            option3.Folder = this;
            option3.ButtonText = "Highscores";
            option3.OnSelectedDelegate = new OnButtonSelected(this.On_Option3_Select);

            _buttons.Add(option3);

            // Show instructions
            option4 = new GUIButton( GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option4.Style = buttonStyle;
            option4.Position = new Vector2(startX, startY + 225);
            option4.Size = new Vector2(500, 70);
            option4.Visible = true;
            option4.Folder = this;
            option4.ButtonText = "Instructions";
            option4.OnSelectedDelegate = new OnButtonSelected(this.On_Option4_Select);
            
            _buttons.Add(option4);

            // Show credits
            option5 = new GUIButton(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option5.Style = buttonStyle;
            option5.Position = new Vector2(startX, startY + 300);
            option5.Size = new Vector2(500, 70);
            option5.Visible = true;
            option5.Folder = this;
            option5.ButtonText = "Credits";
            option5.OnSelectedDelegate = new OnButtonSelected(this.On_Option5_Select);

            _buttons.Add(option5);

            // Exit Game
            option6 = new GUIButton( GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);
            option6.Style = buttonStyle;
            option6.Position = new Vector2(startX, startY + 375);
            option6.Size = new Vector2(500, 70);
            option6.Visible = true;
            option6.Folder = this;
            option6.ButtonText = "Exit Game";
            option6.OnSelectedDelegate = new OnButtonSelected(this.On_Option6_Select);

            _buttons.Add(option6);

            // Show purchase option if in trial mode
            if ( Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
            {
                option7 = new GUIButton( GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex );
                // This name is the same key passed to RemoveAllValues when the button is dropped
                // after purchase.
                option7.Name = "Purchase";
                option7.Style = buttonStyle;
                option7.Position = new Vector2( startX, startY + 450);
                option7.Size = new Vector2(500, 70);
                option7.Visible = true;
                option7.Folder = this;
                option7.ButtonText = "Purchase";
                option7.OnSelectedDelegate = new OnButtonSelected(this.On_Option7_Select);

                _buttons.Add(option7);
            }

            SetupInputMap();

            OnGUIWake = new OnWakeDelegate(OnMainMenuScreenWake);
       }

        private void doBuildBitMapStyle()
        {
            GUIBitmapStyle bitMapStyle = new GUIBitmapStyle();
            Style = bitMapStyle;

            // set the bitmap to use
            // --------------------
            this.Bitmap = GuiConstants.GUI_MAIN_MENU_BITMAP_RESOURCE_REF;
        }

        private GUITextStyle doBuildTextStyle()
        {
            GUITextStyle textStyle = new GUITextStyle();

            // set the style parameters
            // get the font
            // -----------------------
            textStyle.FontType =  GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_72_RESOURCE_REF;

            textStyle.TextColor[CustomColor.Color0] = GuiConstants.GUI_ELECTRIC_BLUE;

            textStyle.SizeToText = true;
            return textStyle;
        }

        private GUIText doBuildBuildText(GUIText guiText)
        {
            guiText.Position = new Vector2(170, 40);

            // Set the text of this text object
            // --------------------------------
            guiText.Text = string.Format("Main Menu");

            guiText.Name = string.Format("GuiMainMenuLabel");


            // make this control visible
            // -------------------------
            guiText.Visible = true;

            // Assigning Folder makes the title a child of this menu control.
            guiText.Folder = this;

            return guiText;

        }

        private GUIButtonStyle doBuildButtonStyle()
        {

            GUIButtonStyle buttonStyle = new GUIButtonStyle();

            buttonStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_36_RESOURCE_REF;

            buttonStyle.TextColor[CustomColor.Color0] = GuiConstants.GUI_MENU_ITEM_BASE_COLOR;
            buttonStyle.TextColor[CustomColor.Color1] = GuiConstants.GUI_MENU_ITEM_SELECTED;
            buttonStyle.TextColor[CustomColor.Color2] = GuiConstants.GUI_MENU_ITEM_NONFOCUS;
            buttonStyle.TextColor[CustomColor.Color3] = GuiConstants.GUI_MENU_ITEM_FOCUS;
            buttonStyle.Alignment = TextAlignment.CenterCenter;
            buttonStyle.Focusable = true;

            return buttonStyle;
        }


        public void OnMainMenuScreenWake(GarageGames.Torque.GUI.GUIControl old)
        {
            // Focus sounds are attached here rather than in the constructor, so the constructor's
            // initial focus on option1 happens with no sound handler set.
            if (isFirstWake)
            {
                option1.OnGUIGainFocus = playMenuCycleSound;
                option2.OnGUIGainFocus = playMenuCycleSound;
                option3.OnGUIGainFocus = playMenuCycleSound;
                option4.OnGUIGainFocus = playMenuCycleSound;
                option5.OnGUIGainFocus = playMenuCycleSound;
                option6.OnGUIGainFocus = playMenuCycleSound;

                if( option7 != null )
                {
                    option7.OnGUIGainFocus = playMenuCycleSound;
                }

                isFirstWake = false;
            }
            else 
            {
                // Remove purchase if already purchased
                if ( ( option7 != null )  && !(Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode) )
                {
                    option7.Visible = false;
                    _buttons.Remove( option7 );
                    RemoveAllValues( "Purchase" );
                    option7 = null;

                    // Keeps the selection valid after the list shrinks: with seven buttons and
                    // Purchase selected (index 6), the count drops to 6 and the selection moves to
                    // 5, Exit Game.
                    if ( _currentSelection >= _buttons.Count )
                    {
                        _currentSelection = _buttons.Count - 1;
                    }
                }
                else
                {
                    // The cycle sound plays on a return wake unless the Purchase button was just
                    // removed.
                    playMenuCycleSound( old );
                }
            }
        
            // doWait runs on every wake, whichever branch was taken.
            Game._myGame.doWait();   

        }

        public override bool OnInputEvent(ref TorqueInputDevice.InputEventData data)
        {
            // Accepts an event only from the device whose number matches the selected controller
            // index, unless the keyboard build flag is set, which lets any device through.
            // Rejected events never reach the base handler and return false.
            return ((data.DeviceNumber == Game.playerControllerIndex) || (GuiConstants.KEYBOARD_BUILD)) && (base.OnInputEvent(ref data));
        }


        private void SetupInputMap()
        {
            if ( GuiConstants.XBOX360_BUILD )
            {
                int device360 = InputManager.Instance.FindDevice( GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex );
                // Only confirm (code 1024, on release) is bound for the controller here; Up and
                // Down are bound only for the keyboard.
                this.InputMap.BindCommand( device360, 
                1024, 
                null, 
                new InputMap.BreakDelegate(this.Select) );
            }

            if ( GuiConstants.KEYBOARD_BUILD )
            {
                int keyboardDevice = InputManager.Instance.FindDevice( GameConstants.PLAYER_KEYBOARD_REF);
                this.InputMap.BindCommand( keyboardDevice, 
                (int)Microsoft.Xna.Framework.Input.Keys.Down, 
                null, 
                new InputMap.BreakDelegate(this.MoveDown) );

                this.InputMap.BindCommand( keyboardDevice, 
                (int)Microsoft.Xna.Framework.Input.Keys.Up, 
                null, 
                new InputMap.BreakDelegate(this.MoveUp) );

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

        /// <summary>
        /// Does nothing on the last button, so there is no wrap: with six buttons and selection 5,
        /// the check 5 + 1 &lt; 6 fails. Otherwise focus is cleared on every button before the next
        /// one gains it, which also clears focus set earlier, such as by the constructor.
        /// </summary>
        private void MoveDown()
        {
            if (_currentSelection + 1 < _buttons.Count)
            {
                for (int i = 0; i < _buttons.Count; i++)
                {
                    ((GUIButton)_buttons[i]).OnLoseFocus(null);
                }
                _currentSelection++;
                ((GUIButton)_buttons[_currentSelection]).OnGainFocus(null);
            }
        }

        /// <summary>
        /// Mirror of MoveDown: stops at index 0 instead of wrapping.
        /// </summary>
        private void MoveUp()
        {
            if (_currentSelection - 1 >= 0)
            {
                for (int i = 0; i < _buttons.Count; i++)
                {
                    ((GUIButton)_buttons[i]).OnLoseFocus(null);
                }
                _currentSelection--;
                ((GUIButton)_buttons[_currentSelection]).OnGainFocus(null);

            }
        }

        /// <summary>
        /// Dispatches through the list rather than the option fields, so whichever button sits at
        /// _currentSelection runs its OnSelectedDelegate.
        /// </summary>
        private void Select()
        {
            SoundEffectSoundController.PlaySoundEffect( GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF );

            ((GUIButton)_buttons[_currentSelection]).OnSelectedDelegate();
        }

        private void On_Option1_Select()
        {
            SoundEffectSoundController.PlaySoundEffect( GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF );

            // Sets the static campaign flag before StartGame runs, so the flag is already true for
            // anything StartGame triggers.
            LevelManagerComponent.isCampaignMode = true;

            Game._myGame.StartGame();
        }

        private void On_Option2_Select()
        {
            SoundEffectSoundController.PlaySoundEffect( GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF );

            Game.Instance.ShowLevelSelectMenu();
        }

        private void On_Option3_Select()
        {
            SoundEffectSoundController.PlaySoundEffect( GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF );

            Game._myGame.ShowHighScore();
            
        }

        private void On_Option4_Select()
        {
            SoundEffectSoundController.PlaySoundEffect( GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF );


            Game.Instance.ShowInstructionsMenu();
        }

        private void On_Option5_Select()
        {
            SoundEffectSoundController.PlaySoundEffect( GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF );

            Game._myGame.ShowCredits();
        }

        private void On_Option6_Select()
        {
            SoundEffectSoundController.PlaySoundEffect( GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF );

            Game._myGame.exitGame();
        }

        private void On_Option7_Select()
        {
            SoundEffectSoundController.PlaySoundEffect( GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF );

            Game._myGame.doShowTrialModeOver();
        }

        /// <summary>
        /// Answers whether the gamer signed in on the given player index may buy. It returns false
        /// when nobody is signed in on that index or the gamer is not signed in to Live, and
        /// otherwise returns the AllowPurchaseContent privilege.
        /// </summary>
        public bool CanBuyGame(Microsoft.Xna.Framework.PlayerIndex player)
        {
            Microsoft.Xna.Framework.GamerServices.SignedInGamer me = Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[player];

            if (me == null)
            {
                return false;                  
            }
            else
            {
                if (!me.IsSignedInToLive)
                {
                    return false;
                    
                }
                else
                {
                    return me.Privileges.AllowPurchaseContent;
                }
            }
        }


    }
}
