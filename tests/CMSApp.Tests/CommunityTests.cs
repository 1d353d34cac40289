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
            using var server = new Server();
            App.StartAtHome(server);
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
            using var server = new Server();
            App.StartAtHome(server);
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
    

        // B4: the member (third-party) login, here a Boss club: member number and birth date.
        [Fact]
        public void MemberLoginRefusesAWrongBirthDateAndStoresTheClientIdOfAKnownMember()
        {
            using var server = new Server();
            App.StartAtHome(server);
            Setting("ThirdPartyLoginType", "1");
            Setting("BossBasic", "1");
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
            Assert.Contains("Je bent ingelogd.", AndroidHost.Screen.Toasts);
            Assert.Equal(5002, UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0));
        }

        // A setting of the app's configuration, as the CMS would have configured it.
        static void Setting(string key, string value)
        {
            var settings = Configuration.I.AppConfig.AppSettings;
            settings.RemoveAll(k => k.Key == key);
            settings.Add(new MobileCMS_DTO.Objects.KeyValue { Key = key, Value = value });
        }
    }
}
