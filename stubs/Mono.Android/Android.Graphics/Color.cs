// Stand-in for Android.Graphics.Color (Mono.Android): an ARGB colour value.
using System;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        int argb;
        public Color(int argb) { this.argb = argb; }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }
        public byte A { get => (byte)(argb >> 24); set => argb = argb & 0x00ffffff | value << 24; }
        public byte R { get => (byte)(argb >> 16); set => argb = (int)(argb & 0xff00ffff) | value << 16; }
        public byte G { get => (byte)(argb >> 8); set => argb = (int)(argb & 0xffff00ff) | value << 8; }
        public byte B { get => (byte)argb; set => argb = (int)(argb & 0xffffff00) | value; }
        public int ToArgb() => argb;
        public static Color Argb(int a, int r, int g, int b) => new Color(r, g, b, a);
        public static Color Rgb(int r, int g, int b) => new Color(r, g, b);
        public float GetBrightness() => Math.Max(R, Math.Max(G, B)) / 255f;
        public static Color ParseColor(string s)
        {
            if (string.IsNullOrEmpty(s) || s[0] != '#' || !(s.Length == 7 || s.Length == 9)) throw new ArgumentException("Unknown color");
            return new Color(AndroidHost.Res.Color(s));
        }
        public static implicit operator int(Color c) => c.argb;
        public static bool operator ==(Color a, Color b) => a.argb == b.argb;
        public static bool operator !=(Color a, Color b) => a.argb != b.argb;
        public bool Equals(Color c) => c.argb == argb;
        public override bool Equals(object o) => o is Color c && c.argb == argb;
        public override int GetHashCode() => argb;
        public override string ToString() => "#" + argb.ToString("X8");
        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color White => new Color(-1);
        public static Color Gray => new Color(unchecked((int)0xff888888));
        public static Color LightGray => new Color(unchecked((int)0xffcccccc));
    }
}
