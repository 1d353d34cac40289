// Stand-in for Android.Locations (Mono.Android): the device has no GPS fix; providers are off until a
// location is set, listeners get what is set.
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
    /// <summary>
    /// Location types and a location manager; IsProviderEnabled ignores the provider name and
    /// answers only by whether a location is held, whereas Android checks that provider's own
    /// setting.
    /// </summary>
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
    public interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras);
    }
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps", NetworkProvider = "network", PassiveProvider = "passive";
        internal static readonly LocationManager Instance = new LocationManager();
        Location last;
        public bool IsProviderEnabled(string provider) => last != null;
    }
    public class Geocoder : Java.Lang.Object
    {
        public Geocoder(Context context, Java.Util.Locale locale) { Locale = locale; }
        public Java.Util.Locale Locale { get; }
    }
}
