// Stand-in for Xamarin.Auth (signed web requests): Request sends an HTTP request for an account;
// OAuth2Request adds the account's access_token to the address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Xamarin.Auth
{
    public class Request
    {
        HttpWebRequest prepared;

        public Request(string method, Uri url, IDictionary<string, string> parameters = null, Account account = null)
        {
            Method = method; Url = url; Account = account;
            Parameters = parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(parameters);
        }

        public string Method { get; }
        public Uri Url { get; }
        public IDictionary<string, string> Parameters { get; }
        public Account Account { get; }

        bool HasBody => Method == "POST" || Method == "PUT";

        static string Form(IEnumerable<KeyValuePair<string, string>> p) => string.Join("&", p.Select(x => Uri.EscapeDataString(x.Key) + "=" + Uri.EscapeDataString(x.Value ?? "")));

        protected virtual Uri GetPreparedUrl()
        {
            if (HasBody || Parameters.Count == 0) return Url;
            return Url.WithQuery(Form(Parameters));
        }

        /// <summary>The request that GetResponseAsync sends; callers may add headers to it first.</summary>
        protected virtual HttpWebRequest GetPreparedWebRequest()
        {
            if (prepared == null)
            {
                prepared = (HttpWebRequest)WebRequest.Create(GetPreparedUrl());
                prepared.Method = Method;
            }
            return prepared;
        }

        public virtual Task<Response> GetResponseAsync() => Task.Run(() =>
        {
            var req = GetPreparedWebRequest();
            if (HasBody)
            {
                var body = Encoding.UTF8.GetBytes(Form(Parameters));
                req.ContentType = "application/x-www-form-urlencoded";
                using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            }
            return new Response((HttpWebResponse)req.GetResponse());
        });
    }

    public class OAuth2Request : Request
    {
        public OAuth2Request(string method, Uri url, IDictionary<string, string> parameters, Account account) : base(method, url, parameters, account) { }

        protected override Uri GetPreparedUrl()
        {
            var u = base.GetPreparedUrl();
            if (Account != null && Account.Properties.TryGetValue("access_token", out var token))
                u = u.WithQuery("access_token=" + Uri.EscapeDataString(token));
            return u;
        }
    }

    /// <summary>A request for an OAuth1 account (the account comes from a sign-in, which never succeeds here).</summary>
    public class OAuth1Request : Request
    {
        /// <summary>
        /// No OAuth1 signature or Authorization header is added, and includeMultipartsInSignature
        /// is ignored, where Xamarin.Auth signs the request with the account's tokens.
        /// </summary>
        public OAuth1Request(string method, Uri url, IDictionary<string, string> parameters, Account account, bool includeMultipartsInSignature = false) : base(method, url, parameters, account) { }
    }

    static class UriQuery
    {
        /// <summary>The address with query appended to the query it already has.</summary>
        internal static Uri WithQuery(this Uri u, string query) => new Uri(u + (u.Query.Length > 0 ? "&" : "?") + query);
    }

    public class Response
    {
        readonly HttpWebResponse response;
        public Response(HttpWebResponse response) { this.response = response; }

        public string GetResponseText()
        {
            using (var r = new StreamReader(response.GetResponseStream())) return r.ReadToEnd();
        }
    }
}
