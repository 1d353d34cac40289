/*
 * Tints a SwitchCompat's thumb and track to match its checked state at call time, using the app
 * colour when on and greys when off.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Graphics;

namespace CMSApp
{
    public class SwitchStyles : Activity
    {
        public SwitchStyles()
        {
        }

        public static void StyleSwitch(global::Android.Support.V7.Widget.SwitchCompat SwitchView)
        {
            if (SwitchView.Checked)
            {
                // The filters are fixed when this call runs, so it must be called again after the
                // switch toggles.
                SwitchView.ThumbDrawable.SetColorFilter(Utils.GetAppColor1(), PorterDuff.Mode.SrcIn);
                SwitchView.TrackDrawable.SetColorFilter(Utils.Darken(Utils.ChangeSaturation(Utils.GetAppColor1(), 0.3f), 0.8f), PorterDuff.Mode.SrcIn);
            }
            else
            {
                SwitchView.ThumbDrawable.SetColorFilter(Color.LightGray, PorterDuff.Mode.SrcIn);
                SwitchView.TrackDrawable.SetColorFilter(Color.Gray, PorterDuff.Mode.SrcIn);
            }
        }
    }
}
