/*
 * Shows the signed-in gym member's personal details as an HTML page in a WebView. Title-bar
 * actions email a block or holiday request and log out. OnCreate shows an empty view, then
 * InitLoginScreen either starts login or inflates the layout. OnResume, when a client id is
 * stored, sets up the buttons and calls LoadData. LoadData requests the member record by numeric
 * id and, when SoftwareSocietyBasic is "1", also by string id. The answer fills the
 * personalinfo.html template with a CSS URL, two app colours and HTML from GetBossData or
 * GetSoftwareSocietyData. The loaded record is kept in PersonalInfo for the email actions.
 */
using System;
using Android.App;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Android.Views;
using Android.Content;
using Velrivel.CMSApi;
using Android.Graphics;
using Velrivel.CMSApi.MobileCMSWebservice;
using System.Net.Mail;
using WebClient = System.Net.WebClient;
using System.Net;
using System.Text;

namespace CMSApp
{
	[Activity(Label = "GymPersonalInfoActivity")]
	public class GymPersonalInfoActivity : BaseVelrivelActivity
	{
		/// <summary>
		/// Null until a personal-info request succeeds; the email buttons check it before building
		/// their message.
		/// </summary>
		GymPersonalInfoObject PersonalInfo;
		private MobileCMS_DTO.Objects.AppSection AppSection
		{
			get;
			set;
		}
		public override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetEmptyView();
			InitLoginScreen();
		}

		void InitLoginScreen()
		{
			string loginTypeSetting = Configuration.I.GetValue("ThirdPartyLoginType");
			int clientid = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
			// Login is required only when ThirdPartyLoginType is "1" and no numeric id is stored;
			// otherwise the personal-info layout, which holds the WebView, is shown.
			if (loginTypeSetting.Equals("1") && clientid == 0)
			{
				Intent i = AccountIntegrationHelper.GetLoginIntent(Base);
				i.PutExtra("CustomTitle", "1");
				StartActivityForResult_InOwnView_NoPush(i, 10);
			}
			else
				SetView(Resource.Layout.PersonalInfoLayout);
		}


		/// <summary>
		/// Does not call the base method. If login still left no id under setting "1", the activity
		/// closes instead of showing an empty page.
		/// </summary>
		public override void OnActivityResult(int requestCode, int resultCode, Intent Data)
		{
			string loginTypeSetting = Configuration.I.GetValue("ThirdPartyLoginType");
			int clientid = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
			if (loginTypeSetting.Equals("1") && clientid == 0)
				Finish();
			else
				SetView(Resource.Layout.PersonalInfoLayout);
		}

		public override void OnResume()
		{
			int clientid = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
			// With no stored id the profile is not built, so no buttons are set and no data is
			// requested.
			if (clientid != 0)
				InitProfilePage();
			base.OnResume();
		}

