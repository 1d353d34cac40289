/*
 * Builds a share message listing the app's store links by asking the CMS web service, and opens a
 * share screen for a chosen account type. GetShareContent_App attaches its completion handler
 * before starting the asynchronous request, and each outcome reaches OnComplete on the UI thread
 * as either text or an error message. ShareTo packs text and an optional link into a bundle for
 * ShareActivity.
 */
using Android.App;
using Android.Content;
using Velrivel.CMSApi;
using MobileCMSWebservice = Velrivel.CMSApi.MobileCMSWebservice;
using MobileCMSServiceReference;
using Velrivel.Core.Droid;
using System;
using System.Text;

namespace CMSApp
{
    class ShareManager
    {
        public ShareManager()
        {
        }

        public delegate void OnGetShareContent_AppComplete(string Text, Android.Net.Uri Link, string ErrorMessage);

        public static void GetShareContent_App(Activity context,OnGetShareContent_AppComplete OnComplete)
        {
            var ws = Helper.GetWcfService();

            ws.GetAppStoreDataCompleted += (sender2, e2) =>
            {
                var Error = e2.Error;
                if (Error != null)
                {
                    context.RunOnUiThread(() => OnComplete(null, null, Error.Message));
                    return;
                }
                
                var result = e2.Result;

                string iosUrl = string.Empty;
                string andUrl = string.Empty;
                string shareText = string.Empty;

                // A missing store URL leaves its line as an empty string, so the formatted text
                // still gets all three arguments.
                if (!string.IsNullOrEmpty(e2.Result.ItunesUrl))
                {
                    iosUrl = "iOS: " + e2.Result.ItunesUrl;
                }

                if (!string.IsNullOrEmpty(e2.Result.PlayStoreUrl))
                {
                    andUrl = "Android: " + e2.Result.PlayStoreUrl;
                }

                // With neither URL present, the caller gets a localized "no URLs" message instead
                // of share text.
                if (string.IsNullOrEmpty(iosUrl) && string.IsNullOrEmpty(andUrl))
                {
                    context.RunOnUiThread(() => OnComplete(null, null, ResourceHelper.GetString(context, Resource.String.share_threeDots_text_NoUrlsFound)));
                    return;
                }

                var str = ResourceHelper.GetString(context, Resource.String.share_threeDots_text);

                // The resource string receives the app name, the iOS line and the Android line as
                // arguments 0 to 2.
                shareText = string.Format(str, Configuration.I.AppConfig.AppName, iosUrl, andUrl);

                context.RunOnUiThread(() => OnComplete(shareText, null, null));
            };

            GetAppStoreDataRequest request = new GetAppStoreDataRequest();
            request.AppId = Configuration.I.AppConfig.AppId;
            request.BranchId = 0;
            // The hash input is AppId followed by BranchId as text; for example, AppId 42 gives
            // "420".
            request.Hash = Helper.PasswordHash(request.AppId.ToString() + request.BranchId.ToString());

            //调用异步WCF方法.
            ws.GetAppStoreDataAsync(request);
        }

        public static void ShareTo(Activity activity, MobileCMSWebservice.AccountType AccountType, string text, System.Uri link = null)
        {
            var intent = new Intent(activity, typeof(ShareActivity));
            var b = new Android.OS.Bundle();

            b.PutInt("accountType", (int)AccountType);
            b.PutString("text", text);
            // The same text goes under both "text" and "entryText".
            b.PutString("entryText", text);

            if (link!=null)
                b.PutString("link", link.ToString());

            intent.PutExtra("ShareItem", b);

            intent.PutExtra("CustomTitle", "1");

            activity.StartActivity(ActivityHelper.ConvertToActivityIntent(activity, intent));
        }
        
    }
}
