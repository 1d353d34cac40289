using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Velrivel.CMSApi;

namespace CMSApp
{
	/// <summary>
	/// FitnessVoordeel membership card: the card number (pref fitnessvoordeel_user) and the card
	/// data the FitnessVoordeel login stored (pref fitnessvoordeel_data), shown as it came. Without
	/// card data the FitnessVoordeel login opens first.
	/// </summary>
	[Activity (Label = "GymFitnessVoordeelpasActivity")]
	public class GymFitnessVoordeelpasActivity : BaseVelrivelActivity
	{
		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetView (Resource.Layout.gym_fitness_voordeelpas);
			if (!Show ()) {
				Intent intent = new Intent (Base, typeof(GymLoginActivity));
				intent.PutExtra ("LoginType", (int)LoginType.FitnessVoordeel);
				intent.PutExtra ("SectionId", Intent.GetStringExtra ("SectionId"));
				intent.PutExtra ("CustomTitle", "1");
				StartActivityForResult_InOwnView (intent, 1);
			}
		}

		bool Show ()
		{
			string data = UserDataHelper.Prefs_GetString ("fitnessvoordeel_data", string.Empty);
			FindViewById<TextView> (Resource.Id.lblCardNo).Text = UserDataHelper.Prefs_GetString ("fitnessvoordeel_user", string.Empty);
			FindViewById<TextView> (Resource.Id.lblContent).Text = string.IsNullOrEmpty (data) ? GetString (Resource.String.fitnessvoordeel_data_not_found) : data;
			return !string.IsNullOrEmpty (data);
		}

		public override void OnActivityResult (int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			if (requestCode == 1 && !Show ())
				Finish ();
		}
	}
}
