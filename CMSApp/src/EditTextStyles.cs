/*
 * Applies one of three text-colour schemes to an EditText, chosen from a flag set and the platform
 * version. StyleEditText keeps no state and changes only the view it is given.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Graphics;

namespace CMSApp
{
    class EditTextStyles
    {
        public EditTextStyles()
        {
        }

        public enum EditTextParams
        {
            None = 0,
            /// <summary>
            /// Values are distinct bits so callers can OR them together, for example 3 sets both
            /// flags.
            /// </summary>
            VelrivelBackgroundIfOld = 1 << 0,
            VelrivelStyle =           1 << 1
        }

        /// <summary>
        /// Params is a flag set; VelrivelStyle wins over all else, VelrivelBackgroundIfOld applies
        /// only below Honeycomb.
        /// </summary>
        public static void StyleEditText(EditText editText, EditTextParams Params = EditTextParams.None)
        {
            if (Params.HasFlag(EditTextParams.VelrivelStyle))
            {
                editText.SetBackgroundResource(Resource.Drawable.textbox);
                editText.SetTextColor(Android.Graphics.Color.Argb(255, 80, 80, 80));
                // Same grey as the text, but at alpha 80 of 255, so the hint reads fainter.
                editText.SetHintTextColor(Android.Graphics.Color.Argb(80, 80, 80, 80));
            }
            else if (Build.VERSION.SdkInt < BuildVersionCodes.Honeycomb)
            {
                // Without this flag, old devices keep their default background but still get the
                // grey colours.
                if (Params.HasFlag(EditTextParams.VelrivelBackgroundIfOld))
                    editText.SetBackgroundResource(Resource.Drawable.textbox);
                editText.SetTextColor(Android.Graphics.Color.Argb(255, 80, 80, 80));
                editText.SetHintTextColor(Android.Graphics.Color.Argb(80, 80, 80, 80));
            }
            else
            {
                // Honeycomb and later without VelrivelStyle: app colour 6 for the text and its 0.6
                // alpha variant for the hint.
                editText.SetHintTextColor(Utils.GetAppColor6Alpha(0.6f));
                editText.SetTextColor(Utils.GetAppColor6());
            }
        }

    }
}
