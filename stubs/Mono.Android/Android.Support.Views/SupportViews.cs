// Stand-in for the support-library views (Xamarin.Android.Support v4/v7): ViewPager + PagerAdapter,
// DrawerLayout, Toolbar, SearchView, SwitchCompat. ViewPager shows the adapter's current page as its child.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.View
{
    using View = Android.Views.View;

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract bool IsViewFromObject(View view, Java.Lang.Object obj);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => InstantiateItem((View)container, position);
        public virtual Java.Lang.Object InstantiateItem(View container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj) => DestroyItem((View)container, position, obj);
        public virtual void DestroyItem(View container, int position, Java.Lang.Object obj) => throw new NotSupportedException("Required method destroyItem was not overridden");
        public virtual void StartUpdate(ViewGroup container) => StartUpdate((View)container);
        public virtual void StartUpdate(View container) { }
        public virtual void FinishUpdate(ViewGroup container) => FinishUpdate((View)container);
        public virtual void FinishUpdate(View container) { }
        public virtual Android.OS.IParcelable SaveState() => null;
        public virtual void RestoreState(Android.OS.IParcelable state, Java.Lang.ClassLoader loader) { }
        internal event Action Changed;
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public class ViewPager : ViewGroup
    {
        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        PagerAdapter adapter; int current; Java.Lang.Object shown = null; int shownPos = -1;
        public PagerAdapter Adapter
        {
            get => adapter;
            set { Drop(); if (adapter != null) adapter.Changed -= Refresh; adapter = value; current = 0; if (value != null) value.Changed += Refresh; Populate(); }
        }
        void Refresh() { Drop(); if (adapter != null && current >= adapter.Count) current = Math.Max(0, adapter.Count - 1); Populate(); }
        void Drop()
        {
            if (adapter == null || shown == null) return;
            adapter.StartUpdate(this); adapter.DestroyItem(this, shownPos, shown); adapter.FinishUpdate(this);
            shown = null; shownPos = -1;
        }
        void Populate()
        {
            if (adapter == null || adapter.Count == 0) return;
            adapter.StartUpdate(this); shown = adapter.InstantiateItem(this, current); shownPos = current; adapter.FinishUpdate(this);
        }
        public int CurrentItem { get => current; set => SetCurrentItem(value, true); }
        public void SetCurrentItem(int item) => SetCurrentItem(item, true);
        public virtual void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count == 0) return;
            item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            if (item == current && shown != null) return;
            Drop(); current = item; Populate();
        }
        public void SetPageTransformer(bool reverseDrawingOrder, IPageTransformer transformer) { }
        protected virtual bool CanScroll(View v, bool checkV, int dx, int x, int y) => false;
        public override bool OnTouchEvent(MotionEvent e) => false;
        public override bool OnInterceptTouchEvent(MotionEvent e) => false;
        public interface IPageTransformer : IJavaObject { void TransformPage(View page, float position); }
    }
}

namespace Android.Support.V4.Widget
{
    using View = Android.Views.View;

    /// <summary>Children after the first are drawers (opened/closed by index order: start drawer first).</summary>
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        readonly HashSet<View> open = new HashSet<View>();
        readonly List<IDrawerListener> listeners = new List<IDrawerListener>();
        public void SetDrawerListener(IDrawerListener l) { listeners.Clear(); if (l != null) listeners.Add(l); }
        public void SetDrawerShadow(int shadowDrawableResId, int gravity) { }
        View Drawer(int gravity)
        {
            var d = Kids.Skip(1).ToList();
            if (d.Count == 0) return null;
            bool end = (gravity & 5) == 5 && gravity != 0x800003 || gravity == 0x800005;
            return end && d.Count > 1 ? d[1] : end && d.Count == 1 && d[0].LayoutParameters is LayoutParams p && (p.Gravity & 5) == 5 ? d[0] : d[0];
        }
        public void OpenDrawer(int gravity) => OpenDrawer(Drawer(gravity));
        public void OpenDrawer(View drawer)
        {
            if (drawer == null || !open.Add(drawer)) return;
            foreach (var l in listeners.ToArray()) { l.OnDrawerSlide(drawer, 1); l.OnDrawerOpened(drawer); }
        }
        public void CloseDrawer(int gravity) => CloseDrawer(Drawer(gravity));
        public void CloseDrawer(View drawer)
        {
            if (drawer == null || !open.Remove(drawer)) return;
            foreach (var l in listeners.ToArray()) { l.OnDrawerSlide(drawer, 0); l.OnDrawerClosed(drawer); }
        }
        public void CloseDrawers() { foreach (var d in open.ToList()) CloseDrawer(d); }
        public bool IsDrawerOpen(int gravity) => Drawer(gravity) is View d && open.Contains(d);
        public bool IsDrawerOpen(View drawer) => open.Contains(drawer);
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(-1, -1);
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, int gravity) : base(width, height) { Gravity = gravity; }
            public int Gravity { get; set; }
        }
        public interface IDrawerListener : IJavaObject { void OnDrawerClosed(View drawerView); void OnDrawerOpened(View drawerView); void OnDrawerSlide(View drawerView, float slideOffset); void OnDrawerStateChanged(int newState); }
    }
}

namespace Android.Support.V7.Widget
{
    using View = Android.Views.View;

    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public void SetTitle(int resId) => Title = Resources.GetString(resId);
        ImageView logo;
        /// <summary>The logo shows as an ImageView child of the bar, made when a logo is first set.</summary>
        public Android.Graphics.Drawables.Drawable Logo
        {
            get => logo?.Drawable;
            set { if (logo == null) AddView(logo = new ImageView(Context)); logo.SetImageDrawable(value); }
        }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(-2, -2);
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, int gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public int Gravity { get; set; }
        }
    }

    /// <summary>A search box: its EditText (id search_src_text) raises QueryTextChange; pressing its action key QueryTextSubmit.</summary>
    public class SearchView : LinearLayout
    {
        readonly EditText box;
        public SearchView(Context context) : this(context, null) { }
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            box = new EditText(context) { Id = AndroidHost.Res.Id("id", "search_src_text") };
            box.TextChanged += (s, e) => { var a = new QueryTextChangeEventArgs(false, box.Text); QueryTextChange?.Invoke(this, a); };
            box.EditorAction += (s, e) => { var a = new QueryTextSubmitEventArgs(false, box.Text); QueryTextSubmit?.Invoke(this, a); e.Handled = true; };
            AddView(box);
        }
        public string Query => box.Text;
        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;
        public class QueryTextChangeEventArgs : EventArgs { public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; } public bool Handled { get; set; } public string NewText { get; } }
        public class QueryTextSubmitEventArgs : EventArgs { public QueryTextSubmitEventArgs(bool handled, string query) { Handled = handled; Query = query; } public bool Handled { get; set; } public string Query { get; } }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
        // A switch comes with its default thumb and track drawables.
        public Android.Graphics.Drawables.Drawable ThumbDrawable { get; set; } = new Android.Graphics.Drawables.ColorDrawable();
        public Android.Graphics.Drawables.Drawable TrackDrawable { get; set; } = new Android.Graphics.Drawables.ColorDrawable();
    }
}
