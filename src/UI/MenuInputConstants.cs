using GarageGames.Torque.Platform;
using Microsoft.Xna.Framework.Input;

namespace StarterGame2D.UI
{
    /// <summary>
    /// Names for the pad and keyboard object codes that the screens bind in their input maps. The
    /// pad codes are the engine's game pad object codes (A = 1024, Start = 16, Back = 32, ...), the
    /// keyboard codes are the XNA key codes.
    /// </summary>
    enum MenuControlScheme
    {
        Start = XGamePadDevice.GamePadObjects.Start,
        Back = XGamePadDevice.GamePadObjects.Back,
        // The pad's menu button is its Start button.
        Menu = XGamePadDevice.GamePadObjects.Start,
        Select = XGamePadDevice.GamePadObjects.A
    }

    static class InputState
    {
        public enum Action
        {
            MenuUp = XGamePadDevice.GamePadObjects.DPadUp,
            MenuDown = XGamePadDevice.GamePadObjects.DPadDown,
            MenuConfirm = XGamePadDevice.GamePadObjects.A
        }
    }

    enum ControllerButtons
    {
        BUTTONA = XGamePadDevice.GamePadObjects.A,
        BUTTONB = XGamePadDevice.GamePadObjects.B,
        STARTBUTTON = XGamePadDevice.GamePadObjects.Start
    }

    static class XBoxButtons
    {
        public const int A = (int)XGamePadDevice.GamePadObjects.A;
        public const int Start = (int)XGamePadDevice.GamePadObjects.Start;
        public const int Back = (int)XGamePadDevice.GamePadObjects.Back;
    }

    static class GamePadButtons
    {
        public const int A = (int)XGamePadDevice.GamePadObjects.A;
        public const int Y = (int)XGamePadDevice.GamePadObjects.Y;
        public const int Start = (int)XGamePadDevice.GamePadObjects.Start;
    }

    static class KeyboardKeys
    {
        public const int A = (int)Keys.A;
        public const int B = (int)Keys.B;
        public const int Enter = (int)Keys.Enter;
        public const int Escape = (int)Keys.Escape;
    }
}
