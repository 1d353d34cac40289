// Stand-in for Android.OS.Bundle (Mono.Android): a key/value map of extras and saved state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    /// <summary>
    /// A Bundle is held as a dictionary: each Put replaces any earlier value under its key, and
    /// each typed get returns its default when the key is null, absent or holds a value of another
    /// type.
    /// </summary>
    public interface IParcelable : Android.Runtime.IJavaObject { }

    public sealed class Bundle : Java.Lang.Object, IParcelable
    {
        internal readonly Dictionary<string, object> map = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(Bundle b) { if (b != null) PutAll(b); }
        public int Size() => map.Count;
        public bool IsEmpty => map.Count == 0;
        public ICollection<string> KeySet() => map.Keys.ToList();
        public bool ContainsKey(string key) => key != null && map.ContainsKey(key);
        public void Remove(string key) => map.Remove(key);
        public void Clear() => map.Clear();
        public void PutAll(Bundle b) { foreach (var kv in b.map) map[kv.Key] = kv.Value; }
        internal void Set(string k, object v) => map[k] = v;
        internal T Val<T>(string k, T def) => k != null && map.TryGetValue(k, out var v) && v is T t ? t : def;
        public Java.Lang.Object Get(string key) => Java.Lang.Object.Wrap(Val<object>(key, null));
        public void PutString(string k, string v) => Set(k, v);
        public void PutInt(string k, int v) => Set(k, v);
        public void PutLong(string k, long v) => Set(k, v);
        public void PutBoolean(string k, bool v) => Set(k, v);
        public void PutIntArray(string k, int[] v) => Set(k, v);
        public void PutStringArrayList(string k, IList<string> v) => Set(k, v);
        public void PutBundle(string k, Bundle v) => Set(k, v);
        public string GetString(string k) => Val<string>(k, null);
        public string GetString(string k, string def) => Val<string>(k, null) ?? def;
        public int GetInt(string k, int def = 0) => Val(k, def);
        public long GetLong(string k, long def = 0) => Val(k, def);
        public bool GetBoolean(string k, bool def = false) => Val(k, def);
        public float GetFloat(string k, float def = 0) => Val(k, def);
        public byte[] GetByteArray(string k) => Val<byte[]>(k, null);
        public int[] GetIntArray(string k) => Val<int[]>(k, null);
        public string[] GetStringArray(string k) => Val<string[]>(k, null);
        public IList<string> GetStringArrayList(string k) => Val<IList<string>>(k, null);
        public Bundle GetBundle(string k) => Val<Bundle>(k, null);
        public Java.Lang.Object GetParcelable(string k) => Val<object>(k, null) as Java.Lang.Object;
        public override string ToString() => "Bundle[{" + string.Join(", ", map.Select(kv => kv.Key + "=" + kv.Value)) + "}]";
    }
}
