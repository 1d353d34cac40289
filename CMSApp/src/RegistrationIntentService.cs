/*
 * Fetches a GCM registration token as queued background work and registers it, with a device id,
 * at the app's web service. The call path is EnqueueWork, then OnHandleWork, then
 * SendRegistrationToAppServer, then RegisterForPush. State lives in preferences across runs: a
 * GUID "DeviceId" created once, the last sent token "pushtoken", and the flags "needReregister"
 * and "needUnregister". A token is sent only when it differs from the stored one or a failed send
 * is pending retry. Apps with branches use the branch-aware call and send nothing until a branch
 * is selected.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;

using Android.Gms.Gcm.Iid;
using Android.Gms.Gcm;
using Android.Gms.Iid;
using Android.Util;
using Android.Support.V4.App;
using Android.Widget;

using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;

namespace CMSApp
{
    // Based on the GcmRegistrationService, handles the registration of the device to the Google GCM Service
    [Service(Name = "com.velrivel.dralarix.RegistrationIntentService",
             Permission = "android.permission.BIND_JOB_SERVICE",
             Exported = true)]
    public class RegistrationIntentService : JobIntentService
    {
        static readonly string[] Topics = { "global" };
        /// <summary>
        /// Set from the current token before any call to RegisterForPush, which sends this field
        /// rather than a parameter.
        /// </summary>
        public string RegistrationId;

        /// <summary>
        /// JobIntentService requires the same job id for all work of one service class, hence the
        /// fixed 1000. A failure to enqueue is only written to the console.
        /// </summary>
        public static void EnqueueWork(Context context, Intent work)
        {
            var jobClass = Java.Lang.Class.FromType(typeof(RegistrationIntentService));
            try
            {
                JobIntentService.EnqueueWork(context, jobClass, 1000, work);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Runs on a JobIntentService background thread, which the blocking GetToken network call
        /// needs. Any exception is logged and the work item is dropped with no retry here.
        /// </summary>
        protected override void OnHandleWork(Intent intent)
        {
            try
            {
                Log.Info("RegistrationIntentService", "Calling InstanceID.GetToken");

                lock (this)
                {
                    var instanceID = InstanceID.GetInstance(this);
                    var deviceToken = instanceID.GetToken("YOUR_GCM_SENDER_ID", "GCM", null);

                   
                    Log.Info("RegistrationIntentService", "GCM Registration Token received");

                    //Send Registration to your server
                    SendRegistrationToAppServer(deviceToken);
                }

            }
            catch (Exception)
            {
                Log.Debug("RegistrationIntentService", "Failed to get a registration token");

                return;
            }
        }

        /// <summary>
        /// Any exception in this method is swallowed, so a failure leaves preferences as they were
        /// at that point.
        /// </summary>
        void SendRegistrationToAppServer(string token)
        {
            try
            {
                RegistrationId = token;

                    String tmpDeviceId = "";

                    String deviceId = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("DeviceId", "");
                    // On first run no device id is stored, so a new GUID is created and kept.
                    // Later runs reuse it, giving the server a stable id across token changes.
                    if (string.IsNullOrEmpty(deviceId))
                    {
                        
                        tmpDeviceId = System.Guid.NewGuid().ToString();

                        Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                        Velrivel.CMSApi.UserDataHelper.Prefs_PutString("DeviceId", tmpDeviceId);
                        Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
                    }
                    else
                    {
                        tmpDeviceId = deviceId;
                    }
                // RegisterForPush sets "needReregister" when its call fails; the retry clears it.
                var needReregister = UserDataHelper.Prefs_GetBool("needReregister", false);
                if(needReregister)
                {
                    RegisterForPush(tmpDeviceId);
                    UserDataHelper.Prefs_StartEdit();
                    // The flag is cleared right after the call is started, not after it completes.
                    // A failure sets it again from RegisterForPush's completion handler.
                    UserDataHelper.Prefs_PutBool("needReregister", false);
                    UserDataHelper.Prefs_EndEdit();
                }

                // The token is stored before it is sent. On first run the stored value is "", so
                // any token is stored and registered.
                if (! RegistrationId.Equals (UserDataHelper.Prefs_GetString ("pushtoken", ""))) {
                    Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                    Velrivel.CMSApi.UserDataHelper.Prefs_PutString("pushtoken", RegistrationId);
                    Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();

                    RegisterForPush(tmpDeviceId);
                }

                // When unregistering, the literal "UNREGISTER" is stored and sent in place of the
                // token, and the flag is cleared before the request starts.
                var needUnregister =  UserDataHelper.Prefs_GetBool("needUnregister", false);
                if(needUnregister)
                {
                    tmpDeviceId = UserDataHelper.Prefs_GetString("DeviceId", "");

                    var pushToken = "UNREGISTER";
                   
                    Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                    Velrivel.CMSApi.UserDataHelper.Prefs_PutString("pushtoken", pushToken);
                    Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("needUnregister", false);
                    Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();

                    var webservice = Helper.GetWebService();

                    // With branches enabled but no branch selected, neither branch runs and no
                    // unregister request is sent, though the flag is already cleared.
                    if (Helper.AppHasBranches (Configuration.I.AppConfig.SubscriptionTypeValue) && Configuration.I.SelectedBranch != null) {
                        // Unlike RegisterForPush, these handlers only show a toast in debuggable
                        // builds and leave "needReregister" untouched.
                        webservice.RegisterForPushWithBranchCompleted += delegate(object se, System.ComponentModel.AsyncCompletedEventArgs args) {
                            if (args.Error != null && SystemHelper.IsDebugable ()) {
                                Toast.MakeText (this, "Error when registering for push with branch. message: " + args.Error.Message, ToastLength.Long).Show ();
                            }
                            return;
                        };
                        if (!string.IsNullOrEmpty(pushToken))
                        {

                            // The first argument is PasswordHash of device id, token and app id
                            // joined with no separator. For example, "d1", "UNREGISTER" and 7 give
                            // "d1UNREGISTER7".
                            webservice.RegisterForPushWithBranchAsync (
							Helper.PasswordHash (tmpDeviceId + pushToken + Configuration.I.AppConfig.AppId), 
							tmpDeviceId, pushToken, Configuration.I.AppConfig.AppId, "android"
							, Configuration.I.SelectedBranch.ContribId);
                        }
                    } else if (!Helper.AppHasBranches(Configuration.I.AppConfig.SubscriptionTypeValue)) {
                        webservice.RegisterForPushCompleted += delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs args) {
                            // Handle the register error
                            if (args.Error != null && SystemHelper.IsDebugable()) {
                                Toast.MakeText(this, "Error when registering for push. message: " + args.Error.Message, ToastLength.Long).Show();
                            }
                            return;
                        };

                        if (!string.IsNullOrEmpty(pushToken))
                        {
                            webservice.RegisterForPushAsync(Helper.PasswordHash(tmpDeviceId + pushToken + Configuration.I.AppConfig.AppId), tmpDeviceId, pushToken, Configuration.I.AppConfig.AppId, "android");
                        }
                    }
                }

            }
            catch(Exception)
            {
            }
            
        }

        /// <summary>
        /// On failure, either completion handler sets "needReregister", and the next OnHandleWork
        /// pass retries. An empty RegistrationId sends nothing and sets no flag.
        /// </summary>
        public void RegisterForPush(string deviceId)
        {
            var webservice = Helper.GetWebService();

            // Uses the branch call only when the app has branches and one is selected. A branch
            // app with no selected branch skips registration entirely.
            if (Helper.AppHasBranches (Configuration.I.AppConfig.SubscriptionTypeValue) && Configuration.I.SelectedBranch != null) {
                webservice.RegisterForPushWithBranchCompleted += delegate(object se, System.ComponentModel.AsyncCompletedEventArgs args) {
                    // Handle the register error
                    if (args.Error != null) {
                        UserDataHelper.Prefs_StartEdit();
                        UserDataHelper.Prefs_PutBool("needReregister", true);
                        UserDataHelper.Prefs_EndEdit();
                    }
                    return;
                };
                if (!string.IsNullOrEmpty(RegistrationId)) {
                    webservice.RegisterForPushWithBranchAsync (
						Helper.PasswordHash (deviceId + RegistrationId + Configuration.I.AppConfig.AppId), 
						deviceId, RegistrationId, Configuration.I.AppConfig.AppId, "android"
						, Configuration.I.SelectedBranch.ContribId);
                    return;
                }
            } else if (!Helper.AppHasBranches(Configuration.I.AppConfig.SubscriptionTypeValue)) {
                webservice.RegisterForPushCompleted += delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs args) {
                    // Handle the register error
                    if (args.Error != null) {

                        Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                        UserDataHelper.Prefs_PutBool("needReregister", true);
                        Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
                    }
                    return;
                };

                if (!string.IsNullOrEmpty(RegistrationId)) {
                    webservice.RegisterForPushAsync(Helper.PasswordHash(deviceId + RegistrationId + Configuration.I.AppConfig.AppId), deviceId, RegistrationId, Configuration.I.AppConfig.AppId, "android");
                }
            }
        }


        /// <summary>
        /// Subscribe to the given GCM topics.
        /// </summary>
        /// <param name="token">GCM token</param>
        void SubscribeToTopics(string token, string[] topics)
        {
            // Each topic name gets the "/topics/" prefix, so "global" becomes "/topics/global".
            foreach (var topic in topics)
            {
                var pubSub = GcmPubSub.GetInstance(this);
                pubSub.Subscribe(token, "/topics/" + topic, null);
            }
        }
    }
}
