/*
 * Shows social sign-in buttons and runs an OAuth sign-in with Facebook, Twitter, Google or
 * LinkedIn through Xamarin.Auth, then turns the provider's profile reply into shared preferences
 * and a server registration call. OnCreate either builds the button layout or, when the launching
 * intent asks for LinkedIn, starts that sign-in at once. Each Do*Authentication method sets
 * selectedAcount, opens the provider's sign-in screen for a result, and on success fetches the
 * profile, saves it, registers it through SendUserAccountData, raises the login event and finishes
 * the activity. The loginDone field is shared by all four flows so that one completed sign-in is
 * handled only once.
 */
using System;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;
using Xamarin.Auth;

using Android.OS;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Util;
using Android.Views;
using System.IO;
using System.Collections.Generic;

namespace CMSApp
{
    /// <summary>
    /// Activity that hosts the social sign-in buttons or goes straight into one provider's flow,
    /// depending on the "LoginType" intent extra.
    /// </summary>
    [Activity(Label = "SocialLoginActivity")]
    public class SocialLoginActivity : BaseActivityV2
	{
        /// <summary>
        /// Values of the "LoginType" intent extra; only -1 (absent) and LinkedIn change what
        /// OnCreate does, and any value outside FaceBook, Twitter and LinkedIn makes CreateLayout
        /// show all three buttons.
        /// </summary>
        public enum LoginType
        {
            FaceBook = 0,
            Twitter = 1,
            LinkedIn = 2,
            GooglePlus = 3,
            Any = 4,
        }

        /// <summary>
        /// Set when a provider reports an authenticated result and reset when the profile request
        /// fails, so a repeated Completed event is ignored while a retry after a failure can still
        /// go through.
        /// </summary>
        private bool loginDone = false; 
        /// <summary>
        /// Never changed in the code shown, so CreateLayout always gets Any and builds all three
        /// buttons.
        /// </summary>
        private LoginType loginType = LoginType.Any;
        /// <summary>
        /// Starts as -1, which matches no AccountType branch in DoAuthentication, until one of the
        /// Do*Authentication methods sets it; the success toast also prints it through ToString.
        /// </summary>
        private AccountType selectedAcount = (AccountType)(-1);

        /// <summary>
        /// Reads the "LoginType" extra from the launching intent to choose between the button
        /// screen and a direct LinkedIn sign-in.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // -1 is the default returned when the caller put no "LoginType" extra on the intent.
            int val = Intent.GetIntExtra("LoginType", -1);

            if(val == -1)
            {
                //Enable all, to allow future usage without recode
                SetView(CreateLayout(loginType));
                LoadControls();
                
                return;
            }

            // Starts the LinkedIn OAuth screen without showing any buttons; once sign-in succeeds,
            // its handler calls Finish.
            if(val == (int)LoginType.LinkedIn)
            {
                DoLinkedInAuthentication();
                return;
            }
        }


        /// <summary>
        /// Builds one provider button from the shared layout and wires its Click handler to that
        /// provider's sign-in method. Only Facebook, Twitter and LinkedIn get a background and a
        /// handler; any other AccountType returns a plain button that does nothing when clicked.
        /// </summary>
        private Button CreateLoginButton(AccountType Type)
        {
            var view = (ViewGroup)VelrivelInflaterHelper.InflateAndApplyAppconfigColors(this.BaseAsActivity, Resource.Layout.button_login_social3);
            ViewGroup group = view.FindViewById<ViewGroup>(Resource.Id.logincontent);
            Button butLogin = group.FindViewById<Button>(Resource.Id.but_login);

            // Detaches the button from the inflated layout so the caller can add it to another
            // ViewGroup; Android refuses to add a view that still has a parent.
            group.RemoveAllViews();

            // Stores the account type as an int, for example Twitter becomes its enum number, so
            // code that sees only the view can tell which provider it stands for.
            butLogin.Tag = (int)Type;

            if(Type == AccountType.Facebook)
            {
                butLogin.SetBackgroundResource(Resource.Drawable.fblogin);
                
                butLogin.Click += delegate
                {
                    DoFacebookAuthentication();
                };
            }

            if (Type == AccountType.Twitter)
            {
                butLogin.SetBackgroundResource(Resource.Drawable.twitterlogin);
                
                butLogin.Click += delegate
                {
                    DoTwitterAuthentication();
                };
            }

            if (Type == AccountType.LinkedIn)
            {
                butLogin.SetBackgroundResource(Resource.Drawable.linkedInlogin);

                butLogin.Click += delegate
                {
                    DoLinkedInAuthentication();
                };
            }

            return butLogin;
            
        }

