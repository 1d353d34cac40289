/*
 * Builds a settings screen whose buttons open branch choice, interest zones, the privacy document,
 * social login and messages, and whose visible items depend on Configuration.I and stored
 * preferences. OnCreate looks up the views and wires every handler once. OnResume refreshes the
 * branch and login labels each time the screen returns and subscribes to the static social-login
 * event, which OnDestroy removes. Five touch releases on the settings header open a version dialog
 * that can send a test push to this device. Logout resets stored preferences, runs push
 * registration again, reloads the configuration and restarts at MainActivity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.Common;
using Velrivel.Forms;
using GCMSharp.Client;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Objects;
using System;
using System.Linq;

namespace CMSApp
{
	[Activity(Label = "UserSettingsActivity")]
	public class UserSettingsActivity:BaseActivityV2
	{
		/// <summary>
		/// Counts touch releases on the settings header for the hidden version dialog; it resets to
		/// zero only when the dialog opens, so every fifth release opens it again.
		/// </summary>
		int numTouchesSettings = 0;
		const string TAG = "CMSApp-GCM";

		public override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetView(Resource.Layout.UserSettings, InitArguments.SidemarginsIfTablet);

			TextView button_branch = FindViewById<TextView>(Resource.Id.button_branch);
			TextView button_login = FindViewById<TextView>(Resource.Id.button_login);
			TextView link_messages = FindViewById<TextView>(Resource.Id.link_messages);
			TextView chooseLogout = FindViewById<TextView>(Resource.Id.button_logout);
			TextView button_terms = FindViewById<TextView>(Resource.Id.button_terms);
            TextView button_childs = FindViewById<TextView>(Resource.Id.button_childs);
            TextView button_childdata_edit = FindViewById<TextView>(Resource.Id.button_childdata_edit);
            TextView txtExplLogout = FindViewById<TextView>(Resource.Id.text_logout);
			
			// Only school apps replace the text of the two child buttons; other app types keep the
			// text from the layout.
			if(Configuration.I.AppConfig.AppType == AppType.School)
			{
                button_childs.Text = GetString(Resource.String.label_select_childs);
                button_childdata_edit.Text = GetString(Resource.String.label_childdata_edit);
			}
		    
            ButtonStyles.SetStyle_DefaultButton(button_branch);
            ButtonStyles.SetStyle_DefaultButton(button_login);
            ButtonStyles.SetStyle_DefaultButton(button_childs);
            ButtonStyles.SetStyle_DefaultButton(link_messages);
            ButtonStyles.SetStyle_DefaultButton(chooseLogout);
			ButtonStyles.SetStyle_DefaultButton(button_terms);

			TextView settingsHeader = FindViewById<TextView>(Resource.Id.tvHeader2);
			settingsHeader.Touch += (object sender, View.TouchEventArgs e) =>
			{
				// Touch fires for down, move and up events, so counting only Up makes one tap add
				// exactly one.
				if (e.Event.Action != MotionEventActions.Up)
					return;
				numTouchesSettings++;
				if (numTouchesSettings >= 5) {
					AlertDialog dlg = new AlertDialog.Builder(Base).Create();
					dlg.SetTitle("Version info " + AppVersion.GetVersion());
					dlg.SetMessage("Android targetframwork = " + Android.App.Application.Context.PackageManager.GetPackageInfo(Context.PackageName, 0).VersionCode);
					dlg.SetButton("Verzend push bericht", (senders, es) => {
						var wcfClient = Helper.GetWcfService();
						wcfClient.SendPushUserCompleted += (senderc, ec) => {
							if (ec.Error != null) {
								return;
							}
						};
						var request = new MobileCMSServiceReference.SendPushUserRequest();
						request.AppId = Configuration.I.AppConfig.AppId;
						// A missing branch gives 0, which the next step turns into null so that
						// hashString stays empty; with AppId 12 and branch 34 the hash input is
						// "1234", and with no branch it is just "12".
						request.BranchId = Velrivel.CMSApi.Configuration.I.SelectedBranch == null ? 0 : Velrivel.CMSApi.Configuration.I.SelectedBranch.ContribId;
						if (request.BranchId == 0)
							request.BranchId = null;
						int? hash = request.BranchId;
						string hashString = String.Empty;
						if (hash.HasValue)
							hashString = request.BranchId.ToString();
						// Falls back to an empty string when no device id was ever stored.
						request.DeviceId = UserDataHelper.Prefs_GetString("DeviceId", String.Empty);
						request.Message = "Test push bericht op " + DateTime.Now.ToString("F");
						request.Hash = Helper.PasswordHash(request.AppId.ToString() + hashString);
						wcfClient.SendPushUserAsync(request);
					});
					dlg.SetButton2("Ok", (senderz, ez) => {
					});
					DialogHelper.StyleAndShowDialog(dlg);
					numTouchesSettings = 0;
				}
			};

			//if !MultiBranch
			if (!Helper.AppHasBranches(Configuration.I.AppConfig.SubscriptionTypeValue))
			{
				// Subscriptions without branches hide both the branch button and its header.
				TextView lblSettingsBranch = this.FindViewById<TextView>(Resource.Id.tvHeader1);
				button_branch.Visibility = ViewStates.Gone;
				lblSettingsBranch.Visibility = ViewStates.Gone;
			}
            button_childs.Click += (a, b) =>
            {
                Intent intent = new Intent(Base, typeof(InterestZonesActivity));
                intent.PutExtra("CustomTitle", "1");
                StartActivity(intent);
            };
			//call selectbranchactivity
			button_branch.Click += (a, b) =>
			{
				Intent intent = new Intent(Base, typeof(BranchChooseActivity));
				intent.PutExtra("CustomTitle", "1");
				StartActivity(intent);
			};
            button_terms.Click+= (a, b) =>
			{
				Intent intent = new Intent(Base, typeof(ContentDetailActivity));
				intent.PutExtra("CustomTitle", "1");
				intent.PutExtra("URL", "http://appmaker.example/docs/privacy_statement.pdf");
				StartActivity(intent);
			};
			//open socialloginactivity (login or register)
			button_login.Click += (a, b) =>
			{
				// Without a stored social login the button goes straight to login; otherwise it
				// first asks for confirmation, showing the stored name and account type, and Yes
				// opens login again.
				if (!Account.HasSocialLoginStored(Base))
				{
					Login();
				}
				else
				{
					AlertDialog dlg = new AlertDialog.Builder(Base).Create();
					dlg.SetTitle(GetString(Resource.String.logout));
					// The account type is stored as an int and cast back to AccountType; an absent
					// value reads as 0.
					dlg.SetMessage(String.Format(GetString(Resource.String.logout_message), UserDataHelper.Prefs_GetString("current_social_name", String.Empty), ((AccountType)UserDataHelper.Prefs_GetInt("current_social_type", 0)).ToString()));
					dlg.SetButton(GetString(Resource.String.yes), (sender, e) =>
					{
						Login();
					});
					dlg.SetButton2(GetString(Resource.String.cancel), (sender, e) =>
					{
					});
					DialogHelper.StyleAndShowDialog(dlg);
				}
			};

            TextView loginLabel = this.FindViewById<TextView>(Resource.Id.label_login);
            // Becomes true only if at least one section is an external web section, in cached form
            // or not; the loop stops at the first match.
            bool simple = false; //Set to true if there are externals
            foreach (AppSection sectionPart in Configuration.I.AppConfig.AppSections)
            {
                if (sectionPart.SectionType == SectionGenericType.WebExternal || sectionPart.SectionType == SectionGenericType.WebExternalCache)
                {
                    simple = true;
                    break;
                }
            }
			// Login is offered only when some external web section exists.
			if (!simple)
			{
				loginLabel.Visibility = ViewStates.Gone;
				button_login.Visibility = ViewStates.Gone;
			}

			//do after because we need the simple check first
			if (Configuration.I.GetValue_Bool("AppUseCombinedGroups"))
			{
				loginLabel.Visibility = ViewStates.Gone;
				button_login.Visibility = ViewStates.Gone;
				button_childdata_edit.Visibility = ViewStates.Gone;
				button_childs.Visibility = ViewStates.Gone;
			}

			//check API version. Messages is supported from APILevel 6+
			if (Configuration.I.AppConfig.ApiLevel < 6)
			{
				TextView messagesLabel = this.FindViewById<TextView>(Resource.Id.label_messages);
				link_messages.Visibility = ViewStates.Gone;
				messagesLabel.Visibility = ViewStates.Gone;
			}

			if (Configuration.I.AppConfig.AppType == AppType.School)
			{
				chooseLogout.SetText("Uitloggen School".ToUpper(), TextView.BufferType.Normal);
			}
			else
			{
				chooseLogout.SetText("Uitloggen App".ToUpper(), TextView.BufferType.Normal);
			}

			if (Configuration.I.AppConfig.AppType == AppType.School)
			{
				txtExplLogout.SetText("Hier kun je uitloggen en een nieuwe school instellen", TextView.BufferType.Normal);
			}
			else
			{
				txtExplLogout.SetText("Hier kun je uitloggen en een nieuwe app instellen", TextView.BufferType.Normal);
			}
			
			// The logout button and its explanation show only when this preference is true; it
			// defaults to false.
			bool showLogoutButton = UserDataHelper.Prefs_GetBool("ShowLogoutButton", false); //Show logout button
			if (!showLogoutButton)
			{
				chooseLogout.Visibility = ViewStates.Gone;
				txtExplLogout.Visibility = ViewStates.Gone;
			}

			//logout
			chooseLogout.Click += (a, b) =>
			{
				AlertDialog dlg = new AlertDialog.Builder(Base).Create();
				dlg.SetTitle("Uitloggen");
				if (Configuration.I.AppConfig.AppType == AppType.School)
				{
					dlg.SetMessage("Weet je zeker dat je uit wilt loggen en een nieuwe school wilt selecteren?");
				}
				else
				{
					dlg.SetMessage("Weet je zeker dat je uit wilt loggen en een nieuwe app wilt selecteren?");
				}
				dlg.SetButton("Ja", (senders, es) =>
				{
					// The launcher shortcut is removed before any preference is reset.
					this.RemoveShortcut();
					UserDataHelper.Prefs_StartEdit();

					//GCM
					UserDataHelper.Prefs_PutBool("needUnregister", true);
					UserDataHelper.Prefs_EndEdit();
					GCMRegistrar.CheckDevice(this.Context);
					GCMRegistrar.CheckManifest(this.Context);

					Android.Util.Log.Info(TAG, "Registering...");
					GCMRegistrar.Register(this.Context, new string[] { "YOUR_GCM_SENDER_ID" });
					Android.Util.Log.Info(TAG, "Registering done");

					Configuration.I.LoadUserPushSettings(Context);

					// Clears the selected branch in memory; the stored branch, third-party, login
					// and schedule keys below are reset to empty, zero or false, while
					// savedAppChanged is set to true.
					Configuration.I.SelectedBranch = null;
					UserDataHelper.Prefs_StartEdit();
					UserDataHelper.Prefs_PutBool("IsInAppConfigSaved", false);
					UserDataHelper.Prefs_PutBool("IsInAppWithAppSaved", false);
					UserDataHelper.Prefs_PutString("branchId", string.Empty);
					UserDataHelper.Prefs_PutInt("nhn_userid", 0);
					UserDataHelper.Prefs_PutString("thirdparty_clientidstring", string.Empty);
					UserDataHelper.Prefs_PutString("thirdparty_clientid_string", string.Empty);
					UserDataHelper.Prefs_PutInt("thirdparty_clientidint", 0);
					UserDataHelper.Prefs_PutString("SyxPersonID", string.Empty);
					UserDataHelper.Prefs_PutString("singlelogin_sessionkey", string.Empty);
					UserDataHelper.Prefs_PutString("singlelogin_username", string.Empty);
					UserDataHelper.Prefs_PutInt("singlelogin_clientid", 0);
					UserDataHelper.Prefs_PutString("klikschema_url", string.Empty);
					UserDataHelper.Prefs_PutString("klikschema_lastalert", string.Empty);
					UserDataHelper.Prefs_PutString("klikschema_usersid", string.Empty);
					UserDataHelper.Prefs_PutString("klikschema_useraid", string.Empty);
					UserDataHelper.Prefs_PutInt("show_loginnow_dialog", 0);
					UserDataHelper.Prefs_PutString("branchSerialized", string.Empty);
					UserDataHelper.Prefs_PutBool("savedAppChanged", true);
					UserDataHelper.Prefs_PutString(string.Empty, string.Empty);
					UserDataHelper.Prefs_EndEdit();
					// Reloads the configuration only after EndEdit, so it runs on the values just
					// stored.
					Configuration.I.LoadAppConfig();

					// Finishes the menu activity through its static reference as well as this one,
					// then starts MainActivity with the IsInAppLoggedOut extra.
					MenuViewActivity.fa.Finish();
					Activity.Finish();
					Intent i = new Intent(Activity, typeof(MainActivity));
					i.PutExtra("IsInAppLoggedOut", "1");
					StartActivity(ActivityHelper.ConvertToActivityIntent(Context, i));
				});
				dlg.SetButton2("Annuleren", (senderz, ez) => {
				});
				DialogHelper.StyleAndShowDialog(dlg);
			};
			//open messages
			link_messages.Click += (a, b) =>
			{
				Type type = typeof(MessagesOverviewPage);
				if (type != null)
				{
					// Opens the Forms messages page through an intent built with an empty
					// AppSection.
					Intent intent = ActivityHelper.GetFormsIntent(Android.App.Application.Context, type, new AppSection());
					intent.PutExtra("CustomTitle", "1");
					StartActivity(intent);
				}
			};
		}

		/// <summary>
		/// Removes the shortcut.
		/// </summary>
		private void RemoveShortcut()
		{
			try
			{
				// Builds the same target a shortcut to SplashActivity would hold, and broadcasts
				// the launcher's uninstall-shortcut action for the shortcut named "School App";
				// any exception is only written to the console, so logout goes on.
				Intent addIntent = new Intent(Android.App.Application.Context, typeof(SplashActivity));
				addIntent.SetAction("android.intent.action.MAIN");
				Intent intent = new Intent();

				intent.PutExtra("android.intent.extra.shortcut.INTENT", addIntent);
				intent.PutExtra("android.intent.extra.shortcut.NAME", "School App");
				intent.SetAction("com.android.launcher.action.UNINSTALL_SHORTCUT");
				Android.App.Application.Context.SendBroadcast(intent);
			}
			catch (Exception)
			{
				Console.Write("App Shortcut not able to remove");
			}
		}

		public override void OnResume()
		{
			base.OnResume();

			// Runs on every resume, so after returning from branch choice or social login the
			// labels show the current state; without a selected branch the header keeps its
			// earlier text.
			TextView lblSettingsBranch = FindViewById<TextView>(Resource.Id.tvHeader1);
			TextView lblChooseLogin = this.FindViewById<TextView>(Resource.Id.label_login);
			if (Configuration.I.SelectedBranch != null)
				lblSettingsBranch.Text = GetString(Resource.String.button_branch_selected) + " " + Configuration.I.SelectedBranch.Name;
			if (Account.HasSocialLoginStored(Base))
			{
				lblChooseLogin.Text = String.Format(GetString(Resource.String.button_logout_format), UserDataHelper.Prefs_GetString("current_social_user", String.Empty), ((AccountType)UserDataHelper.Prefs_GetInt("current_social_type", 0)).ToString());
			}

			//Add event listener
			CMSApp.Account.OnSocialLoginAuthencated -= SocialLoginAuthenticated;
			// Removing the handler before adding it keeps a single subscription even though
			// OnResume runs many times.
			CMSApp.Account.OnSocialLoginAuthencated += SocialLoginAuthenticated;
		}

		public override void OnDestroy()
		{
			// The event is reached through the Account type, so it is unsubscribed here to stop it
			// calling into a destroyed activity.
			CMSApp.Account.OnSocialLoginAuthencated -= SocialLoginAuthenticated;
			base.OnDestroy();
		}

		private void SocialLoginAuthenticated(object sender, EventArgs e)
		{
			// Sets the login label to the same format OnResume uses, from the stored user name and
			// account type, as soon as the event fires.
			TextView lblChooseLogin = this.FindViewById<TextView>(Resource.Id.label_login);
			lblChooseLogin.Text = String.Format(GetString(Resource.String.button_logout_format), UserDataHelper.Prefs_GetString("current_social_user", String.Empty), ((AccountType)UserDataHelper.Prefs_GetInt("current_social_type", 0)).ToString());
		}

		private void Login()
		{
			// Shared by the login button and the confirmation dialog; it always opens
			// SocialLoginActivity with the CustomTitle extra.
			Intent intent = new Intent(Base, typeof(SocialLoginActivity));
			intent.PutExtra("CustomTitle", "1");
			StartActivity(intent);
		}
	}
}
