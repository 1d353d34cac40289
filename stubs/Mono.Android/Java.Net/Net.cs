// Stand-in for Java.Net (Mono.Android): URL with OpenStream over .NET HTTP, and the network exceptions.
using System;
using System.IO;
using System.Net.Http;

namespace Java.Net
{
    public class UnknownHostException : Java.IO.IOException { public UnknownHostException(string m) : base(m) { } }
    public class MalformedURLException : Java.IO.IOException { public MalformedURLException(string m) : base(m) { } }

    public class URL : Java.Lang.Object
    {
        static readonly HttpClient http = new HttpClient();
        readonly Uri u;
        public URL(string spec) { if (!Uri.TryCreate(spec, UriKind.Absolute, out u)) throw new MalformedURLException(spec == null ? "null" : "no protocol: " + spec); }
        /// <summary>The resource's bytes (file: from disk, http(s): fetched).</summary>
        public Stream OpenStream()
        {
            // A missing file throws System.IO.FileNotFoundException here, not Java's.
            if (u.IsFile) return File.OpenRead(u.LocalPath);
            try
            {
                var r = http.GetAsync(u).GetAwaiter().GetResult();
                // Any non-success status gives FileNotFoundException, where Java reserves it for
                // 404 and 410.
                if (!r.IsSuccessStatusCode) throw new Java.IO.FileNotFoundException(u.ToString());
                return new MemoryStream(r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult());
            }
            catch (HttpRequestException e) when (e.InnerException is System.Net.Sockets.SocketException s && s.SocketErrorCode == System.Net.Sockets.SocketError.HostNotFound)
            { throw new UnknownHostException("Unable to resolve host \"" + u.Host + "\""); }
            catch (HttpRequestException e) { throw new Java.IO.IOException(e.Message); }
        }
        public URLConnection OpenConnection() => u.Scheme.StartsWith("http") ? new HttpURLConnection(this) : new URLConnection(this);
        public override string ToString() => u.ToString();
    }
}

namespace Java.Net
{
    public enum HttpStatus { Ok = 200, MovedPerm = 301, MovedTemp = 302, BadRequest = 400, Unauthorized = 401, Forbidden = 403, NotFound = 404, InternalError = 500 }
    public class URLConnection : Java.Lang.Object
    {
        protected readonly URL Url;
        internal URLConnection(URL u) { Url = u; }
        public virtual void Connect() { }
    }
    /// <summary>One request, made on Connect (or when the response code is read).</summary>
    public class HttpURLConnection : URLConnection
    {
        static readonly HttpClient http = new HttpClient();
        HttpResponseMessage resp;
        internal HttpURLConnection(URL u) : base(u) { }
        public string RequestMethod { get; set; } = "GET";
        public override void Connect()
        {
            if (resp != null) return;
            // A failed host lookup gives a plain IOException here, where Java throws
            // UnknownHostException.
            try { resp = http.Send(new HttpRequestMessage(new HttpMethod(RequestMethod), Url.ToString())); }
            catch (HttpRequestException e) { throw new Java.IO.IOException(e.Message); }
        }
        public HttpStatus ResponseCode { get { Connect(); return (HttpStatus)(int)resp.StatusCode; } }
        public void Disconnect() => resp?.Dispose();
    }
}
