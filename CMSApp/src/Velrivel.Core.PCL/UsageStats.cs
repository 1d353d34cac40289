namespace Velrivel.Core.PCL
{
    // The app's usage log: which (sub)sections the user entered, in the device log.
    public class UsageStats
    {
        /// <summary>
        /// Message kinds; the SUBSECTION_ values below go in the optional third argument.
        /// </summary>
        public const string MESSAGE_SUBSECTIONENTER = "SubSectionEnter";
        public const string MESSAGE_USERLOGIN = "UserLogin";
        public const string SUBSECTION_AEROBE = "Aerobe";
        public const string SUBSECTION_BMI = "Bmi";
        public const string SUBSECTION_EXERCISES = "Exercises";
        public const string SUBSECTION_FITNESS = "Fitness";
        public const string SUBSECTION_FOOD = "Food";
        public const string SUBSECTION_HEART = "Heart";
        public const string SUBSECTION_NUTRITION = "Nutrition";
        public const string SUBSECTION_RESERVATIONCHOOSEDATE = "ReservationChooseDate";
        public const string SUBSECTION_RESERVATIONMANAGEMENT = "ReservationManagement";
        public const string SUBSECTION_STOPWATCH = "Stopwatch";
        public const string SUBSECTION_SYXHOME = "SyxHome";
        public const string SUBSECTION_TECHNOGYMHOME = "TechnoGymHome";
        public const string SUBSECTION_WORKOUTS = "Workouts";

        public static UsageStats I { get; } = new UsageStats();

        /// <summary>
        /// The line is message, section id and, when given, the subsection, joined by spaces, e.g.
        /// "SubSectionEnter 12 Bmi"; a null section id leaves an empty gap between two spaces.
        /// </summary>
        public void AddAppLogMessage(string message, string sectionId, string subSection = null) =>
            Android.Util.Log.Info("UsageStats", message + " " + sectionId + (string.IsNullOrEmpty(subSection) ? "" : " " + subSection));
    }
}
