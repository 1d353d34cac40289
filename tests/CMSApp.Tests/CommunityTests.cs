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
    }
}