		void InitProfilePage()
		{
			string loginTypeSetting = Configuration.I.GetValue("ThirdPartyLoginType");
			int clientid = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
			// The numbers passed with the buttons are their ids. Login mode shows only button 500
			// and hides 100, 200 and 300; the other branch does the reverse.
			if (loginTypeSetting.Equals("1") && clientid == 0)
			{
				TitleBar.ShowActionButton(this.GetString(Resource.String.PersonalInfoLogin), delegate (IMenuItem m)
				{
					Intent i = AccountIntegrationHelper.GetLoginIntent(Base);
					i.PutExtra("CustomTitle", "1");
					StartActivity(i);
				}, 500);
				TitleBar.HideActionButton(100);
				TitleBar.HideActionButton(200);
				TitleBar.HideActionButton(300);
			}
			else
			{
				TitleBar.ShowActionButton(this.GetString(Resource.String.PersonalInfoBlock), delegate (IMenuItem m)
				{
					string subject = GetString(Resource.String.GymStringServiceRequest);
					// PersonalInfo is only set once the web service answers, so these buttons
					// do nothing before then.
					if (PersonalInfo == null)
						return;
					string body = string.Format(GetString(Resource.String.GymStringRequestBodyBlock), PersonalInfo.FirstName, PersonalInfo.LastName,
						PersonalInfo.ClientId, PersonalInfo.Email);
					SendMail(subject, body);
				}, 100);
				TitleBar.ShowActionButton(this.GetString(Resource.String.PersonalInfoHoliday), delegate (IMenuItem m)
				{
					if (PersonalInfo == null)
						return;
					string subject = GetString(Resource.String.GymStringServiceRequest);
					string body = string.Format(GetString(Resource.String.GymStringRequestBodyHoliday), 
						PersonalInfo.FirstName, PersonalInfo.LastName, PersonalInfo.ClientId);
					SendMail(subject, body);
				}, 200);
				// Logging out clears only the numeric id. Setting "2" opens the login screen
				// directly, and InitLoginScreen then re-checks, which under setting "1" starts
				// login for a result.
				TitleBar.ShowActionButton(this.GetString(Resource.String.PersonalInfoLogOut), delegate (IMenuItem m)
				{
					string logintype = Configuration.I.GetValue("ThirdPartyLoginType");
					UserDataHelper.Prefs_StartEdit();
					UserDataHelper.Prefs_PutInt("thirdparty_clientid", 0);
					UserDataHelper.Prefs_EndEdit();
					if (logintype.Equals("2"))
					{
						Intent i = AccountIntegrationHelper.GetLoginIntent(Base);
						i.PutExtra("CustomTitle", "1");
						StartActivity(i);
					}
					InitLoginScreen();
				}, 300);
				TitleBar.HideActionButton(500);
			}
			LoadData();
		}

		/// <summary>
		/// Hook for subclasses, empty by default; only GetSoftwareSocietyData places it, after the
		/// title.
		/// </summary>
		protected virtual string GetHeaderHTML(GymPersonalInfoObject PersonalInfo)
		{
			return string.Empty;
		}

		protected virtual string GetFooterHTML(GymPersonalInfoObject PersonalInfo)
		{
			return string.Empty;
		}

