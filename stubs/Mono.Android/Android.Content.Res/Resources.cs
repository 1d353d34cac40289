// Stand-in for Android.Content.Res (Mono.Android): Resources reading the app's values XML through the
// resource table, AssetManager over the embedded Assets/, Configuration, ColorStateList, TypedArray.
using System;
using System.IO;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Resources(AssetManager assets, DisplayMetrics metrics, Configuration config)
        {
            Assets = assets; DisplayMetrics = metrics; Configuration = config;
            // Metrics with zero width are filled in as 720x1280 at density 2, which Android's
            // Resources never does.
            if (metrics.WidthPixels == 0) { metrics.WidthPixels = 720; metrics.HeightPixels = 1280; metrics.Density = 2; metrics.ScaledDensity = 2; }
        }
        public static Resources System => AndroidHost.Res.Resources;
        public AssetManager Assets { get; }
        public DisplayMetrics DisplayMetrics { get; }
        public Configuration Configuration { get; }

        static bool Framework(int id) => (uint)id < 0x7f000000;
        public string GetString(int id)
        {
            // Of the framework strings, only Ok and Cancel get text here; any other id gives its
            // resource name instead of Android's localized text.
            if (Framework(id)) return id == Android.Resource.String.Ok ? "OK" : id == Android.Resource.String.Cancel ? "Cancel" : AndroidHost.Res.Name(id).name;
            var e = AndroidHost.Res.Value(id);
            return AndroidHost.Res.Text(e.Value.Trim('"'));
        }
        public string GetString(int id, params Java.Lang.Object[] args) => AndroidHost.Res.Format(GetString(id), args);
        public string[] GetStringArray(int id) => AndroidHost.Res.Value(id).Elements().Select(i => AndroidHost.Res.Text(i.Value.Trim())).ToArray();
        /// <summary>
        /// Framework colors always give Black here instead of their real value.
        /// </summary>
        public Color GetColor(int id) => Framework(id) ? Color.Black : new Color(AndroidHost.Res.Color(AndroidHost.Res.Value(id).Value));
        public Color GetColor(int id, Theme theme) => GetColor(id);
        public float GetDimension(int id) => AndroidHost.Res.Dimen(AndroidHost.Res.Value(id).Value);
        public int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));
        public Drawable GetDrawable(int id) => AndroidHost.Res.Drawable(id);
        public Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);
        /// <summary>Id of a resource by name and type ("string", "drawable", ...; "type/name" also works), 0 if none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (string.IsNullOrEmpty(name)) return 0;
            var n = name; var t = defType;
            var c = n.IndexOf(':'); if (c >= 0) { defPackage = n.Substring(0, c); n = n.Substring(c + 1); }
            var s = n.IndexOf('/'); if (s >= 0) { t = n.Substring(0, s); n = n.Substring(s + 1); }
            // Names in the android package give 0 here, whereas Android resolves framework
            // identifiers.
            if (defPackage == "android") return 0;
            var id = AndroidHost.Res.Id(t, n);
            return id != 0 && AndroidHost.Res.Name(id).name == n ? id : 0; // names are case-sensitive
        }
        public string GetResourceEntryName(int id) => AndroidHost.Res.Name(id).name;
        public Theme NewTheme() => new Theme();

        public class NotFoundException : Exception { public NotFoundException(string message) : base(message) { } }
        public sealed class Theme : Java.Lang.Object
        {
            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(attrs);
        }
    }

    public sealed class TypedArray : Java.Lang.Object
    {
        readonly int[] attrs;
        internal TypedArray(int[] a) { attrs = a; }
        /// <summary>Only the action bar height is known (56dp); other attributes give the default.</summary>
        public float GetDimension(int index, float defValue) => attrs[index] == Android.Resource.Attribute.ActionBarSize ? 56 * AndroidHost.Res.Resources.DisplayMetrics.Density : defValue;
        public int GetDimensionPixelSize(int index, int defValue) => (int)GetDimension(index, defValue);
        public void Recycle() { }
    }

    public class AssetManager : Java.Lang.Object
    {
        internal AssetManager() { }
        /// <summary>Opens an embedded asset (LogicalName "Assets/path"); a missing one throws FileNotFoundException.</summary>
        public Stream Open(string fileName) => AndroidHost.Res.Asset(fileName);
    }

    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2, Square = 3 }
    [Flags] public enum ScreenLayout { SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeMask = 15 }
    public class Configuration : Java.Lang.Object
    {
        public Configuration() { }
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public ScreenLayout ScreenLayout { get; set; } = ScreenLayout.SizeNormal;
    }

    public class ColorStateList : Java.Lang.Object
    {
        ColorStateList() { }
        /// <summary>
        /// The color is dropped, so the list holds no color; Android's ValueOf keeps it for every
        /// state.
        /// </summary>
        public static ColorStateList ValueOf(Color color) => new ColorStateList();
    }
}
