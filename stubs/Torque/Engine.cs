// Stand-in for the Torque X game and engine component (GarageGames.Torque.XNA). Torque X is a host
// engine and is not rebuilt: the game runs in a fixed-tick loop on the console. Each tick reads the
// devices (the console's keys drive gamepad 0 and the keyboard), runs the canvas, ticks the process
// list and the scene on game time (real time times GameTimeScale; 0 freezes) and prints the screen.
using System;
using System.Collections.Concurrent;
using System.Threading;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Platform;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace GarageGames.Torque.XNA
{
    public class TorqueEngineComponent
    {
        // One audio device for the process, as the console has: the game's banks outlive a game.
        private static readonly AudioEngine audioEngine = new AudioEngine();
        private readonly TorqueGame game;

        internal TorqueEngineComponent(TorqueGame game)
        {
            this.game = game;
            GameTimeScale = 1.0f;
        }

        public static TorqueEngineComponent Instance { get; internal set; }

        public float GameTimeScale { get; set; }
        public AudioEngine SFXDevice { get { return audioEngine; } }

        public void Exit() { game.Exit(); }
    }

    /// <summary>
    /// Loads scenes made in the engine's editor. The game's scene is not in the source, so nothing
    /// is loaded: the art it would hold comes back blank when looked up by name, and its plain scene
    /// objects (path nodes, templates) are not found.
    /// </summary>
    public class SceneLoader
    {
        public void Load(string sceneFile)
        {
            Console.WriteLine("(scene " + sceneFile + " is not in the source: its art comes back blank)");
        }

        /// <summary>Takes the scene's objects out of the game.</summary>
        public void UnloadLastScene()
        {
            foreach (T2DSceneObject obj in TorqueObjectDatabase.Instance.FindObjects<T2DSceneObject>())
            {
                TorqueObjectDatabase.Instance.Unregister(obj);
            }
        }
    }

    public class TorqueGame : Game
    {
        private readonly ConcurrentQueue<ConsoleKeyInfo> consoleKeys = new ConcurrentQueue<ConsoleKeyInfo>();
        private Buttons consoleButton;
        private Keys? consoleKey;

        public TorqueEngineComponent Engine { get; private set; }
        public SceneLoader SceneLoader { get; private set; }

        /// <summary>Starts a new engine: an empty object database, process list, input and GUI.</summary>
        protected override void BeginRun()
        {
            TorqueObjectDatabase.Reset();
            TorqueEventManager.Reset();
            ProcessList.Reset();
            InputManager.Reset();
            PlayerManager.Reset();
            GUICanvas.Reset();
            GamePad.ReleaseAll();
            Engine = new TorqueEngineComponent(this);
            TorqueEngineComponent.Instance = Engine;
            SceneLoader = new SceneLoader();
        }

        protected override void Tick(float dt)
        {
            InputManager.Instance.ProcessInputs();
            GUICanvas.Instance.Update(dt);
            float gameDt = dt * Engine.GameTimeScale;
            if (gameDt > 0)
            {
                ProcessList.Instance.Tick(gameDt);
                T2DSceneGraph.Instance.UpdateScene(gameDt);
            }
            TorqueObjectDatabase.Instance.DeleteMarkedObjects();
            GUICanvas.Instance.Render();
        }

        /// <summary>Runs the game in real time on the console until it exits.</summary>
        public new void Run()
        {
            Thread reader = new Thread(ReadConsoleKeys) { IsBackground = true };
            reader.Start();
            try
            {
                base.Run();
            }
            catch (NullReferenceException e)
            {
                Console.WriteLine();
                Console.WriteLine("The game stopped: " + e.Message);
                Console.WriteLine("It needs objects from the scene levelData.txscene, which is not in the source.");
                Console.WriteLine(e.StackTrace);
            }
        }

        protected override void OnFrameWait()
        {
            Thread.Sleep((int)(TickSeconds * 1000));
            // A console key is held for one tick, and let go for a tick before the next key.
            if (consoleButton != 0 || consoleKey.HasValue)
            {
                if (consoleButton != 0) GamePad.Release(PlayerIndex.One, consoleButton);
                if (consoleKey.HasValue) XKeyboardDevice.Release(consoleKey.Value);
                consoleButton = 0;
                consoleKey = null;
                return;
            }
            ConsoleKeyInfo key;
            if (!consoleKeys.TryDequeue(out key)) return;
            MapConsoleKey(key, out consoleButton, out consoleKey);
            if (consoleButton != 0) GamePad.Press(PlayerIndex.One, consoleButton);
            if (consoleKey.HasValue) XKeyboardDevice.Press(consoleKey.Value);
        }

        private void ReadConsoleKeys()
        {
            while (true)
            {
                if (!Console.IsInputRedirected)
                {
                    consoleKeys.Enqueue(Console.ReadKey(true));
                    continue;
                }
                int c = Console.In.Read();
                if (c < 0) return;
                if (c == '\r') continue;
                consoleKeys.Enqueue(new ConsoleKeyInfo((char)c, c == '\n' ? ConsoleKey.Enter : 0, false, false, false));
            }
        }

        /// <summary>The keys of the README: the pad's buttons on gamepad 0, and the keyboard's keys.</summary>
        private static void MapConsoleKey(ConsoleKeyInfo info, out Buttons button, out Keys? key)
        {
            button = 0;
            key = null;
            switch (info.Key)
            {
                case ConsoleKey.Enter: button = Buttons.Start; key = Keys.Enter; return;
                case ConsoleKey.Escape:
                case ConsoleKey.Backspace: button = Buttons.Back; key = Keys.Escape; return;
                case ConsoleKey.UpArrow: button = Buttons.DPadUp; key = Keys.Up; return;
                case ConsoleKey.DownArrow: button = Buttons.DPadDown; key = Keys.Down; return;
                case ConsoleKey.LeftArrow: button = Buttons.DPadLeft; key = Keys.Left; return;
                case ConsoleKey.RightArrow: button = Buttons.DPadRight; key = Keys.Right; return;
            }
            switch (char.ToLowerInvariant(info.KeyChar))
            {
                case '\n': button = Buttons.Start; key = Keys.Enter; return;
                case '\b':
                case (char)27:
                case (char)127: button = Buttons.Back; key = Keys.Escape; return;
                case 'a': button = Buttons.A; key = Keys.A; return;
                case 'b': button = Buttons.B; key = Keys.B; return;
                case 'x': button = Buttons.X; key = Keys.X; return;
                case 'y': button = Buttons.Y; key = Keys.Y; return;
                case 'i': button = Buttons.DPadUp; key = Keys.Up; return;
                case 'k': button = Buttons.DPadDown; key = Keys.Down; return;
                case 'j': button = Buttons.DPadLeft; key = Keys.Left; return;
                case 'l': button = Buttons.DPadRight; key = Keys.Right; return;
                case 'w': key = Keys.W; return;
                case 's': key = Keys.S; return;
                case 'd': key = Keys.D; return;
                case 'q': key = Keys.Q; return;
                case 'z': key = Keys.Z; return;
                case ' ': key = Keys.Space; return;
            }
        }
    }
}
