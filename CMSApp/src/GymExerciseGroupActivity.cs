/*
 * Lists the exercise group names of a section and opens the exercise list for the tapped group.
 * OnCreate fills the adapter once from GymHelper.I, using the MilaTo groups when the section type
 * says so, and OnResume wires the tap handler. The tapped row position is passed on as ListIndex,
 * so the adapter order must match the group collection that the next screen indexes.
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
	[Activity (Label = "GymExerciseGroupActivity")]			
	public class GymExerciseGroupActivity : BaseVelrivelActivity
	{
		private AppSection AppSection;
		public GymExerciseGroupActivity ()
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
			// Removing before adding keeps exactly one subscription and restores the handler that
			// HandleItemClick detached before leaving the screen.
			list.ItemClick -= HandleItemClick;
			list.ItemClick += HandleItemClick;
		}

		public void LoadControls ()
		{
			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);

			var exerciseGroupsArray = GymHelper.I.ExerciseGroups;
			if (AppSection.SectionType == AppSection.TYPE_GYM_MILATO) {
				// MilaTo exercises are loaded before use, so ExerciseMilatoGroups is filled
				// when read below.
				GymHelper.I.LoadMilatoExercises ();
				exerciseGroupsArray = GymHelper.I.ExerciseMilatoGroups;
			}

			var exerciseGroups = new System.Collections.Generic.List<string> ();
			// Names are copied in collection order, so row position n is group n.
			foreach (var grp in exerciseGroupsArray) { exerciseGroups.Add (grp.Naam);	}

			list.Adapter = new GenericListAdapter (BaseAsActivity, exerciseGroups, Resource.Layout.G_ListViewItem);

			list.TextFilterEnabled = true;
			FeedbackHelper.SetListviewSelector (list);
			
		}

		void HandleItemClick (object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);
			// Detaching here keeps a quick second tap from starting the list screen twice.
			// OnResume attaches the handler again on return.
			list.ItemClick -= HandleItemClick;

			//goto detail
			Intent intent = new Intent (Base, typeof(GymExerciseListActivity));
			intent.PutExtra ("SectionId", AppSection.Id);
			intent.PutExtra ("CustomTitle", "1");
			intent.PutExtra ("ListIndex", e.Position);
			StartActivity (intent);

			FeedbackHelper.ClearListviewSelection (list);
		}
	}
}
