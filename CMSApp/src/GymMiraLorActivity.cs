/*
 * Web page activity that appends a per-install id to its start address: the configured initial
 * URL, or a fixed default, is given a trailing slash, and the id is a hash created once and kept
 * in preferences under "miraLor_hash".
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Velrivel.CMSApi;
using Velrivel.Core.PCL;
using MobileCMS_DTO.Objects;
using System;
using Android.Widget;
using CMSApp;

namespace CMSApp
{
    [Activity(Label = "GymMiraLorActivity")]
    public class GymMiraLorActivity : WebViewPageActivity
    {
        private string _miraLorHashKey = "miraLor_hash";
		
        public GymMiraLorActivity() : base() { }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        public override string OnInitURL()
        {
            string initialURL = GetInitialURL();
            // The default has no trailing slash, so the next line adds one before the parameter is
            // appended.
            if (string.IsNullOrEmpty(initialURL)) initialURL = "http://menu.miralor.example";

            if (!initialURL.EndsWith("/") && !initialURL.EndsWith("\\")) initialURL += "/";

            // Generated only while the stored value is empty, from a new GUID plus the current
            // millisecond, then saved so every later launch sends the same id.
            if (string.IsNullOrEmpty(UserDataHelper.Prefs_GetString(_miraLorHashKey, string.Empty)))
            {
                var hashKey = Velrivel.CMSApi.Helper.PasswordHash(Guid.NewGuid().ToString() + DateTime.Now.Millisecond);
                UserDataHelper.Prefs_PutString(_miraLorHashKey, hashKey);
            }

            // The same stored id is sent under the parameter name "bsid" when the IsMiraLorApp
            // setting is on, and as "id" otherwise.
            if (Configuration.I.GetValue_Bool("IsMiraLorApp"))
                initialURL += "bsid=" + UserDataHelper.Prefs_GetString(_miraLorHashKey, string.Empty);
            else
                initialURL += "id=" + UserDataHelper.Prefs_GetString(_miraLorHashKey, string.Empty);

            // Writes the full URL, including the stored id, to the console on each call.
            System.Console.WriteLine("MiraLor URL set to '" + initialURL + "'");
            return initialURL;
        }
    }
}
