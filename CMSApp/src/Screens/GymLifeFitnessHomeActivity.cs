/*
 * Decides between signing in and showing the workout summary, with the stored LFconnect access
 * token as the only state shared with the other Life Fitness screens. OnCreate wires the two
 * buttons and goes straight to the summary when a token exists. SignIn runs the OAuth flow and
 * stores the token before showing the summary. OnActivityResult closes this screen when the
 * summary returns while a token is still stored.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Velrivel.CMSApi;

namespace CMSApp
{
	/// <summary>
	/// Life Fitness (LFconnect) entry: with a stored LFconnect_AccessToken it opens the workout
	/// summary (GymLifeFitnessContentActivity); otherwise it offers the LFconnect sign-in (OAuth2,
	/// client id from setting LFConnectClientId) and the Life Fitness app.
	/// </summary>
	[Activity (Label = "GymLifeFitnessHomeActivity")]
	public class GymLifeFitnessHomeActivity : BaseVelrivelActivity
	{
		/// <summary>
		/// Base address for the OAuth endpoints, also used by the log screen, which appends its
		/// workout path; it must end with a slash because paths are appended to it directly.
		/// </summary>
		public static string LFUrlWebService = "https://api.lfconnect.example/";
		public static string LFProcessName = "com.lifefitness.lfconnect";
		public static string LFAppName = "LFconnect";

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetView (Resource.Layout.lifefitness_home);
			FindViewById<TextView> (Resource.Id.textLoginIntro).Text = GetString (Resource.String.login_lifefitnessapp);
			Button login = FindViewById<Button> (Resource.Id.btnLogin);
			login.Click += (sender, e) => SignIn ();
			Button open = FindViewById<Button> (Resource.Id.btnOpenLFApp);
			open.Text = GetString (Resource.String.open_lifefitnessapp);
			open.Click += (sender, e) => Utils.StartApp (LFProcessName, LFAppName, BaseAsActivity);
			if (!string.IsNullOrEmpty (UserDataHelper.Prefs_GetString ("LFconnect_AccessToken", string.Empty)))
				ShowContent ();
		}

		void SignIn ()
		{
			var auth = new Xamarin.Auth.OAuth2Authenticator (
				clientId: Configuration.I.GetValue ("LFConnectClientId"),
				clientSecret: Configuration.I.GetValue ("LFConnectClientSecret"),
				scope: string.Empty,
				authorizeUrl: new Uri (LFUrlWebService + "oauth/authorize"),
				redirectUrl: new Uri (LFUrlWebService + "oauth/callback"),
				accessTokenUrl: new Uri (LFUrlWebService + "oauth/access_token"),
				getUsernameAsync: null);
			// The handler body runs through RunOnUiThread because it shows toasts and starts an
			// activity.
			auth.Completed += (sender, e) => RunOnUiThread (() => {
				// A cancelled or refused authorization and a success without an access_token are
				// both treated as failure, so nothing is stored.
				if (!e.IsAuthenticated || !e.Account.Properties.ContainsKey ("access_token")) {
					Toast.MakeText (Base, GetString (Resource.String.login_lfconnecterror_didnotauthorize), ToastLength.Long).Show ();
					return;
				}
				// The token written here is what OnCreate, OnActivityResult and the log screen
				// read back.
				UserDataHelper.Prefs_PutString ("LFconnect_AccessToken", e.Account.Properties ["access_token"]);
				Toast.MakeText (Base, GetString (Resource.String.login_lfconnectsuccess), ToastLength.Short).Show ();
				ShowContent ();
			});
			StartActivity (auth.GetUI (Base));
		}

		void ShowContent ()
		{
			Intent intent = new Intent (Base, typeof(GymLifeFitnessContentActivity));
			// Forwards this screen's SectionId extra unchanged; it is null when none was given.
			intent.PutExtra ("SectionId", Intent.GetStringExtra ("SectionId"));
			intent.PutExtra ("CustomTitle", "1");
			// Request code 1 is the one OnActivityResult checks for.
			StartActivityForResult_InOwnView (intent, 1);
		}

		/// <summary>
		/// Back from the summary: after a sign-out (token cleared) the sign-in shows again,
		/// otherwise the section closes.
		/// </summary>
		public override void OnActivityResult (int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			if (requestCode == 1 && !string.IsNullOrEmpty (UserDataHelper.Prefs_GetString ("LFconnect_AccessToken", string.Empty)))
				Finish ();
		}
	}
}
