/*
 * When the instance-ID token is refreshed, queues work on RegistrationIntentService so a new GCM
 * token is fetched and registered with the app server.
 */
using Android.App;
using Android.Content;
using Android.Gms.Gcm;
using Android.Gms.Iid;
using Android.Util;

namespace CMSApp
{
    [Service(Exported = false), IntentFilter(new[] { "com.google.android.gms.iid.InstanceID" })]
    class MyInstanceIDListenerService : InstanceIDListenerService
    {
        public override void OnTokenRefresh()
        {
            var intent = new Android.Content.Intent(this, typeof(RegistrationIntentService));
            RegistrationIntentService.EnqueueWork(this, intent);
        }
    }
}
