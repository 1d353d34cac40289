// Stand-in for the Android resource table (Mono.Android host): reads the app's embedded resources
// (Resources/layout, Resources/values, Resources/drawable, Assets) and maps ids to names through the
// app's Resource designer class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;

namespace AndroidHost
{
    internal static class Res
    {
        static Assembly app;
        static Dictionary<int, (string kind, string name)> names;
        static Dictionary<string, int> ids, fw;
        static Dictionary<string, string> files;
        static Dictionary<string, XElement> values;
        static Dictionary<string, int> exactIds;
        static Android.Content.Res.Resources resources;
        static Android.Content.Res.AssetManager assets;
        static readonly object gate = new object();
        static readonly Dictionary<string, string> kinds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
            ["Dimension"] = "dimen", ["Animation"] = "anim", ["Boolean"] = "bool", ["Attribute"] = "attr", ["Animator"] = "animator" };

        /// <summary>Shared Resources/Assets objects for every Context.</summary>
        public static Android.Content.Res.Resources Resources => resources ??= new Android.Content.Res.Resources(Assets, new Android.Util.DisplayMetrics(), new Android.Content.Res.Configuration());
        public static Android.Content.Res.AssetManager Assets => assets ??= new Android.Content.Res.AssetManager();

        /// <summary>The app assembly: the one carrying [ResourceDesigner(IsApplication=true)].</summary>
        public static Assembly App
        {
            get => app ??= AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetCustomAttributes<ResourceDesignerAttribute>().Any(r => r.IsApplication));
            set { app = value; names = null; files = null; values = null; }
        }

        static void Load()
        {
            if (names != null) return;
            lock (gate)
            {
                if (names != null) return;
                var n = new Dictionary<int, (string, string)>(); var x = new Dictionary<string, int>(); var i = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase); var w = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                var f = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                var v = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);
                void Table(Type designer, bool own)
                {
                    if (designer == null) return;
                    foreach (var nt in designer.GetNestedTypes())
                    {
                        if (nt.Name == "Styleable") continue;
                        var kind = kinds.TryGetValue(nt.Name, out var k) ? k : nt.Name.ToLowerInvariant();
                        foreach (var fi in nt.GetFields(BindingFlags.Public | BindingFlags.Static))
                            if (fi.FieldType == typeof(int))
                            {
                                var val = (int)fi.GetValue(null);
                                n[val] = (kind, fi.Name);
                                (own ? i : w)[kind + "/" + fi.Name] = val;
                                if (own) x[kind + "/" + fi.Name] = val;
                            }
                    }
                }
                Table(typeof(Android.Resource), false);
                var a = App;
                if (a != null)
                {
                    var rd = a.GetCustomAttributes<ResourceDesignerAttribute>().FirstOrDefault(r => r.IsApplication);
                    Table(rd == null ? null : a.GetType(rd.FullName), true);
                    foreach (var r in a.GetManifestResourceNames())
                    {
                        var p = r.Replace('\\', '/');
                        if (!p.StartsWith("Resources/", StringComparison.OrdinalIgnoreCase)) { f[p] = r; continue; }
                        var parts = p.Split('/');
                        if (parts.Length == 3)
                        {
                            // Qualifiers after the first dash are dropped, so drawable-hdpi/x and
                            // drawable/x share one key and the unqualified file wins. Android
                            // picks among them by device configuration.
                            var dir = parts[1].Split('-')[0]; var nm = Path.GetFileNameWithoutExtension(parts[2]);
                            // Only the unqualified values folder is read, so values-en or
                            // values-v21 entries are ignored. Android would choose them by locale
                            // or API level.
                            if (parts[1] == "values")
                                try
                                {
                                    using var s = a.GetManifestResourceStream(r);
                                    foreach (var e in XDocument.Load(s).Root.Elements())
                                    {
                                        var t = e.Name.LocalName; var name = (string)e.Attribute("name");
                                        if (name == null) continue;
                                        t = t == "item" ? (string)e.Attribute("type") ?? "item" : t.EndsWith("-array") ? "array" : t == "declare-styleable" ? "styleable" : t;
                                        v[t + "/" + name] = e;
                                    }
                                }
                                catch { }
                            else if (dir != "values" && (!f.ContainsKey(dir + "/" + nm) || parts[1] == dir)) f[dir + "/" + nm] = r;
                        }
                    }
                }
                files = f; values = v; ids = i; exactIds = x; fw = w; names = n;
            }
        }

        // Names are case-sensitive (id WebView1 is not id webview); a name in another case is found as a fallback.
        public static int Id(string kind, string name) { Load(); return exactIds.TryGetValue(kind + "/" + name, out var v) || ids.TryGetValue(kind + "/" + name, out v) ? v : 0; }
        public static (string kind, string name) Name(int id)
        {
            Load();
            if (names.TryGetValue(id, out var r)) return r;
            throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
        }
        public static string IdName(int id) { Load(); return id != 0 && id != -1 && names.TryGetValue(id, out var r) && r.kind == "id" ? r.name : null; }

        /// <summary>The embedded file for a resource id ("layout/main" -> Resources/layout/main.xml), or null.</summary>
        public static Stream File(int id) { var (k, n) = Name(id); return File(k, n); }
        public static Stream File(string kind, string name) { Load(); return files.TryGetValue(kind + "/" + name, out var r) ? App.GetManifestResourceStream(r) : null; }
        public static Stream Asset(string path)
        {
            Load();
            return files.TryGetValue("Assets/" + path.TrimStart('/'), out var r) ? App.GetManifestResourceStream(r) : throw new FileNotFoundException(path);
        }

        public static XElement Value(int id) { var (k, n) = Name(id); return Value(k, n) ?? throw new Android.Content.Res.Resources.NotFoundException(k + "/" + n); }
        public static XElement Value(string kind, string name)
        {
            Load();
            if (values.TryGetValue(kind + "/" + name, out var e)) return e;
            return kind == "color" && values.TryGetValue("drawable/" + name, out e) || kind == "drawable" && values.TryGetValue("color/" + name, out e) ? e : null;
        }

        /// <summary>Resolves "@kind/name" and "?attr" references in a value to their text.</summary>
        public static string Text(string s, int depth = 0)
        {
            if (s == null || depth > 8 || s.Length < 2 || s[0] != '@') return s == null ? null : s.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n");
            var (k, n) = Ref(s);
            // A framework reference such as @android:string/ok yields its bare name ok, whereas
            // Android gives the framework's localized text.
            if (k == "android") return n;
            var e = Value(k, n);
            return e == null ? "" : Text(e.Value.Trim(), depth + 1);
        }
        public static (string kind, string name) Ref(string s)
        {
            var t = s.TrimStart('@', '+'); var c = t.IndexOf(':'); var sl = t.IndexOf('/');
            if (c >= 0 && c < sl) { if (t.StartsWith("android")) return ("android", t.Substring(sl + 1)); t = t.Substring(c + 1); sl = t.IndexOf('/'); }
            return sl < 0 ? ("", t) : (t.Substring(0, sl), t.Substring(sl + 1));
        }
        /// <summary>Id of "@+id/name", "@id/name", "@android:id/name" or a number.</summary>
        public static int RefId(string s)
        {
            if (string.IsNullOrEmpty(s)) return 0;
            if (s[0] != '@') return int.TryParse(s, out var v) ? v : 0;
            var t = s.TrimStart('@', '+'); var sl = t.IndexOf('/'); var kind = t.Substring(0, sl); var name = t.Substring(sl + 1);
            if (!kind.StartsWith("android:")) return Id(kind, name);
            Load(); kind = kind.Substring(8);
            return fw.TryGetValue(kind + "/" + name, out var x) || fw.TryGetValue(kind + "/" + Pascal(name), out x) ? x : 0;
        }
        static string Pascal(string n) => string.Concat(n.Split('_').Select(p => p.Length == 0 ? p : char.ToUpper(p[0]) + p.Substring(1)));

        public static int Color(string s)
        {
            s = Text(s)?.Trim();
            if (string.IsNullOrEmpty(s)) return 0;
            // Only white and black are known by name, and any other name gives 0. Android's
            // Color.parseColor knows more names and throws on an unknown one.
            if (s[0] != '#') return s == "white" ? -1 : s == "black" ? unchecked((int)0xff000000) : 0;
            var h = s.Substring(1);
            if (h.Length <= 4) h = string.Concat(h.Select(ch => new string(ch, 2)));
            var v = Convert.ToUInt32(h, 16);
            return unchecked((int)(h.Length == 6 ? v | 0xff000000 : v));
        }
        public static float Dimen(string s)
        {
            s = Text(s)?.Trim();
            if (string.IsNullOrEmpty(s)) return 0;
            var num = new string(s.TakeWhile(ch => char.IsDigit(ch) || ch == '.' || ch == '-').ToArray());
            float.TryParse(num, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f);
            var d = Resources.DisplayMetrics;
            // Units other than sp, dp and dip, such as pt, in and mm, are taken as pixels, while
            // Android's TypedValue.applyDimension scales them as well.
            return s.EndsWith("sp") ? f * d.ScaledDensity : s.EndsWith("dp") || s.EndsWith("dip") ? f * d.Density : f;
        }

        /// <summary>Java-style format (%s, %d, %1$s, %.2f) applied with .NET formatting.</summary>
        public static string Format(string fmt, object[] args)
        {
            int next = 0;
            return System.Text.RegularExpressions.Regex.Replace(fmt, @"%(?:(\d+)\$)?(?:\.(\d+))?([sdf%])", m =>
            {
                if (m.Groups[3].Value == "%") return "%";
                var i = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                // A missing argument prints null, where Java's String.format throws. Specifiers
                // other than s, d, f and %% stay in the text as written.
                var a = i < args.Length ? args[i] : null;
                return m.Groups[3].Value == "f" && a != null ? Convert.ToDouble(a.ToString(), System.Globalization.CultureInfo.InvariantCulture).ToString("F" + (m.Groups[2].Success ? m.Groups[2].Value : "6")) : a?.ToString() ?? "null";
            });
        }
        public static byte[] Bytes(Stream s) { if (s == null) return null; using var m = new MemoryStream(); s.CopyTo(m); s.Dispose(); return m.ToArray(); }

        static XElement Xml(byte[] b) { try { return b.Length > 3 && (b[0] == '<' || b[0] == 0xEF && b[3] == '<') ? XDocument.Load(new MemoryStream(b)).Root : null; } catch { return null; } }
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        /// <summary>A layer-list item: its android:drawable, else its shape as a GradientDrawable of the shape's solid colour.</summary>
        static Android.Graphics.Drawables.Drawable Layer(XElement item)
        {
            if ((string)item.Attribute(A + "drawable") is string r) return Drawable(RefId(r));
            var g = new Android.Graphics.Drawables.GradientDrawable();
            // Only the shape's solid colour is kept, so the gradients, strokes, corners and insets
            // Android would draw are dropped.
            if ((string)item.Descendants("solid").FirstOrDefault()?.Attribute(A + "color") is string c) g.SetColor(Color(c));
            return g;
        }

        /// <summary>Drawable for an id: a color value gives a ColorDrawable, a layer-list XML file a LayerDrawable, an image
        /// file a blank BitmapDrawable.</summary>
        public static Android.Graphics.Drawables.Drawable Drawable(int id)
        {
            // Framework ids below 0x7f000000 give a transparent ColorDrawable here, while Android
            // returns the framework's own drawable.
            if ((uint)id < 0x7f000000) return new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent);
            var (k, n) = Name(id);
            var e = Value(k, n);
            if (e != null) return new Android.Graphics.Drawables.ColorDrawable(new Android.Graphics.Color(Color(e.Value)));
            var bytes = Bytes(File(k, n));
            if (bytes == null) return new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent);
            // Only layer-list XML is built. Shape or selector files, which Android inflates to
            // GradientDrawable or StateListDrawable, fall through to the bitmap decoder.
            if (Xml(bytes) is XElement x && x.Name.LocalName == "layer-list")
                return new Android.Graphics.Drawables.LayerDrawable(x.Elements("item").Select(Layer).ToArray()) { Name = n };
            var b = Android.Graphics.BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length) ?? Android.Graphics.Bitmap.CreateBitmap(1, 1, Android.Graphics.Bitmap.Config.Argb8888);
            return new Android.Graphics.Drawables.BitmapDrawable(b) { Name = n };
        }
    }
}
