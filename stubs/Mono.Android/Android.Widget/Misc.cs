// Stand-in for Android.Widget ProgressBar, DatePicker, Scroller and Toast (Mono.Android). Toasts are
// recorded in AndroidHost.Screen.Toasts.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;

namespace Android.Widget
{
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        // A progress bar comes with its default spinner drawable.
        public Drawable IndeterminateDrawable { get; set; } = new ColorDrawable();
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { var d = DateTime.Today; Year = d.Year; Month = d.Month - 1; DayOfMonth = d.Day; }
        public DatePicker(Context context, IAttributeSet attrs) : this(context) { }
        public int Year { get; private set; }
        /// <summary>Zero-based month, as on Android.</summary>
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }
        public void UpdateDate(int year, int month, int dayOfMonth) { Year = year; Month = month; DayOfMonth = dayOfMonth; }
    }

    public class Scroller : Java.Lang.Object
    {
        public Scroller(Context context) { }
        public Scroller(Context context, IInterpolator interpolator) { }
        /// <summary>Scrolls end at once.</summary>
        public virtual void StartScroll(int startX, int startY, int dx, int dy) => StartScroll(startX, startY, dx, dy, 250);
        /// <summary>
        /// Nothing is kept, while Android's Scroller keeps the start, distance and duration for
        /// ComputeScrollOffset to step through.
        /// </summary>
        public virtual void StartScroll(int startX, int startY, int dx, int dy, int duration) { }
    }

    public enum ToastLength { Short = 0, Long = 1 }
    public class Toast : Java.Lang.Object
    {
        public Toast(Context context) { }
        string text;
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { text = text, Duration = duration };
        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, AndroidHost.Res.Resources.GetString(resId), duration);
        public ToastLength Duration { get; set; }
        public View View { get; set; }
        public void SetText(string s) => text = s;
        public void SetText(int resId) => text = AndroidHost.Res.Resources.GetString(resId);
        /// <summary>
        /// Gravity and offsets are ignored here.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }
        public void Show() { lock (AndroidHost.Screen.Toasts) AndroidHost.Screen.Toasts.Add(text ?? (View == null ? "" : AndroidHost.Screen.TextOf(View))); }
        public void Cancel() { }
    }
}