		public void LoadData()
		{
			// Requires PersonalInfoLayout to have been set, since the WebView is looked up in it.
			WebView webview = this.FindViewById<Android.Webkit.WebView>(Resource.Id.webview);
			webview.Settings.JavaScriptEnabled = true;
			webview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

			var web = Helper.GetWebService();
			// The numeric-id request runs for every login type except Undefined and
			// SoftwareSociety. The string-id request below can run as well; whichever answers last
			// sets PersonalInfo and the page.
			if (AccountIntegrationHelper.GetLoginType() != LoginType.Undefined && AccountIntegrationHelper.GetLoginType() != LoginType.SoftwareSociety)
			{
				web.GetClientPersonalInfoThirdPartyWithBranchCompleted += (object sender, GetClientPersonalInfoThirdPartyWithBranchCompletedEventArgs args) => {
					if (args.Error != null)
					{
						Toast.MakeText(Base, GetString(Resource.String.GymPersonalInfoLoadingFailed), ToastLength.Long).Show();
					}
					else {
						if (args.Result == null)
						{
							Toast.MakeText(Base, GetString(Resource.String.GymPersonalInfoLoadingFailed), ToastLength.Long).Show();
						}
						else {
							string layout = ResourceHelper.ReadTemplateFile(Base, "personalinfo.html");

							string cssurl = "http://styles.example/getcss.aspx?appid=" + Configuration.I.AppConfig.AppId.ToString();
							string extra = string.Empty;
							PersonalInfo = args.Result;
							extra = GetBossData(args.Result);

							// The template takes {0} CSS URL, {1} AppColor1, {2} AppColor5 and {3}
							// the generated HTML.
							layout = string.Format(layout, cssurl, Helper.HexConverter(Configuration.I.GetValue("AppColor1")),
							Helper.HexConverter(Configuration.I.GetValue("AppColor5")), extra);
							// After formatting, square brackets become braces, so the template can
							// write literal braces as brackets without breaking string.Format. Any
							// brackets in the data are turned into braces too.
							layout = layout.Replace("[", "{");
							layout = layout.Replace("]", "}");

							webview.LoadDataWithBaseURL("file:///android_asset/", layout, "text/html", "UTF-8", null);
						}
					}
				};
				GymThirdPartyType type = AccountIntegrationHelper.GetBasicTypeFromLessonType(AccountIntegrationHelper.GetLoginType());
				int clientid = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
				int branchid = 0;
				if (Configuration.I.SelectedBranch != null)
					branchid = ((Velrivel.CMSApi.Configuration.I.SelectedBranch)).ContribId;
				// The hash is the client id and AppId concatenated as text, e.g. 42 and 7 give
				// "427".
				web.GetClientPersonalInfoThirdPartyWithBranchAsync(
					Helper.PasswordHash(clientid.ToString() + ((Configuration.I.AppConfig.AppId)).ToString()), 
					Velrivel.CMSApi.Configuration.I.AppConfig.AppId, 
					type, 
					clientid, 
					branchid);
			}
			string softwaresociety = Configuration.I.GetValue("SoftwareSocietyBasic");
			if (softwaresociety.Equals("1")) //This is specific with an account name
			{
				web.GetClientPersonalInfoThirdPartyWithBranchAndClientStringCompleted += (object sender, GetClientPersonalInfoThirdPartyWithBranchAndClientStringCompletedEventArgs args) => {
					if (args.Error != null)
					{
						Toast.MakeText(Base, GetString(Resource.String.GymPersonalInfoLoadingFailed), ToastLength.Long).Show();
					}
					else {
						if (args.Result == null)
						{
							Toast.MakeText(Base, GetString(Resource.String.GymPersonalInfoLoadingFailed), ToastLength.Long).Show();
						}
						else {
							string layout = ResourceHelper.ReadTemplateFile(Base, "personalinfo.html");

							string cssurl = "http://styles.example/getcss.aspx?appid=" + (Velrivel.CMSApi.Configuration.I.AppConfig.AppId).ToString();
							string extra = string.Empty;
							PersonalInfo = args.Result;
							extra = GetSoftwareSocietyData(args.Result);

							layout = string.Format(layout, cssurl, Helper.HexConverter(Configuration.I.GetValue("AppColor1")),
							Helper.HexConverter(Configuration.I.GetValue("AppColor5")), extra);
							layout = layout.Replace("[", "{");
							layout = layout.Replace("]", "}");

							webview.LoadDataWithBaseURL("file:///android_asset/", layout, "text/html", "UTF-8", null);
						}
					}
				};
				// The string-id request always uses third-party type SoftwareSociety.
				GymThirdPartyType type = GymThirdPartyType.SoftwareSociety;
				int clientid = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
				string stringclientid = UserDataHelper.Prefs_GetString("thirdparty_clientid_string", string.Empty);
				int branchid = 0;
				if (Configuration.I.SelectedBranch != null)
					branchid = ((Configuration.I.SelectedBranch)).ContribId;
				web.GetClientPersonalInfoThirdPartyWithBranchAndClientStringAsync(
					Helper.PasswordHash(stringclientid + Configuration.I.AppConfig.AppId.ToString()), 
					Configuration.I.AppConfig.AppId, 
					type, 
					stringclientid, 
					branchid);
			}
		}

