// Stand-in for Android.Util (Mono.Android): Log (to the device log), DisplayMetrics, TypedValue,
// IAttributeSet and Base64.
using System;

namespace Android.Util
{
    public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }
    public static class Log
    {
        static int W(string level, string tag, string msg) { var l = level + "/" + tag + ": " + msg; AndroidHost.Device.AddLog(l); Console.WriteLine(l); return l.Length; }
        static string F(string format, object[] args) => args == null || args.Length == 0 ? format : string.Format(format, args);
        public static int Verbose(string tag, string msg) => W("V", tag, msg);
        public static int Verbose(string tag, string format, params object[] args) => W("V", tag, F(format, args));
        public static int Debug(string tag, string msg) => W("D", tag, msg);
        public static int Debug(string tag, string format, params object[] args) => W("D", tag, F(format, args));
        public static int Info(string tag, string msg) => W("I", tag, msg);
        public static int Info(string tag, string format, params object[] args) => W("I", tag, F(format, args));
        public static int Warn(string tag, string msg) => W("W", tag, msg);
        public static int Warn(string tag, string format, params object[] args) => W("W", tag, F(format, args));
        public static int Error(string tag, string msg) => W("E", tag, msg);
        public static int Error(string tag, string format, params object[] args) => W("E", tag, F(format, args));
    }

    public enum DisplayMetricsDensity { Low = 120, Medium = 160, Tv = 213, High = 240, Xhigh = 320, Xxhigh = 480, Xxxhigh = 640 }
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels, HeightPixels;
        public float Density, ScaledDensity, Xdpi, Ydpi;
        /// <summary>
        /// DensityDpi is derived from Density rather than stored as on Android: a zero Density
        /// reads as Medium, Density 1.5 gives 240 (High), and setting it overwrites Density.
        /// </summary>
        public DisplayMetricsDensity DensityDpi { get => Density == 0 ? DisplayMetricsDensity.Medium : (DisplayMetricsDensity)(int)(Density * 160); set => Density = (int)value / 160f; }
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }
    public class TypedValue : Java.Lang.Object
    {
        public int Data, ResourceId, Type;
        public string String;
    }

    /// <summary>The attributes a view is inflated with; the host's inflater applies attributes itself and passes none.</summary>
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string ns, string name);
    }

    [Flags] public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8 }
    public static class Base64
    {
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            var s = Convert.ToBase64String(input);
            if (flags.HasFlag(Base64Flags.UrlSafe)) s = s.Replace('+', '-').Replace('/', '_');
            if (flags.HasFlag(Base64Flags.NoPadding)) s = s.TrimEnd('=');
            if (!flags.HasFlag(Base64Flags.NoWrap))
            {
                var sb = new System.Text.StringBuilder();
                for (int i = 0; i < s.Length; i += 76) sb.Append(s, i, Math.Min(76, s.Length - i)).Append(flags.HasFlag(Base64Flags.Crlf) ? "\r\n" : "\n");
                s = sb.ToString();
            }
            return s;
        }
        public static byte[] Decode(string s, Base64Flags flags)
        {
            // The flags are ignored, and both alphabets are accepted, unlike Android, which
            // chooses the URL-safe alphabet only when UrlSafe is passed.
            s = new string(Array.FindAll(s.ToCharArray(), c => !char.IsWhiteSpace(c))).Replace('-', '+').Replace('_', '/');
            s = s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=');
            try { return Convert.FromBase64String(s); } catch (FormatException) { throw new Java.Lang.IllegalArgumentException("bad base-64"); }
        }
    }
}
