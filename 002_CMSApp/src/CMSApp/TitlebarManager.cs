using Android.Content;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
    /// <summary>Title-bar buttons that several screens share.</summary>
    public class TitlebarManager
    {
        public static TitlebarManager I { get; } = new TitlebarManager();

        /// <summary>
        /// Button "registrations" on a lesson: opens the overview of the user's bookings
        /// (GymLessonSignupOverviewActivity) for this lesson, its section and booking system.
        /// </summary>
        public int ShowRegistrationsButton(BaseActivityV2 Screen, MobileCMS_DTO.ContentObject Lesson, GymThirdPartyType ThirdPartyType, TitleBar Bar, bool Animate)
        {
            return Bar.ShowActionButton(Screen.GetString(Resource.String.registrations), a =>
            {
                Configuration.I.CurrentContentObject = Lesson;
                var intent = new Intent(Screen.Base, typeof(GymLessonSignupOverviewActivity));
                intent.PutExtra("GymThirdPartyType", (int)ThirdPartyType);
                intent.PutExtra("SectionId", Screen.Intent.GetStringExtra("SectionId"));
                intent.PutExtra("CustomTitle", "1");
                Screen.StartActivity(intent);
            });
        }
    }
}
