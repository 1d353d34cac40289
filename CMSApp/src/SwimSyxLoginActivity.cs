/*
 * Changes GymLoginActivity by supplying a masked text password field, its own hints and its own
 * authentication call. DoLogin builds an authenticate request with the app and branch IDs and a
 * hash of the credentials, then starts it asynchronously. The completion handler turns any error
 * or empty result into a toast. On success it stores the returned person ID, calls OnLoggedIn, and
 * on the UI thread shows a success toast, hides the keyboard and closes the screen.
 */
using System;
using Velrivel.Core;
using Velrivel.CMSApi;
using Velrivel.Core.Droid;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Velrivel.InBeacon;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Hardware;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Support.V7.App;
using Velrivel.Common;
using Android.App;
using Android.Text;
using MobileCMSServiceReference;

namespace CMSApp
{
	[Activity (Label = "GymSyxLoginActivity")]
    public class SwimSyxLoginActivity : GymLoginActivity
    {
		public SwimSyxLoginActivity () : base()
		{
		}

		public override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);
		}

		/// <summary>
		/// Combining ClassText with TextVariationPassword makes the field a masked text field.
		/// </summary>
		public override InputTypes? GetPasswordInputType() {
			return InputTypes.TextVariationPassword | InputTypes.ClassText;
		}

		public override string GetUsernameHint() {
			return GetString(Resource.String.loginUsernameHint);
		}

		public override string GetPasswordHint() {
			return GetString(Resource.String.swimSyxLoginPassword);
		}

		public override void DoLogin(string user, string pass) {
			var client = Velrivel.CMSApi.Helper.GetWcfService ();
			var request = new AuthenticateRequest1 ();
			Velrivel.CMSApi.Helper.ApplyWcfAppIDAndBranchID (request);
			request.UserName = user;
			request.Password = pass;
			// The branch ID is part of the hash only when a branch is selected; otherwise an empty
			// string takes its place, so the hash covers only the user, password and app ID.
			if(Velrivel.CMSApi.Configuration.I.SelectedBranch != null) {
				request.Hash = Velrivel.CMSApi.Helper.PasswordHash (user + pass + Velrivel.CMSApi.Configuration.I.AppConfig.AppId + request.BranchId.Value);				
			}
			else {
				request.Hash = Velrivel.CMSApi.Helper.PasswordHash (user + pass + Velrivel.CMSApi.Configuration.I.AppConfig.AppId + "");				
			}
			client.LLVSAuthenticateCompleted += (object sender, LLVSAuthenticateCompletedEventArgs args) => {
				string ErrorMsg = null;
				if(args.Error != null) {
					// The error message "UnknownUser" maps to the wrong-credentials text, and any
					// other error maps to the communication-error text.
					if(args.Error.Message == "UnknownUser") {
						ErrorMsg = GetString(Resource.String.loginErrorWrong);
					}
					else {
						ErrorMsg = GetString(Resource.String.loginErrorCommunication);
					}
				}
				// A call with no error but a null result is reported as wrong credentials.
				if(ErrorMsg == null && args.Result == null) {
					ErrorMsg = GetString(Resource.String.loginErrorWrong);
				}
				if(ErrorMsg != null) {
					RunOnUiThread (() => {
						Toast.MakeText (Base, ErrorMsg, ToastLength.Long).Show ();
					});	
					return;
				}
				// The person ID is written to preferences before OnLoggedIn is called.
				UserDataHelper.Prefs_PutString("SyxPersonID", args.Result.PersonId);
				OnLoggedIn(user);
				RunOnUiThread (() => {
					Toast.MakeText (Base, GetString(Resource.String.gymSyxLoginSuccess), ToastLength.Long).Show ();
					HideKeyboard();
					Finish();
				});	

			};
			client.LLVSAuthenticateAsync (request);
		}
    }
}
