/*
 * The gym and fitness screens are driven end to end: each test starts a local server with App.Home
 * (some first editing its seed data), opens a section as its menu tile would, types and taps by
 * view id or visible text, and waits for that text on screen or in a web view. Assertions check
 * what is shown, what the app stored in its preferences, or what the server holds in its Bookings
 * data. The helpers add a section to the loaded configuration, open the lesson sign-up screen
 * directly, and read the server's bookings for client 5001.
 */
using System.Linq;
using MobileCMS_DTO;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.CMSApi;
using Xunit;

namespace CMSApp.Tests
{
    // Gym and fitness jobs (F1-F13), opened as a menu tile opens them.
    public class GymTests
    {
        [Fact]
        public void HeartRateTestGivesTheMaximumAndTheZones()
        {
            using var server = App.Home();
            App.OpenNew(ContentType.GymTest, "Fitnesstests");
            App.WaitFor("gym_home_button2");
            App.Tap("gym_home_button2");
            App.WaitFor("gymsyx_leeftijdinput");
            App.Type("gymsyx_leeftijdinput", "40");
            App.Tap("gymsyx_moreinformation");
            // Waiting for the last result row means the whole result table is filled before the
            // values are checked.
            var screen = App.WaitFor("gymsyx_result_row8content");
            Assert.Contains("182", screen);   // 214 - 0.8 * 40
            // The quotes match a view's whole text, so 100 cannot be found inside a longer number;
            // 0.55 * 182 = 100.1, which shows as 100.
            Assert.Contains("\"100\"", screen); // 55 % of 182
        }

        [Fact]
        public void ExercisesGoFromGroupToExerciseAndWorkoutsListTheirExercises()
        {
            using var server = App.Home();
            App.OpenNew(ContentType.GymExercise, "Oefeningen");
            App.WaitFor("buttonExercises");
            App.Tap("buttonExercises");
            App.WaitFor("Benen");
            App.Row(1);
            App.WaitFor("Lunge");
            App.Row(1);
            App.WaitForWebView("90 graden");
            // The three Back presses leave the exercise page, the exercise list and the group
            // list, which returns to the screen that has buttonProgramms.
            AndroidHost.Device.Back();
            AndroidHost.Device.Back();
            AndroidHost.Device.Back();
            App.Tap("buttonProgramms");
            App.WaitFor("Basis");
            App.Row(0);
            var screen = App.WaitFor("3 x 45 seconden");
            Assert.Contains("Plank", screen);
        }

        [Fact]
        public void TipsGuidelinesOpenTheChosenTip()
        {
            using var server = App.Home();
            App.OpenNew(ContentType.GymTips, "Tips");
            App.WaitFor("Richtlijnen");
            App.Tap("btnMap");
            App.WaitFor("Tussendoortjes");
            App.Row(0);
            App.WaitFor("WebView1");
            App.WaitForWebView("fruit, noten of yoghurt");
        }

        /// <summary>
        /// Runs on the device thread because it changes the configuration the app is using; a
        /// screen that looks up a section by id (109 below) can then find it.
        /// </summary>
        static void AddSection(ContentType type, string name, string id) => AndroidHost.Device.Run(() =>
            Configuration.I.AppConfig.AppSections.Add(new MobileCMS_DTO.Objects.AppSection { Id = id, Name = name, SectionType = type }));

        [Fact]
        public void SwimFamilyShowsAChildAndItsLessonGroup()
        {
            using var server = App.Home();
            App.OpenSwimChild();
            App.Tap("Diploma B, dinsdag 17:00");
            App.WaitFor("lessonName");
        }

        [Fact]
        public void Synrgy360ShowsItsSectionsAsAMenu()
        {
            using var server = App.Home();
            App.OpenNew(ContentType.Synrgy360, "Synrgy360");
            App.WaitFor("Trainingen");
            App.Tap("Trainingen");
            App.WaitFor("Kracht en core");
        }

