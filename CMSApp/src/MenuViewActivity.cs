/*
 * Shows the app's grid menu and sends taps on its entries to their sections, asking for runtime
 * permissions first when an entry needs them. OnCreate opens the personal inbox at once when a
 * push flagged it, and, when the intent asks, has the user pick a branch and interest zones and
 * registers for push. _section, _sectionStarter and PermissionReturn carry the tapped entry from
 * the click handler through GetPermissionAsync to OnRequestPermissionsResult. Init shows welcome
 * dialogs, share content and server notifications, and the lifecycle overrides forward to the menu
 * view and refresh badges and login data on resume.
 */
using Android;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using Android.Widget;
using Velrivel.CMSApi;
using Velrivel.Core.PCL;
using GCMSharp.Client;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Enums;
using MobileCMS_DTO.Helpers;
using MobileCMSServiceReference;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Auth;
using AlertDialog = Android.App.AlertDialog;
using static Android.App.AlertDialog;

namespace CMSApp
{
    /// <summary>
    /// Main menu screen; its click handler, permission prompts and permission callback share state
    /// through the instance fields below.
    /// </summary>
    [Android.App.ActivityAttribute(Label = "MenuViewActivity")]
    public class MenuViewActivity : BaseActivityV2
    {
        /// <summary>
        /// Result of ActivityHelper.permissionCheck for the last tapped entry; an empty value means
        /// no prompt is needed, and OnRequestPermissionsResult branches on it.
        /// </summary>
        public string PermissionReturn;
        /// <summary>
        /// Last tapped menu entry, kept so it can be started after the permission answer arrives.
        /// </summary>
        private AppSection _section;
        /// <summary>
        /// Created in OnCreate only for the inbox case, otherwise lazily on the first grid tap, so
        /// it is set before any path that starts a section.
        /// </summary>
        private SectionStarter _sectionStarter;

        public MenuViewActivity()
        {
        }

        /// <summary>
        /// Set to the running instance in OnCreate, so code holding this static reaches the most
        /// recently created menu.
        /// </summary>
        public static BaseActivityV2 fa;
        private const string TAG = "CMSApp-GCM";

        /// <summary>
        /// Runs the inbox shortcut before the layout is set, then loads the layout and Init, then
        /// the optional branch, interest zone and push setup, and finally wires the grid click
        /// handler.
        /// </summary>
        public override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            fa = this;

            // Both flags must be true: the push targeted the personal inbox and the app was opened
            // from that notification.
            if (Velrivel.CMSApi.UserDataHelper.Prefs_GetBool("personal_inbox_push", false) &&
                Velrivel.CMSApi.UserDataHelper.Prefs_GetBool("from_notification", false))
            {
                // Iterates a copy of the configured sections; every section of type PersonalInbox
                // is started, not just the first one.
                List<AppSection> secs = new List<AppSection>(Velrivel.CMSApi.Configuration.I.AppConfig.AppSections);

                foreach (AppSection sec in secs)
                {
                    if (sec.SectionType == AppSectionTypeEnum.PersonalInbox)
                    {
                        // Clears the push flag, badge flag and last alert in one edit so the
                        // shortcut does not fire again on the next create.
                        Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                        Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("personal_inbox_push", false);
                        Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("show_notification_icon", false);
                        Velrivel.CMSApi.UserDataHelper.Prefs_PutString("last_alert", string.Empty);
                        Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
                        this._sectionStarter = new SectionStarter(this.Activity, Intent);
                        this._sectionStarter.Start(sec);

                    }
                }
            }

            SetView(Resource.Layout.MenuView);
            TitleBar.HideHomeButton_Up();
            Init(bundle);

            // Extra defaults to 0, so branch choice, interest zones and push registration run only
            // when the caller passes exactly 1.
            int checkSpecial =
                Intent.GetIntExtra("CheckBranchAndInterestZones", 0);

