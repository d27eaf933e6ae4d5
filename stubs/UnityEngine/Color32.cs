// Stand-in for UnityEngine.Color32 (engine API used by the game's scripts): RGBA in bytes.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        /// <summary>As in Unity: t is clamped to 0..1 and each channel is truncated to a byte.</summary>
        public static Color32 Lerp(Color32 a, Color32 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color32(Channel(a.r, b.r, t), Channel(a.g, b.g, t), Channel(a.b, b.b, t), Channel(a.a, b.a, t));
        }

        private static byte Channel(byte from, byte to, float t)
        {
            float v = from + (to - from) * t;
            if (float.IsNaN(v)) return 0;
            return (byte)v;
        }

        public override string ToString() { return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
    }
}
