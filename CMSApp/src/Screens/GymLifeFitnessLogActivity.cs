/*
 * Builds a two-field form in code. On save it posts the values, with today's date, as a
 * form-encoded request to the LFconnect manual-log endpoint, with the token in the query string.
 * Success closes the screen; any failure keeps it open with an error toast.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;

namespace CMSApp
{
	/// <summary>
	/// Logs a workout by hand to LFconnect: duration (minutes) and calories of today, sent with
	/// the stored LFconnect_AccessToken; closes when LFconnect took it.
	/// </summary>
	[Activity (Label = "GymLifeFitnessLogActivity")]
	public class GymLifeFitnessLogActivity : BaseVelrivelActivity
	{
		EditText duration, calories;

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			var layout = new LinearLayout (Base) { Orientation = Orientation.Vertical };
			duration = AddField (layout, Resource.Id.txtDuration, "Duur (minuten)");
			calories = AddField (layout, Resource.Id.txtCal, "Calorieën");
			var log = new Button (Base) { Id = Resource.Id.btnLog, Text = GetString (Resource.String.generic_save) };
			log.Click += (sender, e) => Send ();
			layout.AddView (log);
			SetView (layout);
		}

		EditText AddField (LinearLayout layout, int id, string hint)
		{
			// Number-class input makes the keyboard offer digits; the values are still sent as the
			// typed text.
			var field = new EditText (Base) { Id = id, Hint = hint, InputType = InputTypes.ClassNumber };
			layout.AddView (field);
			return field;
		}

		async void Send ()
		{
			// Both fields are required; an empty field stops the method before any request is
			// made.
			if (string.IsNullOrEmpty (duration.Text) || string.IsNullOrEmpty (calories.Text)) {
				Toast.MakeText (Base, GetString (Resource.String.login_missingmessage), ToastLength.Short).Show ();
				return;
			}
			string token = UserDataHelper.Prefs_GetString ("LFconnect_AccessToken", string.Empty);
			// The date is the current UTC day in month/day/year form with two-digit parts;
			// invariant culture keeps the separators as slashes.
			var values = new Dictionary<string, string> {
				{ "date", DateTime.UtcNow.ToString ("MM/dd/yyyy", CultureInfo.InvariantCulture) },
				{ "duration", duration.Text },
				{ "calories", calories.Text }
			};
			try {
				using (var client = new HttpClient ()) {
					// The token is URL-escaped so characters such as + or & in it cannot break the
					// query string.
					var response = await client.PostAsync (GymLifeFitnessHomeActivity.LFUrlWebService + "workoutresults/log_manual?access_token=" + Uri.EscapeDataString (token), new FormUrlEncodedContent (values));
					// A non-success status throws here, so it reaches the catch just like a
					// network error.
					response.EnsureSuccessStatusCode ();
				}
				Toast.MakeText (Base, GetString (Resource.String.alert_sendsuccess), ToastLength.Short).Show ();
				Finish ();
			} catch (Exception) {
				Toast.MakeText (Base, GetString (Resource.String.alert_senderror), ToastLength.Long).Show ();
			}
		}
	}
}
