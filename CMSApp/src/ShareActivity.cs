/*
 * Lets the user post text and an optional link to Facebook or Twitter. What to share and which
 * network to use come from the "ShareItem" bundle extra, through its int "accountType" and its
 * strings "text" and "link". Without a stored post account, Login starts a Xamarin.Auth OAuth UI
 * in its own activity. A successful login stores the account, and a failed or cancelled one
 * finishes this activity. With an account, from Login or from OnResume after the auth UI returns,
 * SetupPostFunctionality fills the editor once, sets the Twitter length limit, and wires Post and
 * Cancel. Post closes the screen and shares through Xamarin.Social, and the outcome is shown as a
 * toast.
 */
#region Using Directives

using System;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;


using Xamarin.Auth;
using Xamarin.Social;

#endregion

namespace CMSApp
{
    [Activity(Label = "ShareActivity")]			
	public class ShareActivity : BaseActivityV2
	{
        /// <summary>
        /// Set once an account is stored, so a later authenticator Completed event is ignored
        /// rather than stored again or closing the screen.
        /// </summary>
        private bool loginDone;
        private Bundle selectedItem;
        /// <summary>
        /// Holds -1 when no limit applies; RefreshCharsRemaining subtracts the text length from it.
        /// </summary>
        private int maxTextLength;
        /// <summary>
        /// Guards SetupPostFunctionality so views, handlers and click actions are set up only once,
        /// even though OnCreate and OnResume can both call it.
        /// </summary>
        private bool postSetupDone;
        public override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);

            SetView (Resource.Layout.ShareActivity);

            loginDone = Account.HasPostLoginStored(Base, GetAccountType());

            Bundle item = Intent.GetBundleExtra("ShareItem");

            this.selectedItem = item;

