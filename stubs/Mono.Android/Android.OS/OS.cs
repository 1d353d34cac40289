// Stand-in for Android.OS (Mono.Android): Build, Environment, Process, SystemClock, StrictMode,
// binders and parcels. The device reports itself as a plain API-level-28 handset.
using System;
using System.IO;

namespace Android.OS
{
    /// <summary>
    /// Device facts are fixed values. External storage folders are created under the device data
    /// directory on first access, whereas Android leaves creating them to the caller. StrictMode
    /// policies can be built, but SetVmPolicy applies nothing.
    /// </summary>
    public enum BuildVersionCodes { Base = 1, Donut = 4, Eclair = 5, Froyo = 8, Gingerbread = 9, GingerbreadMr1 = 10, Honeycomb = 11, HoneycombMr1 = 12, HoneycombMr2 = 13, IceCreamSandwich = 14, IceCreamSandwichMr1 = 15, JellyBean = 16, JellyBeanMr1 = 17, JellyBeanMr2 = 18, Kitkat = 19, KitkatWatch = 20, Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
            public static string Release => "9";
        }
        public static string Model => "AndroidHost";
        public static string Manufacturer => "AndroidHost";
    }

    public static class Environment
    {
        public const string MediaMounted = "mounted";
        public static string DirectoryPictures => "Pictures";
        public static string ExternalStorageState => MediaMounted;
        public static Java.IO.File ExternalStorageDirectory => Dir("sdcard");
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => Dir("sdcard/" + type);
        internal static Java.IO.File Dir(string rel) { var p = Path.Combine(AndroidHost.Device.DataDir, rel); Directory.CreateDirectory(p); return new Java.IO.File(p); }
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;
        /// <summary>Ends the app on the device: every activity is destroyed (the host process lives on).</summary>
        public static void KillProcess(int pid) => AndroidHost.Device.Kill();
    }

    public static class SystemClock
    {
        public static long UptimeMillis() => System.Environment.TickCount64;
        public static void Sleep(long ms) => System.Threading.Thread.Sleep((int)ms);
    }

    public sealed class StrictMode
    {
        public static void SetVmPolicy(VmPolicy p) { }
        public sealed class VmPolicy : Java.Lang.Object
        {
            public sealed class Builder : Java.Lang.Object
            {
                public Builder DetectFileUriExposure() => this;
                public VmPolicy Build() => new VmPolicy();
            }
        }
        public sealed class ThreadPolicy : Java.Lang.Object
        {
            public sealed class Builder : Java.Lang.Object
            {
                public Builder PermitAll() => this;
                public ThreadPolicy Build() => new ThreadPolicy();
            }
        }
    }

    public interface IBinder : Android.Runtime.IJavaObject { }
    public class Binder : Java.Lang.Object, IBinder { }

    public enum ParcelFileMode { ReadOnly = 0x10000000, WriteOnly = 0x20000000, ReadWrite = 0x30000000, Create = 0x08000000, Truncate = 0x04000000 }
    public class ParcelFileDescriptor : Java.Lang.Object
    {
        public Java.IO.File File { get; private set; }
        /// <summary>
        /// Open only checks that a read-only target exists and then keeps the file; no descriptor
        /// is opened, so other modes neither create nor truncate anything, unlike Android.
        /// </summary>
        public static ParcelFileDescriptor Open(Java.IO.File file, ParcelFileMode mode) => file.Exists() || mode != ParcelFileMode.ReadOnly ? new ParcelFileDescriptor { File = file } : throw new Java.IO.FileNotFoundException(file.Path);
        public void CheckError() { }
        public void Close() { }
    }
    public class Parcel : Java.Lang.Object { }
}
