using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;

namespace CMSApp
{
	/// <summary>
	/// In-app browser. The address comes from OnInitURL: by default the "Url" extra, else the
	/// section's Data1. Subclasses override OnInitURL to build their own address.
	/// </summary>
	[Activity (Label = "WebViewPageActivity")]
	public class WebViewPageActivity : BaseVelrivelActivity
	{
		public WebBrowser Webview;
		public WebBrowserClient WebClient;

		public WebViewPageActivity () : base ()
		{
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			Webview = new WebBrowser (Base);
			Webview.Id = Resource.Id.webView;
			Webview.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			WebClient = new WebBrowserClient (Base, PackageName, this);
			Webview.SetWebViewClient (WebClient);
			SetView (Webview);
			string url = OnInitURL ();
			if (!string.IsNullOrEmpty (url))
				Webview.LoadUrl (url);
		}

		public virtual string OnInitURL ()
		{
			return GetInitialURL ();
		}

		/// <summary>
		/// The "Url" extra, else the Data1 of the section (from the "AppSection" or "SectionId"
		/// extra), else an empty string.
		/// </summary>
		public string GetInitialURL ()
		{
			string url = Intent.GetStringExtra ("Url");
			if (string.IsNullOrEmpty (url)) {
				if (Section != null)
					url = Section.Data1;
			}
			return url ?? string.Empty;
		}

		public override void OnBackPressed ()
		{
			if (Webview != null && Webview.CanGoBack ())
				Webview.GoBack ();
			else
				base.OnBackPressed ();
		}

		public class WebBrowser : WebView
		{
			public WebBrowser (Context context) : base (context)
			{
				Settings.JavaScriptEnabled = true;
				Settings.DomStorageEnabled = true;
			}

			public void DisableZoom ()
			{
				Settings.SetSupportZoom (false);
				Settings.BuiltInZoomControls = false;
			}
		}

		/// <summary>
		/// Keeps links inside the web view; tel: and mailto: links go to the phone's apps.
		/// OnShouldOverrideUrlLoading tells listeners about every link.
		/// </summary>
		public class WebBrowserClient : WebViewClient
		{
			public delegate void ShouldOverrideUrlLoadingHandler (object sender, WebView view, string url);
			public event ShouldOverrideUrlLoadingHandler OnShouldOverrideUrlLoading;

			protected Context Parent;
			protected string Package;
			protected BaseActivityV2 BaseActivity;

			public WebBrowserClient (Context parent, string package, BaseActivityV2 baseActivity)
			{
				Parent = parent;
				Package = package;
				BaseActivity = baseActivity;
			}

			public override bool ShouldOverrideUrlLoading (WebView view, string url)
			{
				if (OnShouldOverrideUrlLoading != null)
					OnShouldOverrideUrlLoading (this, view, url);
				if (url.StartsWith ("tel:") || url.StartsWith ("mailto:")) {
					Intent intent = new Intent (url.StartsWith ("tel:") ? Intent.ActionDial : Intent.ActionSendto, Android.Net.Uri.Parse (url));
					intent.AddFlags (ActivityFlags.NewTask);
					Parent.StartActivity (intent);
					return true;
				}
				return false;
			}
		}
	}
}
