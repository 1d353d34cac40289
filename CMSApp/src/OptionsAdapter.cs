/*
 * Displays a fixed array of OptionsItem entries, each as a row with its text and drawable. GetView
 * inflates a new row on every call, ignoring convertView. Positions index straight into the array,
 * and GetItem and GetItemId echo them back.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using System;
using Android.Graphics;
using MobileCMS_DTO.Objects;
using System.Linq;

namespace CMSApp
{
    public class OptionsAdapter : BaseAdapter
    {
        private Activity context;
        private OptionsItem[] Options;

        public OptionsAdapter(Activity context, OptionsItem[] Options)
        {
            this.context = context;
            this.Options = Options;
        }

        public override int Count
        {
            get { return Options.Count(); }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var inflater = context.LayoutInflater;
            var view = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(context, Resource.Layout.mob_mgn_options_item, parent,false);
            var txtTitle = view.FindViewById<TextView>(Resource.Id.txt_title);
            var image = view.FindViewById<ImageView>(Resource.Id.icon);
            txtTitle.SetText(Options[position].Text, Android.Widget.TextView.BufferType.Normal);
            // DrawableId is passed as it is, including the -1 default when an item was created
            // with text only.
            image.SetImageResource(Options[position].DrawableId);
            return view;
        }

        /// <summary>
        /// Text and drawable resource id for one row. The parameterless constructor leaves Text
        /// null and DrawableId 0, while the two-argument one defaults DrawableId to -1.
        /// </summary>
        public class OptionsItem
        {
            public OptionsItem() { }
            public OptionsItem(string Text, int DrawableId = -1)
            {
                this.Text = Text;
                this.DrawableId = DrawableId;
            }

            public int DrawableId { get; set; }
            public string Text { get; set; }
        }
    }
}
