/*
 * Web page activity whose start address carries a per-install id: the configured initial URL, or a
 * fixed default, is given a trailing slash and then "id=" plus a hash kept in preferences under
 * "lorlevia_hash".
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
    [Activity(Label = "GymLorleViaActivity")]
    public class GymLorleViaActivity : WebViewPageActivity
    {
        private string _lorleViaHashKey = "lorlevia_hash";

        public GymLorleViaActivity() : base() { }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        public override string OnInitURL()
        {
            string initialURL = GetInitialURL();
            if (string.IsNullOrEmpty(initialURL)) initialURL = "https://menu.lorlevia.example/";

            if (!initialURL.EndsWith("/") && !initialURL.EndsWith("\\")) initialURL += "/";

            // The hash is generated only while the preference is empty, so later calls reuse the
            // same id for this install.
            if (string.IsNullOrEmpty(UserDataHelper.Prefs_GetString(_lorleViaHashKey, string.Empty)))
            {
                var hashKey = Velrivel.CMSApi.Helper.PasswordHash(Guid.NewGuid().ToString() + DateTime.Now.Millisecond);
                UserDataHelper.Prefs_PutString(_lorleViaHashKey, hashKey);
            }

            initialURL += "id=" + UserDataHelper.Prefs_GetString(_lorleViaHashKey, string.Empty);

            System.Console.WriteLine("LorleVia URL set to '" + initialURL + "'");
            return initialURL;
        }
	}
}
