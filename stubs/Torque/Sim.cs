// Stand-in for the Torque X simulation layer (GarageGames.Torque.Sim): the process list that ticks
// ITickObjects, input devices and input maps, and the player manager whose input map builds each
// player's Move. Written from the game's calls; Torque X is a host engine and is not rebuilt.
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Platform;
using Microsoft.Xna.Framework;

namespace GarageGames.Torque.Sim
{
    public class ProcessList
    {
        private class TickEntry
        {
            public TorqueObject Owner;
            public ITickObject TickObject;
            public float Order;
        }

        private static ProcessList instance = new ProcessList();
        private readonly List<TickEntry> entries = new List<TickEntry>();
        private TickEntry[] ticking;

        public static ProcessList Instance { get { return instance; } }

        public static void Reset() { instance = new ProcessList(); }

        public void AddTickCallback(TorqueObject owner, ITickObject tickObject, float order)
        {
            TickEntry entry = new TickEntry { Owner = owner, TickObject = tickObject, Order = order };
            int i = entries.FindLastIndex(e => e.Order <= order);
            entries.Insert(i + 1, entry);
            ticking = null;
        }

        public void AddTickCallback(ITickObject tickObject) { AddTickCallback(null, tickObject, 0); }

        internal void RemoveTickCallbacks(TorqueObject owner)
        {
            if (entries.RemoveAll(e => e.Owner == owner) > 0) ticking = null;
        }

        /// <summary>Ticks each object once with dt seconds of game time; a player's object gets its Move.</summary>
        public void Tick(float dt)
        {
            // Torque X's process list runs fixed-length ticks on its own clock and also calls
            // InterpolateTick and UpdateAnimation. This stub ticks only when Tick is called,
            // passes on whatever dt the caller gives, and calls ProcessTick alone.
            if (ticking == null) ticking = entries.ToArray();
            foreach (TickEntry entry in ticking)
            {
                if (entry.Owner != null && !entry.Owner.IsRegistered) continue;
                entry.TickObject.ProcessTick(PlayerManager.Instance.GetMove(entry.Owner), dt);
            }
        }
    }

    /// <summary>A player's input for one tick: Sticks[0] is the left stick, Sticks[1] the right.</summary>
    public class Move
    {
        public Move() { Sticks = new Vector2[2]; }

        public Vector2[] Sticks { get; private set; }
    }

    public enum MoveMapTypes
    {
        StickAnalogHorizontal, StickAnalogVertical,
        StickDigitalLeft, StickDigitalRight, StickDigitalUp, StickDigitalDown
    }

    public class TorqueInputDevice
    {
        public const int GamePadId = 1;
        public const int KeyboardId = 2;

        public enum Action { Make, Break, Move }

        public struct InputEventData
        {
            public int DeviceNumber;
            public int DeviceTypeId;
            public int ObjectId;
            public float Value;
            public Action EventAction;
        }

        private readonly Dictionary<int, float> values = new Dictionary<int, float>();

        public TorqueInputDevice(string name, int deviceTypeId)
        {
            Name = name;
            DeviceTypeId = deviceTypeId;
        }

        public string Name { get; private set; }
        public int DeviceTypeId { get; private set; }

        /// <summary>The current value of one of the device's objects (1 for a held button).</summary>
        public float GetValue(int objectId)
        {
            float value;
            return values.TryGetValue(objectId, out value) ? value : 0;
        }

        /// <summary>Reads the device and adds an event for each object whose value changed.</summary>
        internal void Poll(int deviceNumber, List<InputEventData> events)
        {
            foreach (KeyValuePair<int, float> current in ReadObjects())
            {
                float old = GetValue(current.Key);
                if (old == current.Value) continue;
                values[current.Key] = current.Value;
                InputEventData data = new InputEventData
                {
                    DeviceNumber = deviceNumber,
                    DeviceTypeId = DeviceTypeId,
                    ObjectId = current.Key,
                    Value = current.Value,
                    EventAction = IsAnalog(current.Key) ? Action.Move : (current.Value != 0 ? Action.Make : Action.Break)
                };
                events.Add(data);
            }
        }

        protected virtual IEnumerable<KeyValuePair<int, float>> ReadObjects() { yield break; }

        protected virtual bool IsAnalog(int objectId) { return false; }
    }

    public class InputManager
    {
        private static InputManager instance = new InputManager();
        private readonly List<TorqueInputDevice> devices = new List<TorqueInputDevice>();

        private InputManager()
        {
            for (int i = 0; i < 4; i++) devices.Add(new XGamePadDevice((PlayerIndex)i));
            devices.Add(new XKeyboardDevice());
        }

        public static InputManager Instance { get { return instance; } }

        public static void Reset() { instance = new InputManager(); }

        public TorqueInputDevice GetDevice(int index) { return devices[index]; }

        /// <summary>The device number of "gamepad0" to "gamepad3" or "keyboard", or -1.</summary>
        public int FindDevice(string name)
        {
            return devices.FindIndex(d => d.Name == name);
        }

        /// <summary>The stand-in pads have no motors to run.</summary>
        public void SetVibration(int player, float leftMotor, float rightMotor) { }

