// Stand-in for Xamarin.Forms.Platform.Android (the activities that host a Forms application): plain.
// The application's current page is shown as plain Android views of the host stand-in, rebuilt
// whenever an element of it changes: Label -> TextView, Entry/Editor -> EditText, Button -> Button,
// Switch/CheckBox -> Switch/CheckBox, Image -> ImageView, ListView/Picker -> ListView/Spinner rows,
// tabbed/carousel pages -> a button per child page, layouts and content views -> LinearLayout of
// their children. Taps, typing and row taps are passed back to the elements, and Page.DisplayAlert
// opens an alert dialog.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms.Internals;
using AActivity = global::Android.App.Activity;
using AContext = global::Android.Content.Context;
using AView = global::Android.Views.View;
using AViewGroup = global::Android.Views.ViewGroup;
using W = global::Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : AActivity
    {
        PageHost host;
        protected void LoadApplication(Application application) { host?.Detach(); host = new PageHost(this, application); }
    }

    public class FormsAppCompatActivity : global::Android.Support.V7.App.AppCompatActivity
    {
        PageHost host;
        protected void LoadApplication(Application application) { host?.Detach(); host = new PageHost(this, application); }
    }

    internal sealed class PageHost
    {
        static PageHost current;
        readonly AActivity activity;
        readonly Application app;
        readonly List<Action> detach = new List<Action>();
        Page appeared;
        bool queued, live = true;

        public PageHost(AActivity activity, Application app)
        {
            this.activity = activity; this.app = app; current = this;
            app.PropertyChanged += AppChanged;
            // Only Start is sent to the application; Xamarin.Forms also sends Sleep and Resume as
            // the activity pauses and resumes.
            app.SendStart();
            Show();
        }

        void AppChanged(object s, PropertyChangedEventArgs e) { if (e.PropertyName == nameof(Application.MainPage)) Queue(); }

        public void Detach() { live = false; app.PropertyChanged -= AppChanged; Unwatch(); }

        void Unwatch() { foreach (var d in detach) d(); detach.Clear(); }

        void Queue()
        {
            if (queued || !live) return;
            queued = true;
            new global::Android.OS.Handler(global::Android.OS.Looper.MainLooper).Post(() => { queued = false; if (live) Show(); });
        }

        void Show()
        {
            Unwatch();
            var page = app.MainPage;
            var shown = Current(page);
            if (shown != null && !string.IsNullOrEmpty(shown.Title)) activity.Title = shown.Title;
            activity.SetContentView(page == null ? new W.LinearLayout(activity) : Render(activity, page));
            if (shown == appeared) return;
            appeared?.SendDisappearing();
            appeared = shown;
            shown?.SendAppearing();
        }

        static Page Current(Page p) => p switch
        {
            NavigationPage n => Current(n.CurrentPage),
            FlyoutPage f => Current(f.Detail),
            _ => p,
        };

        void Watch(Element e)
        {
            PropertyChangedEventHandler h = (s, a) => Queue();
            e.PropertyChanged += h;
            detach.Add(() => e.PropertyChanged -= h);
        }

        AView Render(AContext c, Element e)
        {
            if (e == null) return new AView(c);
            if (e is Page pg) pg.IsPlatformEnabled = true; // pages send their alerts once shown
            Watch(e);
            AView v;
            switch (e)
            {
                case CarouselPage cp: v = Tabs(c, cp.Children, cp.CurrentPage, k => cp.CurrentPage = (ContentPage)k); break;
                case TabbedPage tp: v = Tabs(c, tp.Children, tp.CurrentPage, k => tp.CurrentPage = k); break;
                case Page p when Current(p) != p: v = Render(c, Current(p)); break;
                case ContentPage p: v = Group(c, new Element[] { p.Content }, true); break;
                case Label l: v = new W.TextView(c) { Text = l.Text ?? l.FormattedText?.ToString() ?? "" }; break;
                case Entry en: v = Edit(c, en.Text, en.Placeholder, t => en.Text = t); break;
                case Editor ed: v = Edit(c, ed.Text, ed.Placeholder, t => ed.Text = t); break;
                case Button b:
                    var bv = new W.Button(c) { Text = b.Text ?? "" };
                    bv.Click += (s, a) => b.SendClicked();
                    v = bv; break;
                case Switch sw:
                    var swv = new W.Switch(c) { Checked = sw.IsToggled };
                    swv.CheckedChange += (s, a) => sw.IsToggled = a.IsChecked;
                    v = swv; break;
                case CheckBox cb:
                    var cbv = new W.CheckBox(c) { Checked = cb.IsChecked };
                    cbv.CheckedChange += (s, a) => cb.IsChecked = a.IsChecked;
                    v = cbv; break;
                // The image's source is never loaded, so the ImageView stays empty, where
                // Xamarin.Forms shows the image.
                case Image _: v = new W.ImageView(c); break;
                case ListView lv: v = List(c, lv); break;
                case Picker pk: v = Picker(c, pk); break;
                case ScrollView sv: v = Group(c, new Element[] { sv.Content }, true); break;
                case ContentView cv: v = Group(c, new Element[] { cv.Content }, true); break;
                case StackLayout sl: v = Group(c, sl.Children, sl.Orientation == StackOrientation.Vertical); break;
                case Layout l: v = Group(c, l.LogicalChildren, true); break;
                default: v = new AView(c); break;
            }
            // Only visibility and the enabled state carry over; sizes, margins, padding, colors
            // and fonts set on the element are not applied, unlike Xamarin.Forms.
            if (e is VisualElement ve)
            {
                if (!ve.IsVisible) v.Visibility = global::Android.Views.ViewStates.Gone;
                if (!ve.IsEnabled) v.Enabled = false;
            }
            if (e is View fv)
                foreach (var tap in fv.GestureRecognizers.OfType<TapGestureRecognizer>())
                    v.Click += (s, a) => tap.SendTapped(fv);
            return v;
        }

        AView Group(AContext c, IEnumerable<Element> children, bool vertical)
        {
            var g = new W.LinearLayout(c) { Orientation = vertical ? W.Orientation.Vertical : W.Orientation.Horizontal };
            foreach (var k in children.ToList()) if (k != null) g.AddView(Render(c, k));
            return g;
        }

        /// <summary>A tabbed or carousel page: a row of buttons, one per child page (its title), then the current page.</summary>
        AView Tabs(AContext c, IEnumerable<Page> children, Page currentPage, Action<Page> select)
        {
            var row = new W.LinearLayout(c) { Orientation = W.Orientation.Horizontal };
            foreach (var k in children.ToList())
            {
                var b = new W.Button(c) { Text = k.Title ?? "" };
                b.Click += (s, a) => select(k);
                row.AddView(b);
            }
            var g = new W.LinearLayout(c) { Orientation = W.Orientation.Vertical };
            g.AddView(row);
            g.AddView(Render(c, currentPage));
            return g;
        }

        static AView Edit(AContext c, string text, string placeholder, Action<string> set)
        {
            var et = new W.EditText(c) { Text = text ?? "", Hint = placeholder ?? "" };
            et.TextChanged += (s, a) => set(et.Text);
            return et;
        }

        AView List(AContext c, ListView lv)
        {
            var cells = lv.TemplatedItems;
            System.Collections.Specialized.NotifyCollectionChangedEventHandler h = (s, a) => Queue();
            cells.CollectionChanged += h;
            detach.Add(() => cells.CollectionChanged -= h);
            var rows = Enumerable.Range(0, cells.Count).Select(i => cells[i]).ToList();
            var list = new W.ListView(c) { Adapter = new Rows(rows.Count, i => Cell(c, rows[i])) };
            list.ItemClick += (s, a) => lv.NotifyRowTapped(a.Position, rows[a.Position]);
            return list;
        }

        /// <summary>
        /// Cells other than ViewCell and TextCell, such as ImageCell, SwitchCell and EntryCell,
        /// show only their binding context's text, where Xamarin.Forms draws each kind of cell.
        /// </summary>
        AView Cell(AContext c, Cell cell) => cell switch
        {
            ViewCell vc => Render(c, vc.View),
            TextCell tc => new W.TextView(c) { Text = string.IsNullOrEmpty(tc.Detail) ? tc.Text ?? "" : tc.Text + "\n" + tc.Detail },
            _ => new W.TextView(c) { Text = cell?.BindingContext?.ToString() ?? "" },
        };

        AView Picker(AContext c, Picker pk)
        {
            var items = pk.Items.ToList();
            var sp = new W.Spinner(c) { Adapter = new Rows(items.Count, i => new W.TextView(c) { Text = items[i] }) };
            if (pk.SelectedIndex >= 0) sp.SetSelection(pk.SelectedIndex);
            sp.ItemSelected += (s, a) => pk.SelectedIndex = a.Position;
            return sp;
        }

        /// <summary>Rows of a list or spinner, each view made by a function of its position.</summary>
        sealed class Rows : W.BaseAdapter
        {
            readonly int count; readonly Func<int, AView> make;
            public Rows(int count, Func<int, AView> make) { this.count = count; this.make = make; }
            public override int Count => count;
            public override Java.Lang.Object GetItem(int position) => null;
            public override long GetItemId(int position) => position;
            public override AView GetView(int position, AView convertView, AViewGroup parent) => make(position);
        }

        /// <summary>Page.DisplayAlert: an alert dialog on the activity that shows the page.</summary>
        internal static void ShowAlert(AlertArguments args)
        {
            var ctx = (AContext)current?.activity ?? Forms.Context;
            var b = new global::Android.App.AlertDialog.Builder(ctx).SetTitle(args.Title ?? "").SetMessage(args.Message ?? "");
            if (args.Accept != null) b.SetPositiveButton(args.Accept, (s, e) => args.SetResult(true));
            b.SetNegativeButton(args.Cancel ?? "", (s, e) => args.SetResult(false));
            b.Show();
        }
    }
}