            Login();
        }

        public AccountType GetAccountType()
        {
            // The account type is read from the extras on each call; a missing value gives -1,
            // which matches neither Facebook nor Twitter in Login.
            return (AccountType) Intent.GetBundleExtra("ShareItem").GetInt("accountType", -1);
        }

        public Xamarin.Auth.Account GetAccount()
        {
            // Returns the first stored post account for this type, or null when there is none.
            if (Account.GetPostAccounts(Base, GetAccountType()).Count() == 0)
                return null;

            return Account.GetPostAccounts(Base, GetAccountType()).First();
        }

        public override void OnResume()
        {
            base.OnResume();

            // After the auth UI returns, the account stored by the Completed handler is picked up
            // here and the post form is set up.
            loginDone = Account.HasPostLoginStored(Base, GetAccountType());

            if(loginDone)
                SetupPostFunctionality(GetAccount(), GetAccountType());
        }

        private void DoFacebookAuthentication()
        {
            AccountType accountType = AccountType.Facebook;
            
            var auth = new OAuth2Authenticator("FACEBOOK_APP_ID", "publish_actions",
                                                 new Uri("https://m.facebook.com/dialog/oauth/"),
                                                 new Uri("http://www.app-host.example/oauth"));           

            // The outcome is reported through this event; on success the account is stored for
            // later runs, otherwise the share screen is closed.
            auth.Completed += (sender, eventArgs) =>
            {
                if (this.loginDone)
                    return;
                    
                if (eventArgs.IsAuthenticated)
                {
                    this.loginDone = true;

                    Account.StorePostAccount(Base, eventArgs.Account, accountType);

                    RunOnUiThread(() => Toast.MakeText(Base, GetString(Resource.String.login_success), ToastLength.Long).Show());
                }
                else
				{
					Finish();
				}
            };

            auth.Title = "Aanmelden";
            Intent nextIntent = auth.GetUI(Base);
            // The ShareItem bundle is forwarded to the auth UI intent.
            nextIntent.PutExtra("ShareItem", Intent.GetBundleExtra("ShareItem"));
            StartActivityForResult(nextIntent, 1);
        }

        private void DoTwitterAuthentication()
        {
            AccountType accountType = AccountType.Twitter;

            var auth = new OAuth1Authenticator(
                     "TWITTER_CONSUMER_KEY",
                     "TWITTER_CONSUMER_SECRET",
                     new Uri("https://api.twitter.com/oauth/request_token"),
                     new Uri("https://api.twitter.com/oauth/authorize"),
                     new Uri("https://api.twitter.com/oauth/access_token"),
                     new Uri("http://www.callback-host.example/callback.html")
            );

            auth.Completed += (sender, eventArgs) =>
            {
                if (this.loginDone)
                    return;
                    
                if (eventArgs.IsAuthenticated)
                {
                    this.loginDone = true;

                    Account.StorePostAccount(Base, eventArgs.Account, accountType);

                    RunOnUiThread(() => 
                        {
                            string screenName = string.Empty;
                            // TryGetValue leaves screenName null when the property is absent,
                            // hence the null check before formatting.
                            eventArgs.Account.Properties.TryGetValue("screen_name", out screenName);

                            if (screenName == null)
                            {
                                screenName = string.Empty;
                            }

                            Toast.MakeText(Base, string.Format(GetString(Resource.String.login_success_withname), "Twitter", screenName), ToastLength.Long).Show();
                        }
                    );
                }
                else
				{
					Finish();
				}
            };

            auth.Title = "Aanmelden";

            Intent nextIntent = auth.GetUI(Base);
            nextIntent.PutExtra("ShareItem", Intent.GetBundleExtra("ShareItem"));
            StartActivityForResult(nextIntent, 1);
        }

        private void Login()
        {
            Bundle item = Intent.GetBundleExtra("ShareItem");

            AccountType accountType = GetAccountType();

            if (!Account.HasPostLoginStored(Base, accountType))
            {
                // Only Facebook and Twitter start a login; any other type leaves the screen
                // without setup.
                if (accountType == AccountType.Facebook)
                {
                    DoFacebookAuthentication();
                }

                if (accountType == AccountType.Twitter)
                {
                    DoTwitterAuthentication();
                }
            }                
            else
            {
                SetupPostFunctionality(GetAccount(), accountType);
            }
        }

        private void SetTextLimit(int TextLimit)
        {
            EditText EntryTextView = FindViewById<EditText>(Resource.Id.share_dialog_entry);
            // The length filter stops input beyond the limit, including pasted text.
            EntryTextView.SetFilters(new IInputFilter[] { new Android.Text.InputFilterLengthFilter(TextLimit) });
            this.maxTextLength = TextLimit;

            TextView charsRemaining = FindViewById<TextView>(Resource.Id.share_charsremaining);
            charsRemaining.Visibility = ViewStates.Visible;

            RefreshCharsRemaining();
        }

        private int GetTextLimit()
        {
            return this.maxTextLength;
        }

        private void DisableTextLimit()
        {
            EditText EntryTextView = FindViewById<EditText>(Resource.Id.share_dialog_entry);
            EntryTextView.SetFilters(new IInputFilter[0]);
            this.maxTextLength = -1;

            TextView charsRemaining = FindViewById<TextView>(Resource.Id.share_charsremaining);
            charsRemaining.Visibility = ViewStates.Gone;
        }

        private void RefreshCharsRemaining()
        {
            EditText entryTextView = FindViewById<EditText>(Resource.Id.share_dialog_entry);
            TextView charsRemaining = FindViewById<TextView>(Resource.Id.share_charsremaining);

            // The placeholder is filled with Replace; for example, a limit of 140 and 25 typed
            // characters show 115. With the limit disabled the number is negative, but the counter
            // is hidden.
            charsRemaining.Text = GetString(Resource.String.share_charsremaining).Replace("{0}", "" + (GetTextLimit() - entryTextView.Text.Length));
        }
        
        private void SetupPostFunctionality(Xamarin.Auth.Account account, AccountType accountType)
        {
            if (postSetupDone)
                return;
            postSetupDone = true;

            EditText EntryTextView = this.FindViewById<EditText>(Resource.Id.share_dialog_entry);
            TextView AccountTypeTextView = this.FindViewById<TextView>(Resource.Id.share_dialog_accountType);
            TextView ShareLinkTextView = FindViewById<TextView>(Resource.Id.share_dialog_link);
            Button PostButtonTextView = this.FindViewById<Button>(Resource.Id.share_dialog_button_post);
            Button CancelButtonTextView = this.FindViewById<Button>(Resource.Id.share_dialog_button_cancel);

            if(accountType == AccountType.Twitter)
            {
                // Twitter posts get a 140-character limit, and other types have no limit.
                SetTextLimit(140);
            }
            else
            {
                DisableTextLimit();
            }

            // This method runs on each resume while logged in, but the handlers and click actions
            // are only added on the first call.
            EntryTextView.TextChanged += (sender, e) =>
            {
                RefreshCharsRemaining();
            };

            ButtonStyles.SetStyle_DefaultButton(CancelButtonTextView);
            CancelButtonTextView.SetPadding(25, 0, 25, 0);

            ButtonStyles.SetStyle_DefaultButton(PostButtonTextView);
            PostButtonTextView.SetPadding(25, 0, 25, 0);

            AccountTypeTextView.Text = accountType.ToString();

            Bundle item = selectedItem;
            // The link string is parsed with new Uri, which throws if it is not a valid absolute
            // URI.
            var entryLink = item.GetString("link") != null ? new Uri(item.GetString("link")) : null;

            EntryTextView.Text = item.GetString("text") != null ? item.GetString("text") : string.Empty;

            if(entryLink != null)
            {
                ShareLinkTextView.Visibility = ViewStates.Visible;
                ShareLinkTextView.Text = entryLink.ToString();
            }
            else
            {
                ShareLinkTextView.Visibility = ViewStates.Gone;
            }

            CancelButtonTextView.Click += delegate {
                Finish();
            };

            // The activity finishes before the share starts, and the share result still reaches
            // the user as a toast.
            PostButtonTextView.Click += delegate {
                Finish();
                var shareItem = new Item();
                shareItem.Text = EntryTextView.Text;

                if (entryLink != null)
                    shareItem.Links.Add(entryLink);

                // ContinueWith runs whatever the outcome; a faulted task shows the generic error,
                // and any other result shows the success text.
                Account.GetServiceFromAccountType(accountType).ShareItemAsync(shareItem, account).ContinueWith(result =>
                {
                    RunOnUiThread(() => 
                        {
                            string response = result.IsFaulted ? GetString(Resource.String.barcode_genericerror) : GetString(Resource.String.shareSucceeded);
                            Toast.MakeText(Base, response, ToastLength.Short).Show();
                        }
                    );
                });
            };
        }
	}
}
