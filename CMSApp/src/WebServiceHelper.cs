/*
 * Builds WCF request objects for the CMS service and gets the app configuration. When a refresh is
 * due, it fetches a remote AppConfig; otherwise it uses one cached in a static field and in
 * preferences. Results go to a callback. If the fetch fails or is disabled, the callback gets the
 * last remote config, or else Configuration.I.AppConfig. The ApplyWcfAppIDAndBranchID overloads
 * only forward to Helper.
 */
using System;
using System.Text;

using Android.Content;
using Android.Content.PM;
using Android.Graphics;


using Velrivel;
using Velrivel.CMSApi;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;

namespace CMSApp
{
    class WebServiceHelper
    {
        public WebServiceHelper()
        {
            
        }

        /// <summary>
        /// Fills the section id, app and branch ids, and a hash. A category is added only when one
        /// is given, and the localized "show all categories" text counts as no category.
        /// </summary>
        public static MobileCMSServiceReference.GetContentItemsRequest WcfGetRequest_GetContentItems (Context activity, AppSection appsection, string category)
        {
            string branch = Configuration.I.GetBranchString(appsection);
            var Request = new MobileCMSServiceReference.GetContentItemsRequest();
            Helper.ApplyWcfAppIDAndBranchID(Request, branch);

			if (category == ResourceHelper.GetString(activity, Resource.String.Home_FilterCategory_Show_All_Categories))
				category = null;
            if (!String.IsNullOrEmpty(category))
            {
                Request.CategoryFilter = new MobileCMSServiceReference.GetContentItemsRequest.CategoryFilterData();
                Request.CategoryFilter.Categories = new string[] { category };
                
                // Order matters here. An agenda section with the agenda content value must map to
                // ScheduledRoom before the broader AgendaContent check maps to Scheduled.
                if (appsection.ContentSpecificValue == AppSection.ContentSpecificValues.Scheduled)
                    Request.CategoryFilter.ContentType = MobileCMSServiceReference.ContentItem.ItemContentTypes.Scheduled;
                else if (appsection.SectionType == AppSection.SectionTypes.AgendaContent && appsection.ContentSpecificValue == AppSection.ContentSpecificValues.AgendaContent)
					Request.CategoryFilter.ContentType = MobileCMSServiceReference.ContentItem.ItemContentTypes.ScheduledRoom;
                else if (appsection.ContentSpecificValue == AppSection.ContentSpecificValues.AgendaContent)
                    Request.CategoryFilter.ContentType = MobileCMSServiceReference.ContentItem.ItemContentTypes.Scheduled;
                else SystemHelper.Assert(false, "No content type specefied");
            }
            Request.SectionId = appsection.Id;
            // The hash covers the section id, app id and branch, joined as one string.
            Request.Hash = Helper.PasswordHash(appsection.Id + Configuration.I.AppConfig.AppId + branch);

            return Request;
        }

        /// <summary>
        /// One second. Once more than this has passed since the last stored fetch, a new remote
        /// fetch is made.
        /// </summary>
        private static TimeSpan AppConfigUpdateRate = new TimeSpan(0,0,1);
        private static AppConfig FromRemoteAppConfig_LatestAppConfig = null;

