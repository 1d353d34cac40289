/*
 * Embeds a separate Forms activity inside this activity's view. On create, a LocalActivityManager
 * starts the activity type that FormsActivityHelper supplies, passing on the incoming intent's
 * extras, and the returned view replaces a placeholder layout. Home clicks, back presses and
 * section-close requests are all handed to FormsActivityHelper. The host's requested orientation
 * is saved when the activity is spawned and put back on destroy.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Velrivel.CMSApi;
using Velrivel.Common;
using Velrivel.Core;
using Velrivel.Core.Droid;

namespace CMSApp
{
    [Activity(Label = "Activity_PCL")]
    public class Activity_FormsBase : BaseVelrivelActivity
    {
        static TitleBar.OnHomeClickedHandler ahc;
        public static Activity_FormsBase CurrentFormsBase { get; set; }


        ScreenOrientation DefaultOrientation;

        public override void OnSpawn(Activity HostActivity)
        {
            // Saved so that OnDestroy can put the host's orientation back.
            DefaultOrientation = HostActivity.RequestedOrientation;
        }
        public override void OnDestroy()
        {
            // The orientation is restored before the base teardown runs.
            BaseAsActivity.RequestedOrientation = DefaultOrientation;
            base.OnDestroy();
        }
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);



            FormsActivityHelper.Init(this.TitleBar);
            SetView(new LinearLayout(BaseAsActivity));

            // The manager is not in single mode, and DispatchCreate gives it the saved bundle
            // before any child activity is started.
            LocalActivityManager LAM = new LocalActivityManager(BaseAsActivity, false);
            LAM.DispatchCreate(bundle);
            Intent intents = new Intent(BaseAsActivity, FormsActivityHelper.FormsAndroidActivityType);

            // All incoming extras are copied first; PCLPage and SectionSerialized are then set
            // again explicitly.
            intents.PutExtras(Intent.Extras);
            intents.PutExtra("PCLPage", Intent.GetStringExtra("PCLPage"));

            intents.PutExtra("SectionSerialized", Intent.GetStringExtra("SectionSerialized"));//Needed for  back to previews section nav
            intents.AddFlags(ActivityFlags.ClearTop);
            var R = FormsActivityHelper.StartFormsActivityInActivityGroup(LAM, intents);


            SetView(R);
            // If the helper returns true, Cancel is set and the title bar's default home action is
            // skipped.
            TitleBar.OnHomeClicked += (Args) =>
            {
                Args.Cancel = FormsActivityHelper.CallOnHomeClicked();
            };
            // A request from the hosted page to close the section finishes this host activity.
            FormsActivityHelper.OnRequestCloseSection(() => { this.Finish(); });
        }
        public override void OnBackPressed()
        {

            if (!FormsActivityHelper.CallGoback())//If no gobackoperation is defined, it will return false, thus goback on the androidActivityStack.
            { base.OnBackPressed(); }




        }

    }
}
