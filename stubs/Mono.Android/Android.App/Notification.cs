// Stand-in for Android.App Notification(+Builder), NotificationManager, NotificationChannel and
// PendingIntent (Mono.Android). Posted notifications go to AndroidHost.Device.Notifications and its Log.
using System;
using Android.Content;
using Android.Graphics;

namespace Android.App
{
    [Flags] public enum NotificationDefaults { Sound = 1, Vibrate = 2, Lights = 4, All = -1 }
    public enum NotificationImportance { Unspecified = -1000, None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }
    public enum NotificationVisibility { Secret = -1, Private = 0, Public = 1 }
    public enum NotificationPriority { Min = -2, Low = -1, Default = 0, High = 1, Max = 2 }
    [Flags] public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x08000000, Immutable = 0x04000000 }

    public class Notification : Java.Lang.Object
    {
        public int Id { get; internal set; }
        public string Tag { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public string ChannelId { get; internal set; }
        public int SmallIcon { get; internal set; }
        public PendingIntent ContentIntent { get; set; }
        public bool AutoCancel { get; internal set; }
        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { }
            public Builder(Context context, string channelId) { n.ChannelId = channelId; }
            public Builder SetContentTitle(string t) { n.Title = t; return this; }
            public Builder SetContentText(string t) { n.Text = t; return this; }
            public Builder SetContentIntent(PendingIntent p) { n.ContentIntent = p; return this; }
            public Builder SetAutoCancel(bool b) { n.AutoCancel = b; return this; }
            public Builder SetSmallIcon(int icon) { n.SmallIcon = icon; return this; }
            /// <summary>
            /// SetLargeIcon, SetSound and SetDefaults ignore their argument here, whereas Android's
            /// builder stores it on the notification.
            /// </summary>
            public Builder SetLargeIcon(Bitmap b) => this;
            public Builder SetSound(Android.Net.Uri u) => this;
            public Builder SetDefaults(NotificationDefaults d) => this;
            public Builder SetChannelId(string id) { n.ChannelId = id; return this; }
            public Notification Build() => n;
        }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public NotificationVisibility LockscreenVisibility { get; set; }
        public void EnableVibration(bool b) { }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();
        public void Notify(int id, Notification n) => AndroidHost.Device.Notify(null, id, n);
        public void Cancel(int id) => AndroidHost.Device.Cancel(null, id);
        /// <summary>
        /// No channel is recorded here, so Notify works whatever ChannelId says; Android keeps the
        /// channel and its settings.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel c) { }
    }

    /// <summary>A stored intent; Send() starts it as its kind says (activity, service or broadcast).</summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Context ctx; readonly Intent intent; readonly int kind;
        PendingIntent(Context c, Intent i, int k) { ctx = c; intent = new Intent(i); kind = k; }
        /// <summary>
        /// requestCode and flags are ignored, so each call makes a new PendingIntent; Android uses
        /// them to match, update or cancel an existing one.
        /// </summary>
        public static PendingIntent GetActivity(Context c, int requestCode, Intent i, PendingIntentFlags f) => new PendingIntent(c, i, 0);
        public void Send()
        {
            if (kind == 0) AndroidHost.Device.Launch(new Intent(intent), null, -1);
            else if (kind == 1) AndroidHost.Device.StartService(intent);
            else AndroidHost.Device.SendBroadcast(intent);
        }
    }
}
