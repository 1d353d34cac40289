// Stand-in for the Android device (Mono.Android host, public AndroidHost API): the UI thread, the app's
// Application object, the activity back stack, services, broadcasts, notifications and a log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;

namespace AndroidHost
{
    public static class Device
    {
        static readonly List<Activity> stack = new List<Activity>();
        static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        static readonly List<(Context ctx, BroadcastReceiver r, IntentFilter f)> receivers = new List<(Context, BroadcastReceiver, IntentFilter)>();
        static readonly List<(IServiceConnection c, Service s, Intent i)> bound = new List<(IServiceConnection, Service, Intent)>();
        static int bg, startIds;
        static string dataDir;
        sealed class Ctx : ContextWrapper { }
        internal static readonly Context Fallback = new Ctx();

        public static Assembly App { get; private set; }
        public static string DataDir { get => dataDir ??= Path.Combine(Path.GetTempPath(), "androidhost-data"); private set => dataDir = value; }
        public static Application Application { get; private set; }
        /// <summary>Log lines: Android.Util.Log, intents for other apps, notifications, crashes.</summary>
        public static List<string> Log { get; } = new List<string>();
        /// <summary>Notifications posted and not cancelled, oldest first.</summary>
        public static List<Notification> Notifications { get; } = new List<Notification>();
        /// <summary>The back stack, bottom..top, live activities only.</summary>
        public static IReadOnlyList<Activity> Activities { get { lock (stack) return stack.Where(a => !a.IsDestroyed).ToList(); } }
        public static Activity Top => Activities.LastOrDefault();
        static string package;
        // The manifest's package, as Android names an installed app.
        internal static string PackageName => package ??= (App?.GetManifestResourceStream("Properties/AndroidManifest.xml") is Stream s
            ? (string)System.Xml.Linq.XDocument.Load(s).Root.Attribute("package") : null) ?? App?.GetName().Name?.ToLowerInvariant() ?? "app";

        internal static void AddLog(string line) { lock (Log) Log.Add(line); }

