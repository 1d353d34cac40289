// Stand-in for Android.Views.InputMethods (Mono.Android): the soft keyboard; there is none, showing it
// focuses the view.
using System;
using Android.OS;

namespace Android.Views.InputMethods
{
    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7 }
    [Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
    [Flags] public enum ShowFlags { Implicit = 1, Forced = 2 }
    public sealed class InputMethodManager : Java.Lang.Object
    {
        InputMethodManager() { }
        internal static readonly InputMethodManager Instance = new InputMethodManager();
        /// <summary>
        /// Always true here; the platform reports whether anything was hidden.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
        public bool ShowSoftInput(View view, ShowFlags flags) => view?.RequestFocus() ?? false;
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { }
    }
}
