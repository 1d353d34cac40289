// Stand-in for the device screen (Mono.Android host, public AndroidHost API): open dialogs, toasts, the view
// tree rendered as text, finding views, touching them, answering dialogs and the options menu.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    public static class Screen
    {
        /// <summary>Open dialogs, top last.</summary>
        public static List<Dialog> Dialogs { get; } = new List<Dialog>();
        /// <summary>Shown toast texts, newest last.</summary>
        public static List<string> Toasts { get; } = new List<string>();

        /// <summary>The view and all its descendants, depth first (adapter rows included).</summary>
        public static IEnumerable<View> All(View root)
        {
            if (root == null) yield break;
            yield return root;
            if (root is ViewGroup g) for (int i = 0; i < g.ChildCount; i++) foreach (var v in All(g.GetChildAt(i))) yield return v;
        }

        static string Q(string s) => "\"" + (s ?? "").Replace("\n", "\\n") + "\"";
        /// <summary>The texts shown in a view's subtree, joined.</summary>
        public static string TextOf(View v) => string.Join(" | ", Texts(v));
        static IEnumerable<string> Texts(View v)
        {
            if (v == null || v.Visibility != ViewStates.Visible) yield break;
            if (v is TextView t && !string.IsNullOrEmpty(t.Text)) yield return t.Text;
            if (v is CompoundButton c && c.Checked) yield return "[checked]";
            foreach (var k in Kids(v)) foreach (var s in Texts(k)) yield return s;
        }

        static int seen;
        /// <summary>The activity's view tree, then open dialogs, then the toasts shown since the last Render.</summary>
        public static string Render(Activity a)
        {
            var sb = new StringBuilder();
            sb.Append("== ").Append(a.GetType().Name);
            if (!string.IsNullOrEmpty(a.Title)) sb.Append(' ').Append(Q(a.Title));
            sb.AppendLine();
            var frame = a.Window.DecorView;
            Line(sb, frame, 0);
            foreach (var d in Dialogs) RenderDialog(sb, d);
            lock (Toasts) { foreach (var t in Toasts.Skip(Math.Max(seen, Toasts.Count - 3))) sb.Append("Toast: ").AppendLine(Q(t)); seen = Toasts.Count; }
            return sb.ToString();
        }

        static void Line(StringBuilder sb, View v, int depth)
        {
            if (v.GetType() == typeof(FrameLayout) && v.Parent == null && v.Id == -1 || v.Id == Android.Resource.Id.Content && v.Parent is View p && p.Parent == null)
            {
                foreach (var c in Kids(v)) Line(sb, c, depth);
                return;
            }
            sb.Append(' ', depth * 2).Append(v.GetType().Name);
            var id = Res.IdName(v.Id); if (id != null) sb.Append(" #").Append(id);
            if (v is TextView t && !string.IsNullOrEmpty(t.Text)) sb.Append(' ').Append(Q(t.Text));
            var st = new List<string>();
            if (v.Visibility == ViewStates.Gone) st.Add("gone"); else if (v.Visibility == ViewStates.Invisible) st.Add("hidden");
            if (!v.Enabled) st.Add("disabled");
            if (v is CompoundButton cb && cb.Checked) st.Add("checked");
            if (v is EditText et && string.IsNullOrEmpty(et.Text) && !string.IsNullOrEmpty(et.Hint)) st.Add("hint=" + Q(et.Hint));
            if (v is ImageView iv && iv.Drawable != null) st.Add(iv.Drawable.Name != null ? "image=" + iv.Drawable.Name : "image");
            if (v is Android.Webkit.WebView w) st.Add("url=" + (w.Url ?? "") + (w.Data != null ? " html=" + Q(PageText(w.Data)) : ""));
            if (v is DatePicker dp) st.Add($"date={dp.Year:D4}-{dp.Month + 1:D2}-{dp.DayOfMonth:D2}");
            if (v is Android.Support.V4.View.ViewPager vp && vp.Adapter != null) st.Add("page " + vp.CurrentItem + "/" + vp.Adapter.Count);
            if (st.Count > 0) sb.Append(" [").Append(string.Join(", ", st)).Append(']');
            sb.AppendLine();
            if (v.Visibility != ViewStates.Visible) return;
            if (v is AdapterView av)
            {
                av.Refresh();
                var sel = v is AbsSpinner sp ? sp.SelectedItemPosition : -2;
                for (int i = 0; i < av.ChildCount; i++)
                    sb.Append(' ', depth * 2 + 2).Append(i == sel ? "*[" : "[").Append(i).Append("] ").AppendLine(TextOf(av.GetChildAt(i)));
                return;
            }
            foreach (var c in Kids(v)) Line(sb, c, depth + 1);
        }
        /// <summary>The text of a page as a browser shows it: tags, scripts and styles left out, entities decoded.</summary>
        static string PageText(string html) => Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html,
            @"<(script|style)\b.*?</\1\s*>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]*>", " ")), @"\s+", " ").Trim();
        static IEnumerable<View> Kids(View v) { if (v is ViewGroup g) for (int i = 0; i < g.ChildCount; i++) yield return g.GetChildAt(i); }

        static void RenderDialog(StringBuilder sb, Dialog d)
        {
            sb.Append("Dialog: ").AppendLine(Q(d.TitleText));
            if (d is AlertDialog ad)
            {
                if (!string.IsNullOrEmpty(ad.MessageText)) sb.Append("  ").AppendLine(Q(ad.MessageText));
                if (ad.Items != null) for (int i = 0; i < ad.Items.Length; i++) sb.Append("  [").Append(i).Append("] ").AppendLine(ad.Items[i]);
            }
            if (d.ContentView != null) Line(sb, d.ContentView, 1);
            foreach (var b in d.ButtonNames) sb.Append("  (").Append(b).AppendLine(")");
        }

        /// <summary>A view of the activity or of an open dialog, by id name first, then by text, hint or view type.</summary>
        public static View Find(Activity a, string idNameOrText) => FindAll(a, idNameOrText).FirstOrDefault();

        /// <summary>Every view that matches as Find matches (id name, text, text in any case, hint, view type), shown ones first.</summary>
        public static List<View> FindAll(Activity a, string what)
        {
            var roots = new List<View> { a.Window.DecorView };
            roots.AddRange(Dialogs.Select(d => d.ContentView).Where(v => v != null));
            var all = roots.SelectMany(All).ToList();
            foreach (var match in new Func<View, bool>[] { v => Res.IdName(v.Id) == what, v => v is TextView t && t.Text == what,
                v => v is TextView t && string.Equals(t.Text?.Trim(), what.Trim(), StringComparison.OrdinalIgnoreCase),
                v => v is EditText e && e.Hint == what, v => v.GetType().Name == what })
            {
                var found = all.Where(match).OrderBy(v => v.IsShown ? 0 : 1).ToList();
                if (found.Count > 0) return found;
            }
            return new List<View>();
        }

        /// <summary>A finger on a view: down at the first point, moves, up at the last (one point, or none: a tap
        /// at its middle), through its touch listener and OnTouchEvent. False when the view does not take the down.</summary>
        public static bool Touch(View v, params (float x, float y)[] points)
        {
            if (points.Length == 0) points = new[] { (v.Width / 2f, v.Height / 2f) };
            MotionEvent E(MotionEventActions a, (float x, float y) p) => MotionEvent.Obtain(0, 0, a, p.x, p.y, 0);
            if (!v.DispatchTouchEvent(E(MotionEventActions.Down, points[0]))) return false;
            foreach (var p in points.Skip(1).Take(points.Length - 2)) v.DispatchTouchEvent(E(MotionEventActions.Move, p));
            v.DispatchTouchEvent(E(MotionEventActions.Up, points[points.Length - 1]));
            return true;
        }

        /// <summary>A finger tap on a view: the nearest view (itself or an ancestor) that takes the touch or handles
        /// clicks gets it; inside an adapter view's row the row is clicked (ItemClick). With buttonsTakeTap a Button or
        /// ImageButton keeps the tap even when it does nothing with it (no click handler, or disabled).</summary>
        public static bool Tap(View v, bool buttonsTakeTap = false)
        {
            for (var x = v; x != null; x = x.Parent as View)
            {
                if (Touch(x)) return true;
                if (x.HasClick && x.Enabled) return x.PerformClick();
                if (buttonsTakeTap && (x is Button || x is ImageButton)) return false;
                if (x.Parent is AdapterView av) { int i = av.GetPositionForView(x); return av.PerformItemClick(x, i, av.GetItemIdAtPosition(i)); }
            }
            return false;
        }

        /// <summary>Answers the top dialog: a button by its text (or positive/negative/neutral), or an item by text or index.</summary>
        public static void AnswerDialog(string buttonOrItem)
        {
            var d = Dialogs.LastOrDefault() ?? throw new InvalidOperationException("no dialog is open");
            if (!d.Answer(buttonOrItem)) throw new ArgumentException("the dialog has no button or item '" + buttonOrItem + "'");
        }

        /// <summary>The activity's options menu (OnCreateOptionsMenu + OnPrepareOptionsMenu on a fresh host menu).</summary>
        public static IList<IMenuItem> Menu(Activity a)
        {
            var m = new HostMenu();
            a.OnCreateOptionsMenu(m); a.OnPrepareOptionsMenu(m);
            lastMenu = m; lastOwner = a;
            return m.Items.Where(i => i.IsVisible).Cast<IMenuItem>().ToList();
        }
        static HostMenu lastMenu; static Activity lastOwner;
        /// <summary>Picks an options-menu item by title or id name ("home" is the action bar's up button): OnOptionsItemSelected.</summary>
        public static bool PickMenu(Activity a, string titleOrId)
        {
            if (lastOwner != a) Menu(a);
            lastOwner = null;
            var item = titleOrId == "home" ? new HostMenuItem { Id = Android.Resource.Id.Home, TitleFormatted = "home" }
                : lastMenu.Items.FirstOrDefault(i => i.IsVisible && (i.TitleFormatted == titleOrId || Res.IdName(i.ItemId) == titleOrId)) ?? throw new ArgumentException("no menu item '" + titleOrId + "'");
            return a.OnOptionsItemSelected(item);
        }
    }

    internal static class Ui
    {
        /// <summary>Runs the action on the UI thread after the delay (Handler on the main looper when there is one).</summary>
        public static void Post(Action a, long delayMs)
        {
            var l = Android.OS.Looper.MainLooper;
            if (l != null) new Android.OS.Handler(l).PostDelayed(a, delayMs);
            else if (System.Threading.SynchronizationContext.Current is System.Threading.SynchronizationContext c) c.Post(_ => a(), null);
            else a();
        }
        class WM : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
            public void AddView(View view, ViewGroup.LayoutParams p) { }
            public void RemoveView(View view) { }
        }
        public static readonly IWindowManager WindowManager = new WM();
    }
}
