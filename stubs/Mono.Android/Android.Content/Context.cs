// Stand-in for Android.Content.Context and ContextWrapper (Mono.Android): resources, preferences,
// files in the device's data folder, system services, and starting activities/services/broadcasts.
using System;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 0x8000, MultiProcess = 4 }
    [Flags] public enum Bind { None = 0, AutoCreate = 1, DebugUnbind = 2, NotForeground = 4, AboveClient = 8, AllowOomManagement = 16, WaivePriority = 32, Important = 64 }

    public abstract class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity", AlarmService = "alarm", AudioService = "audio", ClipboardService = "clipboard",
            ConnectivityService = "connectivity", InputMethodService = "input_method", LayoutInflaterService = "layout_inflater",
            LocationService = "location", NotificationService = "notification", PowerService = "power", SensorService = "sensor",
            TelephonyService = "phone", VibratorService = "vibrator", WindowService = "window", WifiService = "wifi",
            DownloadService = "download", KeyguardService = "keyguard", AccountService = "account", SearchService = "search";

        protected Context() { }
        protected Context(IntPtr h, Android.Runtime.JniHandleOwnership t) : base(h, t) { }
        public virtual Resources Resources => AndroidHost.Res.Resources;
        public virtual AssetManager Assets => AndroidHost.Res.Assets;
        /// <summary>
        /// Each access builds a fresh Theme instead of returning the context's own theme, as
        /// Android does.
        /// </summary>
        public virtual Resources.Theme Theme => Resources.NewTheme();
        /// <summary>
        /// The theme id is ignored here, whereas Android applies that theme to the context.
        /// </summary>
        public virtual void SetTheme(int resid) { }
        public virtual string PackageName => AndroidHost.Device.PackageName;
        public virtual Context ApplicationContext => (Context)AndroidHost.Device.Application ?? this;
        public virtual ApplicationInfo ApplicationInfo => PackageManager.GetApplicationInfo(PackageName, 0);
        public virtual PackageManager PackageManager => PackageManager.Instance;
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual Looper MainLooper => Looper.MainLooper;
        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] args) => Resources.GetString(resId, args);
        public Android.Content.Res.TypedArray ObtainStyledAttributes(int[] attrs) => Theme.ObtainStyledAttributes(attrs);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => AndroidHost.Prefs.Get(name);
        public virtual Java.Lang.Object GetSystemService(string name) => AndroidHost.Services.Get(this, name);
        public virtual Java.IO.File FilesDir => Android.OS.Environment.Dir("files");
        public virtual Java.IO.File CacheDir => Android.OS.Environment.Dir("cache");
        public virtual Java.IO.File ExternalCacheDir => Android.OS.Environment.Dir("sdcard/Android/data/cache");

        public virtual void StartActivity(Intent intent) => AndroidHost.Device.Launch(intent, this as Activity, -1);
        public virtual ComponentName StartService(Intent service) => AndroidHost.Device.StartService(service);
        public virtual bool StopService(Intent service) => AndroidHost.Device.StopService(service);
        /// <summary>
        /// The bind flags are ignored here, so options such as AutoCreate have no effect.
        /// </summary>
        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) => AndroidHost.Device.BindService(service, conn);
        public virtual void UnbindService(IServiceConnection conn) => AndroidHost.Device.UnbindService(conn);
        public virtual void SendBroadcast(Intent intent) => AndroidHost.Device.SendBroadcast(intent);
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => AndroidHost.Device.Register(this, receiver, filter);
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => AndroidHost.Device.Unregister(receiver);
        public virtual Permission CheckSelfPermission(string permission) => AndroidHost.Device.Permission(permission);
        public virtual Permission CheckCallingOrSelfPermission(string permission) => CheckSelfPermission(permission);
    }

    public class ContextWrapper : Context
    {
        Context b;
        public ContextWrapper(Context @base) { b = @base; }
        protected ContextWrapper() { }
        protected ContextWrapper(IntPtr h, Android.Runtime.JniHandleOwnership t) : base(h, t) { }
        public Context BaseContext => b;
        protected virtual void AttachBaseContext(Context @base) => b = @base;
        internal void Attach(Context @base) { if (b == null) AttachBaseContext(@base); }
    }

    public interface IServiceConnection : Android.Runtime.IJavaObject
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context pkg, string cls) : this(pkg?.PackageName, cls) { }
        public ComponentName(Context pkg, Type cls) : this(pkg?.PackageName, cls.FullName) { Type = cls; }
        public ComponentName(Context pkg, Java.Lang.Class cls) : this(pkg, cls.Type) { }
        internal Type Type { get; }
        public string PackageName { get; }
        public string ClassName { get; }
        /// <summary>
        /// The full class name is returned as is; Android drops the package prefix when the class
        /// name starts with the package.
        /// </summary>
        public string ShortClassName => ClassName;
        public string FlattenToString() => PackageName + "/" + ClassName;
        public override string ToString() => "ComponentInfo{" + FlattenToString() + "}";
    }

    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
        void Cancel();
        void Dismiss();
    }
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}
