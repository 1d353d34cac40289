/*
 * Hosts a side drawer that lists app sections and shows the chosen section as a fragment in the
 * container beside it. OnCreate sets the layout and colors, then LoadControls fills the drawer
 * grid from MenuHandler's sections, plus a settings entry when ActivityHelper reports settings. On
 * a fresh start it also opens the first configured section. A grid click closes the drawer and
 * goes through ShowAppSection, which ignores the section already shown, clears existing fragments
 * and starts either a login fragment wrapping the section intent or the section fragment itself.
 * Back and home presses close an open drawer first, and finishing the last fragment asks the user
 * to confirm exit.
 */
using System;
using System.Collections.Generic;
using System.Json;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Preferences;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using Android.Util;
using Android.Support.V4.App;
using MobileCMS_DTO.Objects;

namespace CMSApp
{
    [Activity(Label = "FlyoutActivity", Theme = "@style/CustomTheme")]
    public class FlyoutMenuActivity : BaseFragmentActivity
    {
        private List<activityListItem> mIdList = new List<activityListItem>();

        /// <summary>
        /// Section last passed successfully through ShowAppSection; it is compared with each new
        /// request so that selecting the same section again does nothing.
        /// </summary>
        private AppSection        CurrentSection;
        AppSettingsModefier       AppSettingsMod = new AppSettingsModefier();
        List<AppSection>          sections;
        /// <summary>
        /// Pairs a string id with a request code, which defaults to -1 when none is given.
        /// </summary>
        private class activityListItem
        {
            public string id;
            public int requestCode;

            public activityListItem(string id, Window window, int requestCode = -1)
            {
                this.id = id;
                this.requestCode = requestCode;                
            }
        }
        protected override void OnResume()
        {
            base.OnResume();

              // Caching runs on every resume, but only when it is enabled, and it is handed this
              // activity's launching intent.
              if (CacheManager.UseCaching)
	           {
                CacheManager.I.CacheAppASync(this,Intent);
	          }

        }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.FlyoutLayout);

            AllowHomeUp = false;

            var header    = FindViewById<ViewGroup>(Resource.Id.MenuListLayout);

            header.SetBackgroundColor(Utils.GetAppColor4());
            header.AddView(VelrivelInflaterHelper.InflateAndApplyAppconfigColors(this, Resource.Layout.SectionHeader));

            // The bundle is passed through so that LoadControls can tell a fresh start from a
            // restored one.
            LoadControls(bundle);
            ActivityHelper.ShowPollRequest(this);
            ActivityHelper.ShowPushMessage(this);

            var drawer = FindViewById<DrawerLayout>(Resource.Id.MenuLayout);
            drawer.SetDrawerShadow(Resource.Drawable.drawer_shadow, (int)GravityFlags.Start);

