/*
 * Extension methods that let screens style views, edit texts, switches, dialogs and bitmaps, and
 * inflate layouts, by calling the object itself. The class keeps no state of its own, so any
 * ordering or side effect of a call belongs to the helper it forwards to.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace CMSApp
{
    /// <summary>
    /// The styling and inflating helpers in the call form the screens use
    /// (btn.SetStyle_DefaultButton(), activity.InflateAndApplyAppconfigColors(id, ...), ...);
    /// each hands over to the helper that does the work.
    /// </summary>
    static class StyleExtensions
    {
        /// <summary>
        /// The four button styles extend View rather than Button, so any view can take them, for
        /// example a layout used as a button.
        /// </summary>
        public static void SetStyle_DefaultButton(this View btn) => ButtonStyles.SetStyle_DefaultButton(btn);
        public static void SetStyle_GreyedButtonA(this View btn) => ButtonStyles.SetStyle_GreyedButtonA(btn);
        public static void SetStyle_GreyedButtonB(this View btn) => ButtonStyles.SetStyle_GreyedButtonB(btn);
        public static void SetStyle_TitlebarButton(this View btn) => ButtonStyles.SetStyle_TitlebarButton(btn);

        public static void StyleEditText(this EditText editText, EditTextStyles.EditTextParams Params)
            => EditTextStyles.StyleEditText(editText, Params);
        /// <summary>
        /// Only a support-library SwitchCompat gets this extension; a platform Switch does not
        /// match it.
        /// </summary>
        public static void StyleSwitch(this Android.Support.V7.Widget.SwitchCompat switchView) => SwitchStyles.StyleSwitch(switchView);
        public static void StyleAndShowDialog(this AlertDialog dialog) => DialogHelper.StyleAndShowDialog(dialog);

        /// <summary>
        /// Root and AttachToRoot are forwarded unchanged, and the View returned is whatever the
        /// helper gives back for that pair.
        /// </summary>
        public static View InflateAndApplyAppconfigColors(this Activity activity, int layoutId, ViewGroup Root, bool AttachToRoot)
            => VelrivelInflaterHelper.InflateAndApplyAppconfigColors(activity, layoutId, Root, AttachToRoot);
        public static View InflateAndApplyAppconfig(this Activity activity, int layoutId)
            => VelrivelInflaterHelper.InflateAndApplyAppconfig(activity, layoutId);

        public static void SetViewHighlightOnTouch(this View view, Color StandardColor) => FeedbackHelper.SetViewHighlightOnTouch(view, StandardColor);

        public static Bitmap GetRoundedCornerBitmap(this Bitmap bitmap, float roundPx) => ImageHelper.GetRoundedCornerBitmap(bitmap, roundPx);
    }
}
