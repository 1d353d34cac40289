// Stand-in for Android.Views.View (Mono.Android): a view that keeps its state (id, visibility,
// enabled, tag, background, layout params, size) and raises its listeners and C# events.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    public interface IViewParent : IJavaObject { IViewParent Parent { get; } void RequestLayout(); }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyle) : this(context) { }
        public View(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public Context Context { get; }
        public Android.Content.Res.Resources Resources => Context?.Resources ?? AndroidHost.Res.Resources;
        public virtual int Id { get; set; } = -1;
        ViewStates vis;
        public virtual ViewStates Visibility { get => vis; set { if (vis == value) return; vis = value; OnVisibilityChanged(this, value); } }
        public virtual bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public virtual bool Selected { get; set; }
        public bool Pressed { get; set; }
        public bool VerticalScrollBarEnabled { get; set; }
        public bool HorizontalScrollBarEnabled { get; set; }
        public ScrollbarStyles ScrollBarStyle { get; set; }
        internal bool IsFocused;
        /// <summary>
        /// This is true only for the view itself, whereas Android's HasFocus is also true when a
        /// descendant holds focus.
        /// </summary>
        public bool HasFocus => IsFocused;
        public Java.Lang.Object Tag { get; set; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public IViewParent Parent { get; internal set; }
        public View RootView { get { var v = this; while (v.Parent is View p) v = p; return v; } }
        public bool IsShown { get { for (View v = this; v != null; v = v.Parent as View) if (v.Visibility != ViewStates.Visible) return false; return true; } }

        public Drawable Background { get; set; }
        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
        public void SetBackgroundDrawable(Drawable d) => Background = d;
        public void SetBackgroundResource(int resId) => Background = resId == 0 ? null : Resources.GetDrawable(resId);
        public Color DrawingCacheBackgroundColor { get; set; }
        public float Alpha { get; set; } = 1;
        public void SetAlpha(float a) => Alpha = a;

        /// <summary>
        /// Padding is not stored.
        /// </summary>
        public virtual void SetPadding(int left, int top, int right, int bottom) { }

        /// <summary>Sizes after layout: an exact layout size, else the parent's size (the screen at the root).</summary>
        public int Width => Size(true);
        public int Height => Size(false);
        int Size(bool w)
        {
            int s = LayoutParameters == null ? -1 : w ? LayoutParameters.Width : LayoutParameters.Height;
            if (s >= 0) return s;
            if (Parent is View p) return p.Size(w);
            var m = Resources.DisplayMetrics; return w ? m.WidthPixels : m.HeightPixels;
        }
        int? mw, mh;
        /// <summary>The size from the last Measure, else the laid-out size.</summary>
        public int MeasuredWidth => mw ?? Width;
        public int MeasuredHeight => mh ?? Height;
        int scrollX, scrollY;
        public virtual void ScrollTo(int x, int y) { scrollX = x; scrollY = y; }
        public virtual void ScrollBy(int x, int y) => ScrollTo(scrollX + x, scrollY + y);
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) => SetMeasuredDimension(DefaultSize(Width, widthMeasureSpec), DefaultSize(Height, heightMeasureSpec));
        static int DefaultSize(int size, int spec) => MeasureSpec.GetMode(spec) == MeasureSpecMode.Exactly || MeasureSpec.GetMode(spec) == MeasureSpecMode.AtMost ? MeasureSpec.GetSize(spec) : size;
        protected void SetMeasuredDimension(int w, int h) { mw = w; mh = h; }
        protected virtual void OnDraw(Canvas canvas) { }
        public virtual void Draw(Canvas canvas) { Background?.Draw(canvas); OnDraw(canvas); }
        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility) { }
        protected virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnWindowFocusChanged(bool hasWindowFocus) { }
        protected int ComputeHorizontalScrollOffset() => scrollX;
        protected int ComputeHorizontalScrollExtent() => Width;
        protected int ComputeHorizontalScrollRange() => Width;
        public void Invalidate() { }
        public void SetScrollContainer(bool isScrollContainer) { }
        public virtual void RequestLayout() { }

        // events and listeners
        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;
        IOnClickListener onClick; IOnTouchListener onTouch;
        public void SetOnClickListener(IOnClickListener l) { onClick = l; Clickable = true; }
        public void SetOnTouchListener(IOnTouchListener l) => onTouch = l;
        internal bool HasClick => Click != null || onClick != null || this is Android.Widget.CompoundButton;
        public virtual bool PerformClick()
        {
            // Android's PerformClick runs the listeners even on a disabled view, but here a
            // disabled view returns false and raises nothing.
            if (!Enabled) return false;
            OnHostClick();
            bool any = Click != null || onClick != null;
            Click?.Invoke(this, EventArgs.Empty); onClick?.OnClick(this);
            return any;
        }
        internal virtual void OnHostClick() { }
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Touch != null) { var a = new TouchEventArgs(true, e); Touch(this, a); if (a.Handled) return true; }
            else if (onTouch != null && onTouch.OnTouch(this, e)) return true;
            return OnTouchEvent(e);
        }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        /// <summary>
        /// Every view takes focus here and returns true, whereas Android refuses views that are not
        /// focusable; all other views under the same root lose focus first.
        /// </summary>
        public bool RequestFocus()
        {
            foreach (var v in AndroidHost.Screen.All(RootView)) v.IsFocused = false;
            IsFocused = true;
            return true;
        }
        public void ClearFocus() => IsFocused = false;

        public View FindViewById(int id) => id == -1 ? null : FindById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        internal virtual View FindById(int id) => Id == id ? this : null;

        /// <summary>
        /// Each view has its own observer here, whereas on Android attached views share their
        /// window's observer.
        /// </summary>
        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();
        /// <summary>
        /// This is always null, whereas Android gives a token once the view is attached to a
        /// window.
        /// </summary>
        public Android.OS.IBinder WindowToken => null;
        public bool Post(Action action) { AndroidHost.Ui.Post(action, 0); return true; }
        public bool PostDelayed(Action action, long delayMillis) { AndroidHost.Ui.Post(action, delayMillis); return true; }
        public Android.Views.Animations.Animation Animation { get; private set; }
        public void StartAnimation(Android.Views.Animations.Animation animation) { Animation = animation; animation?.Run(this); }
        public void ClearAnimation() => Animation = null;

        public interface IOnClickListener : IJavaObject { void OnClick(View v); }
        public interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }
        public class TouchEventArgs : EventArgs { public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; } }
        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int)mode;
            public static int GetSize(int spec) => spec & 0x3fffffff;
            public static MeasureSpecMode GetMode(int spec) => (MeasureSpecMode)(spec & unchecked((int)0xc0000000));
        }
    }

    public enum MeasureSpecMode { Unspecified = 0, Exactly = 0x40000000, AtMost = unchecked((int)0x80000000) }
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum ScrollbarStyles { InsideOverlay = 0, InsideInset = 0x1000000, OutsideOverlay = 0x2000000, OutsideInset = 0x3000000 }

}
