using GarageGames.Torque.Platform;

namespace StarterGame2D.UI
{
    /// <summary>
    /// Names for the pad object codes that the screens bind in their input maps. The pad codes are
    /// the engine's game pad object codes (A = 1024, Start = 16, Back = 32, ...).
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
}
