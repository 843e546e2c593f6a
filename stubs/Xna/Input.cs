// Stand-in for XNA input (Microsoft.Xna.Framework.Input): the four game pads and the key codes the
// game names. The pads are stand-ins: they are always connected, and what a player's hands do is
// set through Press, Release and SetThumbSticks, by the console driver or by a test.
using System;

namespace Microsoft.Xna.Framework.Input
{
    public enum Keys
    {
        Enter = 13, Escape = 27, Space = 32, Left = 37, Up = 38, Right = 39, Down = 40,
        A = 65, B = 66, D = 68, Q = 81, S = 83, W = 87, X = 88, Y = 89, Z = 90
    }

    [Flags]
    public enum Buttons
    {
        DPadUp = 1, DPadDown = 2, DPadLeft = 4, DPadRight = 8, Start = 16, Back = 32,
        A = 4096, B = 8192, X = 16384, Y = 32768
    }

    public struct GamePadState
    {
        internal GamePadState(Buttons buttons, Vector2 left, Vector2 right)
        {
            IsConnected = true;
            PressedButtons = buttons;
            LeftStick = left;
            RightStick = right;
        }

        public bool IsConnected { get; private set; }
        public Buttons PressedButtons { get; private set; }
        public Vector2 LeftStick { get; private set; }
        public Vector2 RightStick { get; private set; }

        public bool IsButtonDown(Buttons button) { return (PressedButtons & button) != 0; }
    }

    public static class GamePad
    {
        private static readonly Buttons[] buttons = new Buttons[4];
        private static readonly Vector2[] leftSticks = new Vector2[4];
        private static readonly Vector2[] rightSticks = new Vector2[4];

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            int i = (int)playerIndex;
            return new GamePadState(buttons[i], leftSticks[i], rightSticks[i]);
        }

        public static void Press(PlayerIndex playerIndex, Buttons button) { buttons[(int)playerIndex] |= button; }

        public static void Release(PlayerIndex playerIndex, Buttons button) { buttons[(int)playerIndex] &= ~button; }

        /// <summary>Stick values run from -1 to 1 on each axis, Y up.</summary>
        public static void SetThumbSticks(PlayerIndex playerIndex, Vector2 left, Vector2 right)
        {
            leftSticks[(int)playerIndex] = left;
            rightSticks[(int)playerIndex] = right;
        }

        /// <summary>Lets go of every button and stick on every pad.</summary>
        public static void ReleaseAll()
        {
            for (int i = 0; i < 4; i++)
            {
                buttons[i] = 0;
                leftSticks[i] = Vector2.Zero;
                rightSticks[i] = Vector2.Zero;
            }
        }
    }
}
