// Stand-in for Android.Widget text views (Mono.Android): TextView, EditText, Button, CompoundButton,
// CheckBox, Switch, RadioButton, RadioGroup, ToggleButton. They keep text, hint, colours and checked
// state and raise their text and check events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public TextView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        string text = "";
        public string Text { get => text; set => SetText(value, BufferType.Normal); }
        public void SetText(string s, BufferType type) => Change(s ?? "");
        public void SetText(int resId) => Text = Resources.GetString(resId);
        void Change(string s)
        {
            foreach (var x in filters) if (x.FilterFormatted(new SpannableString(s), 0, s.Length, new SpannableString(""), 0, 0) is Java.Lang.ICharSequence r) s = r.ToString();
            var old = text;
            text = s;
            TextChanged?.Invoke(this, new TextChangedEventArgs(s, 0, old.Length, s.Length));
            var ed = new SpannableStringBuilder(s);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(ed));
        }
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;
        /// <summary>Host: the user pressed the keyboard's action key.</summary>
        public bool OnEditorAction(ImeAction action)
        {
            if (EditorAction == null) return false;
            var e = new EditorActionEventArgs(true, action, null); EditorAction(this, e); return e.Handled;
        }

        public string Hint { get; set; }
        public Color CurrentTextColor { get; private set; } = Color.Black;
        public void SetTextColor(Color c) => CurrentTextColor = c;
        public void SetHintTextColor(Color c) { }
        public float TextSize { get; set; } = 14;
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;
        public Typeface Typeface { get; set; }
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;
        public GravityFlags Gravity { get; set; }
        public void SetGravity(GravityFlags g) => Gravity = g;
        public InputTypes InputType { get; set; }
        IInputFilter[] filters = new IInputFilter[0];
        public void SetFilters(IInputFilter[] f) => filters = f ?? new IInputFilter[0];
        public void SetShadowLayer(float radius, float dx, float dy, Color color) { }

        public enum BufferType { Normal, Spannable, Editable }
        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public EditText(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public void SetSelection(int index) { }
    }
    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Clickable = true; }
        public Button(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public abstract class CompoundButton : Button
    {
        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CompoundButton(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        bool on;
        public virtual bool Checked
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(this, value));
                Changed?.Invoke(this);
            }
        }
        internal Action<CompoundButton> Changed;
        public virtual void Toggle() => Checked = !Checked;
        internal override void OnHostClick() => Toggle();
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(CompoundButton view, bool isChecked) { View = view; IsChecked = isChecked; }
            public CompoundButton View { get; }
            public bool IsChecked { get; }
        }
    }
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CheckBox(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RadioButton(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public override void Toggle() { if (!Checked) Checked = true; }
    }
    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Switch(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public Drawable ThumbDrawable { get; set; } = new ColorDrawable();
        public Drawable TrackDrawable { get; set; } = new ColorDrawable();
    }

    /// <summary>Checking one of its radio buttons unchecks the others.</summary>
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        int checkedId = -1;
        public override void AddView(View child, int index, ViewGroup.LayoutParams p)
        {
            base.AddView(child, index, p);
            foreach (var r in AndroidHost.Screen.All(child).OfType<RadioButton>())
            {
                r.Changed += b => { if (b.Checked) Select(b.Id); };
                if (r.Checked) Select(r.Id);
            }
        }
        void Select(int id)
        {
            if (checkedId == id) return;
            checkedId = id;
            foreach (var r in AndroidHost.Screen.All(this).OfType<RadioButton>()) if (r.Id != id && r.Checked) r.Checked = false;
        }
    }
}
