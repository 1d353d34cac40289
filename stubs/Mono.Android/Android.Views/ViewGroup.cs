// Stand-in for Android.Views.ViewGroup (Mono.Android): a view that keeps its children and their layout params.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public interface IViewManager : IJavaObject { void AddView(View view, ViewGroup.LayoutParams p); void RemoveView(View view); }

    public abstract class ViewGroup : View, IViewParent, IViewManager
    {
        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        protected ViewGroup(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        internal readonly List<View> Kids = new List<View>();
        /// <summary>Adapter views build their rows here before children are read.</summary>
        internal virtual void Sync() { }
        public virtual int ChildCount { get { Sync(); return Kids.Count; } }
        public virtual View GetChildAt(int index) { Sync(); return index >= 0 && index < Kids.Count ? Kids[index] : null; }
        public bool ClipChildren { get; set; } = true;
        public void SetClipChildren(bool b) => ClipChildren = b;

        public virtual void AddView(View child) => AddView(child, -1, null);
        public virtual void AddView(View child, int index) => AddView(child, index, null);
        public virtual void AddView(View child, LayoutParams p) => AddView(child, -1, p);
        /// <summary>
        /// Here the child gets plain ViewGroup.LayoutParams, unlike Android, which starts from
        /// GenerateDefaultLayoutParams and only sets width and height, so a subclass's own params
        /// type is kept there.
        /// </summary>
        public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));
        public virtual void AddView(View child, int index, LayoutParams p)
        {
            // A child that already has a parent makes this stub throw InvalidOperationException,
            // whereas on a device the Java IllegalStateException reaches C# as
            // Java.Lang.IllegalStateException.
            if (child.Parent != null) throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (p != null) child.LayoutParameters = p;
            else if (child.LayoutParameters == null) child.LayoutParameters = GenerateDefaultLayoutParams();
            if (index < 0 || index > Kids.Count) Kids.Add(child); else Kids.Insert(index, child);
            child.Parent = this;
            onHierarchy?.OnChildViewAdded(this, child);
        }
        internal LayoutParams DefaultParams() => GenerateDefaultLayoutParams();
        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        public virtual void RemoveView(View view) { if (Kids.Remove(view)) Detach(view); }
        public virtual void RemoveAllViews() { var k = Kids.ToArray(); Kids.Clear(); foreach (var v in k) Detach(v); }
        void Detach(View v) { v.Parent = null; onHierarchy?.OnChildViewRemoved(this, v); }
        internal override View FindById(int id)
        {
            if (Id == id) return this;
            Sync();
            foreach (var k in Kids) { var r = k.FindById(id); if (r != null) return r; }
            return null;
        }
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        IOnHierarchyChangeListener onHierarchy;
        public void SetOnHierarchyChangeListener(IOnHierarchyChangeListener l) => onHierarchy = l;
        public interface IOnHierarchyChangeListener : IJavaObject { void OnChildViewAdded(View parent, View child); void OnChildViewRemoved(View parent, View child); }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
            /// <summary>
            /// The attribute set is ignored here and width and height stay 0, whereas Android reads
            /// layout_width and layout_height from the attributes.
            /// </summary>
            public LayoutParams(Context c, IAttributeSet attrs) { }
            public int Width { get; set; }
            public int Height { get; set; }
        }
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { if (source is MarginLayoutParams m) SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin); }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }
    public class InflateException : Exception { public InflateException(string m) : base(m) { } }
}
