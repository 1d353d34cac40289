// Stand-in for Android.Content ISharedPreferences, ContentResolver and ClipboardManager (Mono.Android).
// Preferences live in <DataDir>/shared_prefs/<name>.xml, written on Commit/Apply.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        float GetFloat(string key, float defValue);
        bool GetBoolean(string key, bool defValue);
        ICollection<string> GetStringSet(string key, ICollection<string> defValues);
    }
    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();
        /// <summary>
        /// Only file paths and media store image rows resolve; Android opens any content provider's
        /// uri.
        /// </summary>
        static string PathOf(Android.Net.Uri uri) => uri.Scheme == "file" || uri.Scheme == null ? uri.Path
            : Android.Provider.MediaStore.Images.Media.Rows().FirstOrDefault(r => ContentUris.WithAppendedId(Android.Provider.MediaStore.Images.Media.ExternalContentUri, r.Id).Equals(uri)).File
                ?? throw new Java.IO.FileNotFoundException("No content provider: " + uri);
        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(PathOf(uri));
        /// <summary>The media store's images, filtered by a selection "<column> = ?" on _id or title.</summary>
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            // Any uri but the images table throws here, while Android routes it to its content
            // provider.
            if (!uri.Equals(Android.Provider.MediaStore.Images.Media.ExternalContentUri)) throw new Java.Lang.IllegalArgumentException("Unknown URL " + uri);
            var column = selection?.Split('=')[0].Trim();
            var rows = Android.Provider.MediaStore.Images.Media.Rows().Where(r => column == null || (column == "_id" ? r.Id.ToString() : r.Title) == selectionArgs[0]);
            return new Android.Database.Cursor(rows.Select(r => projection.Select(c => c == "_id" ? (object)r.Id : r.Title).ToArray()).ToList());
        }
    }
    public static class ContentUris
    {
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id) => Android.Net.Uri.Parse(contentUri + "/" + id);
    }

    public class ClipData : Java.Lang.Object
    {
        public string Label { get; private set; }
        public string Text { get; private set; }
        public static ClipData NewPlainText(string label, string text) => new ClipData { Label = label, Text = text };
    }
    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }
        public string Text { get => PrimaryClip?.Text; set => PrimaryClip = ClipData.NewPlainText("", value); }
    }
}

namespace AndroidHost
{
    using Android.Content;
    /// <summary>Shared preference files, one object per name as on Android.</summary>
    internal sealed class Prefs : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, Prefs> open = new Dictionary<string, Prefs>();
        internal static void Reset() { lock (open) open.Clear(); }
        public static Prefs Get(string name)
        {
            lock (open)
            {
                var path = Path.Combine(Device.DataDir, "shared_prefs", (name ?? "null") + ".xml");
                if (open.TryGetValue(path, out var p)) return p;
                return open[path] = new Prefs(path);
            }
        }
        readonly string file; readonly Dictionary<string, object> map = new Dictionary<string, object>();
        Prefs(string file)
        {
            this.file = file;
            if (!File.Exists(file)) return;
            foreach (var e in XDocument.Load(file).Root.Elements())
            {
                var n = (string)e.Attribute("name"); var v = (string)e.Attribute("value");
                map[n] = e.Name.LocalName switch
                {
                    "int" => int.Parse(v), "long" => long.Parse(v), "float" => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture),
                    "boolean" => bool.Parse(v), "set" => e.Elements().Select(x => x.Value).ToList(), _ => (object)e.Value
                };
            }
        }
        T V<T>(string k, T d) { lock (map) return k != null && map.TryGetValue(k, out var v) ? (v is T t ? t : throw new Java.Lang.ClassCastException(v.GetType().Name + " cannot be cast to " + typeof(T).Name)) : d; }
        public IDictionary<string, object> All { get { lock (map) return new Dictionary<string, object>(map); } }
        public bool Contains(string key) { lock (map) return map.ContainsKey(key); }
        public string GetString(string key, string defValue) => V(key, defValue);
        public int GetInt(string key, int defValue) => V(key, defValue);
        public long GetLong(string key, long defValue) => V(key, defValue);
        public float GetFloat(string key, float defValue) => V(key, defValue);
        public bool GetBoolean(string key, bool defValue) => V(key, defValue);
        public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => V(key, defValues);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        void Save()
        {
            XElement root;
            lock (map)
                root = new XElement("map", map.Select(kv => kv.Value switch
                {
                    string s => new XElement("string", new XAttribute("name", kv.Key), s),
                    bool b => new XElement("boolean", new XAttribute("name", kv.Key), new XAttribute("value", b ? "true" : "false")),
                    float f => new XElement("float", new XAttribute("name", kv.Key), new XAttribute("value", f.ToString("R", System.Globalization.CultureInfo.InvariantCulture))),
                    ICollection<string> set => new XElement("set", new XAttribute("name", kv.Key), set.Select(x => new XElement("string", x))),
                    _ => new XElement(kv.Value is long ? "long" : "int", new XAttribute("name", kv.Key), new XAttribute("value", kv.Value))
                }));
            lock (this) { Directory.CreateDirectory(Path.GetDirectoryName(file)); new XDocument(root).Save(file); }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly Prefs p; readonly Dictionary<string, object> changes = new Dictionary<string, object>(); bool clear;
            static readonly object Removed = new object();
            public Editor(Prefs p) { this.p = p; }
            ISharedPreferencesEditor S(string k, object v) { changes[k] = v ?? Removed; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => S(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => S(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => S(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => S(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => S(key, value);
            public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => S(key, values?.ToList());
            public ISharedPreferencesEditor Remove(string key) => S(key, null);
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            public bool Commit()
            {
                lock (p.map)
                {
                    if (clear) p.map.Clear();
                    foreach (var kv in changes) if (kv.Value == Removed) p.map.Remove(kv.Key); else p.map[kv.Key] = kv.Value;
                    changes.Clear(); clear = false;
                }
                p.Save(); return true;
            }
            /// <summary>
            /// Writes at once, like Commit, whereas Android's Apply writes in the background.
            /// </summary>
            public void Apply() => Commit();
        }
    }
}
