using GarageGames.Torque.GUI;
using GarageGames.Torque.Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarterGame2D.UI
{
    /// <summary>
    /// Screen class for the main menu; its public methods are looked up by name from the GUI
    /// definition, so a rename breaks that binding without a compile error.
    /// </summary>
    class GuiMainMenu : GUIBitmap, IGUIScreen
    {
        // do not remove underused methods, is used by torqueX engine
        public void OnMainMenuWake(GUIControl mainGuiControl) {}

        // do not remove underused methods, is used by torqueX engine
        public void startNewGame()
        {
            // Starting the game is delegated to the Game singleton; this screen keeps no state of
            // its own.
            Game.Instance.StartGame();
        }

        // do not remove underused methods, is used by torqueX engine
        public void exitGame()
        {
            Game.Instance.exitGame();
        }
    }
}
