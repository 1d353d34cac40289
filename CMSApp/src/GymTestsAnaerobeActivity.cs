/*
 * Computes a maximum heart rate from age and sex, and from it a training range of 75 to 85
 * percent. Two buttons act as a man/woman toggle whose Selected flags pick the formula: 214 - 0.8
 * × age for a man, 209 - 0.7 × age for a woman. The calculate button writes the range into two
 * result blocks. The more-information button computes the same maximum and passes it to
 * GymTestsAnaerobeAdviceActivity as a float extra. Both handlers check the age text the same way.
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
    [Activity(Label = "GymTestsAnaerobeActivity")]
    public class GymTestsAnaerobeActivity : BaseVelrivelActivity
    {
        public override void OnEnter()
        {
            base.OnEnter();
            // Logs a subsection-enter message for this section each time the activity is entered.
            UsageStats.I.AddAppLogMessage(UsageStats.MESSAGE_SUBSECTIONENTER, SectionId, UsageStats.SUBSECTION_AEROBE);
        }

        public override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetView(Resource.Layout.gymsyx_anaeroact, InitArguments.SidemarginsIfTablet);

            // Keeps the soft keyboard hidden when the window gains focus, so it does not open by
            // itself.
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

            Button btnMan = FindViewById<Button>(Resource.Id.gymsyx_btnMan);
            Button btnVrouw = FindViewById<Button>(Resource.Id.gymsyx_btnVrouw);

            btnMan.SetStyle_DefaultButton();
            btnVrouw.SetStyle_GreyedButtonA();

            // Both result blocks are tinted with AppColor1 from the configuration. SrcIn keeps the
            // drawable's shape and replaces its colour.
            FindViewById(Resource.Id.gymsyx_result_anaeroberaakblok2).Background.SetColorFilter(Helper.GetColorForString(Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcIn);
            FindViewById(Resource.Id.gymsyx_result_anaeroberaakblok1).Background.SetColorFilter(Helper.GetColorForString(Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcIn);

            // Man starts selected. The two click handlers then keep exactly one button selected
            // and styled as default, with the other greyed.
            btnMan.Selected = true;
            btnMan.Click += delegate
            {
                // Tapping the button that is already selected does nothing.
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
            Button moreInformationButton = FindViewById<Button>(Resource.Id.gymsyx_moreinformation);

            TextView textResult1 = FindViewById<TextView>(Resource.Id.gymsyx_result_anaeroberaakblok1);
            TextView textResult2 = FindViewById<TextView>(Resource.Id.gymsyx_result_anaeroberaakblok2);

            inputAge.StyleEditText(EditTextStyles.EditTextParams.VelrivelStyle);
            btnBereken.SetStyle_GreyedButtonA();
            moreInformationButton.SetStyle_GreyedButtonA();

            moreInformationButton.Click += delegate
            {
                // Empty text shows the not-numeric toast and stops. So does text that
                // Convert.ToInt32 rejects, whether by format or by overflow.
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

                // Exactly one flag is true, so one formula applies. Age 40 as a woman gives 209 -
                // 28 = 181.
                if (btnMan.Selected)
                    heartrate = 214 - (0.8f * age);

                if (btnVrouw.Selected)
                    heartrate = 209 - (0.7f * age);

                Intent nextIntent = new Intent(Base, typeof(GymTestsAnaerobeAdviceActivity));
                // "HeartRate" is put as a float, and the advice screen reads it back with
                // GetFloatExtra.
                nextIntent.PutExtra("CustomTitle", "1");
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

                // For 181, 85 percent is 153.85, shown as "154", and 75 percent is 135.75, shown
                // as "136". The "0" format rounds to whole numbers.
                float maxheartrate = (heartrate / 100) * 85;
                float minheartrate = (heartrate / 100) * 75;

                textResult1.Text = minheartrate.ToString("0");
                textResult2.Text = maxheartrate.ToString("0");
            };

            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();
        }
    }
}
