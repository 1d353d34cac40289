// Stand-in for Xamarin.Forms.Platform.Android (Forms.Init): sets Xamarin.Forms up on the Android
// host stand-in: Device.PlatformServices (main thread, timers, sizes, storage), Device.Info, the
// phone idiom, system resources, and the alert dialog that Page.DisplayAlert asks for.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using AContext = global::Android.Content.Context;
using AHandler = global::Android.OS.Handler;
using ALooper = global::Android.OS.Looper;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>The context of the last Init (the activity about to show Forms pages).</summary>
        public static AContext Context { get; private set; }

        public static void Init(AContext activity, global::Android.OS.Bundle bundle)
        {
            Context = activity;
            if (IsInitialized) return;
            Device.PlatformServices = new PlatformServices();
            Device.Info = new AndroidDeviceInfo(activity);
            // Always the phone idiom, where Xamarin.Forms on Android picks the tablet idiom on
            // large screens.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<SystemResources>();
            IsInitialized = true;
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Forms), Page.AlertSignalName, (page, args) =>
                Platform.Android.PageHost.ShowAlert(args));
        }

        static void Post(Action a) => new AHandler(ALooper.MainLooper).Post(a);

        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => ALooper.MyLooper() != ALooper.MainLooper;
            public string RuntimePlatform => Device.Android;
            /// <summary>
            /// Always light, where Xamarin.Forms follows the device's night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public void BeginInvokeOnMainThread(Action action) => Post(action);
            public Ticker CreateTicker() => new HandlerTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10, NamedSize.Medium => 17, NamedSize.Large => 22, NamedSize.Body => 16, NamedSize.Caption => 12,
                NamedSize.Subtitle => 16, NamedSize.Title => 24, _ => 14,
            };
            public Color GetNamedColor(string name) => Color.Default;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
            public IIsolatedStorageFile GetUserStoreForApplication() => new Store(Path.Combine(Context.FilesDir.AbsolutePath, "forms"));
            public void OpenUriAction(Uri uri)
            {
                var i = new global::Android.Content.Intent(global::Android.Content.Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString()));
                i.AddFlags(global::Android.Content.ActivityFlags.NewTask);
                Context.StartActivity(i);
            }
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                var h = new AHandler(ALooper.MainLooper);
                Action tick = null;
                tick = () => { if (callback()) h.PostDelayed(tick, (long)interval.TotalMilliseconds); };
                h.PostDelayed(tick, (long)interval.TotalMilliseconds);
            }
            public void QuitApplication() { }
            /// <summary>
            /// Every view measures 0 by 0, where Xamarin.Forms measures the view's Android
            /// renderer.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
        }

        /// <summary>Animation frames every 16 ms on the UI thread while an animation runs.</summary>
        class HandlerTicker : Ticker
        {
            Timer timer;
            protected override void EnableTimer() { timer = new Timer(_ => Post(() => SendSignals(16)), null, 16, 16); }
            protected override void DisableTimer() { timer?.Dispose(); timer = null; }
        }

        class AndroidDeviceInfo : DeviceInfo
        {
            readonly global::Android.Util.DisplayMetrics m;
            public AndroidDeviceInfo(AContext c) { m = c.Resources.DisplayMetrics; }
            public override Size PixelScreenSize => new Size(m.WidthPixels, m.HeightPixels);
            public override Size ScaledScreenSize => new Size(m.WidthPixels / m.Density, m.HeightPixels / m.Density);
            public override double ScalingFactor => m.Density;
        }

        /// <summary>Files of Application.Properties and the like, in the app's files folder.</summary>
        class Store : IIsolatedStorageFile
        {
            readonly string root;
            public Store(string root) { this.root = root; Directory.CreateDirectory(root); }
            string P(string p) => Path.Combine(root, p);
            public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(P(path)); return Task.CompletedTask; }
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(P(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(P(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult((DateTimeOffset)File.GetLastWriteTimeUtc(P(path)));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(P(path), mode, access));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(P(path), mode, access, share));
        }
    }

    /// <summary>Application.Current asks for the system resources; there are none beyond the defaults.</summary>
    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
