/*
 * Lists the family profiles of the signed-in person. Sign-in state is the stored "SyxPersonID";
 * when it is empty the login screen opens with request code 1, and its return either closes this
 * screen or loads data. LoadData sets a sign-out action, clears the grid, requests family data for
 * the stored id and, on success, fills Persons and adds one cell per person, loading photos on
 * pool threads. Sign-out clears the stored ids and reopens login with the same code, so the same
 * return path decides what happens next.
 */
using Android.Widget;
using Android.OS;
using System.Collections.Generic;
using CMSApp;
using Velrivel.CMSApi;
using MobileCMSServiceReference;
using Android.App;
using Android.Content;
using System.Threading;
using Android.Graphics;
using Android.Views;
using System.Linq;
using System;
using Velrivel.Core.PCL;

namespace CMSApp
{
	[Activity (Label = "GymSyxHome")]
	public class GymSyxHomeActivity : BaseVelrivelActivity
	{
		/// <summary>
		/// Shared by the service callback, which replaces it, and the click handler, which indexes
		/// it; cells are added in list order, so grid positions match list indexes.
		/// </summary>
		List<Person> Persons = new List<Person>();
		/// <summary>
		/// Keeps a repeated LoadData, such as after signing in again, from adding a second click
		/// handler to the same grid.
		/// </summary>
		bool profileClickAttached;

		public override void OnEnter ()
		{
			base.OnEnter ();
			UsageStats.I.AddAppLogMessage(UsageStats.MESSAGE_SUBSECTIONENTER, SectionId , UsageStats.SUBSECTION_SYXHOME);
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetView (Resource.Layout.GymSyx_Home);
			Utils.ShowLoadingText(BaseAsActivity, Resource.Id.txtSyxWelcomeBack);
			if (ShouldLogin ()) {
				StartActivityForResult_InOwnView (new Intent (Base, typeof(SwimSyxLoginActivity)), 1);
			} else {
				LoadData ();
			}
		}

		bool ShouldLogin()
		{
			var personID = UserDataHelper.Prefs_GetString ("SyxPersonID", string.Empty);
			// A missing or empty stored id both count as signed out.
			return string.IsNullOrEmpty (personID);
		}

		public override void OnActivityResult (int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			// The stored id decides the outcome, not resultCode: still empty after login closes
			// this screen.
			if (requestCode == 1) {
				if (ShouldLogin ())
					Finish ();
				else
					LoadData ();		
			}
		}

		private void LoadData()
		{
			// Show signout button
			TitleBar.ShowActionButton_SignOut((sender) => {
				DialogHelper.ShowConfirmationDialog (Base, GetString (Resource.String.SyxLogoutConfirmMsg), () =>
				{
					// Signout
					UserDataHelper.Prefs_PutString ("SyxPersonID", string.Empty);
					// With SyxPersonID cleared, ShouldLogin turns true, so returning from login
					// without signing in finishes this screen.
					UserDataHelper.Prefs_PutString ("SubPersonID", string.Empty);
					UserDataHelper.Prefs_PutString ("syx_personid_selected", string.Empty);
					StartActivityForResult_InOwnView (new Intent (Base, typeof (SwimSyxLoginActivity)), 1);
					Toast.MakeText (Base, GetString (Resource.String.SyxLoggedOut), ToastLength.Short).Show ();
				});
			});

			// add grid items
			ViewAutoGrid container = FindViewById<ViewAutoGrid>(Resource.Id.profilesGrid);
			// Cleared before the request so reloading does not append to the old cells.
			container.Clear ();

			MobileCMSServiceClient service = Helper.GetWcfService ();
			LLVSGetFamilyDataRequest request = new LLVSGetFamilyDataRequest ();
			Helper.ApplyWcfAppIDAndBranchID (request);
			string personID = UserDataHelper.Prefs_GetString ("SyxPersonID", string.Empty);
			// The hash covers the person id, the app id and the branch id string concatenated in
			// that order.
			request.Hash = Helper.PasswordHash (personID + Velrivel.CMSApi.Configuration.I.AppConfig.AppId + Utils.GetBranchIdString ());
			request.PersonId = personID;

			service.LLVSGetFamilyDataCompleted += (sender, args) => {
				// A non-null message means the call failed; the loading text shows it and nothing
				// is added.
				var ErrorMsg = Utils.CheckError(Base, args);
				if (ErrorMsg != null){
					RunOnUiThread(()=>{
						Utils.ChangeLoadingText(BaseAsActivity, ErrorMsg);
						Toast.MakeText(Base, ErrorMsg, ToastLength.Long).Show ();						 
					});
					return;
				}
				
				if (args.Result == null) {
					RunOnUiThread(()=>{
						Utils.ChangeLoadingText(BaseAsActivity, ErrorMsg);
						Toast.MakeText(Base, ErrorMsg, ToastLength.Long).Show ();						 
					});
					return;
				}

				// When Persons comes back null, the previous list is kept, initially empty.
				if (args.Result.Persons != null)
					Persons = args.Result.Persons.ToList ();
				
				RunOnUiThread(()=>{
					Utils.HideLoadingText(BaseAsActivity);
					foreach (Person person in Persons) 
					{
						// inflate cell layout
						View profileView = VelrivelInflaterHelper.InflateAndApplyAppconfig(BaseAsActivity, Resource.Layout.GymSyx_ProfileCell);
						profileView.FindViewById<TextView>(Resource.Id.txtProfileName).Text = person.FirstName + " " + person.LastName;
						// The photo is decoded off the UI thread and only the resulting bitmap is
						// set on it.
						ThreadPool.QueueUserWorkItem (state => {
							if (person.Photo != null) {
								Bitmap bmp = BitmapFactory.DecodeByteArray (person.Photo, 0, person.Photo.Length);
								RunOnUiThread (() => {
									profileView.FindViewById<ImageView> (Resource.Id.imgProfilePicture).SetImageBitmap (bmp);
								});
							} else {
								RunOnUiThread (() => {
									// Without a photo, the default drawable is set as the
									// background instead.
									profileView.FindViewById<ImageView> (Resource.Id.imgProfilePicture).SetBackgroundDrawable (Resources.GetDrawable (Resource.Drawable.person_default1));
								});
							}
						});
						container.AddItem(profileView);
					}
				});
			};

			// The completion handler is attached before this call so the result is not missed.
			service.LLVSGetFamilyDataAsync(request);

			// on profile click, go to person activity
			if (profileClickAttached)
				return;
			profileClickAttached = true;
			container.OnItemClick += (sender, ClickedView, position) => {
				// position indexes the Persons list as it stands when clicked.
				Person person = Persons[position];
				Intent intent = new Intent(Base, typeof(GymSyxPersonActivity));
				intent.PutExtra("SubPersonID", person.Id);
				StartActivity(intent);
			};
		}
	}
}
