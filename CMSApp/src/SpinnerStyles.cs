using System.Collections.Generic;
using Android.App;
using Android.Widget;

namespace CMSApp
{
    /// <summary>
    /// Fills form spinners. The adapter holds the items in the order given, so an ItemSelected
    /// position indexes that list; the placeholder stands as the spinner's prompt.
    /// </summary>
    public static class SpinnerStyles
    {
        public enum SpinnerItemType { Unspecified, Normal, DropDown }

        public static void FillAndStyleSpinner(Activity context, Spinner spinner, List<string> items, string placeholder)
        {
            spinner.Prompt = placeholder;
            spinner.Adapter = new GenericListAdapter<string>(context, items, (item, index, textView) => textView.Text = item);
        }
    }
}
