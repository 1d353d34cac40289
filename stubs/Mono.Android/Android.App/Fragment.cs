// Stand-in for Android.App Fragment, FragmentManager, FragmentTransaction and DialogFragment
// (Mono.Android, framework fragments): attached at once to the activity; a DialogFragment shows its dialog.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }
        protected Fragment(IntPtr h, JniHandleOwnership t) : base(h, t) { }
        public Activity Activity { get; internal set; }
        public FragmentManager FragmentManager { get; internal set; }
        public Bundle Arguments { get; set; }
        public string Tag { get; internal set; }
        public View View { get; internal set; }
        public bool IsAdded => FragmentManager?.Added.Contains(this) == true;
        public virtual void OnAttach(Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        internal int Container;
        /// <summary>
        /// Every lifecycle callback runs in one pass with a null saved state, and the callbacks do
        /// not follow the activity's later pause or stop as they would on Android.
        /// </summary>
        internal virtual void Up(Activity a, FragmentManager fm)
        {
            Activity = a; FragmentManager = fm;
            OnAttach(a); OnCreate(null);
            var parent = Container == 0 ? null : a.FindViewById(Container) as ViewGroup;
            View = OnCreateView(LayoutInflater.From(a), parent, null);
            if (View != null) parent?.AddView(View);
            OnActivityCreated(null); OnStart(); OnResume();
        }
        internal virtual void Down()
        {
            OnPause(); OnStop();
            if (View?.Parent is ViewGroup g) g.RemoveView(View);
            OnDestroyView(); View = null; OnDestroy(); OnDetach(); Activity = null;
        }
    }

    public class DialogFragment : Fragment
    {
        public DialogFragment() { }
        protected DialogFragment(IntPtr h, JniHandleOwnership t) : base(h, t) { }
        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);
        public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();
        public void Dismiss() { Dialog?.Dismiss(); if (IsAdded) FragmentManager.BeginTransaction().Remove(this).Commit(); }
        internal override void Up(Activity a, FragmentManager fm)
        {
            base.Up(a, fm);
            Dialog = OnCreateDialog(null);
            if (View != null) Dialog.SetContentView(View);
            Dialog.SetCancelable(Cancelable); Dialog.Show();
        }
        internal override void Down() { Dialog?.Dismiss(); base.Down(); }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity act;
        internal readonly List<Fragment> Added = new List<Fragment>();
        internal FragmentManager(Activity a) { act = a; }
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => Added.LastOrDefault(f => f.Tag == tag);
        public Fragment FindFragmentById(int id) => Added.LastOrDefault(f => f.Container == id);
        internal void Add(Fragment f, int c) { f.Container = c; Added.Add(f); f.Up(act, this); }
        internal void Remove(Fragment f) { if (Added.Remove(f)) f.Down(); }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager fm; readonly List<Action> ops = new List<Action>();
        internal FragmentTransaction(FragmentManager fm) { this.fm = fm; }
        FragmentTransaction O(Action a) { ops.Add(a); return this; }
        public FragmentTransaction Add(Fragment f, string tag) { f.Tag = tag; return O(() => fm.Add(f, 0)); }
        public FragmentTransaction Add(int containerViewId, Fragment f, string tag) { f.Tag = tag; return O(() => fm.Add(f, containerViewId)); }
        public FragmentTransaction Add(int containerViewId, Fragment f) => O(() => fm.Add(f, containerViewId));
        public FragmentTransaction Replace(int containerViewId, Fragment f) => O(() => { foreach (var x in fm.Added.Where(x => x.Container == containerViewId).ToList()) fm.Remove(x); fm.Add(f, containerViewId); });
        public FragmentTransaction Remove(Fragment f) => O(() => fm.Remove(f));
        /// <summary>
        /// The name is ignored and nothing is recorded, so Back never reverses the transaction;
        /// Android keeps it on the fragment back stack.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name) => this;
        /// <summary>
        /// Commit always returns -1 here, even after AddToBackStack, whereas Android returns the
        /// back stack entry's identifier in that case.
        /// </summary>
        public int Commit() { var l = ops.ToList(); Looper.MainLooper?.Post(() => l.ForEach(a => a()), 0); return -1; }
    }
}