            if (checkSpecial == 1)
            {
                // Only for subscription types that use branches and when no branch is loaded in
                // memory yet.
                if (Velrivel.CMSApi.Helper.AppHasBranches(Velrivel.CMSApi.Configuration.I.AppConfig.SubscriptionTypeValue) &&
				    Velrivel.CMSApi.Configuration.I.SelectedBranch == null)
                {
                    // Restores the branch saved as a serialized string; an empty string leaves
                    // SelectedBranch null.
                    string strBranch = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("branchSerialized", string.Empty);

                    if (!string.IsNullOrEmpty(strBranch))
                    {
						Velrivel.CMSApi.Configuration.I.SelectedBranch =
                            MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<MobileCMS_DTO.GenericObjects.Branch>(strBranch);
                    }
                    else
                    {
						Velrivel.CMSApi.Configuration.I.SelectedBranch = null;
                    }

					// Still null after the restore attempt, so the user must choose one; request
					// code 1 identifies this result.
					if (Velrivel.CMSApi.Configuration.I.SelectedBranch == null)
                    {
                        Intent newIntent = new Intent(this.Context, typeof(BranchChooseActivity));
                        newIntent.PutExtra("CustomTitle", "1");
                        StartActivityForResult(
                            ActivityHelper.ConvertToActivityIntent(this.Context, newIntent), 1);
                    }
                }

                if (Velrivel.CMSApi.Configuration.I.AppConfig.AppType == AppTypeEnum.SAFApp)
                {
                    if (Velrivel.CMSApi.Configuration.I.GetValue_Bool("AppUseCombinedGroups"))
                    {
                    }
                    else
                    {
                        // The flag is written as true before the screen opens, so later creates
                        // skip opening InterestZonesActivity again while it stays true.
                        bool isSelecting =
                            Velrivel.CMSApi.UserDataHelper.Prefs_GetBool("IsSelectingInterestZones", false);
                        if (!isSelecting)
                        {
                            Intent newIntent = new Intent(this.Context, typeof(InterestZonesActivity));
                            newIntent.PutExtra("CustomTitle", "1");
                            isSelecting = true;
                            Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("IsSelectingInterestZones", isSelecting);
                            StartActivityForResult(
                                ActivityHelper.ConvertToActivityIntent(this.Context, newIntent), 2);

                        }
                    }
                }
                // Saves any registration ID the device already has before checking device support
                // and manifest and registering again.
                CheckRegistrationID();
                GCMRegistrar.CheckDevice(this.Context);
                GCMRegistrar.CheckManifest(this.Context);

                // Registration errors are shown as a short toast instead of stopping OnCreate;
                // push settings are loaded afterwards in either case.
                try
                {
                    string RegId = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("RegId", string.Empty);
                    Log.Info(TAG, "Registering...");
                    GCMRegistrar.Register(this.Context, new string[] { "YOUR_GCM_SENDER_ID" });
                    Log.Info(TAG, "Registering done");
                }
                catch (Exception e)
                {
                    Android.Widget.Toast.MakeText(this.Context, "An error occurred when registering for push. Error message '" + e.Message + "'", ToastLength.Short).Show();
                }
				Velrivel.CMSApi.Configuration.I.LoadUserPushSettings(this.Context);
            }

