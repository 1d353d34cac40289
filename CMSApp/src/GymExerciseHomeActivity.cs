/*
 * Section start screen with three buttons: stopwatch, exercise groups and workouts. The exercise
 * and workout buttons forward this screen's SectionId extra so the next screens can pick regular
 * or MilaTo data, while the stopwatch gets only the title flag. OnEnter logs a subsection-enter
 * entry for exercises to UsageStats. The title label shows the section name, localized when a
 * string resource matches it.
 */
using System;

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
	[Activity (Label = "GymExerciseHomeActivity")]			
	public class GymExerciseHomeActivity : BaseVelrivelActivity
	{
		private AppSection AppSection { get; set; }
		public GymExerciseHomeActivity ()
		{
		}

		public override void OnEnter ()
		{
			base.OnEnter ();
			UsageStats.I.AddAppLogMessage (UsageStats.MESSAGE_SUBSECTIONENTER, SectionId, UsageStats.SUBSECTION_EXERCISES);
		}


		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetView(Resource.Layout.G_ExerciseHome);
			AppSection = Configuration.I.GetAppSection (Intent.GetStringExtra ("SectionId"));

			Button btn = FindViewById<Button>(Resource.Id.buttonStopwatch);
			ButtonStyles.SetStyle_DefaultButton (btn);
			btn.Click += delegate {
				Intent i = new Intent (Base, typeof(GymStopwatchActivity));
				i.PutExtra("CustomTitle","1");
				StartActivity (i);
			};

			//exercises
			btn = FindViewById<Button>(Resource.Id.buttonExercises);
			ButtonStyles.SetStyle_DefaultButton (btn);
			btn.Click += delegate {
				Intent i = new Intent (Base, typeof(GymExerciseGroupActivity));
				i.PutExtra("SectionId", Intent.GetStringExtra ("SectionId"));
				i.PutExtra("CustomTitle","1");
				StartActivity (i);
			};

			//workouts
			btn = FindViewById<Button>(Resource.Id.buttonProgramms);
			ButtonStyles.SetStyle_DefaultButton (btn);
			
			//verberg deze knop als de configuratie dat zegt
			string hidebutton = Velrivel.CMSApi.Configuration.I.GetValue ("HideExerciseWorkouts");
			// Only the exact string "1" hides the button; any other value leaves it visible. The
			// click handler below is attached either way.
			if (hidebutton.Equals ("1")) {
				btn.Visibility = ViewStates.Gone;			
			}
			btn.Click += delegate {
				Intent i = new Intent (Base, typeof(GymExerciseWorkoutListActivity));
				i.PutExtra("SectionId", Intent.GetStringExtra ("SectionId"));
				i.PutExtra("CustomTitle","1");
				StartActivity (i);
			};

			TitleBar.ShowActionButtons_TelMailWeb_IfNeeded ();

			TextView lblTitle = this.FindViewById<TextView> (Resource.Id.lblTitle);
			// A result of 0 is taken as no matching string resource, so the raw section name is
			// shown instead, exactly as configured.
			int titleId = ResourceHelper.GetResStringId (Base, this.Section.Name);
			if (titleId != 0) {
				lblTitle.SetText (ResourceHelper.GetString (Base, titleId), TextView.BufferType.Normal);
			} else {
				lblTitle.SetText (this.Section.Name, TextView.BufferType.Normal);
			}
		}
	}
}
