/*
 * Launch screen that styles the splash layout from configuration and then hands over to
 * MainActivity. OnCreate resets a restart counter, picks which of three images to show and which
 * logo and background color to use, then calls Init. Init enables WebView cookies, resets two
 * share flags, and on a pool thread waits 200 ms, records whether the launch came from a
 * notification and starts MainActivity. The class also implements a sensor listener that sums, in
 * its fields, the largest per-axis change times the elapsed seconds. It also offers static helpers
 * that delete the cache directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using CMSApp;
using Velrivel.CMSApi;
using Velrivel.Common;
using Velrivel.InBeacon.Droid;
using Environment = Android.OS.Environment;

namespace CMSApp
{
    /// <summary>
    /// MainLauncher makes this the app's launcher entry point, and NoHistory drops it from the back
    /// stack once the user moves on to MainActivity.
    /// </summary>
    [Activity(MainLauncher = true, Theme = "@style/Theme.Splash", NoHistory = true)]
    public class SplashActivity : Activity, ISensorEventListener
    {
        protected override async void OnCreate(Bundle bundle)
        {
            Helper.LastActiveActivity = this;
            Console.WriteLine("Startup activity (Splash) OnCreate called (yaaaay!)");

            // The preferences file is named after the package; RestartAttemptNumber is reset to 0
            // on every start, and Commit writes it synchronously before startup continues.
            var prefs0 = Application.Context.GetSharedPreferences(Application.Context.PackageName, FileCreationMode.Private);
            var editor0 = prefs0.Edit();
            editor0.PutInt("RestartAttemptNumber", 0);
            editor0.Commit();

            base.OnCreate(bundle);
            // RequestWindowFeature has to come before SetContentView, because Android rejects
            // window features once content has been added.
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.SplashScreen);

            // Load these control
            ImageView mainImageView = FindViewById<ImageView>(Resource.Id.mainImage);
            ImageView smallImageView = FindViewById<ImageView>(Resource.Id.smallImage);
            ImageView middleImage = FindViewById<ImageView>(Resource.Id.middleImage);

            string noMargin = Velrivel.CMSApi.Configuration.I.GetValue("SplashNoMargin");
            // The IsInApp block below runs afterwards and, when it applies, replaces the middle
            // image set here.
            if (noMargin == "1")
            {
                // Activate middle image if this config item is set to 1
                smallImageView.Visibility = ViewStates.Gone;
                middleImage.Visibility = ViewStates.Visible;
                middleImage.SetImageResource(Resource.Drawable.SplashLogoMiddleContainer);
            }

            bool isInApp = Velrivel.CMSApi.Configuration.I.GetValue("IsInApp") == "1";
            if (isInApp)
            {
                smallImageView.Visibility = ViewStates.Gone;
                mainImageView.Visibility = ViewStates.Gone;
                middleImage.Visibility = ViewStates.Visible;
                middleImage.SetImageResource(Resource.Drawable.drawable);
            }

            // With this stored flag the small image is replaced by a downloaded logo whose address
            // is AppContentUrl (or the default base) plus the app id plus
            // "/drawable-xhdpi/logo.png". The download finishes before OnCreate continues, and a
            // null bitmap leaves the ImageView empty.
            bool isInAppWithAppSaved = UserDataHelper.Prefs_GetBool("IsInAppWithAppSaved", false);
            if (isInAppWithAppSaved)
            {
                var smallImageViewBitmap = GetImageBitmapFromUrl(Velrivel.CMSApi.Configuration.I.GetValue("AppContentUrl", "http://www.app-assets.example/app/") + Velrivel.CMSApi.Configuration.I.AppConfig.AppId + "/drawable-xhdpi/logo.png");
                smallImageView.SetImageBitmap(smallImageViewBitmap);
            }

            // These apps always use the default logo in mainImageView
            if (Velrivel.CMSApi.Configuration.I.GetValue("TelbeRexApp") == "1" || Velrivel.CMSApi.Configuration.I.GetValue("LannoVexApp") == "1")
            {
                mainImageView.SetImageResource(Resource.Drawable.toppaddingsplash);
            }
            else
            {
                // The AppType checks are separate ifs rather than else-ifs; the numeric values are
                // all different, so at most one numeric branch sets an image, and with no match
                // the layout's own image stays.
                if (Velrivel.CMSApi.Configuration.I.AppConfig.AppType == MobileCMS_DTO.Objects.AppType.Generic)
                {
                    mainImageView.SetImageResource(Resource.Drawable.toppaddingsplash);
                }

                if ((int)Velrivel.CMSApi.Configuration.I.AppConfig.AppType == 200)
                {
                    mainImageView.SetImageResource(Resource.Drawable.splash_eenlogo);
                }

                if ((int)Configuration.I.AppConfig.AppType == 400)
                {
                    mainImageView.SetImageResource(Resource.Drawable.splash_portaal);
                }

                if ((int)Velrivel.CMSApi.Configuration.I.AppConfig.AppType == 500)
                {
                    mainImageView.SetImageResource(Resource.Drawable.splash_samsunggear);
                }

                if ((int)Velrivel.CMSApi.Configuration.I.AppConfig.AppType == 300)
                {
                    mainImageView.SetImageResource(Resource.Drawable.splash_vakantiedorp);
                }

                if ((int)Velrivel.CMSApi.Configuration.I.AppConfig.AppType == 600)
                {
                    mainImageView.SetImageResource(Resource.Drawable.toppaddingsplash);
                }

                if ((int)Velrivel.CMSApi.Configuration.I.AppConfig.AppType == 700)
                {
                    mainImageView.SetImageResource(Resource.Drawable.splash_vakantiepark);
                }

                if ((int)Velrivel.CMSApi.Configuration.I.AppConfig.AppType == 800)
                {
                    mainImageView.SetImageResource(Resource.Drawable.splash_sportcenterandvakantieresorts);
                }

                if ((int)Velrivel.CMSApi.Configuration.I.AppConfig.AppType == 1000)
                {
                    mainImageView.SetImageResource(Resource.Drawable.splash_vakantieparkenlogo);
                }

                if ((int)Velrivel.CMSApi.Configuration.I.AppConfig.AppType == 900)
                {
                    mainImageView.SetImageResource(Resource.Drawable.leisurelogo);
                }

                if ((int)Velrivel.CMSApi.Configuration.I.AppConfig.AppType == 1100)
                {
                    mainImageView.SetImageResource(Resource.Drawable.toppaddingsplash);
                }
            }

            // Get the color that was calculated by androidresourcesgenerator.

            int backgroundColorResId = base.Resources.GetIdentifier("AndroidSplashBgColor", "drawable", Application.PackageName);
            // GetIdentifier returns 0 when the generated resource does not exist, and that skips
            // this step.
            if (backgroundColorResId != 0)
            {
                var backgroundLinearLayout = this.FindViewById<LinearLayout>(Resource.Id.mainLayout);
                backgroundLinearLayout.SetBackgroundColor(base.Resources.GetColor(backgroundColorResId));
            }

            // Get custom color from branch
            Color? backgroundColor = Velrivel.CMSApi.Configuration.I.GetValue_Color("SplashBackgroundColor");
            if (backgroundColor != null)
            {
                this.FindViewById<LinearLayout>(Resource.Id.mainLayout).SetBackgroundColor((Android.Graphics.Color)backgroundColor);
            }

            // If the image is not a wide ribbon...
            if (mainImageView.Drawable is BitmapDrawable)
            {
                BitmapDrawable drawable = mainImageView.Drawable as BitmapDrawable;

                float width = drawable.Bitmap.Width;
                float height = drawable.Bitmap.Height;
                // Height over width decides the layout: a 400x300 logo gives 0.75 and fills its
                // parent with weight 3, while a 1000x200 ribbon gives 0.2 and keeps its original
                // parameters.
                float result = height / width;
                if (result > 0.3f)
                {
                    LinearLayout.LayoutParams params2 = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    params2.Weight = 3f;
                    mainImageView.LayoutParameters = params2;
                }
            }

            // A new empty Bundle is passed instead of the saved-state bundle received by OnCreate.
            Init(new Bundle());
        }

        protected override void OnStart()
        {
            base.OnStart();
        }
              
        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        #region  Push Sensor
        /// <summary>
        /// Required by ISensorEventListener; accuracy changes are ignored.
        /// </summary>
        public void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy)
        {
        }

        /// <summary>
        /// The first event only records baseline values and its timestamp. Each later event takes
        /// the per-axis change from the stored values and picks the largest signed change. It
        /// multiplies that by the seconds since PrevTimestamp, adds the product to
        /// TotalAvarageRotated, and keeps the new values as the next baseline. Example: dx 0.2, dy
        /// 0.5, dz -1.0 and 20000000 ns give fMax 0.5 and seconds 0.02, so 0.01 is added.
        /// </summary>
        public void OnSensorChanged(SensorEvent e)
        {
            if (firstcall)
            {
                x = e.Values[0];
                y = e.Values[1];
                z = e.Values[2];
                PrevTimestamp = e.Timestamp;
                firstcall = false;
                return;
            }
            else
            {
                SumSamples++;

                float dx = e.Values[0] - x;
                float dy = e.Values[1] - y;
                float dz = e.Values[2] - z;
                long dt = e.Timestamp - PrevTimestamp;

                double seconds = dt * NS2S;

                x = e.Values[0];
                y = e.Values[1];
                z = e.Values[2];

                float fMax = Math.Max(Math.Max(dx, dy), dz);

                float angelInRadians = fMax * (float)seconds;

                TotalAvarageRotated += angelInRadians;
            }
        }

        /// <summary>
        /// Sensor timestamps are in nanoseconds; multiplying by this factor gives seconds.
        /// </summary>
        static double NS2S = 1.0E-9; // nanosecond to second

        #endregion Push Sensor
        //Bitmap from URL
        private Android.Graphics.Bitmap GetImageBitmapFromUrl(string url)
        {
            // Stays null when the download returns no bytes, and BitmapFactory also returns null
            // for bytes it cannot decode, so the caller may receive null.
            Android.Graphics.Bitmap imageBitmap = null;

            using (var webClient = new System.Net.WebClient())
            {
                var imageBytes = webClient.DownloadData(url);
                if (imageBytes != null && imageBytes.Length > 0)
                {
                    imageBitmap = Android.Graphics.BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                }
            }
            return imageBitmap;
        }//eom #url
        
        /// <summary>
        /// Returns as soon as the work item is queued; MainActivity is started later from a pool
        /// thread, not from this call.
        /// </summary>
        public async void Init(Bundle bundle)
        {
            // Necessary extra initialisation for webview (to enable cookies):
            global::Android.Webkit.CookieSyncManager.CreateInstance(this);
            global::Android.Webkit.CookieManager.Instance.SetAcceptCookie(true);
            
            //FormsActivity helper shizzle
            FormsActivityHelper.Init_FormsOnly(this, bundle);

            // Both share flags are reset to false on every launch inside one edit batch, which
            // EndEdit closes.
            UserDataHelper.Prefs_StartEdit();
            UserDataHelper.Prefs_PutBool("SkipPutShare", false);
            UserDataHelper.Prefs_PutBool("PutPDFInShare", false);
            UserDataHelper.Prefs_EndEdit();

            ThreadPool.QueueUserWorkItem(k =>
                                         {
                                             // Delays the hand-over by 200 ms, during which the
                                             // splash layout stays on screen.
                                             Thread.Sleep(200);

                                             ImageView splashImageview = this.FindViewById<ImageView>(Resource.Id.mainImage);
                                             splashImageview = null;

                                             // Check if activity must start from notification
                                             bool fromNotification = this.Intent.GetBooleanExtra("fromNotification", false);
                                             if (fromNotification)
                                             {
                                                 UserDataHelper.Prefs_StartEdit();
                                                 UserDataHelper.Prefs_PutBool("from_notification", true);
                                                 UserDataHelper.Prefs_EndEdit();
                                             }
                                             else
                                             {
                                                 UserDataHelper.Prefs_StartEdit();
                                                 UserDataHelper.Prefs_PutBool("from_notification", false);
                                                 UserDataHelper.Prefs_EndEdit();
                                             }


                                             this.StartActivity(ActivityHelper.ConvertToActivityIntent(this, new Intent(this, typeof(MainActivity))));
                                         });
        }

        private string GetApplicationName()
        {
            // LabelRes is 0 when the application label is not a string resource, and then an empty
            // string is returned.
            int labelRes = this.ApplicationInfo.LabelRes;
            if (labelRes != 0)
            {
                return base.GetString(labelRes);
            }
            return string.Empty;
        }

        /// <summary>
        /// Deletes depth-first, because a directory can only be removed once it is empty. The first
        /// child that fails to delete stops the walk and returns false, leaving the remaining
        /// entries in place. A plain file skips the loop and is deleted directly.
        /// </summary>
        public static bool DeleteDir(Java.IO.File dir)
        {
            if (dir != null && dir.IsDirectory)
            {
                string[] children = dir.List();
                for (int i = 0; i < children.Length; i++)
                {
                    bool success = DeleteDir(new Java.IO.File(dir, children[i]));
                    if (!success)
                    {
                        return false;
                    }
                }
            }
            return dir.Delete();
        }


        /// <summary>
        /// Removes the app's cache directory with everything in it, including the directory itself;
        /// any exception is caught and dropped, so the caller gets no result.
        /// </summary>
        public static void deleteCache(Context context)
        {
            try
            {
                Java.IO.File dir = context.CacheDir;
                if (dir != null && dir.IsDirectory)
                {
                    DeleteDir(dir);
                }
            }
            catch (Exception e)
            {
            }
        }

        #region Global variables
        // Used for Sensor test
        long PrevTimestamp;
        /// <summary>
        /// Running sum built by OnSensorChanged; SumSamples counts every event after the first, and
        /// x, y, z hold the last values seen.
        /// </summary>
        float TotalAvarageRotated = 0;

        int SumSamples = 0;

        float x = 0;
        float y = 0;
        float z = 0;

        private Android.App.Activity activity;

        /// <summary>
        /// True until the first sensor event has stored its baseline.
        /// </summary>
        private bool firstcall = true;

        private SensorManager SensorMgr; 
        #endregion

        /// <summary>
        /// Android creates activities through a public parameterless constructor.
        /// </summary>
        public SplashActivity()
        {
        }
    }
}