        public delegate void OnUpToDateConfigReceived(AppConfig AppConfig);
		public static void FromRemoteAppConfig(OnUpToDateConfigReceived OnUpToDateReceived)
		{
			// Forwards to the main overload with a one-second span.
			FromRemoteAppConfig(OnUpToDateReceived, new TimeSpan(0, 0, 1));
		}
        public static void FromRemoteAppConfig(OnUpToDateConfigReceived OnUpToDateReceived, TimeSpan ExpirationLength)
        {
            // The stored value is in ticks. A missing value reads as 0, which is
            // DateTime.MinValue, so a refresh is due. Duration() is absolute, so a stored time in
            // the future also counts as due.
            DateTime Latest = new DateTime(UserDataHelper.Prefs_GetLong("LatestAppConfigTime", 0));
            bool needsUpdate = (Latest - DateTime.Now).Duration() > AppConfigUpdateRate;

            // The last stored remote config is read from preferences at most once, while the
            // static field is still null.
            if (FromRemoteAppConfig_LatestAppConfig == null)
            {
                string latestAppConfigStr = UserDataHelper.Prefs_GetString("LatestAppConfig", String.Empty);
                if (!String.IsNullOrEmpty(latestAppConfigStr))
                {
                    FromRemoteAppConfig_LatestAppConfig = ObjectSerializer.DeserializeObject<AppConfig>(latestAppConfigStr);
                }
            }

            // If no refresh is due, the callback runs at once on the calling thread.
            if (!needsUpdate)
            {
                // Reaching this branch means a recent timestamp with no stored config. The
                // callback still gets the local config before the assert.
                if (FromRemoteAppConfig_LatestAppConfig == null)
                {
                    OnUpToDateReceived(Configuration.I.AppConfig);
                    SystemHelper.Assert(false, "should never get here");
                }
                else
                {
                    OnUpToDateReceived(FromRemoteAppConfig_LatestAppConfig);
                }
            }
            else
            {
                var wcfService = Helper.GetWcfService();

                var Request = new MobileCMSServiceReference.GetAppConfigRequest();
                Helper.ApplyWcfAppIDAndBranchID(Request);

                // The hash covers an empty section part plus the app id and branch id.
                Request.Hash = Helper.PasswordHash(string.Empty + Request.AppId + Request.BranchId);

                Request.SkipCache = true;

                // A "RefreshAppconfigFromServer" value of "0" turns off remote fetching, and the
                // local config is returned.
                if (Configuration.I.GetValue("RefreshAppconfigFromServer") != "0")
                {
                    wcfService.GetAppConfigCompleted += (object sender, MobileCMSServiceReference.GetAppConfigCompletedEventArgs e) =>
                    {
                        // An error, a null result and a null config all fall back to the last
                        // remote config, or else to the local one.
                        if (e.Error != null)
                        {
                            OnUpToDateReceived(FromRemoteAppConfig_LatestAppConfig == null ? Configuration.I.AppConfig : FromRemoteAppConfig_LatestAppConfig);
                        }
                        else if (e.Result == null)
                        {
                            OnUpToDateReceived(FromRemoteAppConfig_LatestAppConfig == null ? Configuration.I.AppConfig : FromRemoteAppConfig_LatestAppConfig);
                        }
                        else if (e.Result.Config == null)
                        {
                            OnUpToDateReceived(FromRemoteAppConfig_LatestAppConfig == null ? Configuration.I.AppConfig : FromRemoteAppConfig_LatestAppConfig);
                        }
                        else
                        {
                            AppConfig ReceivedNewConfig = null;

                            try
                            {
                                // Serializing the service's AppConfig and reading it back as the
                                // app's AppConfig converts between the two types. The string and
                                // timestamp are saved only if both steps succeed.
                                string serialized = ObjectSerializer.SerializeObject<MobileCMSServiceReference.AppConfig>(e.Result.Config);
                                ReceivedNewConfig = ObjectSerializer.DeserializeObject<AppConfig>(serialized);
                                UserDataHelper.Prefs_PutString("LatestAppConfig", serialized);
                                UserDataHelper.Prefs_PutLong("LatestAppConfigTime", DateTime.Now.Ticks);
                            }
                            catch
                            {
                            }

                            // If the conversion threw, the exception is swallowed and the earlier
                            // remote config stays in use.
                            if (ReceivedNewConfig != null)
                                FromRemoteAppConfig_LatestAppConfig = ReceivedNewConfig;

                            OnUpToDateReceived(FromRemoteAppConfig_LatestAppConfig == null ? Configuration.I.AppConfig : FromRemoteAppConfig_LatestAppConfig);
                        }
                    };

                    // The callback runs later, from the completion handler above, not from this
                    // call.
                    wcfService.GetAppConfigAsync(Request);
                }
                else
                {
                    OnUpToDateReceived(Configuration.I.AppConfig);
                }
            }
        }

        /// <summary>
        /// Each overload forwards unchanged to Helper.ApplyWcfAppIDAndBranchID with the same
        /// arguments.
        /// </summary>
        public static void ApplyWcfAppIDAndBranchID(object Request)
        {
            Helper.ApplyWcfAppIDAndBranchID(Request);
        }
        public static void ApplyWcfAppIDAndBranchID(object Request, string branch)
        {
            Helper.ApplyWcfAppIDAndBranchID(Request, branch);
        }

        public static void ApplyWcfAppIDAndBranchID(object Request, int AppId, string BranchIdStr)
        {
            Helper.ApplyWcfAppIDAndBranchID(Request, AppId, BranchIdStr);
        }

    }
}
