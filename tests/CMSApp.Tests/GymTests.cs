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
        static Server Home(System.Action<System.Text.Json.Nodes.JsonNode> edit = null)
        {
            var server = new Server(edit);
            App.StartAtHome(server);
            return server;
        }


        [Fact]
        public void HeartRateTestGivesTheMaximumAndTheZones()
        {
            using var server = Home();
            Open(ContentType.GymTest, "Fitnesstests");
            App.WaitFor("gym_home_button2");
            App.Tap("gym_home_button2");
            App.WaitFor("gymsyx_leeftijdinput");
            App.Type("gymsyx_leeftijdinput", "40");
            App.Tap("gymsyx_moreinformation");
            var screen = App.WaitFor("gymsyx_result_row8content");
            Assert.Contains("182", screen);   // 214 - 0.8 * 40
            Assert.Contains("\"100\"", screen); // 55 % of 182
        }

        [Fact]
        public void ExercisesGoFromGroupToExerciseAndWorkoutsListTheirExercises()
        {
            using var server = Home();
            Open(ContentType.GymExercise, "Oefeningen");
            App.WaitFor("buttonExercises");
            App.Tap("buttonExercises");
            App.WaitFor("Benen");
            App.Row(1);
            App.WaitFor("Lunge");
            App.Row(1);
            WaitForWebView("90 graden");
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
            using var server = Home();
            Open(ContentType.GymTips, "Tips");
            App.WaitFor("Richtlijnen");
            App.Tap("btnMap");
            App.WaitFor("Tussendoortjes");
            App.Row(0);
            App.WaitFor("WebView1");
            WaitForWebView("fruit, noten of yoghurt");
        }

        /// <summary>Sets app settings as a gym app's configuration would hold them.</summary>
        static void Config(params string[] kv) => AndroidHost.Device.Run(() =>
        {
            var a = Configuration.I.AppConfig.AppSettings;
            for (int i = 0; i < kv.Length; i += 2)
            {
                a.RemoveAll(k => k.Key == kv[i]);
                a.Add(new MobileCMS_DTO.Objects.KeyValue(kv[i], kv[i + 1]));
            }
        });

        /// <summary>Opens a section that the app's configuration holds, as its menu tile does.</summary>
        static void Open(ContentType type, string name, string id = "900")
        {
            AddSection(type, name, id);
            App.Open(type, name, id);
        }

        static void AddSection(ContentType type, string name, string id) => AndroidHost.Device.Run(() =>
            Configuration.I.AppConfig.AppSections.Add(new MobileCMS_DTO.Objects.AppSection { Id = id, Name = name, SectionType = type }));

        static string WaitForWebView(string text)
        {
            for (int i = 0; i < 150 && !WebViewText().Contains(text); i++) System.Threading.Thread.Sleep(100);
            Assert.Contains(text, WebViewText());
            return WebViewText();
        }

        static string WebViewText()
        {
            string r = "";
            AndroidHost.Device.Run(() => r = string.Join("\n", AndroidHost.Screen.All(AndroidHost.Device.Top.Window.DecorView)
                .OfType<Android.Webkit.WebView>().Select(w => w.Url + " " + w.Data)));
            return r;
        }

        [Fact]
        public void PersonalInfoLogsInAndShowsTheMembersData()
        {
            // A Boss club logs in with the client number and the birth date.
            using var server = Home(d => d["Accounts"][0]["Password"] = "01-01-1980");
            Config("ThirdPartyLoginType", "1", "BossBasic", "1", "SoftwareSocietyBasic", "0");
            Open(ContentType.GymInformationScreen, "Mijn gegevens");
            App.WaitFor("edittext_email");
            App.Type("edittext_email", "demo");
            App.Type("edittext_password", "01-01-1980");
            App.Tap("login_btn");
            WaitForWebView("Demi de Vries");
            Assert.Equal(5001, UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0));
        }

        [Fact]
        public void SwimFamilyShowsAChildAndItsLessonGroup()
        {
            using var server = Home();
            Open(ContentType.GymSyx, "Zwemles");
            App.WaitFor("edittext_email");
            App.Type("edittext_email", "ouder");
            App.Type("edittext_password", "zwem123");
            App.Tap("login_btn");
            App.WaitFor("Tim Jansen");
            App.Tap("Tim Jansen");
            App.WaitFor("Zwemdiploma A");
            App.Tap("Diploma B, dinsdag 17:00");
            App.WaitFor("lessonName");
        }

        [Fact]
        public void Synrgy360ShowsItsSectionsAsAMenu()
        {
            using var server = Home();
            Open(ContentType.Synrgy360, "Synrgy360");
            App.WaitFor("Trainingen");
        }

        [Fact]
        public void NhnAppointmentsAreListedAfterTheLogin()
        {
            using var server = Home();
            Open(ContentType.GymAfsprakenNHNZiekenhuis, "Afspraken");
            App.WaitFor("edittext_email");
            App.Type("edittext_email", "lid");
            App.Type("edittext_password", "17-05-1990");
            App.Tap("login_btn");
            App.WaitFor("Intake");
        }

        [Fact]
        public void TechnoGymSignInOpensTheOAuthPageOnly()
        {
            // The mywellness sign-in is an OAuth2 page: the stand-in shows it and grants nothing.
            using var server = Home();
            Open(ContentType.TechnoGym, "TechnoGym");
            App.WaitFor("LoginButton");
            App.Tap("LoginButton");
            WaitForWebView("mywellness.com/oauth");
            Assert.Equal("", UserDataHelper.Prefs_GetString("technogym_userid", ""));
        }

        [Fact]
        public void LifeFitnessSignInOpensTheOAuthPageOnly()
        {
            using var server = Home();
            Open(ContentType.GymLifeFitness, "Life Fitness");
            App.WaitFor("btnLogin");
            App.Tap("btnLogin");
            WaitForWebView("lfconnect.example/oauth/authorize");
            Assert.Equal("", UserDataHelper.Prefs_GetString("LFconnect_AccessToken", ""));
        }

        [Fact]
        public void GamesLoadTheirGame()
        {
            using var server = Home();
            Open(ContentType.GameMemory_Memory, "Memory");
            WaitForWebView("games/Memory/");
            AndroidHost.Device.Back();
            Open(ContentType.GameMemory_Puzzle, "Puzzel", "901");
            WaitForWebView("games/Puzzle/");
        }

        /// <summary>Opens the lesson sign-up of the spinning class (content 1401) as its "book" button does.</summary>
        static void OpenLessonSignup(GymThirdPartyType type) => AndroidHost.Device.Run(() =>
        {
            Configuration.I.CurrentContentObject = new ContentObject { ContentId = 1401, Title = "Spinning", Val1 = "1",
                ContribConnections = new System.Collections.Generic.List<MobileCMS_DTO.Objects.ContribConnection> {
                    new MobileCMS_DTO.Objects.ContribConnection { ContentType = ContentType.Lesson_ClubPlanner, ContribId = 41 } } };
            var i = new Android.Content.Intent(AndroidHost.Device.Top, typeof(GymLessonSignupActivity));
            i.PutExtra("SectionId", "109");
            i.PutExtra("GymThirdPartyType", (int)type);
            i.PutExtra("CustomTitle", "1");
            AndroidHost.Device.Top.StartActivity(ActivityHelper.ConvertToActivityIntent(AndroidHost.Device.Top, i));
        });

        static System.Collections.Generic.List<System.Text.Json.Nodes.JsonNode> Bookings(Server server) =>
            server.Data["Bookings"].AsArray().Where(b => (int)b["ClientId"] == 5001).ToList();

        [Fact]
        public void ALessonIsBookedAndCancelledOnTheServer()
        {
            using var server = Home(d => d["Accounts"][0]["Password"] = "01-01-1980");
            Config("BossLesson", "1", "BossBasic", "1");
            AddSection(ContentType.GymSchedule, "Lesrooster", "109");
            OpenLessonSignup(GymThirdPartyType.Boss);
            App.WaitFor("edittext_email");
            App.Type("edittext_email", "demo");
            App.Type("edittext_password", "01-01-1980");
            App.Tap("login_btn");
            App.WaitFor("04 January 2027");
            App.Row(0);
            for (int i = 0; i < 50 && Bookings(server).Count == 0; i++) System.Threading.Thread.Sleep(100);
            Assert.Equal(501, (int)Bookings(server).Single()["LessonId"]);
            OpenLessonSignup(GymThirdPartyType.Boss);
            App.WaitFor("04 January 2027");
            App.Row(0);
            for (int i = 0; i < 50 && AndroidHost.Screen.Dialogs.Count == 0; i++) System.Threading.Thread.Sleep(100);
            App.Answer("positive");
            for (int i = 0; i < 50 && Bookings(server).Count > 0; i++) System.Threading.Thread.Sleep(100);
            Assert.Empty(Bookings(server));
        }

        [Fact]
        public void AClubPlannerBookingIsCancelledThroughTheOverviewsRemoveReservation()
        {
            using var server = Home();
            Config("ClubPlannerLesson", "1");
            AddSection(ContentType.GymSchedule, "Lesrooster", "109");
            AndroidHost.Device.Run(() => { UserDataHelper.Prefs_StartEdit(); UserDataHelper.Prefs_PutInt("thirdparty_clientid", 5001); UserDataHelper.Prefs_EndEdit(); });
            OpenLessonSignup(GymThirdPartyType.ClubPlanerPXL);
            App.WaitFor("4 January 19:00");
            App.Row(0);
            for (int i = 0; i < 50 && Bookings(server).Count == 0; i++) System.Threading.Thread.Sleep(100);
            Assert.Equal(501, (int)Bookings(server).Single()["LessonId"]);
            OpenLessonSignup(GymThirdPartyType.ClubPlanerPXL);
            App.WaitFor("4 January 19:00");
            App.Row(0);
            for (int i = 0; i < 50 && AndroidHost.Screen.Dialogs.Count == 0; i++) System.Threading.Thread.Sleep(100);
            App.Answer("positive");
            for (int i = 0; i < 50 && Bookings(server).Count > 0; i++) System.Threading.Thread.Sleep(100);
            Assert.Empty(Bookings(server));
        }
    }
}
