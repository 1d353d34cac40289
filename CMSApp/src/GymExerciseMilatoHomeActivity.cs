/*
 * Reuses the G_ExerciseHome layout for MilaTo sections and relabels its buttons with fixed
 * captions. The exercise group and workout list screens it opens read the section type from the
 * forwarded id and then use the MilaTo collections of GymHelper.I. The title label follows the
 * same rule as the regular home screen: a matching string resource when one exists, otherwise the
 * section name.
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
	/// <summary>
	/// Home screen for the MilaTo section; stopwatch hidden, exercise and workout buttons pass
	/// SectionId on.
	/// </summary>
	[Activity (Label = "GymExerciseMilatoHomeActivity")]			
	public class GymExerciseMilatoHomeActivity : BaseVelrivelActivity
	{
		private AppSection AppSection { get; set; }
		public GymExerciseMilatoHomeActivity ()
		{
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetView(Resource.Layout.G_ExerciseHome);
			AppSection = Configuration.I.GetAppSection (Intent.GetStringExtra ("SectionId"));

			Button btn = FindViewById<Button>(Resource.Id.buttonStopwatch);
			// Hidden, yet still styled and given a handler, so only its visibility differs from
			// the regular home screen.
			btn.Visibility = ViewStates.Gone;
			ButtonStyles.SetStyle_DefaultButton (btn);
			btn.Click += delegate {
				Intent i = new Intent (Base, typeof(GymStopwatchActivity));
				i.PutExtra("CustomTitle","1");
				StartActivity (i);
			};

			//exercises
			btn = FindViewById<Button>(Resource.Id.buttonExercises);
			// Captions are fixed literals rather than resource strings, so they do not follow the
			// device language.
			btn.Text = "MilaTo Oefeningen";
			ButtonStyles.SetStyle_DefaultButton (btn);
			btn.Click += delegate {
				Intent i = new Intent (Base, typeof(GymExerciseGroupActivity));
				i.PutExtra("CustomTitle","1");
				i.PutExtra ("SectionId", AppSection.Id);
				StartActivity (i);
			};

			//workouts
			btn = FindViewById<Button>(Resource.Id.buttonProgramms);
			btn.Text = "MilaTo Workouts";
			ButtonStyles.SetStyle_DefaultButton (btn);
			btn.Click += delegate {
				Intent i = new Intent (Base, typeof(GymExerciseWorkoutListActivity));
				i.PutExtra("CustomTitle","1");
				i.PutExtra ("SectionId", AppSection.Id);
				StartActivity (i);
			};

			TitleBar.ShowActionButtons_TelMailWeb_IfNeeded ();

			TextView lblTitle = this.FindViewById<TextView> (Resource.Id.lblTitle);
			// A titleId of 0 means no resource matched the section name, so the name itself is
			// shown.
			int titleId = ResourceHelper.GetResStringId (Base, this.Section.Name);
			if (titleId != 0) {
				lblTitle.SetText (ResourceHelper.GetString (Base, titleId), TextView.BufferType.Normal);
			} else {
				lblTitle.SetText (this.Section.Name, TextView.BufferType.Normal);
			}
		}
	}
}
