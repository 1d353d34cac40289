/*
 * Shows the signed-in gym member's booked lessons in a list and lets them cancel one. OnCreate
 * reads the party type and section from the intent, then either starts the third-party login or
 * loads the list. After login, OnActivityResult checks the stored client id again and either loads
 * the list or closes. LoadData fetches bookings asynchronously, corrects and sorts their dates,
 * and binds them through UpdateCellTextview. A tap asks for confirmation and routes to one of the
 * static removal methods, whose completion reloads the list; the preference thirdparty_clientid is
 * the shared login state, where zero means signed out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using Android.OS;
using Velrivel.Core.PCL;
using Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
	[Activity (Label = "")]			
	public class GymLessonSignupOverviewActivity : BaseVelrivelActivity
	{
		MobileCMS_DTO.ContentObject ContentObject { get; set; }
		MobileCMS_DTO.Objects.AppSection AppSection { get; set; }

		/// <summary>
		/// Read from the GymThirdPartyType intent extra, falling back to the enum value 0; it
		/// selects the cell text format and the removal endpoint, and it is sent with the bookings
		/// request.
		/// </summary>
		GymThirdPartyType PartyType;

		public override void OnEnter ()
		{
			base.OnEnter ();
			// Records entry into the reservation management subsection for usage statistics, keyed
			// by the current section id.
			UsageStats.I.AddAppLogMessage (UsageStats.MESSAGE_SUBSECTIONENTER, SectionId, UsageStats.SUBSECTION_RESERVATIONMANAGEMENT);
		}

		public override void OnCreate (Bundle bundle)
		{			
			base.OnCreate (bundle);

			SetView (Resource.Layout.Content_GymLessonSignupOverviewActivity);

			// The extras are read before ShouldLogin and LoadData run, because LoadData sends
			// PartyType to the web service.
			PartyType = (GymThirdPartyType)Intent.GetIntExtra ("GymThirdPartyType", 0);
			ContentObject = Velrivel.CMSApi.Configuration.I.CurrentContentObject;
			AppSection = Configuration.I.GetAppSection (Intent.GetStringExtra ("SectionId"));

			// A stored client id of 0 means no one is signed in, so the list can only load after
			// the login activity returns.
			if (ShouldLogin ()) 
			{
				Login ();
			} 
			else 
			{
				LoadControls ();
				LoadData ();
			}

			// The action button logs out: after confirmation it resets the stored client id to 0,
			// so the next ShouldLogin call sees a signed-out user, and it closes the activity.
			TitleBar.ShowActionButton (GetString (Resource.String.logoutconfirmation), 
				delegate(IMenuItem a) 
				{
					DialogHelper.ShowConfirmationDialog (this.Base, GetString (Resource.String.logoutconfirmation_areyousure), 
						delegate 
						{
							UserDataHelper.Prefs_StartEdit ();
							UserDataHelper.Prefs_PutInt ("thirdparty_clientid", 0);
							UserDataHelper.Prefs_EndEdit ();
							Finish ();
							Toast.MakeText (Base, GetString (Resource.String.logoutsuccesful), ToastLength.Short).Show ();
						}
					);
				}
			);
		}

		/// <summary>
		/// Returns true when the preference thirdparty_clientid is missing or 0; the stored client
		/// id alone decides the result.
		/// </summary>
		bool ShouldLogin ()
		{
			var logintype = Configuration.I.GetValue ("ThirdPartyLoginType");
			var clientid_stored = UserDataHelper.Prefs_GetInt ("thirdparty_clientid", 0);

			return clientid_stored == 0;
		}

		/// <summary>
		/// Opens the lesson login screen with request code 1; its result arrives in
		/// OnActivityResult.
		/// </summary>
		void Login ()
		{
			var intent = AccountIntegrationHelper.GetLoginIntent_ForLesson (Base, AppSection, true);
			ViewGroup layout = new LinearLayout (Base);
			layout.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			StartActivityForResult_InOwnView (intent, 1);
		}

		/// <summary>
		/// requestCode and resultCode are not inspected; success is judged only by whether login
		/// stored a non-zero client id. The layout is set again so that LoadControls and LoadData
		/// find the list and progress bar in this screen's layout.
		/// </summary>
		public override void OnActivityResult (int requestCode, int resultCode, Intent data)
		{				
			if (ShouldLogin ())
			{
				Finish ();
			} 
			else
			{
				SetView (Resource.Layout.Content_GymLessonSignupOverviewActivity);
				LoadControls ();
				LoadData ();
			}
		}

		/// <summary>
		/// Callback the list adapter uses to fill each cell's text views, chosen by view id; a text
		/// view with any other id is left unchanged.
		/// </summary>
		void UpdateCellTextview (GymLessonInfoObject obj, int textViewIndex, TextView textView)
		{					
			var lesson = obj;

			if (textView.Id == Resource.Id.desc1 || textView.Id == Resource.Id.desc1_multipleparticipants) 
			{
				textView.TextSize = 14f;
				var name = lesson.Name;
				if (string.IsNullOrEmpty (name)) name = lesson.FriendlyName;

				// Basecamp and Direct365 show the server's date string plus the description.
				// Activity mode shows weekday, day, month and 24-hour time, e.g. a lesson at 18:30
				// ends in 18:30. Other types show the long date pattern.
				if (PartyType == GymThirdPartyType.Basecamp || PartyType == GymThirdPartyType.Direct365) 
				{
					textView.Text = name + " - " + lesson.LessonDateString + " (" + lesson.Description + ")";
				}
				else if (AccountIntegrationHelper.LessonIsActivity ()) 
				{
					textView.Text = name + " - " + lesson.LessonDate.ToString ("dddd d MMMM HH:mm");
				}
				else
				{
					textView.Text = name + " - " + lesson.LessonDate.ToString ("D"); //"D" = dag zonder tijd
				}
			}

			if (textView.Id == Resource.Id.desc2) 
			{
				textView.Text = GetString (Resource.String.instructor);
			}

			if (textView.Id == Resource.Id.instructor) 
			{
				// Status is compared in lower case, so any casing of the two known values maps to
				// the localized subscribed or waiting-list text; any other status is shown as
				// received.
				if (lesson.Status.ToLower () == "aangemeld") 
				{
					textView.Text = GetString (Resource.String.subscribed);
				} 
				else if (lesson.Status.ToLower () == "wachtlijstaangemeld") 
				{
					textView.Text = GetString (Resource.String.onwaitinglist);
				} 
				else 
				{
					textView.Text = lesson.Status;
				}
			}
		}

		/// <summary>
		/// Wires tap handling once the layout is set; it is called from OnCreate or after login,
		/// before LoadData.
		/// </summary>
		public void LoadControls ()
		{
			var lv = (FindViewById<ListView> (Resource.Id.lv));

			lv.ItemClick += listView_ItemClick;		
		}

		public void LoadData ()
		{
			var ws = Helper.GetWebService ();

			var clientid = UserDataHelper.Prefs_GetInt ("thirdparty_clientid", 0);
			// The hash input is the app id text followed by the client id text, e.g. app id 12 and
			// client id 345 give 12345.
			var passwordHash = Helper.PasswordHash (Configuration.I.AppConfig.AppId + clientid.ToString ());

			// Branch 0 is sent when no branch is selected.
			int branchId = 0;
			if (Configuration.I.SelectedBranch != null)
				branchId = Configuration.I.SelectedBranch.ContribId;

			var lv = (FindViewById<ListView> (Resource.Id.lv));

			//erase for preventing flickr of old data
			lv.Adapter = null;
			lv.Invalidate ();

			ws.GetBookedLessonsCompleted += delegate(object sender, GetBookedLessonsCompletedEventArgs args) 
			{
				if (ShouldContinue() == false) return;

				// On failure a toast is shown and only the progress bar is hidden; the list stays
				// empty because the adapter was cleared above.
				if (args.Error != null) 
				{                        
					Toast.MakeText (Base, ResourceHelper.GetString(Base, Resource.String.error) + ": " +  ResourceHelper.GetString(Base, Resource.String.failedtogetdata), ToastLength.Short).Show ();
					RunOnUiThread (() =>
					{
						FindViewById (Resource.Id.progressBar1).Visibility = ViewStates.Gone;
					});
					return;
				}

				var datalist = new List<GymLessonInfoObject>();
				// A null result yields an empty list, so an adapter is still bound and the
				// progress bar is hidden.
				if (args.Result != null)
					datalist = new List<GymLessonInfoObject> (args.Result);


				//Set time
				foreach (var item in datalist) 
				{
					// The original LessonDate is kept so its time of day can be restored if the
					// parsed string carried only a date.
					var origDate = item.LessonDate;
					if (!string.IsNullOrEmpty (item.LessonDateString)) 
					{
						var dt = new DateTime ();
						// If parsing fails, TryParse sets dt to DateTime.MinValue, which then
						// replaces LessonDate.
						DateTime.TryParse (item.LessonDateString, out dt);
						item.LessonDate = dt;
					}

					// Midnight is taken to mean no time was given: a string that parses to a day
					// at 00:00, with an original time of 18:30, becomes that day at 18:30.
					if (item.LessonDate.TimeOfDay == new TimeSpan()) 
					{
						item.LessonDate = new DateTime (item.LessonDate.Year, item.LessonDate.Month, item.LessonDate.Day, 
							origDate.Hour, origDate.Minute, origDate.Second);
					}						
				}

				// Sorted ascending by the corrected date, so the earliest lesson comes first.
				datalist = datalist.OrderBy (v => v.LessonDate).ToList ();

				RunOnUiThread (() =>
				{
					// The cell layout depends on whether available positions may be shown; both
					// layouts use the same text callback.
					if(AccountIntegrationHelper.CanViewLessonAvailablePositions())
						
					lv.Adapter = new GenericListAdapter<GymLessonInfoObject> 
					(BaseAsActivity, 
						datalist, 
						UpdateCellTextview, 
						Resource.Layout.GymLessonSignupOverviewActivity_Cellmultipleparticipants);
					else
						lv.Adapter = new GenericListAdapter<GymLessonInfoObject> 
					(BaseAsActivity, 
						datalist, 
						UpdateCellTextview, 
						Resource.Layout.GymLessonSignupOverviewActivity_Cell);

					FindViewById (Resource.Id.progressBar1).Visibility = ViewStates.Gone;
				});					
			};

			ws.GetBookedLessonsAsync (passwordHash, Configuration.I.AppConfig.AppId, branchId, clientid, PartyType);
		}	

		/// <summary>
		/// Looks up the tapped lesson from the current adapter and asks for confirmation before
		/// cancelling it.
		/// </summary>
		void listView_ItemClick (object s , AdapterView.ItemClickEventArgs e)
		{					
			var lv = (FindViewById<ListView> (Resource.Id.lv));

			var adapter = lv.Adapter as GenericListAdapter<GymLessonInfoObject>;
			var selected = adapter.GetItemAtPosition (e.Position);

			AlertDialog.Builder dialog = new AlertDialog.Builder (Base);
			dialog.SetMessage (GetString (Resource.String.confirmdeletemessage));
			dialog.SetTitle (GetString (Resource.String.confirmdeletetitle));
			dialog.SetIcon (17301659);

			dialog.SetPositiveButton (GetString (Resource.String.yes), delegate(object snd, DialogClickEventArgs eve) 
				{					
					// The completion callback reloads on the UI thread. OnDone is called before
					// the result is checked, so the list reloads whether or not cancellation
					// succeeded.
					RemoveReservation (Base, PartyType, selected.LessonId, selected.ActivityId, 
						Utils.DetermineDateTime(selected.LessonDateString, selected.LessonDate),
						delegate 
						{
							RunOnUiThread(()=>
								{
									LoadData ();	
									FindViewById (Resource.Id.progressBar1).Visibility = ViewStates.Gone;
								});
						});
				}
			);

			dialog.SetNegativeButton (GetString(Resource.String.no), delegate(object snd, DialogClickEventArgs eve) 
				{
					//no need to do something, the popup is closed automatically
				}
			);

			DialogHelper.StyleAndShowDialog (dialog);
		}

        /// <summary>
        /// Chooses the endpoint by party type. Basecamp, Direct365, ClubPlanet and ExercitiaVisimo
        /// cancel by lesson id and date. PerfectStudio cancels by activity id and date, and every
        /// other type uses the dateless overload with the lesson id. When omitted, Date is
        /// DateTime.MinValue and ActivityID is -1.
        /// </summary>
        public static void RemoveReservation(Android.Content.Context context, GymThirdPartyType PartyType, int LessonID, int ActivityID = -1, DateTime Date = new DateTime(), EventHandler OnDone = null)
        {
            if(PartyType == GymThirdPartyType.Basecamp || 
               PartyType == GymThirdPartyType.Direct365 || 
               PartyType == GymThirdPartyType.ClubPlanet || 
               PartyType == GymThirdPartyType.ExercitiaVisimo)
                RemoveReservationWithDate(context, PartyType, LessonID, Date, OnDone);
            else if (PartyType == GymThirdPartyType.PerfectStudio)
                RemoveReservationWithDate(context, PartyType, ActivityID, Date, OnDone);
            else
            {
                // OnDone is an EventHandler, not an int, so this call binds to the four-parameter
                // overload below rather than calling this method again.
                RemoveReservation(context, PartyType, LessonID, OnDone);
            }
        }

        /// <summary>
        /// Registers a completion handler, then starts the asynchronous cancel request; OnDone runs
        /// first in the handler, before any result check.
        /// </summary>
        public static void RemoveReservationWithDate(Android.Content.Context context, GymThirdPartyType PartyType, int lessonid, DateTime lessonDate, EventHandler OnDone = null)
        {
            var ws = Helper.GetWebService();

            ws.RemoveBookingThirdPartyWithDateCompleted += delegate(object sender, RemoveBookingThirdPartyWithDateCompletedEventArgs args)
            {
                if (OnDone != null)
                {
                    OnDone(null, null);
                }

                if (args.Error != null)
                {
                    Toast.MakeText(context, ResourceHelper.GetString(context, Resource.String.failedtogetdata), ToastLength.Short).Show();
                    return;
                }

                // A non-success status with a message shows the status and the message. A
                // non-success status without a message, other than PositionReleased, ends with no
                // toast.
                if (args.Result.ReservationStatus != GymLessonReservationStatusCode.Successful && !string.IsNullOrEmpty(args.Result.ReservationMessage))
                {
                    Toast.MakeText(context, "Fout bij afmelden: " + args.Result.ReservationStatus + " (" + args.Result.ReservationMessage + ")", ToastLength.Short).Show();
                    return;
                }

                if (args.Error != null)
                {
                    Toast.MakeText(context, ResourceHelper.GetString(context, Resource.String.cancelreservationfailed), ToastLength.Short).Show();
                    return;
                }
                
                //checked in and cancelled is both true for this if
                if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Successful || args.Result.ReservationStatus == GymLessonReservationStatusCode.PositionReleased)
                {
                    Toast.MakeText(context, ResourceHelper.GetString(context, Resource.String.cancelreservationsuccesful), ToastLength.Short).Show();
                    return;
                }
            };

            var clientid = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
            // The hash input is the client id text followed by the app id text, e.g. client id 345
            // and app id 12 give 34512.
            var passwordHash = Helper.PasswordHash(clientid + Configuration.I.AppConfig.AppId.ToString());

            int branchId = 0;
            if (Configuration.I.SelectedBranch != null)
                branchId = Configuration.I.SelectedBranch.ContribId;

            ws.RemoveBookingThirdPartyWithDateAsync(passwordHash, Configuration.I.AppConfig.AppId, branchId, 0, PartyType, clientid, lessonid, lessonDate);
        }

		/// <summary>
		/// Dateless cancel used for party types not listed in the dispatcher; it follows the same
		/// flow as RemoveReservationWithDate but shows the server message alone on failure.
		/// </summary>
		public static void RemoveReservation(Android.Content.Context context, GymThirdPartyType PartyType, int lessonid, EventHandler OnDone = null)
		{
			var ws = Helper.GetWebService ();

			ws.RemoveBookingThirdPartyCompleted += delegate(object sender, RemoveBookingThirdPartyCompletedEventArgs args) 
			{							
				if (OnDone != null) 
				{
					OnDone (null, null);
				}

				if (args.Error != null) 
				{					
					Toast.MakeText (context, ResourceHelper.GetString(context, Resource.String.failedtogetdata), ToastLength.Short).Show ();					
					return;
				}
					
				if (args.Result.ReservationStatus != GymLessonReservationStatusCode.Successful && !string.IsNullOrEmpty (args.Result.ReservationMessage)) {
					Toast.MakeText (context, args.Result.ReservationMessage, ToastLength.Short).Show ();
					return;
				}

				if (args.Error != null) 
				{					
					Toast.MakeText (context, ResourceHelper.GetString(context, Resource.String.cancelreservationfailed), ToastLength.Short).Show ();
					return;
				}

				//checked in and cancelled is both true for this if
				if (args.Result.ReservationStatus.HasFlag(GymLessonReservationStatusCode.Successful) || args.Result.ReservationStatus.HasFlag(GymLessonReservationStatusCode.PositionReleased)) 
				{									
					// Status is tested with HasFlag, so a combined status value containing either
					// flag shows the success toast.
					Toast.MakeText (context, ResourceHelper.GetString(context, Resource.String.cancelreservationsuccesful), ToastLength.Short).Show ();
					return;
				}			
			};

			var clientid = UserDataHelper.Prefs_GetInt ("thirdparty_clientid", 0);
			var passwordHash = Helper.PasswordHash (clientid + Configuration.I.AppConfig.AppId.ToString());

			int branchId = 0;
			if (Configuration.I.SelectedBranch != null)
				branchId = Configuration.I.SelectedBranch.ContribId;

			// Uses the same client id, hash and branch rules as the dated variant, but sends the
			// lesson without a date.
			ws.RemoveBookingThirdPartyAsync (passwordHash, Velrivel.CMSApi.Configuration.I.AppConfig.AppId, branchId, 0, PartyType, clientid, lessonid, string.Empty);
		}

	}
}
