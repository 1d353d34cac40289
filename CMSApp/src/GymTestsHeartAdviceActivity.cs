/*
 * Shows heart-rate training zones for a maximum heart rate passed in the "HeartRate" intent extra.
 * OnCreate reads that value, fills a header and eight rows of zone bounds through
 * GetStringDivided, then adds the title bar action buttons.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Velrivel.CMSApi;

namespace CMSApp
{
    [Activity(Label = "GymTestsHeartAdviceActivity")]
    public class GymTestsHeartAdviceActivity : BaseVelrivelActivity
    {
        public override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // This has to run before the FindViewById lookups below, because they search the
            // layout it sets.
            SetView(Resource.Layout.gymsyx_heartadviceact);

            // A missing extra yields 0, so every row reads 0.
            float heartrate = Intent.GetFloatExtra("HeartRate", 0);

            // The rounded maximum fills the header string's placeholder, so 187.6 shows as "188".
            string header = string.Format(GetString(Resource.String.tools_heart_result_header), Math.Round(heartrate).ToString());
            TextView textResultHeader = FindViewById<TextView>(Resource.Id.gymsyx_headertag);
            textResultHeader.Text = header;

            TextView r1 = FindViewById<TextView>(Resource.Id.gymsyx_result_row1content);
            TextView r2 = FindViewById<TextView>(Resource.Id.gymsyx_result_row2content);
            TextView r3 = FindViewById<TextView>(Resource.Id.gymsyx_result_row3content);
            TextView r4 = FindViewById<TextView>(Resource.Id.gymsyx_result_row4content);
            TextView r5 = FindViewById<TextView>(Resource.Id.gymsyx_result_row5content);
            TextView r6 = FindViewById<TextView>(Resource.Id.gymsyx_result_row6content);
            TextView r7 = FindViewById<TextView>(Resource.Id.gymsyx_result_row7content);
            TextView r8 = FindViewById<TextView>(Resource.Id.gymsyx_result_row8content);

            // Rows pair up as lower and upper bounds: 55 to 65, 65 to 75, 75 to 85 and 85 to 100
            // percent of the maximum itself.
            r1.Text = GetStringDivided(heartrate, 55);
            // Rows 2 and 3 compute the same value, so one zone ends exactly where the next begins.
            // The same holds for rows 4 and 5 and for rows 6 and 7.
            r2.Text = GetStringDivided(heartrate, 65);
            r3.Text = GetStringDivided(heartrate, 65);
            r4.Text = GetStringDivided(heartrate, 75);
            r5.Text = GetStringDivided(heartrate, 75);
            r6.Text = GetStringDivided(heartrate, 85);
            r7.Text = GetStringDivided(heartrate, 85);
            // The top bound of the last zone is the maximum itself, so 188 shows as "188".
            r8.Text = GetStringDivided(heartrate, 100);

            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();
        }

        /// <summary>
        /// Percentage of the maximum, with halves rounded to even. For example, 188 and 55 give
        /// 103.4, shown as "103".
        /// </summary>
        public string GetStringDivided(float heartrate, int percent)
        {
            // The value is divided by 100 before it is multiplied. For example, 188 and 65 give
            // 1.88 * 65 = 122.2, shown as "122".
            return Math.Round((heartrate / 100) * percent).ToString();
        }
    }
}
