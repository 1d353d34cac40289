/*
 * Shows the gym appointments of the signed-in client, fetched from a WCF service, in a full-screen
 * list. OnCreate builds the list and calls ShowLogin, which reads the stored client ids from
 * preferences. It then either opens the login screen for a result (request code 10) or loads
 * appointments straight away. OnActivityResult reads the ids again after login and loads if one is
 * now present. ShowAppointments sends the request and fills the list on the UI thread when the
 * answer arrives. Tapping a planned appointment offers to add it to the device calendar.
 */
using System;
using Velrivel.CMSApi;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using MobileCMSServiceReference;
using System.Collections.Generic;
using Android.Graphics.Drawables;

namespace CMSApp
{
	[Activity(Label = "GymNHNAppointments")]
	public class GymNHNAppointmentsActivity: BaseVelrivelActivity
	{
		private ListView list;
		private LinearLayout BaseView;
		private int clientid;
		/// <summary>
		/// Starts as NHN and is replaced by the login intent's "LoginType" extra in ShowLogin;
		/// ShowAppointments reads it to decide which stored id to send.
		/// </summary>
		private LoginType CurrentLoginType = LoginType.NHN;

		private MobileCMS_DTO.Objects.AppSection AppSection {
			get;
			set;
		}
			
		public override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
				
			AppSection = Velrivel.CMSApi.Configuration.I.GetAppSection(this.Intent.GetStringExtra("SectionId"));
				
			BaseView = new LinearLayout(Base);
			BaseView.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
			list = new ListView(Base);
			list.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
			BaseView.AddView(list);
			BaseView.SetBackgroundColor(Utils.GetAppColor3());
			SetView(BaseView);
			ShowLogin();
		}

		public void ShowLogin()
		{
			var i = AccountIntegrationHelper.GetLoginIntent(Base, false);
			// A missing "LoginType" extra reads as NHN; Undefined also maps back to NHN.
			CurrentLoginType = (LoginType)i.GetIntExtra("LoginType", (int)LoginType.NHN);
			if (CurrentLoginType == LoginType.Undefined)
				CurrentLoginType = LoginType.NHN;
			// Both a numeric and a string client id may be stored; the string id is read as well
			// because it changes which branch is taken below.
			clientid = Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
			string StringId = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("thirdparty_clientidstring", string.Empty);
			// Only NHN, Boss2, Logifit and ControlPlus use the third-party numeric id; any other
			// type falls back to NHN and to the separate "nhn_userid" preference.
			if (CurrentLoginType != LoginType.NHN && CurrentLoginType != LoginType.Boss2 && CurrentLoginType != LoginType.Logifit && CurrentLoginType != LoginType.ControlPlus)
			{
				CurrentLoginType = LoginType.NHN;
				clientid = UserDataHelper.Prefs_GetInt("nhn_userid", 0);
			}
			// Writes the resolved type back so the login screen opens for the same type this
			// activity will use.
			i.PutExtra("LoginType", (int)CurrentLoginType);
			// Login opens when there is no numeric id or when a string id exists. With clientid 42
			// and an empty string id, appointments load directly.
			if (clientid == 0 || !string.IsNullOrEmpty(StringId))
				StartActivityForResult_InOwnView_NoPush(i, 10);
			else
				ShowAppointments();
		}

		public void onBackPressed()
		{
			Finish();
		}

		/// <summary>
		/// requestCode and resultCode are not checked; if the user left login without an id,
		/// nothing loads and the list stays empty.
		/// </summary>
		public override void OnActivityResult(int requestCode, int resultCode, Intent Data)
		{

			base.OnActivityResult(requestCode, resultCode, Data);
			clientid = Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
			string StringId = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("thirdparty_clientidstring", string.Empty);
			if (CurrentLoginType != LoginType.NHN && CurrentLoginType != LoginType.Boss2 && CurrentLoginType != LoginType.Logifit && CurrentLoginType != LoginType.ControlPlus)
			{
				clientid = UserDataHelper.Prefs_GetInt("nhn_userid", 0);
			}
			// Unlike ShowLogin, this requires a positive id, so a negative stored value does not
			// load.
			if (clientid > 0 || !string.IsNullOrEmpty(StringId))
				ShowAppointments();
		}

