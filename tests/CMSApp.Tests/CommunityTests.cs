using System.Linq;
using AndroidHost;
using MobileCMS_DTO;
using Velrivel.CMSApi;
using Xunit;

namespace CMSApp.Tests
{
    // Community (E1, E2), member logins (B4-B7) and the in-app container (G1, G2, G4).
    public class CommunityTests
    {
        // E1 without a social login (the stand-in never grants one): the rooms list, the sign-in
        // question, the room's messages from the server, and no message panel.
        [Fact]
        public void ChatShowsRoomsAndMessagesButNoSendPanelWithoutSocialLogin()
        {
            using var server = App.Home();
            App.Open(ContentType.Chat, "Chat", "107");
            var rooms = App.WaitFor("Algemeen");
            Assert.Contains("Wil je inloggen zodat anderen je profiel kunnen zien?", rooms);
            App.Answer("negative");
            App.Tap("wrapper_Chat_Groupitem_V2");
            var box = App.WaitFor("Wie gaat er mee naar het kerstconcert?");
            Assert.Contains("ChatMessagePost_LinearLayout [gone]", box);
        }

        // B7: the sign-in offered by the chat opens the provider's page; the OAuth stand-in never
        // signs in, so leaving the page leaves the user without a social login.
        [Fact]
        public void SocialLoginFromTheChatIsRefusedAndNothingIsStored()
        {
            using var server = App.Home();
            App.Open(ContentType.Chat, "Chat", "107");
            App.WaitFor("Wil je inloggen");
            App.Answer("positive");
            App.WaitFor("but_login");
            App.Tap("but_login");
            App.WaitFor("facebook.com");
            Device.Back();
            App.WaitFor("but_login");
            Assert.False(Account.HasSocialLoginStored(Device.Top));
        }

