/*
 * Estimates maximum heart rate from age and sex and shows it rounded to a whole number. Two
 * buttons form a man/woman toggle whose Selected flags choose the formula, 214 - 0.8 × age or 209
 * - 0.7 × age. The calculate button only fills the result label. The more-information button fills
 * the label too, then opens GymTestsHeartAdviceActivity with the value as a float "HeartRate"
 * extra. Both handlers check the age the same way.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Velrivel.CMSApi;
using Velrivel.Core.PCL;

namespace CMSApp
{
    [Activity(Label = "GymTestsHeartActivity")]
    public class GymTestsHeartActivity : BaseVelrivelActivity
    {
        public override void OnEnter()
        {
            base.OnEnter();
            // Logs a heart subsection-enter message each time the activity is entered.
            UsageStats.I.AddAppLogMessage(UsageStats.MESSAGE_SUBSECTIONENTER, SectionId, UsageStats.SUBSECTION_HEART);
        }

        public override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetView(Resource.Layout.gymsyx_heartact, InitArguments.SidemarginsIfTablet);
            // Keeps the soft keyboard from opening by itself when the window gains focus.
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

            Button btnMan = FindViewById<Button>(Resource.Id.gymsyx_btnMan);
            Button btnVrouw = FindViewById<Button>(Resource.Id.gymsyx_btnVrouw);

            ViewGroup bmiBar = FindViewById<ViewGroup>(Resource.Id.gymsyx_result_bmi_meter);
            // Tints the meter background with AppColor1 from the configuration. SrcIn keeps the
            // drawable's shape.
            bmiBar.Background.SetColorFilter(Helper.GetColorForString(Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcIn);
            btnMan.SetStyle_DefaultButton();
            btnVrouw.SetStyle_GreyedButtonA();

            // Man starts selected, and the two click handlers keep exactly one button selected at
            // a time.
            btnMan.Selected = true;
            btnMan.Click += delegate
            {
                // Tapping the selected button again is ignored, so its style is not applied again.
                if (btnMan.Selected)
                    return;

                btnMan.Selected = true;
                btnMan.SetStyle_DefaultButton();

                btnVrouw.Selected = false;
                btnVrouw.SetStyle_GreyedButtonA();
            };

            btnVrouw.Selected = false;
            btnVrouw.Click += delegate
            {
                if (btnVrouw.Selected)
                    return;

                btnMan.Selected = false;
                btnMan.SetStyle_GreyedButtonA();

                btnVrouw.Selected = true;
                btnVrouw.SetStyle_DefaultButton();
            };

            Button btnBereken = FindViewById<Button>(Resource.Id.gymsyx_berekenbtn);
            EditText inputAge = FindViewById<EditText>(Resource.Id.gymsyx_leeftijdinput);
            Button buttonMoreInformation = FindViewById<Button>(Resource.Id.gymsyx_moreinformation);
            TextView textHeart2 = FindViewById<TextView>(Resource.Id.gymsyx_result_calc_heartmax);

            inputAge.StyleEditText(EditTextStyles.EditTextParams.VelrivelStyle);
            btnBereken.SetStyle_GreyedButtonA();
            buttonMoreInformation.SetStyle_GreyedButtonA();

            buttonMoreInformation.Click += delegate
            {
                // Empty text, or text that Convert.ToInt32 rejects, shows the not-numeric toast
                // and ends the handler.
                if (string.IsNullOrEmpty(inputAge.Text))
                {
                    Toast.MakeText(Base, GetString(Resource.String.tools_validation_notnumeric), ToastLength.Short).Show();
                    return;
                }

                int age = 0;

                try
                {
                    age = Convert.ToInt32(inputAge.Text);
                }
                catch
                {
                    Toast.MakeText(Base, GetString(Resource.String.tools_validation_notnumeric), ToastLength.Short).Show();
                    return;
                }

                float heartrate = 0;

                // At age 50 both formulas give 174: 214 - 40 and 209 - 35. At age 20 a man gets
                // 198 and a woman 195.
                if (btnMan.Selected)
                    heartrate = 214 - (0.8f * age);

                if (btnVrouw.Selected)
                    heartrate = 209 - (0.7f * age);

                // The label is set before the next screen starts, so the value is already shown
                // when the user comes back.
                textHeart2.Text = heartrate.ToString("0");

                Intent nextIntent = new Intent(Base, typeof(GymTestsHeartAdviceActivity));
                nextIntent.PutExtra("CustomTitle", "1");
                // The value goes as an unrounded float extra, and only the label shows it rounded.
                nextIntent.PutExtra("HeartRate", heartrate);
                StartActivity(nextIntent);
            };

            btnBereken.Click += delegate
            {
                if (string.IsNullOrEmpty(inputAge.Text))
                {
                    Toast.MakeText(Base, GetString(Resource.String.tools_validation_notnumeric), ToastLength.Short).Show();
                    return;
                }

                int age = 0;

                try
                {
                    age = Convert.ToInt32(inputAge.Text);
                }
                catch
                {
                    Toast.MakeText(Base, GetString(Resource.String.tools_validation_notnumeric), ToastLength.Short).Show();
                    return;
                }

                float heartrate = 0;

                if (btnMan.Selected)
                    heartrate = 214 - (0.8f * age);

                if (btnVrouw.Selected)
                    heartrate = 209 - (0.7f * age);

                // The "0" format rounds to whole beats, so 174.0 shows as "174".
                textHeart2.Text = heartrate.ToString("0");
            };

            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();
        }
    }
}