        /// <summary>
        /// Inflates the same layout as a container, empties its content group, and fills it with
        /// buttons for the requested type. Each button comes from its own inflation in
        /// CreateLoginButton, so the container never reuses its own original button.
        /// </summary>
        private View CreateLayout(LoginType Type)
        {
            var view = (ViewGroup)VelrivelInflaterHelper.InflateAndApplyAppconfigColors(this.BaseAsActivity, Resource.Layout.button_login_social3);

            ViewGroup group = view.FindViewById<ViewGroup>(Resource.Id.logincontent);
            // Clears the template button so only the buttons added below remain.
            group.RemoveAllViews();

            if (Type == LoginType.FaceBook)
            {
                group.AddView(CreateLoginButton(AccountType.Facebook));
                return view;   
            }

            if (Type == LoginType.Twitter)
            {
                group.AddView(CreateLoginButton(AccountType.Twitter));
                return view;   
            }

            if (Type == LoginType.LinkedIn)
            {
                group.AddView(CreateLoginButton(AccountType.LinkedIn));
                return view;   
            }

            // Reached for Any and GooglePlus, which add the Facebook, Twitter and LinkedIn buttons
            // in that order; no Google button is built here.
            group.AddView(CreateLoginButton(AccountType.Facebook));
            group.AddView(CreateLoginButton(AccountType.Twitter));
            group.AddView(CreateLoginButton(AccountType.LinkedIn));

            return view;
        }

        /// <summary>
        /// Dispatches to a sign-in method by comparing the selectedAcount field, not the
        /// accountType argument, so it follows whichever provider was last started.
        /// </summary>
        private void DoAuthentication(AccountType accountType)
        {
            if(selectedAcount == AccountType.Twitter)
            {
                DoTwitterAuthentication();
            }

            if(selectedAcount == AccountType.Facebook)
            {
                DoFacebookAuthentication();
            }

            if(selectedAcount == AccountType.LinkedIn)
            {
                DoLinkedInAuthentication();
            }

            if(selectedAcount == AccountType.Google)
            {
                DoGooglePlusAuthentication();
            }
        }

        

        /// <summary>
        /// Registers the signed-in social account with the CMS web service, using the stored push
        /// token and device id together with the app id from configuration. The call is
        /// asynchronous and fire-and-forget: its completion is only logged on error, so callers go
        /// on to finish the activity without waiting for it.
        /// </summary>
        public void SendUserAccountData(string username, string email, string name, AccountType accountType, UserAccountObject obj)
        {
            // Both preferences default to null when unset; tokenvalue is sent to the service as it
            // is, and uniqueId is read but not passed on.
            String tokenvalue = UserDataHelper.Prefs_GetString("pushtoken", null);
            String uniqueId = UserDataHelper.Prefs_GetString("DeviceId", null);
                        
            Int32 appId = Configuration.I.AppConfig.AppId;
            MobileCMSWebservice webService = Helper.GetWebService();
            
            // String concatenation treats a null token as empty, so username "abcd", token "tok"
            // and app id 7 hash the text "abcdtok7".
            String hashCode = Helper.PasswordHash(username + tokenvalue + appId);

            // The handler is attached before the async call starts, so the completion cannot be
            // missed; a failure only writes to the console and is not reported to the user.
            webService.RegisterUserAccountCompleted += delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs args)
            {
                if (args.Error != null)
                {
                    Console.WriteLine("Login registration failed");
                }
            };

