// Stand-in for the XNA graphics types (Microsoft.Xna.Framework.Graphics) that the game calls. No
// rendering happens: the viewport only gives the 800x600 screen size the menus lay out against.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public struct Color
    {
        public byte R, G, B, A;

        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a)
        {
            R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a;
        }

        public static Color White { get { return new Color(255, 255, 255); } }
        public static Color Silver { get { return new Color(192, 192, 192); } }
        public static Color Blue { get { return new Color(0, 0, 255); } }
        public static Color LimeGreen { get { return new Color(50, 205, 50); } }
        public static Color Yellow { get { return new Color(255, 255, 0); } }
        public static Color Red { get { return new Color(255, 0, 0); } }
        public static Color OrangeRed { get { return new Color(255, 69, 0); } }
    }

    public struct Viewport
    {
        public int Width;
        public int Height;
    }

    public class GraphicsDevice
    {
        public Viewport Viewport { get { return new Viewport { Width = 800, Height = 600 }; } }
    }
}
