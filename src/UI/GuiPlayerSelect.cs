/*
 * Title screen that waits for Start and records which input device pressed it as the player's
 * controller. The constructor adds the label, binds Start on device numbers 0 to 3 and Enter on
 * the keyboard, and hooks the wake callback. Select then stores the device number, maps it to a
 * PlayerIndex and hands control to the game's start-up routine.
 */
using GarageGames.Torque.T2D;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using GarageGames.Torque.Sim;
using GarageGames.Torque.MathUtil;

namespace StarterGame2D.UI
{
    public class GuiPlayerSelect : GUIBitmap, IGUIScreen
    {
        public GuiPlayerSelect()
        {
            this.Name = GuiConstants.GUI_MAIN_MENU_SCREEN_OBJECT_NAME_LABEL;

            GUIBitmapStyle guiBitmapStyle = new GUIBitmapStyle();
            this.Style = guiBitmapStyle;
            this.Bitmap = GuiConstants.GUI_MAIN_MENU_BITMAP_RESOURCE_REF;


            GUIText label = new GUIText();
            GUITextStyle labelStyle = new GUITextStyle();

            labelStyle.FontType = GuiConstants.GUI_SPRITE_FONT_BATTLESTAR_72_RESOURCE_REF;
            labelStyle.TextColor[CustomColor.DefaultColor] = GuiConstants.GUI_ELECTRIC_BLUE;
            labelStyle.SizeToText = true;

            label.Style = labelStyle;
            label.Position = new Vector2(125, 200);
            label.Text = string.Format("Press Start");
            label.Name = string.Format("GuiMainMenuLabel");
            label.Visible = true;
            label.Folder = this;

            SetupInputMap();

            this.OnGUIWake = new OnWakeDelegate(OnMainMenuScreenWake);
        }

        public void OnMainMenuScreenWake(GUIControl old)
        {
            Game._myGame.doWait();
        }

        private void SetupInputMap()
        {
            if (GuiConstants.XBOX360_BUILD)
            {
                // Start is bound on device numbers 0 to 3, so a press from any of them can pick
                // the player's device.
                for (int i = 0; i < 4; i++)
                {
                    // Select is passed as the break delegate, so it runs when the button is
                    // released.
                    InputMap.BindCommand(i, (int)MenuControlScheme.Start, null, new InputMap.BreakDelegate(Select));
                }
            }

            if (GuiConstants.KEYBOARD_BUILD)
            {
                int index = InputManager.Instance.FindDevice(GameConstants.PLAYER_KEYBOARD_REF);
                InputMap.BindCommand(index, (int)Keys.Enter, null, new InputMap.BreakDelegate(Select));
            }
        }

        /// <summary>
        /// Events that do not come from a gamepad are refused unless this is a keyboard build. The
        /// &amp;&amp; short-circuit keeps base from seeing those events at all.
        /// </summary>
        public override bool OnInputEvent(ref  TorqueInputDevice.InputEventData data)
        {
            // Only listen to the game pad
            return (data.DeviceTypeId == TorqueInputDevice.GamePadId || GuiConstants.KEYBOARD_BUILD) && base.OnInputEvent(ref data);
        }

        private void Select()
        {
            // InputMap.DeviceNumber is the device whose press triggered Select. GuiHighScoreScreen
            // later uses this index to find that controller.
            Game.playerControllerIndex = InputMap.DeviceNumber;

            // Device numbers 0 to 3 map onto PlayerIndex.One through Four; for any other device
            // number, Game.playerIndex keeps its previous value.
            if (Game.playerControllerIndex == 0)
                Game.playerIndex = Microsoft.Xna.Framework.PlayerIndex.One;
            if (Game.playerControllerIndex == 1)
                Game.playerIndex = Microsoft.Xna.Framework.PlayerIndex.Two;
            if (Game.playerControllerIndex == 2)
                Game.playerIndex = Microsoft.Xna.Framework.PlayerIndex.Three;
            if (Game.playerControllerIndex == 3)
                Game.playerIndex = Microsoft.Xna.Framework.PlayerIndex.Four;

            // Let all players start in on any controller
            Game._myGame.doInitOnStartUp();
        }


        

    }
}
