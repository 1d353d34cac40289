using Android.App;
using Android.Content;
using Velrivel.CMSApi;

namespace CMSApp
{
	/// <summary>
	/// The Klikschema portal. Without a stored portal address (pref klikschema_url, written by
	/// the Klikschema login) the login opens first; the portal loads once it is there.
	/// </summary>
	[Activity (Label = "GymKlikschemaLoginActivity")]
	public class GymKlikschemaLoginActivity : WebViewPageActivity
	{
		bool loginShown;

		public override string OnInitURL ()
		{
			return UserDataHelper.Prefs_GetString ("klikschema_url", string.Empty);
		}

		/// <summary>
		/// Back from the login: the portal loads, or the screen closes when the login gave none.
		/// </summary>
		public override void OnResume ()
		{
			base.OnResume ();
			if (!string.IsNullOrEmpty (OnInitURL ()))
				return;
			if (loginShown) {
				Finish ();
				return;
			}
			loginShown = true;
			Intent intent = new Intent (Base, typeof(GymLoginActivity));
			intent.PutExtra ("LoginType", (int)LoginType.Klikschema);
			intent.PutExtra ("CustomTitle", "1");
			StartActivityForResult_InOwnView (intent, 0);
		}

		public override void OnActivityResult (int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			string url = OnInitURL ();
			if (!string.IsNullOrEmpty (url))
				Webview.LoadUrl (url);
		}
	}
}
