// Stand-in for Android.Manifest (Mono.Android): the permission names.
namespace Android
{
    /// <summary>
    /// Holds Android's permission names as string constants.
    /// </summary>
    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION", AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION",
                AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE", Camera = "android.permission.CAMERA", Internet = "android.permission.INTERNET",
                ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE", WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE",
                ReadPhoneState = "android.permission.READ_PHONE_STATE", CallPhone = "android.permission.CALL_PHONE";
        }
    }
}