		public string GetBossData(GymPersonalInfoObject obj)
		{
			// A format string with nine slots, filled at the end as label/value pairs: name,
			// member number, email, credit label with amount, and details.
			string extra = "<h2 class=\"title\">" + GetString(Resource.String.PersonalInfo) + "</h2><h3 class=\"label\">{0}</h3>{1}<h3 class=\"label\">{2}</h3>{3}<h3 class=\"label\">{4}</h3>{5}<h3 class=\"label\">{6}</h3><b class=\"credits\">{7}</b><br>{8}";
			if (AccountIntegrationHelper.GetLoginType() == LoginType.Boss2)
			{
				if (obj.Memberships != null && obj.Memberships.Length > 0)
				{
					// For Boss2 the membership HTML is appended to the format string itself, so
					// braces in a description or end date are doubled to stay literal.
					extra = extra + "<h3 class=\"label\">Abonnementen</h3>";
					foreach (var m in obj.Memberships)
					{
						extra = extra + string.Format("Omschrijving: <b class=\"credits\">{0}</b> <br>Einddatum: <b class=\"credits\">{1}</b> <br><br>",
							WebUtility.HtmlEncode(m.Description), WebUtility.HtmlEncode(m.ContractEndDate)).Replace("{", "{{").Replace("}", "}}");
					}
				}
			}
			string details = string.Empty;
			if (obj.Memberships != null)
			{
				foreach (var r in obj.Memberships)
				{
					string enddate = r.ContractEndDate;
					string lastvisit = r.LastVisitInfo;
					try {
						lastvisit = DateTime.Parse(lastvisit).ToString("dd-MM-yyyy HH:mm");
					}
					catch {

					}
	                try
	                {
	                    enddate = DateTime.Parse(enddate).ToString("dd-MM-yyyy");
	                }
	                catch
	                {

	                }
				}
			}
			// "0" credits shows the no-credit text and any other value gets a euro prefix. Null
			// Credits throws in Equals; the catch leaves it null, and string.Format renders that
			// as empty.
			string credits = obj.Credits;
			try {
				if (credits.Equals("0"))
					credits = GetString(Resource.String.PersonalInfoNoCreditText);
				else {
					credits = "€ " + credits;
				}
			}
			catch {
			}
			string initialcredit = GetString(Resource.String.PersonalInfoCreditDescr);
			// PersonalInfoNoCredit set to "1" blanks both the credit label and the amount.
			string ShouldHideCredit = Velrivel.CMSApi.Configuration.I.GetValue("PersonalInfoNoCredit");
			// The EltatiaLesson setting always hides credit, whatever PersonalInfoNoCredit says.
			if (Velrivel.CMSApi.Configuration.I.GetValue_Bool("EltatiaLesson"))
				ShouldHideCredit = "1";
			if (ShouldHideCredit == "1")
			{
				initialcredit = string.Empty;
				credits = string.Empty;
			}
			return string.Format(extra, GetString(Resource.String.PersonalInfoLblName), WebUtility.HtmlEncode(obj.FirstName + " " + obj.LastName), GetString(Resource.String.PersonalInfoLblMemberNo),
				obj.ClientId.ToString(), GetString(Resource.String.PersonalInfoLblEmail),
				WebUtility.HtmlEncode(obj.Email), initialcredit, WebUtility.HtmlEncode(credits), details);
		}

