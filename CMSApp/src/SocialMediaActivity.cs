/*
 * Shows a branch's Twitter and Facebook pages in two WebViews on one screen, with two tab-like
 * buttons that swap which view is visible. LoadControls wires the buttons, decides from branch
 * data whether the buttons are needed at all, and starts loading both pages. OnBackPressed walks
 * back through the history of whichever WebView is visible before leaving. Links clicked inside a
 * page stay in the same WebView through the nested WebClient, which gives OnBackPressed a history
 * to walk.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CMSApp;
using Velrivel.CMSApi;
using Velrivel.Common;
using MobileCMS_DTO.Objects;
using Android.Webkit;

namespace CMSApp
{
    [ Activity(Label = "SocialMediaActivity") ]
    public class SocialMediaActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// Set only by LoadControls, and only to true when the matching branch value is non-empty;
        /// otherwise they keep their default of false.
        /// </summary>
        private bool hasFacebook;
        private bool hasTwitter;

        #region Events

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // LoadControls looks up its views by id, so the layout has to be set before it runs.
            SetView(Resource.Layout.SocialMedia);

            // Load the Controls, stylize them and make click events for all.
            this.LoadControls();

            // Hide BottomBar if not needed
            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();

            // Show and implement Back button in the upperleft
            TitleBar.ShowHomeButton_Up(
                a =>
                {
                    // The Up button closes the activity directly; unlike OnBackPressed it does not
                    // step back through WebView history first.
                    Finish();
                });       
         

        }

        public override void OnBackPressed()
        {
            WebView webSocial2 = this.FindViewById<WebView>(Resource.Id.WebViewContent);
            WebView webSocial1 = this.FindViewById<WebView>(Resource.Id.webViewSocial1);

            // The Twitter view (WebViewContent) is checked before the Facebook view, and the first
            // visible one decides; each branch returns, so base.OnBackPressed is reached at most
            // once.
            if (webSocial2.Visibility == ViewStates.Visible)
            {
                // Back first steps through pages opened inside the WebView, and only at the start
                // of its history does it leave the activity.
                if (webSocial2.CanGoBack())
                {
                    webSocial2.GoBack();
                }
                else
                {
                    base.OnBackPressed();
                }
                return;
            } 
            
            if (webSocial1.Visibility == ViewStates.Visible)
            {
                if (webSocial1.CanGoBack())
                {
                    webSocial1.GoBack();
                }
                else
                {
                    base.OnBackPressed();
                }
                return;
            }

            // Reached only when neither WebView is visible.
            base.OnBackPressed();
        }

        #endregion

        #region Control

		/// <summary>
		/// Loads the controls, stylizes them and adds click events
		/// </summary>
        public void LoadControls()
        {
            Button btnSocial2 = FindViewById<Button>(Resource.Id.btnSocial2);
            Button btnSocial1 = FindViewById<Button>(Resource.Id.btnSocial1);
            WebView webSocial2 = FindViewById<WebView>(Resource.Id.WebViewContent);
            WebView webSocial1 = FindViewById<WebView>(Resource.Id.webViewSocial1);

            webSocial2.SetWebViewClient(new WebClient(this.Base));
            webSocial1.SetWebViewClient(new WebClient(this.Base));

            // Start state: btnSocial1 is marked selected and greyed while btnSocial2 gets the
            // default style; which WebView shows first comes from the layout unless a
            // single-network case below overrides it.
            btnSocial1.Selected = true;
            btnSocial2.Selected = false;

            ButtonStyles.SetStyle_GreyedButtonA(btnSocial1);
            ButtonStyles.SetStyle_DefaultButton(btnSocial2);

            // Clicking btnSocial1 marks it selected, greys btnSocial2, shows webSocial2, which
            // loads the Twitter address, and hides webSocial1.
            btnSocial1.Click += delegate
            {
                btnSocial2.Selected = false;
                btnSocial1.Selected = true;
                ButtonStyles.SetStyle_GreyedButtonA(btnSocial2);
                ButtonStyles.SetStyle_DefaultButton(btnSocial1);

                webSocial2.Visibility = ViewStates.Visible;
                webSocial1.Visibility = ViewStates.Gone;
            };

            // Mirror of the handler above: btnSocial2 becomes selected, btnSocial1 is greyed, and
            // webSocial1, which loads the Facebook address, is shown.
            btnSocial2.Click += delegate
            {
                btnSocial2.Selected = true;
                btnSocial1.Selected = false;
                ButtonStyles.SetStyle_GreyedButtonA(btnSocial1);
                ButtonStyles.SetStyle_DefaultButton(btnSocial2);

                webSocial2.Visibility = ViewStates.Gone;
                webSocial1.Visibility = ViewStates.Visible;
            };

            if (!string.IsNullOrEmpty(Velrivel.CMSApi.Configuration.I.GetBranchData("CustomerTwitter")))
            {
                this.hasTwitter = true; 
            }

            if (!string.IsNullOrEmpty(Velrivel.CMSApi.Configuration.I.GetBranchData("CustomerFacebook")))
            {
                this.hasFacebook = true;
            }

            // With exactly one network configured, both buttons are hidden and only that network's
            // view is shown; with both or neither set, the buttons and the layout's visibility
            // stay as they are.
            if (hasTwitter == true && hasFacebook == false)
            {
                btnSocial1.Visibility = ViewStates.Gone;
                btnSocial2.Visibility = ViewStates.Gone;
                webSocial1.Visibility = ViewStates.Gone;
                webSocial2.Visibility = ViewStates.Visible;
            }

            if (hasTwitter == false && hasFacebook == true)
            {
                btnSocial2.Visibility = ViewStates.Gone;
                btnSocial1.Visibility = ViewStates.Gone;
                webSocial1.Visibility = ViewStates.Visible;
                webSocial2.Visibility = ViewStates.Gone;
            }


            // DOM storage is switched on only for the Twitter view; both views run JavaScript and
            // draw their scroll bars over the content.
            webSocial2.Settings.DomStorageEnabled = true;
            webSocial2.Settings.JavaScriptEnabled = true;
            webSocial2.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

            webSocial1.Settings.JavaScriptEnabled = true;
            webSocial1.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

            // Both pages are loaded up front whether or not they are visible, so switching with
            // the buttons shows a page that is already loading or loaded.
            string url = "https://twitter.com/" + Velrivel.CMSApi.Configuration.I.GetBranchData("CustomerTwitter");

            webSocial2.LoadUrl(url);
            webSocial1.LoadUrl("https://m.facebook.com/" + Velrivel.CMSApi.Configuration.I.GetBranchData("CustomerFacebook"));
        }

        /// <summary>
        /// Enables the back button for multiple webviews on activity in OnBackPressed.
        /// </summary>
        private class WebClient : WebViewClient
        {
            private readonly Context parent;

            /// <summary>
            /// The context is only stored; the navigation behaviour comes from
            /// ShouldOverrideUrlLoading.
            /// </summary>
            public WebClient(Context parent)
            {
                this.parent = parent;
            }

            /// <summary>
            /// Loads each clicked link in the same WebView, so the page joins that view's back
            /// history used by OnBackPressed.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                view.LoadUrl(url);

                return false;
            }
        }

        #endregion Control

    }
}