        [Fact]
        public void NhnAppointmentsAreListedAfterTheLogin()
        {
            using var server = App.Home(d => d["Accounts"][1]["Appointments"] = System.Text.Json.Nodes.JsonNode.Parse(
                "[{\"ActivityPublicName\":\"Krachttraining\",\"Planned\":\"2027-01-06T09:00:00\"}]"));
            App.OpenNew(ContentType.GymAfsprakenNHNZiekenhuis, "Afspraken");
            App.WaitFor("edittext_email");
            App.Type("edittext_email", "lid");
            App.Type("edittext_password", "17-05-1990");
            App.Tap("login_btn");
            App.WaitFor("Intake");
            // A Boss2 login on a new install stores only the numeric client id.
            App.StartAtHome(server);
            App.Setting("Boss2Lesson", "1");
            App.OpenNew(ContentType.GymAfsprakenNHNZiekenhuis, "Afspraken");
            App.WaitFor("edittext_email");
            App.Type("edittext_email", "10234");
            App.Type("edittext_password", "17-05-1990");
            App.Tap("login_btn");
            App.WaitFor("Krachttraining");
        }

        [Fact]
        public void TechnoGymSignInOpensTheOAuthPageOnly()
        {
            // The mywellness sign-in is an OAuth2 page: the stand-in shows it and grants nothing.
            using var server = App.Home();
            App.OpenNew(ContentType.TechnoGym, "TechnoGym");
            App.WaitFor("LoginButton");
            App.Tap("LoginButton");
            App.WaitForWebView("mywellness.com/oauth");
            // An empty technogym_userid shows that opening the OAuth page stored no user.
            Assert.Equal("", UserDataHelper.Prefs_GetString("technogym_userid", ""));
        }

        [Fact]
        public void LifeFitnessSignInOpensTheOAuthPageOnly()
        {
            using var server = App.Home();
            App.OpenNew(ContentType.GymLifeFitness, "Life Fitness");
            App.WaitFor("btnLogin");
            App.Tap("btnLogin");
            App.WaitForWebView("lfconnect.example/oauth/authorize");
            Assert.Equal("", UserDataHelper.Prefs_GetString("LFconnect_AccessToken", ""));
        }

        [Fact]
        public void GamesLoadTheirGame()
        {
            using var server = App.Home();
            App.OpenNew(ContentType.GameMemory_Memory, "Memory");
            App.WaitForWebView("games/Memory/");
            AndroidHost.Device.Back();
            App.OpenNew(ContentType.GameMemory_Puzzle, "Puzzel", id: "901");
            App.WaitForWebView("games/Puzzle/");
        }

        /// <summary>Opens the lesson sign-up of the spinning class (content 1401) as its "book" button does.</summary>
        static void OpenLessonSignup(GymThirdPartyType type) => AndroidHost.Device.Run(() =>
        {
            // Sets the current content as the lesson's detail page would leave it: content 1401
            // with one ClubPlanner contrib connection (41).
            Configuration.I.CurrentContentObject = new ContentObject { ContentId = 1401, Title = "Spinning", Val1 = "1",
                ContribConnections = new System.Collections.Generic.List<MobileCMS_DTO.Objects.ContribConnection> {
                    new MobileCMS_DTO.Objects.ContribConnection { ContentType = ContentType.Lesson_ClubPlanner, ContribId = 41 } } };
            var i = new Android.Content.Intent(AndroidHost.Device.Top, typeof(GymLessonSignupActivity));
            i.PutExtra("SectionId", "109");
            // The third-party type is passed as an int, so the screen receives the enum's numeric
            // value.
            i.PutExtra("GymThirdPartyType", (int)type);
            i.PutExtra("CustomTitle", "1");
            // The intent is passed through ActivityHelper.ConvertToActivityIntent before the
            // device starts it.
            AndroidHost.Device.Top.StartActivity(ActivityHelper.ConvertToActivityIntent(AndroidHost.Device.Top, i));
        });

        /// <summary>
        /// Reads the server's data on each call, so App.Until can poll it while the app posts or
        /// removes a booking.
        /// </summary>
        static System.Collections.Generic.List<System.Text.Json.Nodes.JsonNode> Bookings(Server server) =>
            server.Data["Bookings"].AsArray().Where(b => (int)b["ClientId"] == 5001).ToList();

