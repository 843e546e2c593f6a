// Stand-in for the Torque X engine core (GarageGames.Torque.Core): the object database, objects,
// folders, components, object types and the event manager, written from the game's calls. Torque X
// is a host engine and is not rebuilt; this runs the game's own code without a renderer.
using System;
using System.Collections.Generic;
using GarageGames.Torque.Sim;

namespace GarageGames.Torque.Core
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TorqueXmlSchemaTypeAttribute : Attribute
    {
        public string DefaultValue { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TorqueXmlSchemaDependencyAttribute : Attribute
    {
        public Type Type { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class TorqueCloneIgnoreAttribute : Attribute { }

    /// <summary>Ticked by the process list: ProcessTick once per tick with the game time passed.</summary>
    public interface ITickObject
    {
        void ProcessTick(Move move, float dt);
        void InterpolateTick(float k);
    }

    public class TorqueObjectType
    {
        internal TorqueObjectType(string name) { Name = name; }

        public string Name { get; private set; }
    }

    public class TorqueObject
    {
        private bool markForDelete;
        private TorqueFolder folder;

        public TorqueObject() { Components = new TorqueComponentContainer(this); }

        public string Name { get; set; }
        public TorqueComponentContainer Components { get; private set; }

        /// <summary>A number the database gives the object when it registers.</summary>
        public uint ObjectId { get; internal set; }
        public bool IsRegistered { get; internal set; }

        /// <summary>A registered template is found by name but is not part of the running game.</summary>
        public bool IsTemplate { get; set; }

        /// <summary>A registered object marked for delete is unregistered at the end of the tick.</summary>
        public bool MarkForDelete
        {
            get { return markForDelete; }
            set
            {
                markForDelete = value;
                if (value && IsRegistered) TorqueObjectDatabase.Instance.QueueDelete(this);
            }
        }

        public TorqueFolder Folder
        {
            get { return folder; }
            set
            {
                if (folder != null) folder.Children.Remove(this);
                folder = value;
                if (folder != null) folder.Children.Add(this);
            }
        }

        public virtual TorqueObject Clone()
        {
            TorqueObject clone = (TorqueObject)Activator.CreateInstance(GetType());
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// Copies a clone of each component. The name is not copied, and the copy is not a
        /// template: cloning a template makes a live object.
        /// </summary>
        public virtual void CopyTo(TorqueObject obj)
        {
            foreach (TorqueComponent component in Components.All)
            {
                TorqueComponent copy = (TorqueComponent)Activator.CreateInstance(component.GetType());
                component.CopyTo(copy);
                obj.Components.AddComponent(copy);
            }
        }

        internal virtual void OnRegister()
        {
            foreach (TorqueComponent component in Components.All.ToArray())
            {
                component.Register(this);
            }
        }

        internal virtual void OnUnregister()
        {
            foreach (TorqueComponent component in Components.All.ToArray())
            {
                component.Unregister();
            }
            ProcessList.Instance.RemoveTickCallbacks(this);
        }
    }

    /// <summary>An object that holds other objects, such as a GUI screen holding its controls.</summary>
    public class TorqueFolder : TorqueObject
    {
        private readonly List<TorqueObject> children = new List<TorqueObject>();

        public List<TorqueObject> Children { get { return children; } }
    }

    public class TorqueComponent
    {
        public TorqueObject Owner { get; private set; }

        internal void Register(TorqueObject owner)
        {
            if (_OnRegister(owner)) _RegisterInterfaces(owner);
        }

        internal void Unregister() { _OnUnregister(); }

        internal void SetOwner(TorqueObject owner) { Owner = owner; }

        protected virtual bool _OnRegister(TorqueObject owner)
        {
            Owner = owner;
            return true;
        }

        protected virtual void _OnUnregister() { }

        protected virtual void _RegisterInterfaces(TorqueObject owner) { }

        public virtual void CopyTo(TorqueComponent obj) { }
    }

    public class TorqueComponentContainer
    {
        private readonly TorqueObject owner;
        private readonly List<TorqueComponent> components = new List<TorqueComponent>();

        internal TorqueComponentContainer(TorqueObject owner) { this.owner = owner; }

        internal List<TorqueComponent> All { get { return components; } }

        public T FindComponent<T>() where T : class
        {
            foreach (TorqueComponent component in components)
            {
                T found = component as T;
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Adds a component; it is registered with its owner when the owner registers.</summary>
        public void AddComponent(TorqueComponent component)
        {
            component.SetOwner(owner);
            components.Add(component);
            if (owner.IsRegistered && !owner.IsTemplate) component.Register(owner);
        }
    }

    public class TorqueObjectDatabase
    {
        private static TorqueObjectDatabase instance = new TorqueObjectDatabase();

        private readonly List<TorqueObject> objects = new List<TorqueObject>();
        private uint lastObjectId;
        private readonly List<TorqueObject> toDelete = new List<TorqueObject>();
        private readonly Dictionary<string, TorqueObjectType> objectTypes = new Dictionary<string, TorqueObjectType>();

        public static TorqueObjectDatabase Instance { get { return instance; } }

        /// <summary>The registered objects, oldest first.</summary>
        internal List<TorqueObject> Objects { get { return objects; } }

        /// <summary>Drops every object and type: a new, empty database.</summary>
        public static void Reset() { instance = new TorqueObjectDatabase(); }

        public bool Register(TorqueObject obj)
        {
            if (obj.IsRegistered) return false;
            obj.IsRegistered = true;
            obj.ObjectId = ++lastObjectId;
            objects.Add(obj);
            if (!obj.IsTemplate) obj.OnRegister();
            if (obj.MarkForDelete) QueueDelete(obj);
            return true;
        }

        public void Unregister(TorqueObject obj)
        {
            if (!obj.IsRegistered) return;
            if (!obj.IsTemplate) obj.OnUnregister();
            objects.Remove(obj);
            obj.IsRegistered = false;
        }

        internal void QueueDelete(TorqueObject obj)
        {
            if (!toDelete.Contains(obj)) toDelete.Add(obj);
        }

        /// <summary>Unregisters the objects marked for delete; the engine calls it after each tick.</summary>
        public void DeleteMarkedObjects()
        {
            while (toDelete.Count > 0)
            {
                TorqueObject obj = toDelete[0];
                toDelete.RemoveAt(0);
                Unregister(obj);
            }
        }

        /// <summary>The last registered object of that name, or null.</summary>
        public TorqueObject FindObject(string name)
        {
            for (int i = objects.Count - 1; i >= 0; i--)
            {
                if (objects[i].Name == name) return objects[i];
            }
            return null;
        }

        /// <summary>
        /// The last registered T of that name, or null when a plain T2DSceneObject (a path node, a
        /// template, the level manager: level data) is not there. The scene that would hold the
        /// visual objects is not in the source, so a missing sprite, scroller, effect or camera gets
        /// a blank T of that name, registered as a template.
        /// </summary>
        public T FindObject<T>(string name) where T : TorqueObject, new()
        {
            for (int i = objects.Count - 1; i >= 0; i--)
            {
                T found = objects[i] as T;
                if (found != null && found.Name == name) return found;
            }
            if (typeof(T) == typeof(GarageGames.Torque.T2D.T2DSceneObject)) return null;
            T blank = new T();
            blank.Name = name;
            blank.IsTemplate = true;
            Register(blank);
            return blank;
        }

        /// <summary>The first registered T; a blank one is registered when there is none.</summary>
        public T FindObject<T>() where T : TorqueObject, new()
        {
            foreach (TorqueObject obj in objects)
            {
                T found = obj as T;
                if (found != null) return found;
            }
            T blank = new T();
            Register(blank);
            return blank;
        }

        public List<T> FindObjects<T>() where T : TorqueObject
        {
            List<T> found = new List<T>();
            foreach (TorqueObject obj in objects)
            {
                T item = obj as T;
                if (item != null) found.Add(item);
            }
            return found;
        }

        /// <summary>The registered T that are part of the running game, templates left out.</summary>
        public List<T> FindRegisteredObjects<T>() where T : TorqueObject
        {
            return FindObjects<T>().FindAll(obj => !obj.IsTemplate);
        }

        public TorqueObjectType GetObjectType(string name)
        {
            TorqueObjectType type;
            if (!objectTypes.TryGetValue(name, out type))
            {
                type = new TorqueObjectType(name);
                objectTypes[name] = type;
            }
            return type;
        }
    }

    public class TorqueEvent<T>
    {
        public TorqueEvent(string name) { Name = name; }

        public string Name { get; private set; }
    }

    public delegate void TorqueEventDelegate<T>(string eventName, T data);

    /// <summary>
    /// Events are matched by name; a trigger calls each listener of that name at once, the newest
    /// first: the HUD, made at start-up, redraws the lives that the game state, listening from the
    /// first game on, has just taken.
    /// </summary>
    public class TorqueEventManager
    {
        private static TorqueEventManager instance = new TorqueEventManager();

        private readonly List<KeyValuePair<string, Delegate>> listeners = new List<KeyValuePair<string, Delegate>>();

        public static TorqueEventManager Instance { get { return instance; } }

        public static void Reset() { instance = new TorqueEventManager(); }

        public void MgrListenEvents<T>(TorqueEvent<T> ev, TorqueEventDelegate<T> handler, object listener)
        {
            listeners.Add(new KeyValuePair<string, Delegate>(ev.Name, handler));
        }

        public void MgrSilenceEvents<T>(TorqueEvent<T> ev, TorqueEventDelegate<T> handler, object listener)
        {
            int i = listeners.FindIndex(l => l.Key == ev.Name && l.Value.Equals(handler));
            if (i >= 0) listeners.RemoveAt(i);
        }

        public void MgrTriggerEvent<T>(TorqueEvent<T> ev, T data)
        {
            KeyValuePair<string, Delegate>[] called = listeners.ToArray();
            for (int i = called.Length - 1; i >= 0; i--)
            {
                KeyValuePair<string, Delegate> listener = called[i];
                TorqueEventDelegate<T> handler = listener.Value as TorqueEventDelegate<T>;
                if (listener.Key == ev.Name && handler != null) handler(ev.Name, data);
            }
        }
    }
}
