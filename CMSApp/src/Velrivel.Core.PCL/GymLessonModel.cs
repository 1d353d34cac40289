using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MobileCMS_DTO;
using Schedule = MobileCMSServiceReference.GetLessonSchedulesResult.Schedule;

namespace Velrivel.Core.PCL
{
    // Browsing a lesson timetable day by day: the lessons of the browsed day and the name of the
    // schedule that is in force on it.
    public class GymLessonModel
    {
        static readonly CultureInfo Dutch = CultureInfo.CreateSpecificCulture("nl-NL");
        readonly List<Schedule> schedules;

        public GymLessonModel(List<Schedule> schedules)
        {
            this.schedules = schedules ?? new List<Schedule>();
        }

        public DateTime BrowseDate { get; set; } = DateTime.Now;

        // All lessons; Val2 holds the start ("dd-MM-yyyy HH:mm"), Val1 the weekday (1 = Monday).
        public List<ContentObject> Items { get; set; } = new List<ContentObject>();

        public void AddDays(int days) => BrowseDate = BrowseDate.AddDays(days);

        public List<ContentObject> GetItems() => (Items ?? new List<ContentObject>()).FindAll(IsOnBrowseDate);

        bool IsOnBrowseDate(ContentObject item)
        {
            if (DateTime.TryParse(item.Val2, Dutch, DateTimeStyles.None, out DateTime start))
                return start.Date == BrowseDate.Date;
            int weekday = ((int)BrowseDate.DayOfWeek + 6) % 7 + 1;
            return item.Val1 == weekday.ToString(CultureInfo.InvariantCulture);
        }

        // The name of the active schedule with a period that holds the browsed day.
        public string CurrentSchedule =>
            schedules.FirstOrDefault(s => s.Active == true && s.Periods != null && s.Periods.Any(p =>
                p.Start.GetValueOrDefault().Date <= BrowseDate.Date &&
                (p.End == null || p.End.Value.Date >= BrowseDate.Date)))?.Name;
    }
}
