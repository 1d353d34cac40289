/*
 * These tests drive filtered search, web page sections and form sections, then read the server's
 * data file through server.Data to see what was stored. Sections are opened either from the
 * running configuration by id or as new sections added by App.OpenNew. The local Start helper
 * launches a form screen directly with intent extras. Each form test expects exactly one stored
 * record, so Single() fails if a send is lost or repeated.
 */
using System.Linq;
using System.Text.Json.Nodes;
using AndroidHost;
using MobileCMS_DTO;
using Velrivel.CMSApi;
using Xunit;

namespace CMSApp.Tests
{
    // Filtered search, web pages, Forms sections and the CMS forms (jobs C6, C8-C11, D1-D5).
    public class WebFormsTests
    {
        /// <summary>Starts a screen as the app's buttons do (a fragment screen inside its host activity).</summary>
        static void Start(System.Type screen, string sectionId = null, string ordersOverview = null) => Device.Run(() =>
        {
            var intent = new Android.Content.Intent(Device.Top, screen);
            // OrdersOverview carries the order lines as a JSON array string (see the order test).
            if (ordersOverview != null) intent.PutExtra("OrdersOverview", ordersOverview);
            intent.PutExtra("CustomTitle", "1");
            if (sectionId != null) intent.PutExtra("SectionId", sectionId);
            // The intent is converted before it starts, because a fragment screen can't be started
            // as an activity on its own.
            Device.Top.StartActivity(ActivityHelper.ConvertToActivityIntent(Device.Top, intent));
        });

        /// <summary>Opens the job of the vacancies (a JobList section) from its list; returns the detail's page.</summary>
        static string OpenJob()
        {
            // The section is added with id 113 and the job1 and detail1 templates; the test's
            // checks on the detail page depend on detail1.
            App.OpenNew(ContentType.JobList, "Vacatures", id: "113", template: "job1", detailTemplate: "detail1");
            App.WaitFor("Categorie | Alle");
            // The search runs with the untouched default filters.
            App.Tap("btnSearch");
            App.WaitFor("Sportinstructeur");
            App.Row(0);
            // Waiting for "<h1>" in a WebView's address or HTML means the detail page has loaded;
            // its text is returned so callers can check the HTML.
            return App.WaitForWebView("<h1>");
        }

        [Fact]
        public void FilteredSearchPicksACategoryAndListsItsEvents()
        {
            using var server = App.Home();
            App.Open("103");
            App.WaitFor("Categorie | Alle");
            // Row 1 of listFilters opens the category choices; row 0, used below, is the month
            // filter.
            App.Row(1, "listFilters");
            App.WaitFor("Cultuur");
            App.Tap("Cultuur");
            App.WaitFor("Categorie | Cultuur");
            // An explicit "Alle maanden" is the untouched default.
            App.Row(0, "listFilters");
            App.WaitFor("Alle maanden");
            App.Tap("Alle maanden");
            App.WaitFor("btnSearch");
            App.Tap("btnSearch");
            // Only events of the chosen category remain, so Wintertoernooi must be missing.
            // Compare the hidden-filter test, where it is listed.
            var screen = App.WaitFor("Open podium");
            Assert.DoesNotContain("Wintertoernooi", screen);
        }

        [Fact]
        public void SocialMediaShowsTheBranchsFacebookAndTwitterPages()
        {
            using var server = App.Home();
            App.Open("106");
            // Before any tap, WebViewContent already shows the first social page.
            App.WaitFor("WebView #WebViewContent [url=https://twitter.com/sportcentrum]");
            App.Tap("Facebook");
            var screen = App.WaitFor("WebView #webViewSocial1 [url=https://m.facebook.com/sportcentrum]");
            // After the tap, WebViewContent is rendered as gone while webViewSocial1 shows the
            // second page.
            Assert.Contains("WebViewContent [gone", screen);
        }

