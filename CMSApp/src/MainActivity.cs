/*
 * Acts as the app's start screen after launch. OnCreate reports the app to Insights, sets up push
 * registration, a beacon region receiver and third-party login, and may first send the user to a
 * branch or interest-zone chooser. LoadLayout then picks one presentation from configuration and
 * saved preferences: the app viewer, an in-app intro, a flyout or menu activity, or tabs hosted
 * inside this activity. In the tab case every tab shows its section as a fragment in one shared
 * container, and CurrentSectionID keeps a tab from reloading what is already shown. After the
 * branch chooser returns, OnActivityResult and OnResume reach LoadLayout again, and its
 * LoadedLayout flag lets only the first call through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Web;
using System.Xml;
using MobileCMS_DTO.Objects;
using System.Threading;
using Android.Support.V4.Content;
using MobileCMS_DTO.Helpers;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using GCMSharp.Client;
using Java.Net;
using Android.Media;
using Android.Support.V7.App;
using Velrivel.CMSApi;
using MobileCMSWebservice = Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
	/// <summary>
	/// Activity that either hosts the tab menu itself or routes to another menu activity;
	/// ShouldCloseMainForLayout decides which.
	/// </summary>
	[Activity (Label = "TabActivity", Theme = "@style/CustomTheme")]
	public class MainActivity : 
        BaseFragmentActivity
	{

        private const string TAG = "CMSApp-GCM";

		/// <summary>
		/// Set at the end of LoadLayout and checked at its start, so the chosen layout is started
		/// at most once per instance.
		/// </summary>
		bool LoadedLayout;
		/// <summary>
		/// Built in OnCreate around this activity; the in-app, flyout, menu and app viewer launches
		/// and the up-front login all start their activities through it.
		/// </summary>
		ActivityStarter ActStarter;
		Velrivel.InBeacon.Droid.AndroidInbeaconManager inbeaconManager;
		

		/// <summary>
		/// Set to the most recently created instance in OnCreate and handed out by
		/// sGetMainActivity; it stays null until the first OnCreate.
		/// </summary>
		static  Android.App.Activity activity;


		public static Android.App.Activity sGetMainActivity()
		{
			return activity;
		}

		/// <summary>
		/// Set when the branch chooser returns with request code 1, so the next OnResume builds the
		/// layout.
		/// </summary>
		bool ReturnedFromResult = false;

		/// <summary>
		/// Receives beacon region-enter broadcasts; it is registered with the local broadcast
		/// manager in OnResume and removed in OnPause, so it only fires while this activity is in
		/// the foreground.
		/// </summary>
		private readonly RalvoBex.BeaconEventReceiver receiver = new RalvoBex.BeaconEventReceiver();
		/// <summary>
		/// Gets its one action, the region-enter action, in OnCreate before the first OnResume
		/// registers the receiver with it.
		/// </summary>
		private readonly IntentFilter filter = new IntentFilter();
		/// <summary>
		/// Applies a section's settings in ShowAppSection just before that section's fragment is
		/// started.
		/// </summary>
		private AppSettingsModefier AppSettingsMod = new AppSettingsModefier();

		/// <summary>
		/// True when the menu type is unset or "0", the tab layout this activity hosts itself, and
		/// the app is not the app viewer. When false, OnCreate finishes this activity because
		/// LoadLayout hands the UI to a separate activity. Example: MenuType "10" gives false, so
		/// the flyout activity starts and this one closes.
		/// </summary>
		private bool ShouldCloseMainForLayout()
		{
			string MenuTypeString = Velrivel.CMSApi.Configuration.I.GetValue("MenuType");
			bool IsAppViewer = Velrivel.CMSApi.Configuration.I.GetValue("IsAppViewer") == "1";

            return ((string.IsNullOrEmpty(MenuTypeString) || MenuTypeString.Equals("0")) && !IsAppViewer);
		}

		/// <summary>
		/// Tab id from the last TabChanged event; "more" selects the overflow screen, and any other
		/// value is looked up as an app section id.
		/// </summary>
		string CurrentActivityId = "";

        /// <summary>
        /// Base address used by ChangeDrawables: the app id or "default/" is appended, then a
        /// density folder and the image file name.
        /// </summary>
        private const string VelrivelAppsUrl = "http://apps.example/app/";

        /// <summary>
        /// The order of steps matters: configuration flags are read first, a branch or
        /// interest-zone choice may be forced through StartActivityForResult, push and third-party
        /// data are refreshed only for a normal standalone app, and the layout is loaded last
        /// unless a chooser is already pending.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
			base.OnCreate (bundle);

			#region insights identify
			// Identifies this install to Insights by app name and id, with the branch contribution
			// id, or the text "null" when no branch is selected; skipped in the app viewer or when
			// Insights is not initialized.
			bool IsAppViewer = Velrivel.CMSApi.Configuration.I.GetValue("IsAppViewer") == "1";
			if(!IsAppViewer && Xamarin.Insights.IsInitialized)
			{
				int contributionId = -1;
				if (Velrivel.CMSApi.Configuration.I.SelectedBranch != null)
					contributionId = Velrivel.CMSApi.Configuration.I.SelectedBranch.ContribId;

				string Identifier = Velrivel.CMSApi.Configuration.I.AppConfig.AppName + " - " + Velrivel.CMSApi.Configuration.I.AppConfig.AppId;

				var dict = new Dictionary<string, string> ();
				dict.Add ("AppName", Velrivel.CMSApi.Configuration.I.AppConfig.AppName);
				dict.Add ("AppId", "" + Velrivel.CMSApi.Configuration.I.AppConfig.AppId);
				dict.Add ("BranchId", "" + (contributionId == -1 ? "null" : "" + contributionId));
				Xamarin.Insights.Identify (Identifier, dict);
			}
			#endregion insights identify

            Console.WriteLine("OnCreate: Main activity");
			MainApp.MainActivityReached = true;

			#region Check internet settings
			// Turns off the Expect: 100-continue handshake for HTTP requests made through
			// System.Net, so request bodies are sent without first waiting for the server's
			// interim reply.
			System.Net.ServicePointManager.Expect100Continue = false;
			#endregion

			SetContentView (Resource.Layout.main);
			AllowHomeUp = false;

			// Published through sGetMainActivity for code outside this class.
			activity = this;

			bool ExitOnCreate = false;

			ActStarter = new ActivityStarter (this);

			#region GCM Initialize
			// The device and manifest checks for GCM run before the registration attempt further
			// down.
			GCMRegistrar.CheckDevice (this);
			GCMRegistrar.CheckManifest (this);
			#endregion

			// Marks this activity's own intent as using the custom title; the activities started
			// later get the same extra set one by one.
			Intent.PutExtra ("CustomTitle", "1");

			string MenuTypeString = Velrivel.CMSApi.Configuration.I.GetValue("MenuType");

            #region Android beacon
            string thirdPartyLoginType = Velrivel.CMSApi.Configuration.I.GetValue("ThirdPartyLoginType");

			filter.AddAction(RalvoBex.BeaconEventReceiver.EnterRegionAction);
			// Region entries are only logged to the console.
			receiver.EnterRegionEvent += (a) =>
			{
                Console.WriteLine("Entered a region!");
            };
            #endregion

			// In-app mode can come from configuration, from a saved preference, or from the parent
			// activity's intent.
			bool IsInApp = Velrivel.CMSApi.Configuration.I.GetValue ("IsInApp") == "1";
			bool IsInAppWithAppSaved = Velrivel.CMSApi.UserDataHelper.Prefs_GetBool ("IsInAppWithAppSaved", false);

			// A parent running in in-app mode forces IsInApp on here, which skips branch selection
			// and push setup below.
			string parentIsInApp = Intent.GetStringExtra ("ParentIsInApp");
			if (parentIsInApp == "1")
				IsInApp = true;

			// Branch and interest-zone selection applies only to a standalone app whose
			// subscription type supports branches.
			if (!IsInApp && !IsInAppWithAppSaved) 
			{
				if (Velrivel.CMSApi.Helper.AppHasBranches (Velrivel.CMSApi.Configuration.I.AppConfig.SubscriptionTypeValue)) {
					if (Velrivel.CMSApi.Configuration.I.SelectedBranch == null) {
						// A branch chosen in an earlier session is restored from its serialized
						// form in preferences; an empty value leaves no branch selected.
						string branchSerialized = Velrivel.CMSApi.UserDataHelper.Prefs_GetString ("branchSerialized", "");
						if (!string.IsNullOrEmpty (branchSerialized))
							Velrivel.CMSApi.Configuration.I.SelectedBranch = ObjectSerializer.DeserializeObject<MobileCMS_DTO.GenericObjects.Branch> (branchSerialized);
						else
							Velrivel.CMSApi.Configuration.I.SelectedBranch = null;

						// With no branch, the layout is loaded first and the chooser is started on
						// top with request code 1. ExitOnCreate then skips both the Finish and the
						// final LoadLayout at the end of OnCreate, and OnActivityResult takes
						// over.
						if (Velrivel.CMSApi.Configuration.I.SelectedBranch == null) {

							LoadLayout (bundle);

							Intent branchIntent = new Intent (this, typeof(BranchChooseActivity));
							branchIntent.PutExtra ("CustomTitle", "1");
							StartActivityForResult(ActivityHelper.ConvertToActivityIntent (this, branchIntent), 1);

							ExitOnCreate = true;
						} else {
							if (!LoadedLayout)
								LoadLayout (bundle);
						}

						// Interest-zone apps that use combined groups need no separate zone choice
						// and only load the layout.
						if (Velrivel.CMSApi.Configuration.I.AppConfig.AppType == Velrivel.CMSApi.AppTypes.InterestZones) 
						{
							if (Velrivel.CMSApi.Configuration.I.GetValue_Bool("AppUseCombinedGroups"))
							{
								if (!LoadedLayout)
									LoadLayout(bundle);

							} else {
								// The IsSelectingInterestZones preference is saved as true before
								// the zone chooser starts with request code 2, so a later OnCreate
								// only loads the layout instead of opening the chooser again.
								bool IsSelectingInterestzones = Velrivel.CMSApi.UserDataHelper.Prefs_GetBool ("IsSelectingInterestZones", false);

								if (!IsSelectingInterestzones) { 
									LoadLayout (bundle);

									Intent izIntent = new Intent (this, typeof(InterestZonesActivity));
									izIntent.PutExtra ("CustomTitle", "1");	
									IsSelectingInterestzones = true;
									Velrivel.CMSApi.UserDataHelper.Prefs_PutBool ("IsSelectingInterestZones", IsSelectingInterestzones);
									StartActivityForResult(ActivityHelper.ConvertToActivityIntent(this, izIntent), 2);
								} else { 
									if (!LoadedLayout)
										LoadLayout (bundle);
								}	
							}
						}
					}
				}
			}


			// Push registration, user push settings and the third-party data refresh run only for
			// a normal standalone app, not in the app viewer or the in-app modes.
			if (!IsAppViewer && !IsInApp && !IsInAppWithAppSaved) {
				#region Push
				// A registration failure shows a short toast and does not stop start-up; the
				// resulting id is saved later by CheckRegistrationID in OnResume.
				try
				{
					string id = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("RegId", string.Empty);

					Log.Info(TAG, "Registering...");
					GCMRegistrar.Register(this, new string[] { "YOUR_GCM_SENDER_ID" });

					Log.Info(TAG, "Registering done");
				}
				catch (Exception ex)
				{
					Toast.MakeText(this, "An error occurred when registering for push. Error message '" + ex.Message + "'", ToastLength.Short).Show();
				}
				#endregion

				Velrivel.CMSApi.Configuration.I.LoadUserPushSettings (this);

				#region Third party
				// A saved third-party client id string triggers a data refresh, but only when the
				// current login type maps to an update type other than None.
				string ThirdPartySaved = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("thirdparty_clientid_string", "");
				if(!string.IsNullOrEmpty(ThirdPartySaved))
				{
                    var updateType = AccountIntegrationHelper.GetUpdateThirdPartyType(AccountIntegrationHelper.GetLoginType());
                    if (updateType != MobileCMSWebservice.ThirdPartyDataType.None)
                        GymLoginActivity.UpdateThirdPartyData(this, ThirdPartySaved, updateType);
				}
				#endregion
			}

			// A stored id of 0 means no login of that kind has been saved.
			int ThirdPParty_ClientId = Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
			int SingleLogin_ClientId = Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("singlelogin_clientid", 0);
			bool SingleLogin = Velrivel.CMSApi.Configuration.I.GetValue_Bool ("SingleLogin");

			// Login type "2" demands a login up front. The login screen is started for a blank
			// section marked LoginRequired when the client id matching the SingleLogin setting is
			// 0. Example: SingleLogin off and thirdparty_clientid 0 starts it, while SingleLogin
			// on with singlelogin_clientid 5 does not.
			if (thirdPartyLoginType.Equals("2"))
			{
				if((ThirdPParty_ClientId == 0 && !SingleLogin) || (SingleLogin_ClientId == 0 && SingleLogin))
				{
					AppSection appsectionForEverything = new AppSection ();
					appsectionForEverything.LoginRequired = true;

					var loginIntent = AccountIntegrationHelper.GetLoginIntent (this, appsectionForEverything);
					loginIntent.PutExtra ("CustomTitle", "1");

					ActStarter.StartActivity (loginIntent);
				}
			}


			// When another activity will host the menu, this one finishes. Finish only schedules
			// the close, so the LoadLayout below still runs and starts that activity. While a
			// chooser is pending (ExitOnCreate), the activity stays open to receive its result.
			if (!ShouldCloseMainForLayout ()) {
				if(!ExitOnCreate)
					Finish ();
			}
				

			if (!LoadedLayout && !ExitOnCreate) {
				LoadLayout (bundle);
			}
		}


        /// <summary>
        /// Only request code 1, the branch chooser, gets handling here; the interest-zone chooser's
        /// code 2 reaches only the base handler.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == 1)
            {
                // Lets OnResume build the layout, if none was built yet, once a branch has been chosen.
                ReturnedFromResult = true;

				// Now that a branch exists, a layout hosted by another activity is started there
				// and this activity closes.
				if (!ShouldCloseMainForLayout ()) {
					LoadLayout (null);
					Finish ();
				}					
			}
        }

        /// <summary>
        /// Recomputes the flags that OnCreate reads, with differences: a ParentIsInApp intent turns
        /// IsInApp off here, and IsInAppLoggedOut turns it on.
        /// </summary>
        void LoadLayout(Bundle bundle)
        {
            // The layout is loaded once; OnCreate, OnActivityResult and OnResume may each ask for it.
            if (LoadedLayout)
                return;
            string MenuTypeString = Velrivel.CMSApi.Configuration.I.GetValue("MenuType");
            bool IsAppViewer = Velrivel.CMSApi.Configuration.I.GetValue("IsAppViewer") == "1";
            bool IsInApp = Velrivel.CMSApi.Configuration.I.GetValue("IsInApp") == "1";
            bool IsInAppWithAppSaved = Velrivel.CMSApi.UserDataHelper.Prefs_GetBool("IsInAppWithAppSaved", false);

            var parentIsInApp = Intent.GetStringExtra("ParentIsInApp");
            if (parentIsInApp == "1")
                IsInApp = false;

            var isInAppLoggedOut = Intent.GetStringExtra("IsInAppLoggedOut");
            if (isInAppLoggedOut == "1")
                IsInApp = true;

            // Starting the app viewer does not return, so the in-app and menu-type checks below
            // still run afterwards.
            if (IsAppViewer)
                LoadAppviewerLayout();

            if (IsInApp)
            {
                #region Show by default
                // In-app mode always enables the logout button. The intro screen is then started
                // only while IsInAppConfigSaved is still false.
                Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("ShowLogoutButton", true);
                Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
                #endregion

                var isInAppConfigSaved = Velrivel.CMSApi.UserDataHelper.Prefs_GetBool("IsInAppConfigSaved", false);
                if (!isInAppConfigSaved)
                    LoadInAppLayout();
            }
            else
            {
                // Menu type unset or "0" builds tabs inside this activity and "10" opens the
                // flyout menu. Other values open the menu activity, first restyling the app from
                // saved files when IsInAppWithAppSaved is set.
                if (string.IsNullOrEmpty(MenuTypeString) || MenuTypeString.Equals("0"))
                    LoadTabLayout(bundle);
                else if (MenuTypeString.Equals("10"))
				{
					LoadFlyoutLayout();
				}
                else if (IsInAppWithAppSaved)
                {
                    #region Show by default
                    Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                    Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("ShowLogoutButton", true);
                    Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();
                    #endregion

                    #region Logo path
                    // Each key is both a file name in the app's personal folder and the name of
                    // the drawable to replace, so the saved images override the built-in logo,
                    // icon, navbar and notification images.
                    string[] _logoKeys = new string[] { "logo", "app_icon", "navbar_bg", "navbar_logo", "notification_icon" };
                    foreach (var logoKey in _logoKeys)
                    {
                        string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                        string path = System.IO.Path.Combine(folderPath, logoKey);

                        var options = new BitmapFactory.Options();
                        options.InPreferredConfig = Bitmap.Config.Argb8888;
                        var bitmap = BitmapFactory.DecodeFile(path, options);

                        ChangeDrawableTo(logoKey, bitmap);
                    }
                    #endregion

                    // Configuration is reloaded after the images are swapped and before the saved
                    // colors are applied; the menu activity starts last.
                    Velrivel.CMSApi.Configuration.I.LoadAppConfig();


                    var appconfigstring = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("AppConfigString", "");
                    if (appconfigstring != string.Empty)
                        SetAppColors_TheOnesFromSettingsOnly(appconfigstring);

                    LoadMenuLayout();
                }
                else
                    LoadMenuLayout();
            }
            LoadedLayout = true;
        }

        public void LoadInAppLayout()
		{
			Intent intent = new Intent (this, typeof(InAppIntroActivity));
			ActStarter.StartActivity (intent);
		}

		public void LoadFlyoutLayout()
		{
			Intent intent = new Intent (this, typeof(FlyoutMenuActivity));
			ActStarter.StartActivity (intent);
		}

		/// <summary>
		/// In the saved in-app case the menu activity also gets CheckBranchAndInterestZones set to
		/// 1, since OnCreate skipped branch and zone selection for that case.
		/// </summary>
		public void LoadMenuLayout()
		{
			Intent intent = new Intent (this, typeof(MenuViewActivity));
			intent.PutExtra ("CustomTitle", "1");

			var IsInAppWithAppSaved = Velrivel.CMSApi.UserDataHelper.Prefs_GetBool ("IsInAppWithAppSaved", false);
			if (IsInAppWithAppSaved) {
				intent.PutExtra ("CheckBranchAndInterestZones", 1);
			}

			ActStarter.StartActivity (intent);
		}

		public void LoadAppviewerLayout()
		{
			Intent intent = new Intent (this, typeof(AppViewerActivity));
			ActStarter.StartActivity (intent);
		}

		#region Save activity group state
		/// <summary>
		/// Stores the current tab index so a recreated activity can reopen it; LoadTabLayout reads
		/// the same key from the creation bundle.
		/// </summary>
		protected override void OnSaveInstanceState (Bundle outstate)
		{
			base.OnSaveInstanceState (outstate);

            TabHost Host = FindViewById<TabHost>(Android.Resource.Id.TabHost);
            if (Host != null)
                outstate.PutInt("SelectedTab", Host.CurrentTab);
        }

		protected override void OnRestoreInstanceState(Bundle SavedInstanceState)
		{
			base.OnRestoreInstanceState (SavedInstanceState);

			// Tab 0 is already the default after LoadTabLayout, so only other indexes are applied.
			var SelectedTab = SavedInstanceState.GetInt ("SelectedTab", 0);
			if (SelectedTab != 0)
			{	
				TabHost Host = FindViewById<TabHost>(Android.Resource.Id.TabHost);
				if (Host != null)
					Host.CurrentTab = SelectedTab;
			}
		}
		#endregion



		#region TitleBarButtonsState

		/// <summary>
		/// Pairs a tab index, -1 by default, with a list of title-bar buttons.
		/// </summary>
		class TitlebarButtonsState
		{
			public int TabIndex = -1;
			public List<Button> VisibleButtons = new List<Button>();
		}

		#endregion TitleBarButtonsState

        /// <summary>
        /// Builds the tab bar from the menu's app sections. Up to five sections each get a tab;
        /// with six or more only the first four do, and a fifth "more" tab opens MoreActivity.
        /// Example: seven sections give tabs 0 to 3 plus "more", while five give tabs 0 to 4. Every
        /// tab uses the same fragment container, and TabChanged swaps what it shows.
        /// </summary>
        public void LoadTabLayout(Bundle bundle)
        {
            List<AppSection> appsections = MenuHandler.GetAppSections(this, Intent);

            TabHost tabHost = FindViewById<TabHost>(Android.Resource.Id.TabHost);
            ViewGroup tabcontent = (ViewGroup)FindViewById(Android.Resource.Id.Tabs);
            tabHost.Setup();

            tabHost.SetBackgroundColor(Utils.GetAppColor3());

            ActivityHelper.ShowPushMessage(this);

            Android.Widget.TabHost.TabSpec spec;

            bool showMoreButton = false;
            int amount = 4;
            if (appsections.Count > 5) {
				showMoreButton = true;
			}
            if (appsections.Count < 6)
            {
				showMoreButton = false;
				amount = appsections.Count;
			}

            AppSection firstApp = null;
            for (int i = 0; i < amount; i++)
            {
                AppSection appsection = appsections[i];

                Intent tabIntent = ActivityHelper.GetIntent(appsection.SectionType, appsection, this);
                if (tabIntent == null)
                    return;

                if (firstApp == null)
                    firstApp = appsection;

                // ShowSettingsIfPossible is added to a section's intent only when the bar has no
                // "more" tab.
                if (!showMoreButton)
                    tabIntent.PutExtra("ShowSettingsIfPossible", "1");

                spec = tabHost.NewTabSpec(appsection.Id);

                View tabview = null;
                // Intents from the app viewer get the dark tab item layout and all others get the
                // normal one; both are colored from the app configuration.
                if (Intent.GetStringExtra("ParentIsAppviewer") == "1") {
					tabview = VelrivelInflaterHelper.InflateAndApplyAppconfigColors (this, Resource.Layout.tab_item_dark, tabcontent, false);
				} else {
					tabview = VelrivelInflaterHelper.InflateAndApplyAppconfigColors (this, Resource.Layout.tab_item, tabcontent, false);
				}

                TextView lblTab = (TextView)tabview.FindViewById(Resource.Id.lblTab);

                // The section name is first tried as a string resource name so it can be
                // localized; GetIdentifier returns 0 when no such resource exists, and the raw
                // name is shown instead.
                int resId = Resources.GetIdentifier(appsection.Name, "string", PackageName);
                if (resId != 0)
                    lblTab.Text = GetString(resId);
                else
                    lblTab.Text = appsection.Name;


                ImageView img = (ImageView)tabview.FindViewById(Resource.Id.imgTab);
                int imgId = Resources.GetIdentifier(appsection.Image, "drawable", PackageName);
                img.SetImageResource(imgId);
                // SrcIn tinting keeps the icon's shape and paints it solid white.
                img.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);

                spec.SetIndicator(tabview);
                Bundle extras = new Bundle();
                extras.PutInt("ViewId", Android.Resource.Id.TabContent);
                extras.PutBundle("Extras", tabIntent.Extras);
                spec.SetContent(Resource.Id.fragmentContainer);
				tabHost.AddTab(spec);
			}

            if (showMoreButton)
            {
                spec = tabHost.NewTabSpec("more");

                View tabview = null;
                if (Intent.GetStringExtra("ParentIsAppviewer") == "1") {
					tabview = VelrivelInflaterHelper.InflateAndApplyAppconfigColors (this, Resource.Layout.tab_item_dark, tabcontent, false);
				} else {
					tabview = VelrivelInflaterHelper.InflateAndApplyAppconfigColors (this, Resource.Layout.tab_item, tabcontent, false);
				}

                TextView lblTab = (TextView)tabview.FindViewById(Resource.Id.lblTab);
                lblTab.Text = GetString(Resource.String.tab_more);

                ImageView img = (ImageView)tabview.FindViewById(Resource.Id.imgTab);
                int imgId = Resources.GetIdentifier("more1", "drawable", PackageName);
                img.SetImageResource(imgId);
                img.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);

                spec.SetIndicator(tabview);
                Bundle extras = new Bundle();
                extras.PutInt("ViewId", Android.Resource.Id.TabContent);
                spec.SetContent(Resource.Id.fragmentContainer);
                tabHost.AddTab(spec);
            }

            bool HackActivated = false;

            // HackActivated mutes this handler during the silent tab switch below. Each real tab
            // change shows MoreActivity for the overflow tab, or otherwise the section whose id
            // matches the tab id.
            tabHost.TabChanged += delegate (object sender, TabHost.TabChangeEventArgs e)
            {
                if (HackActivated)
                    return;

                CurrentActivityId = e.TabId;

                if (CurrentActivityId == "more")
                {
                    Intent intent = new Intent(this, typeof(MoreActivity));
                    intent.AddFlags(ActivityFlags.NewTask);
                    intent.PutExtra("StartedFromActivityGroup", "1");
                    intent.PutExtra("IsInTabMenu", "1");
                    ShowIntent(intent, "more");
                }
                else
                {
                    AppSection appsection = Velrivel.CMSApi.Configuration.I.GetAppSection(CurrentActivityId);
                    ShowAppSection(appsection);
                }
            };

            int SelectedTab = 0;

            if (bundle != null)
                SelectedTab = bundle.GetInt("SelectedTab", 0);
            else
                SelectedTab = 0;

            // With no saved tab the host already sits on tab 0, so setting tab 0 alone raises no
            // TabChanged; switching to tab 1 silently with the handler muted and then back to 0
            // forces the first section to load. A single tab has no tab 1, so its section is
            // shown directly.
            if (SelectedTab == 0 && amount == 1)
            {
                ShowAppSection(firstApp);
            }
            else if (SelectedTab == 0)
            {
                HackActivated = true;
                tabHost.CurrentTab = 1;
                HackActivated = false;
                tabHost.CurrentTab = 0;
            }

			ActivityHelper.ShowPollRequest (this);
        }


        /// <summary>
        /// Replaces the container's content with a section's root fragment unless that section is
        /// already shown. If the section cannot be started, a toast explains why and
        /// CurrentSectionID is left as it was, so the next selection tries again. A section that
        /// needs a login shows the login fragment first, carrying the section's intent in its
        /// Intent extra; otherwise the section settings are applied and the section fragment
        /// starts.
        /// </summary>
        private void ShowAppSection(AppSection appsection)
        {
            if (CurrentSectionID != appsection.Id)
            {
                Android.Content.Intent tabIntent = ActivityHelper.GetIntent(appsection.SectionType, appsection, this);

                string Message = "";
                if (!ActivityHelper.CanStartActivity(tabIntent, this, out Message))
                {
                    Toast.MakeText(this, Message, ToastLength.Short).Show();
                    return;
                }

                tabIntent.PutExtra("CustomTitle", "0");
                tabIntent.PutExtra("SectionId", appsection.Id);
                tabIntent.PutExtra("StartedFromActivityGroup", "1");
                tabIntent.PutExtra("IsInTabMenu", "1");
                tabIntent.PutExtra("IntroAnim", "2");
                tabIntent.PutExtra("IsRootOfSection", "1");

                LinearLayout container = FindViewById<LinearLayout>(Resource.Id.fragmentContainer);
                container.SetClipChildren(false);

                // The previous fragments are popped before the new root fragment is started in the
                // same container.
                PopFragmentsFrom(0);

                if (AccountIntegrationHelper.ShouldLogin(this, appsection))
                {
                    var loginIntent = AccountIntegrationHelper.GetLoginIntent(this, appsection);
                    loginIntent.PutExtra("Intent", tabIntent);
                    loginIntent.PutExtra("CustomTitle", "1");

                    StartFragment(ActivityHelper.GetIntentType(loginIntent), loginIntent, Resource.Id.fragmentContainer, 10, FragmentStart.FlagAsIfInView);

                }
                else
                {
                    AppSettingsMod.SetToSectionSettings (this, appsection);
                    StartFragment(ActivityHelper.GetIntentType(tabIntent), tabIntent, Resource.Id.fragmentContainer, 20, FragmentStart.FlagAsIfInView);
                }

                CurrentSectionID = appsection.Id;
            }
        }

        /// <summary>
        /// Does the same fragment swap as ShowAppSection for a plain intent keyed by Id, as the
        /// "more" tab needs. It skips the start check, the login and the section settings.
        /// </summary>
        private void ShowIntent(Android.Content.Intent intent, string Id)
        {
            if (CurrentSectionID != Id)
            {
                intent.PutExtra("CustomTitle", "0");
                intent.PutExtra("StartedFromActivityGroup", "1");
                intent.PutExtra("IsInTabMenu", "1");
                intent.PutExtra("IntroAnim", "2");

                LinearLayout container = FindViewById<LinearLayout>(Resource.Id.fragmentContainer);
                container.SetClipChildren(false);

                PopFragmentsFrom(0);   

                StartFragment(ActivityHelper.GetIntentType(intent), intent, Resource.Id.fragmentContainer, 20, FragmentStart.FlagAsIfInView);


                CurrentSectionID = Id;
            }
        }

        /// <summary>
        /// Id of the section or screen now in the fragment container. ShowAppSection and ShowIntent
        /// compare against it so that a selection already shown is not restarted.
        /// </summary>
        private string CurrentSectionID = "";

        /// <summary>
        /// Every resume saves the current GCM id and registers the beacon receiver again. It also
        /// loads the layout once the branch chooser has returned.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            CheckRegistrationID();

            Android.Support.V4.Content.LocalBroadcastManager.GetInstance(this).RegisterReceiver(receiver, filter);

            if (ReturnedFromResult)
                LoadLayout(null);
        }

        protected override void OnPause()
        {
            base.OnPause();

            Android.Support.V4.Content.LocalBroadcastManager.GetInstance(this).UnregisterReceiver(receiver);
        }

        /// <summary>
        /// The id may still be empty before registration finishes; only a non-empty id is written
        /// to the RegId preference.
        /// </summary>
        void CheckRegistrationID()
        {
            String regId = GCMRegistrar.GetRegistrationId(this);
            if (!string.IsNullOrEmpty(regId))
            {
                Velrivel.CMSApi.UserDataHelper.Prefs_PutString("RegId", regId);
            }
        }

        /// <summary>
        /// Passed with every downloaded bitmap to ImageObjects.AddItem; all of them share this one
        /// object.
        /// </summary>
        object ChangedDrawablesCacheDummy = new object();

        delegate void DrawablesChangedDoneEventHandler();
        /// <summary>
        /// Downloads the five branding images for the current app on the thread pool and replaces
        /// the matching drawables. High-density screens use the drawable-hdpi folder and every
        /// other density uses drawable-xhdpi. OnChangedDoneEvent fires once all five callbacks have
        /// run, whether or not each image loaded; the counter is only changed on the UI thread, so
        /// the decrements cannot race.
        /// </summary>
        private void ChangeDrawables(int ToAppId, DrawablesChangedDoneEventHandler OnChangedDoneEvent = null)
        {
            string[] Drawables = new string[5] { "logo", "app_icon", "navbar_bg", "navbar_logo", "notification_icon" };

            int DrawablesToChange = Drawables.Length;

            int AppId = Velrivel.CMSApi.Configuration.I.AppConfig.AppId; 
            
			var AppUrl = VelrivelAppsUrl + AppId;

			string folder = "";
			if (Resources.DisplayMetrics.DensityDpi == DisplayMetricsDensity.High)
				folder = "drawable-hdpi";
			else
				folder = "drawable-xhdpi";

			var FullUrl = AppUrl + "/" + folder;
			var DefaultUrl = VelrivelAppsUrl + "default/" + folder;

            foreach (string Drawable in Drawables)
            {
                ChangeDrawableTo(Drawable, FullUrl + "/" + Drawable + ".png",
                                 DefaultUrl + "/" + Drawable + ".png", (string DrawableName) =>
                    {
                        DrawablesToChange--;

                        if (DrawablesToChange <= 0 && OnChangedDoneEvent != null)
                            OnChangedDoneEvent();
					});
			}
		}

        delegate void DrawableChangedDoneEventHandler(string DrawableName);
        /// <summary>
        /// Runs on a pool thread: the primary URL is tried first, then the secondary one, and a
        /// failure of both is swallowed, so that drawable stays unchanged. The done callback is
        /// posted to the UI thread in every case.
        /// </summary>
        private void ChangeDrawableTo(string DrawableName, string PrimaryUrl, string SecondaryUrl, DrawableChangedDoneEventHandler ChangedDoneEvent = null)
        {
            ThreadPool.QueueUserWorkItem((result) =>
                {
                    bool Ok = false;

                    #region Set primary, fallback to secondary url
                    try
                    {
                        Bitmap NewBitmap = BitmapFactory.DecodeStream(new URL(PrimaryUrl).OpenStream());
                        ChangeDrawableTo(DrawableName, NewBitmap);
                        ImageObjects.I.AddItem(NewBitmap, ChangedDrawablesCacheDummy);
                        Ok = true;
                    }
                    catch
                    {
                        try
                        {
                            URL NewUrl = new URL(SecondaryUrl);
                            System.IO.Stream stream = NewUrl.OpenStream();
                            Bitmap NewBitmap = BitmapFactory.DecodeStream(stream);
                            ChangeDrawableTo(DrawableName, NewBitmap);
                            ImageObjects.I.AddItem(NewBitmap, ChangedDrawablesCacheDummy);
                            Ok = true;
                        }
                        catch
                        {
                        }
                    }
                    #endregion

                    #region Raise event
                    this.RunOnUiThread(() =>
                        {
                            if (ChangedDoneEvent != null)
                                ChangedDoneEvent(DrawableName);
                        });
                    #endregion
                });
		}

        private void ChangeDrawableTo(string DrawableName, Bitmap NewBitmap)
        {
			AppViewerHelper.ReplaceDrawable (DrawableName, new BitmapDrawable(NewBitmap));
		}


		/// <summary>
		/// Applies colors from a saved app configuration XML. The text of each drawable element
		/// that contains '#' is taken in document order, and the nth such value replaces the
		/// drawable resource appcolorN when that resource exists, with the alpha byte masked off.
		/// Example: a second value #80FF0000 targets appcolor2, where ParseColor gives 0x80FF0000
		/// and the mask leaves 0xFF0000.
		/// </summary>
		private void SetAppColors_TheOnesFromSettingsOnly(string appSettingsContent) {
			if (string.IsNullOrEmpty (appSettingsContent))
				return;

			// DTDs are ignored and no external resources are resolved while reading.
			XmlReader appconfigReader = new XmlTextReader (new StringReader (appSettingsContent)) { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
			List<string> Colors = new List<string> ();

			appconfigReader.MoveToContent ();
			while (appconfigReader.Read ()) {
				if (appconfigReader.Name == "drawable") {
					// Steps from the start tag to its content node, whose Value holds the color
					// text.
					appconfigReader.Read ();
					if (appconfigReader.Value.Contains("#")) {
						Colors.Add (appconfigReader.Value);
						int ResId = Resources.GetIdentifier ("appcolor" + Colors.Count, "drawable", PackageName);
						if (ResId != 0) {
							AppViewerHelper.ReplaceColor (this.BaseContext, ResId, (int)Color.ParseColor(appconfigReader.Value) & 0xffffff);
						}
					}
				}
			}
		}
	}
}
