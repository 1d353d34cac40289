/*
 * Shows the member's calories for the current week on a drawn meter, with buttons to log an
 * activity, set a weekly goal, open the external fitness app, or sign out. OnCreate reads the
 * stored access token, then LoadControls builds the meter and wires the buttons before LoadData
 * requests the weekly summary. The summary is read as XML for its caloriesThisWeek value, and
 * StartAnimation raises Meter.Calories toward that total over repeated updater calls. The weekly
 * goal is kept in preferences as an int; the meter reads it in Init and the goal dialog writes it.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using System;
using System.Globalization;
using System.Net;
using System.Threading.Tasks;
using System.Xml;

namespace CMSApp
{
    [Activity(Label = "GymLifeFitnessContentActivity")]
    public class GymLifeFitnessContentActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// Uses the same base URL as the home activity.
        /// </summary>
        static string LFUrlWebService = GymLifeFitnessHomeActivity.LFUrlWebService;
        /// <summary>
        /// Created in LoadHeader and used by the goal dialog, the response handler and the
        /// animation, so it must exist before LoadData's response arrives.
        /// </summary>
        LFMeterView Meter;
        /// <summary>
        /// Sent unchanged as the access_token query parameter of the summary request.
        /// </summary>
        private string AccessToken = string.Empty;

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Read once per screen; LogOut stores an empty token.
            AccessToken = UserDataHelper.Prefs_GetString("LFconnect_AccessToken", string.Empty);
            SetView(Resource.Layout.Content_GymLifeFitness,
                InitArguments.NoLoadingSpinner | InitArguments.NoActionBar);

            HasOptionsMenu = true;
            // LoadControls must run before LoadData, because the response path animates Meter,
            // which LoadHeader creates inside LoadControls.
            LoadControls();
            LoadData();
        }

        private void LoadControls()
        {
            LoadHeader();

            // Opens the activity-logging screen; this screen does not reload its data when that
            // screen returns.
            Button logActBtn = FindViewById<Button>(Resource.Id.gymLifeFitnessContent_logActBtn);
            ButtonStyles.SetStyle_DefaultButton(logActBtn);
            logActBtn.Click += delegate (object sender, EventArgs e)
            {
                StartActivity(new Intent(Base, typeof(GymLifeFitnessLogActivity)));
            };

            Button setGoalBtn = FindViewById<Button>(Resource.Id.gymLifeFitnessContent_setGoalBtn);
            ButtonStyles.SetStyle_DefaultButton(setGoalBtn);
            setGoalBtn.Click += delegate (object sender, EventArgs e)
            {
                DialogHelper.ShowInputNumberDialog(Base, GetString(Resource.String.setGoal), delegate(string Input)
                {
                    // -1 marks bad input, so typing -1 is also ignored. The meter keeps the float,
                    // but the saved goal is truncated, e.g. 1500.7 is saved as 1500.
                    float Result = Utils.ParseToFloat(Input, -1);
                    if(Result != -1) 
                    {
                        // Only the meter on screen gets the float; a new meter reads the truncated
                        // int back from preferences in Init.
                        Meter.WeeklyTarget = Result;
                        UserDataHelper.Prefs_PutInt("LFconnect_WeeklyTarget", (int)Result);
                        // A redraw is needed because OnDraw works out the arc and needle from
                        // Calories divided by WeeklyTarget, e.g. 750 calories with a 1500 goal
                        // fills half the arc.
                        Meter.Invalidate();
                    }
                });
            };
            // The layout acts as a button and launches the external app using the process and app
            // names held by the home activity.
            LinearLayout LifeFitnessBtn = FindViewById<LinearLayout>(Resource.Id.gymLifeFitnessContent_LifeFitnessBtn);
            LifeFitnessBtn.Click += delegate (object sender, EventArgs e)
            {
                Utils.StartApp(GymLifeFitnessHomeActivity.LFProcessName, GymLifeFitnessHomeActivity.LFAppName, BaseAsActivity);
            };

            // Signing out asks for confirmation first; only the confirm button calls LogOut.
            TitleBar.ShowActionButton_SignOut(delegate (IMenuItem a)
            {
                DialogHelper.ShowConfirmationDialog(Base, GetString(Resource.String.logoutconfirmation), GetString(Resource.String.logoutconfirmation_areyousure),
                    delegate
                    {
                        LogOut();
                    }
                );
            });
        }

        private void LoadData()
        {
            // The header shows the local date, but the request uses the UTC date in invariant
            // MM/dd/yyyy to match timezone=GMT-0000.
            FindViewById<TextView>(Resource.Id.gymLifeFitnessContent_DateTv).Text = DateTime.Now.ToLongDateString();
            DateTime CurrentTime = DateTime.UtcNow;
            string CurrentDate = CurrentTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            // The currDate parameter is built from the UTC date in MM/dd/yyyy form, and unit=M and
            // timezone=GMT-0000 are sent as fixed values.
            HttpWebRequest ActivityRequest = (HttpWebRequest)HttpWebRequest.Create(LFUrlWebService + "workoutresults/get_summary_results?access_token=" + AccessToken + "&unit=M&timezone=GMT-0000&currDate=" + CurrentDate);
            // The request runs asynchronously, so the UI thread is not blocked while waiting.
            Task<WebResponse> ActivityResponseTask = ActivityRequest.GetResponseAsync();
            // The continuation runs off the UI thread, so the toast goes through RunOnUiThread.
            ActivityResponseTask.ContinueWith(v =>
            {
                if (v.IsFaulted)
                {
                    Console.WriteLine("Error: " + v.Exception.InnerException.Message);
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(Base, GetString(Resource.String.failedtogetdata), ToastLength.Long).Show();
                    });
                    return;
                }
                Android.Net.Uri result = Android.Net.Uri.Parse(v.Result.ResponseUri.ToString());
                // The reader walks the whole response stream node by node.
                XmlTextReader reader = new XmlTextReader(v.Result.GetResponseStream());
                // External entities and DTDs are not resolved.
                reader.XmlResolver = null;
                string CaloriesThisWeek = null;
                // If the element appears more than once, the last value read wins.
                while (reader.Read())
                {
                    if (reader.Name == "caloriesThisWeek")
                    {
                        // ReadInnerXml returns the element's content as a string and moves the
                        // reader past the element.
                        CaloriesThisWeek = reader.ReadInnerXml();
                    }
                }

                // When the element is missing or empty, no animation starts and the meter keeps
                // showing 0.
                if (!string.IsNullOrEmpty(CaloriesThisWeek))
                    StartAnimation(Int32.Parse(CaloriesThisWeek));
            });
        }

        private void LoadHeader()
        {
            ViewGroup HeaderLayout = FindViewById<ViewGroup>(Resource.Id.lifeFitnessStatisticsMeterLayout);
            // Full width and content height, so the header grows to fit the square meter.
            HeaderLayout.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

            Meter = new LFMeterView(Base);
            // In landscape the meter is 70% of the content width; it is always square.
            int width = ContentWidth;
            if (SystemHelper.IsLandscape(Base))
            {
                width = (int)(width * 0.7f);
            }
            Meter.DrawingWidth = width;
            // The view is square with side width, matching the DrawingWidth that OnDraw scales
            // everything from.
            Meter.LayoutParameters = new LinearLayout.LayoutParams(width, width);
            HeaderLayout.AddView(Meter);
            FeedbackHelper.DoStartAnimation(Base, Meter, 0.7f, 0.5f);
        }
                    
        /// <summary>
        /// Animates the surronding meter and calory number
        /// </summary>
        /// <param name="Calories">Calories.</param>
        private void StartAnimation(float Calories)
        {

            // Prog is the animation progress from 0 to 1; each call adds Delta × 0.86 ≈ 0.0287, so
            // Prog passes 1 after about 35 steps and the following call clamps it and stops the
            // updater.
            float Prog = 0f;
            float Delta = 0.033333335f;
            Updater_StartDelayed(Delta, 0.7f, delegate()
            {
                // The last frame clamps to 1 so the exact total is shown before the updater stops.
                if (Prog > 1)
                {
                    Prog = 1;
                    Updater_KillAll();
                }
                float Steepness = -1.27f;
                // The easing is k·p / (k − p + 1) with k = −1.27, which is 0 at p = 0 and 1 at p =
                // 1; at p = 0.5 it gives −0.635 / −0.77 ≈ 0.82, so the count rises fast and then
                // slows near the total.
                Meter.Calories = Steepness * Prog / (Steepness - Prog + 1) * Calories;

                // The redraw is posted to the UI thread.
                RunOnUiThread(delegate()
                {
                    Meter.Invalidate();
                });

                Prog = Prog + Delta * 0.86f;
            });
        }

        public void LogOut ()
        {
            // Clearing the token means OnCreate reads an empty string the next time this screen
            // opens.
            UserDataHelper.Prefs_PutString("LFconnect_AccessToken", string.Empty);

            Toast.MakeText(Base, GetString(Resource.String.logoutsuccesful), ToastLength.Short).Show();

            // Returns Ok so the caller can react to the logout.
            SetResult(Result.Ok);
            Finish();
        }

        /// <summary>
        /// Meterview with needle.
        /// </summary>

        public class LFMeterView : View
        {
            /// <summary>
            /// Static and shared by all meters; every Init reloads it.
            /// </summary>
            private static Bitmap FlameIcon = null;
            /// <summary>
            /// Side length in pixels of the square drawing area; OnDraw takes all its sizes from
            /// it, so it must be set before the first draw.
            /// </summary>
            public int DrawingWidth;

            public LFMeterView (Context context) : base (context)
            {
                Init (context);
            }

            public LFMeterView (Context context, Android.Util.IAttributeSet attrs) :    base (context, attrs)
            {
                Init (context);
            }

            public LFMeterView (Context context, Android.Util.IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
            {
                Init (context);
            }

            public float Calories { get; set; }

            public float WeeklyTarget { get; set; }

            private void Init(Context context)
            {
                Calories = 0;
                // The weekly goal defaults to 1000 when none is saved.
                WeeklyTarget = UserDataHelper.Prefs_GetInt("LFconnect_WeeklyTarget", 1000);

                // The flame bitmap comes from the drawable resource; OnDraw reads its size to keep
                // the aspect ratio.
                FlameIcon = ((BitmapDrawable)Resources.GetDrawable(Resource.Drawable.gym3rdparties_lifefitness_flameicon)).Bitmap;
            }

            protected override void OnDraw(Canvas canvas)
            {
                base.OnDraw(canvas);
                // Most sizes are fractions of c; AngleLine and AngleTop use canvas.Width instead.
                int c = DrawingWidth;
                Color appcolor = Utils.GetAppColor3();
                // Because the view is square, the horizontal centre and the vertical middle are
                // the same value.
                float center = c * 0.5f;
                float middle = c * 0.5f;
                Paint p = new Paint();
                p.Color = Utils.GetAppColor4();
                p.AntiAlias = true;
                p.SetStyle(Paint.Style.Fill);

                float bigestRad = 0.85f;
                float AngleLine = canvas.Width * 0.014f;
                float AngleGap = 50f;
                float AngleTop = canvas.Width * 0.03f;
                // For c = 400, AngleRadius = 170, AngleInside = 153 and circleThick = 48.
                float AngleRadius = c * bigestRad * 0.5f;
                float AngleInside = AngleRadius * 0.9f;
                float circleThick = c * 0.12f;
                p.StrokeWidth = circleThick;
                p.SetStyle(Paint.Style.Fill);

                //circle grey
                p.Color = Utils.GetAppColor5();

                RectF rect = new RectF();
                float AngleHalfStroke = circleThick * 0.45f;
                // The outer radius is AngleInside + 0.45 × circleThick, e.g. 153 + 21.6 = 174.6
                // for c = 400.
                rect.Set(center - AngleInside - AngleHalfStroke, middle - AngleInside - AngleHalfStroke,
                    center + AngleInside + AngleHalfStroke, middle + AngleInside + AngleHalfStroke);

                int green = Android.Graphics.Color.Rgb(185, 210, 9);

                // A SweepGradient starts at the positive x axis; the colours sit at 0, 20%, 25%
                // and 100% of the turn, ending on the starting green so there is no seam.
                p.SetShader(new SweepGradient(center, middle, new int[] { green, Android.Graphics.Color.Rgb(
                            120, 255, 9), Android.Graphics.Color.Rgb(255, 38, 6), green }, new float[] { 0, 0.20f, 0.25f, 1 }));
                float ArcEndMargin = 2f;
                // Capped at 1 so the arc and needle stop at the end. With a goal of 0 and positive
                // calories the fraction is infinity, which is capped to 1.
                float Prog = Math.Min(Calories / WeeklyTarget, 1);
                // 90° points down on Android, leaving a 50° gap at the bottom. The arc starts at
                // 117° and sweeps at most 306° × Prog.
                canvas.DrawArc(rect, 90 + AngleGap * 0.5f + ArcEndMargin, (360 - AngleGap - ArcEndMargin * 2) * Prog, true, p);
                //counter
                rect.Set(center - AngleInside + AngleHalfStroke, middle - AngleInside + AngleHalfStroke,
                    center + AngleInside - AngleHalfStroke, middle + AngleInside - AngleHalfStroke);

                p.SetShader(null);
                p.Color = appcolor;
                // A full disc of radius AngleInside − AngleHalfStroke covers the middle of the
                // gradient wedge, leaving a coloured ring about 0.108c thick.
                canvas.DrawArc(rect, 0, 360, true, p);

                //add block witdh speedometer circle
                float AngleHalfStroke2 = AngleInside + circleThick * 0.55f;

                p.StrokeWidth = AngleLine;
                p.SetStyle(Paint.Style.Stroke);
                p.Color = Utils.GetAppColor5();
                rect.Set(center - AngleHalfStroke2, middle - AngleHalfStroke2,
                    center + AngleHalfStroke2, middle + AngleHalfStroke2);
                // The outline spans the whole 310° track whatever the progress; with useCenter
                // true the two radii to the centre are stroked as well.
                canvas.DrawArc(rect, 90 + AngleGap * 0.5f, 360 - AngleGap, true, p);

                p.StrokeWidth = AngleLine;
                p.Color = Utils.GetAppColor5();
                AngleHalfStroke2 = AngleInside - circleThick * 0.55f;
                rect.Set(center - AngleHalfStroke2, middle - AngleHalfStroke2,
                    center + AngleHalfStroke2, middle + AngleHalfStroke2);
                // The same outline is drawn again just inside the ring, at AngleInside − 0.55 ×
                // circleThick.
                canvas.DrawArc(rect, 90 + AngleGap * 0.5f, 360 - AngleGap, true, p);

                //add block white
                p.SetStyle(Paint.Style.Fill);
                p.Color = appcolor;

                // This disc sits just inside the inner outline and covers the inner part of the
                // radii that the stroked arcs drew.
                AngleHalfStroke2 = AngleInside - circleThick * 0.55f - AngleLine * 0.5f;
                rect.Set(center - AngleHalfStroke2, middle - AngleHalfStroke2,
                    center + AngleHalfStroke2, middle + AngleHalfStroke2);
                canvas.DrawArc(rect, 0, 360, true, p);

                // Same angle as the arc end, converted to radians and negated for the sin/cos
                // frame used below.
                float ArrowAngle = -(AngleGap * 0.5f + ArcEndMargin + (360 - AngleGap - ArcEndMargin * 2) * Prog) * (float)Math.PI / 180;
                float sin = (float)Math.Sin((double)ArrowAngle);

                float cos = (float)Math.Cos((double)ArrowAngle);
                // (sin, cos) is the needle direction; (x1, y1) and (x3, y3) are perpendicular to
                // it and form the base, and (x2, y2) is the tip, giving a triangle with a base of
                // 2 × AngleTop and a height of AngleTop.
                float x1 = -cos, y1 = sin;
                float x2 = sin * AngleTop, y2 = cos * AngleTop;
                float x3 = -x1 * AngleTop, y3 = -y1 * AngleTop;
                x1 = x1 * AngleTop;
                y1 = y1 * AngleTop;
                // The needle triangle is pushed out this far from the centre, inside the coloured
                // ring.
                float MiddleArea = AngleInside - AngleHalfStroke - AngleTop;
                // At Prog 0 the angle is 27° past straight down, so the direction is about (−0.45,
                // 0.89), toward the lower left at the start of the arc.
                x1 = x1 + sin * MiddleArea;
                x2 = x2 + sin * MiddleArea;
                x3 = x3 + sin * MiddleArea;
                y1 = y1 + cos * MiddleArea;
                y2 = y2 + cos * MiddleArea;
                y3 = y3 + cos * MiddleArea;
                // Moves the triangle from coordinates around the origin to the centre of the view.
                x1 = x1 + center;
                y1 = y1 + middle;
                x2 = x2 + center;
                y2 = y2 + middle;
                x3 = x3 + center;
                y3 = y3 + middle;

                Android.Graphics.Path path = new Android.Graphics.Path();
                path.SetFillType(Android.Graphics.Path.FillType.EvenOdd);

                path.MoveTo(x1, y1);
                path.LineTo(x2, y2);
                path.LineTo(x3, y3);
                path.LineTo(x1, y1);
                path.Close();

                // Uses the same red as the gradient's red stop.
                p.Color = Android.Graphics.Color.Rgb(255, 38, 6);
                canvas.DrawPath(path, p);

                // Left-padded to 5 digits; values above 99999 show more digits. Leading zeros are
                // drawn dimmed until the first non-zero digit.
                string number = "" + (int)Calories;
                for (; number.Length < 5; number = "0" + number)
                {
                }
                float ticketSize = c * 0.18f;
                float IncrementTextSide = c * 0.1f;
                // Centres the digits: with 5 digits the first is at 0.5c − 0.1c × 2 = 0.3c.
                float startTicketX = c * 0.5f - IncrementTextSide * (number.Length - 1) * 0.5f;

                p.TextAlign = Paint.Align.Center;
                p.TextSize = ticketSize;
                bool LastTicketFilled = false;
                // For 345 the string is 00345, so the two leading zeros use AppColor6 and the rest
                // use AppColor1; 0 calories dims all five digits.
                for (int i = 0; i < number.Length; i++)
                {
                    float CenterTicketX = startTicketX + IncrementTextSide * i;
                    if (number[i] == '0' && !LastTicketFilled)
                    {
                        p.Color = Utils.GetAppColor6();
                    }
                    else
                    {
                        p.Color = Utils.GetAppColor1();
                        LastTicketFilled = true;
                    }
                    // The baseline is lowered by a quarter of the text size so the digits sit
                    // roughly centred on the middle.
                    canvas.DrawText("" + number[i], CenterTicketX, middle + ticketSize * 0.25f, p);
                }

                //calories text
                p.Color = Utils.GetAppColor5();
                p.TextSize = c * 0.068f;
                // The text rows sit at 1.24, 1.68 and 1.8 × middle, that is 0.62c, 0.84c and 0.9c
                // from the top.
                canvas.DrawText("CALORIEEN", c * 0.5f, middle * 1.24f, p);

                //weekly goal
                p.Color = Utils.GetAppColor6();
                p.TextSize = c * 0.053f;
                // Only the whole-number part of the goal is drawn, so 1500.7 shows as 1500 cal.
                canvas.DrawText("" + (int)WeeklyTarget + " cal", c * 0.5f, middle * 1.68f, p);

                //Wekelijks doel:
                p.Color = Utils.GetAppColor1();
                p.TextSize = c * 0.043f;
                canvas.DrawText("Wekelijks doel", c * 0.5f, middle * 1.8f, p);

                //draw flame icon
                float NarrowRatio = (float)FlameIcon.Height / (float)FlameIcon.Width;
                float x1_ = center;
                float y1_ = middle * 0.61f;
                float WidthIcon = c * 0.104f;
                // The icon is 0.104c wide and its height follows the bitmap's aspect ratio; it is
                // centred horizontally at 0.305c from the top.
                RectF FlameRect = new RectF(x1_ - WidthIcon * 0.5f, y1_ - WidthIcon * 0.5f * NarrowRatio, x1_ + WidthIcon * 0.5f, y1_ + WidthIcon * 0.5f * NarrowRatio);
                canvas.DrawBitmap(FlameIcon, new Rect(0, 0, FlameIcon.Width, FlameIcon.Height), FlameRect, null);
            }
        }
    }
}
