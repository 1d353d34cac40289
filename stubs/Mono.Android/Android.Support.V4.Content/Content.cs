// Stand-in for Android.Support.V4.Content (support library): ContextCompat permission checks and the
// in-process LocalBroadcastManager.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);
    }

    public class LocalBroadcastManager : Java.Lang.Object
    {
        static readonly LocalBroadcastManager one = new LocalBroadcastManager();
        readonly List<(BroadcastReceiver r, IntentFilter f)> rs = new List<(BroadcastReceiver, IntentFilter)>();
        public static LocalBroadcastManager GetInstance(Context context) => one;
        public void RegisterReceiver(BroadcastReceiver r, IntentFilter f) { lock (rs) rs.Add((r, f)); }
        public void UnregisterReceiver(BroadcastReceiver r) { lock (rs) rs.RemoveAll(x => x.r == r); }
        public bool SendBroadcast(Intent intent)
        {
            List<BroadcastReceiver> hit; lock (rs) hit = rs.Where(x => x.f.Matches(intent)).Select(x => x.r).ToList();
            var ctx = Android.App.Application.Context;
            // With no main looper no receiver runs, yet true is still returned; the library always
            // delivers matched broadcasts.
            foreach (var r in hit) Android.OS.Looper.MainLooper?.Post(() => r.OnReceive(ctx, intent), 0);
            return hit.Count > 0;
        }
    }
}

namespace Android.Support.V4.Content.Res
{
    /// <summary>The namespace the app imports (ResourcesCompat); the app calls none of its members.</summary>
    public static class ResourcesCompat { }
}
