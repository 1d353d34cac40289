using Android.Content;
using Android.Graphics;

namespace Velrivel.CMSApi
{
    public static class Utils
    {
        public static Color Darken(Color color, float multiplier) => CMSApp.Utils.Darken(color, multiplier);
    }

    public static class ImageHelper
    {
        public static Bitmap GetBitmapScaled_Fit(Bitmap bitmap, int width, int height) =>
            CMSApp.ImageHelper.GetBitmapScaled_Fit(bitmap, width, height);
    }

    public static class ActivityHelper
    {
        // The screen class an intent starts, for logging.
        public static string GetIntentType(Intent intent) => intent.Component?.ClassName ?? intent.Action;
    }

    // The resource ids of this library, which live in the app's resources.
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int logo_96x65 = CMSApp.Resource.Drawable.logo_96x65;
        }
    }
}
