/*
 * Lists the workout names of a section and opens the workout detail list for the tapped one.
 * LoadControls runs once in OnCreate. For MilaTo sections it first loads both the MilaTo exercises
 * and the MilaTo workouts, and the detail screens reached from here look up workout entries
 * through GetExerciseMilato. The tapped position becomes ListIndex, so row order must match the
 * workout collection.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Velrivel.CMSApi;
using Velrivel.Core;
using Velrivel.Core.PCL;
using MobileCMS_DTO.Objects;

namespace CMSApp
{
	[Activity (Label = "GymExerciseWorkoutListActivity")]			
	public class GymExerciseWorkoutListActivity : BaseVelrivelActivity
	{
		private AppSection AppSection;
		public GymExerciseWorkoutListActivity ()
		{
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetView(Resource.Layout.G_ListView);
			AppSection = Configuration.I.GetAppSection (Intent.GetStringExtra ("SectionId"));

			LoadControls ();

			TextView lblNoData = this.FindViewById<TextView> (Resource.Id.lblNoData);
			lblNoData.Visibility = ViewStates.Gone;

			TitleBar.ShowActionButtons_TelMailWeb_IfNeeded ();
		}
		public override void OnResume ()
		{
			base.OnResume ();

			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);
			// Removing then adding keeps one subscription and restores the handler that
			// HandleItemClick detached.
			list.ItemClick -= HandleItemClick;
			list.ItemClick += HandleItemClick;

		}
		public void LoadControls ()
		{
			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);

			var workoutGroupsArray = GymHelper.I.WorkoutGroups;
			if (AppSection.SectionType == AppSection.TYPE_GYM_MILATO) {
				GymHelper.I.LoadMilatoExercises ();
				GymHelper.I.LoadMilatoWorkouts ();
				workoutGroupsArray = GymHelper.I.WorkoutMilatoGroups;
			}

			var workoutGroups = new System.Collections.Generic.List<string> ();
			// Row n shows group n's Naam, which is what makes e.Position a valid ListIndex.
			foreach (var grp in workoutGroupsArray) { workoutGroups.Add (grp.Naam);	}

			list.Adapter = new GenericListAdapter (BaseAsActivity, workoutGroups, Resource.Layout.G_ListViewItem);

			list.TextFilterEnabled = true;
			FeedbackHelper.SetListviewSelector (list);
			
		}

		void HandleItemClick (object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);
			// Detaching blocks a repeated tap from opening the workout twice until OnResume runs
			// again.
			list.ItemClick -= HandleItemClick;

			//goto workout detail
			Intent intent = new Intent (Base, typeof(GymExerciseWorkoutDetailListActivity));
			intent.PutExtra("CustomTitle","1");
			intent.PutExtra ("SectionId", AppSection.Id);
			intent.PutExtra ("ListIndex", e.Position);
			StartActivity (intent);

			FeedbackHelper.ClearListviewSelection (list);
		}

	}
}
