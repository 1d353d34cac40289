/*
 * Shows one person's results for one lesson group. OnCreate sets the layout, shows a loading text
 * and starts LoadData, which sends an asynchronous WCF request built from the intent extras and a
 * hash over them. The completion handler stops on an error or on an empty result. Otherwise it
 * fills the header on the UI thread, turns the lesson group into Level entries through GetLevels,
 * and adds one result row and one description row per entry. Each result row shows two Smileys
 * images picked by its scores, and row backgrounds alternate between two configured colours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Velrivel.Common;
using CMSApp;

namespace CMSApp {

	[Activity(Label = "GymSyxLessonActivity")]
	public class GymSyxLessonActivity : BaseVelrivelActivity {
		
		public GymSyxLessonActivity() : base() {
			
		}

		public override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// The layout must be set first, because ShowLoadingText and the completion handler
			// both look up views inside it.
			this.SetView (Resource.Layout.GymSyxLessonActivity, InitArguments.CustomTitlebar);
			Utils.ShowLoadingText(BaseAsActivity, Resource.Id.loadingText);
			LoadData ();
		}

		/// <summary>
		/// Holds one norm of the lesson group; its two int scores are used directly as indexes into
		/// Smileys.
		/// </summary>
		class Level {
			public string LessonCodeName = string.Empty;
			public string LessonTitle = string.Empty;
			public string LessonDescription = string.Empty;
			public int OldLevel;
			public int CurrentLevel;
		}

		/// <summary>
		/// Indexed by a score value: a score of 0 selects the first drawable and 3 the last; this
		/// array has four entries.
		/// </summary>
		static int[] Smileys = new int[] {
			Resource.Drawable.face_281,
			Resource.Drawable.face_480,
			Resource.Drawable.face_78,
			Resource.Drawable.face_01,
		};

		/// <summary>
		/// Pairs the i-th norm with the i-th entry of LastScore.Result and AggregateScore.Result,
		/// so three norms give three Level entries. A null lesson, Amount or Norms gives an empty
		/// list, and a missing score object leaves that score at 0.
		/// </summary>
		List<Level> GetLevels(MobileCMSServiceReference.LessonGroup lesson) {
			var result = new List<Level>();
			if(lesson != null) {
				if(lesson.Amount != null) {
					// The Norms null check sits in the loop condition, so a null Norms ends the
					// loop before any indexing.
					for(int i = 0; lesson.Norms != null && i < lesson.Norms.Count(); i++) {
						var level = new Level();						
						if(lesson.Norms != null) {
							level.LessonCodeName = lesson.Norms[i].Shortname;
							level.LessonTitle = lesson.Norms[i].Description;
							level.LessonDescription = lesson.Norms[i].Comment;
						}
						if(lesson.LastScore != null) {
							level.CurrentLevel = lesson.LastScore.Result[i];
						}
						if(lesson.AggregateScore != null) {
							level.OldLevel = lesson.AggregateScore.Result[i];
						}
						result.Add(level);
					}
				}
			}
			return result;
		}

		private void LoadData() {

			var personId = Intent.GetStringExtra("PersonID");
			var lessonId = Intent.GetStringExtra("LessonID");

			var client = Velrivel.CMSApi.Helper.GetWcfService ();
			var request = new MobileCMSServiceReference.LLVSGetPersonLessengroupDetailRequest();			
			Velrivel.CMSApi.Helper.ApplyWcfAppIDAndBranchID(request);
			request.LessonGroupId = lessonId;
			request.PersonId = personId;
			// The hash covers the lesson ID, person ID, app ID and branch ID, concatenated in that
			// order.
			request.Hash = Velrivel.CMSApi.Helper.PasswordHash (lessonId + personId + Velrivel.CMSApi.Configuration.I.AppConfig.AppId + Utils.GetBranchIdString ());
			// The handler is attached before the asynchronous call at the end, so the completion
			// event has a subscriber when it is raised.
			client.LLVSGetPersonLessengroupDetailCompleted += (sender, args) => 
			{
				// Each failure path writes ErrorMsg to the loading label, shows it as a toast and
				// returns without building any rows.
				var ErrorMsg = Utils.CheckError (Base, args);
				if (ErrorMsg != null) {
					RunOnUiThread (() => {
						Utils.ChangeLoadingText (BaseAsActivity, ErrorMsg);
						Toast.MakeText (Base, ErrorMsg, ToastLength.Long).Show ();
					});
					return;
				}
				if(args.Result == null) {
					RunOnUiThread (() => {
						Utils.ChangeLoadingText (BaseAsActivity, ErrorMsg);
						Toast.MakeText (Base, ErrorMsg, ToastLength.Long).Show ();;
					});
					return;
				}
				if(args.Result.Les == null) {
					RunOnUiThread (() => {
						Utils.ChangeLoadingText (BaseAsActivity, ErrorMsg);					
						Toast.MakeText (Base, ErrorMsg, ToastLength.Long).Show ();
					});
					return;
				}

				var LevelsPanel = this.FindViewById<ViewGroup> (Resource.Id.lessonLevelsPanel);
				var DetailsPanel = this.FindViewById<ViewGroup> (Resource.Id.lessonDetailPanel);

				RunOnUiThread (() => {
					Utils.HideLoadingText(BaseAsActivity);
					var result = args.Result.Les;
					this.FindViewById<TextView> (Resource.Id.lessonName).Text = result.Shortname;
					if(result.Employees != null && result.Employees.Count() > 0) {
						this.FindViewById<TextView> (Resource.Id.trainerName).Text = result.Employees [0].FirstName + " " + result.Employees [0].LastName;
					}
					if(result.LastScore != null) {
						// Weekday name followed by the short date, both formatted in the current
						// culture.
						this.FindViewById<TextView> (Resource.Id.courseDate).Text = result.LastScore.Date.ToString("dddd") + " " + result.LastScore.Date.ToString("d");
					}
					var  levels = GetLevels(result);
					// An empty list only adds a toast; the header fields set above stay filled.
					if(levels.Count == 0) {
						Toast.MakeText (Base, GetString(Resource.String.noGymLesson), ToastLength.Short).Show ();
					}
					for(int i = 0; i < levels.Count; i++) {
						var level = levels [i];
						var levelRow = BaseAsActivity.InflateAndApplyAppconfig (Resource.Layout.GymSyxLessonActivity_ResultRow);
						levelRow.FindViewById<TextView> (Resource.Id.levelLessonID).Text = level.LessonCodeName;
						levelRow.FindViewById<TextView> (Resource.Id.levelLessonTitle).Text = level.LessonTitle;
						levelRow.FindViewById<ImageView> (Resource.Id.levelImageLast).SetImageResource(Smileys[level.CurrentLevel]);
						levelRow.FindViewById<ImageView> (Resource.Id.levelImageOld).SetImageResource(Smileys[level.OldLevel]);
						// Odd indexes use AppColor3 and even ones AppColor4, so rows 0 and 2 get
						// AppColor4 and row 1 gets AppColor3.
						if((i & 1) == 1) {
							levelRow.SetBackgroundColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3")));
						}
						else {
							levelRow.SetBackgroundColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor4")));
						}
						LevelsPanel.AddView(levelRow);

						// The description row for the same level goes into the second panel, so
						// both panels list the levels in the same order.
						var detailRow = BaseAsActivity.InflateAndApplyAppconfig (Resource.Layout.GymSyxLessonActivity_DescriptionRow);
						detailRow.FindViewById<TextView> (Resource.Id.levelName).Text = level.LessonTitle;
						detailRow.FindViewById<TextView> (Resource.Id.levelDetailText).Text = level.LessonDescription;
						DetailsPanel.AddView (detailRow);
					}
				});

			};

			client.LLVSGetPersonLessengroupDetailAsync (request);
		}
	}
}
