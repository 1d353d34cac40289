using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Support.V7;
using Android.OS;

namespace CMSApp
{
    class DialogStyles
    {
        public DialogStyles()
        {
        }

        /// <summary>
        /// Colours the dialog's buttons with AppColor1 on Lollipop and later; older versions are
        /// left unchanged.
        /// </summary>
        public static void StyleDialog(Android.App.AlertDialog dialog)
        {
            // Dialog MUST be showing in order to style it.. whats the point otherwise?
            if (!dialog.IsShowing)
            {
                SystemHelper.Assert(false, "Dialog must be showing in order to style it");
                return;
            }

            dialog.Show();

            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                var b = dialog.GetButton((int)(DialogButtonType.Positive));

                // -1 is the positive button id, so a missing negative or neutral button falls back
                // to restyling the positive one with the darker colour.
                if (b == null)
                    b = dialog.GetButton(-1);

                if (b != null)
                {
                    b.SetTextColor(Utils.GetAppColor1());
                }

                var b2 = dialog.GetButton((int)(DialogButtonType.Negative));

                if (b2 == null)
                    b2 = dialog.GetButton(-1);

                if (b2 != null)
                {
                    // Negative and neutral buttons use AppColor1 darkened by factor 0.9 to rank
                    // below the positive button.
                    b2.SetTextColor(Utils.Darken(Utils.GetAppColor1(), 0.9f));
                }

                var b3 = dialog.GetButton((int)(DialogButtonType.Neutral));

                if (b3 == null)
                    b3 = dialog.GetButton(-1);

                if (b3 != null)
                {
                    b3.SetTextColor(Utils.Darken(Utils.GetAppColor1(), 0.9f));
                }
            }
        }

    }
}
