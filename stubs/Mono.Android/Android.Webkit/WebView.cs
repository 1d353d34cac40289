// Stand-in for Android.Webkit (Mono.Android): a WebView that keeps the url or html it was given, keeps a
// back history and calls its WebViewClient (OnPageStarted/OnPageFinished; ShouldOverrideUrlLoading when
// the host follows a link), plus WebSettings, CookieManager and JavascriptInterface.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Webkit
{
    public class WebView : AbsoluteLayout
    {
        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WebView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public WebView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        readonly List<string> history = new List<string>();
        public string Url { get; private set; }
        /// <summary>The html given by LoadData/LoadDataWithBaseURL (null after LoadUrl).</summary>
        public string Data { get; private set; }
        public string Title { get; private set; }
        public WebSettings Settings { get; } = new WebSettings();
        WebViewClient WebViewClient;
        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;
        /// <summary>
        /// No script ever runs in this stub: the object is not exposed, and javascript: URLs given
        /// to LoadUrl are dropped without effect.
        /// </summary>
        public void AddJavascriptInterface(Java.Lang.Object obj, string name) { }
        public View ZoomControls => null;

        public void LoadUrl(string url)
        {
            if (url != null && url.StartsWith("javascript:")) return;
            Show(url, null);
        }
        public void LoadData(string data, string mimeType, string encoding) => Show("data:" + mimeType, data);
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Show(baseUrl ?? "about:blank", data);
        void Show(string url, string data)
        {
            if (Url != null) history.Add(Url);
            Url = url; Data = data; Title = url;
            Load(url);
        }
        /// <summary>The client hears the current page start now and finish on the UI thread's next turn, if it is still current.</summary>
        void Load(string u)
        {
            WebViewClient?.OnPageStarted(this, u, null);
            AndroidHost.Ui.Post(() => { if (Url == u) WebViewClient?.OnPageFinished(this, u); }, 0);
        }
        /// <summary>Host: the user follows a link in the page; the client may take it over, else it loads.</summary>
        public void FollowLink(string url)
        {
            if (WebViewClient != null && WebViewClient.ShouldOverrideUrlLoading(this, url)) return;
            // With no client, http, https and file links load in place here, whereas Android
            // documents that without a WebViewClient it asks the Activity Manager to handle every
            // URL.
            if (WebViewClient == null && !(url.StartsWith("http:") || url.StartsWith("https:") || url.StartsWith("file:")))
            {
                Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
                return;
            }
            Show(url, null);
        }
        public bool CanGoBack() => history.Count > 0;
        public void GoBack()
        {
            if (history.Count == 0) return;
            var u = history[history.Count - 1]; history.RemoveAt(history.Count - 1);
            Url = u; Data = null;
            Load(u);
        }
        public void Reload() { if (Url != null) { var u = Url; WebViewClient?.OnPageStarted(this, u, null); AndroidHost.Ui.Post(() => WebViewClient?.OnPageFinished(this, u), 0); } }
        /// <summary>
        /// Cache, view, memory and scale calls do nothing in this stub.
        /// </summary>
        public void ClearCache(bool includeDiskFiles) { }
        public void ClearHistory() => history.Clear();
        public void ClearView() { }
        public void FreeMemory() { }
        public void SetInitialScale(int scaleInPercent) { }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    public class WebSettings : Java.Lang.Object
    {
        internal WebSettings() { }
        public bool JavaScriptEnabled { get; set; }
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool DatabaseEnabled { get; set; }
        public bool PluginsEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool LoadsImagesAutomatically { get; set; } = true;
        public bool LightTouchEnabled { get; set; }
        public bool AllowContentAccess { get; set; }
        public bool AllowFileAccess { get; set; }
        public bool AllowFileAccessFromFileURLs { get; set; }
        public bool AllowUniversalAccessFromFileURLs { get; set; }
        bool zoom = true;
        public void SetSupportZoom(bool support) => zoom = support;
        public void SetLayoutAlgorithm(LayoutAlgorithm l) { }
        public void SetPluginState(PluginState s) { }
        public sealed class LayoutAlgorithm : Java.Lang.Object
        {
            LayoutAlgorithm() { }
            public static LayoutAlgorithm Normal { get; } = new LayoutAlgorithm();
            public static LayoutAlgorithm SingleColumn { get; } = new LayoutAlgorithm();
        }
        public sealed class PluginState : Java.Lang.Object
        {
            PluginState() { }
            public static PluginState On { get; } = new PluginState();
            public static PluginState Off { get; } = new PluginState();
        }
    }

    public sealed class CookieManager : Java.Lang.Object
    {
        CookieManager() { }
        public static CookieManager Instance { get; } = new CookieManager();
        bool accept = true;
        public void SetAcceptCookie(bool accept) => this.accept = accept;
    }
    public sealed class CookieSyncManager : Java.Lang.Object
    {
        CookieSyncManager() { }
        static CookieSyncManager instance;
        public static CookieSyncManager CreateInstance(Context context) => instance ??= new CookieSyncManager();
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute { }
}

namespace Android.Widget
{
    public class AbsoluteLayout : ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context) { }
        public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AbsoluteLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public AbsoluteLayout(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
    public sealed class ZoomButtonsController : Java.Lang.Object
    {
        public ViewGroup Container => null;
        public View ZoomControls => null;
        public bool Visible { get; set; }
    }
}
