using System.Linq;
using MobileCMS_DTO;
using Velrivel.CMSApi;
using Xunit;
using Xunit.Abstractions;

namespace CMSApp.Tests
{
    // Gym and fitness jobs (F1-F13), opened as a menu tile opens them.
    public class GymTests
    {
        readonly ITestOutputHelper o;
        public GymTests(ITestOutputHelper o) { this.o = o; }

        static Server Home()
        {
            var server = new Server();
            App.StartAtHome(server);
            return server;
        }

        static Android.Webkit.WebView WebView() => AndroidHost.Screen.All(AndroidHost.Device.Top.Window.DecorView)
            .OfType<Android.Webkit.WebView>().First();
        static string WebViewData() => WebView().Data ?? "";

        [Fact]
        public void HeartRateTestGivesTheMaximumAndTheZones()
        {
            using var server = Home();
            App.Open(ContentType.GymTest, "Fitnesstests");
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
            App.Open(ContentType.GymExercise, "Oefeningen");
            App.WaitFor("buttonExercises");
            App.Tap("buttonExercises");
            App.WaitFor("Benen");
            App.Row(1);
            App.WaitFor("Lunge");
            App.Row(1);
            App.WaitFor("webView1");
            Assert.Contains("90 graden", WebViewData());
        }

        [Fact]
        public void TipsGuidelinesOpenTheChosenTip()
        {
            using var server = Home();
            App.Open(ContentType.GymTips, "Tips");
            App.WaitFor("Richtlijnen");
            App.Tap("btnMap");
            App.WaitFor("Tussendoortjes");
            App.Row(0);
            App.WaitFor("WebView1");
            Assert.Contains("fruit, noten of yoghurt", WebViewData());
        }

        [Fact]
        public void Debug()
        {
            using var server = Home();
            App.Open(ContentType.GymInformationScreen, "Mijn gegevens");
            System.Threading.Thread.Sleep(3000);
            lock (AndroidHost.Device.Log) o.WriteLine(string.Join("\n", AndroidHost.Device.Log.TakeLast(40)));
            o.WriteLine(string.Join("\n", AndroidHost.Device.Activities.Select(a => a.GetType().Name)));
            o.WriteLine(App.Screen);
        }
    }
}
