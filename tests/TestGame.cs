using System;
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

// The game keeps static state (Game.GameState, the screens): its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StarterGame2D.Tests
{
    /// <summary>Starts the real Game on the stand-in engine and steps it by hand, tick by tick.</summary>
    static class TestGame
    {
        /// <summary>A new Game, started: in trial unless told, with no gamer signed in, showing its first splash.</summary>
        public static Game Start(bool isTrial = true)
        {
            Guide.SimulateTrialMode = isTrial;
            foreach (PlayerIndex index in Enum.GetValues(typeof(PlayerIndex)))
            {
                Gamer.SignedInGamers.SignIn(index, null);
            }
            Game.highscoreBoardEnabled = false;
            Game.GameState.doUnregister();
            Game.GameState = new GameStateComponent();
            Game._myGame = new Game();
            Game._myGame.RunOneFrame();
            return Game._myGame;
        }

        /// <summary>A new Game at the main menu, with the player (and the gamer, if any) on that pad.</summary>
        public static Game StartAtMainMenu(PlayerIndex pad, bool isTrial = true, SignedInGamer gamer = null)
        {
            Game game = Start(isTrial);
            Gamer.SignedInGamers.SignIn(pad, gamer);
            Step(18.5f);
            Press(pad, Buttons.Start);
            return game;
        }

        public static void Step(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Game._myGame.TickSeconds - 0.001);
            for (int i = 0; i < frames; i++) Game._myGame.RunOneFrame();
        }

        /// <summary>Steps the level manager's 3-second wave steps: each takes 91 ticks of 1/30 s.</summary>
        public static void StepWaves(int count)
        {
            for (int i = 0; i < count * 91; i++) Game._myGame.RunOneFrame();
        }

        /// <summary>Presses and lets go of a button on a pad, a tick each.</summary>
        public static void Press(PlayerIndex pad, Buttons button)
        {
            GamePad.Press(pad, button);
            Game._myGame.RunOneFrame();
            GamePad.Release(pad, button);
            Game._myGame.RunOneFrame();
        }

        public static GUIControl Screen { get { return GUICanvas.Instance.ContentControl; } }

        public static string FocusedButtonText
        {
            get
            {
                GUIButton button = GUICanvas.Instance.FocusedControl as GUIButton;
                return button == null ? null : button.ButtonText;
            }
        }
    }
}
