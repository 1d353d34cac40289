/*
 * Tests the navigation shell and the push handlers: each test starts a server and app with
 * App.Home or App.Start, acts through the device host, and checks the screen, the preferences and
 * what the server received. The home layout and the sections are read from Configuration.I at the
 * splash, so tests change that configuration in memory first and then call LaunchFromSplash, in
 * that order. Relaunch instead ends the process and starts again on the same device data, which
 * shows what persists across starts. Push, token and beacon events are sent in as broadcasts or
 * pushes on the device host.
 */
using System;
using System.IO;
using System.Linq;
using Android.Content;
using AndroidHost;
using MobileCMS_DTO;
using Velrivel.CMSApi;
using Xunit;

namespace CMSApp.Tests
{
    // The navigation shell (A1-A9, B1-B2) and the push handlers.
    public class ShellTests
    {
        /// <summary>The process ends and the app is launched again on the same device data.</summary>
        static void Relaunch(Server server) => App.Start(server.Url, Device.DataDir);

        /// <summary>Only the bundled config decides the home (MenuType), so a test sets it in memory and starts
        /// again from the splash. The first section (news) then shows inside the home; the bundled config gives it
        /// no DesignTemplate, which its list needs, so the test gives it "news1".</summary>
        static void SetMenuType(string value)
        {
            App.Setting("MenuType", value);
            Configuration.I.GetAppSection("101").DesignTemplate = "news1";
        }

        /// <summary>Starts the app anew from the splash, as a launch with the current configuration does.</summary>
        static void LaunchFromSplash() => Device.Run(() =>
            Device.Top.StartActivity(new Intent(Device.Top, typeof(SplashActivity)).SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask)));

        [Fact]
        public void ALaunchThatDiedBeforeTheSplashClearsTheCacheOnTheNextStart()
        {
            using var server = App.Home();
            // A leftover file in the cache dir stands in for data that a failed start left behind.
            var junk = Path.Combine(Android.App.Application.Context.CacheDir.AbsolutePath, "broken.img");
            File.WriteAllText(junk, "x");
            // A counter of 1 marks a start that never got past the splash; the relaunch must clear
            // the cache and reset it.
            Device.Run(() => UserDataHelper.Prefs_PutInt("RestartAttemptNumber", 1));
            Relaunch(server);
            App.WaitFor("Over ons");
            Assert.False(File.Exists(junk));
            // The -1 default makes a missing counter fail the check.
            Assert.Equal(0, UserDataHelper.Prefs_GetInt("RestartAttemptNumber", -1));
        }

        [Fact]
        public void ASecondStartGoesStraightToTheHomeOfTheSavedBranch()
        {
            using var server = App.Home();
            Relaunch(server);
            var home = App.WaitFor("Over ons");
            Assert.DoesNotContain("Kies je vestiging", home);
            Assert.Equal("Amsterdam Centrum", Configuration.I.SelectedBranch.Name);
            // The poll declined ("Nee") at the first start is not offered again.
            Device.WaitIdle();
            Assert.DoesNotContain("Nieuwe poll", App.Screen);
        }

        [Fact]
        public void TheMenuGridOpensTheTappedSection()
        {
            using var server = App.Home();
            App.Tap("Instellingen");
            App.WaitFor("Vestiging kiezen");
        }

        [Fact]
        public void TheTabHomeShowsFourSectionsAndMoreForTheRest()
        {
            using var server = App.Home();
            SetMenuType("0");
            // Clearing the branch both in memory and in the saved pref makes the splash ask for a
            // branch again.
            Configuration.I.SelectedBranch = null;
            Device.Run(() => UserDataHelper.Prefs_Remove("branchSerialized"));
            LaunchFromSplash();
            App.WaitFor("Amsterdam Centrum");
            App.DismissDialogs();
            // Picks the first branch listed, so the home opens.
            App.Row(0);
            var tabs = App.WaitFor("Kerstconcert");
            Assert.IsType<MainActivity>(Device.Top);
            // Only four sections fit as tabs, so the later ones stay off the tab bar until Meer is
            // tapped.
            Assert.DoesNotContain("Social media", tabs);
            // Opens the first news item, which shows in a web view, and Back returns to the tabs.
            App.Row(0);
            App.WaitFor("contentdetail_webview");
            Device.Back();
            App.WaitFor("Kerstconcert");
            App.Tap("Meer");
            var more = App.WaitFor("Social media");
            Assert.Contains("Chat", more);
            App.Tap("Instellingen");
            App.WaitFor("Vestiging kiezen");
            Device.Back();
            App.WaitFor("Social media");
            // The beacon SDK's region broadcast reaches the tab home's handler while it is in front.
            var console = System.Console.Out;
            var written = new System.IO.StringWriter();
            // The handler writes to the console, so output is captured here and restored in
            // finally, even when the wait fails, so later tests still write to the real console.
            System.Console.SetOut(written);
            try
            {
                Device.Run(() => Android.Support.V4.Content.LocalBroadcastManager.GetInstance(Device.Top)
                    .SendBroadcast(new Intent(RalvoBex.BeaconEventReceiver.EnterRegionAction)));
                App.Until(() => written.ToString().Contains("Entered a region!"));
            }
            finally { System.Console.SetOut(console); }
            Assert.Contains("Entered a region!", written.ToString());
            // A single section gets a single tab, and its section shows at once.
            Device.Run(() => Configuration.I.AppConfig.AppSections.RemoveAll(s => s.Id != "101"));
            LaunchFromSplash();
            App.WaitFor("Kerstconcert");
        }

