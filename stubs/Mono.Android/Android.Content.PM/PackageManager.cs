// Stand-in for Android.Content.PM (Mono.Android): the device's package manager. Only the app itself is
// installed; the system's own handlers (browser, dialer, mail, calendar, gallery) answer the standard
// actions, and what they are asked to do is logged on the device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5, SensorLandscape = 6, SensorPortrait = 7, FullSensor = 10, Locked = 14 }
    [Flags] public enum ConfigChanges { Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64, Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048, LayoutDirection = 8192, FontScale = 0x40000000 }
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    [Flags] public enum PackageInfoFlags { Activities = 1, Receivers = 2, Services = 4, MetaData = 128, MatchDefaultOnly = 0x10000 }
    [Flags] public enum ApplicationInfoFlags { Debuggable = 2, LargeHeap = 0x100000 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName, VersionName;
        public int VersionCode;
        public ApplicationInfo ApplicationInfo;
    }
    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName, Name, DataDir;
        public int LabelRes, Icon;
        public ApplicationInfoFlags Flags;
        internal string Label;
    }
    public class ConfigurationInfo : Java.Lang.Object
    {
        public int ReqGlEsVersion;
        public string GlEsVersion => (ReqGlEsVersion >> 16) + "." + (ReqGlEsVersion & 0xffff);
    }
    public class ResolveInfo : Java.Lang.Object { public string PackageName, Name; }

    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Java.Lang.Exception { public NameNotFoundException(string m) : base(m) { } }
        internal static readonly PackageManager Instance = new PackageManager();
        static readonly string[] system = { Intent.ActionView, Intent.ActionSend, Intent.ActionSendto, Intent.ActionCall, Intent.ActionDial, Intent.ActionEdit, Intent.ActionInsert, Intent.ActionPick, Intent.ActionGetContent, Intent.ActionChooser, Intent.ActionWebSearch };
        static void Own(string pkg) { if (pkg != AndroidHost.Device.PackageName) throw new NameNotFoundException(pkg); }
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            Own(packageName);
            var a = AndroidHost.Device.App; var v = a?.GetName().Version ?? new Version(1, 0);
            var name = a?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion?.Split('+')[0] ?? v.ToString(3);
            // VersionCode comes from the assembly version as major*10000 + minor*100 + build, at
            // least 1, rather than from a manifest; 2.3.4 gives 20304.
            return new PackageInfo { PackageName = packageName, VersionName = name, VersionCode = Math.Max(1, v.Major * 10000 + v.Minor * 100 + Math.Max(0, v.Build)), ApplicationInfo = GetApplicationInfo(packageName, 0) };
        }
        public ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags)
        {
            Own(packageName);
            var at = AndroidHost.Device.App?.GetTypes().Select(t => t.GetCustomAttribute<ApplicationAttribute>()).FirstOrDefault(x => x != null)
                ?? AndroidHost.Device.App?.GetCustomAttribute<ApplicationAttribute>();
            var label = at?.Label ?? "@string/app_name";
            int res = label.StartsWith("@") ? AndroidHost.Res.Id("string", label.Substring(label.IndexOf('/') + 1)) : 0;
            return new ApplicationInfo { PackageName = packageName, Name = at?.Name, LabelRes = res, Label = res == 0 ? label : null, DataDir = AndroidHost.Device.DataDir,
                Flags = (at?.Debuggable == true ? ApplicationInfoFlags.Debuggable : 0) | (at?.LargeHeap == true ? ApplicationInfoFlags.LargeHeap : 0) };
        }
        public string GetApplicationLabel(ApplicationInfo info) => info.LabelRes != 0 ? AndroidHost.Res.Resources.GetString(info.LabelRes) : info.Label ?? info.PackageName;
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            if (packageName != AndroidHost.Device.PackageName) return null;
            var main = AndroidHost.Device.MainActivity();
            return main == null ? null : new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).SetComponent(new ComponentName(AndroidHost.Device.Fallback, main));
        }
        /// <summary>
        /// Flags are ignored here, and a standard system action gets a single placeholder entry
        /// instead of the real handling activities.
        /// </summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var l = new List<ResolveInfo>();
            if (AndroidHost.Device.Resolve(intent) is Type t) l.Add(new ResolveInfo { PackageName = AndroidHost.Device.PackageName, Name = t.FullName });
            else if (intent.Component == null && system.Contains(intent.Action)) l.Add(new ResolveInfo { PackageName = "android", Name = "android.system" });
            return l;
        }
    }
}