        [Fact]
        public void ALessonIsBookedAndCancelledOnTheServer()
        {
            // Lesson filter (FilterList section) -> lesson list -> the lesson's detail -> its book button.
            using var server = App.Home(d => d["Accounts"][0]["Password"] = "01-01-1980");
            App.Setting("BossLesson", "1");
            App.Setting("BossBasic", "1");
            App.OpenNew(ContentType.FilterList, "Lesrooster", id: "109", template: "lesson1", detailTemplate: "detail1");
            App.WaitFor("Categorie | Alle");
            App.Tap("btnSearch");
            App.WaitFor("Spinning | Maandag");
            App.Row(0);
            BookButton();
            App.WaitFor("edittext_email");
            App.Type("edittext_email", "demo");
            App.Type("edittext_password", "01-01-1980");
            App.Tap("login_btn");
            App.WaitFor("04 January 2027");
            App.Row(0);
            // The booking reaches the server after the tap returns, so the test polls until it is
            // there, then expects exactly one booking, for lesson 501.
            App.Until(() => Bookings(server).Count > 0);
            Assert.Equal(501, (int)Bookings(server).Single()["LessonId"]);
            BookButton();
            App.WaitFor("04 January 2027");
            App.Row(0);
            // Tapping the booked lesson again asks a question; confirming it cancels the booking,
            // and the polling waits for the server to drop it.
            App.Confirm();
            App.Until(() => Bookings(server).Count == 0);
            Assert.Empty(Bookings(server));
            // Browsing by day without the filter screen, on a server with no schedules: the lesson of today still shows.
            using var noSchedules = App.Home(d =>
            {
                d["Schedules"].AsArray().Clear();
                d["Content"].AsArray().Single(c => (int)c["Id"] == 1401)["Object"]["Val2"] = System.DateTime.Now.ToString("dd-MM-yyyy") + " 19:00";
            });
            App.Setting("BossLesson", "1");
            App.Setting("GymLessonBrowse", "1");
            App.Setting("HideLessonFilterScreen", "1");
            App.OpenNew(ContentType.FilterList, "Lesrooster", id: "109", template: "lesson1", detailTemplate: "detail1");
            // The "[0]" prefix checks that the lesson of today is the list's first row.
            App.WaitFor("[0] Spinning | Maandag");
        }

        /// <summary>
        /// The '#contentdetail_favoritibutton "' text appears only once the button is on screen;
        /// the tap is then confirmed in the question that follows.
        /// </summary>
        static void BookButton()
        {
            App.WaitFor("#contentdetail_favoritibutton \"");
            App.Tap("contentdetail_favoritibutton");
            App.Confirm();
        }

        [Fact]
        public void AClubPlannerBookingIsCancelledThroughTheOverviewsRemoveReservation()
        {
            using var server = App.Home();
            App.Setting("ClubPlannerLesson", "1");
            AddSection(ContentType.GymSchedule, "Lesrooster", "109");
            // Writing client id 5001 between StartEdit and EndEdit stands in for a login, so
            // bookings are made for the client that Bookings filters on.
            AndroidHost.Device.Run(() => { UserDataHelper.Prefs_StartEdit(); UserDataHelper.Prefs_PutInt("thirdparty_clientid", 5001); UserDataHelper.Prefs_EndEdit(); });
            OpenLessonSignup(GymThirdPartyType.ClubPlanerPXL);
            App.WaitFor("4 January 19:00");
            App.Row(0);
            App.Until(() => Bookings(server).Count > 0);
            Assert.Equal(501, (int)Bookings(server).Single()["LessonId"]);
            // Opening the sign-up again shows the same lesson as booked; tapping it and confirming
            // cancels through the overview's remove reservation.
            OpenLessonSignup(GymThirdPartyType.ClubPlanerPXL);
            App.WaitFor("4 January 19:00");
            App.Row(0);
            App.Confirm();
            App.Until(() => Bookings(server).Count == 0);
            Assert.Empty(Bookings(server));
        }
    }
}
