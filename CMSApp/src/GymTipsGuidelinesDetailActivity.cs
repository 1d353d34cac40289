/*
 * Renders one guideline page. The Template extra from the launching intent names a template file,
 * which is read, filled with the app CSS URL and the AppColor1 hex value, and shown in a
 * JavaScript-enabled web view.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using Velrivel.Core.Droid;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.CMSApi;
using Android.Webkit;

namespace CMSApp
{
    [Activity(Label = "GymTipsGuidelinesDetailActivity")]
    public class GymTipsGuidelinesDetailActivity : BaseVelrivelActivity
    {
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);


            SetView(Resource.Layout.WebviewScreenTemplate);

            // If the extra is absent, GetStringExtra returns null, and that null is handed to
            // ReadTemplateFile.
            LoadControls(Intent.GetStringExtra("Template"));
            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();
        }

        public void LoadControls(string template)
        {
            WebView WebView1 = FindViewById<WebView>(Resource.Id.WebView1);
            WebView1.Settings.JavaScriptEnabled = true;
            WebView1.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

            string path = ResourceHelper.ReadTemplateFile(base.Base, template);
            string cssUrl = "http://cms-styles.example/getcss.aspx?appid=" + Configuration.I.AppConfig.AppId.ToString();
            // The fill works as on the other tip screens: {0} is the CSS URL and {1} the colour.
            // Square brackets become literal braces only after formatting, so string.Format does
            // not parse them.
            path = string.Format(path, cssUrl, Helper.HexConverter(Configuration.I.GetValue("AppColor1")));            
            path = path.Replace("[", "{");
            path = path.Replace("]", "}");
            WebView1.LoadDataWithBaseURL(null, path, "text/html", "UTF-8", null);
        }
    }
}
