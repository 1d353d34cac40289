/*
 * Pages images through an Android ViewPager and shows a list of on/off switches for interest
 * categories. ImageAdapter builds each page from either a ContentObject list or a
 * ContribConnection list, chosen by the section type, and loads its image through the cache
 * manager. When pages go away it tells ImageObjects.I to drop the related entries.
 * InterestZonesAdapter inflates a row for each Category, sets each switch from the item's
 * ContribConnection1 flag and raises OnSwitchFlipped when the user toggles a row. Its RefreshState
 * methods push the data back onto rows that are already on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

using Android.Views;
using Android.Widget;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO;
using Velrivel.CMSApi;
using Velrivel.Core;
using Velrivel.Core.PCL;
using Android.Locations;
using Android.Provider;
using Android;
using static Android.Support.V4.Widget.DrawerLayout;
using Android.Support.V4.View;
using static Android.Views.ViewTreeObserver;
using Android.Support.V4.App;
using Android.Support.V7.Widget;

namespace CMSApp
{
    public class ImageAdapter : PagerAdapter
    {
        /// <summary>
        /// Each constructor fills only one of these two lists, so the other stays null for the
        /// adapter's whole life.
        /// </summary>
        private List<ContentObject> Items { get; set; }
        private List<ContribConnection> ContribItems { get; set; }

        private Android.App.Activity context;
        AppSection Section = null;

        BaseActivityV2 AttachedFrag;

        public ImageAdapter(Android.App.Activity c, List<ContentObject> data, AppSection section, BaseActivityV2 BaseFrag)
        {
            context = c;
            Items = data;
            Section = section;
            AttachedFrag = BaseFrag;
            // Both constructors call this, so every new adapter first asks ImageObjects.I to
            // release any items registered under this adapter instance.
            ClearList();
        }

        public ImageAdapter(Android.App.Activity c, List<ContribConnection> data, AppSection section, BaseActivityV2 BaseFrag)
        {
            context = c;
            ContribItems = data;
            Section = section;
            AttachedFrag = BaseFrag;
            ClearList();
        }

        private void ClearList()
        {
            ImageObjects.I.DestroyAllItems(this);
        }

        /// <summary>
        /// Clears and disposes the ViewImageViewer inside the page and removes the page from the
        /// pager.
        /// </summary>
        public override void DestroyItem(ViewGroup collection, int position, Java.Lang.Object viewObj)
        {
            View view = (View)viewObj;
            ViewImageViewer Img = view.FindViewById(Resource.Id.ImgViewer) as ViewImageViewer;
            Img.Clear();

            collection.RemoveView(view);

            if (view.Tag != null)
            {
                // The int tag plus this adapter's hash code forms the key for
                // ImageObjects.I.DestroyItem, so keys stay apart between adapter instances.
                int myTag = (int)view.Tag;
                ImageObjects.I.DestroyItem(this.GetHashCode() + (myTag));
            }

            Img.Dispose();
        }

        public override bool IsViewFromObject(View p0, Java.Lang.Object p1)
        {
            // CreateItem returns the page layout itself as the key object, so a reference
            // comparison is enough to match a view with its key.
            return p0 == p1;
        }

        public override int Count
        {
            get
            {
                // ProfileImage, Gallery and Video sections count the ContentObject list; every
                // other section type counts the ContribConnection list.
                if (Section.SectionType == ContentType.ProfileImage ||
                    Section.SectionType == ContentType.Gallery ||
                    Section.SectionType == ContentType.Video)
                    return Items.Count;
                else
                    return ContribItems.Count;
            }
        }

        public ContentObject GetItemAtPosition(int position)
        {
            // Returns null when the adapter was built from ContribConnection data.
            if (Items != null)
                return Items[position];
            else
                return null;
        }

        public ContribConnection GetContribItemAtPosition(int position)
        {
            if (ContribItems != null)
                return ContribItems[position];
            else
                return null;
        }

        public override Java.Lang.Object InstantiateItem(View convertView, int position)
        {
            return CreateItem(null, convertView, position);
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup parent, int position)
        {
            return CreateItem(parent, null, position);
        }

        /// <summary>
        /// Exactly one of CO and CC ends up set, depending on which list the constructor filled;
        /// both are passed on to DataHelper.GetImageUrl.
        /// </summary>
        private Java.Lang.Object CreateItem(ViewGroup parent, View convertView, int position)
        {
            ContribConnection CC = null;
            ContentObject CO = null;
            if (Items == null)
            {
                CC = ContribItems[position];
            }
            else
            {
                CO = Items[position];
            }



            // A gallery_item layout is inflated with app config colors unless a view is supplied
            // to reuse.
            RelativeLayout imageLayout = convertView == null ? VelrivelInflaterHelper.InflateAndApplyAppconfigColors(context, Resource.Layout.gallery_item, parent, false) as RelativeLayout : convertView as RelativeLayout;

            var btnLayout = imageLayout.FindViewById(Resource.Id.RltGallery);

            // The button layout is made visible only for stadium apps; otherwise it keeps whatever
            // visibility the layout gives it.
            if (Configuration.I.AppConfig.AppType == AppTypes.Stadium)
                btnLayout.Visibility = ViewStates.Visible;

            TextView ImageTextLbl = imageLayout.FindViewById(Resource.Id.txtImgLbl) as TextView;
            // Grid sections hide the caption; every other section shows the content title.
            if (Section.SectionType == ContentType.GalleryGrid)
                ImageTextLbl.Visibility = ViewStates.Gone;
            else
            {
                ImageTextLbl.Text = CO.Title;
            }
            List<View> AllOfThem = new List<View>();
            for (int c = 0; c < imageLayout.ChildCount; c++)
                AllOfThem.Add(imageLayout.GetChildAt(c));

            ViewImageViewer CVIV = imageLayout.FindViewById(Resource.Id.ImgViewer) as ViewImageViewer;


            string CropFormat = DataHelper.GetImageUrl(Section, CO, CC);

            // Grid cells fall back to the N/A asset image when loading fails, and other pages fall
            // back to the generic image icon.
            if (Section.SectionType == ContentType.GalleryGrid)
                CVIV.SetFailedImage(ResourceHelper.GetAssetImage_NA(context));
            else
                CVIV.SetFailedImage(Resource.Drawable.image_icon);

            // The HTTP URL is swapped for its cached file URL before it reaches the viewer.
            CropFormat = CacheManager.I.GetCachedFileURLForHttpURL(CropFormat);
            CVIV.SetImageURL(CropFormat);

            // When a host activity is given, the viewer is tied to its destroy event.
            if (AttachedFrag != null)
                CVIV.AttachOnDestroyTo(AttachedFrag);

            // The page goes in at child index 0 of the pager, and the same layout is returned as
            // the page key.
            parent.AddView(imageLayout, 0);

            return imageLayout;
        }

        public override Android.OS.IParcelable SaveState()
        {
            // No pager state is saved, and RestoreState, StartUpdate and FinishUpdate do nothing.
            return null;
        }

        public override void FinishUpdate(ViewGroup arg0)
        {

        }

        public override void RestoreState(Android.OS.IParcelable arg0, Java.Lang.ClassLoader arg1)
        {

        }

        public override void StartUpdate(ViewGroup arg0)
        {

        }
    }

    /// <summary>
    /// List adapter that shows one labelled switch for each category, with each category cast to
    /// ContribContentObject.
    /// </summary>
    public class InterestZonesAdapter : BaseAdapter
    {
        /// <summary>
        /// Static so that every instance shares both drawables, which are loaded once, the first
        /// time any instance is built.
        /// </summary>
        private static Android.Graphics.Drawables.Drawable DisabledButtonDr = null;
        private static Android.Graphics.Drawables.Drawable EnabledButtonDr = null;

        Android.App.Activity context;
        List<Category> items;

        public InterestZonesAdapter(Android.App.Activity context, List<Category> items)
        {
            if (EnabledButtonDr == null)
            {
                EnabledButtonDr = Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.profile_save_enabled);
                // The enabled drawable is tinted by multiplying it with the AppColor1 config
                // color.
                EnabledButtonDr.SetColorFilter(Helper.GetColorForString(Configuration.I.GetValue("AppColor1")), Android.Graphics.PorterDuff.Mode.Multiply);
            }

            if (DisabledButtonDr == null)
                DisabledButtonDr = Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.profile_save_disabled);

            this.context = context;
            this.items = items;
        }

        #region EventHandlers
        public delegate void SwitchFlippedHandler(int Index);
        public event SwitchFlippedHandler OnSwitchFlipped;
        #endregion

        public override int Count
        {
            // The predicate accepts every item, so this equals items.Count.
            get { return items.Count((arg) => { return true; }); }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // The position itself is returned as the item, boxed as a Java object.
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Shared by every row. It blocks OnSwitchFlipped while GetView sets a switch from data
        /// instead of from the user.
        /// </summary>
        bool EnableInvoke = false;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            LayoutInflater inflater = context.LayoutInflater;
            // A fresh row is inflated on every call and convertView is not reused.
            View rowView = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(context, Resource.Layout.interest_zones_item, parent, false);
            TextView Label = rowView.FindViewById<TextView>(Resource.Id.Text1);
            Label.SetText(((ContribContentObject)items[position]).Name.ToString(), TextView.BufferType.Normal);

            var Switch = rowView.FindViewById<SwitchCompat>(Resource.Id.Text2);
            EnableInvoke = false;
            SingleRefreshState(rowView, position);
            SwitchStyles.StyleSwitch(Switch);

            //This stops some risk of refreshing the listview and ending up with overlapping event handlers
            if (rowView.Tag == null)
            {

                Label.Click += (object sender, EventArgs e) =>
                {
                    // Tapping the label flips the switch, which raises CheckedChange and therefore
                    // OnSwitchFlipped.
                    Switch.Checked = !Switch.Checked;
                };

                Switch.CheckedChange += (sender, e) =>
                {
                    SwitchStyles.StyleSwitch(Switch);
                    if (EnableInvoke)
                        if (OnSwitchFlipped != null)
                        {
                            // The tag is read when the event fires, so it gives the position
                            // stored at the end of GetView.
                            OnSwitchFlipped.Invoke((int)rowView.Tag);
                        }
                };
            }
            EnableInvoke = true;
            rowView.Tag = position;
            return rowView;
        }

        private Android.Graphics.Drawables.Drawable GetCheckImage(int index)
        {
            // A ContribConnection1 value of 1 picks the tinted enabled drawable; any other value
            // picks the disabled one.
            return ((ContribContentObject)items[index]).ContribConnection1 == 1 ? EnabledButtonDr : DisabledButtonDr;
        }

        public void RefreshStates(Android.Widget.ListView listview)
        {
            // Walks every adapter position, including rows not on screen; RefreshState skips
            // those.
            for (int c = 0; c < listview.Count; c++)
            {
                RefreshState(listview, c);
            }
        }

        private void SingleRefreshState(View itemview, int index)
        {
            var Switch = itemview.FindViewById<SwitchCompat>(Resource.Id.Text2);
            // The switch is on only when ContribConnection1 equals 1.
            if (((ContribContentObject)items[index]).ContribConnection1 == 1)
            {
                Switch.Checked = true;
            }
            else
            {
                Switch.Checked = false;
            }
        }

        public void RefreshState(Android.Widget.ListView listview, int index)
        {
            // Child index maths only holds when this adapter feeds the list.
            if (listview.Adapter != this)
                throw new Exception("the list must contain this adapter");

            // Adapter positions map to on-screen children by offset. With FirstVisiblePosition 5,
            // index 7 is child 2. Rows out of view give null and are skipped.
            var itemView = listview.GetChildAt(index - listview.FirstVisiblePosition);
            if (itemView != null)
                SingleRefreshState(itemView, index);
        }
    }

}
