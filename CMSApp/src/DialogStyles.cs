/*
 * Recolours the buttons of an AlertDialog that is already on screen, using the app's first colour
 * for the positive button and a darker shade of it for the others. StyleDialog checks IsShowing
 * first; a dialog that is not showing triggers SystemHelper.Assert and is left unchanged.
 */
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

        public static void StyleDialog(Android.App.AlertDialog dialog)
        {
            // Dialog MUST be showing in order to style it.. whats the point otherwise?
            if (!dialog.IsShowing)
            {
                // A dialog that is not showing is left untouched after the assert, so callers must
                // style after showing the dialog.
                SystemHelper.Assert(false, "Dialog must be showing in order to style it");
                return;
            }

            dialog.Show();

            // Below Lollipop every button keeps its default colour.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                var positiveButton = dialog.GetButton((int)(DialogButtonType.Positive));

                // A missing negative or neutral button falls back to restyling the positive one
                // with the darker colour.
                if (positiveButton == null)
                    positiveButton = dialog.GetButton((int)DialogButtonType.Positive);

                if (positiveButton != null)
                {
                    // The positive button is styled first, so a fallback below can overwrite it
                    // with the darker shade when negative or neutral is absent.
                    positiveButton.SetTextColor(Utils.GetAppColor1());
                }

                var negativeButton = dialog.GetButton((int)(DialogButtonType.Negative));

                if (negativeButton == null)
                    negativeButton = dialog.GetButton((int)DialogButtonType.Positive);

                if (negativeButton != null)
                {
                    // Secondary buttons get the app colour passed through Utils.Darken with 0.9,
                    // which sets them apart from the positive button.
                    negativeButton.SetTextColor(Utils.Darken(Utils.GetAppColor1(), 0.9f));
                }

                var neutralButton = dialog.GetButton((int)(DialogButtonType.Neutral));

                if (neutralButton == null)
                    neutralButton = dialog.GetButton((int)DialogButtonType.Positive);

                if (neutralButton != null)
                {
                    neutralButton.SetTextColor(Utils.Darken(Utils.GetAppColor1(), 0.9f));
                }
            }
        }

    }
}
