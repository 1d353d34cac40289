// Stand-in for Android.Views.ViewConfiguration (Mono.Android): the device has no hardware menu key.
using Android.Content;

namespace Android.Views
{
    public class ViewConfiguration : Java.Lang.Object
    {
        public static ViewConfiguration Get(Context context) => new ViewConfiguration();
        public bool HasPermanentMenuKey() => false;
    }
}