        /// <summary>Boots the app: UI thread, [Application] class, then the MainLauncher activity.</summary>
        public static void Start(Assembly app, string dataDir)
        {
            if (Looper.MainLooper != null) { Run(Kill); Looper.MainLooper.Quit(); Looper.MainLooper = null; }
            App = app; package = null; DataDir = dataDir; Directory.CreateDirectory(dataDir);
            // Personal (MyDocuments) is the app's files folder, as on Android.
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Android.OS.Environment.Dir("files").AbsolutePath);
            Res.App = app; Prefs.Reset(); Application = null;
            lock (services) services.Clear();
            lock (receivers) receivers.Clear();
            lock (Notifications) Notifications.Clear();
            using (var ready = new ManualResetEventSlim())
            {
                var t = new Thread(() => { Looper.PrepareMainLooper(); ready.Set(); Looper.Loop(); }) { IsBackground = true, Name = "main" };
                t.Start(); ready.Wait();
            }
            Run(() =>
            {
                var at = Types<Application>().OrderBy(x => x.GetCustomAttribute<ApplicationAttribute>() == null).FirstOrDefault() ?? typeof(Application);
                Application = (Application)New(at);
                Application.OnCreate();
                var main = MainActivity() ?? throw new InvalidOperationException("the app has no [Activity(MainLauncher = true)]");
                var i = new Intent(Application, main).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).AddFlags(ActivityFlags.NewTask);
                Launch(i, null, -1);
            });
        }

        /// <summary>Runs the action on the UI thread, then waits until the UI thread is idle.</summary>
        public static void Run(Action a)
        {
            var l = Looper.MainLooper ?? throw new InvalidOperationException("the device is not started");
            if (l.IsCurrent) { a(); return; }
            var err = l.RunAndWait(a);
            if (err != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(err).Throw();
            WaitIdle();
        }

        /// <summary>Waits until no UI work is due within ~200 ms, no async operation is pending and no worker runs.</summary>
        public static bool WaitIdle(int timeoutMs = 5000)
        {
            var l = Looper.MainLooper; if (l == null || l.IsCurrent) return true;
            var end = System.Environment.TickCount64 + timeoutMs; int quiet = 0;
            while (System.Environment.TickCount64 < end)
            {
                if (l.Idle(200) && Volatile.Read(ref bg) == 0) { if (++quiet >= 3) return true; }
                else quiet = 0;
                Thread.Sleep(15);
            }
            return false;
        }

        /// <summary>Presses the back key on the top activity.</summary>
        public static void Back() => Run(() => Top?.OnBackPressed());

        // ---- work off the UI thread that idleness waits for
        /// <summary>Runs the action on a new background thread (with the name, if given); what it throws goes to AndroidEnvironment.Raise.</summary>
        internal static Thread Background(Action a, string name = null)
        {
            Interlocked.Increment(ref bg);
            var t = new Thread(() => { try { a(); } catch (Exception e) { Android.Runtime.AndroidEnvironment.Raise(e); } finally { Interlocked.Decrement(ref bg); } }) { IsBackground = true, Name = name };
            t.Start();
            return t;
        }
        static void Post(Action a) { var l = Looper.MainLooper; if (l == null) a(); else l.Post(a, 0); }

        // ---- types of the app
        /// <summary>The assembly's types; when some fail to load, the ones that did.</summary>
        internal static Type[] LoadedTypes(Assembly a)
        {
            try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
        }
        /// <summary>Runs a reflection call; an exception of the called code comes out as itself, its stack trace kept.</summary>
        internal static object Unwrapped(Func<object> call)
        {
            try { return call(); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
        static IEnumerable<Type> Types<T>() => App == null ? Enumerable.Empty<Type>() : LoadedTypes(App).Where(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract);
        internal static object New(Type t)
        {
            var c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return Unwrapped(() =>
            {
                var o = c != null ? c.Invoke(null) : Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer }, null);
                (o as ContextWrapper)?.Attach(Fallback);
                return o;
            });
        }
        internal static Activity Create(Type t) => (Activity)New(t);
        static string Name(Type t) => t.GetCustomAttribute<ActivityAttribute>()?.Name ?? t.GetCustomAttribute<ServiceAttribute>()?.Name ?? t.GetCustomAttribute<BroadcastReceiverAttribute>()?.Name;
        static Type ByName<T>(ComponentName c) => c.Type != null ? (typeof(T).IsAssignableFrom(c.Type) && !c.Type.IsAbstract ? c.Type : null) : Types<T>().FirstOrDefault(t => t.FullName == c.ClassName || Name(t) == c.ClassName || t.Name == c.ClassName);
        /// <summary>App types with an [IntentFilter] that names the intent's action (and, when asked, every category of the intent).</summary>
        static IEnumerable<Type> ByAction<T>(Intent i, bool categories = false) => i.Action == null ? Enumerable.Empty<Type>() :
            Types<T>().Where(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions?.Contains(i.Action) == true && (!categories || i.Categories.All(c => f.Categories?.Contains(c) == true))));
        /// <summary>The app's [Activity(MainLauncher = true)], or null.</summary>
        internal static Type MainActivity() => Types<Activity>().FirstOrDefault(x => x.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        /// <summary>The app activity an intent names (component, else an [IntentFilter] action other than MAIN), or null.</summary>
        internal static Type Resolve(Intent i) => i.Component != null ? ByName<Activity>(i.Component) : i.Action == Intent.ActionMain ? null : ByAction<Activity>(i).FirstOrDefault();
        internal static string Label(Type t) => t.GetCustomAttribute<ActivityAttribute>()?.Label is string s && s.StartsWith("@string/") ? Res.Resources.GetString(Res.RefId(s)) : t.GetCustomAttribute<ActivityAttribute>()?.Label;

        // ---- activities
        internal static void Launch(Intent intent, Activity from, int requestCode)
        {
            var t = Resolve(intent);
            // An intent that names no activity of the app is only logged, unless it names this
            // package explicitly, while Android starts another app that handles it or throws
            // ActivityNotFoundException when none does.
            if (t == null)
            {
                if (intent.Component != null && intent.Component.PackageName == PackageName) throw new ActivityNotFoundException("Unable to find explicit activity class {" + intent.Component.ClassName + "}");
                AddLog("startActivity " + intent + (intent.Extras is Bundle b ? " extras=" + b : ""));
                return;
            }
            intent = new Intent(intent);
            Post(() => DoLaunch(t, intent, from, requestCode));
        }

        static void DoLaunch(Type t, Intent intent, Activity from, int requestCode)
        {
            var f = intent.Flags; var attr = t.GetCustomAttribute<ActivityAttribute>();
            var live = Activities.ToList();
            if ((f & ActivityFlags.ClearTask) != 0 && (f & ActivityFlags.NewTask) != 0)
                foreach (var a in Enumerable.Reverse(live)) Destroy(a);
            else
            {
                var existing = live.LastOrDefault(a => a.GetType() == t);
                bool singleTop = (f & ActivityFlags.SingleTop) != 0 || attr?.LaunchMode == Android.Content.PM.LaunchMode.SingleTop;
                bool clearTop = (f & ActivityFlags.ClearTop) != 0 || attr?.LaunchMode == Android.Content.PM.LaunchMode.SingleTask || attr?.LaunchMode == Android.Content.PM.LaunchMode.SingleInstance;
                if (existing != null && (clearTop || (f & ActivityFlags.ReorderToFront) != 0 || singleTop && existing == live.Last()))
                {
                    if (clearTop) foreach (var a in live.Skip(live.IndexOf(existing) + 1).Reverse()) Destroy(a);
                    if (clearTop && !singleTop && (f & ActivityFlags.ClearTop) != 0) Destroy(existing);
                    else
                    {
                        var top = Top;
                        if (top != existing) { top?.PerformPause(); lock (stack) { stack.Remove(existing); stack.Add(existing); } }
                        existing.Intent = intent; existing.DeliverNewIntent(intent); existing.PerformResume();
                        if (top != existing) top?.PerformStop();
                        return;
                    }
                }
            }
            var prev = Top;
            var n = Create(t);
            n.Intent = intent; n.RequestCode = requestCode; n.Caller = requestCode >= 0 ? from : null;
            prev?.PerformPause();
            lock (stack) stack.Add(n);
            try { n.PerformCreate(null); if (!n.Finishing) n.PerformResume(); }
            catch { lock (stack) stack.Remove(n); if (prev != null && !prev.IsDestroyed) prev.PerformResume(); throw; }
            if (prev != null && !prev.IsDestroyed)
            {
                prev.PerformStop();
                var pa = prev.GetType().GetCustomAttribute<ActivityAttribute>();
                if ((pa?.NoHistory == true || (prev.Intent?.Flags & ActivityFlags.NoHistory) != 0) && !prev.Finishing) prev.Finish();
            }
        }

        internal static void Finish(Activity a) => Post(() =>
        {
            bool wasTop = a == Top;
            Destroy(a);
            var top = Top;
            if (wasTop && top != null) top.PerformResume();
        });

        /// <summary>Takes an activity off the stack: pause, result to its caller, stop, destroy.</summary>
        static void Destroy(Activity a)
        {
            if (a.IsDestroyed) return;
            a.Finishing = true;
            a.PerformPause();
            lock (stack) stack.Remove(a);
            if (a.RequestCode >= 0 && a.Caller != null && !a.Caller.IsDestroyed) a.Caller.DeliverResult(a.RequestCode, a.ResultCode, a.ResultData);
            a.PerformDestroy();
            // The activity's dialog windows go with it (Android logs them as leaked windows).
            lock (Screen.Dialogs) Screen.Dialogs.RemoveAll(d => d.Context == a);
        }

        /// <summary>Every activity and service is destroyed, as when the process ends.</summary>
        internal static void Kill()
        {
            foreach (var a in Activities.Reverse()) Destroy(a);
            Service[] s; lock (services) { s = services.Values.ToArray(); services.Clear(); }
            foreach (var x in s) x.OnDestroy();
            AddLog("process killed");
        }

        internal static void RequestPermissions(Activity a, string[] perms, int code, Android.Support.V4.App.Fragment f = null) => Post(() =>
        {
            var g = perms.Select(Permission).ToArray();
            if (f != null) f.OnRequestPermissionsResult(code, perms, g); else a.DeliverPermissions(code, perms, g);
        });
        /// <summary>
        /// Every permission is granted, and requests are answered with no prompt, while Android
        /// grants dangerous permissions only after the user approves them.
        /// </summary>
        internal static Android.Content.PM.Permission Permission(string p) => Android.Content.PM.Permission.Granted;

        // ---- services
        internal static Type ServiceType(Intent i) => i.Component != null ? ByName<Service>(i.Component) : ByAction<Service>(i).FirstOrDefault();
        static Service Running(Type t, out bool created)
        {
            lock (services)
            {
                created = !services.TryGetValue(t, out var s);
                if (created) services[t] = s = (Service)New(t);
                return s;
            }
        }
        public static ComponentName StartService(Intent intent)
        {
            var t = ServiceType(intent);
            if (t == null) { AddLog("startService " + intent); return null; }
            intent = new Intent(intent);
            Post(() =>
            {
                var s = Running(t, out var created);
                if (created) s.OnCreate();
                // One counter serves all services, so a service's start ids can skip numbers,
                // while Android numbers each service's starts separately.
                s.LastStartId = ++startIds;
                s.OnStartCommand(intent, 0, s.LastStartId);
            });
            return new ComponentName(PackageName, t.FullName);
        }
        internal static bool StopService(Intent intent) { var t = ServiceType(intent); Service s = null; lock (services) if (t != null) services.TryGetValue(t, out s); if (s == null) return false; StopService(s); return true; }
        internal static void StopService(Service s)
        {
            lock (services) { if (!services.TryGetValue(s.GetType(), out var x) || x != s) return; if (bound.Any(b => b.s == s)) return; services.Remove(s.GetType()); }
            Post(s.OnDestroy);
        }
        internal static bool BindService(Intent intent, IServiceConnection conn)
        {
            var t = ServiceType(intent); if (t == null) return false;
            Post(() =>
            {
                var s = Running(t, out var created); if (created) s.OnCreate();
                var b = s.OnBind(intent); lock (services) bound.Add((conn, s, intent));
                conn.OnServiceConnected(new ComponentName(PackageName, t.FullName), b);
            });
            return true;
        }
        internal static void UnbindService(IServiceConnection conn)
        {
            (IServiceConnection c, Service s, Intent i) b;
            lock (services) { b = bound.FirstOrDefault(x => x.c == conn); if (b.s == null) return; bound.Remove(b); }
            StopService(b.s);
        }
        /// <summary>JobIntentService.EnqueueWork: the service handles the work on a worker thread.</summary>
        internal static void Enqueue(Type t, Intent work, Action<Service, Intent> handle) => Post(() =>
        {
            var s = Running(t, out var created); if (created) s.OnCreate();
            Background(() => { handle(s, work); Post(() => StopService(s)); });
        });

        // ---- broadcasts
        /// <summary>Delivers a broadcast to registered receivers, [BroadcastReceiver] classes and, as Play Services' receiver
        /// does for push, to [Service] classes whose [IntentFilter] names the action (whatever its categories). GCM sends
        /// a push with the app's package as category.</summary>
        public static void SendBroadcast(Intent intent)
        {
            intent = new Intent(intent);
            List<(Context, BroadcastReceiver, IntentFilter)> dyn; lock (receivers) dyn = receivers.Where(r => r.f.Matches(intent)).ToList();
            // A receiver's filter matches when it names the action and every category of the intent (Android's rule).
            var stat = intent.Component != null ? new[] { ByName<BroadcastReceiver>(intent.Component) }.Where(t => t != null) : ByAction<BroadcastReceiver>(intent, categories: true);
            var ctx = Android.App.Application.Context;
            foreach (var (c, r, _) in dyn) Post(() => r.OnReceive(c, intent));
            foreach (var t in stat) Post(() => ((BroadcastReceiver)New(t)).OnReceive(ctx, intent));
            if (intent.Component == null) foreach (var t in ByAction<Service>(intent)) StartService(new Intent(intent).SetComponent(new ComponentName(PackageName, t.FullName)));
        }
        /// <summary>
        /// The result is always null here, while Android returns the current sticky broadcast that
        /// matches the filter.
        /// </summary>
        internal static Intent Register(Context c, BroadcastReceiver r, IntentFilter f) { lock (receivers) receivers.Add((c, r, f)); return null; }
        internal static void Unregister(BroadcastReceiver r) { lock (receivers) if (receivers.RemoveAll(x => x.r == r) == 0) throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + r); }

        // ---- notifications
        internal static void Notify(string tag, int id, Notification n)
        {
            n.Id = id; n.Tag = tag;
            lock (Notifications) { Notifications.RemoveAll(x => x.Id == id && x.Tag == tag); Notifications.Add(n); }
            AddLog("notification " + id + ": " + n.Title + " - " + n.Text);
        }
        internal static void Cancel(string tag, int id) { lock (Notifications) Notifications.RemoveAll(x => x.Id == id && x.Tag == tag); }
        internal static void CancelAll() { lock (Notifications) Notifications.Clear(); }
    }
}
