// Stand-in for Android.Text and Android.Text.Method (Mono.Android): Html, spanned/editable text, text
// change event args, input types, the length filter and LinkMovementMethod.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence { }
    public interface IEditable : ICharSequence { }

    /// <summary>Text that keeps its characters (spans are not kept).</summary>
    public class SpannableString : Java.Lang.Object, ISpanned
    {
        readonly string s;
        public SpannableString(string text) { s = text ?? ""; }
        public SpannableString(ICharSequence text) : this(text?.ToString()) { }
        public char CharAt(int index) => s[index];
        public int Length() => s.Length;
        public override string ToString() => s;
    }
    public class SpannableStringBuilder : SpannableString, IEditable
    {
        public SpannableStringBuilder(string text) : base(text) { }
    }

    public static class Html
    {
        /// <summary>The text of an HTML fragment: &lt;br&gt; and block ends become line breaks, tags are dropped, entities decoded.</summary>
        public static ISpanned FromHtml(string source)
        {
            // Unlike Android, which keeps styling spans and may leave trailing paragraph breaks,
            // this returns plain trimmed text, and newlines already in the source stay as line
            // breaks instead of being read as spaces.
            var t = Regex.Replace(source ?? "", @"<br\s*/?>|</p>|</div>|</h\d>|</li>", "\n", RegexOptions.IgnoreCase);
            t = Regex.Replace(t, @"<[^>]*>", "");
            t = Regex.Replace(System.Net.WebUtility.HtmlDecode(t), @"[ \t\r]+", " ");
            return new SpannableString(t.Trim());
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public interface IInputFilter : IJavaObject { ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend); }
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            int keep = Max - (dest.Length() - (dend - dstart));
            return keep >= end - start ? null : new SpannableString(keep <= 0 ? "" : source.ToString().Substring(start, keep));
        }
    }

    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
        TextVariationEmailAddress = 32, TextVariationPassword = 128, TextVariationVisiblePassword = 144, TextVariationPersonName = 96, TextVariationUri = 16,
        TextFlagCapSentences = 16384, TextFlagCapWords = 8192, TextFlagMultiLine = 131072, TextFlagNoSuggestions = 524288,
        NumberFlagSigned = 4096, NumberFlagDecimal = 8192, NumberVariationPassword = 16
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : IJavaObject { }
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        /// <summary>
        /// The instance has no behaviour here, whereas on Android it makes links in the text
        /// clickable.
        /// </summary>
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}
