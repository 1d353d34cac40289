/*
 * Drives single screens and the forms page through the device host as a user would, and checks
 * what they show, store in preferences or send to the test server. Each test starts from App.Home,
 * which returns a disposable server whose JSON data can be changed before launch and read back
 * afterwards. Preferences are seeded through Pref before a screen opens and read back with
 * UserDataHelper once the screen has acted. Pixel decodes the signature image that the forms test
 * finds among the server's submissions.
 */
using System.Linq;
using AndroidHost;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;
using Xunit;

namespace CMSApp.Tests
{
    // Screens and Forms pages that were missing from the first commit (JOBS.md (a)), reached as a user reaches them.
    public class ScreensTests
    {
        /// <summary>
        /// Wraps the edit session in Device.Run so the start, write and end calls run together in
        /// one call on the device side.
        /// </summary>
        static void Pref(string key, string value) => Device.Run(() =>
        {
            UserDataHelper.Prefs_StartEdit(); UserDataHelper.Prefs_PutString(key, value); UserDataHelper.Prefs_EndEdit();
        });

        [Fact]
        public void AppViewerLoadsTheAppWhoseIdIsTyped()
        {
            // The first app's config gets a distinct name, so the final assertion can only pass if
            // the viewer loaded that app from the server.
            using var server = App.Home(d => d["Apps"][0]["Config"]["AppName"] = "Bekeken app");
            App.Setting("IsAppViewer", "1");
            Device.Run(() => Device.Top.StartActivity(new Android.Content.Intent(Device.Top, typeof(MainActivity))));
            // The viewer starts together with the menu that MainActivity opens on top of it.
            Device.WaitIdle();
            // Backing out of that menu uncovers the viewer's code field.
            Device.Back();
            App.WaitFor("txtAppCode");
            App.Type("txtAppCode", "1");
            App.Tap("btnStartApp");
            // Loading follows the tap rather than finishing inside it, so the name is polled
            // before the assertion.
            App.Until(() => Configuration.I.AppConfig.AppName == "Bekeken app", 10000);
            Assert.Equal("Bekeken app", Configuration.I.AppConfig.AppName);
        }

        [Fact]
        public void FitnessVoordeelpasShowsTheStoredCardData()
        {
            using var server = App.Home();
            Pref("fitnessvoordeel_user", "FV-123");
            Pref("fitnessvoordeel_data", "Geldig tot 31-12-2027");
            App.OpenNew(ContentType.GymFitnessVoordeelpas, "Voordeelpas");
            // The seeded data pref is the text the screen must show; the user id must appear
            // beside it.
            var screen = App.WaitFor("Geldig tot 31-12-2027");
            Assert.Contains("FV-123", screen);
            // Without card data the login opens; it keeps the user, the card data and no readable password.
            Pref("fitnessvoordeel_data", "");
            Device.Back();
            App.OpenNew(ContentType.GymFitnessVoordeelpas, "Voordeelpas");
            App.WaitFor("edittext_email");
            App.Type("edittext_email", "pashouder");
            App.Type("edittext_password", "pas123");
            App.Tap("login_btn");
            App.Until(() => UserDataHelper.Prefs_GetString("fitnessvoordeel_user", "") == "pashouder", 10000);
            // The data pref was emptied above, so this longer card number can only come from the
            // login's result.
            Assert.Contains("FV-123456", UserDataHelper.Prefs_GetString("fitnessvoordeel_data", ""));
            // The stored password may be present, but not as the plain Base64 of what was typed.
            Assert.NotEqual(System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("pas123")), UserDataHelper.Prefs_GetString("fitnessvoordeel_pass", ""));
        }

        [Fact]
        public void KlikschemaOpensTheStoredPortal()
        {
            using var server = App.Home();
            // The portal address comes only from this preference, not from the section.
            Pref("klikschema_url", "https://klikschema.example/portal");
            App.OpenNew(ContentType.GymKlikschemaLogin, "Klikschema");
            App.WaitForWebView("https://klikschema.example/portal");
        }

