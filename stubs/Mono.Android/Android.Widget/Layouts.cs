// Stand-in for Android.Widget layouts (Mono.Android): LinearLayout, RelativeLayout, FrameLayout,
// ScrollView, TabHost/TabWidget, ImageView/ImageButton and their LayoutParams.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public LinearLayout(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public Orientation Orientation { get; set; }
        public GravityFlags Gravity { get; set; }
        public void SetGravity(GravityFlags g) => Gravity = g;
        /// <summary>
        /// Default params are wrap-content in both directions whatever the orientation, while
        /// Android's LinearLayout gives match-parent width when vertical.
        /// </summary>
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(-2, -2);
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }

    public enum LayoutRules { Below = 3, AlignParentLeft = 9, AlignParentBottom = 12, CenterHorizontal = 14, CenterVertical = 15 }
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public RelativeLayout(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public const int True = -1;
        public GravityFlags Gravity { get; set; }
        public void SetGravity(GravityFlags g) => Gravity = g;
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(-2, -2);
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            internal readonly Dictionary<LayoutRules, int> Rules = new Dictionary<LayoutRules, int>();
            public void AddRule(LayoutRules verb) => Rules[verb] = True;
            public void AddRule(LayoutRules verb, int anchor) => Rules[verb] = anchor;
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public FrameLayout(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(-1, -1);
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            /// <summary>
            /// Gravity starts at 0 here, while Android's FrameLayout.LayoutParams starts at -1,
            /// unspecified gravity.
            /// </summary>
            public GravityFlags Gravity { get; set; }
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public ScrollView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public bool FillViewport { get; set; }
        /// <summary>
        /// Both smooth scrolls jump to the target at once through ScrollTo or ScrollBy, where
        /// Android animates them.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
        public void SmoothScrollBy(int x, int y) => ScrollBy(x, y);
        /// <summary>
        /// Up goes to y 0 and any other direction to y int.MaxValue / 2, and true is always
        /// returned, while Android scrolls by the content's height and moves focus.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) { ScrollTo(0, direction == FocusSearchDirection.Up ? 0 : int.MaxValue / 2); return true; }
        /// <summary>
        /// This goes all the way to the top or bottom, not one page as on Android.
        /// </summary>
        public bool PageScroll(FocusSearchDirection direction) => FullScroll(direction);
    }
    public enum FocusSearchDirection { Up = 33, Down = 130 }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public ImageView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public Drawable Drawable { get; private set; }
        public virtual void SetImageDrawable(Drawable d) => Drawable = d;
        public virtual void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(bm);
        public virtual void SetImageResource(int resId) => Drawable = resId == 0 ? null : AndroidHost.Res.Drawable(resId);
        public ColorFilter ColorFilter { get; private set; }
        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);
        public void SetColorFilter(Color color) => SetColorFilter(color, PorterDuff.Mode.SrcAtop);
        public void SetColorFilter(ColorFilter cf) => ColorFilter = cf;
        public void ClearColorFilter() => ColorFilter = null;
        ScaleType scale = ScaleType.FitCenter;
        public void SetScaleType(ScaleType t) => scale = t;
        public sealed class ScaleType : Java.Lang.Object
        {
            readonly string n; ScaleType(string name) { n = name; }
            public override string ToString() => n;
            public static ScaleType Center { get; } = new ScaleType("CENTER");
            public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
            public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");
        }
    }
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Clickable = true; }
        public ImageButton(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context) { }
        public TabWidget(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    /// <summary>Tabs: each spec's indicator view goes into the TabWidget (android:id/tabs); tapping it selects the tab,
    /// whose content view (SetContent(viewId)) becomes visible.</summary>
    public class TabHost : FrameLayout
    {
        public TabHost(Context context) : base(context) { }
        public TabHost(Context context, IAttributeSet attrs) : base(context, attrs) { }
        readonly List<TabSpec> specs = new List<TabSpec>();
        int current = -1;
        public TabWidget TabWidget { get; private set; }
        public void Setup()
        {
            TabWidget = FindViewById(Android.Resource.Id.Tabs) as TabWidget ?? throw new InvalidOperationException("Your TabHost must have a TabWidget whose id attribute is 'android.R.id.tabs'");
            _ = FindViewById(Android.Resource.Id.TabContent) as FrameLayout ?? throw new InvalidOperationException("Your TabHost must have a FrameLayout whose id attribute is 'android.R.id.tabcontent'");
        }
        public void Setup(Android.App.LocalActivityManager activityGroup) => Setup();
        public TabSpec NewTabSpec(string tag) => new TabSpec(this, tag);
        public void AddTab(TabSpec spec)
        {
            // A spec with no indicator gets a TextView showing its tag, and one with no content
            // keeps ContentId 0, where Android's AddTab throws IllegalArgumentException for
            // either.
            var ind = spec.Indicator ?? new TextView(Context) { Text = spec.Tag };
            int index = specs.Count; specs.Add(spec);
            ind.Click += (s, e) => CurrentTab = index;
            TabWidget?.AddView(ind);
            // The first tab becomes current without raising TabChanged, while Android's AddTab
            // calls SetCurrentTab(0), which notifies the listener.
            Show(current == -1 ? 0 : current, false);
        }
        void Show(int index, bool raise)
        {
            current = index;
            for (int i = 0; i < specs.Count; i++)
            {
                var ind = TabWidget?.GetChildAt(i); if (ind != null) ind.Selected = i == index;
                if (specs[i].ContentId != 0 && FindViewById(specs[i].ContentId) is View cv && (i == index || specs[i].ContentId != specs[index].ContentId)) cv.Visibility = i == index ? ViewStates.Visible : ViewStates.Gone;
            }
            if (raise) { TabChanged?.Invoke(this, new TabChangeEventArgs(specs[index].Tag)); }
        }
        public int CurrentTab { get => current; set { if (value >= 0 && value < specs.Count && value != current) Show(value, true); } }
        public event EventHandler<TabChangeEventArgs> TabChanged;
        public class TabChangeEventArgs : EventArgs { public TabChangeEventArgs(string tabId) { TabId = tabId; } public string TabId { get; } }
        public class TabSpec : Java.Lang.Object
        {
            internal TabSpec(TabHost h, string tag) { Tag = tag; }
            public string Tag { get; }
            internal View Indicator; internal int ContentId;
            public TabSpec SetIndicator(View v) { Indicator = v; return this; }
            public TabSpec SetContent(int viewId) { ContentId = viewId; return this; }
        }
    }
}