        [Fact]
        public void OnlineAppointmentsOpenTheBranchsBookingPage()
        {
            using var server = App.Home();
            // Data1 ends in /algemeen, but the test expects /centrum, so the page for the selected
            // branch is shown instead of the section's own URL.
            App.OpenNew(ContentType.OnlineAppointments, "Afspraken", "https://afspraken.example/algemeen", id: "950");
            App.WaitFor("url=https://afspraken.example/centrum");
        }

        [Fact]
        public void CmsFormIsFilledAndSentToTheServer()
        {
            using var server = App.Home();
            App.Open("105");
            App.WaitFor("hint=\"Bericht\"");
            App.Fill("Jan Jansen", "jan@example.com", "Wanneer is de sporthal open?");
            // Index 1 of the ControlItems spinner must be the option sent as Activiteiten, which
            // the check at 362 looks for.
            Device.Run(() => ((Android.Widget.Spinner)Screen.Find(Device.Top, "ControlItems")).SetSelection(1));
            App.Tap("btnSend");
            App.WaitFor("Het formulier is verstuurd.");
            var sent = server.Data["FormSubmissions"].AsArray().Single().ToJsonString();
            Assert.Contains("Jan Jansen", sent);
            Assert.Contains("Activiteiten", sent);
        }

        [Fact]
        public void EmbeddedWebPagesCarryTheDevicesIdAndRegisterIt()
        {
            using var server = App.Home();
            App.OpenNew(ContentType.Webshop_MiraLor, "Menu", "https://menu.example/shop", id: "950");
            // The shop URL gets "/id=" and the miraLor_hash preference appended. The preference is
            // read only after the page has opened, so the app must already have stored it.
            App.WaitFor("url=https://menu.example/shop/id=" + UserDataHelper.Prefs_GetString("miraLor_hash", "?"));
            Device.Back();
            App.OpenNew(ContentType.School_Contact, "Oudergesprek", "https://gesprek.example/?s=1", id: "951");
            // The second page gets the PasswordHash of its stored value as the h parameter, joined
            // with & because Data1 already has a query string.
            var hash = Helper.PasswordHash(UserDataHelper.Prefs_GetString("schoolGesprek_hash", "?"));
            App.WaitFor("url=https://gesprek.example/?s=1&h=" + hash);
            // Finding the hash in ThirdPartyData shows that the device was registered with the
            // server.
            Assert.Contains(hash, server.Data["ThirdPartyData"].ToJsonString());
        }

        [Fact]
        public void ContactFormSectionShowsTheFormsPageAndSendsIt()
        {
            using var server = App.Home();
            App.OpenNew(ContentType.ContactForm, "Contactformulier", id: "950");
            App.WaitFor("hint=\"Bericht\"");
            App.Fill("Piet", "piet@example.com", "0612345678", "Bel me terug");
            App.Tap("Versturen");
            App.WaitFor("verstuurd");
            var sent = server.Data["FormSubmissions"].AsArray().Single().ToJsonString();
            Assert.Contains("Bel me terug", sent);
            // The section has no Data1, yet the submission has to be addressed to the centrum
            // contact address.
            Assert.Contains("\"EmailTo\":\"centrum@example.com\"", sent);
        }

        [Fact]
        public void VideoCvApplicationIsSentToTheJobAddress()
        {
            using var server = App.Home();
            // With JobApplyCarerix at 0, the application goes out as a form by email through
            // button 1; the next test sets it to 1 and uses button 3.
            App.Setting("JobApplyCarerix", "0");
            var job = OpenJob();
            Assert.Contains("<h1>Sportinstructeur</h1><p class=\"sub\">Fitness - Amsterdam</p>", job);
            App.Tap("contentdetail_favoritibutton1");
            App.WaitFor("buttonUploadImage");
            App.Fill("Anna", "de Vries", "anna@example.com", "Ik solliciteer graag.");
            App.Tap("btnSend");
            App.WaitFor("Het formulier is verstuurd.");
            var sent = server.Data["FormSubmissions"].AsArray().Single().ToJsonString();
            // The submission has to go to the job address, not to the branch's.
            Assert.Contains("\"EmailTo\":\"jobs@example.com\"", sent);
            Assert.Contains("Ik solliciteer graag.", sent);
        }

