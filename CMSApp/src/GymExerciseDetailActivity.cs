/*
 * Shows one exercise as an HTML page in a WebView. OnCreate reads the list and item positions and
 * the section id from the Intent. It then takes the exercise from GymHelper.I: from an exercise
 * group when IsExercise is true, or by resolving a workout entry's Nummer when it is false, with
 * MilaTo sections reading the MilaTo collections. LoadControls fills the exercisedetail1.html
 * template and loads it with the app assets as base URL, so it must run after exercise and
 * AppSection are set.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MobileCMS_DTO.Objects;

using Velrivel.CMSApi;
using Velrivel.Core;
using Velrivel.Core.PCL;

using Android.Webkit;
using Android.Content.PM;

namespace CMSApp
{
	[Activity (Label = "GymExerciseDetailActivity")]			
	public class GymExerciseDetailActivity : BaseVelrivelActivity
	{
		private Exercise exercise;
		private AppSection AppSection;

		public GymExerciseDetailActivity ()
		{
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetView (Resource.Layout.G_DetailPageHTML);

			// Missing extras fall back to position 0 and to the exercise lists. Both positions
			// must be valid in the chosen group, or the indexer throws.
			int listIndex = Intent.GetIntExtra ("ListIndex", 0);
			int itemIndex = Intent.GetIntExtra ("ItemIndex", 0);
			bool isExercise = Intent.GetBooleanExtra ("IsExercise", true);
			AppSection = Configuration.I.GetAppSection (Intent.GetStringExtra ("SectionId"));

			if (isExercise) {
				if (AppSection.SectionType == AppSection.TYPE_GYM_MILATO) {
					exercise = GymHelper.I.ExerciseMilatoGroups [listIndex].Exercises [itemIndex];
				} else {
					exercise = GymHelper.I.ExerciseGroups [listIndex].Exercises [itemIndex];
				}
			} else {
				if (AppSection.SectionType == AppSection.TYPE_GYM_MILATO) {
					exercise = GymHelper.I.GetExerciseMilato(GymHelper.I.WorkoutMilatoGroups [listIndex].Exercises [itemIndex].Nummer);
					// Check is set on the exercise GymHelper.I.GetExerciseMilato returned, so it
					// carries the workout entry's Naam.
					exercise.Check = GymHelper.I.WorkoutMilatoGroups [listIndex].Exercises [itemIndex].Naam;
				} else {
					// The workout entry's Nummer selects the full exercise record, whose Id, Naam
					// and Beschrijving the page then shows.
					exercise = GymHelper.I.GetExercise(GymHelper.I.WorkoutGroups [listIndex].Exercises [itemIndex].Nummer);
					exercise.Check = GymHelper.I.WorkoutGroups [listIndex].Exercises [itemIndex].Naam;
				}
			}

			LoadControls ();
			TitleBar.ShowActionButtons_TelMailWeb_IfNeeded ();
		}
		public void LoadControls ()
		{
			WebView webview = FindViewById<WebView>	(Resource.Id.webView1);
			webview.Settings.JavaScriptEnabled = true;
			webview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

			string template = ResourceHelper.ReadTemplateFile (Base,"exercisedetail1.html");
			string css = "http://styles.example/getcss.aspx?appid=" + Configuration.I.AppConfig.AppId.ToString ();
			string imageUrl = string.Empty;
			if (AppSection.SectionType == AppSection.TYPE_GYM_MILATO) {
				// The path is relative to the asset base URL given to LoadDataWithBaseURL, so
				// exercise Id 12 loads img/exercises_milato/12.jpg from the app assets.
				imageUrl = "img/exercises_milato/" + exercise.Id + ".jpg";
			} else {
				imageUrl = "img/exercises/" + exercise.Id + ".jpg";			
			}
			
			// Template slots are {0} stylesheet, {1} AppColor1, {2} AppColor5, {3} name, {5} image
			// path and {6} description. {4} and {7} receive empty strings.
			string html = String.Format (template, css, 
				Helper.HexConverter (Configuration.I.GetValue ("AppColor1")), 
				Helper.HexConverter (Configuration.I.GetValue ("AppColor5")), 
				EscapeBraces (exercise.Naam), string.Empty, imageUrl, EscapeBraces (exercise.Beschrijving), string.Empty);

			// A second pass fills any {0} and {1} still left after the first, such as ones the
			// template wrote doubled as {{0}}, again with the stylesheet and AppColor1.
			html = String.Format (html, css, Helper.HexConverter (Configuration.I.GetValue ("AppColor1")));

			//brackets will crash string formatter (lists)
			html = html.Replace ("[", "{");  
			// This runs after both Format calls, so the template can write [ and ] where the page
			// needs braces. Any square bracket in the exercise text also becomes a brace.
			html = html.Replace ("]", "}");  

			webview.LoadDataWithBaseURL ("file:///android_asset/",html, "text/html", "UTF-8", null);

		}

		private static string EscapeBraces (string value)
		{
			// Doubling braces makes String.Format emit them literally, so a name like a{b} comes
			// out of the first pass as a{b} instead of being read as a format item. Null passes
			// through, and Format prints it as empty.
			return value == null ? null : value.Replace ("{", "{{").Replace ("}", "}}");
		}
	}
}
