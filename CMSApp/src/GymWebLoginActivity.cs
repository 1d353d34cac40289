/*
 * Performs a third-party member login inside a web view. For the Dixys login type, it asks the CMS
 * webservice for a login URL for this app and the selected branch, loads that URL, and watches
 * each navigation. When a navigated URL carries a SessionPersonID query value, that value is
 * stored as the third-party client id, an optional follow-up intent is started and the activity
 * finishes. Other login types build the web view but load nothing.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System;
using System.Linq;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
	[Activity(Label = "GymWebLoginActivity")]
	public class GymWebLoginActivity : BaseActivityV2
	{
		private LoginType loginType;
		private bool CalledFinish;
		
		private WebViewPageActivity.WebBrowser Webview;
        private CallbackWebBrowser WebClient;
        public GymWebLoginActivity()
		{
			
		}

		public override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// A missing extra yields -1, cast to LoginType.
			loginType = (LoginType)this.Intent.GetIntExtra ("LoginType", -1);
			
			// Branch 0 is sent when no branch is selected.
			int BranchId = 0;
			if (Configuration.I.SelectedBranch != null)
			{
				BranchId = Configuration.I.SelectedBranch.ContribId;
			}

            Webview = new WebViewPageActivity.WebBrowser(Base);
            Webview.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            Webview.Id = Resource.Id.WebView1;

            WebClient = new CallbackWebBrowser(Base, PackageName, this);
            // The custom client reports every navigation through OnUrlLoad, which LoadUrl uses to
            // detect the login result.
            Webview.SetWebViewClient(WebClient);
            SetView(Webview);
            
            if (loginType == LoginType.Dixys)
            {
            	MobileCMSWebservice Webservice = Helper.GetWebService();
				// An error and a null URL each show the same error toast and leave the empty web
				// view open.
				Webservice.GetThirdPartyLoginUrlCompleted += (object sender, GetThirdPartyLoginUrlCompletedEventArgs e) => 
				{					
					if (e.Error != null)
					{
						Toast.MakeText(Base, GetString(Resource.String.WebMemberLogin_Error), ToastLength.Long).Show();
						return;
					}
					if (e.Result == null)
					{
						Toast.MakeText(Base, GetString(Resource.String.WebMemberLogin_Error), ToastLength.Long).Show();
						return;
					}	    				
	                
	                LoadUrl(e.Result);
				};            

                Webservice.GetThirdPartyLoginUrlAsync(Configuration.I.AppConfig.AppId, BranchId, GymThirdPartyType.Dixys);
            }            
		}
		
		private void LoadUrl(string LoginUrl)
		{
			Webview.LoadUrl(LoginUrl);
			// The handler is subscribed right after loading starts. Each call to LoadUrl adds
			// another handler.
			WebClient.OnUrlLoad += (object sender, string url) => 
			{
				if (url.Contains("SessionPersonID"))
				{
					// Everything after the first '?' is parsed as a query string. With no '?',
					// IndexOf gives -1, so Substring(0) parses the whole URL.
					System.Collections.Specialized.NameValueCollection dictionary = System.Web.HttpUtility.ParseQueryString(url.Substring(url.IndexOf('?') + 1));
					// Starting empty makes the length check below false for any login type other
					// than Dixys.
					string[] SessionPersonID_Raw = new string[]{};
					
					if (loginType == LoginType.Dixys)
						SessionPersonID_Raw = dictionary.GetValues("SessionPersonID");
					
					if (SessionPersonID_Raw.Length > 0)
					{
						string SessionPersonID = SessionPersonID_Raw[0];								
						
						if (string.IsNullOrEmpty(SessionPersonID) || SessionPersonID == "0") // this usually is not happening
						{
		                    // An id of 0 or an empty id shows the bad-login toast and keeps the
		                    // page open.
		                    Toast.MakeText(Base, GetString(Resource.String.WebMemberLogin_ErrorBadLogin), ToastLength.Long).Show();
		                    return;
						}
							
						// Non-numeric text makes Convert.ToInt32 throw FormatException inside the
						// navigation callback.
						int ClientId = Convert.ToInt32(SessionPersonID);					
						
						if (loginType == LoginType.Dixys)
							UserDataHelper.Prefs_PutInt("thirdparty_clientid", ClientId);
	                    
	                    Toast.MakeText(Base, GetString(Resource.String.WebMemberLogin_OK), ToastLength.Long).Show();
	                    
	                    // An optional Parcelable Intent extra lets the caller chain the next
	                    // screen after a successful login.
	                    if (Intent.HasExtra("Intent"))
			            {
			            	StartActivity((Intent)(Intent.GetParcelableExtra("Intent")));
			            }
			            
			            // The flag stops later matching navigations from calling Finish again.
			            if (!CalledFinish)
			            {
			            	CalledFinish = true;
			            	Finish();
			            }
					}
				}
			};
		}
		
        /// <summary>
        /// A web client that raises OnUrlLoad for each URL the page navigates to. It then returns
        /// false, so the web view still loads the URL itself.
        /// </summary>
        public class CallbackWebBrowser : WebViewPageActivity.WebBrowserClient
        {
            private Context parent;
            private string package;

            public CallbackWebBrowser(Context parent, string _package, BaseActivityV2 BaseActivity)
                : base(parent, _package, BaseActivity)
            {
                this.parent = parent;
                this.package = _package;
            }
            
            public delegate void OnUrlLoadHandler(object sender, string url);
            public event OnUrlLoadHandler OnUrlLoad;

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                if (OnUrlLoad != null)
                {
                    OnUrlLoad(this, url);
                }

                return false;
            }
        }
	}
}