        [Fact]
        public void LifestyleClubLoadsTheSectionsPage()
        {
            using var server = App.Home();
            // Here the third argument supplies the address that the web view must load.
            App.OpenNew(ContentType.GymClub, "Leefstijlclub", "https://club.example/leefstijl");
            App.WaitForWebView("https://club.example/leefstijl");
        }

        [Fact]
        public void WeatherRadarWithoutAnAddressLoadsTheRadarSite()
        {
            using var server = App.Home();
            // No address is stored, so the screen falls back to a fixed radar site.
            App.OpenNew(ContentType.WeatherRadar, "Buienradar");
            App.WaitForWebView("https://www.buienradar.nl/");
        }

        [Fact]
        public void PersonalInboxShowsEveryReceivedPush()
        {
            using var server = App.Home();
            foreach (var alert in new[] { "Morgen gesloten", "Les verzet", "Nieuw rooster" })
            {
                // Each push carries the PI flag, and WaitIdle lets each one be handled before the
                // next arrives.
                App.Push(alert, "{\"PI\":1}");
                Device.WaitIdle();
            }
            App.OpenNew(ContentType.PersonalInbox, "Berichten");
            var inbox = App.WaitFor("Nieuw rooster");
            Assert.Contains("Morgen gesloten", inbox);
            Assert.Contains("Les verzet", inbox);
            // A push sets this flag (see ShellTests), so false proves that opening the inbox
            // cleared it.
            Assert.False(UserDataHelper.Prefs_GetBool("personal_inbox_push", true));
        }

        [Fact]
        public void ADrawnSignatureIsSentWithTheForm()
        {
            // The first form is made to require a signature, which adds the signature button to
            // it.
            using var server = App.Home(d => d["Forms"][0]["Form"]["NeedsSignature"] = true);
            App.Open("105");
            App.WaitFor("hint=\"Bericht\"");
            App.Tap("formSignatureBtn");
            App.WaitFor("btnSave");
            // Three touch points form one stroke; (80, 40) is one of them and is checked in the
            // PNG below.
            Device.Run(() => Screen.Touch(Screen.Find(Device.Top, "SignatureView"), (10f, 5f), (80f, 40f), (150f, 75f)));
            App.Tap("btnSave");
            App.WaitFor("formSignatureBtn");
            App.Fill("Jan Jansen", "jan@example.com", "Graag bellen");
            // Picks the second entry of the choice list so that the form can be sent.
            Device.Run(() => ((Android.Widget.Spinner)Screen.Find(Device.Top, "ControlItems")).SetSelection(1));
            App.Tap("btnSend");
            App.WaitFor("Het formulier is verstuurd.");
            // Single fails if the submission holds no signature element or more than one.
            var signature = server.Data["FormSubmissions"][0]["Form"]["Elements"].AsArray().Single(e => (string)e["Id"] == "form_signature");
            var png = System.Convert.FromBase64String((string)signature["Data"]);
            Assert.Equal(0x000000, Pixel(png, 80, 40)); // on the stroke
            // (150, 150) lies below the lowest touch point at y 75, so it must stay white.
            Assert.Equal(0xFFFFFF, Pixel(png, 150, 150)); // the white pad beside it
            // Opened again, the earlier answers are declined: the form still builds.
            App.Open("105");
            App.WaitFor("eerder ingevuld");
            App.Answer("Nee");
            App.WaitFor("buttonUploadImage");
        }

