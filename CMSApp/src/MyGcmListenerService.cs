/*
 * Receives GCM push messages and turns each into a system notification that opens the splash
 * screen. The full payload text, the alert and the arrival time of the last message are kept in
 * preferences. A new message equal to the stored one in both payload and alert, arriving within a
 * short window, is dropped. Otherwise the stored values are replaced before the notification is
 * posted. A message whose extra marks it as a personal inbox message also sets the preference
 * flags for the messages screen and adds the alert to MessagesOverviewPage.
 */
using System;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Gms.Common;
using Android.Gms.Gcm;
using Android.Media;
using Android.OS;
using Velrivel.CMSApi;
using Android.Util;

namespace CMSApp
{
    [Service(Exported = false), IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" })]
    public class MyGcmListenerService : GcmListenerService
    {
        public const string DEFAULT_CHANNEL = "com.velrivel.dralarix.default";
        public string RegistrationId;
        // Assigned only on Android 8.0 (O) and later inside createNotification, and read later in
        // the same call under the same version check.
        NotificationChannel chan;

        public override void OnMessageReceived(string from, Bundle data)
        {
            // Every key and value of the payload, to tell a repeated message from a new one.
            var message = new StringBuilder();

            var alert = "";
            var extra = "";

            if (data != null) {
                // Bundle.GetString returns null for a missing key, so alert or extra can be null
                // here.
                alert = data.GetString("alert");
                extra = data.GetString("extra");
                foreach (var key in data.KeySet())
                    message.AppendLine(key + "=" + data.Get(key));
            }

            var lastMsg = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("last_msg", "");
            var lastAlert = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("last_alert", "");
            var lastAlertDate = Velrivel.CMSApi.UserDataHelper.Prefs_GetLong("last_alertdate",0);

            // A message counts as a repeat only if a time and a message were stored and both the
            // whole key=value text and the alert match exactly.
            if (lastAlertDate != 0 && !string.IsNullOrEmpty(lastMsg) && !string.IsNullOrEmpty(lastMsg) 
                && lastMsg.Equals(message.ToString()) && lastAlert.Equals(alert))
            {
                // DateTime ticks are 100-nanosecond units, so the 300000-tick window is 30
                // milliseconds.
                var deltaTime = DateTime.Now.Ticks - lastAlertDate;
                if (deltaTime < 300000)
                {
                    return; // return and no send the notification
                }
            }


            // The new values are saved before the notification is built, so the next message is
            // compared against this one even if posting fails.
            Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
            Velrivel.CMSApi.UserDataHelper.Prefs_PutString("last_msg", message.ToString());
            Velrivel.CMSApi.UserDataHelper.Prefs_PutString("last_alert", alert);
            Velrivel.CMSApi.UserDataHelper.Prefs_PutLong("last_alertdate", DateTime.Now.Ticks);
            Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();



            // The extra is compared as an exact string, so the same JSON with other spacing or key
            // order does not match.
            if (extra == "{\"PI\":1}")
            { //personal inbox message, set the flag that the MessagesActivity needs to be updated and display the icon
                Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("personal_inbox_push", true);
                Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("show_notification_icon", true);
                Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
                Velrivel.Forms.MessagesOverviewPage.AddMessage(alert);
            }
            ApplicationInfo applicationInfo;
            try
            {
                // GetApplicationInfo throws when the package is not found. The catch then leaves
                // the title as "(unknown)".
                applicationInfo = this.PackageManager.GetApplicationInfo(this.PackageName, 0);
            }
            catch
            {
                applicationInfo = null;
            }

            var applicationTitle = (applicationInfo != null) ? this.PackageManager.GetApplicationLabel(applicationInfo) : "(unknown)";
            createNotification(applicationTitle, alert);
        }

        void createNotification(string title, string desc)
        {

            var intent = new Intent(this, typeof(SplashActivity));
            // NewTask is required to start an activity from a service context. ReorderToFront
            // brings an existing SplashActivity forward instead of stacking a new one.
            intent.SetFlags(ActivityFlags.ReorderToFront | ActivityFlags.NewTask);
            intent.PutExtra("fromNotification", true);
            // All notifications use request code 0 with UpdateCurrent, so they share one
            // PendingIntent whose extras are refreshed each time.
            PendingIntent resultIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.UpdateCurrent);

            // Android 8.0 and later require a channel. It is built here and registered with the
            // manager just before Notify.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O) {
                string name = "Standaard";
                NotificationImportance importance = NotificationImportance.High;
                chan = new NotificationChannel(DEFAULT_CHANNEL, name, importance);
                chan.EnableVibration(true);
                chan.LockscreenVisibility = NotificationVisibility.Public;
            }

            Bitmap icon = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.icon);
            Notification.Builder builder = new Notification.Builder(this)
				.SetContentIntent(resultIntent)
				.SetContentTitle(title)
                .SetContentText(desc)
                .SetAutoCancel(true)
                .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                .SetLargeIcon(icon)
                .SetDefaults(NotificationDefaults.Vibrate);

            // Specify a channel
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O) {
                builder.SetChannelId(DEFAULT_CHANNEL);
            }
    

            //Icon for notification
            if (Configuration.I.AppConfig.AppType == MobileCMS_DTO.Objects.AppType.Fitness)
                builder.SetSmallIcon(Resource.Drawable.notification);
            else if (Configuration.I.AppConfig.AppType == MobileCMS_DTO.Objects.AppType.Food)
                builder.SetSmallIcon(Resource.Drawable.notification_food);
            else if (Configuration.I.AppConfig.AppType == MobileCMS_DTO.Objects.AppType.Spa)
                builder.SetSmallIcon(Resource.Drawable.notification_spa);
            else
                builder.SetSmallIcon(Resource.Drawable.nav_item_icon_shop);


            Notification notification = builder.Build();

            NotificationManager manager = GetSystemService(Context.NotificationService) as NotificationManager;

            // Specify a channel
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O) {
                manager.CreateNotificationChannel(chan);
            }

            // The id is the notification object's hash code, so separate notifications normally
            // get different ids and stay side by side instead of replacing each other.
            manager.Notify(notification.GetHashCode(), notification);

        }
    }
}
