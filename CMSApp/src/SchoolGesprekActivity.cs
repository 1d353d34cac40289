/*
 * Shows a web page whose start URL carries a per-install hash and six configured colours, and
 * handles back navigation. OnInitURL creates a random hash once and stores it in preferences, so
 * later launches reuse it. It then hashes that stored value again and adds it and the colours as
 * query parameters. It also passes the hashed value to GymLoginActivity.UpdateThirdPartyData.
 * OnBackPressed steps back through web history before leaving.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Velrivel.CMSApi;
using MobileCMSWebservice = Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
	[Activity (Label = "SchoolGesprekActivity")]
	public class SchoolGesprekActivity : WebViewPageActivity
	{
		static WebViewPageActivity.WebBrowserClient.ShouldOverrideUrlLoadingHandler shouldOverrideUrlLoadingHandler;
		/// <summary>
		/// Preference key for the stored hash; changing it makes every install create a new hash.
		/// </summary>
		string _schoolGesprekHashKey = "schoolGesprek_hash";

		public SchoolGesprekActivity ()
		{

		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			Webview.DisableZoom ();

			this.WebClient.OnShouldOverrideUrlLoading += ((sender, view, e) => {
			});

		}

		public override string OnInitURL ()
		{
			var profURL = GetInitialURL();

			// if not hash, create new one.
			if(string.IsNullOrEmpty(UserDataHelper.Prefs_GetString(_schoolGesprekHashKey, string.Empty)))
			{
				// The seed joins a new GUID with the current millisecond, and the result is stored
				// only when no hash exists yet.
				var newHash = Helper.PasswordHash(Guid.NewGuid ().ToString () + DateTime.Now.Millisecond);
				UserDataHelper.Prefs_PutString(_schoolGesprekHashKey, newHash);
			}
			// The stored value is hashed again, so the URL and the third-party data carry a hash
			// of it, never the stored value itself.
			var encodedHash = Helper.PasswordHash (UserDataHelper.Prefs_GetString (_schoolGesprekHashKey, string.Empty));

			// Parameters begin with "&", so they are added after a query string the initial URL
			// already has.
			profURL = string.Format ("{0}&h={1}&c1={2}&c2={3}&c3={4}&c4={5}&c5={6}&c6={7}", profURL, encodedHash,
				Helper.HexConverter (Configuration.I.GetValue ("AppColor1")),
				Helper.HexConverter (Configuration.I.GetValue ("AppColor2")),
				Helper.HexConverter (Configuration.I.GetValue ("AppColor3")),
				Helper.HexConverter (Configuration.I.GetValue ("AppColor4")),
				Helper.HexConverter (Configuration.I.GetValue ("AppColor5")),
				Helper.HexConverter (Configuration.I.GetValue ("AppColor6")));

			GymLoginActivity.UpdateThirdPartyData(this.Activity, 
				encodedHash, 
				MobileCMSWebservice.ThirdPartyDataType.SchoolGesprek);

			return profURL;
		}

		public override void OnBackPressed ()
		{
			if (this.Webview.CanGoBack ()) {
				this.Webview.GoBack();
			}
			else
			{
				// Runs only when the web view has no page to go back to.
				SetResult (Result.Canceled);

				// With menu type "10" and a BaseFragmentActivity host, closing goes through the
				// host's OnLastFragmentFinish instead of Finish.
				if (Configuration.I.GetValue ("MenuType") == "10") {
					if (this.BaseAsActivity is BaseFragmentActivity) {
						BaseFragmentActivity baseFrag = (BaseFragmentActivity)this.BaseAsActivity;
						baseFrag.OnLastFragmentFinish (0, Result.Canceled, null);
					} else {
						Finish();
					}
				} else {
					Finish ();
				}
			}
		}
	}
}
