// Stand-in for Android.Net (Mono.Android): Uri, and the connectivity of the device (which is that of
// the host network: always connected).
using System;
using System.Linq;

namespace Android.Net
{
    /// <summary>
    /// Uri keeps the string exactly as given and reads its parts through System.Uri; connectivity
    /// always reports the device as online.
    /// </summary>
    public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        sealed class U : Uri { public U(string s) : base(s) { } }
        readonly string s; readonly System.Uri u;
        protected Uri(string s) { this.s = s; System.Uri.TryCreate(s, UriKind.Absolute, out u); }
        public static Uri Parse(string uriString) => new U(uriString ?? throw new Java.Lang.NullPointerException("uriString"));
        public static Uri FromFile(Java.IO.File file) => new U(new System.Uri(file.AbsolutePath).AbsoluteUri);
        public static string Encode(string s) => s == null ? null : System.Uri.EscapeDataString(s);
        public string Scheme => u?.Scheme ?? (s.IndexOf(':') is int i && i > 0 ? s.Substring(0, i) : null);
        public string Host => u?.Host;
        public string Path => u == null ? null : u.IsFile ? u.LocalPath : System.Uri.UnescapeDataString(u.AbsolutePath);
        public override string ToString() => s;
        public override bool Equals(object o) => o is Uri x && x.s == s;
        public override int GetHashCode() => s.GetHashCode();
    }

    public enum ConnectivityType { Mobile = 0, Wifi = 1, Ethernet = 9 }
    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected { get; internal set; }
    }
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>
        /// Always a new, connected NetworkInfo, whereas Android returns null when no network is
        /// active.
        /// </summary>
        public NetworkInfo ActiveNetworkInfo => new NetworkInfo { IsConnected = true };
    }
}
