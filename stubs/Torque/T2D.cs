// Stand-in for the Torque X 2D scene (GarageGames.Torque.T2D), written from the game's calls:
// scene objects whose velocity moves them each tick, mounts, sprites with animation frames, spawn
// objects that spawn clones of their template, particle effects, the camera and the scene graph.
// There is no renderer and no collision detection: a test calls the collision delegates itself.
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.Materials;
using GarageGames.Torque.SceneGraph;
using Microsoft.Xna.Framework;

namespace GarageGames.Torque.T2D
{
    public delegate void OnFrameChangeDelegate(int frameIndex, T2DSceneObject animatedObject);

    public delegate void T2DResolveCollisionDelegate(T2DSceneObject ourObject, T2DSceneObject theirObject,
        ref T2DCollisionInfo info, T2DCollisionMaterial physicsMaterial, bool handleBoth);

    public delegate void T2DOnCollisionDelegate(T2DSceneObject ourObject, T2DSceneObject theirObject,
        T2DCollisionInfo info, ref T2DResolveCollisionDelegate resolve, ref T2DCollisionMaterial physicsMaterial);

    public struct T2DCollisionInfo
    {
        public Vector2 Normal;

        /// <summary>Name of the collision polygon that was hit.</summary>
        public string CollisionPollyName;
    }

    public class T2DCollisionMaterial
    {
        public float Restitution { get; set; }
    }

    public class T2DCollisionImage
    {
        public string pCollisionImageName { get; set; }
    }

    public class T2DCollisionComponent
    {
        public T2DCollisionComponent() { Images = new List<T2DCollisionImage>(); }

        public TorqueObjectType CollidesWith { get; set; }
        public List<T2DCollisionImage> Images { get; private set; }

        public void InstallImage(T2DCollisionImage image) { Images.Add(image); }

        public void RemoveAllImages() { Images.Clear(); }
    }

    public class T2DPhysicsComponent
    {
        public Vector2 Velocity { get; set; }
        public float VelocityX { get { return Velocity.X; } set { Velocity = new Vector2(value, Velocity.Y); } }
        public float VelocityY { get { return Velocity.Y; } set { Velocity = new Vector2(Velocity.X, value); } }

        /// <summary>Degrees per second.</summary>
        public float AngularVelocity { get; set; }
    }

    public static class T2DVectorUtil
    {
        /// <summary>Degrees clockwise from up (0, -1), from 0 to 360; y grows downward.</summary>
        public static float AngleFromVector(Vector2 vector)
        {
            float angle = (float)(Math.Atan2(vector.X, -vector.Y) * 180.0 / Math.PI);
            return angle < 0 ? angle + 360 : angle;
        }

        public static Vector2 VectorFromAngle(float angle)
        {
            double radians = angle * Math.PI / 180.0;
            return new Vector2((float)Math.Sin(radians), (float)-Math.Cos(radians));
        }

        public static float AngleFromTarget(Vector2 source, Vector2 target)
        {
            return AngleFromVector(target - source);
        }

        public static Vector2 VelocityFromTarget(Vector2 source, Vector2 target, float speed)
        {
            Vector2 direction = target - source;
            direction.Normalize();
            return direction * speed;
        }
    }

    public class T2DSceneObject : TorqueObject, ISceneContainerObject
    {
        private readonly List<T2DSceneObject> mountedObjects = new List<T2DSceneObject>();
        private T2DSceneObject mountTarget;
        private string mountLinkPoint;
        private Vector2 mountOffset;
        private float mountRotation;
        private bool ownedByMount;

        public T2DSceneObject()
        {
            Visible = true;
            CollisionsEnabled = true;
            TrackMountRotation = true;
            UseMountForce = false;
            Physics = new T2DPhysicsComponent();
            Collision = new T2DCollisionComponent();
        }

        public Vector2 Position { get; set; }

        /// <summary>Degrees clockwise from up.</summary>
        public float Rotation { get; set; }
        public Vector2 Size { get; set; }
        public bool Visible { get; set; }
        public bool CollisionsEnabled { get; set; }
        public TorqueObjectType ObjectType { get; set; }
        public T2DPhysicsComponent Physics { get; private set; }
        public T2DCollisionComponent Collision { get; private set; }
        public bool TrackMountRotation { get; set; }
        public bool UseMountForce { get; set; }
        public bool FlipX { get; set; }
        public int Layer { get; set; }

