/*
 * Shows a signed-in user's fitness account data. OnCreate picks the layout, LoadControls sets up a
 * two-page ViewPager through HeaderAdapter, and LoadDataLog posts to the activity-stream endpoint
 * and fills a ListView with TGLogItem rows. HeaderAdapter adds each inflated page to the shared
 * HeaderViews list and, once both pages exist, calls OnHeadersInflated, which starts
 * LoadDataSummary. Its parsed HeaderParams reach ApplyHeaders on the UI thread, which fills the
 * pages, adds TechnoGymPie and TechnoGymArc charts, hides the progress bar and starts RunSwapper.
 * Both requests go through TechnoGymRequest, and each network callback moves back to the UI thread
 * before it touches any view.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using Android.Support.V4.View;
using Android.Util;
using System.Collections.Generic;
using Android.Content.Res;
using Xamarin.Auth;
using System.Json;
using System.IO;
using Android.Graphics;
using System.Globalization;

namespace CMSApp
{
    [global::Android.App.ActivityAttribute(Label = "TechnoGymContentActivity")]
    public class TechnoGymContentActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// Base address shared by both requests; LoadDataLog and LoadDataSummary append their API
        /// paths to it.
        /// </summary>
        private String TechnoGymBaseUrlWebService = "https://services.mywellness.com";

        /// <summary>
        /// Filled by HeaderAdapter as pages are inflated and read by ApplyHeaders by index, so
        /// index 0 is the first page the pager created.
        /// </summary>
        List<ViewGroup> HeaderViews = new List<ViewGroup>();
        /// <summary>
        /// Cleared in OnDestroy; the background loop in RunSwapper checks it on each pass and ends
        /// once it is false.
        /// </summary>
        bool ActivityIsAlive = true;

        public TechnoGymContentActivity()
            : base()
        {
        }

        /// <summary>
        /// Picks the layout by orientation, then wires the controls before the log request starts,
        /// because ApplyContent later looks up the list view that SetView has inflated.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            if (Resources.Configuration.Orientation != Android.Content.Res.Orientation.Landscape)
            {
                this.SetView(Resource.Layout.M_TechnoGymContentActivity);
            }
            else
            {
                // In landscape a tablet gets side margins and a phone gets a scroll view wrapper;
                // ApplyContent relies on the phone case to stretch the list to full height.
                InitArguments args = InitArguments.None;
                if (SystemHelper.IsTablet(Base))
                {
                    args |= InitArguments.Sidemargins;
                }
                else
                {
                    args |= InitArguments.Wrapinscrollview;
                }

                this.SetView(Resource.Layout.M_TechnoGymContentActivity, args);
            }


            // LoadControls sets the pager adapter, and that adapter later triggers the summary
            // request, so the header data is loaded only after LoadControls has run.
            LoadControls();
            LoadDataLog();

            this.TitleBar.OnHomeClicked += this.TitleBar_OnHomeClicked;
        }

        /// <summary>
        /// Sets Cancel on the event and then runs the same path as the back key, so the home button
        /// and the back button both go through OnBackPressed.
        /// </summary>
        void TitleBar_OnHomeClicked(TitleBar.OnHomeClickedArgs Args)
        {
            Args.Cancel = true;
            OnBackPressed();
        }

        #region Data

        /// <summary>
        /// Method loads only the header after the headers were inflated
        /// </summary>
        public void OnHeadersInflated()
        {
            LoadDataSummary();
        }

        #endregion

        /// <summary>
        /// Releases the images that ApplyContent downloaded with this activity as owner, and stops
        /// the RunSwapper loop through ActivityIsAlive.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            ImageObjects.I.DestroyAllItems(this);
            this.ActivityIsAlive = false;
        }

        /// <summary>
        /// Shows the sign-out action again on each resume; LoadControls has already shown it once
        /// during OnCreate.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            /*
             * SignOut Button
             * */
            this.TitleBar.ShowActionButton_SignOut(a =>
            {
                LogOff();
            });
        }

        /// <summary>
        /// Sets up the start button, the two header pages and the sign-out action; the pager
        /// adapter gets HeaderViews so that the pages it inflates can be filled later.
        /// </summary>
        private void LoadControls()
        {
            /*
             * Start Button
             * */
            LinearLayout startButton = this.FindViewById<LinearLayout>(Resource.Id.M_TechnoGymContentActivity_Button_Start);
            ButtonStyles.SetStyle_DefaultButton(startButton);

            /*
             * HeaderScrollview
             * */
            ViewPager viewPager = this.FindViewById<ViewPager>(Resource.Id.M_TechnoGymContentActivity_ViewPager);

            /*
             * HeaderAdapter
             * */
            List<TechnoGymContentActivity.HeaderItem> headerItems = new List<TechnoGymContentActivity.HeaderItem>();
            // Page order fixes the index that ApplyHeaders uses: the first layout is handled as
            // the moves page and the second as the last-training page.
            headerItems.Add(new TechnoGymContentActivity.HeaderItem(Resource.Layout.M_TechnoGymContentActivity_ScrollViewItem_One));
            headerItems.Add(new TechnoGymContentActivity.HeaderItem(Resource.Layout.M_TechnoGymContentActivity_ScrollViewItem_Two));

            viewPager.Adapter = new HeaderAdapter(this, headerItems, this.HeaderViews);

            /*
             * SignOut Button
             * */
            this.TitleBar.ShowActionButton_SignOut(a =>
            {
                LogOff();
            });

            /*
             * START-Button
             * */
            View startButtonLayout = this.FindViewById<View>(Resource.Id.M_TechnoGymContentActivity_Button_StartLayout);
            // The click is attached to the surrounding layout rather than to the styled start
            // button, so taps anywhere in that area open TechnoGymActivity.
            startButtonLayout.Click += (sender, e) => {
                TechnoGymActivity.StartApp(this.BaseAsActivity);
            };
        }

        /// <summary>
        /// OAuth2 request that also sends the configured client id in an extra header with every
        /// call made through it.
        /// </summary>
        public class TechnoGymRequest : OAuth2Request
        {
            public TechnoGymRequest(string method, Uri url, IDictionary<string, string> parameters, Xamarin.Auth.Account account) 
                : base(method, url, parameters, account)
            {
                // Adds the header to the prepared web request in the constructor, so the header is
                // present on that request before GetResponseAsync is called.
                var req = base.GetPreparedWebRequest();

                string ClientStr = Velrivel.CMSApi.Configuration.I.GetValue("TechnoGymClientId");
                req.Headers.Add("X-MWAPPS-OAUTHCLIENTID", ClientStr);
            }
        }

        #region HotPoints

        //*********************************************************************************************
        public override void OnBackPressed()
        {
            if (Intent.GetStringExtra("LaunchedFromGroupedMainSection") == "1"
                    && Intent.GetStringExtra("StartedFromActivityGroup") == "1")
            {
                /*
                 * Needed when you add a global home button that does that we don't do it here manually 
                 */
            }

            base.OnBackPressed();
        }

        /// <summary>
        /// One row of the activity stream, filled by LoadDataLog from a JSON item and bound to a
        /// list row in ApplyContent.
        /// </summary>
        public class TGLogItem
        {
            public TGLogItem()
            {

            }

            /// <summary>
            /// Holds the date and time joined with a space, and it is the text shown in the row's
            /// date label.
            /// </summary>
            public String DateString { get; set; }
            public String TimeString { get; set; }
            /// <summary>
            /// Parsed from DateString, or DateTime.MinValue when the text does not match the
            /// expected pattern.
            /// </summary>
            public DateTime Date { get; set; }
            public String Title { get; set; }
            public String Text { get; set; }
            public String LogType { get; set; }
            public String Image { get; set; }

            /// <summary>
            /// Maps each known log type to a fixed color for the row's color stripe; any other
            /// type, including null, gets a fully transparent color, so the stripe shows nothing.
            /// </summary>
            public Android.Graphics.Color GetLogColor()
            {
                if (LogType == "CaloriesTracker")
                {
                    return Android.Graphics.Color.Rgb(150, 217, 249);
                }
                else if (LogType == "Activity")
                {
                    return Android.Graphics.Color.Rgb(173, 234, 138);
                }
                else if (LogType == "WorkoutSession")
                {
                    return Android.Graphics.Color.Rgb(250, 194, 108);
                }
                else if (LogType == "Challenge")
                {
                    return Android.Graphics.Color.Rgb(90, 135, 250);
                }
                else if (LogType == "TrainingProgram")
                {
                    return Android.Graphics.Color.Rgb(253, 245, 122);
                }
                else if (LogType == "AspirationMap")
                {
                    return Android.Graphics.Color.Rgb(52, 73, 94);
                }
                else
                {
                    return Android.Graphics.Color.Argb(0, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Signs out of the fitness account, shows a confirmation toast and finishes this activity.
        /// </summary>
        public void LogOff()
        {
            Account.LogOutOfTechnoGym(Base);
            Android.Widget.Toast.MakeText(Base, this.GetString(Resource.String.M_Account_Toast_Success_LoggedOut), Android.Widget.ToastLength.Short).Show();

            Intent intent = new Intent(Base, typeof(TechnoGymActivity));
            intent.PutExtra("SectionId", Intent.GetStringExtra("SectionId"));
            intent.PutExtra("CustomTitle", "1");
            this.Finish();
        }

        /// <summary>
        /// Every 7 seconds, moves the pager to the other page unless the user changed the page
        /// during the wait. NextIndex starts at 1, and (n + 1) &amp; 1 turns 1 into 0 and 0 into 1,
        /// so with two pages the pager alternates between them.
        /// </summary>
        private void RunSwapper()
        {
            ViewPager viewPager = this.FindViewById<ViewPager>(Resource.Id.M_TechnoGymContentActivity_ViewPager);
            int NextIndex = 1;

            System.Threading.ThreadPool.QueueUserWorkItem((Object result) =>
            {
                while (this.ActivityIsAlive)
                {
                    // The index is read before the sleep and compared after it, so a manual swipe
                    // during those 7 seconds skips the automatic move for that round.
                    int CurIndex = viewPager.CurrentItem;
                    System.Threading.Thread.Sleep(7000);

                    if (CurIndex == viewPager.CurrentItem && Base != null)
                    {
                        // SetCurrentItem must run on the UI thread, while this loop runs on a
                        // thread-pool thread.
                        RunOnUiThread(() => {
                            viewPager.SetCurrentItem(NextIndex, true);
                            NextIndex = (NextIndex + 1) & 1;   
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Posts the access token to this month's activity-stream logs and passes the parsed rows
        /// to ApplyContent. Nothing happens without a stored account. A failed request or
        /// unreadable JSON shows the no-connection toast, and a malformed item ends the loop but
        /// keeps the rows parsed before it.
        /// </summary>
        public void LoadDataLog()
        {
            string userId = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("technogym_userid", string.Empty);
            Xamarin.Auth.Account account = Account.GetTechnoGymAccount(Base);
            if (account == null)
                return;

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("token", account.Properties["access_token"].ToString());

            // Formats the current UTC month as a six-digit year-month value for the URL path;
            // AddMonths(0) leaves the month unchanged.
            String StrDate = DateTime.UtcNow.AddMonths(0).ToString("yyyyMM");
            TechnoGymRequest request = new TechnoGymRequest("POST", new Uri(this.TechnoGymBaseUrlWebService + "/api/v1/ActivityStream/" + StrDate + "/Logs"), parameters, account);
            // The continuation runs off the UI thread, so every toast and view update inside it
            // goes through RunOnUiThread.
            request.GetResponseAsync().ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    // InnerException holds the actual failure, because a faulted task wraps its
                    // error in an AggregateException.
                    Console.WriteLine("Error: " + t.Exception.InnerException.Message);
                    RunOnUiThread(() => {
                        Android.Widget.Toast.MakeText(Base, GetString(Resource.String.M_Main_Toast_NoIntenetConnection), Android.Widget.ToastLength.Long).Show();
                    });
                }
                else
                {
                    JsonValue jsonValue = null;
                    try
                    {
                        String content = t.Result.GetResponseText();
                        TextReader textRead = new StringReader(content);
                        jsonValue = JsonValue.Load(textRead);
                    } 
                    catch(Exception e)
                    {
                        RunOnUiThread(() => {
                            Android.Widget.Toast.MakeText(Base, GetString(Resource.String.M_Main_Toast_NoIntenetConnection), Android.Widget.ToastLength.Long).Show();
                        });
                        return;
                    }

                    List<TGLogItem> logs = new List<TGLogItem>();

                    try
                    {
                        // One try block wraps the whole loop, so a missing field or a bad cast
                        // stops parsing at that item while the rows already added are still shown.
                        foreach (JsonValue item in jsonValue["data"]["items"])
                        {
                            TGLogItem logItem = new TGLogItem();
                            logItem.DateString = (string)item["when"];
                            logItem.TimeString = (string)item["time"];
                            // Joins date and time into one string, so the parse below expects
                            // month/day/year, a space, and 24-hour hours and minutes.
                            logItem.DateString = logItem.DateString + " " + logItem.TimeString;

                            try
                            {
                                logItem.Date = DateTime.ParseExact(logItem.DateString, "MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                logItem.Date = DateTime.MinValue;
                            }

                            logItem.LogType = (string)item["logType"];
                            logItem.Text = (string)item["description"];
                            logItem.Title = (string)item["title"];
                            logItem.Image = (string)item["image"];
                            logs.Add(logItem);
                        }
                    }
                    catch
                    {
                        // ignored
                    }

                    // ApplyContent runs even when no items were parsed, and then gives the list an
                    // empty adapter.
                    RunOnUiThread(() =>
                    {
                        ApplyContent(logs);
                    });
                }
            });
        }

        /// <summary>
        /// Binds each log to a row: title, text, date string, type color stripe and a downloaded
        /// icon.
        /// </summary>
        private void ApplyContent(List<TGLogItem> Logs)
        {
            ListView logListView = this.FindViewById<ListView>(Resource.Id.M_TechnoGymContentActivity_LogsListview);
            logListView.Adapter = new GenericListAdapter<TGLogItem>(this.BaseAsActivity, Logs, (TGLogItem Log, int Position, View ItemView) =>
            {
                ItemView.FindViewById<TextView>(Resource.Id.M_TechnoGymLogActivity_ListItem_Title).Text = Log.Title;
                ItemView.FindViewById<TextView>(Resource.Id.M_TechnoGymLogActivity_ListItem_Text).Text = Log.Text;
                ItemView.FindViewById<TextView>(Resource.Id.M_TechnoGymLogActivity_ListItem_Date).Text = Log.DateString;
                
                //Drawing chart color
                ItemView.FindViewById<View>(Resource.Id.M_TechnoGymLogActivity_ListItem_ColorView).SetBackgroundColor(Log.GetLogColor());

                //Loading Image
                ImageView icon = ItemView.FindViewById<ImageView>(Resource.Id.M_TechnoGymLogActivity_ListItem_Icon);

                // The cache key adds this activity's hash to the log's hash, and this activity is
                // the owner that OnDestroy later releases through DestroyAllItems.
                ImageObjects.I.DownloadItemToImageView(this.BaseAsActivity, this.GetHashCode() + Log.GetHashCode(), this, Log.Image, icon, false);

            }, Resource.Layout.M_TechnoGymContentActivity_ActivityStream_ListItem);

            // On a landscape phone the page sits inside a scroll view (see OnCreate), so the list
            // is resized to the height of all its rows instead of scrolling by itself.
            if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape && !SystemHelper.IsTablet(Base))
            {
                ViewHelpers.SetListViewHeightBasedOnChildren(this.Base, logListView);
            }
        }
        #endregion

        #region Header

        /// <summary>
        /// Text values for the header pages; each field starts empty, and LoadDataSummary puts "0"
        /// in the numeric ones when the JSON lacks them.
        /// </summary>
        public class HeaderParams
        {
            public string lastTrainingEffectiveness = string.Empty;
            public string lastTrainingEffectivenessJudice = string.Empty;
            public string lastTrainingDate = string.Empty;
            public string lastTrainingDateDescription = string.Empty;
            public string weeklyTargetMove = string.Empty;
            public string weeklyMove = string.Empty;
            public string first = string.Empty;
            public string last = string.Empty;
            public string name = string.Empty;
        }

        /// <summary>
        /// Posts the access token to the user's activity-summary endpoint, reads each field in its
        /// own try so that one missing value falls back alone, adds the stored first and last name,
        /// and passes the result to ApplyHeaders on the UI thread.
        /// </summary>
        public void LoadDataSummary()
        {
            string userId = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("technogym_userid", string.Empty);
            Xamarin.Auth.Account account = Account.GetTechnoGymAccount(Base);
            if (account == null)
                return;

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("token", account.Properties["access_token"].ToString());
            // Keeps the host activity for the later UI-thread call made from inside the
            // continuation.
            Activity base2 = this.BaseAsActivity;

            TechnoGymRequest request = new TechnoGymRequest("POST", new Uri(this.TechnoGymBaseUrlWebService + "/api/v1/User/" + userId + "/ActivitySummary"), parameters, account);
            request.GetResponseAsync().ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    Console.WriteLine("Error: " + t.Exception.InnerException.Message);
                    RunOnUiThread(() =>
                    {
                        Android.Widget.Toast.MakeText(Base, GetString(Resource.String.M_Main_Toast_NoIntenetConnection), Android.Widget.ToastLength.Long).Show();
                    });
                }
                else
                {
                    JsonValue jsonValue = null;

                    try
                    {
                        String content = t.Result.GetResponseText();
                        TextReader textRead = new StringReader(content);
                        jsonValue = JsonValue.Load(textRead);
                    }
                    catch (Exception e)
                    {
                        RunOnUiThread(() =>
                        {
                            Android.Widget.Toast.MakeText(Base, GetString(Resource.String.M_Main_Toast_NoIntenetConnection), Android.Widget.ToastLength.Long).Show();
                        });

                        return;
                    }

                    HeaderParams p = new HeaderParams();

                    try
                    {
                        // ToString keeps the JSON value as text; ApplyHeaders later parses it with
                        // the invariant culture for the arc chart.
                        p.lastTrainingEffectiveness = jsonValue["data"]["lastTrainingEffectiveness"].ToString();
                    }
                    catch(Exception e)
                    {
                        p.lastTrainingEffectiveness = "0";
                    }

                    try
                    {
                        p.lastTrainingEffectivenessJudice = (string)jsonValue["data"]["lastTrainingEffectivenessJudice"];
                    }
                    catch (Exception e)
                    {
                        p.lastTrainingEffectivenessJudice = string.Empty;
                    }
                    
                    try
                    {
                        p.lastTrainingDate = (string)jsonValue["data"]["lastTrainingDate"];
                    }
                    catch (Exception e)
                    {
                        p.lastTrainingDate = string.Empty;
                    }

                    try
                    {
                        p.lastTrainingDateDescription = (string)jsonValue["data"]["lastTrainingDateDescription"];
                    }
                    catch (Exception e)
                    {
                        p.lastTrainingDateDescription = string.Empty;
                    }

                    try
                    {
                        // The target and weekly counts are parsed with int.Parse in ApplyHeaders,
                        // and "0" is the fallback that still parses.
                        p.weeklyTargetMove = jsonValue["data"]["weeklyTargetMove"].ToString();
                    }
                    catch (Exception e)
                    {
                        p.weeklyTargetMove = "0";
                    }

                    try
                    {
                        p.weeklyMove = jsonValue["data"]["weeklyMove"].ToString();
                    }
                    catch (Exception e)
                    {
                        p.weeklyMove = "0";
                    }

                    // name from settings
                    p.first = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("technogym_firstname", string.Empty);
                    p.last = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("technogym_lastname", string.Empty);
                    // Joined with a space, so when neither name is stored the label shows a single
                    // space.
                    p.name = p.first + " " + p.last;

                    base2.RunOnUiThread(() =>
                    {
                        ApplyHeaders(p);
                    });
                }
            });
        }

        /// <summary>
        /// Fills the header pages by index: page 0 gets the moves labels and an animated pie, page
        /// 1 gets the last-training labels and an arc, and both get the user name and the date
        /// description. Each lookup is null-checked, so a page without a given control is skipped.
        /// It ends by hiding the progress bar and starting the page swapper.
        /// </summary>
        private void ApplyHeaders(HeaderParams Params)
        {
            Android.Graphics.Typeface font_black = Android.Graphics.Typeface.CreateFromAsset(Assets, "fonts/HelveticaNeue-Black.ttf");
            Android.Graphics.Typeface font_bold = Android.Graphics.Typeface.CreateFromAsset(Assets, "fonts/HelveticaNeue-Bold.ttf");

            Activity base2 = this.BaseAsActivity;

            for (int x = 0; x < this.HeaderViews.Count; x++)
            {
                View view = this.HeaderViews[x];

                if (x == 0)
                {
                    TextView lbl_movesSection = view.FindViewById<TextView>(Resource.Id.M_TechnoGymContentActivity_Swap_TextView_MovesSection);
                    if (lbl_movesSection != null)
                    {
                        lbl_movesSection.SetTypeface(font_black, Android.Graphics.TypefaceStyle.Normal);
                    }

                    TextView lbl_movesNbr = view.FindViewById<TextView>(Resource.Id.M_TechnoGymContentActivity_Swap_TextView_MovesNumber);
                    if (lbl_movesNbr != null)
                    {
                        // The label's text from the layout works as a format template, and the
                        // weekly target replaces its placeholder.
                        lbl_movesNbr.Text = string.Format(lbl_movesNbr.Text, Params.weeklyTargetMove);
                        lbl_movesNbr.SetTypeface(font_black, Android.Graphics.TypefaceStyle.Normal);
                    }

                    ViewGroup ph1 = view.FindViewById<ViewGroup>(Resource.Id.M_TechnoGymContentActivity_Swap_Element_Moves_placeholder);
                    if (ph1 != null)
                    {
                        // The chart is given a square size from the placeholder's height at this
                        // moment and added as a child of that placeholder.
                        TechnoGymPie PieChart = new TechnoGymPie(this.Base);
                        PieChart.LayoutParameters = new ViewGroup.LayoutParams(ph1.Height, ph1.Height);
                        ph1.AddView(PieChart);

                        // Animates the pie from 0 up to weeklyMove: every 40 ms max is multiplied
                        // by 0.93 and the shown value is weeklyMove × (1 − max). For 1000 moves
                        // the first frame shows about 70. Since 0.93^64 is below 0.01, max is
                        // forced to 0 after about 64 frames (roughly 2.6 seconds), and the last
                        // frame shows the full count.
                        System.Threading.ThreadPool.QueueUserWorkItem((Object Result) =>
                        {
                            int x0 = int.Parse(Params.weeklyMove);
                            float num = (float)x0;
                            int x1 = int.Parse(Params.weeklyTargetMove);
                            float max = 1.0f;

                            bool done = false;
                            while (!done)
                            {
                                System.Threading.Thread.Sleep(40);
                                max *= 0.93f;

                                if (max < 0.01f)
                                {
                                    max = 0;
                                    done = true;
                                }

                                int val = (int)(num * (1.0f - max));

                                base2.RunOnUiThread(() =>
                                {
                                    // Each frame is posted to the UI thread because SetMoves calls
                                    // Invalidate on the view.
                                    PieChart.SetMoves(val, x1);
                                });
                            }
                        });
                    }
                }
                else if (x == 1)
                {
                    TextView lbl_lastTrainingTitle = view.FindViewById<TextView>(Resource.Id.M_TechnoGymContentActivity_Swap_TextView_LastTrainingTitle);
                    if (lbl_lastTrainingTitle != null)
                    {
                        lbl_lastTrainingTitle.SetTypeface(font_black, Android.Graphics.TypefaceStyle.Normal);
                    }

                    TextView lbl_lastTrainingTargetOutcomeDescription = view.FindViewById<TextView>(Resource.Id.M_TechnoGymContentActivity_Swap_TextView_LastTrainingTargetOutcomeDescription);
                    if (lbl_lastTrainingTargetOutcomeDescription != null)
                    {
                        lbl_lastTrainingTargetOutcomeDescription.Text = Params.lastTrainingEffectivenessJudice;
                        lbl_lastTrainingTargetOutcomeDescription.SetTypeface(font_black, Android.Graphics.TypefaceStyle.Normal);
                    }

                    ViewGroup ph0 = view.FindViewById<ViewGroup>(Resource.Id.M_TechnoGymContentActivity_Swap_Element_LastTraining_placeholder);
                    if (ph0 != null)
                    {
                        TechnoGymArc PieChart = new TechnoGymArc(this.Base);
                        PieChart.LayoutParameters = new ViewGroup.LayoutParams(ph0.Height, ph0.Height);
                        ph0.AddView(PieChart);
                        // The effectiveness is read as a percentage and scaled to 0–1 for the arc;
                        // for example "75" becomes 0.75.
                        float lastTrainingPercent = float.Parse(Params.lastTrainingEffectiveness, CultureInfo.InvariantCulture);
                        PieChart.SetPercent(lastTrainingPercent * 0.01f);
                    }
                }

                if (x == 0 || x == 1)
                {
                    TextView lbl_username = view.FindViewById<TextView>(Resource.Id.M_TechnoGymContentActivity_Swap_TextView_Username);
                    if (lbl_username != null)
                    {
                        lbl_username.Text = Params.name;
                        lbl_username.SetTypeface(font_bold, Android.Graphics.TypefaceStyle.Normal);
                    }

                    TextView lbl_titleTwo = view.FindViewById<TextView>(Resource.Id.M_TechnoGymContentActivity_Swap_TextView_TitileTwo);
                    if (lbl_titleTwo != null)
                    {
                        lbl_titleTwo.Text = Params.lastTrainingDateDescription;
                    }
                }
            }

            // The progress bar is hidden only after the summary arrives, and the swapper starts
            // only at this point, so the pages are not rotated before they are filled.
            this.FindViewById<ViewGroup>(Resource.Id.M_TechnoGymContentActivity_ProgressBarWrapper).Visibility = ViewStates.Gone;
            RunSwapper();
        }

        #endregion


        #region HeaderScrollview

        public class HeaderItem
        {
            /// <summary>
            /// Layout resource inflated for this pager page; -1 marks a HeaderItem that was not
            /// given a layout.
            /// </summary>
            public Int32 LayoutId = -1;

            public HeaderItem(Int32 layoutId)
            {
                LayoutId = layoutId;
            }
        }

        /// <summary>
        /// Pager adapter that inflates one page per HeaderItem and records each page in the list it
        /// shares with the activity, calling back once every page exists.
        /// </summary>
        public class HeaderAdapter : PagerAdapter
        {
            TechnoGymContentActivity activity;
            List<ViewGroup> HeaderViews;

            public HeaderAdapter(TechnoGymContentActivity c, List<TechnoGymContentActivity.HeaderItem> data, List<ViewGroup> HeaderViewsOut)
            {
                activity = c;
                Items = data;
                this.HeaderViews = HeaderViewsOut;
            }

            private List<HeaderItem> Items
            {
                get;
                set;
            }

            public override void DestroyItem(ViewGroup collection, int position, Java.Lang.Object viewObj)
            {
                View view = (View)viewObj;
                collection.RemoveView(view);
            }

            /// <summary>
            /// InstantiateItem returns the page view itself, so identity comparison is enough to
            /// match a page to its key.
            /// </summary>
            public override bool IsViewFromObject(View p0, Java.Lang.Object p1)
            {
                return p0 == p1;
            }

            public override int Count
            {
                get
                {
                    return Items.Count;
                }
            }

            public HeaderItem GetItemAtPosition(Int32 position)
            {
                return Items[position];
            }

            public override Java.Lang.Object InstantiateItem(View convertView, int position)
            {
                return CreateItem(null, convertView, position);
            }

            public override Java.Lang.Object InstantiateItem(ViewGroup parent, int position)
            {
                return CreateItem(parent, null, position);
            }

            /// <summary>
            /// Inflates the page layout (unless a view is passed in), adds it to the pager and
            /// appends it to HeaderViews. When the count reaches the item count, here 2, the
            /// activity loads the summary.
            /// </summary>
            private Java.Lang.Object CreateItem(ViewGroup parent, View convertView, int position)
            {
                var view = convertView ?? VelrivelInflaterHelper.InflateAndApplyAppconfig(activity.BaseAsActivity, Items[position].LayoutId, parent, false);
                ViewGroup view2 = view as ViewGroup;

                parent.AddView(view2, 0);
                this.HeaderViews.Add(view2);

                if (this.HeaderViews.Count == this.Items.Count)
                {
                    activity.OnHeadersInflated();
                }

                return view2;
            }

            /// <summary>
            /// Returns no saved state, and RestoreState ignores its input, so pages are not
            /// restored from saved state.
            /// </summary>
            public override Android.OS.IParcelable SaveState()
            {
                return null;
            }

            public override void FinishUpdate(ViewGroup arg0)
            {

            }

            public override void RestoreState(Android.OS.IParcelable arg0, Java.Lang.ClassLoader arg1)
            {

            }

            public override void StartUpdate(ViewGroup arg0)
            {

            }
        }
        #endregion

        #region TechnoPie

        /// <summary>
        /// Donut chart of moves against the target. Drawn from back to front: an outer disc, a
        /// faded fill, a wedge for the share of the target reached, then two inner discs that leave
        /// only a ring. The count and a caption are drawn in the middle.
        /// </summary>
        public class TechnoGymPie : View
        {
            private int Moves = 0;
            private int MaxMoves = 0;

            private Typeface typeface_black;
            private Typeface typeface_bold;

            private Android.Graphics.Color AppColor1;
            private Android.Graphics.Color AppColor1Alpha;
            private Android.Graphics.Color AppColor3;
            private Android.Graphics.Color AppColor4;
            private Android.Graphics.Color AppColor6;

            public TechnoGymPie(Context context) : base(context) { Init(); }
            public TechnoGymPie(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
            public TechnoGymPie(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Init(); }

            private void Init()
            {
                typeface_black = Typeface.CreateFromAsset(this.Context.Assets, "fonts/HelveticaNeue-Black.ttf");
                typeface_bold = Typeface.CreateFromAsset(this.Context.Assets, "fonts/HelveticaNeue-Bold.ttf");

                this.AppColor1 = Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1"));
                this.AppColor1Alpha = this.AppColor1;
                // The faded color keeps 60 % of AppColor1's alpha, so an opaque 255 becomes 153.
                this.AppColor1Alpha.A = (byte)(this.AppColor1.A * 0.6f);
                this.AppColor3 = Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3"));
                this.AppColor4 = Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor4"));
                this.AppColor6 = Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor6"));
            }

            protected override void OnDraw(Android.Graphics.Canvas canvas)
            {
                base.OnDraw(canvas);

                // Share of the target reached; 300 of 600 moves gives 0.5, which is a 180-degree
                // wedge.
                float per = (float)this.Moves / (float)this.MaxMoves;

                int x = 0;
                int y = 0;

                float size = 0.95f;
                float width = (float)this.Width * 0.5f;
                float height = (float)this.Height * 0.5f;
                // The radius comes from the width only, 95 % of half the width; for a 200-pixel
                // view this is 95.
                float radius = width * size;

                /*
                 * Border
                 * */
                Paint BorderBackgroundPaint = new Paint();
                BorderBackgroundPaint.Color = AppColor4;
                BorderBackgroundPaint.AntiAlias = true;
                BorderBackgroundPaint.SetStyle(Paint.Style.Fill);
                canvas.DrawCircle(width, height, radius * 0.99f, BorderBackgroundPaint);

                BorderBackgroundPaint.Color = AppColor1Alpha;
                canvas.DrawCircle(width, height, radius * 0.95f, BorderBackgroundPaint);

                if (per != 0)
                {
                    BorderBackgroundPaint.Color = AppColor1;
                    RectF rect = new RectF();
                    // The wedge box is inset by half the width × (1 − 0.9025). For a 200 × 200
                    // view that is 9.75 pixels on each side, a radius of 90.25, which matches the
                    // faded circle at radius × 0.95.
                    float rr = 0.95f * size;
                    rect.Set(x + (width * (1 - rr)), y + (width * (1 - rr)), x + base.Width - (width * (1 - rr)), y + base.Height - (height * (1 - rr)));
                    // The sweep starts at −90 degrees, which is the top, and goes clockwise by 360
                    // × per degrees.
                    canvas.DrawArc(rect, -90, 360.0f * per, true, BorderBackgroundPaint);
                }

                BorderBackgroundPaint.Color = AppColor4;
                // The two inner discs cover the middle of the wedge. With a radius of 95 the ring
                // stays visible between 65.55 and 90.25 pixels from the center.
                canvas.DrawCircle(width, height, radius * 0.73f, BorderBackgroundPaint);

                BorderBackgroundPaint.Color = AppColor3;
                canvas.DrawCircle(width, height, radius * 0.69f, BorderBackgroundPaint);

                Paint TextPaint = new Paint();
                TextPaint.AntiAlias = true;
                TextPaint.SetTypeface(this.typeface_black);
                TextPaint.TextSize = (float)this.Height * 0.24f;
                TextPaint.TextAlign = Paint.Align.Center;
                TextPaint.Color = AppColor1;
                // Subtracting half of descent plus ascent moves the baseline so that the text is
                // centered vertically on 42 % of the view height.
                int yPos = (int)((float)base.Height * 0.42f - ((TextPaint.Descent() + TextPaint.Ascent()) / 2));
                canvas.DrawText(Moves.ToString(), width, yPos, TextPaint);

                TextPaint.SetTypeface(typeface_bold);
                TextPaint.TextSize = (float)this.Height * 0.15f;
                TextPaint.Color = AppColor6;
                yPos = (int)((float)base.Height * 0.62f - ((TextPaint.Descent() + TextPaint.Ascent()) / 2));
                canvas.DrawText("MOVEs", width, yPos, TextPaint);
            }

            /// <summary>
            /// Stores the values and calls Invalidate to request a redraw; the animation in
            /// ApplyHeaders calls it from the UI thread.
            /// </summary>
            public void SetMoves(int Moves, int MaxMoves)
            {
                this.Moves = Moves;
                this.MaxMoves = MaxMoves;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Quarter-circle gauge for the last training's effectiveness. The circles are centered on
        /// the view's bottom-right corner, so only their top-left quarter falls inside the view.
        /// The filled wedge is drawn over that quarter and the percentage is drawn as text.
        /// </summary>
        public class TechnoGymArc : View
        {
            private float Percent = 0;

            private Typeface typeface_black;
            private Typeface typeface_bold;

            private Android.Graphics.Color AppColor1;
            private Android.Graphics.Color AppColor1Alpha;
            private Android.Graphics.Color AppColor3;
            private Android.Graphics.Color AppColor4;
            private Android.Graphics.Color AppColor6;

            public TechnoGymArc(Context context) : base(context) { Init(); }
            public TechnoGymArc(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
            public TechnoGymArc(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Init(); }

            private void Init()
            {
                typeface_black = Typeface.CreateFromAsset(this.Context.Assets, "fonts/HelveticaNeue-Black.ttf");
                typeface_bold = Typeface.CreateFromAsset(this.Context.Assets, "fonts/HelveticaNeue-Bold.ttf");

                this.AppColor1 = Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1"));
                this.AppColor1Alpha = this.AppColor1;
                this.AppColor1Alpha.A = (byte)(this.AppColor1.A * 0.6f);
                this.AppColor3 = Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3"));
                this.AppColor4 = Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor4"));
                this.AppColor6 = Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor6"));
            }

            /// <summary>
            /// Builds the square bounding box of a circle with the given center and radius, as
            /// DrawArc expects.
            /// </summary>
            private RectF CreateRectForRadius(float OriginX, float OriginY, float Radius)
            {
                RectF rect = new RectF();
                rect.Set(OriginX - Radius, OriginY - Radius, OriginX + Radius, OriginY + Radius);
                return rect;
            }

            protected override void OnDraw(Android.Graphics.Canvas canvas)
            {
                base.OnDraw(canvas);

                int x = 0;
                int y = 0;
                int width = base.Width;
                int height = base.Height;

                float fWidth = width * 0.5f;
                float fHeight = height * 0.5f;

                int wMax = width - x;

                Paint BorderBackgroundPaint = new Paint();
                BorderBackgroundPaint.AntiAlias = true;
                BorderBackgroundPaint.SetStyle(Paint.Style.Fill);
                BorderBackgroundPaint.Color = this.AppColor4;
                // The radius is based on the full width; for a 200-pixel view the circle around
                // the corner has a radius of 198, which almost reaches the left edge.
                canvas.DrawCircle((float)width, (float)height, wMax * 0.990f, BorderBackgroundPaint);

                BorderBackgroundPaint.Color = AppColor1Alpha;
                canvas.DrawCircle((float)width, (float)height, wMax * 0.970f, BorderBackgroundPaint);

                BorderBackgroundPaint.Color = AppColor1;
                // Starts at 180 degrees, pointing left, and sweeps clockwise toward the top; a
                // Percent of 1 fills the whole visible quarter, and 0.75 covers 67.5 degrees.
                canvas.DrawArc(CreateRectForRadius((float)width, (float)height, wMax * 0.970f), 180, 90.0f * this.Percent, true, BorderBackgroundPaint);

                BorderBackgroundPaint.Color = AppColor4;
                canvas.DrawCircle((float)width, (float)height, wMax * 0.740f, BorderBackgroundPaint);

                BorderBackgroundPaint.Color = AppColor3;
                canvas.DrawCircle((float)width, (float)height, wMax * 0.720f, BorderBackgroundPaint);

                Paint TextPaint = new Paint();
                TextPaint.AntiAlias = true;
                TextPaint.SetTypeface(typeface_black);
                TextPaint.TextSize = (float)this.Height * 0.24f;
                TextPaint.TextAlign = Paint.Align.Center;
                TextPaint.Color = AppColor1;
                int yPos = (int)((float)base.Height * 0.42f - ((TextPaint.Descent() + TextPaint.Ascent()) / 2));
                // Shows the percent as a whole number, with the fraction cut off, placed at
                // three-quarters of the width and nine-tenths of the height.
                canvas.DrawText(((int)(this.Percent * 100.0f)).ToString(), width * 0.75f, height * 0.9f, TextPaint);
            }

            /// <summary>
            /// Expects a 0–1 value, which ApplyHeaders obtains by multiplying the percentage by
            /// 0.01, and requests a redraw.
            /// </summary>
            public void SetPercent(float PercentNormalized)
            {
                this.Percent = PercentNormalized;
                this.Invalidate();
            }
        }
    #endregion
    }

}
