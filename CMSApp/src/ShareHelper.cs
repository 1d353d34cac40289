/*
 * Builds share text for the app from its store links and opens the share screen.
 * GetShareContent_App asks the web service for the app's store data asynchronously. It reports
 * back through the callback on the activity's UI thread, with either text or an error message.
 * ShareTo packs the text, link and account type into a bundle for ShareActivity.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.Net;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.Core.Droid;
using MobileCMS_DTO;
using MobileCMS_DTO.Enums;
using MobileCMS_DTO.Helpers;
using MobileCMS_DTO.Objects;
using MobileCMSServiceReference;
using System;
using System.Text;

namespace CMSApp
{
    class ShareHelper
    {
        public delegate void OnGetShareContent_AppComplete(string Text, Android.Net.Uri Link, string ErrorMessage);

        public ShareHelper()
        {

        }

        public static void GetShareContent_App(Activity context, OnGetShareContent_AppComplete OnComplete)
        {
            var Proxy = Helper.GetWcfService();
            // The completed handler is attached before the request is sent below.
            Proxy.GetAppStoreDataCompleted += (object sender, GetAppStoreDataCompletedEventArgs e) =>
            {
                // On a service error it calls OnComplete with the error message and no text.
                if (e.Error != null)
                {
                    context.RunOnUiThread(() =>
                    {
                        OnComplete(null, null, e.Error.Message);
                    });
                    return;
                }
                var shareObj = e.Result;
                string iOSPart = string.Empty;
                string AndroidPart = string.Empty;
                string shareText = string.Empty;

                if (!string.IsNullOrEmpty(e.Result.ItunesUrl))
                {
                    iOSPart = "iOS: " + e.Result.ItunesUrl;
                }

                if (!string.IsNullOrEmpty(e.Result.PlayStoreUrl))
                {
                    AndroidPart = "Android: " + e.Result.PlayStoreUrl;
                }

                // Shares only when at least one store URL is present; a missing one goes into the
                // format as an empty string.
                if (string.IsNullOrEmpty(iOSPart) && string.IsNullOrEmpty(AndroidPart))
                {
                    context.RunOnUiThread(() =>
                    {
                        OnComplete(null, null, ResourceHelper.GetString(context, Resource.String.error_sharing_no_links_given));

                    });
                    return;
                }
                else
                {

                    string shareFormat = ResourceHelper.GetString(context, Resource.String.sharing_share_app);

                    // Format arguments are the app name, the Android part and the iOS part, in
                    // that order. The callback's Link argument is always null here.
                    shareText = string.Format(shareFormat, Configuration.I.AppConfig.AppName, AndroidPart, iOSPart);
                }
                context.RunOnUiThread(() =>
                {
                    OnComplete(shareText, null, null);
                });
            };
            var AppReq = new GetAppStoreDataRequest();
            AppReq.AppId = Configuration.I.AppConfig.AppId;
            AppReq.BranchId = 0;
            // The hash input is the app id followed by the branch id as text: app id 7 with branch
            // 0 hashes "70".
            AppReq.Hash = Helper.PasswordHash(AppReq.AppId + AppReq.BranchId.ToString());
            Proxy.GetAppStoreDataAsync(AppReq);
        }



        /// <summary>
        /// The text goes under both the text and entryText keys. The link is added only when given,
        /// and the account type is stored as its int value.
        /// </summary>
        public static void ShareTo(Activity activity, AccountType AccountType, string text, System.Uri link = null)
        {
            var intent = new Intent(activity, typeof(ShareActivity));
  
            var bundle = new Android.OS.Bundle();
            bundle.PutInt("accountType", (int)AccountType);
            bundle.PutString("text", text);
            bundle.PutString("entryText", text);
            if (link != null) bundle.PutString("link", link.ToString());
            intent.PutExtra("ShareItem", bundle);

            intent.PutExtra("CustomTitle", "1"); 
            activity.StartActivity(ActivityHelper.ConvertToActivityIntent(activity, intent));
        }


    }
}