        public override void CopyTo(TorqueObject obj)
        {
            base.CopyTo(obj);
            T2DSceneObject copy = (T2DSceneObject)obj;
            copy.Position = Position;
            copy.Rotation = Rotation;
            copy.Size = Size;
            copy.Visible = Visible;
            copy.CollisionsEnabled = CollisionsEnabled;
            copy.ObjectType = ObjectType;
            copy.TrackMountRotation = TrackMountRotation;
            copy.FlipX = FlipX;
            copy.Layer = Layer;
            copy.Physics.Velocity = Physics.Velocity;
            copy.Physics.AngularVelocity = Physics.AngularVelocity;
            copy.Collision.CollidesWith = Collision.CollidesWith;
            copy.Collision.Images.AddRange(Collision.Images);
            foreach (T2DSceneObject mounted in mountedObjects)
            {
                if (!mounted.ownedByMount) continue;
                T2DSceneObject mountedCopy = (T2DSceneObject)mounted.Clone();
                mountedCopy.Mount(copy, mounted.mountLinkPoint, mounted.mountOffset, mounted.mountRotation, true);
            }
        }

        /// <summary>Mounts this object on the target at the offset; an owned object is deleted with its mount.</summary>
        public void Mount(T2DSceneObject target, string linkPointName, Vector2 offset, float rotation, bool ownedByMount)
        {
            Dismount();
            mountTarget = target;
            mountLinkPoint = linkPointName;
            mountOffset = offset;
            mountRotation = rotation;
            this.ownedByMount = ownedByMount;
            target.mountedObjects.Add(this);
            UpdateMountPosition();
        }

        public void Mount(T2DSceneObject target, string linkPointName, bool ownedByMount)
        {
            Mount(target, linkPointName, Vector2.Zero, 0, ownedByMount);
        }

        public void Dismount()
        {
            if (mountTarget == null) return;
            mountTarget.mountedObjects.Remove(this);
            mountTarget = null;
            mountLinkPoint = null;
        }

        /// <summary>The object mounted on this one at that link point, or null.</summary>
        public T2DSceneObject GetMountedObject(string linkPointName)
        {
            return mountedObjects.Find(o => o.mountLinkPoint == linkPointName);
        }

        /// <summary>Adds the objects mounted on this one at link points matching the pattern ("*" is any).</summary>
        public void GetMountedObjects(string linkPointPattern, List<T2DSceneObject> list)
        {
            foreach (T2DSceneObject obj in mountedObjects)
            {
                if (linkPointPattern == "*" || linkPointPattern == obj.mountLinkPoint) list.Add(obj);
            }
        }

        public void WarpToPosition(Vector2 position, float rotation)
        {
            Position = position;
            Rotation = rotation;
        }

        internal void UpdateMountPosition()
        {
            if (mountTarget == null) return;
            T2DLinkPointComponent linkPoints = mountTarget.Components.FindComponent<T2DLinkPointComponent>();
            Position = (linkPoints != null ? linkPoints.GetLinkPointPosition(mountLinkPoint) : mountTarget.Position) + mountOffset;
            if (TrackMountRotation) Rotation = mountTarget.Rotation + mountRotation;
        }

        /// <summary>One tick of the scene: velocity moves an object that is not mounted.</summary>
        internal virtual void UpdateScene(float dt)
        {
            if (mountTarget != null) return;
            Position += Physics.Velocity * dt;
            Rotation = (Rotation + Physics.AngularVelocity * dt) % 360;
        }

        /// <summary>Objects mounted on this one join the game with it.</summary>
        internal override void OnRegister()
        {
            base.OnRegister();
            foreach (T2DSceneObject obj in mountedObjects.ToArray())
            {
                if (!obj.IsRegistered) TorqueObjectDatabase.Instance.Register(obj);
            }
        }

        internal override void OnUnregister()
        {
            base.OnUnregister();
            Dismount();
            foreach (T2DSceneObject obj in mountedObjects.ToArray())
            {
                if (obj.ownedByMount) obj.MarkForDelete = true;
                else obj.Dismount();
            }
        }
    }

    /// <summary>
    /// Named points on an object where others mount. A point's position is in the object's own
    /// space, -1 to 1 across its size, with y down.
    /// </summary>
    public class T2DLinkPointComponent : TorqueComponent
    {
        private readonly Dictionary<string, Vector2> linkPoints = new Dictionary<string, Vector2>();

