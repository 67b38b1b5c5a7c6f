// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Editor drawing aids. Nothing is drawn: each Draw* call is added to the stand-in-only
    /// <see cref="drawn"/> list with the current <see cref="color"/>.
    /// </summary>
    public static class Gizmos
    {
        /// <summary>Stand-in only: one recorded Draw* call.</summary>
        public class Drawing
        {
            /// <summary>"Cube", "WireCube", "Sphere", "WireSphere" or "Line".</summary>
            public string shape;
            /// <summary>Centre of a cube or sphere; start of a line.</summary>
            public Vector3 center;
            /// <summary>Size of a cube; end of a line.</summary>
            public Vector3 size;
            public float radius;
            public Color color;

            public Vector3 from => center;
            public Vector3 to => size;

            public override string ToString() => shape + " " + center + " " + size + " r=" + radius + " " + color;
        }

        /// <summary>Stand-in only: every Draw* call, in order.</summary>
        public static readonly List<Drawing> drawn = new List<Drawing>();

        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void DrawCube(Vector3 center, Vector3 size) => Record("Cube", center, size, 0f);
        public static void DrawWireCube(Vector3 center, Vector3 size) => Record("WireCube", center, size, 0f);
        public static void DrawSphere(Vector3 center, float radius) => Record("Sphere", center, Vector3.zero, radius);
        public static void DrawWireSphere(Vector3 center, float radius) => Record("WireSphere", center, Vector3.zero, radius);
        public static void DrawLine(Vector3 from, Vector3 to) => Record("Line", from, to, 0f);

        private static void Record(string shape, Vector3 center, Vector3 size, float radius)
        {
            drawn.Add(new Drawing { shape = shape, center = center, size = size, radius = radius, color = color });
        }

        /// <summary>Called by Engine.Reset: forgets what was drawn; colour white, matrix identity.</summary>
        internal static void Reset()
        {
            drawn.Clear();
            color = Color.white;
            matrix = Matrix4x4.identity;
        }
    }
}
