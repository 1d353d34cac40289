// Stand-in for Xamarin.Auth (OAuth1/OAuth2 sign-in): sign-in is a service. GetUI opens a web page
// at the provider's authorize address; no provider is reachable from the device, so a sign-in never
// succeeds: leaving the page completes it as not authenticated.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;

namespace Xamarin.Auth
{
    public delegate Task<string> GetUsernameAsyncFunc(IDictionary<string, string> accountProperties);

    public class AuthenticatorCompletedEventArgs : EventArgs
    {
        public AuthenticatorCompletedEventArgs(Account account) { Account = account; }
        public bool IsAuthenticated => Account != null;
        public Account Account { get; }
    }

    public class AuthenticatorErrorEventArgs : EventArgs
    {
        public AuthenticatorErrorEventArgs(string message) { Message = message; }
        public string Message { get; }
    }

    public abstract class Authenticator
    {
        static readonly Dictionary<int, Authenticator> open = new Dictionary<int, Authenticator>();
        static int next;

        public string Title { get; set; }
        public event EventHandler<AuthenticatorCompletedEventArgs> Completed;
        public event EventHandler<AuthenticatorErrorEventArgs> Error;

        /// <summary>The address the sign-in page opens.</summary>
        protected abstract Uri PageUrl { get; }

        public Intent GetUI(Context context)
        {
            var i = new Intent(context, typeof(WebAuthenticatorActivity));
            lock (open) { open[++next] = this; i.PutExtra(WebAuthenticatorActivity.KeyExtra, next); }
            return i;
        }

        internal static Authenticator Take(int key) { lock (open) { open.Remove(key, out var a); return a; } }
        internal string Url => PageUrl.AbsoluteUri;
        internal void OnCancelled() => Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(null));
    }

    public class OAuth2Authenticator : Authenticator
    {
        readonly string clientId, scope;
        readonly Uri authorizeUrl, redirectUrl;

        public OAuth2Authenticator(string clientId, string scope, Uri authorizeUrl, Uri redirectUrl, GetUsernameAsyncFunc getUsernameAsync = null)
            : this(clientId, null, scope, authorizeUrl, redirectUrl) { }

        /// <summary>
        /// The client secret, the access-token address and the user-name function are ignored, and
        /// the page always asks for response_type=token, where Xamarin.Auth asks for a code when an
        /// access-token address is given.
        /// </summary>
        public OAuth2Authenticator(string clientId, string clientSecret, string scope, Uri authorizeUrl, Uri redirectUrl, Uri accessTokenUrl = null, GetUsernameAsyncFunc getUsernameAsync = null)
        {
            this.clientId = clientId; this.scope = scope; this.authorizeUrl = authorizeUrl; this.redirectUrl = redirectUrl;
        }

        protected override Uri PageUrl => authorizeUrl.WithQuery(
            "client_id=" + Uri.EscapeDataString(clientId ?? "") + "&redirect_uri=" + Uri.EscapeDataString(redirectUrl.AbsoluteUri) +
            "&response_type=token&scope=" + Uri.EscapeDataString(scope ?? ""));
    }

    public class OAuth1Authenticator : Authenticator
    {
        readonly Uri authorizeUrl;

        /// <summary>
        /// Only the authorize address is kept: no request token is fetched first, and the page
        /// opens without the oauth_token query that Xamarin.Auth adds to it.
        /// </summary>
        public OAuth1Authenticator(string consumerKey, string consumerSecret, Uri requestTokenUrl, Uri authorizeUrl, Uri accessTokenUrl, Uri callbackUrl)
        {
            this.authorizeUrl = authorizeUrl;
        }

        protected override Uri PageUrl => authorizeUrl;
    }

    /// <summary>The sign-in page: a web view at the provider's address.</summary>
    [Activity(Label = "Sign in")]
    public class WebAuthenticatorActivity : Activity
    {
        internal const string KeyExtra = "xamarin.auth.authenticator";
        Authenticator auth;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            auth = Authenticator.Take(Intent.GetIntExtra(KeyExtra, 0));
            if (auth == null) { Finish(); return; }
            if (auth.Title != null) Title = auth.Title;
            var web = new WebView(this);
            SetContentView(web);
            web.LoadUrl(auth.Url);
        }

        public override void OnBackPressed()
        {
            var a = auth; auth = null;
            a?.OnCancelled();
            base.OnBackPressed();
        }
    }
}