		void ShowAppointments()
		{
			Utils.ShowLoadingText(Base, BaseView);
			string StringId = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("thirdparty_clientidstring", string.Empty);
			var web = Velrivel.CMSApi.Helper.GetWcfService();
			// RunOnUiThread is needed because the handler touches views and shows toasts.
			web.GetAppointmentsCompleted += (object sender, GetAppointmentsCompletedEventArgs e) => {
				RunOnUiThread(() => {
					string err = Utils.CheckError(Base, e);
					if (err != null) {
						Utils.ChangeLoadingText(BaseAsActivity, err);
						Toast.MakeText(Base, err, ToastLength.Long).Show();
					}
					else {
						Utils.HideLoadingText(BaseAsActivity);
						// ShouldContinue can stop processing after the loading text is hidden,
						// leaving the list as it was.
						if (!ShouldContinue(e))
							return;
						List<Afspraak> lst = new List<Afspraak>();
						// A null Afspraken array is treated as empty, which shows the "no
						// appointments planned" toast instead of failing.
						if (e.Result.Afspraken == null)
							lst = new List<Afspraak>();
						else {
							lst = new List<Afspraak>(e.Result.Afspraken);
						}
						if (lst.Count == 0)
							Toast.MakeText(Base, GetString(Resource.String.GymNHNNoAppointmentsPlanned), ToastLength.Short).Show();
						else {
									list.Adapter = new GenericListAdapter<Afspraak>(BaseAsActivity, lst, Resource.Layout.Gym_Appointment_CellView,
									delegate(Afspraak Obj, int Index, TextView view) {
										if (view.Id == Resource.Id.appointment_name) {
											view.Text = Obj.ActivityPublicName;		
										}
										if (view.Id == Resource.Id.appointment_date) {
											// Planned is nullable; without it the date view is
											// left untouched. The format gives, for example,
											// "Monday 3 March 14:30" in the current culture.
											if (Obj.Planned != null)
												view.Text = Obj.Planned.Value.ToString("dddd d MMMM HH:mm");
									}
										if (view.Id == Resource.Id.appointment_employee) {
											view.Text = Obj.PlannedEmployeeName;
										}
									});
								}
					}
				});
			};
			GetAppointmentsRequest r = new GetAppointmentsRequest();
			r.AppId = Velrivel.CMSApi.Configuration.I.AppConfig.AppId;
			// BranchId stays 0 when no branch is selected.
			int BranchId = 0;
			if (Velrivel.CMSApi.Configuration.I.SelectedBranch != null)
				BranchId = (Velrivel.CMSApi.Configuration.I.SelectedBranch).ContribId;
			r.BranchId = BranchId;
			int ClientId = Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
			if (this.CurrentLoginType != LoginType.NHN && this.CurrentLoginType != LoginType.Boss2 && this.CurrentLoginType != LoginType.Logifit && CurrentLoginType != LoginType.ControlPlus)
			{
				this.CurrentLoginType = LoginType.NHN;
				ClientId = UserDataHelper.Prefs_GetInt("nhn_userid", 0);
			}
			// A stored string id takes precedence; the numeric ClientId is only sent when the
			// string id is empty.
			if (!string.IsNullOrEmpty(StringId))
				r.ClientIdString = StringId;
			else
				r.ClientId = ClientId;
			// The hash covers AppId and BranchId as concatenated text, e.g. AppId 12 and BranchId
			// 5 give "125".
			r.Hash = Helper.PasswordHash(r.AppId.ToString() + r.BranchId.ToString());
			web.GetAppointmentsAsync(r);
			list.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) => {
				// The adapter is only set once results arrive, so taps before then do nothing.
				if (list.Adapter != null) {
					var SelectedItem = ((GenericListAdapter<Afspraak>)list.Adapter).GetItemAtPosition(e.Position);
					if (SelectedItem.Planned != null) {
						DialogHelper.ShowConfirmationDialog(Base, GetString(Resource.String.Add_appointment_to_calendar), delegate {
							var beginTime = Java.Util.Calendar.Instance;
							// Java Calendar months are zero-based, so March (3) becomes 2.
							beginTime.Set(SelectedItem.Planned.Value.Year, SelectedItem.Planned.Value.Month - 1, SelectedItem.Planned.Value.Day,
								SelectedItem.Planned.Value.Hour, SelectedItem.Planned.Value.Minute);
							var beginMillis = beginTime.TimeInMillis;

							// An appointment without ActivityDuration gets 15 minutes in the
							// calendar.
							int dur = 15;
							if (SelectedItem.ActivityDuration != null)
								dur = SelectedItem.ActivityDuration.Value;
							
							var endTime = Java.Util.Calendar.Instance;
							// Minute + dur may exceed 59; the default lenient Calendar rolls it
							// over, so 14:50 plus 15 becomes 15:05.
							endTime.Set(SelectedItem.Planned.Value.Year, SelectedItem.Planned.Value.Month - 1, SelectedItem.Planned.Value.Day,
								SelectedItem.Planned.Value.Hour, SelectedItem.Planned.Value.Minute + dur);
							var endMillis = endTime.TimeInMillis;

							// ActionEdit with the event item type opens the calendar app's event
							// editor, prefilled with title, start/end in epoch milliseconds, and
							// description.
							var intent = new Intent(Intent.ActionEdit);
							intent.SetType("vnd.android.cursor.item/event")
								.PutExtra("title", SelectedItem.ActivityPublicName)
								.PutExtra("beginTime", beginMillis)
								.PutExtra("endTime", endMillis)
								.PutExtra("allDay", false)
								.PutExtra("description", SelectedItem.ActivityDescription);
							StartActivity(intent);
						});
						}
					}
				};
		}
	}
}
