// Test helpers: the CMS server replacement in its own process on a free loopback port, and the app
// on the device stand-in, started the way the README starts them.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;
using Android.Views;
using AndroidHost;
using Velrivel.CMSApi;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CMSApp.Tests
{
    public sealed class Server : IDisposable
    {
        readonly Process process;
        public string Url { get; }
        public string DataFile { get; }

        /// <summary>Serves a copy of the sample data, changed first by edit when given.</summary>
        public Server(Action<JsonNode> edit = null)
        {
            var port = FreePort();
            DataFile = Path.Combine(Path.GetTempPath(), "cms-" + Guid.NewGuid().ToString("N") + ".json");
            var data = JsonNode.Parse(File.ReadAllText(Path.Combine(Root, "stubs/CMSServer/sample-data.json")));
            edit?.Invoke(data);
            File.WriteAllText(DataFile, data.ToJsonString());
            var dll = Path.Combine(AppContext.BaseDirectory, "CMSServer.dll");
            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --port {port} --data \"{DataFile}\"")
                { RedirectStandardOutput = true, UseShellExecute = false });
            var line = process.StandardOutput.ReadLine();
            Assert.Contains("listening", line ?? "");
            Url = $"http://127.0.0.1:{port}/";
        }

        public JsonNode Data => JsonNode.Parse(File.ReadAllText(DataFile));

        public void Dispose() { try { process.Kill(); } catch { } }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static string Root
        {
            get
            {
                var d = new DirectoryInfo(AppContext.BaseDirectory);
                while (!File.Exists(Path.Combine(d.FullName, "CMSApp.slnx"))) d = d.Parent;
                return d.FullName;
            }
        }
    }

    public static class App
    {
        /// <summary>A fresh install (an empty data folder), or with dataDir a new launch on that device data:
        /// the configuration loaded anew, pointed at serviceUrl.</summary>
        public static void Start(string serviceUrl, string dataDir = null)
        {
            Configuration.ServiceUrlOverride = serviceUrl;
            typeof(Configuration).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            Device.Start(typeof(MainApp).Assembly, dataDir ?? Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N")));
        }

        public static string Screen => Device.Top == null ? "" : AndroidHost.Screen.Render(Device.Top);

        /// <summary>Waits until the screen shows text (the app works on its own thread and the server).</summary>
        public static string WaitFor(string text, int ms = 15000)
        {
            var s = "";
            Until(() => (s = Screen).Contains(text), ms);
            if (!s.Contains(text)) Assert.Fail("the screen never showed '" + text + "':\n" + Screen);
            return s;
        }

        /// <summary>Waits until done holds or ms pass (the assertion after it says what was missed).</summary>
        public static void Until(Func<bool> done, int ms = 5000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); !done() && DateTime.Now < end;) Thread.Sleep(100);
        }

        public static void Tap(string idOrText) => Device.Run(() =>
        {
            var v = AndroidHost.Screen.Find(Device.Top, idOrText) ?? throw new Exception("no view '" + idOrText + "' on:\n" + Screen);
            AndroidHost.Screen.Tap(v);
        });

        public static void Type(string id, string text) => Device.Run(() => ((Android.Widget.TextView)AndroidHost.Screen.Find(Device.Top, id)).Text = text);

        public static void Answer(string button) => Device.Run(() => AndroidHost.Screen.AnswerDialog(button));

        /// <summary>Waits until a dialog shows and answers it with its positive button.</summary>
        public static void Confirm()
        {
            Until(() => AndroidHost.Screen.Dialogs.Count > 0);
            Answer("positive");
        }

        /// <summary>Answers every open dialog with its negative button (the poll prompt, notices).</summary>
        public static void DismissDialogs()
        {
            while (AndroidHost.Screen.Dialogs.Count > 0) Answer("negative");
        }

        /// <summary>Starts on a fresh install against server, picks the first branch and waits for the home.</summary>
        public static string StartAtHome(Server server, string homeText = "Over ons")
        {
            Start(server.Url);
            WaitFor("Amsterdam Centrum");
            DismissDialogs();
            Row(0);
            var home = WaitFor(homeText);
            DismissDialogs();
            return home;
        }

        /// <summary>A new server (its data changed by edit first) and a fresh install on its home.</summary>
        public static Server Home(Action<JsonNode> edit = null)
        {
            var server = new Server(edit);
            StartAtHome(server);
            return server;
        }

        /// <summary>A setting of the running configuration, as the CMS would have configured it.</summary>
        public static void Setting(string key, string value) => Device.Run(() =>
        {
            var a = Configuration.I.AppConfig.AppSettings;
            a.RemoveAll(k => k.Key == key);
            a.Add(new MobileCMS_DTO.Objects.KeyValue(key, value));
        });

        /// <summary>Adds a section to the running configuration and opens it as its menu tile does.</summary>
        public static void OpenNew(MobileCMS_DTO.ContentType type, string name, string data1 = null, MobileCMS_DTO.ContentType specific = default, string id = "900",
            string template = "", string detailTemplate = null) => Device.Run(() =>
        {
            var s = new MobileCMS_DTO.Objects.AppSection { Id = id, Name = name, SectionType = type, Data1 = data1, ContentSpecificValue = specific,
                DesignTemplate = template, DesignDetailTemplate = detailTemplate };
            Configuration.I.AppConfig.AppSections.Add(s);
            new SectionStarter(Device.Top, Device.Top.Intent).Start(s);
        });

        /// <summary>Opens a swim-school family section, logs in as the sample parent and opens the child Tim Jansen.</summary>
        public static void OpenSwimChild()
        {
            OpenNew(MobileCMS_DTO.ContentType.GymSyx, "Zwemles");
            WaitFor("edittext_email");
            Type("edittext_email", "ouder");
            Type("edittext_password", "zwem123");
            Tap("login_btn");
            WaitFor("Tim Jansen");
            Tap("Tim Jansen");
            WaitFor("Zwemdiploma A");
        }

        /// <summary>Types into the shown text fields of the screen, in order.</summary>
        public static void Fill(params string[] texts) => Device.Run(() =>
        {
            var fields = AndroidHost.Screen.All(Device.Top.Window.DecorView).OfType<Android.Widget.EditText>().Where(v => v.IsShown).ToList();
            for (int i = 0; i < texts.Length; i++) fields[i].Text = texts[i];
        });

        /// <summary>Waits until a WebView on the screen holds text in its address or HTML; returns them.</summary>
        public static string WaitForWebView(string text)
        {
            string r = "";
            Until(() =>
            {
                Device.Run(() => r = string.Join("\n", AndroidHost.Screen.All(Device.Top.Window.DecorView)
                    .OfType<Android.Webkit.WebView>().Select(w => w.Url + " " + w.Data)));
                return r.Contains(text);
            }, 15000);
            Assert.Contains(text, r);
            return r;
        }

        /// <summary>Opens a section as a tap on its menu tile does (SectionStarter).</summary>
        public static void Open(MobileCMS_DTO.ContentType type, string name, string id = "900") => Device.Run(() =>
            new SectionStarter(Device.Top, Device.Top.Intent).Start(new MobileCMS_DTO.Objects.AppSection { Id = id, Name = name, SectionType = type }));

        /// <summary>Opens a section of the running configuration as a tap on its menu tile does.</summary>
        public static void Open(string id) => Device.Run(() => new SectionStarter(Device.Top, Device.Top.Intent).Start(Configuration.I.GetAppSection(id)));

        /// <summary>A push as Google Play Services delivers it (category: the app's package).</summary>
        public static void Push(string alert, string extra) => Device.Run(() => Device.SendBroadcast(
            new Android.Content.Intent("com.google.android.c2dm.intent.RECEIVE").AddCategory(Android.App.Application.Context.PackageName)
                .PutExtra("alert", alert).PutExtra("extra", extra)));

        public static void Row(int index, string listId = null) => Device.Run(() =>
        {
            var list = listId != null ? (Android.Widget.AdapterView)AndroidHost.Screen.Find(Device.Top, listId)
                : AndroidHost.Screen.All(Device.Top.Window.DecorView).OfType<Android.Widget.AdapterView>().First(l => l.IsShown);
            list.PerformItemClick(list.GetChildAt(index), index, list.GetItemIdAtPosition(index));
        });
    }
}
