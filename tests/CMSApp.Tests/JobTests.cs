/*
 * Each test here starts a fresh server process and a fresh install through App.Home, then checks
 * the app's screen or stored preferences. The using declaration kills the server when the test
 * ends. Tests run one at a time because the harness turns off parallel test runs, so the static
 * Configuration.I and the device state are never shared between tests.
 */
using MobileCMS_DTO;
using Velrivel.CMSApi;
using Xunit;

namespace CMSApp.Tests
{
    // Jobs reached from the home screen, against the CMS server replacement.
    public class JobTests
    {
        [Fact]
        public void TheHomeFetchesTheServersConfigurationAndKeepsIt()
        {
            // The edit adds a MenuBackgroundAlpha setting to the first app's AppSettings before
            // the server writes its data file, so only the served configuration can carry the
            // value 0.42.
            using var server = App.Home(d => d["Apps"][0]["Config"]["AppSettings"].AsArray()
                .Add(new System.Text.Json.Nodes.JsonObject { ["Key"] = "MenuBackgroundAlpha", ["Value"] = "0.42" }));
            // Finding 0.42 in the LatestAppConfig preference shows that the fetched configuration
            // was stored on the device.
            Assert.Contains("0.42", UserDataHelper.Prefs_GetString("LatestAppConfig", ""));
        }

        [Fact]
        public void BmiTestGivesTheIndexAndItsAdvice()
        {
            using var server = App.Home();
            App.Open(ContentType.GymTest, "Fitnesstests");
            App.WaitFor("gym_home_button1");
            App.Tap("gym_home_button1");
            App.WaitFor("gymsyx_berekenbtn");
            // Worked number: 75 / 1.80² = 75 / 3.24 ≈ 23.15, and the check at 239 expects the
            // screen to show 23.1.
            App.Type("gymsyx_lengtedinput", "180");
            App.Type("gymsyx_gewichtinput", "75");
            App.Tap("gymsyx_berekenbtn");
            var screen = App.WaitFor("23.1");
            Assert.Contains("Je hebt een gezond gewicht.", screen);
        }
    }
}