        /// <summary>
        /// Reads every device. Each event goes to the GUI canvas's content control first; what the
        /// GUI leaves goes to the players' input maps.
        /// </summary>
        public void ProcessInputs()
        {
            List<TorqueInputDevice.InputEventData> events = new List<TorqueInputDevice.InputEventData>();
            for (int i = 0; i < devices.Count; i++) devices[i].Poll(i, events);
            foreach (TorqueInputDevice.InputEventData ev in events)
            {
                TorqueInputDevice.InputEventData data = ev;
                if (!GUICanvas.Instance.ProcessInput(ref data)) PlayerManager.Instance.ProcessInput(ref data);
            }
        }
    }

    /// <summary>
    /// Bindings from a device's objects to commands (make and break), actions (the value) and the
    /// sticks of a Move. A break or release reaches only the map that took its make.
    /// </summary>
    public class InputMap
    {
        public delegate void MakeDelegate();
        public delegate void BreakDelegate();
        public delegate void ActionDelegate(float value);

        private class Binding
        {
            public int Device;
            public int ObjectId;
            public MakeDelegate Make;
            public BreakDelegate Break;
            public ActionDelegate Action;
            public MoveMapTypes MoveType;
            public int StickIndex;
            public bool IsMove;
        }

        private readonly List<Binding> bindings = new List<Binding>();
        private readonly HashSet<long> held = new HashSet<long>();

        /// <summary>The device number of the event being processed.</summary>
        public int DeviceNumber { get; private set; }

        public void BindCommand(int deviceNumber, int objectId, MakeDelegate makeDelegate, BreakDelegate breakDelegate)
        {
            Bind(new Binding { Device = deviceNumber, ObjectId = objectId, Make = makeDelegate, Break = breakDelegate });
        }

        public void BindAction(int deviceNumber, int objectId, ActionDelegate actionDelegate)
        {
            Bind(new Binding { Device = deviceNumber, ObjectId = objectId, Action = actionDelegate });
        }

        public void BindMove(int deviceNumber, int objectId, MoveMapTypes moveType, int stickIndex)
        {
            Bind(new Binding { Device = deviceNumber, ObjectId = objectId, MoveType = moveType, StickIndex = stickIndex, IsMove = true });
        }

        /// <summary>A new binding of a device's object replaces the one it had.</summary>
        private void Bind(Binding binding)
        {
            bindings.RemoveAll(b => b.Device == binding.Device && b.ObjectId == binding.ObjectId && b.IsMove == binding.IsMove);
            bindings.Add(binding);
        }

        public bool ProcessInput(ref TorqueInputDevice.InputEventData data)
        {
            // Analog events stop here, so an action bound to a stick axis never runs in this stub,
            // whereas Torque X passes the axis value to an action. Stick values reach a player
            // only through BindMove and BuildMove.
            if (data.EventAction == TorqueInputDevice.Action.Move) return false;
            long key = ((long)data.DeviceNumber << 32) | (uint)data.ObjectId;
            bool isMake = data.EventAction == TorqueInputDevice.Action.Make;
            if (!isMake && !held.Remove(key)) return false;
            DeviceNumber = data.DeviceNumber;
            bool handled = false;
            foreach (Binding binding in bindings.ToArray())
            {
                if (binding.IsMove || binding.Device != data.DeviceNumber || binding.ObjectId != data.ObjectId) continue;
                handled = true;
                if (isMake) held.Add(key);
                if (binding.Action != null) binding.Action(data.Value);
                else if (isMake && binding.Make != null) binding.Make();
                else if (!isMake && binding.Break != null) binding.Break();
            }
            return handled;
        }

        internal Move BuildMove()
        {
            Move move = new Move();
            foreach (Binding binding in bindings)
            {
                if (!binding.IsMove || binding.Device < 0) continue;
                float value = InputManager.Instance.GetDevice(binding.Device).GetValue(binding.ObjectId);
                Vector2 stick = move.Sticks[binding.StickIndex];
                switch (binding.MoveType)
                {
                    case MoveMapTypes.StickAnalogHorizontal: stick.X += value; break;
                    case MoveMapTypes.StickAnalogVertical: stick.Y += value; break;
                    case MoveMapTypes.StickDigitalRight: stick.X += value; break;
                    case MoveMapTypes.StickDigitalLeft: stick.X -= value; break;
                    case MoveMapTypes.StickDigitalUp: stick.Y += value; break;
                    case MoveMapTypes.StickDigitalDown: stick.Y -= value; break;
                }
                move.Sticks[binding.StickIndex] = stick;
            }
            return move;
        }
    }

    public class PlayerManager
    {
        public class PlayerInfo
        {
            public PlayerInfo() { InputMap = new InputMap(); }

            public TorqueObject ControlObject { get; set; }
            public InputMap InputMap { get; private set; }
        }

        private static PlayerManager instance = new PlayerManager();
        private readonly PlayerInfo[] players = { new PlayerInfo(), new PlayerInfo(), new PlayerInfo(), new PlayerInfo() };

        public static PlayerManager Instance { get { return instance; } }

        public static void Reset() { instance = new PlayerManager(); }

        public PlayerInfo GetPlayer(int index) { return players[index]; }

        internal bool ProcessInput(ref TorqueInputDevice.InputEventData data)
        {
            foreach (PlayerInfo player in players)
            {
                if (player.InputMap.ProcessInput(ref data)) return true;
            }
            return false;
        }

        /// <summary>The Move of the player controlling that object, or null.</summary>
        internal Move GetMove(TorqueObject obj)
        {
            foreach (PlayerInfo player in players)
            {
                if (obj != null && player.ControlObject == obj) return player.InputMap.BuildMove();
            }
            return null;
        }
    }
}