		/// <summary>
		/// Builds the SoftwareSociety detail block and also saves the member's name, city, email
		/// and visit count to preferences.
		/// </summary>
		public string GetSoftwareSocietyData(GymPersonalInfoObject obj)
		{
			string First = string.Empty;
			string Last = string.Empty;
			try {
				// The full name is expected in FirstName: the first word becomes First and the
				// rest is joined with a trailing space. For example, "A B C" gives First "A" and
				// Last "B C ". A null FirstName throws and falls back to the FirstName and
				// LastName fields.
				string[] array = obj.FirstName.Split(' ');
				if (array.Length > 0)
				{
					First = array[0];
					//From the second position we join it for last name
					Last = string.Empty;
					for (int i = 1; i < array.Length; i++)
					{
						Last = Last + array[i] + " ";
					}
				}
			}
			catch {
				First = obj.FirstName;
				Last = obj.LastName;
			}
			if (string.IsNullOrEmpty(First))
				First = string.Empty;
			if (string.IsNullOrEmpty(Last))
				Last = string.Empty;
			if (string.IsNullOrEmpty(obj.City))
				obj.City = string.Empty;
			if (string.IsNullOrEmpty(obj.Email))
				obj.Email = string.Empty;
			// The literal text "NULL" from the service is treated like a missing visit count.
			if (string.IsNullOrEmpty(obj.NumVisits) || obj.NumVisits == "NULL")
				obj.NumVisits = string.Empty;

			// The empty-string replacements above are written back onto obj as well as into
			// preferences, between StartEdit and EndEdit.
			UserDataHelper.Prefs_StartEdit();
			UserDataHelper.Prefs_PutString("thirdparty_firstname", First);
			UserDataHelper.Prefs_PutString("thirdparty_lastname", Last);
			UserDataHelper.Prefs_PutString("thirdparty_city", obj.City);
			UserDataHelper.Prefs_PutString("thirdparty_email", obj.Email);
			UserDataHelper.Prefs_PutString("thirdparty_numvisits", obj.NumVisits);
			UserDataHelper.Prefs_EndEdit();

			// Ten slots for five label/value rows: name, member number, email, city and visit
			// count.
			string details = "<h3 class=\"label\">{0}</h3>{1}<h3 class=\"label\">{2}</h3>{3}<h3 class=\"label\">{4}</h3>{5}<h3 class=\"label\">{6}</h3>{7}<h3 class=\"label\">{8}</h3>{9}<br>";
			if (obj.Memberships != null)
			{
				foreach (var r in obj.Memberships)
				{
					string enddate = r.ContractEndDate;
					string lastvisit = r.LastVisitInfo;
					try {
						lastvisit = DateTime.Parse(lastvisit).ToString("dd-MM-yyyy HH:mm");
					}
					catch {

					}
	                try
	                {
	                    enddate = DateTime.Parse(enddate).ToString("dd-MM-yyyy");
	                }
	                catch
	                {

	                }
				}
			}
			string credits = obj.Credits;
			try {
				if (credits.Equals("0"))
					credits = GetString(Resource.String.PersonalInfoNoCreditText);
				else {
					credits = "€ " + credits;
				}
			}
			catch {
			}
			string ret = string.Empty;
			// The displayed name combines obj.FirstName and obj.LastName, not the split First and
			// Last values stored above.
			ret = string.Format(details, GetString(Resource.String.PersonalInfoLblName), WebUtility.HtmlEncode(obj.FirstName + " " + obj.LastName), GetString(Resource.String.PersonalInfoLblMemberNo),
							WebUtility.HtmlEncode(obj.ClientIdString), GetString(Resource.String.PersonalInfoLblEmail),
							WebUtility.HtmlEncode(obj.Email), GetString(Resource.String.PersonalInfoLblCity), WebUtility.HtmlEncode(obj.City), "Aantal bezoeken", WebUtility.HtmlEncode(obj.NumVisits));

			// Val1 to Val4 each add a labelled row only when non-empty, in this fixed order.
			if (!string.IsNullOrEmpty(obj.Val1))
				ret = ret + "<h3 class=\"label\">Startdatum</h3>" + WebUtility.HtmlEncode(obj.Val1);
			if (!string.IsNullOrEmpty(obj.Val2))
				ret = ret + "<h3 class=\"label\">Lidmaatschap</h3>" + WebUtility.HtmlEncode(obj.Val2);
			if (!string.IsNullOrEmpty(obj.Val3))
				ret = ret + "<h3 class=\"label\">Betaalschema</h3>" + WebUtility.HtmlEncode(obj.Val3);
			if (!string.IsNullOrEmpty(obj.Val4))
				ret = ret + "<h3 class=\"label\">Bartegoed</h3>" + WebUtility.HtmlEncode(obj.Val4);

			// Final order: title, header hook, detail rows, optional rows, footer hook.
			ret = "<h2 class=\"title\">" + GetString(Resource.String.PersonalInfo) + "</h2>" + GetHeaderHTML(obj) + ret;
			ret += GetFooterHTML(obj);
			return ret;
		}

		/// <summary>
		/// Sends to the branch's CustomerEmail through a chooser-free ActionSend intent. Any
		/// exception while building or starting it shows an error toast instead.
		/// </summary>
		public void SendMail(string subject, string body)
		{
			try {
				var email = new Intent(Android.Content.Intent.ActionSend);
				email.PutExtra(Android.Content.Intent.ExtraEmail, new string[] { Configuration.I.GetBranchData("CustomerEmail") });
				email.PutExtra(Android.Content.Intent.ExtraSubject, subject);
				email.SetType("plain/text");
				email.PutExtra(Android.Content.Intent.ExtraText, body);
				StartActivity(email);
			}
			catch {
				Toast.MakeText(Base, GetString(Resource.String.errormsgemail), ToastLength.Short).Show();
			}
		}
	}
}
