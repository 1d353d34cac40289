// Stand-in for Xamarin.Insights (analytics and crash reporting service): plain. Events are kept in
// Tracked on the device and sent nowhere; there are never pending crash reports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin
{
    public interface ITrackHandle
    {
        void Start();
        void Stop();
    }

    public static class Insights
    {
        /// <summary>What was identified, tracked and timed, one line each, oldest first.</summary>
        public static readonly List<string> Tracked = new List<string>();

        public static bool IsInitialized { get; private set; }

        public static event EventHandler<bool> HasPendingCrashReport;

        public static void Initialize(string apiKey, Android.Content.Context appContext, bool blockOnStartupCrashes = true) { IsInitialized = true; }

        public static void Identify(string uid, IDictionary<string, string> table) { Tracked.Add("identify " + uid + Format(table)); }

        public static void Track(string trackIdentifier, IDictionary<string, string> table = null) { Tracked.Add("track " + trackIdentifier + Format(table)); }

        public static ITrackHandle TrackTime(string identifier, string key, string value) => new TimeHandle(identifier + " " + key + "=" + value);

        public static Task PurgePendingCrashReports() => Task.CompletedTask;

        static string Format(IDictionary<string, string> t) => t == null ? "" : " " + string.Join(", ", t.Select(p => p.Key + "=" + p.Value));

        class TimeHandle : ITrackHandle
        {
            readonly string name; DateTime started;
            public TimeHandle(string name) { this.name = name; }
            public void Start() { started = DateTime.Now; }
            public void Stop() { Tracked.Add("time " + name + " " + (DateTime.Now - started).TotalSeconds.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "s"); }
        }
    }
}
