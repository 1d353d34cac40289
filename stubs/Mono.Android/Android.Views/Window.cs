// Stand-in for Android.Views Window, IWindowManager, Display, LayoutInflater, ViewTreeObserver and the
// input-event types (Mono.Android). LayoutInflater builds view trees from the app's layout XML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        readonly FrameLayout content;
        public Window(Context context)
        {
            Context = context;
            var d = new FrameLayout(context); DecorView = d;
            content = new FrameLayout(context) { Id = Android.Resource.Id.Content };
            d.AddView(content, new ViewGroup.LayoutParams(-1, -1));
        }
        public Context Context { get; }
        public View DecorView { get; }
        /// <summary>The content frame (android:id/content) that SetContentView fills.</summary>
        internal ViewGroup ContentFrame => content;
        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);
        public IWindowManager WindowManager => AndroidHost.Ui.WindowManager;
        public void SetContentView(int layoutResId) { content.RemoveAllViews(); LayoutInflater.Inflate(layoutResId, content, true); }
        public void SetContentView(View view) => SetContentView(view, new ViewGroup.LayoutParams(-1, -1));
        public void SetContentView(View view, ViewGroup.LayoutParams p) { content.RemoveAllViews(); AddContentView(view, p); }
        /// <summary>
        /// A view that already has a parent is first taken from it here, whereas Android throws
        /// when adding a view that still has a parent.
        /// </summary>
        public void AddContentView(View view, ViewGroup.LayoutParams p) { if (view.Parent is ViewGroup g) g.RemoveView(view); content.AddView(view, p); }
        public View FindViewById(int id) => DecorView.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => DecorView.FindViewById<T>(id);
        public View CurrentFocus => AndroidHost.Screen.All(DecorView).FirstOrDefault(v => v.IsFocused);
        /// <summary>
        /// These window calls do nothing in this stub, and RequestFeature always reports true,
        /// whereas on Android they change the window, and RequestFeature returns whether the
        /// feature is supported.
        /// </summary>
        public void SetSoftInputMode(SoftInput mode) { }
        public void AddFlags(WindowManagerFlags f) { }
        public bool RequestFeature(WindowFeatures f) => true;
        public void SetStatusBarColor(Color c) { }
        public void MakeActive() { }
        public void SetTitle(string t) { }
    }

    public interface IWindowManager : IViewManager { Display DefaultDisplay { get; } }
    public class Display : Java.Lang.Object
    {
        internal Display() { }
        DisplayMetrics M => AndroidHost.Res.Resources.DisplayMetrics;
        public int Width => M.WidthPixels;
        public int Height => M.HeightPixels;
        public void GetSize(Point p) { p.X = Width; p.Y = Height; }
    }

    [Flags] public enum GravityFlags { NoGravity = 0, Top = 48, Bottom = 80, Left = 3, Right = 5, Start = 8388611, End = 8388613, CenterVertical = 16, CenterHorizontal = 1, Center = 17, FillVertical = 112, FillHorizontal = 7, Fill = 119 }
    [Flags] public enum SoftInput { StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48 }
    [Flags] public enum WindowManagerFlags { KeepScreenOn = 128, Fullscreen = 1024, Secure = 8192, TranslucentStatus = 67108864, DrawsSystemBarBackgrounds = int.MinValue }
    [Flags] public enum WindowFeatures { NoTitle = 1, ActionBar = 8, IndeterminateProgress = 5, ActionBarOverlay = 9 }

    public class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> layout = new List<IOnGlobalLayoutListener>();
        /// <summary>Global layout happens once after the listener is added (on the UI thread's next turn).</summary>
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener l)
        {
            layout.Add(l);
            // The listener hears one global layout, posted once, whereas Android calls it after
            // every layout pass until it is removed.
            AndroidHost.Ui.Post(() => { if (layout.Contains(l)) l.OnGlobalLayout(); }, 0);
        }
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener l) => layout.Remove(l);
        public interface IOnGlobalLayoutListener : IJavaObject { void OnGlobalLayout(); }
    }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255 }
    /// <summary>A touch; the host creates them with Obtain and sends them with View.DispatchTouchEvent.</summary>
    public class MotionEvent : Java.Lang.Object
    {
        float x, y;
        /// <summary>
        /// Down time, event time and meta state are dropped, only one pointer exists and Recycle
        /// does nothing, unlike Android's pooled multi-pointer events.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) => new MotionEvent { Action = action, x = x, y = y };
        public MotionEventActions Action { get; private set; }
        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
        public int PointerCount => 1;
        public float GetX() => x;
        public float GetY() => y;
        public void Recycle() { }
    }
    [Flags] public enum MetaKeyStates { None = 0 }
    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }
    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }
    public enum Keycode { Unknown = 0, Home = 3, Back = 4, Call = 5, Enter = 66, Del = 67, Menu = 82, Search = 84 }

    public class LayoutInflater : Java.Lang.Object
    {
        protected LayoutInflater(Context context) { Context = context; }
        public Context Context { get; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var x = Xml(resource);
            if (x.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                Children(x, root); return root;
            }
            var v = Create(x, root);
            if (root != null && attachToRoot) { root.AddView(v); return root; }
            return v;
        }

        static readonly Dictionary<int, XElement> cache = new Dictionary<int, XElement>();
        static XElement Xml(int id)
        {
            lock (cache)
            {
                if (cache.TryGetValue(id, out var e)) return e;
                var (k, n) = AndroidHost.Res.Name(id);
                using var s = AndroidHost.Res.File(k, n) ?? throw new Android.Content.Res.Resources.NotFoundException("layout/" + n + " is not packed in the app");
                return cache[id] = XDocument.Load(s).Root;
            }
        }
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        static string Attr(XElement e, string n) => (string)e.Attribute(A + n);

        void Children(XElement x, ViewGroup parent)
        {
            foreach (var c in x.Elements())
            {
                var tag = c.Name.LocalName;
                // Both tags are skipped here, whereas Android gives the enclosing view focus for
                // requestFocus and sets a view tag for tag.
                if (tag == "requestFocus" || tag == "tag") continue;
                if (tag == "include")
                {
                    var lid = AndroidHost.Res.RefId((string)c.Attribute("layout"));
                    var ix = Xml(lid);
                    if (ix.Name.LocalName == "merge") { Children(ix, parent); continue; }
                    var iv = Create(ix, parent);
                    var oid = Attr(c, "id"); if (oid != null) iv.Id = AndroidHost.Res.RefId(oid);
                    if (Attr(c, "visibility") is string vs) iv.Visibility = Vis(vs);
                    if (Attr(c, "layout_width") != null) iv.LayoutParameters = Params(c, parent);
                    parent.AddView(iv);
                    continue;
                }
                parent.AddView(Create(c, parent));
            }
        }

        View Create(XElement x, ViewGroup parent)
        {
            var tag = x.Name.LocalName;
            if (tag == "view") tag = (string)x.Attribute("class") ?? tag;
            // A fragment tag becomes an empty FrameLayout here, whereas Android creates and
            // attaches the named Fragment.
            var t = ViewType(tag) ?? (tag == "fragment" ? typeof(FrameLayout) : throw new InflateException("Binary XML file: Error inflating class " + tag));
            View v = null;
            var c2 = t.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            // Views are built with a null attribute set, and Apply then sets only the android:
            // attributes it lists, so padding, text size, gravity and all other XML attributes are
            // dropped, unlike Android, which passes every attribute to the constructor.
            if (c2 != null) v = (View)Call(c2, Context, null);
            else v = (View)Call(t.GetConstructor(new[] { typeof(Context) }) ?? throw new MissingMethodException(t.FullName + "(Context)"), Context);
            Apply(v, x);
            v.LayoutParameters = Params(x, parent);
            if (v is ViewGroup g) Children(x, g);
            return v;
        }
        static object Call(ConstructorInfo c, params object[] a) => AndroidHost.Device.Unwrapped(() => c.Invoke(a));

        static ViewGroup.LayoutParams Params(XElement x, ViewGroup parent)
        {
            // A missing layout_width or layout_height counts as match_parent here, whereas Android
            // throws because the attribute is required.
            int Size(string s) => s == "wrap_content" ? -2 : s == null || s == "match_parent" || s == "fill_parent" ? -1 : (int)AndroidHost.Res.Dimen(s);
            var p = parent?.DefaultParams() ?? new ViewGroup.MarginLayoutParams(-2, -2);
            p.Width = Size(Attr(x, "layout_width")); p.Height = Size(Attr(x, "layout_height"));
            if (p is LinearLayout.LayoutParams l && Attr(x, "layout_weight") is string w) l.Weight = float.Parse(w, System.Globalization.CultureInfo.InvariantCulture);
            return p;
        }
        static ViewStates Vis(string s) => s == "gone" ? ViewStates.Gone : s == "invisible" ? ViewStates.Invisible : ViewStates.Visible;

        void Apply(View v, XElement x)
        {
            foreach (var a in x.Attributes())
            {
                if (a.Name.Namespace != A) continue;
                var s = a.Value;
                switch (a.Name.LocalName)
                {
                    case "id": v.Id = AndroidHost.Res.RefId(s); break;
                    case "visibility": v.Visibility = Vis(s); break;
                    case "enabled": v.Enabled = s != "false"; break;
                    case "text": if (v is TextView t) t.Text = AndroidHost.Res.Text(s); break;
                    case "hint": if (v is TextView h) h.Hint = AndroidHost.Res.Text(s); break;
                    case "checked": if (v is CompoundButton cb) cb.Checked = s == "true"; break;
                    case "orientation": if (v is LinearLayout ll) ll.Orientation = s == "vertical" ? Orientation.Vertical : Orientation.Horizontal; break;
                    case "src": if (v is ImageView iv && s.StartsWith("@")) { var r = AndroidHost.Res.RefId(s); if (r != 0) iv.SetImageResource(r); } break;
                    case "background":
                        if (s.StartsWith("#")) v.SetBackgroundColor(new Color(AndroidHost.Res.Color(s)));
                        else if (AndroidHost.Res.RefId(s) is int b && b != 0) v.Background = AndroidHost.Res.Drawable(b);
                        break;
                }
            }
        }

        static Dictionary<string, Type> types;
        static readonly string[] prefixes = { "Android.Widget.", "Android.Views.", "Android.Webkit." };
        internal static Type ViewType(string tag)
        {
            if (types == null)
            {
                var d = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                var asms = new List<Assembly> { typeof(View).Assembly };
                if (AndroidHost.Res.App is Assembly app)
                {
                    asms.Add(app);
                    foreach (var an in app.GetReferencedAssemblies()) try { var x = Assembly.Load(an); if (x.GetReferencedAssemblies().Any(q => q.Name == "Mono.Android")) asms.Add(x); } catch (Exception) { }
                }
                asms.AddRange(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && !asms.Contains(a) && a.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android")));
                foreach (var a in asms)
                    foreach (var t in AndroidHost.Device.LoadedTypes(a))
                        if (typeof(View).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
                        {
                            var n = t.FullName.Replace('+', '.');
                            d.TryAdd(n, t);
                            d.TryAdd("*" + t.Name, t);
                        }
                types = d;
            }
            if (!tag.Contains('.')) { foreach (var p in prefixes) if (types.TryGetValue(p + tag, out var w)) return w; return null; }
            // When the full name is not found, this stub falls back to any View type with the same
            // simple name, and names match without regard to case, whereas Android needs the exact
            // class name.
            return types.TryGetValue(tag, out var r) ? r : types.TryGetValue("*" + tag.Substring(tag.LastIndexOf('.') + 1), out r) ? r : null;
        }
    }
}
