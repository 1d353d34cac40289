// Stand-in for Android.Support.V7.App (AppCompat library): AppCompatActivity/ActionBarActivity with a
// support action bar over the app's Toolbar, and ActionBarDrawerToggle.
using System;
using Android.App;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Views;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
        public AppCompatActivity() { }
        protected AppCompatActivity(IntPtr h, JniHandleOwnership t) : base(h, t) { }
        public ActionBar SupportActionBar { get; private set; }
        public void SetSupportActionBar(Toolbar toolbar) => SupportActionBar = toolbar == null ? null : new ActionBar(toolbar, this);
    }
    public class ActionBarActivity : AppCompatActivity
    {
        public ActionBarActivity() { }
        protected ActionBarActivity(IntPtr h, JniHandleOwnership t) : base(h, t) { }
    }

    /// <summary>The support action bar: its state goes to the Toolbar it wraps.</summary>
    public class ActionBar : Java.Lang.Object
    {
        readonly Toolbar bar; readonly Activity act;
        internal ActionBar(Toolbar bar, Activity act) { this.bar = bar; this.act = act; }
        public int Height => bar.Height;
        public void SetLogo(int resId) => bar.Logo = act.Resources.GetDrawable(resId);
        public void SetLogo(Drawable d) => bar.Logo = d;
        public void SetBackgroundDrawable(Drawable d) => bar.Background = d;
        public bool DisplayShowTitleEnabled { get; private set; } = true;
        public bool DisplayShowHomeEnabled { get; private set; }
        public bool DisplayHomeAsUpEnabled { get; private set; }
        /// <summary>
        /// The display flags are only stored; the Toolbar's title and home icon do not change as
        /// they do in AppCompat.
        /// </summary>
        public void SetDisplayShowTitleEnabled(bool b) => DisplayShowTitleEnabled = b;
        public void SetDisplayShowHomeEnabled(bool b) => DisplayShowHomeEnabled = b;
        public void SetDisplayHomeAsUpEnabled(bool b) => DisplayHomeAsUpEnabled = b;
    }

    /// <summary>Ties a DrawerLayout to the action bar's home button (the drawer's listener).</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        /// <summary>
        /// All arguments are ignored and SyncState does nothing, so no drawer indicator is drawn on
        /// the toolbar, unlike AppCompat's toggle.
        /// </summary>
        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes) { }
        public void SyncState() { }
        public virtual void OnDrawerClosed(View drawerView) { }
        public virtual void OnDrawerOpened(View drawerView) { }
        public virtual void OnDrawerSlide(View drawerView, float slideOffset) { }
        public virtual void OnDrawerStateChanged(int newState) { }
    }
}