        [Fact]
        public void CarerixApplicationIsStoredByTheServer()
        {
            using var server = App.Home();
            App.Setting("JobApplyCarerix", "1");
            OpenJob();
            App.Tap("contentdetail_favoritibutton3");
            App.WaitFor("btnSend");
            App.Fill("Kees", "Bakker", "kees@example.com", "linkedin.com/in/kees", "Graag!");
            App.Tap("btnSend");
            // The label is looked up from the app's resources, so this check follows the app's own
            // text.
            App.WaitFor(Device.Application.GetString(Resource.String.Label_Send));
            // This path stores to JobApplications, not FormSubmissions.
            var apply = server.Data["JobApplications"].AsArray().Single().ToJsonString();
            Assert.Contains("J-77", apply);
            Assert.Contains("kees@example.com", apply);
        }

        [Fact]
        public void OrderIsSentToTheOrderAddress()
        {
            using var server = App.Home();
            // Section 105 and two order lines are passed, and both lines must appear on the form.
            Start(typeof(CustomForm_PlaceOrderActivity), "105", "[\"2x Spinning\",\"1x Yoga\"]");
            App.WaitFor("2x Spinning");
            App.Fill("Bakkerij Kees", "Kees", "Bakker", "kees@example.com", "0612345678");
            App.Tap("btnSend");
            App.WaitFor(Device.Application.GetString(Resource.String.OrderPlace_EmailSent));
            // Answering the sent-notice dialog closes it before the server data is read.
            App.Answer("positive");
            var sent = server.Data["FormSubmissions"].AsArray().Single().ToJsonString();
            Assert.Contains("\"EmailTo\":\"orders@example.com\"", sent);
            Assert.Contains("1x Yoga", sent);
        }

        [Fact]
        public void ProspectTipIsStoredByTheServer()
        {
            using var server = App.Home();
            // The form screen reads CurrentContentObject, so it must be set before Start. Val1 is
            // the text waited for at 446.
            Configuration.I.CurrentContentObject = new ContentObject { Title = "Tip", Val1 = "Tip een nieuwe klant" };
            Start(typeof(InfoFormActivity));
            App.WaitFor("Tip een nieuwe klant");
            App.Fill("Klaas", "klaas@example.com", "0611111111", "Jan", "jan@example.com", "Zoekt een sportschool");
            App.Tap("btnSend");
            App.WaitFor(Device.Application.GetString(Resource.String.form_message));
            Assert.Contains("Zoekt een sportschool", server.Data["Prospects"].AsArray().Single().ToJsonString());
        }

        [Fact]
        public void ASentCmsFormIsOfferedForRefillNextTime()
        {
            using var server = App.Home();
            App.Open("105");
            App.WaitFor("hint=\"Bericht\"");
            App.Fill("Jan Jansen", "jan@example.com", "Eerste vraag");
            App.Tap("btnSend");
            App.WaitFor("Het formulier is verstuurd.");
            Device.Back();
            App.Open("105");
            // When the form is opened again after a send, the app first asks whether to refill it.
            App.WaitFor(Device.Application.GetString(Resource.String.awno));
            App.Answer(Device.Application.GetString(Resource.String.Ja));
            // Both earlier answers must be back in their fields.
            var screen = App.WaitFor("EditText \"Jan Jansen\"");
            Assert.Contains("EditText \"Eerste vraag\"", screen);
        }

        [Fact]
        public void HiddenFilterScreenListsAllResultsAtOnce()
        {
            using var server = App.Home();
            // With HideEventFilterScreen at 1, the filter screen is skipped and the unfiltered
            // results show straight away, including both categories' events.
            App.Setting("HideEventFilterScreen", "1");
            App.Open("103");
            var screen = App.WaitFor("Open podium");
            Assert.Contains("Wintertoernooi", screen);
        }
    }
}
