// Stand-in for an Android device: loads the built app (CMSApp), starts it on the host stand-in
// (AndroidHost.Device), prints the screen on top as text after each step and takes typed commands from
// standard input (a person or a piped script).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Views;
using Android.Widget;
using AndroidHost;
using Host = AndroidHost.Device;

static class Program
{
    const string Help = "commands: tap <id|text|hint|type> [#n] | type <id|\"hint\"|n> <text> | stroke <view> x,y x,y.. | row <i> [list-id] | "
        + "back | dialog <button|item> | menu [item] | link <url> | notifications | notification <i> | scan <text> | token | "
        + "broadcast [local] <action> [key=value..] | start <activity> [key=value..] | push <alert|\"alert\"> [extra] | wait [ms] | show | quit   (# comment)";
    sealed class DeviceError : Exception { public DeviceError(string m) : base(m) { } }
    static IList<IMenuItem> menu;
    static int logSeen;
    static string after;
    const string Fatal = "E/AndroidRuntime: FATAL EXCEPTION: ";

    static int Main(string[] args)
    {
        string data = "device-data"; bool fresh = false;
        for (int i = 0; i < args.Length; i++)
            if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
            else if (args[i] == "--fresh") fresh = true;
            else { Console.WriteLine("usage: Device [--data DIR] [--fresh]"); return 2; }
        data = Path.GetFullPath(data);
        if (fresh && Directory.Exists(data)) Directory.Delete(data, true);
        Directory.CreateDirectory(data);
        var app = Assembly.Load(new AssemblyName("CMSApp"));
        try { Host.Start(app, data); } catch (Exception e) { Report(e); }
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            var sp = line.IndexOf(' ');
            var cmd = sp < 0 ? line : line.Substring(0, sp);
            var rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            if (cmd == "quit") break;
            if (!Step(cmd, rest)) { Console.WriteLine(Help); continue; }
            Show();
        }
        Environment.Exit(0);
        return 0;
    }

    // The key=value words after the first as string extras, as an intent from outside the app carries them.
    static Android.Content.Intent WithExtras(Android.Content.Intent intent, IEnumerable<string> words)
    {
        // Every extra is put as a string, with the text before the first '=' as its key; adb's am
        // start on a device can also send typed extras (for example --ei for an int or --ez for a
        // bool).
        foreach (var x in words.Skip(1)) intent.PutExtra(x.Substring(0, x.IndexOf('=')), x.Substring(x.IndexOf('=') + 1));
        return intent;
    }

    static bool Step(string cmd, string rest)
    {
        switch (cmd)
        {
            case "tap": Do(() => Screen.Tap(Find(rest), buttonsTakeTap: true)); break;
            case "type":
                {
                    if (!Quoted(rest, out var id, out var text)) { var sp = rest.IndexOf(' '); id = sp < 0 ? rest : rest.Substring(0, sp); text = sp < 0 ? "" : rest.Substring(sp + 1); }
                    Do(() => { if (Field(id) is EditText t) t.Text = text; else throw new DeviceError("'" + id + "' is not a text field"); });
                    break;
                }
            case "stroke":
                {
                    var p = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
                    var pts = new List<(float, float)>();
                    while (p.Count > 1 && Point(p[^1]) is (float, float) pt) { pts.Insert(0, pt); p.RemoveAt(p.Count - 1); }
                    if (pts.Count < 2) return false;
                    Do(() => { if (!Screen.Touch(Find(string.Join(" ", p)), pts.ToArray())) throw new DeviceError("the view takes no touch"); });
                    break;
                }
            case "link":
                if (rest == "") return false;
                Do(() => (Screen.All(Top().Window.DecorView).OfType<Android.Webkit.WebView>().FirstOrDefault(w => w.IsShown)
                    ?? throw new DeviceError("no web page on the screen")).FollowLink(rest));
                break;
            case "notifications":
                lock (Host.Notifications) after = Host.Notifications.Count == 0 ? "Notifications: (none)" : string.Join(Environment.NewLine,
                    Host.Notifications.Select((n, k) => "Notification [" + k + "] " + n.Title + " - " + n.Text));
                return true;
            case "notification":
                {
                    if (!int.TryParse(rest, out var k)) return false;
                    Do(() =>
                    {
                        Android.App.Notification n;
                        lock (Host.Notifications) n = k >= 0 && k < Host.Notifications.Count ? Host.Notifications[k] : throw new DeviceError("no notification " + k);
                        n.ContentIntent?.Send();
                        if (n.AutoCancel) lock (Host.Notifications) Host.Notifications.Remove(n);
                    });
                    break;
                }
            case "scan":
                if (rest == "") return false;
                // A ZXing scan on a device reads a code through the camera; here the command sets
                // in advance the result that the next scan returns, always as a QR code with no
                // raw bytes and no result points.
                ZXing.Mobile.MobileBarcodeScanner.NextResult = new ZXing.Result(rest, null, null, ZXing.BarcodeFormat.QR_CODE);
                after = "Camera: the next scan sees QR code \"" + rest + "\"";
                return true;
            case "token":
                // On a device, Google Play services raises this action when the app's instance id
                // token needs refreshing; this command sends it whenever it is typed, as an
                // ordinary broadcast.
                Do(() => Host.SendBroadcast(new Android.Content.Intent("com.google.android.gms.iid.InstanceID")));
                break;
            case "broadcast":
                {
                    var p = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
                    var local = p.Count > 0 && p[0] == "local";
                    if (local) p.RemoveAt(0);
                    if (p.Count == 0 || p.Skip(1).Any(x => x.IndexOf('=') <= 0)) return false;
                    var intent = WithExtras(new Android.Content.Intent(p[0]), p);
                    Do(() => { if (local) Android.Support.V4.Content.LocalBroadcastManager.GetInstance(Host.Application).SendBroadcast(intent); else Host.SendBroadcast(intent); });
                    break;
                }
            case "start":
                {
                    var p = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (p.Length == 0 || p.Skip(1).Any(x => x.IndexOf('=') <= 0)) return false;
                    var name = p[0];
                    Do(() =>
                    {
                        // An intent from outside names a registered screen; the screen on top starts it (a fragment screen in its host).
                        var t = Host.App.GetTypes().FirstOrDefault(x => x.GetCustomAttribute<Android.App.ActivityAttribute>() is Android.App.ActivityAttribute a
                            && (x.FullName == name || x.Name == name || a.Name == name)) ?? throw new DeviceError("the app registers no activity '" + name + "'");
                        var intent = WithExtras(new Android.Content.Intent(Host.Application, t).AddFlags(Android.Content.ActivityFlags.NewTask), p);
                        if (Host.Top != null) Host.Top.StartActivity(intent);
                        else if (typeof(Android.App.Activity).IsAssignableFrom(t)) Host.Application.StartActivity(intent);
                        else throw new DeviceError("'" + name + "' is a fragment screen: it opens in its host activity, so start it while the app is running");
                    });
                    break;
                }
            case "row":
                {
                    var p = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                    if (p.Length == 0 || !int.TryParse(p[0], out var i)) return false;
                    Do(() => Row(i, p.Length > 1 ? p[1].Trim() : null));
                    break;
                }
            case "back":
                Do(() => { if (Screen.Dialogs.Count > 0) Screen.AnswerDialog("back"); else Host.Back(); });
                break;
            case "dialog":
                if (rest == "") return false;
                Do(() => { if (Screen.Dialogs.Count == 0) throw new DeviceError("no dialog is open"); Screen.AnswerDialog(rest); });
                break;
            case "menu":
                if (rest == "")
                {
                    Do(() => menu = Screen.Menu(Top()));
                    after = menu == null || menu.Count == 0 ? "Menu: (none)" : string.Join(Environment.NewLine,
                        menu.Select((m, k) => "Menu [" + k + "] " + m.TitleFormatted));
                    return true;
                }
                Do(() =>
                {
                    var pick = int.TryParse(rest, out var k) && menu != null && k >= 0 && k < menu.Count ? menu[k].TitleFormatted : rest;
                    Screen.PickMenu(Top(), pick);
                });
                break;
            case "push":
                {
                    if (!Quoted(rest, out var alert, out var extra))
                    {
                        var cut = rest.IndexOf(" {", StringComparison.Ordinal);
                        alert = cut > 0 ? rest.Substring(0, cut) : rest; extra = cut > 0 ? rest.Substring(cut + 1) : null;
                    }
                    // A GCM message reaches a device as this broadcast, carrying each key of the
                    // message's data as an extra along with fields such as from; this command sets
                    // only alert and, when given, extra, both as strings.
                    var intent = new Android.Content.Intent("com.google.android.c2dm.intent.RECEIVE");
                    intent.PutExtra("alert", alert);
                    if (!string.IsNullOrEmpty(extra)) intent.PutExtra("extra", extra);
                    Do(() => Host.SendBroadcast(intent));
                    break;
                }
            case "wait":
                {
                    var ms = 1000;
                    if (rest != "" && !int.TryParse(rest, out ms)) return false;
                    System.Threading.Thread.Sleep(ms);
                    Do(() => { });
                    break;
                }
            case "show": break;
            default: return false;
        }
        return true;
    }

    static Android.App.Activity Top() => Host.Top ?? throw new DeviceError("no activity is showing");

    /// <summary>A command's first word in quotes ("a b" rest): the quoted words and the rest after them.</summary>
    static bool Quoted(string s, out string first, out string after)
    {
        int cut = s.StartsWith("\"") ? s.IndexOf('"', 1) : -1;
        first = cut > 0 ? s.Substring(1, cut - 1) : null; after = cut > 0 ? s.Substring(cut + 1).Trim() : null;
        return cut > 0;
    }

    /// <summary>The shown view that matches (id name, text, hint or view type); "what #n" takes the n-th match (from 0).</summary>
    static View Find(string what)
    {
        int n = 0, cut = what.LastIndexOf(" #", StringComparison.Ordinal);
        if (cut > 0 && int.TryParse(what.Substring(cut + 2), out n)) what = what.Substring(0, cut).Trim();
        if (what == "") throw new DeviceError("say which view");
        var all = Screen.FindAll(Top(), what);
        if (all.Count == 0) throw new DeviceError("no view '" + what + "' on the screen");
        var shown = all.Where(v => v.IsShown).ToList();
        if (shown.Count == 0) throw new DeviceError("'" + what + "' is not shown");
        return n >= 0 && n < shown.Count ? shown[n] : throw new DeviceError("no match #" + n + " of '" + what + "' (matches #0..#" + (shown.Count - 1) + ")");
    }

    /// <summary>A text field: the n-th shown one of the open dialog, else of the screen, or found as views are.</summary>
    static View Field(string what)
    {
        if (!int.TryParse(what, out var n)) return Find(what);
        var root = Screen.Dialogs.Count > 0 ? Screen.Dialogs[^1].Window.DecorView : Top().Window.DecorView;
        var fields = Screen.All(root).OfType<EditText>().Where(v => v.IsShown).ToList();
        return n >= 0 && n < fields.Count ? fields[n] : throw new DeviceError("no text field " + n + " (fields 0.." + (fields.Count - 1) + ")");
    }

    static (float, float)? Point(string s)
    {
        var xy = s.Split(',');
        var f = System.Globalization.CultureInfo.InvariantCulture;
        return xy.Length == 2 && float.TryParse(xy[0], System.Globalization.NumberStyles.Float, f, out var x)
            && float.TryParse(xy[1], System.Globalization.NumberStyles.Float, f, out var y) ? (x, y) : null;
    }

    static void Row(int i, string name)
    {
        if (name != null)
        {
            var v = Find(name);
            if (v is Android.Support.V4.View.ViewPager vp) { vp.CurrentItem = i; return; }
            if (!(v is AdapterView named)) throw new DeviceError("'" + name + "' is not a list");
            Click(named, i);
            return;
        }
        var roots = Screen.Dialogs.AsEnumerable().Reverse().Select(d => d.Window.DecorView).Append(Top().Window.DecorView);
        var list = roots.SelectMany(Screen.All).OfType<AdapterView>().FirstOrDefault(a => a.IsShown) ?? throw new DeviceError("no list on the screen");
        Click(list, i);
    }

    static void Click(AdapterView a, int i)
    {
        if (i < 0 || i >= a.ChildCount) throw new DeviceError("no row " + i + " (rows 0.." + (a.ChildCount - 1) + ")");
        a.PerformItemClick(a.GetChildAt(i), i, a.GetItemIdAtPosition(i));
    }

    static void Do(Action a)
    {
        try { Host.Run(a); } catch (Exception e) { Report(e); }
    }

    static void Report(Exception e)
    {
        while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null) e = e.InnerException;
        if (e is DeviceError || e.TargetSite?.DeclaringType == typeof(Screen)) { Console.WriteLine("error: " + e.Message); return; }
        Console.WriteLine("APP CRASHED: " + e.GetType().FullName + ": " + e.Message);
        foreach (var l in (e.StackTrace ?? "").Split('\n').Select(x => x.Trim()).TakeWhile(x => !x.StartsWith("at Program.") && !x.StartsWith("---")).Take(6))
            Console.WriteLine("    " + l);
    }

    static void Show()
    {
        PrintLog();
        string text = null;
        try { Host.Run(() => text = Host.Top == null ? "(no app screen: the app has ended)\n" : Screen.Render(Host.Top)); }
        catch (Exception e) { Report(e); text = "== " + Host.Top?.GetType().Name + ": (the screen crashed while drawing; try back)\n"; }
        PrintLog();
        Console.Write(text);
        if (after != null) Console.WriteLine(after);
        after = null;
        Console.WriteLine();
    }

    static void PrintLog()
    {
        List<string> log; lock (Host.Log) { log = Host.Log.Skip(logSeen).ToList(); logSeen = Host.Log.Count; }
        foreach (var l in log)
            if (l.StartsWith(Fatal))
            {
                var t = l.Substring(Fatal.Length).Split('\n');
                Console.WriteLine("APP CRASHED: " + t[0].Trim());
                foreach (var f in t.Skip(1).Take(6)) Console.WriteLine("    " + f.Trim());
            }
            else if (!(l.Length > 2 && l[1] == '/' && "VDIWE".Contains(l[0])) || l.StartsWith("E/AndroidRuntime")) Console.WriteLine("log: " + l);
    }
}
