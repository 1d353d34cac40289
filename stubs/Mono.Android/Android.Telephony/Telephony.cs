// Stand-in for Android.Telephony (Mono.Android): a device without a SIM.
namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        public string DeviceId => null;
    }
}
