/*
 * Entry screen for an external service. It either forwards a logged-in user to
 * TechnoGymContentActivity or shows buttons to log in or to open the service's own app. Login runs
 * an OAuth2 flow through Xamarin.Auth: on success the account is saved in the AccountStore, and a
 * profile request carrying an extra client-id header goes out through TechnoGymRequest. The
 * returned profile fields are stored in preferences before the details screen opens. The login UI
 * is started for a result, and OnActivityResult then rebuilds the button screen or closes this
 * activity depending on the login state. StartApp launches the external app by package name or
 * offers its store page.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Android.App;
using Android.Content.PM;
using Android.OS;
using CMSApp;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using Xamarin.Auth;
using Android.Content;
using Android.Util;
using System.Json;

using Velrivel.Common;
using Velrivel.Core.PCL;
using MobileCMS_DTO.Objects;

namespace CMSApp
{
    [ Activity(Label = "TechnoGymActivity") ]
    public class TechnoGymActivity : BaseVelrivelActivity
    {
        #region private static properties
        /// <summary>
        /// One package name serves the install check, the launch intent and the store link in
        /// StartApp.
        /// </summary>
        private static string processName = "com.technogym.mywellness";
        /// <summary>
        /// Inserted into the not-installed message with a trailing space appended.
        /// </summary>
        private static string appname = "mywellness";

        #region Models

        /// <summary>
        /// Each request built from this class carries the X-MWAPPS-OAUTHCLIENTID header set to the
        /// configured TechnoGymClientId, on top of what OAuth2Request adds for the account.
        /// </summary>
        public class TechnoGymRequest : OAuth2Request
        {
            public TechnoGymRequest(string method, Uri url, IDictionary<string, string> parameters, Xamarin.Auth.Account account) 
                : base(method, url, parameters, account)
            {
                // The header is added to the prepared request in the constructor, so it is already
                // in place when GetResponseAsync sends the request.
                var webRequest = GetPreparedWebRequest();
                var xAppKey = Velrivel.CMSApi.Configuration.I.GetValue("TechnoGymClientId");
                webRequest.Headers.Add("X-MWAPPS-OAUTHCLIENTID", xAppKey);
            }
        }

        #endregion

        /// <summary>
        /// Base address of the profile endpoint; the user id is appended as a path segment.
        /// </summary>
        private static string TechnoGymBaseUrlWebService = "https://services.mywellness.com";

        #endregion

        /// <summary>
        /// Logs a subsection-enter usage message for this section each time the screen is entered.
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();
            UsageStats.I.AddAppLogMessage(UsageStats.MESSAGE_SUBSECTIONENTER, SectionId, UsageStats.SUBSECTION_TECHNOGYMHOME);
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The same layout is set whether or not the user is logged in; on a tablet side
            // margins are added.
            SetView(Resource.Layout.technogram_mainview, InitArguments.SidemarginsIfTablet);

            // A saved login skips the buttons and opens the details screen at once; LoadControls,
            // and so the click handlers, are set up only for a logged-out user.
            if (Account.IsLoggedIntoTechnoGym(base.Base))
            {
                this.StartDetailsScreen();
            }
            else
            {
                this.LoadControls();
            }
        }

        public override void OnResume()
        {
            // FindViewById returns null when the current view has no such id, so each button is
            // checked before restyling.
            Button LoginButton = this.FindViewById<Button>(Resource.Id.LoginButton);
            Button NotLoginButton = this.FindViewById<Button>(Resource.Id.NotLoginButton);
            Button OpenButton = this.FindViewById<Button>(Resource.Id.OpenButton);

            if (LoginButton != null)
            {
                ButtonStyles.SetStyle_DefaultButton(LoginButton);
            }
            if (NotLoginButton != null)
            {
                ButtonStyles.SetStyle_DefaultButton(NotLoginButton);
            }
            if (OpenButton != null)
            {
                ButtonStyles.SetStyle_DefaultButton(OpenButton);
            }

            base.OnResume();
        }

        #region control
        /// <summary>
        /// GetPackageInfo throws NameNotFoundException for a package that is not installed; that
        /// exception and a null result both give false.
        /// </summary>
        private static bool ProcessInstalled(Activity context)
        {
            try
            {
                Android.Content.PM.PackageInfo packageInfo = context.PackageManager.GetPackageInfo(processName, PackageInfoFlags.Activities);
                if (packageInfo == null)
                    return false;
                return true;
            }
            catch (Android.Content.PM.PackageManager.NameNotFoundException ex)
            {
                if (ex == null)
                    return false;
                return false;
            }
        }

        private void LoadControls()
        {
            Button loginButton = this.FindViewById<Button>(Resource.Id.LoginButton);
            Button notLoginButton = this.FindViewById<Button>(Resource.Id.NotLoginButton);
            Button openButton = this.FindViewById<Button>(Resource.Id.OpenButton);

            ButtonStyles.SetStyle_DefaultButton(loginButton);
            ButtonStyles.SetStyle_DefaultButton(notLoginButton);
            ButtonStyles.SetStyle_DefaultButton(openButton);

            // Login starts the OAuth2 flow; the other two buttons launch the external app without
            // logging in.
            loginButton.Click += delegate
            {
                DoAuthentication();
            };

            notLoginButton.Click += delegate 
            {
                if (base.Base != null)
                {
                    StartApp(this.BaseAsActivity);
                }
                else
                {
                    StartApp(this.BaseAsActivity);
                }
            };

            openButton.Click += delegate
            {
                if (base.Base != null)
                {
                    StartApp(this.BaseAsActivity);
                }
                else
                {
                    StartApp(this.BaseAsActivity);
                }
            };

        }

        /// <summary>
        /// If the package is missing, a dialog says so, and its positive button opens the store
        /// page for the package; the negative button only dismisses it. Otherwise the package's
        /// launch intent is started.
        /// </summary>
        public static void StartApp(Activity context)
        {
            if (!ProcessInstalled(context))
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(context);
                builder.SetTitle(context.GetString(Resource.String.technogym_appisnotinstalled_title));
                // The message resource is a format string whose placeholder receives appname
                // followed by a space.
                builder.SetMessage(string.Format(context.GetString(Resource.String.technogym_appisnotinstalled_text), appname + " "));
                builder.SetPositiveButton(context.GetString(Resource.String.technogym_appisnotinstalled_positivebutton), delegate(object sender, DialogClickEventArgs e)
                                                                                                                         {
                                                                                                                             context.StartActivity(new Intent("android.intent.action.VIEW", Android.Net.Uri.Parse("market://details?id=" + processName)));
                                                                                                                         });
                builder.SetNegativeButton(context.GetString(Resource.String.cancel), delegate(object sender, DialogClickEventArgs e)
                                                                                     {
                                                                                     });
                DialogHelper.StyleAndShowDialog(builder);
            }
            else
            {
                Intent LaunchIntent = context.PackageManager.GetLaunchIntentForPackage(processName);
                context.StartActivity(LaunchIntent);
            }
        }

        private static void DialogNegativeButton_Click(object sender, EventArgs e)
        { }

        /// <summary>
        /// requestCode and resultCode are not checked; the login state alone decides. A user who is
        /// still logged out gets the button layout again with its handlers wired anew, while a
        /// logged-in user causes this activity to finish.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (!Account.IsLoggedIntoTechnoGym(base.Base))
            {
                this.SetView(Resource.Layout.technogram_mainview, InitArguments.SidemarginsIfTablet);
                this.LoadControls();
            }                
            else
                    this.Finish();
        }

        #endregion control

        #region authenticator

        private void LaunchOauthUI(Intent intent)
        {
            // Request code 10 is the only one this class uses; the result arrives in
            // OnActivityResult when the login UI closes.
            this.StartActivityForResult_InOwnView(intent, 10);
        }

        public void DoAuthentication()
        {
            // Captured by the Completed handler, so only the first authenticated completion saves
            // the account and requests the profile; any later completion returns at once.
            bool loginDone = false;

            // Client id and secret come from configuration, the redirect address is where the
            // authenticator watches for the callback, and a null getUsernameAsync means no
            // username lookup follows the token.
            var auth = new Xamarin.Auth.OAuth2Authenticator
                (
                    clientId: Velrivel.CMSApi.Configuration.I.GetValue("TechnoGymClientId"),
                    clientSecret: Velrivel.CMSApi.Configuration.I.GetValue("TechnoGymClientSecret"),
                    scope: "read",
                    authorizeUrl: new Uri("https://www.mywellness.com/oauth"),
                    redirectUrl: new Uri("http://www.callback-host.example/callback.html"),
                    accessTokenUrl: new Uri("https://services.mywellness.com/OAuth/YOUR_PRODUCT_ID/GetAccessToken"),
                    getUsernameAsync: null
                );

            auth.Completed += (sender, eventArgs) =>
                              {
                                  if (loginDone)
                                      return;

                                  // A failed or cancelled login is ignored here and shows no
                                  // message.
                                  if (eventArgs.IsAuthenticated)
                                  {
                                      loginDone = true;
                                      //saving credentials
                                      AccountStore.Create(Base).Save(eventArgs.Account, "TechnoGym");

                                      // user_id goes into the profile path, and access_token is
                                      // sent as the token parameter of the POST.
                                      var userId = eventArgs.Account.Properties["user_id"];

                                      var parameters = new Dictionary<string, string> { { "token", eventArgs.Account.Properties["access_token"] } };

                                      var request = new TechnoGymRequest("POST", new Uri(TechnoGymBaseUrlWebService + "/api/v1/User/" + userId + "/Profile"), parameters, eventArgs.Account);

                                      // The continuation is not guaranteed to run on the UI
                                      // thread, so each UI call below goes through RunOnUiThread.
                                      request.GetResponseAsync().ContinueWith(t =>
                                                                              {
                                                                                  if (t.IsFaulted)
                                                                                  {
                                                                                      // Only the inner exception's message is logged; the
                                                                                      // user sees the login_fail toast.
                                                                                      System.Console.WriteLine("Error: " +
                                                                                                               t.Exception.InnerException.
                                                                                                                   Message);
                                                                                      // Login failed
                                                                                      RunOnUiThread(() =>
                                                                                                    Toast.MakeText(Base, GetString(Resource.String.login_fail),
                                                                                                                   ToastLength.Long).Show());
                                                                                  }
                                                                                  else
                                                                                  {
                                                                                      // Login succeeded
                                                                                      string UserProfileResponse = t.Result.GetResponseText();

                                                                                      // The response text is parsed as one JSON document,
                                                                                      // and every profile field is read from its data
                                                                                      // object.
                                                                                      TextReader tr = new StringReader(UserProfileResponse);
                                                                                      JsonValue jsonValue = JsonValue.Load(tr);

                                                                                      string UserId = string.Empty;
                                                                                      string FirstName = string.Empty;
                                                                                      string LastName = string.Empty;
                                                                                      string Email = string.Empty;
                                                                                      string BirthDate = string.Empty;
                                                                                      string Gender = string.Empty;
                                                                                      string Culture = string.Empty;
                                                                                      string PictureUrl = string.Empty;

                                                                                      // Each field is read in its own try, so a missing
                                                                                      // key or a value that does not convert to a string
                                                                                      // empties only that field. Example:
                                                                                      // {"data":{"userId":"42","gender":"M"}} sets UserId
                                                                                      // to "42" and Gender to "M", and the other six stay
                                                                                      // empty; without a data object all eight stay empty.
                                                                                      try
                                                                                      {
                                                                                          UserId = jsonValue["data"]["userId"];
                                                                                      }
                                                                                      catch{ UserId = string.Empty; }
                                                                                      try
                                                                                      {
                                                                                          FirstName = jsonValue["data"]["firstName"];
                                                                                      }
                                                                                      catch { FirstName = string.Empty; }
                                                                                      try
                                                                                      {
                                                                                          LastName = jsonValue["data"]["lastName"];
                                                                                      }
                                                                                      catch { LastName = string.Empty; }
                                                                                      try
                                                                                      {
                                                                                          Email = jsonValue["data"]["email"];
                                                                                      }
                                                                                      catch { Email = string.Empty; }
                                                                                      try
                                                                                      {
                                                                                          BirthDate = jsonValue["data"]["birthDate"];
                                                                                      }
                                                                                      catch { BirthDate = string.Empty; }
                                                                                      try
                                                                                      {
                                                                                          Gender = jsonValue["data"]["gender"];
                                                                                      }
                                                                                      catch { Gender = string.Empty; }
                                                                                      try
                                                                                      {
                                                                                          Culture = jsonValue["data"]["culture"];
                                                                                      }
                                                                                      catch { Culture = string.Empty; }
                                                                                      try
                                                                                      {
                                                                                          PictureUrl = jsonValue["data"]["pictureUrl"];
                                                                                      }
                                                                                      catch { PictureUrl = string.Empty; }

                                                                                      // All eight values are written in one edit batch
                                                                                      // under technogym_ keys, overwriting any earlier
                                                                                      // profile, even with empty strings.
                                                                                      UserDataHelper.Prefs_StartEdit();
                                                                                      UserDataHelper.Prefs_PutString("technogym_userid", UserId);
                                                                                      UserDataHelper.Prefs_PutString("technogym_firstname", FirstName);
                                                                                      UserDataHelper.Prefs_PutString("technogym_lastname", LastName);
                                                                                      UserDataHelper.Prefs_PutString("technogym_email", Email);
                                                                                      UserDataHelper.Prefs_PutString("technogym_birthdate", BirthDate);
                                                                                      UserDataHelper.Prefs_PutString("technogym_gender", Gender);
                                                                                      UserDataHelper.Prefs_PutString("technogym_culture", Culture);
                                                                                      UserDataHelper.Prefs_PutString("technogym_pictureurl", PictureUrl);

                                                                                      UserDataHelper.Prefs_EndEdit();
                              
                                                                                      // The toast and the navigation must run on the UI
                                                                                      // thread; the details screen opens only after the
                                                                                      // profile has been stored.
                                                                                      RunOnUiThread(() =>
                                                                                                    {
                                                                                                        Toast.MakeText(Base, GetString(Resource.String.login_succes), ToastLength.Short).Show();
                                                                                                        StartDetailsScreen();
                                                                                                    });
                                                                                  }
                                                                              });
                                  }
                              };

            // GetUI returns an intent for the login screen, which is launched for a result so that
            // OnActivityResult runs when it closes.
            var ui = auth.GetUI(this.Base);
            this.LaunchOauthUI(ui);
        }

        private void StartDetailsScreen()
        {
            // The SectionId extra this activity received is passed on unchanged to
            // TechnoGymContentActivity.
            var activity = new Intent(base.Base, typeof(TechnoGymContentActivity));
            activity.PutExtra("SectionId", this.Intent.GetStringExtra("SectionId"));

            base.StartActivity_InOwnView_NoPush(activity);
        }

        #endregion authenticator
    }
}
