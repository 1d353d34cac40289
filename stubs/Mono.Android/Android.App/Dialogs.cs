// Stand-in for Android.App dialogs (Mono.Android): Dialog, AlertDialog (+Builder), DatePickerDialog.
// Shown dialogs are listed in AndroidHost.Screen.Dialogs; their buttons are real Button views and
// AndroidHost.Screen.AnswerDialog presses a button or picks an item, calling the app's handler.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Dialog(Context context) { Context = context; Window = new Window(context); }
        /// <summary>
        /// The theme is ignored in this stub, unlike the real Dialog, which applies it.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context) { }
        public Context Context { get; }
        public Window Window { get; }
        public bool IsShowing { get; private set; }
        bool created;
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        internal void EnsureCreated() { if (!created) { created = true; OnCreate(null); } }
        public virtual void Show()
        {
            EnsureCreated();
            if (IsShowing) return;
            IsShowing = true;
            lock (AndroidHost.Screen.Dialogs) AndroidHost.Screen.Dialogs.Add(this);
        }
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (AndroidHost.Screen.Dialogs) AndroidHost.Screen.Dialogs.Remove(this);
        }
        /// <summary>
        /// Hide dismisses here, which takes the dialog off AndroidHost.Screen.Dialogs; the real
        /// Dialog.Hide only hides the window and leaves the dialog undismissed, so it can be shown
        /// again.
        /// </summary>
        public void Hide() => Dismiss();
        public virtual void Cancel() => Dismiss();
        internal bool Cancelable = true;
        public void SetCancelable(bool flag) => Cancelable = flag;
        internal string TitleText;
        public virtual void SetTitle(string title) => TitleText = title;
        public virtual void SetTitle(int titleId) => SetTitle(Context.Resources.GetString(titleId));
        public void SetContentView(int layoutResId) => Window.SetContentView(layoutResId);
        public void SetContentView(View view) => Window.SetContentView(view);
        public View FindViewById(int id) => Window.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);

        /// <summary>The dialog's own views (content frame), for the host's screen text.</summary>
        internal virtual View ContentView => Window.ContentFrame.ChildCount > 0 ? Window.ContentFrame : null;
        internal virtual IEnumerable<string> ButtonNames => Enumerable.Empty<string>();
        /// <summary>Host: "back" cancels a cancelable dialog; subclasses answer buttons and items.</summary>
        internal virtual bool Answer(string s)
        {
            if (s == "back") { if (Cancelable) Cancel(); return true; }
            return false;
        }
    }

    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context) { }
        /// <summary>
        /// The theme is ignored, as it is for Dialog.
        /// </summary>
        protected AlertDialog(Context context, int themeResId) : base(context) { }
        internal string MessageText;
        internal string[] Items;
        internal EventHandler<DialogClickEventArgs> ItemsHandler;
        readonly SortedDictionary<int, Button> buttons = new SortedDictionary<int, Button>();
        public Drawable Icon { get; private set; }
        public void SetMessage(string message) => MessageText = message;
        public void SetIcon(int resId) => Icon = resId == 0 ? null : AndroidHost.Res.Drawable(resId);
        public void SetIcon(Drawable icon) => Icon = icon;
        public void SetView(View view) => Window.SetContentView(view);
        /// <summary>
        /// The four values become the view's own padding, unlike the real AlertDialog, which puts
        /// them as spacing around the view.
        /// </summary>
        public void SetView(View view, int left, int top, int right, int bottom) { view.SetPadding(left, top, right, bottom); SetView(view); }
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var b = new Button(Context) { Text = text, Id = whichButton };
            b.Click += (s, e) => { handler?.Invoke(this, new DialogClickEventArgs(whichButton)); Dismiss(); };
            buttons[-whichButton] = b;
        }
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(-1, text, handler);
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(-2, text, handler);
        /// <summary>The Button for -1 positive, -2 negative, -3 neutral (null if not set).</summary>
        public Button GetButton(int whichButton) => buttons.TryGetValue(-whichButton, out var b) ? b : null;
        internal override IEnumerable<string> ButtonNames => buttons.Values.Select(b => b.Text);
        internal override bool Answer(string s)
        {
            var b = buttons.Values.FirstOrDefault(x => string.Equals(x.Text, s, StringComparison.OrdinalIgnoreCase))
                ?? (s == "positive" ? GetButton(-1) : s == "negative" ? GetButton(-2) : s == "neutral" ? GetButton(-3) : null);
            if (b != null) { b.PerformClick(); return true; }
            if (Items != null)
            {
                var i = Array.FindIndex(Items, x => string.Equals(x, s, StringComparison.OrdinalIgnoreCase));
                if (i < 0 && int.TryParse(s, out var n) && n >= 0 && n < Items.Length) i = n;
                if (i >= 0)
                {
                    ItemsHandler?.Invoke(this, new DialogClickEventArgs(i));
                    Dismiss();
                    return true;
                }
            }
            return base.Answer(s);
        }

        public class Builder : Java.Lang.Object
        {
            readonly List<Action<AlertDialog>> steps = new List<Action<AlertDialog>>();
            public Builder(Context context) { Context = context; }
            /// <summary>
            /// The theme is ignored in this stub, so every dialog it builds has the default look.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context) { }
            public Context Context { get; }
            Builder Do(Action<AlertDialog> a) { steps.Add(a); return this; }
            string S(int id) => Context.Resources.GetString(id);
            public Builder SetTitle(string title) => Do(d => d.SetTitle(title));
            public Builder SetTitle(int titleId) => SetTitle(S(titleId));
            public Builder SetMessage(string message) => Do(d => d.SetMessage(message));
            public Builder SetMessage(int messageId) => SetMessage(S(messageId));
            public Builder SetIcon(int iconId) => Do(d => d.SetIcon(iconId));
            public Builder SetIcon(Drawable icon) => Do(d => d.SetIcon(icon));
            public Builder SetView(View view) => Do(d => d.SetView(view));
            public Builder SetView(int layoutResId) => Do(d => d.SetView(LayoutInflater.From(Context).Inflate(layoutResId, null)));
            public Builder SetCancelable(bool cancelable) => Do(d => d.SetCancelable(cancelable));
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Do(d => d.SetButton(-1, text, handler));
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(S(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Do(d => d.SetButton(-2, text, handler));
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(S(textId), handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Do(d => d.SetButton(-3, text, handler));
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton(S(textId), handler);
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) => Do(d => { d.Items = items; d.ItemsHandler = handler; });
            public Builder SetItems(int itemsId, EventHandler<DialogClickEventArgs> handler) => SetItems(Context.Resources.GetStringArray(itemsId), handler);
            public AlertDialog Create() { var d = new AlertDialog(Context); foreach (var s in steps) s(d); return d; }
            public AlertDialog Show() { var d = Create(); d.Show(); return d; }
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        readonly IOnDateSetListener listener;
        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base(context)
        {
            this.listener = listener;
            DatePicker = new DatePicker(context); DatePicker.UpdateDate(year, month, dayOfMonth);
            SetView(DatePicker);
            SetButton(-1, context.Resources.GetString(Android.Resource.String.Ok), (s, e) => this.listener?.OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
            SetButton(-2, context.Resources.GetString(Android.Resource.String.Cancel), null);
        }
        public DatePicker DatePicker { get; }
        public void UpdateDate(int year, int month, int dayOfMonth) => DatePicker.UpdateDate(year, month, dayOfMonth);
        /// <summary>Host: a date "yyyy-MM-dd" sets the picker and presses OK.</summary>
        internal override bool Answer(string s)
        {
            if (DateTime.TryParseExact(s, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var d))
            { DatePicker.UpdateDate(d.Year, d.Month - 1, d.Day); return base.Answer("positive"); }
            return base.Answer(s);
        }
        public interface IOnDateSetListener : IJavaObject { void OnDateSet(DatePicker view, int year, int month, int dayOfMonth); }
    }
}
