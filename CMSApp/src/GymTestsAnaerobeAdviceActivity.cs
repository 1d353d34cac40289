/*
 * Shows a table of heart rate zones derived from the maximum heart rate passed in as the
 * "HeartRate" float extra. The header shows the rounded maximum, and each row applies a percentage
 * to 85 percent of that maximum through GetStringDivided.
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
    [Activity(Label = "GymTestsAnaerobeAdviceActivity")]
    public class GymTestsAnaerobeAdviceActivity : BaseVelrivelActivity
    {
        public override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetView(Resource.Layout.gymsyx_anaeroadviceact);

            // A missing extra gives 0, so the header and every row show 0.
            float heartrate = Intent.GetFloatExtra("HeartRate", 0);

            // Math.Round returns a double whose ToString gives a whole number, such as "181" for
            // 181.0.
            string header = string.Format(GetString(Resource.String.tools_heart_result_header), Math.Round(heartrate).ToString());
            TextView textResultHeader = FindViewById<TextView>(Resource.Id.gymsyx_result_headertag);
            textResultHeader.Text = header;

            TextView r1 = FindViewById<TextView>(Resource.Id.gymsyx_result_row1content);
            TextView r2 = FindViewById<TextView>(Resource.Id.gymsyx_result_row2content);
            TextView r3 = FindViewById<TextView>(Resource.Id.gymsyx_result_row3content);
            TextView r4 = FindViewById<TextView>(Resource.Id.gymsyx_result_row4content);
            TextView r5 = FindViewById<TextView>(Resource.Id.gymsyx_result_row5content);
            TextView r6 = FindViewById<TextView>(Resource.Id.gymsyx_result_row6content);
            TextView r7 = FindViewById<TextView>(Resource.Id.gymsyx_result_row7content);
            TextView r8 = FindViewById<TextView>(Resource.Id.gymsyx_result_row8content);
            TextView r9 = FindViewById<TextView>(Resource.Id.gymsyx_result_row9content);
            TextView r10 = FindViewById<TextView>(Resource.Id.gymsyx_result_row10content);

            // Rows use 60 percent, then 75, 85, 95 and 100 percent twice each, and row 10 puts ">
            // " before the 100 percent value. For 181, the base is 153.85: row 1 gives 92.31,
            // shown as "92", and rows 8 to 10 show 154.
            r1.Text = GetStringDivided(heartrate, 60);
            r2.Text = GetStringDivided(heartrate, 75);
            r3.Text = GetStringDivided(heartrate, 75);
            r4.Text = GetStringDivided(heartrate, 85);
            r5.Text = GetStringDivided(heartrate, 85);
            r6.Text = GetStringDivided(heartrate, 95);
            r7.Text = GetStringDivided(heartrate, 95);
            r8.Text = GetStringDivided(heartrate, 100);
            r9.Text = GetStringDivided(heartrate, 100);
            r10.Text = "> " + GetStringDivided(heartrate, 100);

            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();
        }

        /// <summary>
        /// Takes 85 percent of the passed maximum, then the given percent of that. For example, 188
        /// and 60 give 159.8 * 0.6 = 95.88, shown as "96". Math.Round rounds halves to even.
        /// </summary>
        public string GetStringDivided(float heartrate, int percent)
        {
            float maxheartrate = (heartrate / 100) * 85;
            return Math.Round((maxheartrate / 100) * percent).ToString();
        }
    }
}
