using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;

namespace Velrivel.CMSApi
{
    // Branding that replaces the app's own at run time (an in-app or viewed app): drawables by
    // name and the appcolor resources by id.
    public static class AppViewerHelper
    {
        static readonly Dictionary<string, BitmapDrawable> Drawables = new Dictionary<string, BitmapDrawable>();
        static readonly Dictionary<int, int> Colors = new Dictionary<int, int>();

        public static void ReplaceDrawable(string name, BitmapDrawable drawable) => Drawables[name] = drawable;

        public static bool HasReplacedDrawables() => Drawables.Count > 0;

        // The replacement of the named drawable, else the app's own.
        public static BitmapDrawable GetDrawable(Context context, string name)
        {
            if (Drawables.TryGetValue(name, out var d))
                return d;
            int id = context.Resources.GetIdentifier(name, "drawable", context.PackageName);
            return id == 0 ? null : context.Resources.GetDrawable(id) as BitmapDrawable;
        }

        // rgb: the colour without alpha.
        public static void ReplaceColor(Context context, int resId, int rgb) => Colors[resId] = rgb & 0xffffff;

        public static bool HasReplacedColors() => Colors.Count > 0;

        // The colour (without alpha) that the resource stands for now.
        public static int GetColor(Context context, int resId) =>
            Colors.TryGetValue(resId, out int c) ? c : context.Resources.GetColor(resId).ToArgb() & 0xffffff;
    }
}
