/*
 * Shows a web page whose address is built from the stored third-party client id and land code. The
 * page loads through the WebViewPageActivity base, which calls OnInitURL. On each resume the
 * activity checks for a client id. Without one, it opens the login screen and sets the
 * "needsLogin" preference. On a later resume, once a client id exists, that flag makes it reload
 * the page with the now complete address and then clear the flag. Without the flag, a page loaded
 * before login would keep its address that has no member id.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Velrivel.CMSApi;

using Android.Graphics;
using MobileCMS_DTO.Objects;

namespace CMSApp
{
    [Activity(Label = "GymMyVitaleActivity")]
    public class GymMyVitaleActivity : WebViewPageActivity
    {
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
        public override void OnResume()
        {
            base.OnResume();
            // Verify if the user is logged
            var clientId = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
            if (clientId == 0)
            {
                ShowLogin();

                Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("needsLogin", true);
                Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
            }
            else
            {
                var needsLogin = UserDataHelper.Prefs_GetBool("needsLogin", false);
                if (needsLogin)
                {
                    // The reload is needed because the page shown before login was built by
                    // OnInitURL while no client id was stored.
                    this.Webview.LoadUrl(OnInitURL());

                    Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                    Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("needsLogin", false);
                    Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
                }
            }
        }

        public void ShowLogin()
        {
            var intent = new Intent(this.Base, typeof(GymLoginActivity));
            intent.PutExtra("CustomTitle", "1");
            StartActivityForResult_InOwnView(intent, 0);
        }

        /// <summary>
        /// Builds the member id as client id, a dash, then land code. For example, client id 42 and
        /// land code "NL" give "...?member_id=42-NL&amp;id_application=...&amp;signature=...".
        /// </summary>
        public override string OnInitURL()
        {
            var linkurl = "https://www.myvitale.com/zenraren-login?member_id=";

            var app_idAndSignature = "&id_application=YOUR_APPLICATION_ID&signature=YOUR_SIGNATURE";

            var clientId = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);

            if (clientId != 0)
            {
                var landcode = UserDataHelper.Prefs_GetString("landCode", "");
                if (!string.IsNullOrEmpty(landcode))
                {
                    var webviewUrl = linkurl + ""+clientId+"-"+landcode+app_idAndSignature;

                    return webviewUrl;
                }
            }

            // When the client id is 0 or the land code is empty, the address ends at "member_id="
            // with no value and no application id or signature.
            return linkurl;
        }
    }
}
