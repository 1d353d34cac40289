// Stand-in for Google Play Services (Android.Gms.Common): the device has Play Services, i.e. these
// stand-ins for its maps and messaging parts.
using Android.Content;

namespace Android.Gms.Common
{
    public class ConnectionResult
    {
        public const int Success = 0;
    }

    public static class GooglePlayServicesUtil
    {
        public static int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
    }
}

namespace Android.Gms.Common.Apis
{
    /// <summary>Only named (by a using static); no member is called.</summary>
    public abstract class GoogleApiClient { }
}
