// Stand-in for Google Play Services messaging (Android.Gms.Gcm, Android.Gms.Iid): push delivery is a
// service. A push reaches the app when the device delivers the GCM receive Intent
// ("com.google.android.c2dm.intent.RECEIVE", extras = message data, "from" = sender) to the app's
// listener service; tokens are made up from the sender id and the device, with no network.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Gms.Gcm
{
    public abstract class GcmListenerService : Service
    {
        public override IBinder OnBind(Intent intent) => null;

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            if (intent?.Action == "com.google.android.c2dm.intent.RECEIVE")
                OnMessageReceived(intent.GetStringExtra("from"), intent.Extras);
            return StartCommandResult.NotSticky;
        }

        public virtual void OnMessageReceived(string from, Bundle data) { }
    }

    public class GcmPubSub
    {
        /// <summary>Topic subscriptions made on this device, as "token topic".</summary>
        public static readonly List<string> Subscriptions = new List<string>();
        static readonly GcmPubSub instance = new GcmPubSub();

        public static GcmPubSub GetInstance(Context context) => instance;

        public void Subscribe(string registrationToken, string topic, Bundle extras)
        {
            lock (Subscriptions) Subscriptions.Add(registrationToken + " " + topic);
        }
    }
}

namespace Android.Gms.Gcm.Iid
{
    public class InstanceID
    {
        readonly Context context;
        InstanceID(Context context) { this.context = context; }

        public static InstanceID GetInstance(Context context) => new InstanceID(context);

        /// <summary>A token made up from the sender id, scope, app and device data folder; the same each time.</summary>
        public string GetToken(string authorizedEntity, string scope, Bundle extras)
        {
            var seed = authorizedEntity + "|" + scope + "|" + context.PackageName + "|" + context.FilesDir?.AbsolutePath;
            return "iid-" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(seed))).Substring(0, 40).ToLowerInvariant();
        }
    }
}

namespace Android.Gms.Iid
{
    /// <summary>Told of a token refresh by the Intent "com.google.android.gms.iid.InstanceID".</summary>
    public abstract class InstanceIDListenerService : Service
    {
        public override IBinder OnBind(Intent intent) => null;

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            if (intent?.Action == "com.google.android.gms.iid.InstanceID") OnTokenRefresh();
            return StartCommandResult.NotSticky;
        }

        public virtual void OnTokenRefresh() { }
    }
}