        [Fact]
        public void TheFlyoutHomeOpensASectionFromItsDrawer()
        {
            using var server = App.Home();
            // Value 10 selects the flyout home, whose drawer lists every section, Social media
            // included.
            SetMenuType("10");
            App.Setting("AppEnableFavorites", "1");
            // With favorites enabled, a Favorite section is added so that the drawer has an entry
            // whose screen is an activity.
            Configuration.I.AppConfig.AppSections.Add(new MobileCMS_DTO.Objects.AppSection { Id = "930", Name = "Favorieten", SectionType = ContentType.Favorite });
            LaunchFromSplash();
            App.DismissDialogs();
            var home = App.WaitFor("Kerstconcert");
            Assert.Contains("Social media", home);
            Assert.IsType<FlyoutMenuActivity>(Device.Top);
            App.Tap("Instellingen");
            App.WaitFor("Vestiging kiezen");
            // A section whose screen is an activity, not a fragment, opens as that activity.
            App.Tap("Favorieten");
            App.Until(() => Device.Top is FavoritesActivity);
            Assert.IsType<FavoritesActivity>(Device.Top);
        }

        [Fact]
        public void APushIsStoredNotifiedAndShownWhenItsNotificationIsTapped()
        {
            using var server = App.Home();
            App.Push("Morgen gesloten", "{\"PI\":1}");
            Device.WaitIdle();
            Assert.Equal("Morgen gesloten", UserDataHelper.Prefs_GetString("last_alert", ""));
            // The PI flag in the payload marks the push for the personal inbox.
            Assert.True(UserDataHelper.Prefs_GetBool("personal_inbox_push", false));
            Assert.Single(Device.Notifications);
            // Sending the notification's content intent stands in for the user's tap.
            Device.Run(() => Device.Notifications[0].ContentIntent.Send());
            App.WaitFor("Morgen gesloten");
            Assert.True(UserDataHelper.Prefs_GetBool("from_notification", false));
            App.Answer("OK");
            // Answering clears the last alert; the "x" default makes a missing pref fail, so it
            // must be stored as empty.
            Assert.Equal("", UserDataHelper.Prefs_GetString("last_alert", "x"));
            // An inbox push shows the message once more when the menu resumes with its notification mark.
            App.Answer("OK");
            // After the second answer no dialog is left open, so the message was not shown a third
            // time.
            Assert.Empty(AndroidHost.Screen.Dialogs);
        }

        [Fact]
        public void TheStartRegistersForPushAndATokenRefreshRegistersTheDeviceAtTheServer()
        {
            using var server = App.Home();
            var deviceId = UserDataHelper.Prefs_GetString("DeviceId", "");
            Assert.NotEqual("", deviceId);
            Assert.StartsWith("APA91", UserDataHelper.Prefs_GetString("pushtoken", ""));
            // This broadcast action triggers the token refresh, which posts a registration to the
            // server.
            Device.Run(() => Device.SendBroadcast(new Intent("com.google.android.gms.iid.InstanceID")));
            Device.WaitIdle();
            var reg = server.Data["PushRegistrations"].AsArray().Single();
            Assert.Equal(deviceId, reg["DeviceId"].ToString());
            Assert.Equal(UserDataHelper.Prefs_GetString("pushtoken", ""), reg["Token"].ToString());
            // The registration carries the id of the branch saved at the first start.
            Assert.Equal(11, (int)reg["BranchId"]);
        }

        [Fact]
        public void AnsweringThePollPromptSubmitsTheChosenOption()
        {
            // A bare server and start leave the first-start poll prompt unanswered, unlike the
            // other tests, in which it was declined before the test began.
            using var server = new Server();
            App.Start(server.Url);
            App.WaitFor("Nieuwe poll");
            App.Answer("positive");
            var poll = App.WaitFor("Wanneer wil je dat we open zijn?");
            Assert.Contains("Help ons kiezen.", poll);
            // Row index 1 is submitted unchanged as SelectedOption 1.
            App.Row(1);
            App.Answer("positive");
            Device.WaitIdle();
            var answer = server.Data["PollAnswers"].AsArray().Single();
            Assert.Equal(1, (int)answer["SelectedOption"]);
        }

