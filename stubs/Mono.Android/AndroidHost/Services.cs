// Stand-in for the Android system services (Mono.Android host): what Context.GetSystemService returns.
using Android.Content;

namespace AndroidHost
{
    internal static class Services
    {
        static readonly ClipboardManager clip = new ClipboardManager();
        static readonly Android.App.ActivityManager am = new Android.App.ActivityManager();
        /// <summary>
        /// Only these names give a manager in this stub. Android also serves many other services,
        /// and those give null here.
        /// </summary>
        public static Java.Lang.Object Get(Context c, string name) => name switch
        {
            Context.NotificationService => Android.App.NotificationManager.Instance,
            Context.ConnectivityService => new Android.Net.ConnectivityManager(),
            Context.LocationService => Android.Locations.LocationManager.Instance,
            Context.SensorService => Android.Hardware.SensorManager.Instance,
            Context.ActivityService => am,
            Context.TelephonyService => new Android.Telephony.TelephonyManager(),
            Context.ClipboardService => clip,
            Context.LayoutInflaterService => Android.Views.LayoutInflater.From(c),
            Context.WindowService => (Java.Lang.Object)Ui.WindowManager,
            Context.InputMethodService => Android.Views.InputMethods.InputMethodManager.Instance,
            _ => null
        };
    }
}
