/*
 * Shows the privacy notice without a title bar. Tapping the accept button stores
 * "acceptedPrivacyNotice" as true and closes the screen. InitBranch restores the selected branch
 * from its serialized preference or, failing that, opens the branch chooser. For Food apps without
 * combined groups, it also opens the interest-zones screen while the "IsSelectingInterestZones"
 * preference is false.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Velrivel.CMSApi;

using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;
using CMSApp;



namespace CMSApp
{
    [Activity(Label = "StartPrivacyNoticeActivity")]
    public class StartPrivacyNoticeActivity : Activity
    {

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            RequestWindowFeature(WindowFeatures.NoTitle);

            SetContentView(Resource.Layout.layout_standard_privacynotice_view);

            Button btnNoticeAccepted = FindViewById<Button>(Resource.Id.btnNoticeAccepted);

            btnNoticeAccepted.Click += (a, b) =>
            {

                UserDataHelper.Prefs_PutBool("acceptedPrivacyNotice", true);
                Finish();
            };


        }

        #region Branch
        /// <summary>
        /// Branch restoring runs only when the app has branches and no branch is held in
        /// Configuration.
        /// </summary>
        public void InitBranch()
        {
            if (Helper.AppHasBranches(Configuration.I.AppConfig.SubscriptionTypeValue) && Configuration.I.SelectedBranch == null)
            {

                var branchSerialized = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("branchSerialized", "");

                if (!string.IsNullOrEmpty(branchSerialized))
                {
                    Configuration.I.SelectedBranch = ObjectSerializer.DeserializeObject<Branch>(branchSerialized);
                }
                else
                {
                    Configuration.I.SelectedBranch = null;
                }


                // Neither a stored nor a restored branch exists, so the user must choose one. The
                // chooser is started with request code 1.
                if (Configuration.I.SelectedBranch == null)
                {
                    var intent = new Intent(BaseContext, typeof(BranchChooseActivity));
                    intent.PutExtra("CustomTitle", "1");

                    StartActivityForResult(ActivityHelper.ConvertToActivityIntent(BaseContext, intent), 1);
                }

            }

            if (Configuration.I.AppConfig.AppType == AppType.Food && Configuration.I.GetValue_Bool("AppUseCombinedGroups") == false)
            {
                var isSelectingInterestZones = Velrivel.CMSApi.UserDataHelper.Prefs_GetBool("IsSelectingInterestZones", false);

                if (isSelectingInterestZones == false)
                {
                    var intent = new Intent(BaseContext, typeof(InterestZonesActivity));
                    intent.PutExtra("CustomTitle", "1");
                    // The flag is set before the screen starts, so later calls skip opening it
                    // again while the flag stays true. Request code 2 identifies this result.
                    isSelectingInterestZones = true;
                    Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("IsSelectingInterestZones", isSelectingInterestZones);

                    StartActivityForResult(ActivityHelper.ConvertToActivityIntent(BaseContext, intent), 2);
                }
            }
        }
        #endregion
    }
}
