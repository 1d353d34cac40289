/*
 * Shows an appointment web page for one app section in a WebView with JavaScript enabled, and
 * fills the first form on each loaded page with the stored first name, last name and email. The
 * section is found from the "SectionId" intent extra, and its Data1 is the default URL. When a
 * branch is selected, the branch's content is fetched asynchronously and its OnlineAfsprakenUrl
 * replaces that default if it is non-empty. A failed fetch falls back to Data1. The back key steps
 * through the WebView history before leaving the activity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Speech.Tts;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;

using MobileCMS_DTO;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Helpers;

namespace CMSApp
{
    [Activity(Label = "OnlineAfsprakenActivity")]           
    public class OnlineAfsprakenActivity : BaseVelrivelActivity
    {
        private ContentObject ContentObject { get; set; }
        private MobileCMS_DTO.Objects.AppSection AppSection { get; set; }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetView(Resource.Layout.OnlineAfsprakenActivity);

            this.ContentObject = Configuration.I.CurrentContentObject;
            // SectionId is the extra that MoreActivity puts on the intent before starting a
            // section.
            this.AppSection = Configuration.I.GetAppSection(Intent.GetStringExtra("SectionId"));

            WebView webview = FindViewById<WebView>(Resource.Id.webView);
            // JavaScript must be enabled for the javascript: URLs that WebBrowserClient loads to
            // fill the form.
            webview.Settings.JavaScriptEnabled = true;
            webview.SetWebViewClient(new WebBrowserClient(Base, PackageName));

            string SoftwareSocietyBasic = Configuration.I.GetValue("SoftwareSocietyBasic");

            // The lambda below captures url, so it may be replaced by the branch URL before it is
            // loaded.
            string url = AppSection.Data1;

            if (Configuration.I.SelectedBranch != null)
            {

                Velrivel.CMSApi.MobileCMSWebservice.MobileCMSWebservice webservice = Helper.GetWebService();
                // The completion handler is attached before the async call starts, so the result
                // cannot arrive with no handler in place.
                webservice.GetContribContentItemCompleted += (sender, args) =>
                    {
                        // On a service error the section URL is loaded, so the user still gets a
                        // page.
                        if (args.Error != null)
                        {
                            webview.LoadUrl(url);
                            return;
                        }

                        var res = args.Result;

                        Branch b = ObjectSerializer.DeserializeObject<Branch>(res.ContribContentObject);

                        // An empty or missing branch URL keeps the default from Data1.
                        if (!string.IsNullOrEmpty(b.OnlineAfsprakenUrl))
                        {
                            url = b.OnlineAfsprakenUrl;
                        }

                        webview.LoadUrl(url);
                    };

                webservice.GetContribContentItemAsync(Configuration.I.SelectedBranch.ContribId);
            }
            else
            {
                webview.LoadUrl(url);
            }

        }


        public override void OnBackPressed()
        {
            WebView webview = FindViewById<WebView>(Resource.Id.webView);
            // Back steps through the WebView's own history first and only closes the activity once
            // there is nowhere left to go back.
            if (webview.CanGoBack())
            {
                webview.GoBack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        private class WebBrowserClient : WebViewClient
        {
            private Context parent;
            private string package;

            public WebBrowserClient(Context parent, string _package)
            {
                this.parent = parent;
                package = _package;
            }

            /// <summary>
            /// This runs after every page load, including pages reached through links or form
            /// posts, so the fields are filled again on each page.
            /// </summary>
            public override void OnPageFinished(WebView view, string url)
            { 
                ISharedPreferences prefs = parent.GetSharedPreferences(package, FileCreationMode.Private);

                // A missing stored value becomes an empty string, which clears the matching form
                // field.
                string firstname = UserDataHelper.Prefs_GetString("thirdparty_firstname", string.Empty);
                string lastname = UserDataHelper.Prefs_GetString("thirdparty_lastname", string.Empty);
                string email = UserDataHelper.Prefs_GetString("thirdparty_email", string.Empty);
    
                var w = view;
                // Each value is escaped and placed inside single quotes, and each assignment is
                // run as its own javascript: URL.
                string js = "document.forms[0].CompaniesConsumers_firstName.value = '" + EscapeJs(firstname) + "'";
                w.LoadUrl("javascript:" + js);

                js = "document.forms[0].CompaniesConsumers_lastName.value = '" + EscapeJs(lastname) + "'";
                w.LoadUrl("javascript:" + js);
         
                js = "document.forms[0].CompaniesConsumers_email.value = '" + EscapeJs(email) + "'";
                w.LoadUrl("javascript:" + js);

  
            }

            private static string EscapeJs(string value)
            {
                // Backslashes are escaped first, so the backslashes added for quotes and line
                // breaks are not doubled; for example a'b\c becomes a\'b\\c.
                return (value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
            }
        }
    }
}
