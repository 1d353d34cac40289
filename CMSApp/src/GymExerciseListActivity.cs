/*
 * Shows the exercises of one group, chosen by the ListIndex extra, and opens the detail page for
 * the tapped one. Data binding happens in OnResume rather than OnCreate, so the header colour,
 * adapter and tap handler are rebuilt each time the screen comes to the front. The detail page
 * gets the same ListIndex plus the row as ItemIndex, with IsExercise true, and indexes the same
 * group collection this adapter shows. OnDestroy hands the adapter to ImageObjects so its images
 * are released.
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
	[Activity (Label = "GymExerciseListActivity")]			
	public class GymExerciseListActivity : BaseVelrivelActivity
	{
		private int listIndex;
		private AppSection AppSection;

		public GymExerciseListActivity ()
		{
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetView(Resource.Layout.G_ListView);

			listIndex = Intent.GetIntExtra ("ListIndex", 0);
			AppSection = Configuration.I.GetAppSection (Intent.GetStringExtra ("SectionId"));

			//load data done at resume

			TitleBar.ShowActionButtons_TelMailWeb_IfNeeded ();
		}
		public override void OnResume ()
		{
			base.OnResume ();

			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);
			// Detached here and attached again in LoadData, so repeated resumes leave one
			// subscription.
			list.ItemClick -= HandleItemClick;

			this.LoadData ();
		}
		void HandleItemClick (object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);
			// Detached so a double tap starts only one detail screen; the next OnResume reattaches
			// it.
			list.ItemClick -= HandleItemClick;

			//goto detail
			Intent intent = new Intent (Base, typeof(GymExerciseDetailActivity));
			intent.PutExtra("CustomTitle","1");
			intent.PutExtra ("ListIndex", listIndex);
			intent.PutExtra ("ItemIndex", e.Position);
			intent.PutExtra ("IsExercise", true); 
			intent.PutExtra ("SectionId", AppSection.Id); 
			StartActivity (intent);

			FeedbackHelper.ClearListviewSelection (list);
		}

		public void LoadData ()
		{
			FrameLayout frameHeader = this.FindViewById<FrameLayout> (Resource.Id.frameHeader);
			frameHeader.SetBackgroundDrawable (new ColorDrawable (Helper.GetColorForString (Configuration.I.GetValue ("AppColor3"))));

			//list adapter
			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);
			list.TextFilterEnabled = true;
			FeedbackHelper.SetListviewSelector (list);

			list.ItemClick += HandleItemClick;

			if (AppSection.SectionType == AppSection.TYPE_GYM_MILATO) {
				// Only the MilaTo branch passes true as the last argument. Row order follows
				// ExerciseMilatoGroups, so ItemIndex points at the same exercise in the detail
				// screen.
				var listadapter = new ExerciseListAdapter (BaseAsActivity, GymHelper.I.ExerciseMilatoGroups [listIndex].Exercises, true, true);
				list.Adapter = listadapter;
			} else {
				var listadapter = new ExerciseListAdapter (BaseAsActivity, GymHelper.I.ExerciseGroups [listIndex].Exercises, true, false);
				list.Adapter = listadapter;
			}
	
			TextView lblNoData = this.FindViewById<TextView> (Resource.Id.lblNoData);
			lblNoData.Visibility = ViewStates.Gone;
		}
		public override void OnDestroy ()
		{
			base.OnDestroy ();

			//destroy images
			ListView list = this.FindViewById<ListView> (Resource.Id.ListView01);
			// The as cast yields null for an adapter that is not a BaseAdapter, and that null is
			// still passed on.
			if (list.Adapter != null) { ImageObjects.I.DestroyAllItems (list.Adapter as BaseAdapter); };
		}
	}
}
