/*
 * Builds an 800 by 600 bitmap screen with a line of text telling the player how to return to the
 * main menu. Waking the screen plays the menu-cycle cue and calls Game._myGame.doWait. The
 * constructor binds several gamepad buttons and keys to resume, which plays the select cue and
 * exits to the main menu.
 */
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Util;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Platform;
namespace StarterGame2D.UI
{
    public class GuiShowPurchaseOver : GUIBitmap, IGUIScreen
    {
        private GUITextStyle textStyle;

        public GuiShowPurchaseOver()
        {
            GUIBitmapStyle guiStyle = new GUIBitmapStyle();
            // The size is set explicitly below rather than taken from the bitmap, and the bitmap
            // keeps its aspect ratio within that size.
            guiStyle.SizeToBitmap = false;
            guiStyle.PreserveAspectRatio = true;
            
            
            Name = "GuiPurchaseOver";
            Style = guiStyle;
            Bitmap = GuiConstants.GUI_LEVEL_STATS_SUMMARY_MODE_MENU_BITMAP_RESOURCE_REF;

            Size = new Vector2(800.0f, 600.0f);
            // The wake handler is stored as a delegate and runs when the GUI wakes this screen.
            OnGUIWake = OnLevelStatsSummaryWake;

            doSetContentControls();

            // Set up the GUIText style
            doSetTextStyle();


            GUIText continueText = new GUIText();
            GUITextStyle continueStyle = new GUITextStyle();
            continueStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_24_RESOURCE_REF;
            continueStyle.TextColor[CustomColor.Normal] = GuiConstants.GUI_ELECTRIC_BLUE;
            continueStyle.SizeToText = true;
            
            continueText.Style = continueStyle;
            continueText.Position = new Vector2(150.0f, 400.0f);
            continueText.Text = string.Format("Press A to return to Main Menu");

            continueText.Name = string.Format("GuiStatsMenuLabel2");
            continueText.Visible = true;
            // Making this screen the text's folder ties the prompt to this screen.
            continueText.Folder = this;


        }

        public void OnLevelStatsSummaryWake(GUIControl mainGuiControl)
        {

            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_CYCLE_CUE_REF);
            
            Game._myGame.doWait();
        }
        private void doSetContentControls()
        {
            // The two build flags are checked independently, so when both are set the gamepad and
            // keyboard bindings both exist.
            if (GuiConstants.XBOX360_BUILD)
            {
                // The device name is "gamepad" plus Game.playerControllerIndex; index 0 gives
                // "gamepad0".
                int playerXBox = InputManager.Instance.FindDevice(GameConstants.PLAYER_XBOX_CONTROLLER_REF + Game.playerControllerIndex);

                // A, B and Start all lead to resume, although the prompt names only A; on
                // keyboard, A, Enter, Escape and B do the same.
                this.InputMap.BindCommand(playerXBox, (int)XGamePadDevice.GamePadObjects.A, null, resume);
                this.InputMap.BindCommand(playerXBox, (int)XGamePadDevice.GamePadObjects.B, null, resume);
                this.InputMap.BindCommand(playerXBox, (int)XGamePadDevice.GamePadObjects.Start, null, resume);

            }

            if (GuiConstants.KEYBOARD_BUILD)
            {
                int playerKeyboard = InputManager.Instance.FindDevice("keyboard");

                this.InputMap.BindCommand(playerKeyboard, (int)Keys.A, null, resume);
                this.InputMap.BindCommand(playerKeyboard, (int)Keys.Enter, null, resume);
                this.InputMap.BindCommand(playerKeyboard, (int)Keys.Escape, null, resume);
                this.InputMap.BindCommand(playerKeyboard, (int)Keys.B, null, resume);

            }
        }

        private void resume()
        {
            SoundEffectSoundController.PlaySoundEffect(GameConstants.SOUNDEFFECTS_GUI_MENU_SELECT_CUE_REF);
            Game._myGame.ExitToMainMenu();

        }


        /// <summary>
        /// Instantiate the controls's style
        /// </summary>
        private void doSetTextStyle()
        {
            textStyle = new GUITextStyle();
            textStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BAD_FILMS_24_RESOURCE_REF;
            textStyle.TextColor[CustomColor.Normal] = GuiConstants.GUI_MENU_ITEM_SELECTED;
            textStyle.SizeToText = true;

        }
    }
}
