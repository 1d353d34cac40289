/*
 * Shows the nutrition tips page in a web view from a bundled template filled with the app CSS URL
 * and two theme colours. Entering the screen logs a nutrition subsection visit.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Graphics;

using Velrivel.Core.Droid;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.CMSApi;
using Velrivel.Core.PCL;
using Velrivel.Core;

namespace CMSApp
{
    [Activity(Label = "GymTipsNutritionActivity")]
    public class GymTipsNutritionActivity : BaseVelrivelActivity
    {
        public override void OnEnter()
        {
            base.OnEnter();
            UsageStats.I.AddAppLogMessage(UsageStats.MESSAGE_SUBSECTIONENTER, SectionId, UsageStats.SUBSECTION_NUTRITION);
        }
        
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            
            
            SetView(Resource.Layout.WebviewScreenTemplate);

            LoadControls();
            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();            
        }
		
		public void LoadControls()
		{
			WebView WebView1 = FindViewById<WebView>(Resource.Id.WebView1);
            // Lets any script in the template run.
            WebView1.Settings.JavaScriptEnabled = true;            
            WebView1.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
            
            string path = ResourceHelper.ReadTemplateFile(base.Base,  GetString(Resource.String.GymTips_NutritionTemplate));
            string cssUrl = "http://cms-styles.example/getcss.aspx?appid=" + Configuration.I.AppConfig.AppId.ToString();   
            // Unlike the fitness page, this template gets a third argument: {0} is the CSS URL,
            // {1} the AppColor1 hex and {2} the AppColor3 hex. A template that uses a higher index
            // than the arguments supplied makes string.Format throw FormatException.
            path = string.Format(path, cssUrl, Helper.HexConverter(Configuration.I.GetValue("AppColor1")),
                                               Helper.HexConverter(Configuration.I.GetValue("AppColor3")));            
            // Brackets become braces only after formatting, so they reach the page as literal
            // braces rather than placeholders.
            path = path.Replace("[", "{");
            path = path.Replace("]", "}");
            WebView1.LoadDataWithBaseURL(null, path, "text/html", "UTF-8", null);
		}
    }
}