        public void AddLinkPoint(string name, Vector2 position, float rotation) { linkPoints[name] = position; }

        /// <summary>Where the link point is in the scene; the owner's position for an unknown name.</summary>
        public Vector2 GetLinkPointPosition(string name)
        {
            T2DSceneObject owner = (T2DSceneObject)Owner;
            Vector2 position;
            if (name == null || !linkPoints.TryGetValue(name, out position)) return owner.Position;
            // The point is not turned by the owner's Rotation or mirrored by FlipX, whereas Torque
            // X's link points turn with their object. Example: an owner at (10, 10) with size (4,
            // 2) and a point at (1, 0) gives (12, 10) at any rotation.
            return owner.Position + position * owner.Size / 2;
        }

        public override void CopyTo(TorqueComponent obj)
        {
            foreach (KeyValuePair<string, Vector2> linkPoint in linkPoints)
            {
                ((T2DLinkPointComponent)obj).linkPoints[linkPoint.Key] = linkPoint.Value;
            }
        }
    }

    public class T2DStaticSprite : T2DSceneObject
    {
        public RenderMaterial Material { get; set; }

        public override void CopyTo(TorqueObject obj)
        {
            base.CopyTo(obj);
            ((T2DStaticSprite)obj).Material = Material;
        }
    }

    public class T2DScroller : T2DSceneObject
    {
        public RenderMaterial Material { get; set; }
    }

    public class T2DAnimationData
    {
        /// <summary>Seconds for one pass through the frames.</summary>
        public float AnimationDuration { get; set; }
        public int FrameCount { get; set; }
    }

    public class T2DAnimatedSprite : T2DSceneObject
    {
        private float animationTime;

        public T2DAnimatedSprite() { AnimationTimeScale = 1; }

        public T2DAnimationData AnimationData { get; set; }
        public int CurrentFrame { get; private set; }
        public int StartFrame { get; set; }
        public bool AnimationPaused { get; set; }
        public bool PlayOnLoad { get; set; }

        /// <summary>How fast the animation runs: 2 plays it at double speed.</summary>
        public float AnimationTimeScale { get; set; }

        /// <summary>Called with the new frame each time the animation reaches another frame.</summary>
        public OnFrameChangeDelegate OnFrameChange { get; set; }

        public override void CopyTo(TorqueObject obj)
        {
            base.CopyTo(obj);
            T2DAnimatedSprite copy = (T2DAnimatedSprite)obj;
            copy.AnimationData = AnimationData;
            copy.AnimationPaused = AnimationPaused;
            copy.OnFrameChange = OnFrameChange;
            copy.StartFrame = StartFrame;
            copy.CurrentFrame = StartFrame;
            copy.PlayOnLoad = PlayOnLoad;
            copy.AnimationTimeScale = AnimationTimeScale;
        }

        public void PlayAnimation(T2DAnimationData data)
        {
            AnimationData = data;
            animationTime = 0;
            CurrentFrame = 0;
            AnimationPaused = false;
        }

        public void SetAnimationFrame(int frame) { CurrentFrame = frame; }

        public void PauseAnimation() { AnimationPaused = true; }

        public void ResumeAnimation() { AnimationPaused = false; }

        internal override void UpdateScene(float dt)
        {
            base.UpdateScene(dt);
            // PlayOnLoad is never checked here: any sprite that has AnimationData and is not
            // paused animates. In Torque X, PlayOnLoad decides whether the animation starts when
            // the object loads.
            if (AnimationPaused || AnimationData == null || AnimationData.FrameCount <= 0 || AnimationData.AnimationDuration <= 0) return;
            animationTime += dt * AnimationTimeScale;
            // The modulo wraps the frame, so every animation loops in this stub, while Torque X's
            // animation data can be set not to cycle and then holds the last frame. Example: a
            // duration of 1 s, 4 frames and 0.6 s elapsed give (int)(0.6 * 4) % 4 = 2.
            int frame = (int)(animationTime / AnimationData.AnimationDuration * AnimationData.FrameCount) % AnimationData.FrameCount;
            if (frame == CurrentFrame) return;
            CurrentFrame = frame;
            if (OnFrameChange != null) OnFrameChange(frame, this);
        }
    }

    /// <summary>A particle effect; nothing is drawn, so stopping it changes nothing to see.</summary>
    public class T2DParticleEffect : T2DSceneObject
    {
        public void StopEffect(bool waitForParticles) { }
    }

