// Stand-in for Android.App Application, Service, IntentService, ActivityGroup, LocalActivityManager,
// ActivityManager and the manifest attributes (Mono.Android).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        public Application() { }
        public Application(IntPtr h, JniHandleOwnership t) : base(h, t) { }
        /// <summary>The app's Application object (Android's Application.Context).</summary>
        public static Context Context => (Context)AndroidHost.Device.Application ?? AndroidHost.Device.Fallback;
        public virtual void OnCreate() { }
    }

    [Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }
    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

    public abstract class Service : ContextWrapper
    {
        protected Service() { }
        protected Service(IntPtr h, JniHandleOwnership t) : base(h, t) { }
        internal int LastStartId;
        public Application Application => AndroidHost.Device.Application;
        public virtual void OnCreate() { }
        [return: GeneratedEnum]
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public abstract IBinder OnBind(Intent intent);
        public virtual void OnDestroy() { }
        public void StopSelf() => AndroidHost.Device.StopService(this);
        public void StopSelf(int startId) { if (startId == LastStartId) StopSelf(); }
    }

    /// <summary>Runs each start Intent through OnHandleIntent on one worker thread, then stops itself.</summary>
    public abstract class IntentService : Service
    {
        readonly Queue<(Intent, int)> work = new Queue<(Intent, int)>(); bool running;
        protected IntentService() { }
        /// <summary>
        /// The name is ignored in this stub; the real IntentService uses it to name its worker
        /// thread.
        /// </summary>
        protected IntentService(string name) { }
        protected IntentService(IntPtr h, JniHandleOwnership t) : base(h, t) { }
        protected abstract void OnHandleIntent(Intent intent);
        public override IBinder OnBind(Intent intent) => null;
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            lock (work) { work.Enqueue((intent, startId)); if (running) return StartCommandResult.NotSticky; running = true; }
            AndroidHost.Device.Background(() =>
            {
                while (true)
                {
                    (Intent i, int id) w;
                    lock (work) { if (work.Count == 0) { running = false; return; } w = work.Dequeue(); }
                    OnHandleIntent(w.i);
                    // The stop waits until the queue is empty and is posted to the main looper, so
                    // with no main looper the service is never stopped; the real IntentService
                    // calls StopSelf(startId) after each intent.
                    lock (work) if (work.Count == 0) Looper.MainLooper?.Post(() => StopSelf(w.id), 0);
                }
            });
            return StartCommandResult.NotSticky;
        }
    }

    public class ActivityGroup : Activity
    {
        public ActivityGroup() { LocalActivityManager = new LocalActivityManager(this, false); }
        public ActivityGroup(bool singleActivityMode) { LocalActivityManager = new LocalActivityManager(this, singleActivityMode); }
        public LocalActivityManager LocalActivityManager { get; }
        protected override void OnResume() { base.OnResume(); LocalActivityManager.DispatchResume(); }
        protected override void OnPause() { base.OnPause(); LocalActivityManager.DispatchPause(IsFinishing); }
        protected override void OnStop() { base.OnStop(); LocalActivityManager.DispatchStop(); }
        protected override void OnDestroy() { base.OnDestroy(); LocalActivityManager.DispatchDestroy(IsFinishing); }
    }

    /// <summary>Hosts embedded child activities (of an ActivityGroup): each runs its lifecycle with this parent.</summary>
    public class LocalActivityManager : Java.Lang.Object
    {
        readonly Activity parent; readonly bool single;
        readonly Dictionary<string, Activity> kids = new Dictionary<string, Activity>();
        bool resumed;
        public LocalActivityManager(Activity parent, bool singleMode) { this.parent = parent; single = singleMode; }
        public Activity CurrentActivity { get; private set; }
        public Window StartActivity(string id, Intent intent)
        {
            var t = AndroidHost.Device.Resolve(intent) ?? throw new ActivityNotFoundException("No Activity found to handle " + intent);
            if (kids.TryGetValue(id, out var a))
            {
                if (a.GetType() == t && (intent.Flags & ActivityFlags.SingleTop) != 0 && !a.IsDestroyed)
                {
                    a.Intent = intent; a.DeliverNewIntent(intent); Current(id, a);
                    return a.Window;
                }
                DestroyActivity(id, true);
            }
            if (single && CurrentActivity != null) { CurrentActivity.PerformStop(); }
            a = AndroidHost.Device.Create(t);
            a.Intent = intent; a.Parent = parent; kids[id] = a;
            Current(id, a);
            a.PerformCreate(null);
            if (!a.IsDestroyed) a.PerformStart();
            if (resumed && !a.IsDestroyed) a.PerformResume();
            return a.Window;
        }
        void Current(string id, Activity a)
        {
            if (CurrentActivity != null && CurrentActivity != a) CurrentActivity.PerformPause();
            CurrentActivity = a;
        }
        public Window DestroyActivity(string id, bool finish)
        {
            if (!kids.TryGetValue(id, out var a)) return null;
            kids.Remove(id);
            if (finish) a.Finishing = true;
            a.PerformDestroy();
            if (CurrentActivity == a) CurrentActivity = null;
            return a.Window;
        }
        /// <summary>
        /// Empty in this stub, so the saved state of child activities is not restored; the real
        /// LocalActivityManager restores it from the bundle.
        /// </summary>
        public void DispatchCreate(Bundle state) { }
        public void DispatchResume() { resumed = true; CurrentActivity?.PerformResume(); }
        public void DispatchPause(bool finishing) { resumed = false; foreach (var a in kids.Values.ToList()) a.PerformPause(); }
        public void DispatchStop() { foreach (var a in kids.Values.ToList()) a.PerformStop(); }
        public void DispatchDestroy(bool finishing) { foreach (var id in kids.Keys.ToList()) DestroyActivity(id, finishing); }
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException { public ActivityNotFoundException(string m) : base(m) { } }

    public class ActivityManager : Java.Lang.Object
    {
        /// <summary>
        /// A fixed GLES version is reported here; the real ActivityManager reports the device's own
        /// version.
        /// </summary>
        public ConfigurationInfo DeviceConfigurationInfo { get; } = new ConfigurationInfo { ReqGlEsVersion = 0x30000 };
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public bool ExcludeFromRecents { get; set; }
        public bool ClearTaskOnLaunch { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public bool FinishOnTaskLaunch { get; set; }
        public bool HardwareAccelerated { get; set; }
        public string TaskAffinity { get; set; }
        public string ParentActivity { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; }
        public string Permission { get; set; }
        public string Process { get; set; }
        public bool IsolatedProcess { get; set; }
    }
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool Debuggable { get; set; }
        public bool LargeHeap { get; set; }
        public bool AllowBackup { get; set; }
        public bool HardwareAccelerated { get; set; }
        public bool UsesCleartextTraffic { get; set; }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPath { get; set; }
        public string DataPathPrefix { get; set; }
        public string DataMimeType { get; set; }
        public string Label { get; set; }
        public int Priority { get; set; }
    }
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UsesPermissionAttribute : Attribute
    {
        public UsesPermissionAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}

namespace Android.Content
{
    using System;
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Permission { get; set; }
    }
}
