/*
 * Shows an Android date picker that starts on the lesson browse date and passes the chosen date to
 * a callback given at creation; a separate static routine requests gym lesson schedules from the
 * WCF service. NewInstance stores the callback, OnCreateDialog builds the dialog with this
 * fragment as its listener, and OnDateSet turns the picked values into a DateTime and calls the
 * callback. LoadDataGymLesson subscribes a completion handler and then starts the asynchronous
 * request. That handler replaces Configuration.I.LessonSchedules with copies of the returned
 * schedules and appends a line break to each returned schedule's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Velrivel.Core;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.GymObjects;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;
using MobileCMSServiceReference;
using Newtonsoft.Json;
using Category = MobileCMS_DTO.GenericObjects.Category;
using Exception = System.Exception;
using System.Diagnostics;
using CMSApp;
using System.ComponentModel;
using Android.Content.PM;

namespace CMSApp
{
	public class DatePickerFragment : DialogFragment, DatePickerDialog.IOnDateSetListener
	{
		string[] categoryArray;
		string selectedItem;
		private Category selectedCategoryAgenda;
		// TAG can be any string of your choice.
		public static readonly string TAG = "X:" + typeof(DatePickerFragment).Name.ToUpper();

		// Initialize this value to prevent NullReferenceExceptions.
		Action<DateTime> _dateSelectedHandler = delegate { };

		public DatePickerFragment()
		{
			
		}

		public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected)
		{
			DatePickerFragment fragment = new DatePickerFragment();
			fragment._dateSelectedHandler = onDateSelected;
			return fragment;
		}


		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			DateTime currently = Configuration.I.LessonModel.BrowseDate;
			// Android months are zero-based, so a browse date in March (3) opens the picker on
			// month index 2.
			DatePickerDialog dialog = new DatePickerDialog(Activity, this, currently.Year, currently.Month - 1, currently.Day);

			return dialog;
		}

		public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
		{
			// Note: monthOfYear is a value between 0 and 11, not 1 and 12!
			DateTime selectedDate = new DateTime(year, monthOfYear + 1, dayOfMonth);
			
			

			Log.Debug(TAG, selectedDate.ToLongDateString());
            // Runs the callback from NewInstance, or the empty default delegate if the fragment
            // was built with the parameterless constructor.
            _dateSelectedHandler(selectedDate);

		}

		public List<GymTraining> itemsTraining { get; set; }

		public List<Branch> itemsBranch { get; set; }

		public List<Category> itemsCategory { get; set; }

		public List<string> itemsDagen { get; set; }

		public List<Category> itemsCategoryEvents { get; set; }

		public List<Category> itemsCategoryEventsName { get; set; }

		public List<CellObject> listCells { get; set; }

		public List<Category> itemsCategoryJobs { get; set; }

		public List<Category> itemsFunctionsJobs { get; set; }

		public List<Category> itemsRegionsJobs { get; set; }

		public List<GetLessonSchedulesResult.Schedule> itemsSchedules { get; set; }

		public static void LoadDataGymLesson()
		{
			var itemsSchedules = new List<GetLessonSchedulesResult.Schedule>();

			var appConfig = Configuration.I.AppConfig;
			var svc = Helper.GetWcfService();
			// Below the required API level, nothing is requested and the stored schedules stay as
			// they are.
			if (appConfig.ApiLevel >= Configuration.I.ApiLevelGymSchedules)
			{
				// Subscribed before GetLessonSchedulesAsync at the end so the completion is not
				// missed.
				svc.GetLessonSchedulesCompleted += (sender, e) =>
				{
					// A failed call leaves Configuration.I.LessonSchedules unchanged.
					if (e.Error != null) return;

					if (e.Result.Items == null || e.Result.Items.Length < 1)
					{
						return;
					}

                    // The stored list is replaced, not merged, each time a non-empty result
                    // arrives.
                    Configuration.I.LessonSchedules = new List<GetLessonSchedulesResult.Schedule>();
                    foreach (GetLessonSchedulesResult.Schedule schedule in e.Result.Items)
                    {
                        var lessonSchedule = new GetLessonSchedulesResult.Schedule();
                        lessonSchedule.Active = schedule.Active;
                        lessonSchedule.Id = schedule.Id;
                        lessonSchedule.Name = schedule.Name;
                        lessonSchedule.Periods = schedule.Periods;
                        Configuration.I.LessonSchedules.Add(lessonSchedule);
                    }

					itemsSchedules = new List<GetLessonSchedulesResult.Schedule>();
					itemsSchedules.AddRange(e.Result.Items);

					foreach (var schedule in itemsSchedules)
					{
						string day_of_week_and_time = string.Empty;
						List<DateTime> DateList = new List<DateTime>();
						// Schedules without periods skip the date search but still get the line
						// break appended.
						if (schedule.Periods.Length > 0)
						{
							foreach (var period in schedule.Periods)
							{
								DateList.Add(period.Start.GetValueOrDefault());
								DateList.Add(period.End.GetValueOrDefault());
							}
							DateTime inputDate = DateTime.Now;
							// DateList holds each period's start and end in period order. If the
							// current time is past the last entry, that entry is used; if it is
							// before the first entry, the first entry is used. Otherwise the first
							// entry at or after now is taken, so entries for days 1, 31, 60 and 90
							// with now on day 45 give day 60.
							DateTime closestDate = inputDate >= DateList.Last() ? DateList.Last() : inputDate <= DateList.First() ? DateList.First() : DateList.First(d => d >= inputDate);

							var periods = schedule.Periods.ToList();
							var p = periods.Find(x => x.Start.GetValueOrDefault().Date== closestDate.Date || x.End.GetValueOrDefault().Date == closestDate.Date);
						}
						schedule.Name = schedule.Name + "\n" + day_of_week_and_time;			
					}

				};
				var request = new GetLessonSchedulesRequest
				{
					AppId = appConfig.AppId
				};


				// Branch id 0 is sent when no branch is selected.
				var branchId = Configuration.I.SelectedBranch != null ? Configuration.I.SelectedBranch.ContribId : 0;

				request.BranchId = branchId;
				// With this setting on, the app id comes from the branch data settings and the
				// branch id is forced to 0.
				if (Configuration.I.GetValue_Bool("InAppSportfondsen"))
				{
					var appId = Configuration.I.GetBranchDataSettingsVal("appid");
					request.AppId = Convert.ToInt32(appId);
					request.BranchId = 0;
				}

				// Built after the overrides above, so it hashes the values actually sent; AppId 12
				// and BranchId 0 hash the string "120".
				request.Hash = Helper.PasswordHash(request.AppId + request.BranchId.ToString());

				svc.GetLessonSchedulesAsync(request);
			}
		}
	}
}