        // B4: the member (third-party) login, here a Boss club: member number and birth date; the
        // personal info page then shows the member's data (member 5002 is Bram Visser).
        [Fact]
        public void MemberLoginRefusesAWrongBirthDateThenStoresTheClientIdAndShowsTheMembersData()
        {
            using var server = App.Home(d => d["Accounts"][1]["Info"]["Memberships"] = System.Text.Json.Nodes.JsonNode.Parse(
                "[{\"Description\":\"Flex {dal}\",\"ContractEndDate\":\"2027-06-30\"}]"));
            App.Setting("ThirdPartyLoginType", "1");
            App.Setting("BossBasic", "1");
            App.Open(ContentType.GymInformationScreen, "Mijn gegevens");
            App.WaitFor("login_btn");
            App.Type("edittext_email", "10234");
            App.Type("edittext_password", "01-01-1980");
            App.Tap("login_btn");
            App.WaitFor("Gebruikersnaam of wachtwoord onjuist.");
            Assert.Equal(0, UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0));
            App.Type("edittext_password", "17-05-1990");
            App.Tap("login_btn");
            App.WaitFor("html=");
            App.WaitForWebView("Bram Visser");
            Assert.Contains("Je bent ingelogd.", AndroidHost.Screen.Toasts);
            Assert.Equal(5002, UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0));
            // A Boss2 club lists the memberships too; braces in a description stay plain text.
            App.Setting("Boss2Lesson", "1");
            App.Open(ContentType.GymInformationScreen, "Mijn gegevens");
            App.WaitForWebView("Omschrijving: <b class=\"credits\">Flex {dal}</b>");
        }

        // B5: the web login (Dixys) opens the club's login page from the server; when that page
        // sends the browser on with the member's SessionPersonID, the app stores it as client id.
        [Fact]
        public void WebLoginOpensTheClubsPageAndStoresTheMemberItReturns()
        {
            using var server = App.Home();
            App.Setting("ThirdPartyLoginType", "1");
            App.Setting("DixysBasic", "1");
            App.Open(ContentType.GymInformationScreen, "Mijn gegevens");
            App.WaitFor("url=https://members.example/login?app=1");
            Device.Run(() => AndroidHost.Screen.All(Device.Top.Window.DecorView).OfType<Android.Webkit.WebView>().First()
                .FollowLink("https://members.example/welkom?app=1&SessionPersonID=5001"));
            App.WaitFor("html=");
            Assert.Equal(5001, UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0));
            // SessionPersonID as the first query parameter, right after the '?'.
            Device.Run(() => UserDataHelper.Prefs_Remove("thirdparty_clientid"));
            App.Open(ContentType.GymInformationScreen, "Mijn gegevens");
            App.WaitFor("url=https://members.example/login?app=1");
            Device.Run(() => AndroidHost.Screen.All(Device.Top.Window.DecorView).OfType<Android.Webkit.WebView>().First()
                .FollowLink("https://members.example/welkom?SessionPersonID=5002&app=1"));
            App.Until(() => UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0) != 0);
            Assert.Equal(5002, UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0));
        }

        // B6: the swim-school family page asks for the Syx login first; WCF LLVSAuthenticate gives the person id.
        [Fact]
        public void SwimSchoolLoginRefusesAWrongPasswordAndStoresThePersonId()
        {
            using var server = App.Home();
            App.Open(ContentType.GymSyx, "Zwemles");
            App.WaitFor("login_btn");
            App.Type("edittext_email", "ouder");
            App.Type("edittext_password", "fout");
            App.Tap("login_btn");
            App.WaitFor("Gebruikersnaam of wachtwoord onjuist.");
            Assert.Equal("", UserDataHelper.Prefs_GetString("SyxPersonID", ""));
            App.Type("edittext_password", "zwem123");
            App.Tap("login_btn");
            App.WaitFor("profilesGrid");
            Assert.Equal("P1", UserDataHelper.Prefs_GetString("SyxPersonID", ""));
        }

        // E2: with ClassBoardSkipSocialLogin a group opens without a social login: its items and an
        // item's comments from the server; liking it still asks for the sign-in.
        [Fact]
        public void ClassBoardShowsGroupItemAndCommentsAndAsksForSignInToLike()
        {
            using var server = App.Home();
            App.Setting("ClassBoardSkipSocialLogin", "1");
            App.OpenNew(ContentType.ClassBoard, "Klassenbord", id: "112");

            App.WaitFor("Groep 5");
            App.Tap("linear_contact_row");
            App.WaitFor("Vrijdag gaan we met de hele groep naar Artis.");
            App.Tap("groupItemBottomStrip");
            App.WaitFor("Vergeet je lunchpakket niet!");
            App.Tap("imgLikeStars");
            App.WaitFor("Log in om een reactie of like te geven.");
            Assert.DoesNotContain(server.Data["ContentAttributes"].AsArray(), a => (int)a["AttributeType"] == 1);
        }

        // E2 without ClassBoardSkipSocialLogin: a group does not open without a social login.
        [Fact]
        public void ClassBoardGroupNeedsASocialLoginUnlessSkipped()
        {
            using var server = App.Home();
            App.OpenNew(ContentType.ClassBoard, "Klassenbord", id: "112");
            App.WaitFor("Groep 5");
            App.Tap("linear_contact_row");
            var screen = App.WaitFor("Log eerst in met een social media account.");
            Assert.DoesNotContain("Vrijdag gaan we", screen);
        }

        // G1: the container's intro (what MainActivity.LoadInAppLayout opens) -> search: WCF
        // SearchForContainerApps lists the apps that match.
        [Fact]
        public void InAppSearchListsTheMatchingApps()
        {
            using var server = App.Home();
            SearchApps("Amsterdam");
            Assert.Contains("[0] CMSApp demo | AMSTERDAM", App.WaitFor("CMSApp demo"));
        }

        // G2: choosing the app loads its configuration from the server (WCF GetAppConfig, WS
        // DownloadAndroidSettings), takes its icon and logo from the app content address (setting
        // AppContentUrl), saves the configuration and opens the installed app's menu.
        [Fact]
        public void ChoosingAnAppInstallsItAndOpensItsMenu()
        {
            using var server = App.Home(d => d["Apps"][0]["Config"]["AppSections"][0]["Name"] = "Schoolnieuws");
            SearchApps("Amsterdam");
            App.Setting("AppContentUrl", server.Url + "app/");
            App.WaitFor("CMSApp demo");
            App.Tap("CMSApp demo");
            App.WaitFor("Wil je CMSApp demo (Amsterdam) laden?");
            App.Answer("positive");
            App.WaitFor("Schoolnieuws");
            Assert.True(UserDataHelper.Prefs_GetBool("IsInAppConfigSaved", false));
        }

        // G3: an ultimate app viewer (started by no screen, so started directly) loads the typed
        // app with what its modifier fields hold: the Delivery viewer's RefreshAppconfigFromServer
        // (0) replaces the app's own (1) in the saved configuration.
        [Fact]
        public void UltimateAppViewerSavesTheLoadedAppWithItsModifiers()
        {
            using var server = App.Home();
            App.Setting("AppContentUrl", server.Url + "app/");
            Device.Run(() => new ActivityStarter(Device.Top).StartActivity(new Android.Content.Intent(Device.Top, typeof(UltimateAppViewerActivityDelivery))));
            App.WaitFor("RefreshAppconfigFromServer");
            App.Type("txtAppCode", "1");
            App.Tap("btnStartApp");
            App.WaitFor("Nieuws");
            var saved = System.IO.File.ReadAllText(UserDataHelper.Prefs_GetString("fileNameAppConfig", ""));
            Assert.Equal("0", Configuration.I.DeserializeAppConfig(saved).AppSettings.Find(k => k.Key == "RefreshAppconfigFromServer").Value);
        }

        // G4: the app starter (referenced by no screen, so started directly) offers the store page of
        // an app that is not installed; the device logs the intent for the other app.
        [Fact]
        public void AppStarterOpensTheStorePageOfAnAppThatIsNotInstalled()
        {
            using var server = App.Home();
            Device.Run(() => Device.Top.StartActivity(new Android.Content.Intent(Device.Top, typeof(AppStarterActivity))
                .PutExtra("ProcessName", "com.example.fitapp").PutExtra("AppName", "FitApp").PutExtra("HeaderImage", "icon")));
            App.WaitFor("StartAppButton");
            App.Tap("StartAppButton");
            App.WaitFor("De app FitApp is niet geïnstalleerd.");
            App.Answer("positive");
            Device.WaitIdle();
            Assert.Contains(Device.Log.ToList(), l => l.StartsWith("startActivity") && l.Contains("market://details?id=com.example.fitapp"));
        }

        // A container app (IsInApp) has its welcome and load texts configured.
        static void SearchApps(string term)
        {
            Device.Run(() => Device.Top.StartActivity(new Android.Content.Intent(Device.Top, typeof(InAppIntroActivity))));
            App.WaitFor("btnBegin");
            App.Setting("AppLoadTitle", "App laden");
            App.Setting("AppLoadIntro", "Wil je {0} ({1}) laden?");
            App.Tap("btnBegin");
            App.WaitFor("searchActivity_textview_homeActivity");
            App.Type("searchActivity_textview_homeActivity", term);
            App.Tap("searchActivity_imageview_btnSearch_homeActivity");
        }
    }
}