            // The handler is async so it can await the permission prompt; the entry is read from
            // the adapter at the tapped position.
            MenuItemsView.MainGridView.ItemClick += async (sender, e) =>
            {
                if (this._sectionStarter == null)
                    this._sectionStarter = new SectionStarter(this.Activity, Intent);

                AppSection section = (MenuItemsView.MainGridView.Adapter as MenuListAdapter).GetItemAtPosition(e.Position);
                this._section = section;
                // A non-empty return names which permission set the entry needs, which
                // GetPermissionAsync matches by exact string.
                PermissionReturn = ActivityHelper.permissionCheck(section, "");
                
                if (!string.IsNullOrEmpty(this.PermissionReturn))
                {
                    await GetPermissionAsync(bundle);
                }
                else
                {
                    // For these two section types with a single-login client ID, student list and
                    // account info are synced with preferences in both directions.
                    if (this._section.SectionType == AppSectionTypeEnum.PersonalInbox ||
                        this._section.SectionType == AppSectionTypeEnum.SAFStudentData)
                    {
                        int loginId = Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("singlelogin_clientid", 0);

                        if (loginId != 0)
                        {
                            // In-memory data wins: when present it is serialized to preferences;
                            // when null it is restored from the stored copy, and an empty stored
                            // string leaves it null.
                            if (UsersGroupsModel.I.StudentsDataList != null)
                            {
                                string serializedStudents =
                                    ObjectSerializer.SerializeObject(UsersGroupsModel.I.StudentsDataList);

                                Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                                UserDataHelper.Prefs_PutString("StudentDataListSerialized", serializedStudents);
                                Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
                            }
                            if (UsersGroupsModel.I.StudentsDataList == null)
                            {
                                string serializedStudents = Velrivel.CMSApi.UserDataHelper
                                                        .Prefs_GetString("StudentDataListSerialized", string.Empty);
                                if (serializedStudents != string.Empty)
                                {
                                    UsersGroupsModel.I.StudentsDataList = ObjectSerializer
                                                .DeserializeObject<List<UsersGroupsModel.StudentObject>>(serializedStudents);
                                }
                            }
                            // Same save-or-restore rule as the student list, using the
                            // AccountInfoSerialized key.
                            if (UsersGroupsModel.I.AccountInfo != null)
                            {
                                string serializedData = ObjectSerializer.SerializeObject(UsersGroupsModel.I.AccountInfo);

                                Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                                UserDataHelper.Prefs_PutString("AccountInfoSerialized", serializedData);
                                Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
                            }
                            if (UsersGroupsModel.I.AccountInfo == null)
                            {
                                string serializedStudents = Velrivel.CMSApi.UserDataHelper
                                                        .Prefs_GetString("AccountInfoSerialized", string.Empty);
                                if (serializedStudents != string.Empty)
                                {
                                    UsersGroupsModel.I.AccountInfo = ObjectSerializer
                                                .DeserializeObject<UsersGroupsModel.AccountObject>(serializedStudents);
                                }
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Starts the section at once when every needed permission is already granted; otherwise a
        /// non-cancelable dialog explains why, and its OK button issues the system request answered
        /// in OnRequestPermissionsResult.
        /// </summary>
        private async Task GetPermissionAsync(Bundle bundle)
        {
            string[] permissionArray;
            // Camera plus external storage read, requested with requestPermissionId 0.
            if(this.PermissionReturn == "InsuranceSAFSchadeFormulier")
            { 
                permissionArray = new string[] { Manifest.Permission.Camera, Manifest.Permission.ReadExternalStorage };
                if (ContextCompat.CheckSelfPermission(this.Base, Manifest.Permission.Camera) == Permission.Granted
                    && ContextCompat.CheckSelfPermission(this.Base, Manifest.Permission.ReadExternalStorage) == Permission.Granted)
                {
                    this._sectionStarter.Start(_section);
                }
                else
                {
                    AlertDialog alert = new Builder(this.Base).Create();
                    alert.SetMessage(this.GetString(Resource.String.permission_text));
                    alert.SetButton(this.GetString(Resource.String.button_ok), (s, ev) =>
                    {
                        RequestPermissions(permissionArray, requestPermissionId);
                    });
                    alert.SetCancelable(false);
                    DialogHelper.StyleAndShowDialog(alert);
                }
            }
            // Fine location only, requested with requestPermissionId2 1; the two checks match
            // different strings, so at most one runs.
            if(this.PermissionReturn == "LocationPermission")
            {
                if (ContextCompat.CheckSelfPermission(this.Base, Manifest.Permission.AccessFineLocation) == Permission.Granted)
                {
                    this._sectionStarter.Start(_section);
                }
                else
                {
                    AlertDialog alert = new Builder(this.Base).Create();
                    alert.SetMessage(this.GetString(Resource.String.permission_text_SAFLocationRequest));
                    alert.SetButton(this.GetString(Resource.String.button_ok), (s, ev) =>
                    {
                        RequestPermissions(PermissionsLocation, requestPermissionId2);
                    });
                    alert.SetCancelable(false);
                    DialogHelper.StyleAndShowDialog(alert);
                }
            }
        }

        /// <summary>
        /// Persists the registrar's current ID only when it is non-empty, keeping any stored value
        /// otherwise.
        /// </summary>
        private void CheckRegistrationID()
        {
            string regId = GCMRegistrar.GetRegistrationId(this.Context);
            if (!string.IsNullOrEmpty(regId))
            {
                Velrivel.CMSApi.UserDataHelper.Prefs_PutString("RegId", regId);
            }
        }

        /// <summary>
        /// requestCode and grantResults are not read; the decision rests on PermissionReturn.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            
            // Re-checks both permissions itself and starts the section only when both are granted;
            // a denial just returns.
            if (PermissionReturn == "InsuranceSAFSchadeFormulier")
            {
                if ((ContextCompat.CheckSelfPermission(this.Base, Manifest.Permission.Camera) == Permission.Granted
                    && ContextCompat.CheckSelfPermission(this.Base, Manifest.Permission.ReadExternalStorage) == Permission.Granted))
                {
                    this._sectionStarter.Start(_section);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Any other PermissionReturn value starts the stored section whatever the grant
                // results.
                this._sectionStarter.Start(_section);
            }

            
        }

        /// <summary>
        /// requestPermissionId and RequestPhoneId share the value 0.
        /// </summary>
        private int requestPermissionId = 0;
        private int requestPermissionId2 = 1;
        private const int RequestPhoneId = 0;
        readonly string[] PermissionsLocation =
        {
            Manifest.Permission.AccessFineLocation
        };
        readonly string[] PermissionsPhone =
        {
            Manifest.Permission.ReadPhoneState,
            Manifest.Permission.WriteExternalStorage,
            Manifest.Permission.Camera
        };
        /// <summary>
        /// Shows the gym login prompt on at most three launches, then push and poll popups, share
        /// and title bar buttons, and server notifications.
        /// </summary>
        public void Init(Bundle bundle)
        {
            if (Velrivel.CMSApi.Configuration.I.GetValue_Bool("AppUseCombinedGroups"))
            {
                // Counter goes 0, 1, 2 across launches, each showing the dialog and saving the
                // incremented value; once it is 3 the dialog no longer appears.
                int showGymLoginNowDialogCounter = Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("show_loginnow_dialog", 0);
                if (showGymLoginNowDialogCounter < 3)
                {
                    showGymLoginNowDialogCounter++;
                    UserDataHelper.Prefs_StartEdit();
                    UserDataHelper.Prefs_PutInt("show_loginnow_dialog", showGymLoginNowDialogCounter);
                    UserDataHelper.Prefs_EndEdit();

                    AlertDialog alert = new AlertDialog.Builder(Base).Create();
                    alert.SetTitle("Welkom");
                    alert.SetMessage(GetString(Resource.String.Message_Gym_login_now));

                    alert.SetButton(GetString(Resource.String.Yes),
                            (sender, e) =>
                            {

                                // Yes opens GymLoginActivity with the gym login type; No only
                                // closes the dialog.
                                Intent intent = new Intent(Base, typeof(GymLoginActivity));
                                intent.PutExtra("CustomTitle", "1");
                                intent.PutExtra("WaitTillDone", "1");
                                intent.PutExtra("LoginType", (int)MobileCMS_DTO.Enums.LoginType.GymLogin);
                                StartActivity(intent);
                            });

                    alert.SetButton2(GetString(Resource.String.No),
                           (sender, e) =>
                           {

                           });
                    DialogHelper.StyleAndShowDialog(alert);
                }
            }

            // Exceptions from the push message popup are swallowed so the rest of Init still runs.
            try
            {
                ActivityHelper.ShowPushMessage(Base);
            }
            catch (Exception ex)
            {
            }
            ActivityHelper.ShowPollRequest(this.BaseAsActivity);

            InitShareContent();

            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();
            if (ActivityHelper.HasSettings())
            {
                TitleBar.ShowActionButton_Settings();
            }

        	// Exceptions raised while setting up the notification query are swallowed; errors from
        	// the service call itself arrive in its completed handler.
        	try
        	{
				QueryNotification();
        	}
			catch (Exception ex)
	        {
	        	
	        }
        }

        /// <summary>
        /// Runs Init directly when phone state, storage write and camera are all granted, else
        /// shows a dialog whose OK requests PermissionsPhone with code 0.
        /// </summary>
        private async Task GetPhoneCompatAsync(Bundle bundle)
        {

            if (ContextCompat.CheckSelfPermission(this.Base, Manifest.Permission.ReadPhoneState) == Permission.Granted
          && ContextCompat.CheckSelfPermission(this.Base, Manifest.Permission.WriteExternalStorage) == Permission.Granted
          && ContextCompat.CheckSelfPermission(this.Base, Manifest.Permission.Camera) == Permission.Granted)
            {
                Init(bundle);
            }
            else
            {
                AlertDialog alert = new Builder(this.Base).Create();
                alert.SetMessage(this.GetString(Resource.String.permission_text_app));
                alert.SetButton(this.GetString(Resource.String.button_ok), (s, ev) =>
                {
                    RequestPermissions(PermissionsPhone, RequestPhoneId);
                });
                alert.SetCancelable(false);
                DialogHelper.StyleAndShowDialog(alert);
            }
        }

		/// <summary>
		/// Asks the service for app-wide notifications, with no section and the selected branch if
		/// any, then shows them in sequence on the UI thread.
		/// </summary>
		public void QueryNotification()
        {
            MobileCMSServiceReference.MobileCMSServiceClient MobileCMSClient = Helper.GetWcfService();

			var request = new QueryNotificationsRequest();
            request.SectionId = null;
            request.AppId = Velrivel.CMSApi.Configuration.I.AppConfig.AppId;
            request.BranchId = (Velrivel.CMSApi.Configuration.I.SelectedBranch != null) ?
                    (int?)Velrivel.CMSApi.Configuration.I.SelectedBranch.ContribId :
                    null;

            // Hash input is the concatenated ids: AppId 12 with BranchId 5 gives "125"; with no
            // branch it is just "12".
            string strHash = request.AppId.ToString();
            if (request.BranchId != null)
                strHash += request.BranchId.ToString();
            if (request.SectionId != null)
                strHash += request.SectionId;

            request.Hash = Velrivel.CMSApi.Helper.PasswordHash(strHash);

	        // The handler is attached before the async call starts so the completion is not
	        // missed; errors and a null list show nothing.
	        MobileCMSClient.QueryNotificationsCompleted += (sender, e) =>
	                                                       	{
	        		if (e.Error != null)
	        		{
	        		}
	        		else
	        		{        			
						if (e.Result.Notifications != null)
						{

							// Sorted by DisplayType before the chain starts at index 0.
							List<QueryNotificationsResult.Notification>
								Notifications = e.Result.Notifications.ToList().OrderBy(v => v.DisplayType).ToList();
							
							// The completion can arrive off the UI thread, and dialogs and toasts
							// must be created on it.
							RunOnUiThread (() =>
								{
									QueryNotification_ShowNextMessage(0, Notifications);
								});
							
									}
	        			}
	                                                       	};

			MobileCMSClient.QueryNotificationsAsync(request);
        }
		
		/// <summary>
		/// Shows the notification at MessageIndex and recurses to the next one; the chain ends once
		/// the index reaches the count.
		/// </summary>
		private void QueryNotification_ShowNextMessage(int MessageIndex, List<QueryNotificationsResult.Notification> Notifications)
		{
			if (MessageIndex < Notifications.Count)
			{
				// Check if should show
				
				QueryNotificationsResult.Notification
					Notification = Notifications[MessageIndex];

				bool
					bShow = true;

				// A positive DisplayCount is a per-id display limit kept in preferences: limit 3
				// with stored 2 shows and stores 3, and the next time 3 < 3 is false and the count
				// stays 3. Zero or less means no limit and no counter.
				if (Notification.DisplayCount > 0)
				{
					int
						DisplayCount = Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("NumNotificationDisplayedOfID_" + Notification.Id, 0);
					
					bShow = DisplayCount < Notification.DisplayCount;

					Velrivel.CMSApi.UserDataHelper.Prefs_PutInt("NumNotificationDisplayedOfID_" + Notification.Id,
					                                            DisplayCount + (bShow ? 1 : 0));
				}

				if (bShow)
				{
					// Notifications tied to a section are not shown here, and the chain passes
					// over them to the later entries in the list.
					if (Notification.SectionId == null)
					{
						// A modal advances only from the dialog's callback, so dialogs appear one
						// at a time.
						if (Notification.DisplayType == DisplayTypeEnum.Modal)
						{
							DialogHelper.ShowMessageDialog (
								Base
								, Notification.Message
								, delegate
								{
									QueryNotification_ShowNextMessage(MessageIndex + 1, Notifications);
								});
						}
						else
						{
							// Toasts do not wait for the user, so the chain continues right away.
							Toast.MakeText (Base, Notification.Message, ToastLength.Short).Show ();
							QueryNotification_ShowNextMessage(MessageIndex + 1, Notifications);
						}
					}
					else
					{
						QueryNotification_ShowNextMessage(MessageIndex + 1, Notifications);
					}
				}
				else
				{
					QueryNotification_ShowNextMessage(MessageIndex + 1, Notifications);
				}
			}
		}

        /// <summary>
        /// Applies header logo and badge state, starts background caching and refreshes login data
        /// before calling the base OnResume.
        /// </summary>
        public override void OnResume()
        {

            // A MenuHeaderLogo setting above 0 hides the title bar.
            if (Velrivel.CMSApi.Configuration.I.GetValue_Int("MenuHeaderLogo", 0) > 0)
            {
                TitleBar.HideBar();
            }
            MenuItemsView.Resume();


            // After the inbox was opened from the badge, rebuilds the menu once and clears both
            // flags.
            if (!Velrivel.CMSApi.UserDataHelper.Prefs_GetBool("icon_shown_menu", false) && Velrivel.CMSApi.UserDataHelper.Prefs_GetBool("pi_clicked", false))
            {
                MenuItemsView.RebuildItems();
                Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("icon_shown_menu", false);
                Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("pi_clicked", false);
                Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
            }

            // While the notification flag is set, rebuilds the menu so the badge appears, shows
            // the push message and marks the badge as shown.
            if (Velrivel.CMSApi.UserDataHelper.Prefs_GetBool("show_notification_icon", false))
            {
                MenuItemsView.RebuildItems();
                try
                {
                    ActivityHelper.ShowPushMessage(Base);
                }
                catch (Exception ex)
                {
                }
                Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("icon_shown_menu", true);
                Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
            }

            if(Velrivel.CMSApi.CacheManager.IsCachingEnabled)
            {
                Velrivel.CMSApi.CacheManager.I.CacheAppASync(this.BaseAsActivity, Intent);
            }

            // With a single-login client ID, refreshes login groups and account info, whose
            // in-memory values the click handler saves to preferences.
            int loginId = Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("singlelogin_clientid", 0);
            if (loginId != 0)
            {
                UsersGroupsModel.I.GetLoginGroups(null, loginId);
                UsersGroupsModel.I.GetAccountInfo();
            }

            base.OnResume();
        }

        public override void OnPause()
        {
            MenuItemsView.Pause();
            base.OnPause();
        }

        public override void OnStop()
        {
            MenuItemsView.Stop();
            base.OnStop();
        }

        public override void OnDestroy()
        {
            // Releases images held for the adapter before the menu view itself is destroyed, since
            // the adapter is read through that view.
            ImageObjects.I.DestroyAllItems(MenuItemsView.Adapter);

            MenuItemsView.Destroy();
            base.OnDestroy();
        }

        /// <summary>
        /// Shows the share button with the stored text, or a default built from the app name, then
        /// fetches fresh share content in the background.
        /// </summary>
        public void InitShareContent()
        {
            string ShareText = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("AtMainShareText", String.Format(GetString(Resource.String.app_share_text), Velrivel.CMSApi.Configuration.I.AppConfig.AppName));

            var bt =
                TitleBar.ShowActionButton_Share(ShareText);

            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();
            // The settings button is skipped on sub menus, marked by the IsSubMenu extra "1".
            if (Intent.GetStringExtra("IsSubMenu") != "1" && ActivityHelper.HasSettings())
            {
                TitleBar.ShowActionButton_Settings();
            }

            ShareHelper.GetShareContent_App(
                        this.BaseAsActivity,
                        delegate(string text, Android.Net.Uri uri, string ErrorMessage)
                        {
                            // Line breaks become CRLF; the title bar and stored text change only
                            // when the result differs and no error message came back.
                            if (text != null)
                            {
                                text = text.Replace("\n", "\r\n");
                            }
                            if (text != ShareText && string.IsNullOrEmpty(ErrorMessage))
                            {
                                TitleBar.PutShareContent(text);
                                Velrivel.CMSApi.UserDataHelper.Prefs_PutString("AtMainShareText", text);
                            }
                        });
        }

        // Access controls
        private ViewMenu MenuItemsView
        {
            // Resolved on each access rather than cached, so it relies on the MenuView layout set
            // in OnCreate being in place.
            get
            {
                return FindViewById<ViewMenu>(Resource.Id.ViewMenu);
            }
        }

    }
}