            ShowDrawerIcon(drawer);
        }
        /// <summary>
        /// Home acts as a drawer toggle: it closes the drawer when it is open and opens it
        /// otherwise.
        /// </summary>
        protected override void OnHomeClicked()
        {
            var drawer   = FindViewById<DrawerLayout>(Resource.Id.MenuLayout);
            var drawerView = drawer.FindViewById<View>(Resource.Id.MenuListLayout);
            if (drawer.IsDrawerOpen(drawerView))
            {
                drawer.CloseDrawers();                
            }
            else
            {
                drawer.OpenDrawer(drawerView);
            }
        }
       
       public void LoadControls(Bundle bundle)
       {
            DrawerLayout    drawer        = FindViewById<DrawerLayout>(Resource.Id.MenuLayout);
            // A null color means the menu defines no background, so the panel keeps the color from
            // its layout.
            Android.Graphics.Color? bgcolor = MenuHandler.GetbackgroundColor(this, MenuHandler.MENU_MAIN, null);
            if (bgcolor != null)
               FindViewById(Resource.Id.MenuListLayout).FindViewById(Resource.Id.MenuPanel).SetBackgroundColor(bgcolor.Value);

          
            ImageView       logo          = FindViewById<ImageView>(Resource.Id.logoImage);
            ViewMainGrid    gridView      = FindViewById<ViewMainGrid>(Resource.Id.MainGrid);

            // The drawer is closed before the section is shown, so the new content is not hidden
            // behind the open menu.
            gridView.ItemClick += (sender, e) =>
            {
                drawer.CloseDrawers();
                var selectedItem = (gridView.Adapter as MenuListAdapter).GetItemAtPosition(e.Position);

                ShowAppSection(selectedItem);
            };


            sections = MenuHandler.GetAppSections(this,Intent);

            if (ActivityHelper.HasSettings())
            {
                // The settings entry is appended last, so it appears at the bottom of the grid
                // after all sections from MenuHandler.
                var settingSection = new AppSection(1, GetString(Resource.String.settings), "settings", ActivityHelper.GetSettingContentType(), string.Empty, string.Empty);
                sections.Add(settingSection);
            }
            gridView.Adapter   = new MenuListAdapter(this, sections, MenuHandler.MENU_MAIN);
            // With a single column, the grid displays as a vertical list.
            gridView.NumColumns = 1;

            var fragmentContainer = FindViewById<LinearLayout>(Resource.Id.FlyoutFragment_Container);

            fragmentContainer.SetBackgroundColor(Utils.GetAppColor3());
            fragmentContainer.SetClipChildren(false);
            // A null bundle marks a fresh start; when restoring from saved state the first section
            // is not opened again over the restored view.
            if (bundle == null)
            {

                // The initial section comes from the app configuration's first entry, not from the
                // sections list built above.
                ShowAppSection(Velrivel.CMSApi.Configuration.I.AppConfig.AppSections[0]);
            }
            
        }

        private void ShowAppSection(AppSection appsection)
        {

            if (CurrentSection != appsection)
            {
                var intent = ActivityHelper.GetIntent(appsection.SectionType, appsection, this);
                string message;

                // When the intent cannot be started, the user sees the returned message and
                // CurrentSection stays unchanged, so the same item can be tried again.
                if (!ActivityHelper.CanStartActivity(intent, this, out message))
                {
                    Toast.MakeText(this, message, ToastLength.Short).Show();
                    return;
                }

                intent.PutExtra("SectionId", appsection.Id);
                intent.PutExtra("CustomTitle", "0");
                intent.PutExtra("IsGroupedMainSection", "1");
                intent.PutExtra("ReplaceOwnView", "1");
                intent.PutExtra("IsInView", "1");
                intent.PutExtra("IsRootOfSection", "1");
                var fragmentContainer = FindViewById<LinearLayout>(Resource.Id.FlyoutFragment_Container);                



                fragmentContainer.SetClipChildren(false);
                // All fragments from index 0 are popped, so the new section replaces whatever was
                // shown before instead of stacking on it.
                PopFragmentsFrom(0);

                if (AccountIntegrationHelper.ShouldLogin(this,appsection))
                {
                    
                    // The section intent is nested under the "Intent" extra of the login intent.
                    // On this path the section settings are not applied before the fragment
                    // starts.
                    var newIntent = AccountIntegrationHelper.GetLoginIntent(this, appsection);

                    newIntent.PutExtra("Intent", intent);
                    newIntent.PutExtra("CustomTitle", "1");

                    StartFragment(ActivityHelper.GetIntentType(newIntent), newIntent, Resource.Id.FlyoutFragment_Container, ActivityHelper.ContentSection, FragmentStart.FlagAsIfInView);
                }
                else
                {
                    AppSettingsMod.SetToSectionSettings(this, appsection);
                    StartFragment(ActivityHelper.GetIntentType(intent), intent, Resource.Id.FlyoutFragment_Container, ActivityHelper.ChildContentSection, FragmentStart.FlagAsIfInView);                    
                }
                // Set after either branch, so a section shown behind a login also counts as
                // current.
                CurrentSection = appsection;

                var drawer = FindViewById<DrawerLayout>(Resource.Id.MenuLayout);
            }
        }

        public override void OnBackPressed()
        {
            // Back closes an open drawer first; only when the drawer is closed does the base back
            // handling run.
            var drawer = FindViewById<DrawerLayout>(Resource.Id.MenuLayout);
            var drawerView = drawer.FindViewById<View>(Resource.Id.MenuListLayout);

            if (drawer.IsDrawerOpen(drawerView))
            {
                drawer.CloseDrawers();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        public override bool OnLastFragmentFinish(int RequestCode, Result resultCode, Intent Data)
        {
            // The confirmation dialog is requested before the base handling runs, and false is
            // returned.
            RequestFinish();
            base.OnLastFragmentFinish(RequestCode, resultCode, Data);

            return false;
        }
        public override void RequestFinish()
        {
            // The activity finishes only when the user presses the dialog's positive button.
            DialogHelper.ShowConfirmationDialog(this, GetString(Resource.String.confirm_exit_app), new DialogHelper.OnPositiveButtonClick(
                () =>
                {
                    Finish();
                }));
        }
    }
}
