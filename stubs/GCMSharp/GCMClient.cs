// Stand-in for GCMSharp.Client (PushSharp's GCM client): push is a service. Register makes up a
// registration id from the sender ids and the device (no network) and hands it to the app's
// GCMBaseIntentService subclass as Google would, through a REGISTRATION Intent; a push that the device
// delivers ("com.google.android.c2dm.intent.RECEIVE") goes through GCMBroadcastReceiver<T> to OnMessage.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Android.App;
using Android.Content;

namespace GCMSharp.Client
{
    public static class GCMRegistrar
    {
        internal const string ActionRegistration = "com.google.android.c2dm.intent.REGISTRATION";
        internal const string ActionReceive = "com.google.android.c2dm.intent.RECEIVE";
        const string Prefs = "com.google.android.gcm";

        public static void CheckDevice(Context context) { }
        public static void CheckManifest(Context context) { }

        public static void Register(Context context, params string[] senderIds)
        {
            // The app's service is in the app's assembly, where the device finds its other components.
            var service = AndroidHost.Device.App?.GetTypes().FirstOrDefault(t => !t.IsAbstract && typeof(GCMBaseIntentService).IsAssignableFrom(t));
            if (service == null) throw new InvalidOperationException("No GCMBaseIntentService in the app");
            var seed = string.Join(",", senderIds) + "|" + context.PackageName + "|" + context.FilesDir?.AbsolutePath;
            var intent = new Intent(context, service);
            intent.SetAction(ActionRegistration);
            intent.PutExtra("registration_id", "APA91" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(seed))).Substring(0, 48));
            context.StartService(intent);
        }

        public static string GetRegistrationId(Context context) =>
            context.GetSharedPreferences(Prefs, FileCreationMode.Private).GetString("regId", "");

        internal static void SetRegistrationId(Context context, string id)
        {
            var e = context.GetSharedPreferences(Prefs, FileCreationMode.Private).Edit();
            e.PutString("regId", id);
            e.Commit();
        }
    }

    /// <summary>Handles the GCM Intents on the IntentService worker thread.</summary>
    public abstract class GCMBaseIntentService : IntentService
    {
        protected GCMBaseIntentService(params string[] senderIds) : base("GCMIntentService") { }

        protected override void OnHandleIntent(Intent intent)
        {
            if (intent?.Action == GCMRegistrar.ActionRegistration)
            {
                var id = intent.GetStringExtra("registration_id");
                var error = intent.GetStringExtra("error");
                var unregistered = intent.GetStringExtra("unregistered");
                if (error == "SERVICE_NOT_AVAILABLE") OnRecoverableError(this, error);
                else if (error != null) OnError(this, error);
                else if (unregistered != null) { GCMRegistrar.SetRegistrationId(this, ""); OnUnRegistered(this, unregistered); }
                else if (id != null) { GCMRegistrar.SetRegistrationId(this, id); OnRegistered(this, id); }
            }
            else if (intent?.Action == GCMRegistrar.ActionReceive)
                OnMessage(this, intent);
        }

        protected abstract void OnRegistered(Context context, string registrationId);
        protected abstract void OnUnRegistered(Context context, string registrationId);
        protected abstract void OnMessage(Context context, Intent intent);
        protected abstract void OnError(Context context, string errorId);
        protected virtual bool OnRecoverableError(Context context, string errorId) => true;
    }

    /// <summary>Passes the GCM Intents it receives on to the app's service T.</summary>
    public class GCMBroadcastReceiver<T> : BroadcastReceiver where T : GCMBaseIntentService
    {
        public override void OnReceive(Context context, Intent intent)
        {
            var i = new Intent(intent);
            i.SetClass(context, typeof(T));
            context.StartService(i);
        }
    }
}
