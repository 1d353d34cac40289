/*
 * Calculates body mass index from a height in centimetres and a weight, both entered as whole
 * numbers. It shows the value with one decimal, plus a text for its band. The calculate handler
 * checks each field separately with its own toast, turns the height into metres and divides the
 * weight by its square. The band comes from a chain of independent range checks whose bounds don't
 * overlap, so at most one of them sets the text.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Velrivel.CMSApi;
using Velrivel.Core.PCL;

namespace CMSApp
{
    [Activity(Label = "GymTestsBmiActivity")]
    public class GymTestsBmiActivity : BaseVelrivelActivity
    {
        public override void OnEnter()
        {
            base.OnEnter();
            // Logs a BMI subsection-enter message each time the activity is entered.
            UsageStats.I.AddAppLogMessage(UsageStats.MESSAGE_SUBSECTIONENTER, SectionId, UsageStats.SUBSECTION_BMI);
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetView(Resource.Layout.gymsyx_bmiact, InitArguments.SidemarginsIfTablet);
            // Keeps the soft keyboard from opening by itself when the window gains focus.
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

            Button btnBereken = FindViewById<Button>(Resource.Id.gymsyx_berekenbtn);

            EditText editHeight = FindViewById<EditText>(Resource.Id.gymsyx_lengtedinput);
            EditText editWeight = FindViewById<EditText>(Resource.Id.gymsyx_gewichtinput);

            TextView textBMI = FindViewById<TextView>(Resource.Id.gymsyx_result_bmi);
            TextView textBmiText = FindViewById<TextView>(Resource.Id.gymsyx_result_bmi_text);

            editHeight.StyleEditText(EditTextStyles.EditTextParams.VelrivelStyle);
            editWeight.StyleEditText(EditTextStyles.EditTextParams.VelrivelStyle);

            ViewGroup bmiBar = FindViewById<ViewGroup>(Resource.Id.gymsyx_result_bmi_meter);
            // Tints the BMI meter background with AppColor1. SrcIn keeps the drawable's shape.
            bmiBar.Background.SetColorFilter(Helper.GetColorForString(Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcIn);
            btnBereken.SetStyle_GreyedButtonA();

            btnBereken.Click += delegate
            {
                // Height is checked before weight, so when both are empty only the height toast
                // appears.
                if (string.IsNullOrEmpty(editHeight.Text))
                {
                    Toast.MakeText(Base, GetString(Resource.String.tools_validation_heightincorrect), ToastLength.Short).Show();
                    return;
                }

                if (string.IsNullOrEmpty(editWeight.Text))
                {
                    Toast.MakeText(Base, GetString(Resource.String.tools_validation_weightincorrect), ToastLength.Short).Show();
                    return;
                }

                int Height = 0;
                int Weight = 0;

                // Convert.ToInt32 throws on non-numeric or out-of-range text, and each field gets
                // its own toast. Input such as "1.75" is rejected, so height must be whole
                // centimetres.
                try
                {
                    Height = Convert.ToInt32(editHeight.Text);
                }
                catch
                {
                    Toast.MakeText(Base, GetString(Resource.String.tools_validation_heightincorrect), ToastLength.Short).Show();
                    return;
                }

                try
                {
                    Weight = Convert.ToInt32(editWeight.Text);
                }
                catch
                {
                    Toast.MakeText(Base, GetString(Resource.String.tools_validation_weightincorrect), ToastLength.Short).Show();
                    return;
                }

                // The cast to float comes before the division, so 175 becomes 1.75 rather than the
                // integer 1.
                float HeightDivided = (float)Height / 100;
                // For 175 cm and 70 kg: 70 / 3.0625 = 22.857..., shown as "22.9" and placed in the
                // 18-to-25 band.
                float BMI = (float)Weight / (HeightDivided * HeightDivided);
                textBMI.Text = BMI.ToString("0.0");
                string BMIText = string.Empty;
                // Lower bounds are inclusive and upper bounds exclusive, so a BMI of exactly 25.0
                // falls in the 25-to-27 band.
                if (BMI < 18)
                    BMIText = GetString(Resource.String.tools_bmi_result_text_insufficient);
                if (BMI >= 18 && BMI < 25)
                    BMIText = GetString(Resource.String.tools_bmi_result_text_normal);
                if (BMI >= 25 && BMI < 27)
                    BMIText = GetString(Resource.String.tools_bmi_result_text_minorexcess);
                if (BMI >= 27 && BMI < 30)
                    BMIText = GetString(Resource.String.tools_bmi_result_text_excess);
                if (BMI >= 30 && BMI < 40)
                    BMIText = GetString(Resource.String.tools_bmi_result_text_extremeexcess);
                if (BMI >= 40)
                    BMIText = GetString(Resource.String.tools_bmi_result_text_severeexcess);
                textBmiText.Text = BMIText;
            };

            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();
        }
    }
}
