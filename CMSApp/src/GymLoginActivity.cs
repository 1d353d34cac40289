/*
 * Presents a username and password login screen for several gym and membership back ends, choosing
 * hints, input types and the login routine from a LoginType integer passed in the starting intent.
 * LoadControls builds the form from the overridable Get methods, and the login button passes both
 * field texts to DoLogin, which routes to one routine per back end. Each routine validates the
 * input, builds a hashed checksum that includes the app id, and calls an asynchronous web or WCF
 * service. On success, the completion handlers write the returned ids or session data into
 * preferences through UserDataHelper, usually register that id with the server through the static
 * UpdateThirdPartyData, and close the activity on the UI thread. The Klikschema route has two
 * steps: a code request stores ids that the later passcode activation reads back from preferences.
 */
using System;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;
using MobileCMS_DTO.Objects;
using Velrivel.Core.PCL;
using Velrivel.Forms;
using MobileCMSServiceReference;
using Android.Text;
using System.Security.Cryptography;

namespace CMSApp
{
    /// <summary>
    /// StateVisible asks the window to show the soft keyboard when the activity gains focus;
    /// LoadControls also forces it open through ShowKeyboard.
    /// </summary>
    [Activity(Label = "GymLoginActivity",
        WindowSoftInputMode = SoftInput.StateVisible)]
    public class GymLoginActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// Read once in OnCreate from the "LoginType" extra. Every Get method, DoLogin and the back
        /// handling branch on it, so it must be set before LoadControls runs.
        /// </summary>
        private LoginType loginType;

        /// <summary>
        /// Resolved from the "SectionId" extra; when it is null, ReportLogin records nothing.
        /// </summary>
        private AppSection AppSection { get; set; }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetView(Resource.Layout.panelswipeactivity, InitArguments.SidemarginsAutomatic);

            AppSection = Velrivel.CMSApi.Configuration.I.GetAppSection(Intent.GetStringExtra("SectionId"));
            // A missing extra yields LoginType.Default, which gives the customer-number and
            // birth-date form.
            this.loginType = (LoginType)Intent.GetIntExtra("LoginType", (int)LoginType.Default);

            // A null bundle means a fresh start rather than a restore after recreation, so the
            // login usage message is recorded once per visit and not again after a rotation.
            if (bundle == null)
            {
                ReportLogin();
            }