        [Fact]
        public void TheHomeShareButtonSendsTheStoreLinksFromTheServer()
        {
            using var server = App.Home();
            AndroidHost.Screen.PickMenu(Device.Top, "Delen");
            // The share intent is only visible in the device log; its text must hold the store
            // link that the server data supplies.
            var sent = Device.Log.Last(l => l.Contains("android.intent.action.SEND"));
            Assert.Contains("https://apps.example/android/cmsapp-demo", sent);
        }

        [Fact]
        public void SettingsChangeTheBranch()
        {
            using var server = App.Home();
            App.Open(ContentType.SettingsNew, "Instellingen");
            App.WaitFor("button_branch");
            App.Tap("button_branch");
            App.WaitFor("Amsterdam Noord");
            App.Tap("Amsterdam Noord");
            App.WaitFor("Gekozen vestiging: Amsterdam Noord");
            // The choice is saved under branchName, not only shown on screen.
            Assert.Equal("Amsterdam Noord", UserDataHelper.Prefs_GetString("branchName", ""));
        }

        [Fact]
        public void LoggingOutInTheSettingsForgetsTheBranchAndAsksAgain()
        {
            using var server = App.Home();
            App.Open(ContentType.SettingsNew, "Instellingen");
            App.WaitFor("button_logout");
            App.Tap("button_logout");
            App.Answer("Ja");
            App.WaitFor("Kies je vestiging");
            Assert.Null(Configuration.I.SelectedBranch);
            // Logging out leaves the saved branch stored as empty rather than missing, as the "x"
            // default shows.
            Assert.Equal("", UserDataHelper.Prefs_GetString("branchSerialized", "x"));
        }

        [Fact]
        public void ASectionWithChildSectionsShowsThemAsASubMenuThatOpensThem()
        {
            using var server = App.Home();
            // Of the two child sections, the one with PublishToApp false must stay out of the
            // sub-menu.
            Configuration.I.GetAppSection("102").ChildSections = new() {
                new MobileCMS_DTO.Objects.AppSection { Id = "121", Name = "Fitnesstests", SectionType = ContentType.GymTest },
                new MobileCMS_DTO.Objects.AppSection { Id = "122", Name = "Verborgen", SectionType = ContentType.GymTest, PublishToApp = false } };
            App.Tap("Over ons");
            var detail = App.WaitFor("Fitnesstests");
            Assert.DoesNotContain("Verborgen", detail);
            App.Tap("Fitnesstests");
            App.WaitFor("gym_home_button1");
        }

        // The server offers one interest group (a USR_CATEGORY item), Zwemmen.
        static void AddInterestGroup(System.Text.Json.Nodes.JsonNode d) => d["Contrib"].AsArray().Add(System.Text.Json.Nodes.JsonNode.Parse(
            "{\"Id\":51,\"AppId\":1,\"ContentType\":\"USR_CATEGORY\",\"ContentTypeId\":91,\"Object\":{\"ContribId\":51,\"Name\":\"Zwemmen\"}}"));

        [Fact]
        public void InterestGroupsChosenInTheSettingsAreKeptForPush()
        {
            using var server = App.Home(AddInterestGroup);
            App.Open(ContentType.SettingsNew, "Instellingen");
            App.WaitFor("button_childs");
            App.Tap("button_childs");
            App.WaitFor("Zwemmen");
            // Tapping the row's check box selects the group; its id is kept with a trailing
            // semicolon.
            App.Tap("Text2");
            Assert.Equal("51;", Configuration.I.UserPushSettings.InterestCategories);
            Assert.Contains("51;", UserDataHelper.Prefs_GetString("UserPushSettings", ""));
            // Tapping the row again deselects the group and empties the list.
            App.Row(0);
            Assert.Equal("", Configuration.I.UserPushSettings.InterestCategories);
        }

        [Fact]
        public void AnInterestZonesAppAsksForTheZonesOnceAtTheStart()
        {
            using var server = App.Home(AddInterestGroup);
            Configuration.I.AppConfig.AppType = MobileCMS_DTO.Objects.AppType.InterestZones;
            // With no branch in memory and an interest-zones app type, the splash opens the zone
            // chooser first.
            Configuration.I.SelectedBranch = null;
            LaunchFromSplash();
            App.DismissDialogs();
            App.WaitFor("Zwemmen");
            // This flag marks that the zone choice is in progress, which holds while the chooser
            // is shown.
            Assert.True(UserDataHelper.Prefs_GetBool("IsSelectingInterestZones", false));
            Device.Run(() => AndroidHost.Screen.PickMenu(Device.Top, "Opslaan"));
            App.WaitFor("Over ons");
            // The branch comes back from the preferences, which still hold it.
            Assert.Equal("Amsterdam Centrum", Configuration.I.SelectedBranch.Name);
            // A second launch with the branch cleared again must go straight home, since the zones
            // were already chosen.
            Configuration.I.SelectedBranch = null;
            LaunchFromSplash();
            App.DismissDialogs();
            Assert.DoesNotContain("Zwemmen", App.WaitFor("Over ons"));
        }
    }
}
