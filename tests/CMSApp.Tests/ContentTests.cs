using System.Linq;
using MobileCMS_DTO;
using Velrivel.CMSApi;
using Xunit;

namespace CMSApp.Tests
{
    // The content jobs (C1-C5, C7): lists, detail, events, map, gallery, favorites.
    public class ContentTests
    {
        [Fact]
        public void NewsListShowsTheItemsAndATapOpensTheDetail()
        {
            using var server = App.Home();
            // A scanner section's page is filled in once, so braces in its item's text stay as they are.
            AndroidHost.Device.Run(() =>
            {
                Configuration.I.CurrentContentObject = new ContentObject { Title = "Prijsvraag {win}", Body = "Scan en win." };
                var scanner = new MobileCMS_DTO.Objects.AppSection { Id = "901", Name = "Scan", SectionType = ContentType.Scanner, DesignDetailTemplate = "detail1" };
                AndroidHost.Device.Top.StartActivity(new Android.Content.Intent(AndroidHost.Device.Top, typeof(ContentDetailActivity))
                    .PutExtra("AppSection", MobileCMS_DTO.Helpers.ObjectSerializer.SerializeObject(scanner)));
            });
            Assert.Contains("<h1>Prijsvraag {win}</h1>", Html());
            AndroidHost.Device.Back();
            App.Tap("Nieuws");
            App.WaitFor("Kerstconcert");
            App.Row(0);
            Assert.Contains("<h1>Kerstconcert</h1>", Html());
            AndroidHost.Device.Run(() => AndroidHost.Screen.PickMenu(AndroidHost.Device.Top, "Delen"));
            Assert.Contains(AndroidHost.Device.Log, l => l.Contains("deelt dit met je:  - Kerstconcert"));
        }

        [Fact]
        public void AboutPageShowsItsItemInTheTemplate()
        {
            using var server = App.Home();
            App.Tap("Over ons");
            Assert.Contains("<h1>Over ons</h1>", Html());
            // The item's form opens from the button under the page.
            App.WaitFor("Contactformulier");
            App.Tap("Contactformulier");
            App.WaitFor("Stel je vraag");
            AndroidHost.Device.Back();
            AndroidHost.Device.Back();
            // A detail page without a known section shows the infodetail1 template.
            AndroidHost.Device.Run(() => AndroidHost.Device.Top.StartActivity(
                new Android.Content.Intent(AndroidHost.Device.Top, typeof(ContentDetailActivity)).PutExtra("SectionId", "999")));
            Assert.Contains("<h1>", Html());
            AndroidHost.Device.Back();
            // With the sections of another app (InAppObvivan), an item without a large image still shows.
            App.Setting("InAppObvivan", "1");
            AndroidHost.Device.Run(() => Configuration.I.SelectedBranch.DataSettings =
                new System.Collections.Generic.List<MobileCMS_DTO.Objects.KeyValue> { new("appid", "1"), new("102", "102") });
            App.Tap("Over ons");
            Assert.Contains("<h1>Over ons</h1>", Html());
        }

        [Fact]
        public void AgendaGroupsTheEventsByDateAndATapShowsTheEvent()
        {
            using var server = App.Home();
            // Without month and category extras every event is listed.
            AndroidHost.Device.Run(() => AndroidHost.Device.Top.StartActivity(new Android.Content.Intent(AndroidHost.Device.Top, typeof(EventActivity))
                .PutExtra("AppSection", MobileCMS_DTO.Helpers.ObjectSerializer.SerializeObject(Configuration.I.GetAppSection("103")))));
            App.WaitFor("Open podium");
            AndroidHost.Device.Back();
            OpenEventsByDate();
            var screen = App.WaitFor("Open podium");
            Assert.True(screen.IndexOf("16 January") < screen.IndexOf("Wintertoernooi") && screen.IndexOf("Wintertoernooi") < screen.IndexOf("6 February"));
            App.Tap("Open podium");
            var html = Html();
            Assert.Contains("<h1>Open podium</h1>", html);
            Assert.Contains("06 Feb 2027", html);
            Assert.Contains("Theaterzaal", html);
            // After a change of branch the list is loaded again in place of the old one.
            AndroidHost.Device.Run(() => Configuration.I.SelectedBranch = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<MobileCMS_DTO.GenericObjects.Branch>(
                MobileCMS_DTO.Helpers.ObjectSerializer.SerializeObject(Configuration.I.SelectedBranch)));
            AndroidHost.Device.Back();
            App.WaitFor("Open podium");
            AndroidHost.Device.WaitIdle();
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(App.Screen, "Open podium"));
        }

        [Fact]
        public void AStarredEventShowsInTheFavoritesList()
        {
            using var server = App.Home();
            OpenEventsByDate();
            App.WaitFor("Wintertoernooi");
            App.Tap("Wintertoernooi");
            Html();
            AndroidHost.Device.Run(() => AndroidHost.Screen.PickMenu(AndroidHost.Device.Top, "Favoriet"));
            App.Answer("positive");
            AndroidHost.Device.Back();
            AndroidHost.Device.Back();
            App.Tap("Favorieten");
            var screen = App.WaitFor("Wintertoernooi");
            Assert.Contains("Agenda", screen);
        }

        [Fact]
        public void MapShowsTheLocationsAndItsInfoWindowOpensTheContact()
        {
            using var server = App.Home();
            App.Tap("Locaties");
            // The markers are the locations of the chosen branch (Centrum) and those of no branch.
            var map = App.WaitFor("Sportpark Oost (Amsterdam) >");
            Assert.DoesNotContain("Amsterdam Noord", map);
            App.Tap("Amsterdam Centrum (Amsterdam) >");
            var screen = App.WaitFor("Damrak 1, 1012 LG, Amsterdam");
            Assert.Contains("020-1234567", screen);
        }

        [Fact]
        public void GalleryShowsThePhotosAndAThumbnailOpensTheCarousel()
        {
            using var server = App.Home();
            App.Tap("Fotoalbum");
            App.WaitFor("PreviewView");
            AndroidHost.Device.Run(() => AndroidHost.Screen.Tap(AndroidHost.Screen.All(AndroidHost.Device.Top.Window.DecorView).First(v => v.GetType().Name == "PreviewView")));
            var screen = App.WaitFor("Zomerfeest");
            Assert.Contains("[page 0/2]", screen);
        }

        // The agenda as the event3 template without the filter screen shows it (EventActivity).
        static void OpenEventsByDate()
        {
            AndroidHost.Device.Run(() => Configuration.I.GetAppSection("103").DesignTemplate = "event3");
            App.Setting("HideEventFilterScreen", "1");
            App.Open("103");
        }

        // The page of the detail screen's web view, once it is filled.
        static string Html()
        {
            App.WaitFor(" html=\"");
            string html = null;
            AndroidHost.Device.Run(() => html = ((Android.Webkit.WebView)AndroidHost.Screen.Find(AndroidHost.Device.Top, "contentdetail_webview")).Data);
            return html;
        }
    }
}
