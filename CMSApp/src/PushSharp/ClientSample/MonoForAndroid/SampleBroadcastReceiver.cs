/*
 * Handles GCM push traffic for the app: the receiver takes GCM broadcasts and passes them to the
 * intent service, whose overrides handle each event. OnRegistered saves a device ID and push token
 * in preferences and reports them to the CMS web service, with or without the selected branch,
 * then sends a pending "UNREGISTER" request if one is flagged. OnMessage drops a repeat of the
 * last message within five minutes, saves it as the new last message, marks personal-inbox pushes,
 * and posts a system notification. All state between calls lives in UserDataHelper preference keys
 * such as "DeviceId", "pushtoken", "needUnregister" and "last_msg".
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Widget;
using System.Text;
using Velrivel.CMSApi;
using MobileCMSWebservice = Velrivel.CMSApi.MobileCMSWebservice;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Objects;
using System.ComponentModel;

using GCMSharp;
using GCMSharp.Client;

namespace PushSharp.ClientSample.MonoForAndroid
{
	/// <summary>
	/// Only broadcasts from senders holding the SEND permission are delivered; the three filters
	/// cover incoming messages, registration results and retry requests.
	/// </summary>
	[global::Android.Content.BroadcastReceiver(Permission="com.google.android.c2dm.permission.SEND")]
	[global::Android.App.IntentFilter(new string[]{"com.google.android.c2dm.intent.RECEIVE"}, Categories=new string[]{"com.velrivel.elriza"})]
	[global::Android.App.IntentFilter(new string[]{"com.google.android.c2dm.intent.REGISTRATION"}, Categories=new string[]{"com.velrivel.elriza"})]
	[global::Android.App.IntentFilter(new string[]{"com.google.android.gcm.intent.RETRY"}, Categories=new string[]{"com.velrivel.elriza"})]
	public class SampleBroadcastReceiver : GCMBroadcastReceiver<GCMIntentService>
	{
		// The new modifier hides the base class member of the same name, so code reading it
		// through this type gets this value.
		public new const string SENDER_ID = "YOUR_GCM_SENDER_ID";

		/// <summary>
		/// Constant used for log output.
		/// </summary>
		public const string TAG = "CMSApp-GCM";

		public SampleBroadcastReceiver ()
		{
		}
	}

	[Service] //Must use the service tag
	public class GCMIntentService : GCMBaseIntentService
	{
		/// <summary>
		/// Holds only the latest ID for this service instance; later calls compare against the copy
		/// saved under "pushtoken", not this field.
		/// </summary>
		public string RegistrationId;

		public GCMIntentService() : base("YOUR_GCM_SENDER_ID")
		{
		}

		/// <summary>
		/// Compares the new registration ID with the stored token, saves both keys, and posts an
		/// asynchronous register request; exceptions anywhere in the body are caught and dropped.
		/// </summary>
		protected override void OnRegistered(Context context, string registrationId)
		{
			try
			{
				this.RegistrationId = registrationId;

				// An empty result here means the device has never registered, which forces the
				// server call below.
				string deviceId = UserDataHelper.Prefs_GetString("DeviceId", string.Empty ); 
				string storedToken = UserDataHelper.Prefs_GetString("pushtoken", string.Empty );
				// Server registration happens on the first call, when no DeviceId is stored yet,
				// and again whenever a new registration ID replaces the stored token.
				if (String.IsNullOrEmpty (deviceId) || (storedToken != registrationId && storedToken != "UNREGISTER")) {
					// The GUID is made once and saved, so later token changes reuse the same
					// device ID.
					if (String.IsNullOrEmpty (deviceId))
						deviceId = Guid.NewGuid().ToString();
					// Both values are saved before the web call is made, so the stored token
					// changes even if the async request later fails.
					UserDataHelper.Prefs_StartEdit ();
					UserDataHelper.Prefs_PutString ("pushtoken", registrationId);
					UserDataHelper.Prefs_PutString ("DeviceId", deviceId);
					UserDataHelper.Prefs_EndEdit ();
				

			
					MobileCMSWebservice.MobileCMSWebservice webService = Helper.GetWebService ();
					// With branches enabled but no branch selected, neither request is sent,
					// though the token was already saved above.
					if (Helper.AppHasBranches (Configuration.I.AppConfig.SubscriptionTypeValue ) && Configuration.I.SelectedBranch != null) {
						// Errors are shown as a toast only in debuggable builds; otherwise a
						// failed request leaves no trace.
						webService.RegisterForPushWithBranchCompleted += delegate(object se, AsyncCompletedEventArgs args) {
							if (args.Error != null && CMSApp.SystemHelper.IsDebugable ()) {
								Toast.MakeText (context, "Error when registering for push with branch. message: " + args.Error.Message, ToastLength.Long).Show ();
							}
						};
						if (!string.IsNullOrEmpty (registrationId)) {
							// The hash covers the plain concatenation, e.g. device "d1", token
							// "t9", app ID "5" hashes "d1t95".
							webService.RegisterForPushWithBranchAsync (Helper.PasswordHash (deviceId + registrationId + Configuration.I.AppConfig.AppId), deviceId, registrationId, Configuration.I.AppConfig.AppId, "android", ((ContribContentObject)Configuration.I.SelectedBranch).ContribId);
						}
					} else if (!Helper.AppHasBranches (Configuration.I.AppConfig.SubscriptionTypeValue)) {
						webService.RegisterForPushCompleted += delegate(object sender, AsyncCompletedEventArgs args) {
							if (args.Error != null && CMSApp.SystemHelper.IsDebugable ()) {
								Toast.MakeText (context, "Error when registering for push. message: " + args.Error.Message, ToastLength.Long).Show ();
							}
						};
						if (!string.IsNullOrEmpty (registrationId)) {
							webService.RegisterForPushAsync (Helper.PasswordHash (deviceId + registrationId + Configuration.I.AppConfig.AppId), deviceId, registrationId, Configuration.I.AppConfig.AppId, "android");
						}
					}
				}

				// Runs after the registration block, so on a first call a pending unregister sends a
				// second request right after the real registration.
				bool needUnregister = UserDataHelper.Prefs_GetBool ("needUnregister", false);

				// Sends the literal token "UNREGISTER" in place of a real registration ID, using
				// the same endpoints as registration.
				if (needUnregister) {
					//register with unregister string

					string storedDeviceId = UserDataHelper.Prefs_GetString ("DeviceId", string.Empty); 
					// Once "UNREGISTER" is stored, the check above no longer re-registers on later
					// token changes while a device ID exists.
					string registrationid = "UNREGISTER";
					UserDataHelper.Prefs_StartEdit ();
					UserDataHelper.Prefs_PutString ("pushtoken", registrationid);
					// The flag is cleared before the request goes out, so the unregister is
					// attempted only once whatever its result.
					UserDataHelper.Prefs_PutBool ("needUnregister", false);
					UserDataHelper.Prefs_EndEdit ();


					MobileCMSWebservice.MobileCMSWebservice webService = Helper.GetWebService ();
					if (Helper.AppHasBranches (Configuration.I.AppConfig.SubscriptionTypeValue) && Configuration.I.SelectedBranch != null) {
						webService.RegisterForPushWithBranchCompleted += delegate(object se, AsyncCompletedEventArgs args) {
							if (args.Error != null && CMSApp.SystemHelper.IsDebugable ()) {
								Toast.MakeText (context, "Error when registering for push with branch. message: " + args.Error.Message, ToastLength.Long).Show ();
							}
						};
						if (!string.IsNullOrEmpty (registrationid)) {
							webService.RegisterForPushWithBranchAsync (Helper.PasswordHash (storedDeviceId + registrationid + Configuration.I.AppConfig.AppId), storedDeviceId, registrationid, Configuration.I.AppConfig.AppId, "android", ((ContribContentObject)Configuration.I.SelectedBranch).ContribId);
						}
					} else if (!Helper.AppHasBranches (Configuration.I.AppConfig.SubscriptionTypeValue)) {
						webService.RegisterForPushCompleted += delegate(object sender, AsyncCompletedEventArgs args) {
							if (args.Error != null && CMSApp.SystemHelper.IsDebugable ()) {
								Toast.MakeText (context, "Error when registering for push. message: " + args.Error.Message, ToastLength.Long).Show ();
							}
						};
						if (!string.IsNullOrEmpty (registrationid)) {
							webService.RegisterForPushAsync (Helper.PasswordHash (storedDeviceId + registrationid + Configuration.I.AppConfig.AppId), storedDeviceId, registrationid, Configuration.I.AppConfig.AppId, "android");
						}
					}
				}

			}
			catch (Exception e)
			{

			}

		}

		/// <summary>
		/// Called when the device has been unregistered.
		/// </summary>
		/// <param name='context'>
		/// A context.
		/// </param>
		/// <param name='registrationId'>
		/// The GCM registration ID.
		/// </param>
		protected override void OnUnRegistered(Context context, string registrationId)
		{
			// Only logs; no preference or server state is changed on unregistration.
			Log.Verbose(SampleBroadcastReceiver.TAG, "GCM Unregistered: " + registrationId);
		}

		/// <summary>
		/// Called when a cloud message has been received.
		/// </summary>
		/// <param name='context'>
		/// A context.
		/// </param>
		/// <param name='intent'>
		/// The Intent the message was received
		/// as an extra in.
		/// </param>
		protected override void OnMessage(Context context, Intent intent)
		{
			// Collects every extra as "key=value" lines; the whole text serves as the duplicate
			// check key, while "alert" and "extra" are also kept apart.
			Log.Info(SampleBroadcastReceiver.TAG, "GCM Message Received!");
			var msg = new StringBuilder();

			string alert = string.Empty;
			string extraJson = string.Empty;

			if (intent != null && intent.Extras != null)
			{
				foreach (var key in intent.Extras.KeySet())
				{
					// ToString on a null extra value would throw here, since Get returns the boxed
					// value directly.
					msg.AppendLine(key + "=" + intent.Extras.Get(key).ToString());

					if(key.Equals("alert"))
						alert = intent.Extras.Get(key).ToString();
					if(key.Equals("extra"))
						extraJson = intent.Extras.Get(key).ToString();

				}
			}

			string last_msg = UserDataHelper.Prefs_GetString ("last_msg", String.Empty);
			string last_alert = UserDataHelper.Prefs_GetString ("last_alert", String.Empty);
			long last_alertdatedata = UserDataHelper.Prefs_GetLong("last_alertdate", 0);

			// A message counts as a repeat only if both the full extras text and the alert match
			// the last ones saved.
			if (last_alertdatedata != 0 && !string.IsNullOrEmpty(last_msg) && !string.IsNullOrEmpty(last_msg) && last_msg.Equals(msg.ToString ()) && last_alert.Equals(alert)) {
				// The window is 60*5*1000 = 300000 ms, times 10000 ticks per ms = 3,000,000,000
				// ticks; a repeat 2 minutes later is dropped, one 6 minutes later is shown.
				if (DateTime.Now.Ticks - last_alertdatedata < (60*5*1000) * TimeSpan.TicksPerMillisecond)
					return;
			}

			// Saved after the repeat check, so each shown message resets the five-minute window to
			// its own time.
			UserDataHelper.Prefs_StartEdit ();
			UserDataHelper.Prefs_PutString ("last_msg", msg.ToString ());
			UserDataHelper.Prefs_PutString ("last_alert", alert);
			UserDataHelper.Prefs_PutLong ("last_alertdate", DateTime.Now.Ticks);
			UserDataHelper.Prefs_EndEdit ();

			// An exact string match, so the same JSON with spaces or other keys does not trigger
			// the inbox path.
			if (extraJson == "{\"PI\":1}") {
				UserDataHelper.Prefs_StartEdit ();
				UserDataHelper.Prefs_PutBool ("personal_inbox_push", true);
				UserDataHelper.Prefs_PutBool ("show_notification_icon", true);
				UserDataHelper.Prefs_EndEdit ();
				Velrivel.Forms.MessagesOverviewPage.AddMessage (alert);
			}

			ApplicationInfo applicationInfo;
			try
			{
				applicationInfo = this.PackageManager.GetApplicationInfo(this.PackageName, 0);
			}
			catch (Exception)
			{
				applicationInfo = null;
			}
			// Falls back to "(unknown)" when the package lookup throws; the label becomes the
			// notification title.
			string appName = applicationInfo != null ? this.PackageManager.GetApplicationLabel(applicationInfo) : "(unknown)";

			// Posted for every message that passes the repeat check, including personal-inbox
			// pushes.
			createNotification (appName, alert);
		}

		/// <summary>
		/// Called when a recoverable error occurs.
		/// </summary>
		/// <returns><c>true</c>, if recoverable error
		/// was handled, <c>false</c> otherwise.</returns>
		/// <param name='context'>
		/// A context.
		/// </param>
		/// <param name='errorId'>
		/// An error ID.
		/// </param>
		protected override bool OnRecoverableError(Context context, string errorId)
		{
			Log.Warn(SampleBroadcastReceiver.TAG, "Recoverable Error: " + errorId);
			// Logs, then returns whatever the base class decides about retrying.
			return base.OnRecoverableError(context, errorId);
		}

		/// <summary>
		/// Called when there is an error durring registration, or sending
		/// cloud messages.
		/// </summary>
		/// <param name='context'>
		/// A context.
		/// </param>
		/// <param name='errorId'>
		/// An error ID.
		/// </param>
		protected override void OnError(Context context, string errorId)
		{
			// Only logs; no retry or stored state follows from this path.
			Log.Error(SampleBroadcastReceiver.TAG, "GCM Error: " + errorId);
		}

		private void createNotification(string title, string desc)
		{
			//Create notification
			var intent = new Intent(this, typeof(CMSApp.SplashActivity));
			// NewTask with ClearTask opens the splash screen in a fresh task and removes any
			// activities already in it.
			intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
			// Request code 0 with UpdateCurrent means every notification shares one PendingIntent,
			// whose extras are refreshed on each call.
			intent.PutExtra("fromNotification", true );
			//Create the notification
			//we use the pending intent, passing our ui intent over which will get called
			//when the notification is tapped.
			var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.UpdateCurrent);


			// The app icon is decoded as the large image whatever the app type; only the small
			// icon varies below.
			Bitmap picture = BitmapFactory.DecodeResource(Resources,CMSApp.Resource.Drawable.icon );


			Notification.Builder builder = new Notification.Builder(this)
				.SetContentIntent (pendingIntent)
					.SetContentTitle (title)
					.SetContentText (desc)
					.SetAutoCancel (true)
					.SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
					.SetLargeIcon(picture) 
					.SetDefaults(NotificationDefaults.Vibrate);


			// The small icon is chosen from the configured app type, falling back to the default
			// icon for any other type.
			if (Configuration.I.AppConfig.AppType == AppType.NewsApp) {
				builder.SetSmallIcon (CMSApp.Resource.Drawable.icon2);
			} else if (Configuration.I.AppConfig.AppType == AppType.Magazine) {
				builder.SetSmallIcon (CMSApp.Resource.Drawable.icon3);
			} else if (Configuration.I.AppConfig.AppType == AppType.AlgemneeApp) {
				builder.SetSmallIcon (CMSApp.Resource.Drawable.icon4);
			} else {
				builder.SetSmallIcon (CMSApp.Resource.Drawable.icon);
			}

			Notification notification = builder.Build ();

			//Get the notification manager
			var notificationManager = GetSystemService(NotificationService) as NotificationManager;

			//Publish the notification
			var notificationId = notification.GetHashCode();
			// The ID comes from the notification object's hash code, so new notifications usually
			// get their own IDs and add to earlier ones instead of replacing them.
			notificationManager.Notify(notificationId, notification);

		}
	}
}
