// Stand-in for the XNA Framework core types (Microsoft.Xna.Framework) that the game calls. XNA is
// the Xbox 360 framework and no registry serves it; this holds only the members the game uses.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public enum PlayerIndex { One, Two, Three, Four }

    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y) { X = x; Y = y; }

        public static Vector2 Zero { get { return new Vector2(0, 0); } }

        public float Length() { return (float)Math.Sqrt(X * X + Y * Y); }

        public void Normalize()
        {
            float length = Length();
            if (length > 0) { X /= length; Y /= length; }
        }

        public static float Dot(Vector2 a, Vector2 b) { return a.X * b.X + a.Y * b.Y; }
        public static float Distance(Vector2 a, Vector2 b) { return (a - b).Length(); }
        public static Vector2 Negate(Vector2 v) { return -v; }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
        public static Vector2 operator -(Vector2 v) { return new Vector2(-v.X, -v.Y); }
        public static Vector2 operator *(Vector2 v, float s) { return new Vector2(v.X * s, v.Y * s); }
        public static Vector2 operator *(float s, Vector2 v) { return new Vector2(v.X * s, v.Y * s); }
        public static Vector2 operator *(Vector2 a, Vector2 b) { return new Vector2(a.X * b.X, a.Y * b.Y); }
        public static Vector2 operator /(Vector2 v, float s) { return new Vector2(v.X / s, v.Y / s); }
        public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is Vector2 && this == (Vector2)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode(); }
    }

    /// <summary>
    /// A curve of values over time. The game's curves are content that is not in the source, and
    /// a curve with no keys evaluates to 0 everywhere.
    /// </summary>
    public class Curve
    {
        public float Evaluate(float position) { return 0; }
    }

    public interface IGameComponent { }

    public class GameComponent : IGameComponent
    {
        public GameComponent(Game game) { Game = game; }
        public Game Game { get; private set; }
    }

    public class GameComponentCollection : List<IGameComponent> { }

    /// <summary>
    /// The XNA game: Run starts it (BeginRun) and runs fixed ticks until Exit. RunOneFrame starts
    /// it on the first call and runs a single tick, so a test steps the game by hand.
    /// </summary>
    public class Game
    {
        private bool isStarted;

        public Game()
        {
            Components = new GameComponentCollection();
            Content = new ContentManager();
            GraphicsDevice = new GraphicsDevice();
        }

        public GameComponentCollection Components { get; private set; }
        public ContentManager Content { get; private set; }
        public GraphicsDevice GraphicsDevice { get; private set; }
        public bool IsExiting { get; private set; }

        /// <summary>Seconds of game time per tick.</summary>
        public float TickSeconds { get { return 1.0f / 30.0f; } }

        protected virtual void BeginRun() { }
        protected virtual void Tick(float dt) { }
        protected virtual void OnFrameWait() { }

        public void Run()
        {
            while (!IsExiting)
            {
                RunOneFrame();
                OnFrameWait();
            }
        }

        public void RunOneFrame()
        {
            if (!isStarted)
            {
                isStarted = true;
                BeginRun();
            }
            if (!IsExiting) Tick(TickSeconds);
        }

        public void Exit() { IsExiting = true; }
    }
}