            //Register user data here
            webService.RegisterUserAccountAsync(hashCode, (int)accountType, appId, username, email, name, tokenvalue, obj);
        }

        /// <summary>
        /// Runs when the OAuth screen returns; the request code, result code and data are ignored.
        /// It looks at the activity's own launching intent, so a button-screen launch rebuilds the
        /// buttons while a direct LinkedIn launch leaves the view as it is.
        /// </summary>
        public override void OnActivityResult(int RequestCode, int ResultCode, Intent data)
        {
            int val = Intent.GetIntExtra("LoginType", -1);

            if (val == -1)
            {
                //Enable all, to allow future usage without recode
                SetView(CreateLayout(loginType));
                LoadControls();

                return;
            }
        }

        /// <summary>
        /// Request code 1 is used for every provider; OnActivityResult does not tell them apart.
        /// </summary>
        private void LaunchOauthUI(Intent intent)
        {
            StartActivityForResult_InOwnView(intent, 1);
        }

        /// <summary>
        /// Runs the Facebook OAuth2 sign-in, then reads the user's profile and hands it on to
        /// preferences, registration and the login event.
        /// </summary>
        public void DoFacebookAuthentication()
        {
            selectedAcount = AccountType.Facebook;

            var auth = new OAuth2Authenticator(
                clientId: "YOUR_FACEBOOK_APP_ID",
                clientSecret: string.Empty,

                scope: "", // Optional

                authorizeUrl: new Uri("https://m.facebook.com/dialog/oauth/"),
                redirectUrl: new Uri("http://www.appmaker.example/oauth")
            );

            // If authorization succeeds or is canceled, .Completed will be fired.
            auth.Completed += (sender, eventArgs) =>
            {
                // Ignores a second Completed event after a sign-in has already been accepted.
                if (loginDone)
                    return;
                if (eventArgs.IsAuthenticated)
                {
                    loginDone = true;
                    // Stores the OAuth account under the service id "Facebook" before the profile
                    // is fetched, so the token is kept even if the profile request fails.
                    AccountStore.Create(Base).Save(eventArgs.Account, "Facebook");
                    var request = new OAuth2Request("GET", new Uri("https://graph.facebook.com/me"), null, eventArgs.Account);
                    // The continuation may run off the UI thread, which is why the event, the
                    // toast and Finish are posted back with RunOnUiThread.
                    request.GetResponseAsync().ContinueWith(t =>
                    {
                        if (t.IsFaulted)
                        {    
                            // GetResponseAsync faults with an AggregateException, so the real
                            // cause is taken from InnerException; clearing loginDone lets the user
                            // try again.
                            Console.WriteLine("Error: " + t.Exception.InnerException.Message);
                            loginDone = false;


                            RunOnUiThread(()=>
                            {
                                Account.CallEvent_OnSocialLoginFailed(this, null);
                                Toast.MakeText(Base, GetString(Resource.String.txt_activity_login_social_failed), ToastLength.Short).Show();
                            });
                        }
                        else
                        {
                            string json = t.Result.GetResponseText();
                            Console.WriteLine(json);

                            TextReader sr = new StringReader(json);

                            UserAccountObject obj = new UserAccountObject();
                            var payload = System.Json.JsonValue.Load(sr);

                            string username = string.Empty;
                            
                            string name = string.Empty;
                            string image = string.Empty;
                            
                            // Each field is read in its own try/catch because a missing key or a
                            // null or non-string value throws; each failure leaves just that field
                            // empty. Here " Ab Cd " becomes the username "ab cd".
                            try{ username = ((string)payload["name"]).Trim().ToLower(); }
                            catch{ username = string.Empty; }

                            try{ obj.Link = (string)payload["link"]; }
                            catch{ obj.Link = string.Empty; }

                            try{ obj.Val1 = (string)payload["gender"]; }
                            catch{ obj.Val1 = string.Empty; }

                            // Location is a nested object, so both the outer "location" key and
                            // its "name" key must exist for the read to succeed.
                            try{ obj.Val2 = (string)payload["location"]["name"]; }
                            catch{ obj.Val2 = string.Empty; }

                            try{ obj.UserId = (string)payload["id"]; }
                            catch{ obj.UserId = string.Empty; }
                            
                            try{ name = (string)payload["name"]; }
                            catch{ name = string.Empty; }

                            // The picture URL sits three levels deep; if any level is missing the
                            // picture stays empty.
                            try{ image = (string)payload["picture"]["data"]["url"]; }
                            catch{ image = string.Empty;}


                            obj.Val3 = image;

                            // The puts are grouped between StartEdit and EndEdit so they are
                            // written as one batch.
                            UserDataHelper.Prefs_StartEdit();
                            UserDataHelper.Prefs_PutString("current_social_user", username);
                            UserDataHelper.Prefs_PutString("current_social_link", obj.Link);
                                   
                            // Provider code saved in preferences: 0 here, 1 for Twitter, 2 for
                            // Google and 4 for LinkedIn.
                            UserDataHelper.Prefs_PutInt("current_social_type", 0);
                            UserDataHelper.Prefs_PutString("current_social_name", name);
                                    
                            UserDataHelper.Prefs_PutString("current_social_id", obj.UserId);
                            UserDataHelper.Prefs_PutString("current_social_location", obj.Val2);
                            UserDataHelper.Prefs_PutString("current_social_picture", obj.Val3);
                            UserDataHelper.Prefs_EndEdit();

                            // The email is always sent empty; the profile values travel in obj:
                            // Link, Val1 gender, Val2 location, Val3 picture and UserId.
                            SendUserAccountData(username, string.Empty, name, AccountType.Facebook, obj);
                            
                            // Finish is called before the event and the toast; both still run
                            // because they are in the same posted block.
                            Activity.RunOnUiThread(()=>
                            {
                                Finish();
                                Account.CallEvent_OnSocialLoginAuthencated(this, null);
                                Toast.MakeText(Base, string.Format(GetString(Resource.String.txt_activity_login_social_succes),selectedAcount.ToString(), name), ToastLength.Short).Show();
                            });
                            
                        }
                    });

                }
                else
                {
                    // The user cancelled
                }
            };

            // Authenticator errors have no handler, so in that case neither the failure event nor
            // a toast is raised from here.
            auth.Error += (sender, e) =>
            {
            };

            auth.Title = "Aanmelden";

            // Turns the authenticator into an intent for its sign-in screen; the Completed handler
            // above fires when that screen finishes.
            var intent = auth.GetUI(Base);
            LaunchOauthUI(intent);
        }

        /// <summary>
        /// Runs the Twitter OAuth1 sign-in and maps the verified-credentials reply into the same
        /// preference keys and registration call as the other providers.
        /// </summary>
        public void DoTwitterAuthentication()
        {
            selectedAcount = AccountType.Twitter;

            const string TwitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
            const string TwitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";

            var auth = new OAuth1Authenticator(
                consumerKey: TwitterConsumerKey,
                consumerSecret: TwitterConsumerSecret,
                requestTokenUrl: new Uri("https://api.twitter.com/oauth/request_token"),
                authorizeUrl: new Uri("https://api.twitter.com/oauth/authorize"),
                accessTokenUrl: new Uri("https://api.twitter.com/oauth/access_token"),
                callbackUrl: new Uri("http://www.appsite.example/callback.html")
            );

            auth.Completed += (sender, eventArgs) => 
            {
                if (loginDone)
                    return;

                if (eventArgs.IsAuthenticated)
                {
                    loginDone = true;
                    AccountStore.Create(Base).Save(eventArgs.Account, "Twitter");

                    // Writes only the property names of the returned account to the console, not
                    // their values.
                    foreach(var prop in eventArgs.Account.Properties)
                    {
                        Console.WriteLine(prop.Key);
                    }

                    // The final false argument is passed as it stands to OAuth1Request; the
                    // request is signed with the account's tokens.
                    var request = new OAuth1Request("GET", new Uri("https://api.twitter.com/1.1/account/verify_credentials.json"), null, eventArgs.Account, false);
                    request.GetResponseAsync().ContinueWith(t =>
                    {
                        if (t.IsFaulted)
                        {
                            Console.WriteLine("Error: " + t.Exception.InnerException.Message);
                            loginDone = false;

                            RunOnUiThread(()=>
                            {
                                Account.CallEvent_OnSocialLoginFailed(this, null);
                                Toast.MakeText(Base, GetString(Resource.String.txt_activity_login_social_failed), ToastLength.Short).Show();
                            });
                        }
                        else
                        {
                            String json = t.Result.GetResponseText();

                            TextReader sr = new StringReader(json);

                            UserAccountObject obj = new UserAccountObject();
                            var payload = System.Json.JsonValue.Load(sr);

                            string username = string.Empty;
                            
                            string name = string.Empty;
                            string image = string.Empty;
                            
                            // Replaces every "normal" in the image URL with "bigger", so a URL
                            // ending in "_normal.png" becomes one ending in "_bigger.png"; a
                            // missing URL throws inside the try and gives an empty image.
                            try{ image = (string)payload["profile_image_url"]; image = image.Replace("normal", "bigger"); }
                            catch { image = string.Empty; }
 
                            try { username = (string)payload["screen_name"]; }
                            catch { username = string.Empty; }
                            
                            // Builds the profile link from the screen name; an empty screen name
                            // gives just the base address.
                            try { obj.Link = "https://twitter.com/" + username;}
                            catch{ obj.Link = string.Empty; }

                            try{ obj.Val1 = (string)payload["gender"];}
                            catch{ obj.Val1 = string.Empty; }

                            try{ obj.Val2 = (string)payload["location"];}
                            catch{ obj.Val2 = string.Empty; }

                            // The id is read as a number and turned into text, for example 12345
                            // becomes "12345"; a missing or non-numeric id leaves it empty.
                            try{ obj.UserId = string.Empty + (long)payload["id"];}
                            catch{ obj.UserId = string.Empty; }
                            
                            try{ name = (string)payload["name"]; }
                            catch{ name = string.Empty; }
                            
                            obj.Val3 = image;

                            UserDataHelper.Prefs_StartEdit();
                            UserDataHelper.Prefs_PutString("current_social_user", username);
                            UserDataHelper.Prefs_PutString("current_social_link", obj.Link);
                                   
                            UserDataHelper.Prefs_PutInt("current_social_type", 1);
                            UserDataHelper.Prefs_PutString("current_social_name", name);
                                    
                            UserDataHelper.Prefs_PutString("current_social_id", obj.UserId);
                            UserDataHelper.Prefs_PutString("current_social_location", obj.Val2);
                            UserDataHelper.Prefs_PutString("current_social_picture", obj.Val3);
                            UserDataHelper.Prefs_EndEdit();

                            SendUserAccountData(username, string.Empty, name, AccountType.Twitter, obj);
                            
                            Activity.RunOnUiThread(()=>
                            {
                                Finish();
                                Account.CallEvent_OnSocialLoginAuthencated(this, null);
                                Toast.MakeText(Base, string.Format(GetString(Resource.String.txt_activity_login_social_succes),selectedAcount.ToString(), name), ToastLength.Short).Show();
                            });

                        }
                    });

                }
                else
                {
                    // The user cancelled
                }
            };

            auth.Error += (sender, e) =>
            {
            };

            auth.Title = "Aanmelden";

            var intent = auth.GetUI(Base);
            LaunchOauthUI(intent);
        }

        /// <summary>
        /// Runs the Google OAuth2 sign-in with the profile scope and reads the userinfo reply,
        /// which supplies the picture, link, gender, location, id and name fields.
        /// </summary>
        public void DoGooglePlusAuthentication()
        {
            selectedAcount = AccountType.Google;

            var auth = new OAuth2Authenticator(
                clientId: "YOUR_GOOGLE_CLIENT_ID",
                scope: "https://www.googleapis.com/auth/userinfo.profile", 

                authorizeUrl: new Uri("https://accounts.google.com/o/oauth2/auth"),
                redirectUrl: new Uri("http://www.appsite.example/callback.html")
            );

            auth.Completed += (sender, eventArgs) =>
            {
                if (loginDone)
                    return;
                if (eventArgs.IsAuthenticated)
                {
                    loginDone = true;
                    AccountStore.Create(Base).Save(eventArgs.Account, "GooglePlus");
                    var request = new OAuth2Request("GET", new Uri("https://www.googleapis.com/oauth2/v1/userinfo"), null, eventArgs.Account);
                    request.GetResponseAsync().ContinueWith(t =>
                    {
                        if (t.IsFaulted)
                        {    
                            Console.WriteLine("Error: " + t.Exception.InnerException.Message);
                            loginDone = false;


                            RunOnUiThread(()=>
                            {
                                Account.CallEvent_OnSocialLoginFailed(this, null);
                                Toast.MakeText(Base, GetString(Resource.String.txt_activity_login_social_failed), ToastLength.Short).Show();
                            });
                        }
                        else
                        {
                            string json = t.Result.GetResponseText();
                            Console.WriteLine(json);


                            TextReader sr = new StringReader(json);

                            UserAccountObject obj = new UserAccountObject();
                            var payload = System.Json.JsonValue.Load(sr);

                            string image = string.Empty;
                            string name = string.Empty;
                            
                            try{ image = (string)payload["picture"]; }
                            catch{ image = string.Empty;}

                            try{ obj.Link = (string)payload["link"]; }
                            catch{ obj.Link = string.Empty; }

                            try{ obj.Val1 = (string)payload["gender"]; }
                            catch{ obj.Val1 = string.Empty; }

                            try{ obj.Val2 = (string)payload["location"]; }
                            catch{ obj.Val2 = string.Empty; }
                            
                            try{ obj.UserId = (string)payload["id"]; }
                            catch{ obj.UserId = string.Empty; }
                            
                            try{ name = (string)payload["name"]; }
                            catch{ name = string.Empty; }
                            
                            obj.Val3 = image;

                            // Adds the profile link to the in-memory account's properties.
                            eventArgs.Account.Properties["url"] = obj.Link;

                            // The username is the display name with spaces removed and lowercased,
                            // so "Ab Cd" becomes "abcd"; an empty name gives an empty username.
                            string username = name.Replace(" ", string.Empty).ToLower();
                            
                            UserDataHelper.Prefs_StartEdit();
                            UserDataHelper.Prefs_PutString("current_social_user", username);
                            UserDataHelper.Prefs_PutString("current_social_link", obj.Link);
                                   
                            UserDataHelper.Prefs_PutInt("current_social_type", 2);
                            UserDataHelper.Prefs_PutString("current_social_name", name);
                                    
                            UserDataHelper.Prefs_PutString("current_social_id", obj.UserId);
                            UserDataHelper.Prefs_PutString("current_social_location", obj.Val2);
                            UserDataHelper.Prefs_PutString("current_social_picture", obj.Val3);
                            UserDataHelper.Prefs_EndEdit();

                           
                            SendUserAccountData(username, string.Empty, name, AccountType.Google, obj);

                            Activity.RunOnUiThread(()=>
                            {                      
                                Finish();
                                Account.CallEvent_OnSocialLoginAuthencated(this, null);
                                Toast.MakeText(Base, string.Format(GetString(Resource.String.txt_activity_login_social_succes),selectedAcount.ToString(), name), ToastLength.Short).Show();
                            });


                        }
                    });
                }
                else
                {
                    // The user cancelled
                }
            };

            auth.Error += (sender, e) =>
            {
            };

            auth.Title = "Aanmelden";

            var intent = auth.GetUI(Base);
            LaunchOauthUI(intent);
        }

        /// <summary>
        /// Runs the LinkedIn OAuth1 sign-in, called by the LinkedIn button and directly from
        /// OnCreate when the intent asks for LinkedIn.
        /// </summary>
        public void DoLinkedInAuthentication()
        {
            selectedAcount = AccountType.LinkedIn;

            var auth = new OAuth1Authenticator(
                consumerKey: "YOUR_LINKEDIN_CONSUMER_KEY",
                consumerSecret: "YOUR_LINKEDIN_CONSUMER_SECRET",
                requestTokenUrl: new Uri ("https://api.linkedin.com/uas/oauth/requestToken"),
                authorizeUrl: new Uri ("https://api.linkedin.com/uas/oauth/authenticate"),
                accessTokenUrl: new Uri ("https://api.linkedin.com/uas/oauth/accessToken"),
                callbackUrl: new Uri ("http://www.appsite.example/callback.html")
            );

            auth.Completed += (sender, eventArgs) =>
            {
                if (loginDone)
                    return;
                if (eventArgs.IsAuthenticated)
                {
                    loginDone = true;
                    AccountStore.Create(Base).Save(eventArgs.Account, "LinkedIn");
                    
                    // The field list in the URL selects which profile fields come back, and these
                    // match the keys read below.
                    var request = new OAuth1Request("GET", new Uri ("https://api.linkedin.com/v1/people/~:(id,first-name,last-name,industry,location:(name),picture-url,public-profile-url)"), null, eventArgs.Account, false);
                    // Adds a format parameter to the request so the reply can be parsed with
                    // System.Json.
                    request.Parameters.Add(new KeyValuePair<String, String>("format", "json"));
                    request.GetResponseAsync().ContinueWith(t =>
                    {
                        if (t.IsFaulted)
                        {    
                            Console.WriteLine("Error: " + t.Exception.InnerException.Message);
                            loginDone = false;


                            RunOnUiThread(()=>
                            {
                                Account.CallEvent_OnSocialLoginFailed(this, null);
                                Toast.MakeText(Base, GetString(Resource.String.txt_activity_login_social_failed), ToastLength.Short).Show();
                            });
                        }
                        else
                        {
                            string json = t.Result.GetResponseText();
                            Console.WriteLine(json);

                            TextReader sr = new StringReader(json);

                            UserAccountObject obj = new UserAccountObject();
                            var payload = System.Json.JsonValue.Load(sr);

                            string image = string.Empty;
                            string name = string.Empty;
                            string lastName = string.Empty;
                            
                            try{ obj.Link = (string)payload["publicProfileUrl"]; }
                            catch{ obj.Link = string.Empty; }

                            try{ name = (string)payload["firstName"]; }
                            catch{ name = string.Empty; }

                            try{ lastName = (string)payload["lastName"]; }
                            catch{ lastName = string.Empty; }

                            try{ obj.UserId = (string)payload["id"]; }
                            catch{ obj.UserId = string.Empty; }

                            try{ obj.Val2 = (string)payload["location"]["name"]; }
                            catch{ obj.Val2 = string.Empty; }
                            
                            try{ image = (string)payload["pictureUrl"]; }
                            catch{ image = string.Empty;}
                            
                            obj.Val3 = image;
                            
                            //Extra Properties from LinkedIn
                            eventArgs.Account.Properties["url"] = obj.Link;
                            // Saves the account a second time so the stored copy includes the
                            // "url" property added just above.
                            AccountStore.Create(Base).Save(eventArgs.Account, "LinkedIn");
                            
                            // Joins first and last name with an underscore after removing spaces
                            // and lowercasing, so "Ab" and "Cd Ef" give "ab_cdef".
                            string username = name.Replace(" ", string.Empty).ToLower() + "_" + lastName.Replace(" ", string.Empty).ToLower();
                            UserDataHelper.Prefs_StartEdit();
                            UserDataHelper.Prefs_PutString("current_social_user", username);
                            UserDataHelper.Prefs_PutString("current_social_link", obj.Link);
                                   
                            UserDataHelper.Prefs_PutInt("current_social_type", 4);
                            // The preference holds the full name, while the registration call
                            // below is passed only the first name.
                            UserDataHelper.Prefs_PutString("current_social_name", name + " " + lastName);
                                    
                            UserDataHelper.Prefs_PutString("current_social_id", obj.UserId);
                            UserDataHelper.Prefs_PutString("current_social_location", obj.Val2);
                            UserDataHelper.Prefs_PutString("current_social_picture", obj.Val3);
                            UserDataHelper.Prefs_EndEdit();

                            SendUserAccountData(username, string.Empty, name, AccountType.LinkedIn, obj);
                            
                            Activity.RunOnUiThread(()=>
                            {
                                Finish();
                                Account.CallEvent_OnSocialLoginAuthencated(this, null);
                                Toast.MakeText(Base, string.Format(GetString(Resource.String.txt_activity_login_social_succes),selectedAcount.ToString(), name), ToastLength.Short).Show();
                            });

                        }
                    });

                }
                else
                {
                    // The user cancelled
                }
            };

            auth.Error += (sender, e) =>
            {
            };

            auth.Title = "Aanmelden";

            var intent = auth.GetUI(Base);
            LaunchOauthUI(intent);
        }

        /// <summary>
        /// Called after every layout build in OnCreate and OnActivityResult; it has no body here.
        /// </summary>
        public void LoadControls()
        {
        }
	}
}
