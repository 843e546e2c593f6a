// Stand-in for the Torque X platform input devices (GarageGames.Torque.Platform): the Xbox 360
// pad, read from the XNA stand-in pads, and the keyboard, pressed by the console driver.
using System;
using System.Collections.Generic;
using GarageGames.Torque.Sim;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace GarageGames.Torque.Platform
{
    public class XGamePadDevice : TorqueInputDevice
    {
        /// <summary>The pad's object codes: one bit per button, then the stick axes.</summary>
        public enum GamePadObjects
        {
            DPadUp = 1, DPadDown = 2, DPadLeft = 4, DPadRight = 8, Start = 16, Back = 32,
            A = 1024, B = 2048, X = 4096, Y = 8192,
            LeftThumbX = 16384, LeftThumbY = 32768, RightThumbX = 1048576, RightThumbY = 2097152
        }

        private static readonly Buttons[] buttons =
            { Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight, Buttons.Start, Buttons.Back, Buttons.A, Buttons.B, Buttons.X, Buttons.Y };
        private static readonly GamePadObjects[] objects =
            { GamePadObjects.DPadUp, GamePadObjects.DPadDown, GamePadObjects.DPadLeft, GamePadObjects.DPadRight, GamePadObjects.Start, GamePadObjects.Back, GamePadObjects.A, GamePadObjects.B, GamePadObjects.X, GamePadObjects.Y };

        private readonly PlayerIndex playerIndex;

        public XGamePadDevice(PlayerIndex playerIndex) : base("gamepad" + (int)playerIndex, GamePadId)
        {
            this.playerIndex = playerIndex;
        }

        protected override IEnumerable<KeyValuePair<int, float>> ReadObjects()
        {
            GamePadState state = GamePad.GetState(playerIndex);
            for (int i = 0; i < buttons.Length; i++)
            {
                yield return new KeyValuePair<int, float>((int)objects[i], state.IsButtonDown(buttons[i]) ? 1 : 0);
            }
            yield return new KeyValuePair<int, float>((int)GamePadObjects.LeftThumbX, state.LeftStick.X);
            yield return new KeyValuePair<int, float>((int)GamePadObjects.LeftThumbY, state.LeftStick.Y);
            yield return new KeyValuePair<int, float>((int)GamePadObjects.RightThumbX, state.RightStick.X);
            yield return new KeyValuePair<int, float>((int)GamePadObjects.RightThumbY, state.RightStick.Y);
        }

        protected override bool IsAnalog(int objectId) { return objectId >= (int)GamePadObjects.LeftThumbX; }
    }

    /// <summary>The keyboard: its object codes are the XNA key codes.</summary>
    public class XKeyboardDevice : TorqueInputDevice
    {
        private static readonly HashSet<Keys> pressed = new HashSet<Keys>();

        public XKeyboardDevice() : base("keyboard", KeyboardId) { }

        /// <summary>
        /// Torque X's keyboard device has no Press or Release and reads the real keyboard, while
        /// this stub reads no keyboard at all. Here a key counts as held only between these two
        /// calls. The set is static, so every keyboard device shares it, and it is still there
        /// after InputManager.Reset.
        /// </summary>
        public static void Press(Keys key) { pressed.Add(key); }

        public static void Release(Keys key) { pressed.Remove(key); }

        protected override IEnumerable<KeyValuePair<int, float>> ReadObjects()
        {
            foreach (Keys key in Enum.GetValues(typeof(Keys)))
            {
                yield return new KeyValuePair<int, float>((int)key, pressed.Contains(key) ? 1 : 0);
            }
        }
    }
}
