/*
 * Workouts hub. Three grey-styled buttons open the stopwatch, the exercise group browser and the
 * saved workout list. The SectionId extra this screen received is passed on to the two exercise
 * screens but not to the stopwatch. The saved-workouts button is hidden when the
 * HideExerciseWorkouts configuration value is "1". Entering the screen logs a workouts subsection
 * visit.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MobileCMS_DTO.Objects;
using System;
using Velrivel.Core;
using Velrivel.Core.PCL;

using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.Core.Droid;

namespace CMSApp
{
    [Activity(Label = "GymExerciseHomeActivity")]
    public class GymWorkouts : BaseVelrivelActivity
    {
        private AppSection AppSection { get; set; }

        public override void OnEnter()
        {
            base.OnEnter();
            UsageStats.I.AddAppLogMessage(UsageStats.MESSAGE_SUBSECTIONENTER, SectionId, UsageStats.SUBSECTION_WORKOUTS);
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);


            SetView(Resource.Layout.GymExerciseHomeTemplate);

            AppSection = Configuration.I.GetAppSection(Intent.GetStringExtra("SectionId"));


            Button btnMyWorkout = FindViewById<Button>(Resource.Id.btnMyWorkout);
            ButtonStyles.SetStyle_GreyedButtonA(btnMyWorkout);
            btnMyWorkout.Click += (sender, e) =>
            {

                // The stopwatch gets only CustomTitle, with no SectionId.
                Intent intentStopWatch = new Intent(base.Base, typeof(GymStopwatchActivity));
                intentStopWatch.PutExtra("CustomTitle", "1");
                StartActivity(intentStopWatch);


            };


            Button btnBrowseExercise = FindViewById<Button>(Resource.Id.btnBrowseExercise);
            ButtonStyles.SetStyle_GreyedButtonA(btnBrowseExercise);
            btnBrowseExercise.Click += (sender, e) =>
            {

                Intent intentExerciseGroup = new Intent(base.Base, typeof(GymExerciseGroupActivity));
                // Forwards the section this hub was opened with, so the group browser works on the
                // same section.
                intentExerciseGroup.PutExtra("SectionId", Intent.GetStringExtra("SectionId"));
                intentExerciseGroup.PutExtra("CustomTitle", "1");
                StartActivity(intentExerciseGroup);

            };

            Button btnSavedWorkouts = FindViewById<Button>(Resource.Id.btnSavedWorkouts);
            ButtonStyles.SetStyle_GreyedButtonA(btnSavedWorkouts);

            String val = Configuration.I.GetValue("HideExerciseWorkouts");
            // Only the exact string "1" hides the button; any other value leaves it visible.
            if (val.Equals("1"))
            {
                btnSavedWorkouts.Visibility = ViewStates.Gone;
            }


            // The click handler is attached even when the button is hidden; Gone only keeps it
            // from being shown or tapped.
            btnSavedWorkouts.Click += (sender, e) =>
            {

                Intent intentSave = new Intent(base.Base, typeof(GymExerciseWorkoutListActivity));
                // The saved list also receives this hub's SectionId.
                intentSave.PutExtra("SectionId", Intent.GetStringExtra("SectionId"));
                intentSave.PutExtra("CustomTitle", "1");
                StartActivity(intentSave);

            };

            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();
        }
    }
}
