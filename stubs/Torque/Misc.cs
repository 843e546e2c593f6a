// Stand-ins for the small Torque X helpers the game calls: render materials, rectangles, the scene
// container interface, object pools and the clock.
using System;

namespace GarageGames.Torque.Materials
{
    /// <summary>A material a sprite draws with; nothing is drawn, so it holds only its name.</summary>
    public class RenderMaterial
    {
        public string Name { get; set; }
    }
}

namespace GarageGames.Torque.MathUtil
{
    public struct RectangleF
    {
        public float X, Y, Width, Height;

        public RectangleF(float x, float y, float width, float height)
        {
            X = x; Y = y; Width = width; Height = height;
        }
    }
}

namespace GarageGames.Torque.SceneGraph
{
    public interface ISceneContainerObject { }
}

namespace GarageGames.Torque.Util
{
    /// <summary>Objects are not pooled here, so there is never a pool to clear.</summary>
    public static class ObjectPooler
    {
        public static void clearPools() { }
    }

    public static class Timing
    {
        public static long NowTicks { get { return DateTime.Now.Ticks; } }
    }
}