        /// <summary>RGB of a pixel of an 8-bit RGBA PNG whose rows are unfiltered.</summary>
        static int Pixel(byte[] png, int x, int y)
        {
            // Reads a big-endian 32-bit value, the form that PNG uses for chunk lengths and the
            // IHDR width.
            int Be(int i) => png[i] << 24 | png[i + 1] << 16 | png[i + 2] << 8 | png[i + 3];
            var idat = new System.IO.MemoryStream();
            // Starts after the 8-byte signature; each chunk takes 4 length, 4 type, its data and 4
            // CRC bytes, hence the 12 + length step.
            for (int i = 8; i < png.Length; i += 12 + Be(i))
                if (System.Text.Encoding.ASCII.GetString(png, i + 4, 4) == "IDAT") idat.Write(png, i + 8, Be(i));
            idat.Position = 0;
            var raw = new System.IO.MemoryStream();
            using (var z = new System.IO.Compression.ZLibStream(idat, System.IO.Compression.CompressionMode.Decompress)) z.CopyTo(raw);
            // Be(16) is the width in IHDR; each row holds a filter byte and 4 bytes per pixel, so
            // for a width of 200 pixel (80, 40) lies at 40 * 801 + 1 + 320 = 32361.
            var b = raw.ToArray(); int o = y * (1 + 4 * Be(16)) + 1 + 4 * x;
            // Keeps R, G and B and drops alpha.
            return b[o] << 16 | b[o + 1] << 8 | b[o + 2];
        }

        [Fact]
        public void LoginScreenSendsAnAccountRequest()
        {
            using var server = App.Home();
            // These three settings make the information screen show the register button.
            App.Setting("AppUseCombinedGroups", "1");
            App.Setting("ThirdPartyLoginType", "1");
            App.Setting("BossBasic", "1");
            App.OpenNew(ContentType.GymInformationScreen, "Mijn gegevens");
            App.WaitFor("register_btn");
            App.Tap("register_btn");
            App.WaitFor("hint=\"Voornaam\"");
            App.Fill("Piet", "Puk", "piet@example.com", "0612345678");
            App.Tap("Versturen");
            App.Until(() => server.Data["FormSubmissions"].AsArray().Count > 0, 10000);
            var sent = server.Data["FormSubmissions"].AsArray().Single().ToJsonString();
            // The request is sent as a form submission whose JSON carries this type and the typed
            // e-mail address.
            Assert.Contains("loginrequest", sent);
            Assert.Contains("piet@example.com", sent);
        }

        [Fact]
        public void SwimChildSettingsMakeTheChildTheDefaultProfile()
        {
            using var server = App.Home();
            App.OpenSwimChild();
            Device.Run(() => Screen.PickMenu(Device.Top, "Instellingen"));
            App.WaitFor("Profiel opslaan");
            App.Tap("Profiel opslaan");
            App.WaitFor("Je profiel is opgeslagen.");
            Assert.NotEqual("", UserDataHelper.Prefs_GetString("syx_personid_default", ""));
            // The "x" default stops a missing selection from matching the default, which must be
            // non-empty.
            Assert.Equal(UserDataHelper.Prefs_GetString("syx_personid_selected", "x"), UserDataHelper.Prefs_GetString("syx_personid_default", ""));
        }

        [Fact]
        public void ClassBoardDetailImageOpensTheCarousel()
        {
            // Single fails unless the server data holds exactly one content item with that id; the
            // image set here is what the carousel shows.
            using var server = App.Home(d => d["Content"].AsArray().Single(c => (int)c["Id"] == 1601)["Object"]["ImageLarge"] = "artis.jpg");
            App.Setting("ClassBoardSkipSocialLogin", "1");
            App.OpenNew(ContentType.ClassBoard, "Klassenbord", id: "112");
            App.WaitFor("Groep 5");
            App.Tap("linear_contact_row");
            App.WaitFor("Vrijdag gaan we met de hele groep naar Artis.");
            App.Tap("groupItemBottomStrip");
            App.WaitFor("btn_ClassBoardDetail_Fab");
            App.Tap("btn_ClassBoardDetail_Fab");
            App.WaitFor("Button \"1/1\""); // one page per image
        }
    }
}
