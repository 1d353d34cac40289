/*
 * Shows the entries of one workout, chosen by the ListIndex extra, and opens the detail page for a
 * tapped entry with IsExercise false. Like the exercise list, it binds data and subscribes the tap
 * handler in OnResume. Before binding, it sets each workout entry's Check to the Naam of the
 * exercise found by that entry's Nummer, so the list shows the catalogue name. Those entries
 * belong to GymHelper.I, so the change persists for later screens.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content.PM;

using Velrivel.CMSApi;
using Velrivel.Core;
using Velrivel.Core.PCL;
using MobileCMS_DTO.Objects;

namespace CMSApp
{
	[Activity (Label = "GymExerciseWorkoutDetailListActivity")]			
	public class GymExerciseWorkoutDetailListActivity : BaseVelrivelActivity
	{
		private int listIndex;
		private AppSection AppSection;

		public GymExerciseWorkoutDetailListActivity ()
		{
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetView(Resource.Layout.G_ListView);

			listIndex = Intent.GetIntExtra ("ListIndex", 0);
			AppSection = Configuration.I.GetAppSection (Intent.GetStringExtra ("SectionId"));

			//data at resume

			TitleBar.ShowActionButtons_TelMailWeb_IfNeeded ();
		}
		public override void OnResume ()
		{
			base.OnResume ();

			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);
			// Paired with the add in LoadData, so each resume leaves a single subscription.
			list.ItemClick -= HandleItemClick;

			LoadData ();
		}
		void HandleItemClick (object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);
			// Detached so a second tap cannot open the detail twice before this screen pauses.
			list.ItemClick -= HandleItemClick;

			//goto detail
			Intent intent = new Intent (Base, typeof(GymExerciseDetailActivity));
			intent.PutExtra("CustomTitle","1");
			intent.PutExtra ("ListIndex", listIndex);
			intent.PutExtra ("ItemIndex", e.Position);
			// False makes the detail screen resolve the entry through the workout groups and its
			// Nummer instead of reading the exercise groups.
			intent.PutExtra ("IsExercise", false); 
			intent.PutExtra ("SectionId", AppSection.Id); 
			StartActivity (intent);	
			FeedbackHelper.ClearListviewSelection (list);

		}

		public void LoadData ()
		{
			FrameLayout frameHeader = this.FindViewById<FrameLayout> (Resource.Id.frameHeader);
			frameHeader.SetBackgroundDrawable (new ColorDrawable (Helper.GetColorForString (Configuration.I.GetValue ("AppColor3"))));

			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);
			list.TextFilterEnabled = true;
			FeedbackHelper.SetListviewSelector (list);
			list.ItemClick += HandleItemClick;

			if (AppSection.SectionType == AppSection.TYPE_GYM_MILATO) {
				//update names
				foreach (Exercise ex in GymHelper.I.WorkoutMilatoGroups [listIndex].Exercises) {
					// Check is written on the shared entry objects inside GymHelper.I. serverEx is
					// used without a null check, so each entry's Nummer is expected to match a
					// MilaTo exercise.
					Exercise serverEx = GymHelper.I.GetExerciseMilato (ex.Nummer);
					ex.Check = serverEx.Naam;
				};

				//no data
				TextView lblNoData = this.FindViewById<TextView> (Resource.Id.lblNoData);
				lblNoData.Visibility = ViewStates.Gone;

				// The flag pair differs per list type: false marks workouts, and the second flag
				// marks MilaTo.
				var listadapter = new ExerciseListAdapter (BaseAsActivity, GymHelper.I.WorkoutMilatoGroups [listIndex].Exercises, false, true);
				list.Adapter = listadapter;
			} else {
				//update names from server
				foreach (Exercise ex in GymHelper.I.WorkoutGroups [listIndex].Exercises) {
					// Same renaming against the regular catalogue, using GetExercise instead of
					// GetExerciseMilato.
					Exercise serverEx = GymHelper.I.GetExercise (ex.Nummer);
					ex.Check = serverEx.Naam;
				};

				//no data
				TextView lblNoData = this.FindViewById<TextView> (Resource.Id.lblNoData);
				lblNoData.Visibility = ViewStates.Gone;

				var listadapter = new ExerciseListAdapter (BaseAsActivity, GymHelper.I.WorkoutGroups [listIndex].Exercises, false, false);
				list.Adapter = listadapter;
			}
		}

	}
}
