// Stand-in for Android.Widget adapters and adapter views (Mono.Android): BaseAdapter,
// AdapterView (ItemClick/ItemSelected), AbsListView, ListView, AbsSpinner, Spinner.
// Adapter views build their rows from the adapter's GetView when their children are read.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { View GetDropDownView(int position, View convertView, ViewGroup parent); }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual bool IsEmpty => Count == 0;
        public virtual bool IsEnabled(int position) => true;
        readonly List<DataSetObserver> observers = new List<DataSetObserver>();
        public virtual void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);
        public virtual void NotifyDataSetChanged() { foreach (var o in observers.ToArray()) o.OnChanged(); }
    }
    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        protected AdapterView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        internal IAdapter RawAdapter;
        bool dirty;
        sealed class Watch : DataSetObserver
        {
            readonly AdapterView v; public Watch(AdapterView view) { v = view; }
            public override void OnChanged() { v.dirty = true; v.DataChanged(); }
            public override void OnInvalidated() => OnChanged();
        }
        Watch watch;
        internal void SetRaw(IAdapter a)
        {
            if (RawAdapter != null && watch != null) RawAdapter.UnregisterDataSetObserver(watch);
            RawAdapter = a; dirty = true;
            if (a != null) a.RegisterDataSetObserver(watch ??= new Watch(this));
            DataChanged();
        }
        internal virtual void DataChanged() { }
        /// <summary>Builds the rows (headers, adapter views, footers) as children.</summary>
        internal override void Sync()
        {
            if (!dirty) return;
            dirty = false;
            var old = Kids.ToList(); Kids.Clear();
            foreach (var v in old) v.Parent = null;
            var a = RawAdapter;
            if (a != null)
            {
                // Every row up to 500 is built at once, each with a null convertView, whereas
                // Android builds only the visible rows and passes recycled views for reuse.
                int n = Math.Min(a.Count, 500);
                for (int i = 0; i < n; i++)
                {
                    var v = a.GetView(i, null, this);
                    if (v != null) Kid(v);
                }
            }
        }
        /// <summary>The host rebuilds the rows before showing them, as a layout pass would.</summary>
        internal void Refresh() => dirty = true;
        /// <summary>FindViewById looks only at rows already built (none before the first layout).</summary>
        internal override View FindById(int id) => Id == id ? this : Kids.Select(k => k.FindById(id)).FirstOrDefault(v => v != null);
        void Kid(View v) { if (v.Parent is ViewGroup g && g != this) g.RemoveView(v); v.Parent = this; Kids.Add(v); }
        public override void AddView(View child, int index, ViewGroup.LayoutParams p) => throw new NotSupportedException("addView(View, LayoutParams) is not supported in AdapterView");

        public int Count => RawAdapter?.Count ?? 0;
        /// <summary>
        /// Every built row counts as visible here, so FirstVisiblePosition is always 0, whereas on
        /// Android both values follow scrolling.
        /// </summary>
        public int FirstVisiblePosition => 0;
        public int LastVisiblePosition => Count - 1;
        public virtual int SelectedItemPosition { get; protected set; } = -1;
        public Java.Lang.Object SelectedItem => SelectedItemPosition < 0 ? null : GetItemAtPosition(SelectedItemPosition);
        public int GetPositionForView(View view) { for (var v = view; v != null; v = v.Parent as View) if (v.Parent == this) return Kids.IndexOf(v); return -1; }
        public long GetItemIdAtPosition(int position) => ItemId(position);
        public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter != null && position >= 0 && position < RawAdapter.Count ? RawAdapter.GetItem(position) : null;
        long ItemId(int position) => RawAdapter != null && position >= 0 && position < RawAdapter.Count ? RawAdapter.GetItemId(position) : -1;

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        /// <summary>Taps row <paramref name="position"/>; a null view is taken from the rows.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            view ??= GetChildAt(position);
            if (ItemClick == null) return false;
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }
        internal void RaiseSelected(int position)
        {
            var v = GetChildAt(position); var id = ItemId(position);
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, v, position, id));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
    }
    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public virtual T Adapter { get => RawAdapter as T; set => SetRaw(value); }
    }

    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2, MultipleModal = 3 }
    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public ChoiceMode ChoiceMode { get; set; }
        readonly HashSet<int> checkedPos = new HashSet<int>();
        /// <summary>
        /// Checks are recorded even when ChoiceMode is None, whereas Android ignores SetItemChecked
        /// in that mode.
        /// </summary>
        public void SetItemChecked(int position, bool value) { if (ChoiceMode == ChoiceMode.Single && value) checkedPos.Clear(); if (value) checkedPos.Add(position); else checkedPos.Remove(position); }
        public void ClearChoices() => checkedPos.Clear();
        public bool TextFilterEnabled { get; set; }
        public Drawable Selector { get; set; }
        public void SetSelector(Drawable d) => Selector = d;
        public void SetSelector(int resId) => Selector = Resources.GetDrawable(resId);
        /// <summary>
        /// Scrolling does nothing in this stub.
        /// </summary>
        public void SmoothScrollBy(int distance, int duration) { }
        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(-1, -2);
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
        public void SetSelection(int position) => SelectedItemPosition = position;
    }

    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        protected AbsSpinner(Context context) : base(context) { }
        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsSpinner(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        /// <summary>A new adapter selects its first row (ItemSelected is raised on the UI thread's next turn).</summary>
        internal override void DataChanged()
        {
            var n = RawAdapter?.Count ?? 0;
            if (n == 0) { SelectedItemPosition = -1; return; }
            if (SelectedItemPosition < 0 || SelectedItemPosition >= n) SetSelection(0);
        }
        public void SetSelection(int position) => SetSelection(position, false);
        public void SetSelection(int position, bool animate)
        {
            if (position == SelectedItemPosition) return;
            SelectedItemPosition = position;
            AndroidHost.Ui.Post(() => { if (SelectedItemPosition == position) RaiseSelected(position); }, 0);
        }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new ViewGroup.LayoutParams(-1, -2);
    }
    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Spinner(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public string Prompt { get; set; }
        public override bool PerformItemClick(View view, int position, long id) { SetSelection(position); return true; }
    }
}