            TitleBar.HideHomeButton_Up();
            // LoadControls reads loginType, so it has to come after the extras are read.
            LoadControls();
        }

        public override void OnPause()
        {
            // The keyboard is hidden before pausing so it does not stay on screen over whatever
            // comes next.
            HideKeyboard();
            base.OnPause();
        }

        public override void OnBackPressed()
        {
            // Read before the branches below; when it equals "2", the back press is consumed
            // further down.
            string loginTypeValue = Velrivel.CMSApi.Configuration.I.GetValue("ThirdPartyLoginType");

            // some backward-compatibility
            if (this.loginType == LoginType.CustomSingleLogin &&
                Configuration.I.AppConfig.ApiLevel >= Configuration.I.ApiLevelSessionAuthentication)
            {
                // Restarts MainActivity as the only entry of a new task, because ClearTask with
                // NewTask drops this activity and everything below it. Execution still continues
                // to the checks that follow.
                Intent mainIntent = new Intent(this.Base, typeof(MainActivity));
                mainIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask | ActivityFlags.ClearTask);
                Base.StartActivity(mainIntent);
            }

            // For parent login after a failed personal validation, the flag is cleared first so a
            // later back press does not redirect again, and then the app restarts at MainActivity.
            if (this.loginType == LoginType.ParentLogin &&
                Configuration.I.AppConfig.ApiLevel >= Configuration.I.ApiLevelSessionAuthentication &&
                Velrivel.CMSApi.UserDataHelper.Prefs_GetBool("ValidatePersonalFailed", false) == true)
            {
                Velrivel.CMSApi.UserDataHelper.Prefs_StartEdit();
                Velrivel.CMSApi.UserDataHelper.Prefs_PutBool("ValidatePersonalFailed", false);
                Velrivel.CMSApi.UserDataHelper.Prefs_EndEdit();

                Intent mainIntent = new Intent(this.Base, typeof(MainActivity));
                mainIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask | ActivityFlags.ClearTask);
                Base.StartActivity(mainIntent);
            }

            // When the "ThirdPartyLoginType" setting is "2", nothing after this runs, so the
            // default back behaviour is suppressed unless one of the redirects above has already
            // started.
            if (loginTypeValue.Equals("2"))
            {
                return;
            }

            // Milato inside a fragment host closes through RequestFinish. Standalone, it returns
            // Result.Ok with "milato_back" set to true so the caller can see that the user backed
            // out.
            if (this.loginType == LoginType.Milato)
            {
                if (this.ParentFrag != null && BaseAsActivity is BaseFragmentActivity)
                {
                    (BaseAsActivity as BaseFragmentActivity).RequestFinish();
                }
                else
                {
                    Intent result = new Intent();
                    result.PutExtra("milato_back", true);
                    // SetResult must come before base.OnBackPressed, which finishes the activity
                    // and delivers this result.
                    this.SetResult(Result.Ok, result);
                    base.OnBackPressed();
                }
            }
            else if (this.ParentFrag != null)
            {
                // When hosted as a fragment, the activity closes through the host if that host is
                // a BaseFragmentActivity; otherwise it falls back to the default back handling.
                if (BaseAsActivity is BaseFragmentActivity)
                {
                    (BaseAsActivity as BaseFragmentActivity).RequestFinish();
                }
                else
                {
                    base.OnBackPressed();
                }
            }
            else
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Fills the form from the overridable hint, description and input-type methods, styles it,
        /// wires the buttons and focuses the username field. It is called from OnCreate; each call
        /// adds its click handlers again with +=.
        /// </summary>
        public void LoadControls()
        {
            string user_hint = GetUsernameHint();
            string pass_hint = GetPasswordHint();

            TextView txtDescription = FindViewById<TextView>(Resource.Id.textview_description);
            txtDescription.Text = GetDescription();
            EditText editUser = FindViewById<EditText>(Resource.Id.edittext_email);
            EditText editPass = FindViewById<EditText>(Resource.Id.edittext_password);

            // A null result leaves the InputType from the layout unchanged; the same holds for the
            // username below.
            InputTypes? passwordInputType = GetPasswordInputType();
            if (passwordInputType != null)
            {
                editPass.InputType = (InputTypes)passwordInputType;
            }

            InputTypes? usernameInputType = GetUsernameInputType();
            if (usernameInputType != null)
            {
                editUser.InputType = (InputTypes)usernameInputType;
            }
            // The no-suggestions flag is ORed in after any override, so the keyboard offers no
            // word suggestions for the username field with every login type.
            editUser.InputType = editUser.InputType | InputTypes.TextFlagNoSuggestions;

            // Focuses the username field and forces the soft keyboard open as soon as the form is
            // built.
            ShowKeyboard(editUser);

            editUser.Hint = user_hint;
            editPass.Hint = pass_hint;

            Button login_button = FindViewById<Button>(Resource.Id.login_btn);
            ButtonStyles.SetStyle_DefaultButton(login_button);

            // Klikschema relabels the login button and reveals the activation button. That button
            // lets a user who already has a passcode enter it directly, skipping the code request
            // in DoKlikschemaLogin.
            if (this.loginType == LoginType.Klikschema)
            {
                login_button.Text = GetString(Resource.String.klikschema_mendatorynr);
                Button klikschema_activation_button = FindViewById<Button>(Resource.Id.activatepasscode_btn);
                klikschema_activation_button.Visibility = ViewStates.Visible;
                ButtonStyles.SetStyle_DefaultButton(klikschema_activation_button);

                klikschema_activation_button.Click += delegate
                {
                    // The dialog limits input to numbers, and the entered string goes straight to
                    // Klikschema_DoPasscodeActivation.
                    DialogHelper.ShowInputDialog(Base, GetString(Resource.String.klikschema_info),
                           GetString(Resource.String.klikschema_passcode),
                           GetString(Android.Resource.String.Ok), GetString(Android.Resource.String.Cancel), ((string Input) =>
                           {
                               Klikschema_DoPasscodeActivation(Input);
                           }), Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal);
                };
            }

            // With combined groups enabled, the register button is styled and wired, but it is
            // made visible only when "DisableLoginRequest" is false; otherwise it keeps the
            // visibility set in the layout.
            if (Velrivel.CMSApi.Configuration.I.GetValue_Bool("AppUseCombinedGroups") == true)
            {
                Button login_btntoregister = FindViewById<Button>(Resource.Id.register_btn);

                bool disableLoginRequest = Velrivel.CMSApi.Configuration.I.GetValue_Bool("DisableLoginRequest");
                if (disableLoginRequest == false)
                {
                    login_btntoregister.Visibility = ViewStates.Visible;
                }
                ButtonStyles.SetStyle_DefaultButton(login_btntoregister);

                login_btntoregister.Click += delegate
                {
                    var loginRequestPageType = typeof(LoginRequestPage);
                    if (loginRequestPageType != null)
                    {
                        // Builds the Forms intent for LoginRequestPage with an empty AppSection
                        // and asks for the custom title. It also sets the global NavigateBack flag
                        // to true before starting the page.
                        var loginRequestIntent = ActivityHelper.GetFormsIntent(global::Android.App.Application.Context, loginRequestPageType, new AppSection());
                        loginRequestIntent.PutExtra("CustomTitle", "1");

                        Velrivel.CMSApi.Configuration.I.NavigateBack = true;

                        StartActivity(loginRequestIntent);
                    }
                };
            }

            EditTextStyles.StyleEditText(editUser, EditTextStyles.EditTextParams.VelrivelStyle);
            EditTextStyles.StyleEditText(editPass, EditTextStyles.EditTextParams.VelrivelStyle);

            // The handler reads both field texts at click time, not when LoadControls runs, so
            // DoLogin receives what the user actually typed.
            login_button.Click += delegate
            {
                DoLogin(editUser.Text, editPass.Text);
            };
        }

        /// <summary>
        /// Returns the email-address variation for FitnessVoordeel, Klikschema and Logifit, and
        /// null for every other type so the layout's input type stays in place.
        /// </summary>
        public virtual InputTypes? GetUsernameInputType()
        {
            if (this.loginType == LoginType.FitnessVoordeel || this.loginType == LoginType.Klikschema || this.loginType == LoginType.Logifit)
            {
                return InputTypes.TextVariationEmailAddress;
            }

            return null;
        }

        /// <summary>
        /// Masks the password field for Milato, CustomSingleLogin, FitnessVoordeel and ParentLogin.
        /// Every other type returns null and keeps the layout's input type, which is the case for
        /// the birth-date types.
        /// </summary>
        public virtual InputTypes? GetPasswordInputType()
        {
            if (this.loginType == LoginType.Milato ||
                this.loginType == LoginType.CustomSingleLogin ||
                this.loginType == LoginType.FitnessVoordeel ||
                this.loginType == LoginType.ParentLogin)
            {
                return InputTypes.ClassText | InputTypes.TextVariationPassword;
            }

            return null;
        }

        /// <summary>
        /// Maps loginType to the username hint. Default, Boss2, Dixys and ClubPlanner get customer
        /// number, SoftwareSociety gets username, Klikschema and ParentLogin get member number, and
        /// NHN gets client id. Every remaining type, including the else branch, gets email.
        /// </summary>
        public virtual string GetUsernameHint()
        {
            if (this.loginType == LoginType.Default ||
                this.loginType == LoginType.Boss2 ||
                this.loginType == LoginType.Dixys ||
                this.loginType == LoginType.ClubPlanner)
            {
                return GetString(Resource.String.gymdata_customerno);
            }
            else if (this.loginType == LoginType.Milato)
            {
                return GetString(Resource.String.email);
            }
            else if (this.loginType == LoginType.CustomSingleLogin)
            {
                return GetString(Resource.String.email);
            }
            else if (this.loginType == LoginType.SoftwareSociety)
            {
                return GetString(Resource.String.username);
            }
            else if (this.loginType == LoginType.Klikschema || this.loginType == LoginType.ParentLogin)
            {
                return GetString(Resource.String.membernr);
            }
            else if (this.loginType == LoginType.NHN)
            {
                return GetString(Resource.String.nhn_clientid);
            }
            else if (this.loginType == LoginType.Velrivel)
            {
                return GetString(Resource.String.email);
            }
            else if (this.loginType == LoginType.ControlPlus)
            {
                return GetString(Resource.String.email);
            }
            else
            {
                return GetString(Resource.String.email);
            }
        }

        /// <summary>
        /// Klikschema uses its own template with member number and birth date. Every other type
        /// fills the shared register_description template with the current hints, so overriding the
        /// hint methods also changes this text.
        /// </summary>
        public virtual string GetDescription()
        {
            if (this.loginType == LoginType.Klikschema)
            {
                return string.Format(GetString(Resource.String.login_klikschema_description),
                    GetString(Resource.String.your_member_number), GetString(Resource.String.gymdata_birthdate));
            }

            string user_hint = GetUsernameHint();
            string pass_hint = GetPasswordHint();

            // Strips the sample-date suffix so the description names the field without the format
            // example; for example, the birth-date label plus the suffix becomes just the label.
            if (pass_hint.Contains(" (01-01-1970)"))
            {
                pass_hint = pass_hint.Substring(0, pass_hint.IndexOf(" (01-01-1970)"));
            }

            return string.Format(GetString(Resource.String.register_description), user_hint, pass_hint);
        }

        /// <summary>
        /// Types whose password is a birth date (Default, Boss2, Dixys, ClubPlanner,
        /// SoftwareSociety, Klikschema, NHN, Velrivel) get the birth-date label plus a sample-date
        /// suffix, and the rest get "password". DoLogin and GetDescription search for that exact
        /// suffix text, so it must stay identical in all three places.
        /// </summary>
        public virtual string GetPasswordHint()
        {
            if (this.loginType == LoginType.Default ||
                this.loginType == LoginType.Boss2 ||
                this.loginType == LoginType.Dixys ||
                this.loginType == LoginType.ClubPlanner)
            {
                return GetString(Resource.String.gymdata_birthdate) + " (01-01-1970)";
            }
            else if (this.loginType == LoginType.Milato)
            {
                return GetString(Resource.String.password);
            }
            else if (this.loginType == LoginType.CustomSingleLogin)
            {
                return GetString(Resource.String.password);
            }
            else if (this.loginType == LoginType.SoftwareSociety)
            {
                return GetString(Resource.String.gymdata_birthdate) + " (01-01-1970)";
            }
            else if (this.loginType == LoginType.Klikschema)
            {
                return GetString(Resource.String.gymdata_birthdate) + " (01-01-1970)";
            }
            else if (this.loginType == LoginType.NHN)
            {
                return GetString(Resource.String.gymdata_birthdate) + " (01-01-1970)";
            }
            else if (this.loginType == LoginType.Velrivel)
            {
                return GetString(Resource.String.gymdata_birthdate) + " (01-01-1970)";
            }
            else if (this.loginType == LoginType.ControlPlus)
            {
                return GetString(Resource.String.password);
            }
            else
            {
                return GetString(Resource.String.password);
            }
        }

        /// <summary>
        /// Routes the typed credentials to the routine for the current loginType. Each routine does
        /// its own validation and shows its own toasts, so a false check simply ends the call here
        /// without a result.
        /// </summary>
        public virtual void DoLogin(string user, string pass)
        {
            string user_ = user;
            string pass_ = pass;

            if (loginType == LoginType.FitnessVoordeel)
            {
                DoFitnessVoordeelLogin(user_, pass_);
            }
            else if (loginType == LoginType.Klikschema)
            {
                DoKlikschemaLogin(user_, pass_);
            }
            else if (loginType == LoginType.CustomSingleLogin)
            {
                // CustomSingleLogin uses the session endpoint once the configured API level
                // reaches ApiLevelSessionAuthentication; below that, it uses the older third-party
                // login call.
                if (Configuration.I.AppConfig.ApiLevel >= Configuration.I.ApiLevelSessionAuthentication)
                {
                    DoGenericSessionLogin(user_, pass_);
                }
                else
                {
                    DoGenericThirdPartyLogin(user_, pass_);
                }
            }
            else if (loginType == LoginType.ParentLogin)
            {
                DoGenericSessionLogin(user_, pass_);
            }
            else if (loginType == LoginType.NHN)
            {
                DoNHNClubPlannerLogin(user_, pass_);
            }
            else if (this.loginType == LoginType.Logifit)
            {
                // Computes SHA-1 over the UTF-8 password and writes it as lowercase hex with two
                // digits per byte, so 20 bytes give a 40-character string and a byte of 10 becomes
                // "0a".
                SHA1CryptoServiceProvider callCryptoService = new SHA1CryptoServiceProvider();
                var bytes = Encoding.UTF8.GetBytes(pass_);
                string shaHash = string.Join(string.Empty, callCryptoService.ComputeHash(bytes).Select(b => string.Format("{0:x2}", b)));

                // The date check runs on the raw entry, not on the hash, and only when the
                // password hint carries the date suffix.
                if (GetPasswordHint().Contains(" (01-01-1970)"))
                {
                    if (CheckDate(pass_) == false)
                    {
                        return;
                    }
                }

                // Logifit passes only the hex digest to DoGymLogin, so that routine's checksum and
                // request both carry the digest.
                DoGymLogin(user_, shaHash);
            }
            else
            {
                // Every other type goes to DoGymLogin. When its hint is a birth date, the entry
                // must first pass CheckDate, which shows its own toast when it fails.
                if (GetPasswordHint().Contains(" (01-01-1970)"))
                {
                    if (CheckDate(pass_) == false)
                    {
                        return;
                    }
                }

                DoGymLogin(user_, pass_);
            }
        }

        /// <summary>
        /// Stores a client id obtained elsewhere as the string third-party id. When the helper maps
        /// the login type to a data type other than NoType, it also registers that id with the
        /// server.
        /// </summary>
        public void OnLoggedIn(string clientID)
        {
            UserDataHelper.Prefs_StartEdit();
            UserDataHelper.Prefs_PutString("thirdparty_clientid_string", clientID);
            UserDataHelper.Prefs_EndEdit();

            var updateType = AccountIntegrationHelper.GetUpdateThirdPartyType(this.loginType);

            if (updateType != ThirdPartyDataType.NoType)
            {
                UpdateThirdPartyData(Base, clientID, updateType);
            }
        }

        #region GYMDATA

        // gym data login
        private void DoGymLogin(string user, string pass_)
        {
            // The app-wide third-party type takes precedence; the type is derived from the login
            // type only when none is configured.
            GymThirdPartyType thirdPartyType = AccountIntegrationHelper.GetThirdPartyType();

            if (thirdPartyType == GymThirdPartyType.NoType)
            {
                thirdPartyType = AccountIntegrationHelper.GetBasicTypeFromLessonType(this.loginType);
            }

            // An empty user or password stops here with a toast before any request is made.
            if (string.IsNullOrEmpty(user) == true)
            {
                Toast.MakeText(Base, GetString(Resource.String.username_and_password_cannot_be_empty), ToastLength.Long).Show();
                return;
            }
            if (string.IsNullOrEmpty(pass_) == true)
            {
                Toast.MakeText(Base, GetString(Resource.String.username_and_password_cannot_be_empty), ToastLength.Long).Show();
                return;
            }

            MobileCMSWebservice webservice = Helper.GetWebService();

            // The completed handler is attached before the asynchronous call at the end of the
            // method starts.
            webservice.AuthenticateUserThirdPartyWithBranchCompleted += delegate(object s, AuthenticateUserThirdPartyWithBranchCompletedEventArgs args)
            {
                // When ShouldContinue returns false, the result is dropped without any message.
                if (this.ShouldContinue() == false)
                {
                    return;
                }

                if (args.Error != null)
                {
                    Toast.MakeText(Base, GetString(Resource.String.error_occured), ToastLength.Long).Show();
                    return;
                }
                // A result of 0 means the service found no match; any other value is used as the
                // client id.
                if (args.Result == 0)
                {
                    Toast.MakeText(Base, GetString(Resource.String.wrong_username_or_password), ToastLength.Long).Show();
                    return;
                }

                var loginResult = args.Result;

                UserDataHelper.Prefs_StartEdit();

                // SoftwareSociety keeps the typed username as the string id, and all other types
                // store the returned number as text, so 123 becomes "123".
                if (this.loginType == LoginType.SoftwareSociety)
                {
                    UserDataHelper.Prefs_PutString("thirdparty_clientid_string", user);
                }
                else
                {
                    UserDataHelper.Prefs_PutString("thirdparty_clientid_string", "" + loginResult);
                }

                // The integer id is stored for every type, and Milato also gets its own key. All
                // writes since Prefs_StartEdit are committed together by Prefs_EndEdit.
                UserDataHelper.Prefs_PutInt("thirdparty_clientid", loginResult);

                if (thirdPartyType == GymThirdPartyType.Milato)
                {
                    UserDataHelper.Prefs_PutInt("thirdparty_milato", loginResult);
                }

                UserDataHelper.Prefs_EndEdit();

                // Default and Boss2 register the numeric id and SoftwareSociety registers the
                // username. Other types register whatever data type the helper maps them to, and
                // registration is skipped for NoType.
                if (this.loginType == LoginType.Default)
                {
                    UpdateThirdPartyData(Base, "" + loginResult, ThirdPartyDataType.Gymdata);
                }
                else if (this.loginType == LoginType.Boss2)
                {
                    UpdateThirdPartyData(Base, "" + loginResult, ThirdPartyDataType.Boss2);
                }
                else if (this.loginType == LoginType.SoftwareSociety)
                {
                    UpdateThirdPartyData(Base, user, ThirdPartyDataType.SoftwareSociety);
                }
                else
                {
                    var updateType = AccountIntegrationHelper.GetUpdateThirdPartyType(this.loginType);

                    if (updateType != ThirdPartyDataType.NoType)
                    {
                        UpdateThirdPartyData(Base, "" + loginResult, updateType);
                    }
                }

                // The toast, the optional follow-up activity and Finish all run through
                // RunOnUiThread.
                RunOnUiThread(delegate
                {
                    Toast.MakeText(Base, GetString(Resource.String.login_succesful), ToastLength.Long).Show();

                    // A caller can pass a follow-up Intent as the "Intent" parcelable extra; it is
                    // started just before this activity finishes.
                    if (Intent.HasExtra("Intent"))
                    {
                        Intent intent = (Intent)Intent.GetParcelableExtra("Intent");
                        StartActivity(intent);
                    }

                    HideKeyboard();
                    this.Finish();
                });
            };

            // Sends 0 when no branch is selected and the selected branch's ContribId otherwise;
            // the same pattern recurs in every routine below.
            int useBranch = 0;
            if (Velrivel.CMSApi.Configuration.I.SelectedBranch != null)
            {
                useBranch = Velrivel.CMSApi.Configuration.I.SelectedBranch.ContribId;
            }

            // Milato overrides the type chosen above. The handler captures the variable rather
            // than its value, so its Milato check also sees this assignment, which is made before
            // the call.
            if (this.loginType == LoginType.Milato)
            {
                thirdPartyType = GymThirdPartyType.Milato;
            }

            // The first argument is a checksum over user, password and app id concatenated in that
            // order; the same user and password are also passed as separate arguments.
            webservice.AuthenticateUserThirdPartyWithBranchAsync(Helper.PasswordHash(user + pass_ + Velrivel.CMSApi.Configuration.I.AppConfig.AppId),
                Velrivel.CMSApi.Configuration.I.AppConfig.AppId,
                thirdPartyType, user, pass_, useBranch);
        }

        #endregion

        #region REGISTER VALIDATION

        /// <summary>
        /// Returns false and shows one shared toast when either field is null or empty; every
        /// caller stops when it gets false.
        /// </summary>
        private bool CheckInput(string user, string pass)
        {
            if (string.IsNullOrEmpty(user) == true)
            {
                Toast.MakeText(Base, GetString(Resource.String.username_and_password_cannot_be_empty), ToastLength.Long).Show();
                return false;
            }
            if (string.IsNullOrEmpty(pass) == true)
            {
                Toast.MakeText(Base, GetString(Resource.String.username_and_password_cannot_be_empty), ToastLength.Long).Show();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts only exact dd-MM-yyyy entries. The length test rejects "5-3-1990" (8 characters)
        /// before parsing, and TryParseExact rejects a 10-character entry with an impossible day
        /// such as "31-02-1990". Both failures show the same toast.
        /// </summary>
        private bool CheckDate(string date)
        {
            if (date.Length != 10)
            {
                Toast.MakeText(Base, GetString(Resource.String.error_wrong_date_now), ToastLength.Long).Show();
                return false;
            }

            DateTime dt;
            bool parsed = DateTime.TryParseExact(date, "dd-MM-yyyy", new System.Globalization.CultureInfo("nl-NL"), System.Globalization.DateTimeStyles.None, out dt);
            if (parsed == false)
            {
                Toast.MakeText(Base, GetString(Resource.String.error_wrong_date_now), ToastLength.Long).Show();
                return false;
            }

            return true;
        }

        #endregion

        #region SHOW/HIDE KEYBOARD

        /// <summary>
        /// Focus comes first so the input method targets this view, and the forced flags open the
        /// keyboard without a user tap.
        /// </summary>
        public void ShowKeyboard(View pView)
        {
            pView.RequestFocus();
            InputMethodManager inputManager = this.Base.GetSystemService(Context.InputMethodService) as InputMethodManager;
            inputManager.ShowSoftInput(pView, ShowFlags.Forced);
            inputManager.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
        }

        /// <summary>
        /// Looks up both fields by id on every call and hides the keyboard from each one's window
        /// token. It is used by OnPause and before each Finish that follows a successful login.
        /// </summary>
        public void HideKeyboard()
        {
            EditText editUser = FindViewById<EditText>(Resource.Id.edittext_email);
            EditText editPass = FindViewById<EditText>(Resource.Id.edittext_password);
            (this.Base.GetSystemService(Context.InputMethodService) as InputMethodManager).HideSoftInputFromWindow(editUser.WindowToken,
                HideSoftInputFlags.None);
            (this.Base.GetSystemService(Context.InputMethodService) as InputMethodManager).HideSoftInputFromWindow(editPass.WindowToken,
                HideSoftInputFlags.None);
        }

        #endregion

        #region FITNESSVOORDEEL LOGIN

        /// <summary>
        /// Validates the input and then fetches the member's data. On success it stores the
        /// returned data, the username, a hash of the password, and the username as the third-party
        /// id, registers the username and finishes.
        /// </summary>
        private void DoFitnessVoordeelLogin(string user, string pass)
        {
            if (CheckInput(user, pass) == false)
            {
                return;
            }

            MobileCMSWebservice webservice = Helper.GetWebService();

            webservice.GetFitnessVoordeelDataCompleted += delegate(object sender, GetFitnessVoordeelDataCompletedEventArgs args)
            {
                if (args.Error != null)
                {
                    Toast.MakeText(Base, GetString(Resource.String.error_occured), ToastLength.Long).Show();
                    return;
                }
                // A null result counts as wrong credentials; any string returned is stored as is.
                if (args.Result == null)
                {
                    Toast.MakeText(Base, GetString(Resource.String.wrong_username_or_password), ToastLength.Long).Show();
                    return;
                }

                UserDataHelper.Prefs_StartEdit();
                UserDataHelper.Prefs_PutString("fitnessvoordeel_data", args.Result);
                UserDataHelper.Prefs_PutString("fitnessvoordeel_user", user);
                // Only the hashed password is kept in preferences.
                UserDataHelper.Prefs_PutString("fitnessvoordeel_pass", Helper.PasswordHash(pass));
                UserDataHelper.Prefs_PutString("thirdparty_clientid_string", user);

                UserDataHelper.Prefs_EndEdit();

                if (this.loginType == LoginType.FitnessVoordeel)
                {
                    UpdateThirdPartyData(Base, user, ThirdPartyDataType.FitnessVoordeel);
                }

                RunOnUiThread(delegate
                {
                    Toast.MakeText(Base, GetString(Resource.String.login_succesful), ToastLength.Long).Show();
                    HideKeyboard();
                    this.Finish();
                });
            };

            // The request sends the Base64-encoded password, and the checksum covers the username
            // followed by that encoded form.
            string passHashed = Helper.EncodePasswordBase64(pass);
            string checksum = Helper.PasswordHash(user + passHashed);

            webservice.GetFitnessVoordeelDataAsync(checksum, user, passHashed);
        }

        #endregion

        #region THIRDPARTYDATA TO WEBSERVICE

        /// <summary>
        /// Registers third-party login data for this device with the server. The checksum hashes
        /// device id, push token and app id in that order. When no push token has been stored, the
        /// method returns without sending anything, and errors reported by the completion handler
        /// are ignored.
        /// </summary>
        public static void UpdateThirdPartyData(Context context, string thirdpartyData,
            ThirdPartyDataType dataType)
        {
            MobileCMSWebservice webservice = Helper.GetWebService();
            webservice.RegisterThirdPartyDataCompleted += delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs args)
            {
                if (args.Error != null)
                {
                    return;
                }
            };

            ISharedPreferences prefs = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);
            string push = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("pushtoken", String.Empty);
            string did = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("DeviceId", String.Empty);
            string checksum = Helper.PasswordHash(did + push + Velrivel.CMSApi.Configuration.I.AppConfig.AppId);

            if (string.IsNullOrEmpty(push) == true)
            {
                return;
            }

            string extraData = string.Empty;
            webservice.RegisterThirdPartyDataAsync(checksum, did, push, Velrivel.CMSApi.Configuration.I.AppConfig.AppId, extraData, thirdpartyData, dataType);
        }

        #endregion

        #region KLIKSCHEMA LOGIN
        /// <summary>
        /// Sends the numeric passcode together with the aid and sid ids saved by an earlier code
        /// request; if none were saved, empty strings are sent. A Check of "2" with a non-empty Url
        /// counts as success: the ids, url and user pass are stored, the user id is registered and
        /// the activity finishes.
        /// </summary>
        private void Klikschema_DoPasscodeActivation(string passcode)
        {
            MobileCMSWebservice webservice = Helper.GetWebService();
            webservice.KlikschemaPasscodeAuthenticationCompleted += delegate(object sender, KlikschemaPasscodeAuthenticationCompletedEventArgs args)
            {
                // The whole handler runs through RunOnUiThread, so its toasts and Finish execute
                // on the UI thread.
                RunOnUiThread(delegate
                {
                    if (args.Error != null)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.error_occured), ToastLength.Long).Show();
                        return;
                    }
                    if (args.Result == null)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.wrong_username_or_password), ToastLength.Long).Show();
                        return;
                    }
                    // Check "1" signals failure. The "user_code_mismatch" alert gets the
                    // invalid-code message, and any other alert gets the generic failure message.
                    if (args.Result.Check == "1")
                    {
                        if (args.Result.Alert == "user_code_mismatch")
                        {
                            Toast.MakeText(Base, GetString(Resource.String.klikschema_activation_code_invalid), ToastLength.Short).Show();
                        }
                        else
                        {
                            Toast.MakeText(Base, GetString(Resource.String.klikschema_login_failed), ToastLength.Short).Show();
                        }
                    }

                    // An empty Url is reported as an error whatever Check holds; only when a Url
                    // is present can Check "2" store the session.
                    if (String.IsNullOrEmpty(args.Result.Url))
                    {
                        Toast.MakeText(Base, GetString(Resource.String.error_occured), ToastLength.Short).Show();
                    }
                    else if (args.Result.Check == "2")
                    {
                        UserDataHelper.Prefs_StartEdit();
                        UserDataHelper.Prefs_PutString("klikschema_lastalert", args.Result.Alert);
                        UserDataHelper.Prefs_PutString("klikschema_userid", args.Result.UserId);
                        UserDataHelper.Prefs_PutString("klikschema_url", args.Result.Url);
                        UserDataHelper.Prefs_PutString("klikschema_userpass", args.Result.UserPass);
                        UserDataHelper.Prefs_PutString("thirdparty_clientid_string", args.Result.UserId);
                        UserDataHelper.Prefs_EndEdit();

                        UpdateThirdPartyData(Base, args.Result.UserId, ThirdPartyDataType.Klikschema);
                        Finish();
                    }
                });
            };

            // These ids are written by the DoKlikschemaLogin completion handler when it receives
            // Check "2", so activation depends on that earlier request having succeeded.
            string aid = UserDataHelper.Prefs_GetString("klikschema_useraid", String.Empty);
            string sid = UserDataHelper.Prefs_GetString("klikschema_usersid", String.Empty);

            // The checksum covers the passcode followed by the app id.
            string checksum = Helper.PasswordHash(passcode + Velrivel.CMSApi.Configuration.I.AppConfig.AppId);

            int useBranch = 0;
            if (Velrivel.CMSApi.Configuration.I.SelectedBranch != null)
            {
                useBranch = Velrivel.CMSApi.Configuration.I.SelectedBranch.ContribId;
            }

            webservice.KlikschemaPasscodeAuthenticationAsync(checksum, Velrivel.CMSApi.Configuration.I.AppConfig.AppId, passcode, sid, aid, useBranch);
        }

        /// <summary>
        /// First step of Klikschema login. The member number and birth date are validated, the
        /// birth date is normalised and hashed, and the passcode dialog opens at once. A code
        /// request is then sent, whose result either announces that a code was sent or stores ids
        /// for the later activation.
        /// </summary>
        private void DoKlikschemaLogin(string user, string pass)
        {
            if (CheckInput(user, pass) == false)
            {
                return;
            }

            if (CheckDate(pass) == false)
            {
                return;
            }

            MobileCMSWebservice webservice = Helper.GetWebService();


            // Converts the dd-MM-yyyy entry to year-month-day order, so "05-03-1990" becomes
            // "1990-03-05"; this form is both hashed and sent.
            string birthDateForChecksum = String.Empty;
            DateTime birthDate;
            bool parsed = DateTime.TryParseExact(pass, "dd-MM-yyyy", new System.Globalization.CultureInfo("nl-NL"), System.Globalization.DateTimeStyles.None, out birthDate);
            if (parsed == true)
            {
                birthDateForChecksum = birthDate.ToString("yyyy-MM-dd");
            }
            else
            {
                birthDateForChecksum = DateTime.Parse(pass).ToString("yyyy-MM-dd");
            }

            // The checksum covers member number, the reordered birth date and the app id, in that
            // order.
            string checksum = Helper.PasswordHash(user + birthDateForChecksum + Velrivel.CMSApi.Configuration.I.AppConfig.AppId);
            int useBranch = 0;
            if (Velrivel.CMSApi.Configuration.I.SelectedBranch != null)
            {
                useBranch = Velrivel.CMSApi.Configuration.I.SelectedBranch.ContribId;
            }

            // The keyboard is hidden before the passcode dialog opens over this form.
            HideKeyboard();

            //            ALERT DIALOG PASSCODE INVULLEN
            DialogHelper.ShowInputDialog(
                this.Base,
                GetString(Resource.String.klikschema_info),
                GetString(Resource.String.klikschema_passcode),
                GetString(Android.Resource.String.Ok),
                GetString(Android.Resource.String.Cancel),
                ( (string Input) =>
                {
                    Klikschema_DoPasscodeActivation(Input);
                } ),
                Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal);

            // This handler is attached after the dialog is shown but before the request starts, so
            // the user may already be typing while the code request is still pending.
            webservice.KlikschemaRequestCodeCompleted += delegate(object sender,
                KlikschemaRequestCodeCompletedEventArgs args)
            {
                if (args.Error != null)
                {
                    this.BaseAsActivity.RunOnUiThread(delegate
                    {
                        Toast.MakeText(Base, GetString(Resource.String.error_occured), ToastLength.Long).Show();
                    });
                    return;
                }
                if (args.Result == null)
                {
                    this.BaseAsActivity.RunOnUiThread(delegate
                    {
                        Toast.MakeText(Base, GetString(Resource.String.wrong_username_or_password), ToastLength.Long).Show();
                    });
                    return;
                }
                // Check "1" means a code was sent. Check "2" stores the alert, the user id, and
                // the aid and sid ids that Klikschema_DoPasscodeActivation reads back.
                if (args.Result.Check == "1")
                {
                    Toast.MakeText(Base, GetString(Resource.String.klikschema_code_send), ToastLength.Long).Show();
                }
                if (args.Result.Check == "2")
                {
                    UserDataHelper.Prefs_StartEdit();
                    UserDataHelper.Prefs_PutString("klikschema_lastalert", args.Result.Alert);
                    UserDataHelper.Prefs_PutString("klikschema_userid", args.Result.UserId);
                    UserDataHelper.Prefs_PutString("klikschema_useraid", args.Result.UserAid);
                    UserDataHelper.Prefs_PutString("klikschema_usersid", args.Result.UserSid);
                    UserDataHelper.Prefs_EndEdit();
                }
            };

            webservice.KlikschemaRequestCodeAsync(checksum, Velrivel.CMSApi.Configuration.I.AppConfig.AppId, user,
                birthDateForChecksum, useBranch);
        }

        #endregion

        #region NHN CLUB PLANNER LOGIN

        /// <summary>
        /// Authenticates a username and birth date against the WCF service using the ClubPlanner
        /// interface type. Success needs at least one of a numeric ClientId or a ClientIdString.
        /// </summary>
        public void DoNHNClubPlannerLogin(string user, string pass)
        {
            if (CheckInput(user, pass) == false)
            {
                return;
            }

            if (CheckDate(pass) == false)
            {
                return;
            }

            MobileCMSServiceClient client = Helper.GetWcfService();

            client.AuthenticateCompleted += delegate(object sender, AuthenticateCompletedEventArgs args)
            {
                if (args.Error != null)
                {
                    this.RunOnUiThread(delegate
                    {
                        Toast.MakeText(Base, GetString(Resource.String.error_occured), ToastLength.Long).Show();
                    });

                    return;
                }
                if (args.Result == null)
                {
                    this.RunOnUiThread(delegate
                    {
                        Toast.MakeText(Base, GetString(Resource.String.wrong_username_or_password), ToastLength.Long).Show();
                    });

                    return;
                }

                // A response with neither id set counts as wrong credentials, just like a null
                // result.
                if (args.Result.ClientId.HasValue == false &&
                    string.IsNullOrEmpty(args.Result.ClientIdString) == true)
                {
                    this.RunOnUiThread(delegate
                    {
                        Toast.MakeText(Base, GetString(Resource.String.wrong_username_or_password), ToastLength.Long).Show();
                    });

                    return;
                }

                this.RunOnUiThread(delegate
                {
                    // A numeric id is registered with the server and saved under "nhn_userid"; a
                    // string id is saved under "thirdparty_clientidstring". Both can be present at
                    // once.
                    if (args.Result.ClientId.HasValue == true)
                    {
                        UpdateThirdPartyData(Base, "" + args.Result.ClientId.Value, ThirdPartyDataType.Clubplanner);
                    }

                    if (args.Result.ClientId.HasValue == true)
                    {
                        UserDataHelper.Prefs_StartEdit();
                        UserDataHelper.Prefs_PutInt("nhn_userid", args.Result.ClientId.Value);
                        UserDataHelper.Prefs_EndEdit();
                    }

                    if (string.IsNullOrEmpty(args.Result.ClientIdString) == false)
                    {
                        UserDataHelper.Prefs_StartEdit();
                        UserDataHelper.Prefs_PutString("thirdparty_clientidstring", args.Result.ClientIdString);
                        UserDataHelper.Prefs_EndEdit();
                    }

                    Toast.MakeText(Base, GetString(Resource.String.login_succesful), ToastLength.Long).Show();

                    HideKeyboard();
                    this.Finish();
                });
            };

            MobileCMSServiceReference.AuthenticateRequest request = new MobileCMSServiceReference.AuthenticateRequest();
            request.AppId = Velrivel.CMSApi.Configuration.I.AppConfig.AppId;
            request.InterfaceType = MobileCMSServiceReference.InterfaceType.ClubPlanner;

            int useBranch = 0;
            if (Velrivel.CMSApi.Configuration.I.SelectedBranch != null)
            {
                useBranch = Velrivel.CMSApi.Configuration.I.SelectedBranch.ContribId;
            }

            request.BranchId = useBranch;
            request.UserName = user;
            // Uses the same dd-MM-yyyy pattern that CheckDate already accepted above, here with
            // the invariant culture.
            request.BirthDay = DateTime.ParseExact(pass, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

            // The hash uses the birth date in invariant month/day form with a time part.
            // "05-03-1990" yields "3/5/1990 12:00:00 AM", because the parsed time is midnight and
            // hh shows it as 12.
            string birthday = request.BirthDay.Value.ToString("M/d/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);

            // Concatenates username, that birthday text, the InterfaceType name, app id and branch
            // id with no separators, so changing the order or format changes the hash.
            request.Hash = Helper.PasswordHash(
                request.UserName + birthday +
                request.InterfaceType +
                request.AppId +
                request.BranchId);

            client.AuthenticateAsync(request);
        }

        #endregion

        #region GENERIC THIRDPARTY LOGIN

        /// <summary>
        /// Older login path, used for CustomSingleLogin below the session API level. Any other
        /// login type routed here would use ThirdPartyLoginType.Default.
        /// </summary>
        private void DoGenericThirdPartyLogin(string user, string pass)
        {
            ThirdPartyLoginType thirdPartyLoginType = ThirdPartyLoginType.Default;

            if (this.loginType == LoginType.CustomSingleLogin)
            {
                thirdPartyLoginType = ThirdPartyLoginType.SingleLogin;
            }

            if (CheckInput(user, pass) == false)
            {
                return;
            }

            MobileCMSWebservice webservice = Helper.GetWebService();

            webservice.LoginUserThirdPartyWithBranchCompleted += delegate(object sender, LoginUserThirdPartyWithBranchCompletedEventArgs args)
            {
                if (this.ShouldContinue() == false)
                {
                    return;
                }

                if (args.Error != null)
                {
                    Toast.MakeText(Base, GetString(Resource.String.error_occured), ToastLength.Long).Show();
                    return;
                }
                // 0 means no match. A non-zero id is stored as "singlelogin_clientid" only for
                // CustomSingleLogin.
                if (args.Result == 0)
                {
                    Toast.MakeText(Base, GetString(Resource.String.wrong_username_or_password), ToastLength.Long).Show();
                    return;
                }

                var loginResult = args.Result;

                UserDataHelper.Prefs_StartEdit();

                if (this.loginType == LoginType.CustomSingleLogin)
                {
                    UserDataHelper.Prefs_PutInt("singlelogin_clientid", loginResult);
                }

                UserDataHelper.Prefs_EndEdit();

                RunOnUiThread(delegate
                {
                    Toast.MakeText(Base, GetString(Resource.String.login_succesful), ToastLength.Long).Show();

                    if (Intent.HasExtra("Intent"))
                    {
                        Intent intent = (Intent)Intent.GetParcelableExtra("Intent");
                        StartActivity(intent);
                    }

                    HideKeyboard();
                    this.Finish();
                });
            };

            int useBranch = 0;
            if (Velrivel.CMSApi.Configuration.I.SelectedBranch != null)
            {
                useBranch = Velrivel.CMSApi.Configuration.I.SelectedBranch.ContribId;
            }

            // From API level 4 onward, the password is replaced by its lowercase hex SHA-1 before
            // both the checksum and the call, so the checksum covers the digest rather than the
            // typed text.
            if (Configuration.I.AppConfig.ApiLevel >= 4)
            {
                SHA1 callCryptoService = new SHA1CryptoServiceProvider();
                var bytes = Encoding.UTF8.GetBytes(pass);
                var shaHash = callCryptoService.ComputeHash(bytes);
                pass = string.Join(string.Empty, shaHash.Select(b => string.Format("{0:x2}", b)));
            }

            webservice.LoginUserThirdPartyWithBranchAsync(Helper.PasswordHash(user + pass + Velrivel.CMSApi.Configuration.I.AppConfig.AppId),
                Velrivel.CMSApi.Configuration.I.AppConfig.AppId,
                thirdPartyLoginType, user, pass, useBranch);
        }

        #endregion

        #region GENERIC SESSION LOGIN

        /// <summary>
        /// Session-based login, used by ParentLogin and by CustomSingleLogin at the session API
        /// level. The password is sent as its hex SHA-1 digest. On success the user id, session key
        /// and username are stored, the login is registered as ParentLogin when combined groups are
        /// on and as SingleLogin otherwise, and the activity finishes.
        /// </summary>
        public void DoGenericSessionLogin(string user, string pass)
        {
            if (CheckInput(user, pass) == false)
            {
                return;
            }

            MobileCMSServiceClient client = Helper.GetWcfService();

            MobileCMSServiceReference.AuthenticateAppUserRequest requestData = new MobileCMSServiceReference.AuthenticateAppUserRequest();
            requestData.AppId = Velrivel.CMSApi.Configuration.I.AppConfig.AppId;

            int useBranch = 0;
            if (Velrivel.CMSApi.Configuration.I.SelectedBranch != null)
            {
                useBranch = Velrivel.CMSApi.Configuration.I.SelectedBranch.ContribId;
            }

            // A branch id of 0 or below is sent as null, and it then adds an empty string to the
            // hash.
            if (useBranch > 0)
            {
                requestData.BranchId = useBranch;
            }
            else
            {
                requestData.BranchId = null;
            }

            SHA1 callCryptoService = new SHA1CryptoServiceProvider();
            var bytes = Encoding.UTF8.GetBytes(pass);
            var shaHash = callCryptoService.ComputeHash(bytes);
            pass = string.Join(string.Empty, shaHash.Select(b => string.Format("{0:x2}", b)));

            requestData.Username = user;
            requestData.Password = pass;

            string branchId = string.Empty;
            if (requestData.BranchId != null)
            {
                branchId = requestData.BranchId.Value.ToString();
            }

            // Hash input order is username, hashed password, app id, then branch id or nothing;
            // for example, user "u1" with no branch hashes "u1" plus the digest plus the app id.
            requestData.Hash = Helper.PasswordHash(requestData.Username + requestData.Password + requestData.AppId.ToString() + branchId);

            client.AuthenticateAppUserCompleted += delegate (object sender, AuthenticateAppUserCompletedEventArgs e)
            {
                if (e.Error != null)
                {
                    RunOnUiThread(delegate
                    {
                        Toast.MakeText(Base, GetString(Resource.String.error_occured), ToastLength.Long).Show();
                    });
                    return;
                }
                // Success false means the credentials were rejected, and nothing is stored.
                if (e.Result.Success == false)
                {
                    RunOnUiThread(delegate
                    {
                        Toast.MakeText(Base, GetString(Resource.String.wrong_username_or_password), ToastLength.Long).Show();
                    });
                    return;
                }

                UserDataHelper.Prefs_StartEdit();
                // These three keys hold the stored session; the id is read back below for the
                // group lookup.
                UserDataHelper.Prefs_PutInt("singlelogin_clientid", e.Result.UserId.Value);
                UserDataHelper.Prefs_PutString("singlelogin_sessionkey", e.Result.SessionKey);
                UserDataHelper.Prefs_PutString("singlelogin_username", user);
                UserDataHelper.Prefs_EndEdit();

                // With combined groups on, "show_loginnow_dialog" is set to 3, the login is
                // registered as ParentLogin, and the login groups and account info are loaded for
                // the stored user id.
                if (Configuration.I.GetValue_Bool("AppUseCombinedGroups") == true)
                {
                    UserDataHelper.Prefs_StartEdit();
                    UserDataHelper.Prefs_PutInt("show_loginnow_dialog", 3);
                    UserDataHelper.Prefs_EndEdit();

                    UpdateThirdPartyData(Base, user, ThirdPartyDataType.ParentLogin);

                    if (Configuration.I.GetValue_Bool("AppUseCombinedGroups") == true)
                    {
                        // Reads back the id just committed. The default 0 applies when the key is
                        // absent, and in that case the group and account loading is skipped.
                        int userId = UserDataHelper.Prefs_GetInt("singlelogin_clientid", 0);
                        if (userId != 0)
                        {
                            UsersGroupsModel.I.GetLoginGroups(null, userId);
                            UsersGroupsModel.I.GetAccountInfo();
                        }

                        UserDataHelper.Prefs_StartEdit();
                        UserDataHelper.Prefs_PutInt("show_loginnow_dialog", 3);
                        UserDataHelper.Prefs_EndEdit();
                    }

                }
                else
                {
                    UpdateThirdPartyData(Base, user, ThirdPartyDataType.SingleLogin);
                }

                RunOnUiThread(delegate
                {
                    Toast.MakeText(Base, GetString(Resource.String.login_succesful), ToastLength.Long).Show();

                    HideKeyboard();
                    this.Finish();
                });
            };

            client.AuthenticateAppUserAsync(requestData);
        }

        #endregion

        #region REPORT USAGE

        /// <summary>
        /// Records a user-login usage message for the current section. OnCreate calls it only on a
        /// fresh create, and it does nothing when no section was resolved.
        /// </summary>
        private void ReportLogin()
        {
            if (AppSection != null)
            {
                UsageStats.I.AddAppLogMessage(UsageStats.MESSAGE_USERLOGIN, AppSection.Id, "");
            }
        }

        #endregion
    }
}