    /// <summary>
    /// Spawns a clone of its SpawnTemplate at its position every MinSpawnTime to MaxSpawnTime
    /// milliseconds of game time while SpawnEnabled, at most pMaxTimesToSpawn times (-1: no cap).
    /// </summary>
    public class T2DSpawnObject : T2DSceneObject
    {
        private static readonly Random random = new Random();
        private bool spawnEnabled;
        private float millisecondsToSpawn;

        public T2DSpawnObject() { pMaxTimesToSpawn = -1; }

        public T2DSceneObject SpawnTemplate { get; set; }
        public float MinSpawnTime { get; set; }
        public float MaxSpawnTime { get; set; }
        public int pMaxTimesToSpawn { get; set; }
        public int CurrentSpawnCount { get; set; }

        public bool SpawnEnabled
        {
            get { return spawnEnabled; }
            set
            {
                if (value && !spawnEnabled) millisecondsToSpawn = NextSpawnTime();
                spawnEnabled = value;
            }
        }

        public override void CopyTo(TorqueObject obj)
        {
            base.CopyTo(obj);
            T2DSpawnObject copy = (T2DSpawnObject)obj;
            copy.SpawnTemplate = SpawnTemplate;
            copy.MinSpawnTime = MinSpawnTime;
            copy.MaxSpawnTime = MaxSpawnTime;
            copy.pMaxTimesToSpawn = pMaxTimesToSpawn;
            copy.SpawnEnabled = SpawnEnabled;
        }

        private float NextSpawnTime()
        {
            return MinSpawnTime + (float)random.NextDouble() * (MaxSpawnTime - MinSpawnTime);
        }

        internal override void UpdateScene(float dt)
        {
            base.UpdateScene(dt);
            if (!spawnEnabled || SpawnTemplate == null) return;
            if (pMaxTimesToSpawn >= 0 && CurrentSpawnCount >= pMaxTimesToSpawn) return;
            millisecondsToSpawn -= dt * 1000;
            if (millisecondsToSpawn > 0) return;
            millisecondsToSpawn = NextSpawnTime();
            T2DSceneObject spawned = (T2DSceneObject)SpawnTemplate.Clone();
            spawned.Position = Position;
            CurrentSpawnCount++;
            TorqueObjectDatabase.Instance.Register(spawned);
        }
    }

    public class T2DSceneCamera : T2DSceneObject
    {
        public float FarDistance { get; set; }
        public float AnimateZoomTarget { get; set; }
        public float AnimateZoomTime { get; set; }

        public T2DSceneGraph SceneGraph { get { return T2DSceneGraph.Instance; } }

        /// <summary>Zooming and shaking change only what would be drawn, and nothing is.</summary>
        public void AnimateZoom() { }

        public void StartShake(float magnitude, float duration) { }
    }

    public class T2DSceneGraph
    {
        private static readonly T2DSceneGraph instance = new T2DSceneGraph();

        public static T2DSceneGraph Instance { get { return instance; } }

        /// <summary>Adds the objects of that type within the radius of the point.</summary>
        public void FindObjects(Vector2 point, float radius, TorqueObjectType type, uint layerMask, List<ISceneContainerObject> list)
        {
            // layerMask is ignored here, so objects on every layer are found, while Torque X
            // leaves out objects whose layer is not in the mask.
            foreach (T2DSceneObject obj in TorqueObjectDatabase.Instance.FindRegisteredObjects<T2DSceneObject>())
            {
                if (obj.ObjectType == type && Vector2.Distance(obj.Position, point) <= radius) list.Add(obj);
            }
        }

        /// <summary>Moves the scene on by dt seconds of game time.</summary>
        public void UpdateScene(float dt)
        {
            // Torque X moves its scene from its own game loop. Here nothing moves or animates
            // until this is called. Objects registered during the pass lie past count, so they
            // wait for the next call.
            List<TorqueObject> objects = TorqueObjectDatabase.Instance.Objects;
            int count = objects.Count;
            for (int i = 0; i < count; i++)
            {
                T2DSceneObject obj = objects[i] as T2DSceneObject;
                if (obj != null && !obj.IsTemplate) obj.UpdateScene(dt);
            }
            for (int i = 0; i < count; i++)
            {
                T2DSceneObject obj = objects[i] as T2DSceneObject;
                if (obj != null && !obj.IsTemplate) obj.UpdateMountPosition();
            }
        }
    }
}
