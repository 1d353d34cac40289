// Stand-in for Android.Support.V4.App Fragment, FragmentActivity, FragmentManager,
// FragmentTransaction and DialogFragment (support library): fragments attach to the hosting
// activity, their views go into the container view, and they follow the activity's lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;
    public class Fragment : Java.Lang.Object
    {
        internal enum St { None, Created, ViewCreated, Started, Resumed }
        internal St State; internal int Container;
        public Fragment() { }
        protected Fragment(IntPtr h, JniHandleOwnership t) : base(h, t) { }
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public Android.Content.Res.Resources Resources => (Activity ?? Android.App.Application.Context).Resources;
        public FragmentManager FragmentManager { get; internal set; }
        public Bundle Arguments { get; set; }
        public View View { get; internal set; }
        public string Tag { get; internal set; }
        public int Id => Container;
        public bool IsAdded => Activity != null && FragmentManager != null && FragmentManager.Added.Contains(this);
        public bool IsDetached { get; internal set; }
        public bool IsHidden { get; internal set; }
        public bool IsRemoving { get; internal set; }
        public bool HasOptionsMenu { get; set; }
        public void SetHasOptionsMenu(bool b) => HasOptionsMenu = b;
        public string GetString(int resId) => Resources.GetString(resId);

        public virtual void OnAttach(Context context) { if (context is Android.App.Activity a) OnAttach(a); }
        public virtual void OnAttach(Android.App.Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnViewStateRestored(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual void OnPrepareOptionsMenu(IMenu menu) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
        public virtual void StartActivity(Intent intent) => Activity.StartActivityFromFragment(this, intent, -1);
        public void RequestPermissions(string[] permissions, int requestCode) => AndroidHost.Device.RequestPermissions(Activity, permissions, requestCode, this);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => Activity.StartActivityFromFragment(this, intent, requestCode);

        // lifecycle steps the FragmentManager drives
        internal void MoveTo(St target)
        {
            // Every callback that MoveTo makes gets a null Bundle, so saved state is never
            // restored; the support library passes the saved state when the activity is recreated.
            if (State < St.Created && target >= St.Created) { OnAttach((Context)Activity); OnCreate(null); State = St.Created; }
            if (State < St.ViewCreated && target >= St.ViewCreated)
            {
                // A missing or non-ViewGroup container gives a null parent and the view is just
                // not attached; the support library throws IllegalArgumentException when no view
                // has the container id.
                var parent = Container == 0 ? null : Activity.FindViewById(Container) as ViewGroup;
                View = OnCreateView(LayoutInflater.From(Activity), parent, null);
                if (View != null)
                {
                    if (View.Parent is ViewGroup old) old.RemoveView(View);
                    parent?.AddView(View);
                    if (IsHidden) View.Visibility = ViewStates.Gone;
                    OnViewCreated(View, null);
                }
                OnActivityCreated(null); OnViewStateRestored(null); State = St.ViewCreated;
                Shown();
            }
            if (State < St.Started && target >= St.Started) { OnStart(); State = St.Started; }
            if (State < St.Resumed && target >= St.Resumed) { OnResume(); State = St.Resumed; }
            if (State == St.Resumed && target < St.Resumed) { OnPause(); State = St.Started; }
            if (State == St.Started && target < St.Started) { OnStop(); State = St.ViewCreated; }
            if (State == St.ViewCreated && target < St.ViewCreated)
            {
                Gone();
                if (View?.Parent is ViewGroup g) g.RemoveView(View);
                OnDestroyView(); View = null; State = St.Created;
            }
            if (State == St.Created && target < St.Created) { OnDestroy(); OnDetach(); State = St.None; Activity = null; }
        }
        internal virtual void Shown() { }
        internal virtual void Gone() { }
    }

    public class DialogFragment : Fragment
    {
        public DialogFragment() { }
        protected DialogFragment(IntPtr h, JniHandleOwnership t) : base(h, t) { }
        public Dialog Dialog { get; private set; }
        /// <summary>
        /// Defaults to true even for a fragment added to a container; the support library sets it
        /// in OnCreate to whether the container id is 0, so a fragment added into a view shows no
        /// dialog there.
        /// </summary>
        public bool ShowsDialog { get; set; } = true;
        public bool Cancelable { get; set; } = true;
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);
        public virtual void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();
        public virtual void Dismiss() { Dialog?.Dismiss(); if (IsAdded) FragmentManager.BeginTransaction().Remove(this).Commit(); }
        internal override void Shown()
        {
            if (!ShowsDialog) return;
            Dialog = OnCreateDialog(null);
            if (View != null) Dialog.SetContentView(View);
            Dialog.SetCancelable(Cancelable);
            Dialog.Show();
        }
        internal override void Gone() => Dialog?.Dismiss();
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentActivity Act;
        internal readonly List<Fragment> Added = new List<Fragment>();
        readonly List<FragmentTransaction> back = new List<FragmentTransaction>();
        readonly List<Action> pending = new List<Action>();
        internal FragmentManager(FragmentActivity a) { Act = a; }
        internal Fragment.St Level = Fragment.St.None;
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => Added.LastOrDefault(f => f.Tag == tag) ?? back.SelectMany(t => t.Ops).Select(o => o.F).LastOrDefault(f => f.Tag == tag && tag != null);
        public IList<Fragment> Fragments => Added.ToList();
        public int BackStackEntryCount => back.Count;
        /// <summary>Transactions and pops run on the UI thread after the current work, or at ExecutePendingTransactions.</summary>
        void Later(Action a) { pending.Add(a); Looper.MainLooper?.Post(() => ExecutePendingTransactions(), 0); }
        internal int Enqueue(FragmentTransaction t) { Later(() => { t.Apply(false); if (t.ToBack) back.Add(t); }); return t.ToBack ? back.Count : -1; }
        public bool ExecutePendingTransactions()
        {
            bool any = false;
            while (pending.Count > 0) { var a = pending[0]; pending.RemoveAt(0); a(); any = true; }
            return any;
        }
        bool Pop() { if (back.Count == 0) return false; var t = back[back.Count - 1]; back.RemoveAt(back.Count - 1); t.Apply(true); return true; }
        public void PopBackStack() => Later(() => Pop());
        public bool PopBackStackImmediate() { ExecutePendingTransactions(); return Pop(); }
        internal void Attach(Fragment f, int container)
        {
            f.Container = container; f.Activity = Act; f.FragmentManager = this; f.IsRemoving = false;
            if (!Added.Contains(f)) Added.Add(f);
            f.MoveTo(Level);
        }
        internal void Detach(Fragment f, bool keep)
        {
            f.IsRemoving = true; Added.Remove(f);
            f.MoveTo(keep ? Fragment.St.Created : Fragment.St.None);
            f.IsRemoving = false;
        }
        internal void MoveAll(Fragment.St s) { Level = s; foreach (var f in Added.ToList()) f.MoveTo(s); }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        public const int TransitNone = 0, TransitFragmentOpen = 4097, TransitFragmentClose = 8194, TransitFragmentFade = 4099;
        internal enum K { Add, Replace, Remove, Hide, Show, Detach, Attach }
        internal sealed class Op { public K Kind; public Fragment F; public int Container; public List<Fragment> Replaced; }
        internal readonly List<Op> Ops = new List<Op>();
        readonly FragmentManager fm; bool committed;
        internal bool ToBack;
        internal FragmentTransaction(FragmentManager fm) { this.fm = fm; }
        FragmentTransaction O(K k, Fragment f, int c = 0, string tag = null) { if (tag != null) f.Tag = tag; Ops.Add(new Op { Kind = k, F = f, Container = c }); return this; }
        public FragmentTransaction Add(int containerViewId, Fragment f) => O(K.Add, f, containerViewId);
        public FragmentTransaction Add(int containerViewId, Fragment f, string tag) => O(K.Add, f, containerViewId, tag);
        public FragmentTransaction Add(Fragment f, string tag) => O(K.Add, f, 0, tag);
        public FragmentTransaction Replace(int containerViewId, Fragment f) => O(K.Replace, f, containerViewId);
        public FragmentTransaction Replace(int containerViewId, Fragment f, string tag) => O(K.Replace, f, containerViewId, tag);
        public FragmentTransaction Remove(Fragment f) => O(K.Remove, f);
        public FragmentTransaction Hide(Fragment f) => O(K.Hide, f);
        public FragmentTransaction Show(Fragment f) => O(K.Show, f);
        public FragmentTransaction Detach(Fragment f) => O(K.Detach, f);
        public FragmentTransaction Attach(Fragment f) => O(K.Attach, f);
        /// <summary>
        /// The name is ignored, so entries cannot be found or popped by name as in the support
        /// library.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name) { ToBack = true; return this; }
        /// <summary>
        /// Transitions and custom animations are ignored, so fragments appear and go without
        /// animation.
        /// </summary>
        public FragmentTransaction SetTransition(int transit) => this;
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        /// <summary>
        /// There is no check for state already saved, so Commit never throws for that and
        /// CommitAllowingStateLoss behaves the same; the support library's Commit throws
        /// IllegalStateException after the activity saved its state.
        /// </summary>
        public int Commit() { if (committed) throw new Java.Lang.IllegalStateException("commit already called"); committed = true; return fm.Enqueue(this); }
        public int CommitAllowingStateLoss() => Commit();

        internal void Apply(bool pop)
        {
            foreach (var o in pop ? Enumerable.Reverse(Ops) : Ops)
            {
                var f = o.F;
                switch (o.Kind)
                {
                    case K.Add: if (pop) fm.Detach(f, false); else fm.Attach(f, o.Container); break;
                    case K.Replace:
                        if (pop) { fm.Detach(f, false); foreach (var r in o.Replaced) fm.Attach(r, r.Container); }
                        else { o.Replaced = fm.Added.Where(x => x.Container == o.Container && x != f).ToList(); foreach (var r in o.Replaced) fm.Detach(r, ToBack); fm.Attach(f, o.Container); }
                        break;
                    case K.Remove: if (pop) fm.Attach(f, f.Container); else fm.Detach(f, ToBack); break;
                    case K.Hide: case K.Show:
                        bool hide = (o.Kind == K.Hide) != pop;
                        if (f.IsHidden != hide) { f.IsHidden = hide; if (f.View != null) f.View.Visibility = hide ? ViewStates.Gone : ViewStates.Visible; f.OnHiddenChanged(hide); }
                        break;
                    case K.Detach: case K.Attach:
                        bool det = (o.Kind == K.Detach) != pop;
                        f.IsDetached = det;
                        if (det) fm.Detach(f, true); else fm.Attach(f, f.Container);
                        break;
                }
            }
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager fm;
        readonly List<Fragment> requesters = new List<Fragment>();
        public FragmentActivity() { }
        protected FragmentActivity(IntPtr h, JniHandleOwnership t) : base(h, t) { }
        public FragmentManager SupportFragmentManager => fm ??= new FragmentManager(this);
        protected override void OnCreate(Bundle savedInstanceState) { base.OnCreate(savedInstanceState); SupportFragmentManager.MoveAll(Fragment.St.Created); }
        protected override void OnStart() { base.OnStart(); SupportFragmentManager.ExecutePendingTransactions(); SupportFragmentManager.MoveAll(Fragment.St.ViewCreated); SupportFragmentManager.MoveAll(Fragment.St.Started); }
        protected override void OnResume() { base.OnResume(); SupportFragmentManager.MoveAll(Fragment.St.Resumed); }
        protected override void OnPause() { SupportFragmentManager.MoveAll(Fragment.St.Started); base.OnPause(); }
        protected override void OnStop() { SupportFragmentManager.MoveAll(Fragment.St.ViewCreated); base.OnStop(); }
        protected override void OnDestroy() { SupportFragmentManager.MoveAll(Fragment.St.None); base.OnDestroy(); }
        public override void OnBackPressed() { if (!SupportFragmentManager.PopBackStackImmediate()) base.OnBackPressed(); }
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            var r = base.OnCreateOptionsMenu(menu);
            foreach (var f in SupportFragmentManager.Added.ToList()) if (f.HasOptionsMenu && !f.IsHidden) f.OnCreateOptionsMenu(menu, MenuInflater);
            return r;
        }
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            var r = base.OnPrepareOptionsMenu(menu);
            foreach (var f in SupportFragmentManager.Added.ToList()) if (f.HasOptionsMenu && !f.IsHidden) f.OnPrepareOptionsMenu(menu);
            return r;
        }
        public override bool OnOptionsItemSelected(IMenuItem item) =>
            base.OnOptionsItemSelected(item) || SupportFragmentManager.Added.ToList().Any(f => f.HasOptionsMenu && !f.IsHidden && f.OnOptionsItemSelected(item));
        public override void OnConfigurationChanged(Android.Content.Res.Configuration c) { base.OnConfigurationChanged(c); foreach (var f in SupportFragmentManager.Added.ToList()) f.OnConfigurationChanged(c); }
        /// <summary>Fragment requests carry the fragment's index in the upper 16 bits, as the support library does.</summary>
        public void StartActivityFromFragment(Fragment f, Intent intent, int requestCode)
        {
            if (requestCode == -1) { StartActivityForResult(intent, -1); return; }
            int i = requesters.IndexOf(f); if (i < 0) { requesters.Add(f); i = requesters.Count - 1; }
            // Only the low 16 bits of requestCode are kept: 0x10002 from the second fragment
            // becomes (2 << 16) + 2 = 0x20002, and that fragment later sees 2. The support library
            // instead throws IllegalArgumentException when any upper bit is set.
            StartActivityForResult(intent, ((i + 1) << 16) + (requestCode & 0xffff));
        }
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            int i = (requestCode >> 16) - 1;
            if (i >= 0 && i < requesters.Count) requesters[i].OnActivityResult(requestCode & 0xffff, (int)resultCode, data);
            else base.OnActivityResult(requestCode, resultCode, data);
        }
    }

    /// <summary>Work enqueued for a service; OnHandleWork runs on a worker thread.</summary>
    public abstract class JobIntentService : Android.App.Service
    {
        protected JobIntentService() { }
        protected JobIntentService(IntPtr h, JniHandleOwnership t) : base(h, t) { }
        protected abstract void OnHandleWork(Intent intent);
        public override IBinder OnBind(Intent intent) => null;
        public static void EnqueueWork(Context context, Java.Lang.Class cls, int jobId, Intent work) => EnqueueWork(context, cls.Type, jobId, work);
        /// <summary>
        /// The jobId is ignored; the support library uses it to schedule the work with JobScheduler
        /// on newer devices and expects one jobId per service class.
        /// </summary>
        public static void EnqueueWork(Context context, Type cls, int jobId, Intent work) =>
            AndroidHost.Device.Enqueue(cls, new Intent(work), (s, i) => ((JobIntentService)s).OnHandleWork(i));
        public static void EnqueueWork(Context context, ComponentName component, int jobId, Intent work) =>
            EnqueueWork(context, AndroidHost.Device.ServiceType(new Intent().SetComponent(component)), jobId, work);
    }
}
