/*
 * Home screen of the gym tips section. Three default-styled buttons open the fitness, nutrition
 * and guidelines screens, each with CustomTitle set to "1". One local variable is rebound to each
 * button in turn, and each lambda builds its own intent, so the handlers share no state.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using Velrivel.Core.Droid;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.CMSApi;

namespace CMSApp
{
    [Activity(Label = "GymTipsHomeActivity")]
    public class GymTipsHomeActivity : BaseVelrivelActivity
    {
        private MobileCMS_DTO.Objects.AppSection AppSection { get; set; }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);


            SetView(Resource.Layout.GymHomeTemplate);

            AppSection = Configuration.I.GetAppSection(Intent.GetStringExtra("SectionId"));

            Button btnSearch = FindViewById<Button>(Resource.Id.btnSearch);
            ButtonStyles.SetStyle_DefaultButton(btnSearch);
            // The layout's btnSearch opens the fitness page.
            btnSearch.Click += (sender, e) =>
            {
                Intent intentFitness = new Intent(base.Base, typeof(GymTipsFitnessActivity));
                intentFitness.PutExtra("CustomTitle", "1");
                StartActivity(intentFitness);
            };


            // Reassigning the variable does not affect the handler already attached to the
            // previous button. btnFilter opens the nutrition page.
            btnSearch = FindViewById<Button>(Resource.Id.btnFilter);
            ButtonStyles.SetStyle_DefaultButton(btnSearch);
            btnSearch.Click += (sender, e) =>
            {
                Intent intentFitness = new Intent(base.Base, typeof(GymTipsNutritionActivity));
                intentFitness.PutExtra("CustomTitle", "1");
                StartActivity(intentFitness);                
            };

            // btnMap opens the guidelines list.
            btnSearch = FindViewById<Button>(Resource.Id.btnMap);
            ButtonStyles.SetStyle_DefaultButton(btnSearch);
            btnSearch.Click += (sender, e) =>
            {
                Intent intentFitness = new Intent(base.Base, typeof(GymTipsGuidelinesActivity));
                intentFitness.PutExtra("CustomTitle", "1");
                StartActivity(intentFitness);
            };

            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();            
        }
    }
}
