/*
 * These tests cover the app's start on a fresh install, checking what the screen shows, the stored
 * preferences and the running Configuration. One test goes through the branch choice to the home
 * screen against a live server. The other points the app at a port nobody listens on, so the app
 * has to fall back on the configuration it carries itself.
 */
using System.IO;
using System.Linq;
using AndroidHost;
using Velrivel.CMSApi;
using Xunit;

namespace CMSApp.Tests
{
    // The start (A1-A5): MainApp, the splash, the branch choice on a first start, the home screen.
    public class StartTests
    {
        [Fact]
        public void FirstStartAsksForABranchThenTheHomeListsTheSections()
        {
            using var server = new Server();
            var home = App.StartAtHome(server);
            Assert.Contains("Nieuws", home);
            // The chosen branch must be kept twice: in the branchName preference, for later
            // launches, and in the running configuration.
            Assert.Equal("Amsterdam Centrum", UserDataHelper.Prefs_GetString("branchName", ""));
            Assert.Equal("Amsterdam Centrum", Configuration.I.SelectedBranch.Name);
        }

        [Fact]
        public void WithTheServerDownTheAppStillStartsFromItsBundledConfiguration()
        {
            // FreePort releases its port before returning it, and no server is started on it here,
            // so every request the app makes fails.
            App.Start("http://127.0.0.1:" + Server.FreePort() + "/");
            var screen = App.WaitFor("Kies je vestiging");
            // Without a server no branch list arrives, so the branch screen shows its title but no
            // branch.
            Assert.DoesNotContain("Amsterdam Centrum", screen);
            // Although the fetch failed, configuration values and sections are still present, and
            // these can only come from the app's bundled configuration.
            Assert.Equal("1", Configuration.I.GetValue("MenuType"));
            Assert.Equal(MobileCMS_DTO.ContentType.ContentDetail, Configuration.I.AppConfig.AppSections.First(s => s.Id == "102").SectionType);
        }
    }
}
