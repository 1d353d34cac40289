// Stand-in for Android.App.Activity (Mono.Android): a screen with a Window, its lifecycle driven by
// the host's activity stack (AndroidHost.Device), results, options menu and permission callbacks.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    public class Activity : ContextWrapper
    {
        internal enum St { New, Created, Started, Resumed, Paused, Stopped, Destroyed }
        internal St State;
        internal int RequestCode = -1;
        internal Activity Caller;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal bool Finishing;
        Window window; FragmentManager fm; string title;

        public Activity() { }
        protected Activity(IntPtr h, JniHandleOwnership t) : base(h, t) { }

        public virtual Intent Intent { get; set; }
        public virtual Window Window => window ??= new Window(this);
        public virtual View CurrentFocus => Window.CurrentFocus;
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        public IWindowManager WindowManager => Window.WindowManager;
        public Application Application => AndroidHost.Device.Application;
        public Activity Parent { get; internal set; }
        public bool IsChild => Parent != null;
        public bool IsFinishing => Finishing;
        public bool IsDestroyed => State == St.Destroyed;
        public ComponentName ComponentName => new ComponentName(this, GetType());
        public virtual string Title { get => title ?? AndroidHost.Device.Label(GetType()); set { title = value; Window.SetTitle(value); } }
        public Java.Lang.ICharSequence TitleFormatted { get => Title == null ? null : new Java.Lang.String(Title); set => Title = value?.ToString(); }
        public void SetTitle(int resId) => Title = GetString(resId);
        public virtual ScreenOrientation RequestedOrientation { get; set; }
        public virtual FragmentManager FragmentManager => fm ??= new FragmentManager(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
        public virtual bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e) { if (keyCode == Keycode.Back) { OnBackPressed(); return true; } return false; }
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
        /// <summary>
        /// Does nothing in this stub; the real Activity rebuilds the options menu, calling
        /// OnCreateOptionsMenu and OnPrepareOptionsMenu again.
        /// </summary>
        public virtual void InvalidateOptionsMenu() { }

        public virtual void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);
        public virtual void SetContentView(View view) => Window.SetContentView(view);
        public virtual void SetContentView(View view, ViewGroup.LayoutParams p) => Window.SetContentView(view, p);
        public virtual void AddContentView(View view, ViewGroup.LayoutParams p) => Window.AddContentView(view, p);
        public virtual View FindViewById(int id) => Window.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public bool RequestWindowFeature(WindowFeatures f) => Window.RequestFeature(f);
        /// <summary>
        /// Ignored here, so no transition animation runs; the real Activity applies the given enter
        /// and exit animations.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        /// <summary>
        /// With no main looper, the action runs at once on the calling thread, whatever thread that
        /// is.
        /// </summary>
        public void RunOnUiThread(Action action) { var l = Looper.MainLooper; if (l == null || l.IsCurrent) action(); else l.Post(action, 0); }
        public void RunOnUiThread(Java.Lang.IRunnable r) => RunOnUiThread(r.Run);

        public override void StartActivity(Intent intent) => AndroidHost.Device.Launch(intent, this, -1);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => AndroidHost.Device.Launch(intent, this, requestCode);
        public void StartActivityForResult(Type type, int requestCode) => StartActivityForResult(new Intent(this, type), requestCode);
        public void SetResult([GeneratedEnum] Result resultCode) { ResultCode = resultCode; ResultData = null; }
        public void SetResult([GeneratedEnum] Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
        public virtual void Finish()
        {
            if (Parent != null) { Parent.FinishFromChild(this); return; }
            if (Finishing) return;
            Finishing = true; AndroidHost.Device.Finish(this);
        }
        public virtual void FinishFromChild(Activity child) => Finish();
        public void RequestPermissions(string[] permissions, int requestCode) => AndroidHost.Device.RequestPermissions(this, permissions, requestCode);

        // lifecycle steps the host drives
        internal void PerformCreate(Bundle b) { State = St.Created; OnCreate(b); }
        internal void PerformStart() { if (State == St.Stopped) OnRestart(); OnStart(); State = St.Started; }
        internal void PerformResume() { if (State == St.Resumed) return; if (State != St.Started) PerformStart(); OnResume(); State = St.Resumed; }
        internal void PerformPause() { if (State != St.Resumed) return; OnPause(); State = St.Paused; }
        internal void PerformStop() { PerformPause(); if (State == St.Created || State == St.Started || State == St.Paused) { OnStop(); State = St.Stopped; } }
        internal void PerformDestroy() { if (State == St.Destroyed) return; PerformStop(); State = St.Destroyed; OnDestroy(); }
        internal void DeliverResult(int code, Result r, Intent data) => OnActivityResult(code, r, data);
        internal void DeliverNewIntent(Intent i) => OnNewIntent(i);
        internal void DeliverPermissions(int code, string[] p, Permission[] g) => OnRequestPermissionsResult(code, p, g);
    }
}
