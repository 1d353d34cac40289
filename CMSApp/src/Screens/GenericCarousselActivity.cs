/*
 * Shows the images that the base class collects as a swipeable pager. OnCreate hands the layout to
 * OnInit, and the base class then calls OnDataCollected with the items in their collection order.
 * OnDataCollected binds a PageAdapter and jumps to the requested index. Each page is built in code
 * when the pager asks for it and removed when the pager drops it. Its picture is downloaded
 * asynchronously into that page's ImageView.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Android.App;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using Object = Java.Lang.Object;

namespace CMSApp
{
	/// <summary>
	/// Full-screen swipe carousel of the images that GenericImagingBaseActivity collects (one page
	/// per image: picture, title, text), opened at the "TargetIndex" extra.
	/// </summary>
	[Activity (Label = "GenericCarousselActivity")]
	public class GenericCarousselActivity : GenericImagingBaseActivity
	{
		ViewPager pager;

		public GenericCarousselActivity () : base ()
		{
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// The content view is null because a layout id, not -1, is passed.
			OnInit (bundle, Resource.Layout.generic_caroussel, null);
		}

		public override void OnDataCollected (List<KeyValuePair<ContentObject, ContribConnection>> Items, bool ContainsContribConnections)
		{
			pager = FindViewById<ViewPager> (Resource.Id.viewPager);
			pager.Adapter = new PageAdapter (this, Items);
			int index = Intent.GetIntExtra ("TargetIndex", 0);
			// Page 0 is already the default. Out-of-range values, e.g. 5 with 3 items, are ignored
			// and leave the first page showing.
			if (index > 0 && index < Items.Count)
				pager.SetCurrentItem (index, false);
		}

		class PageAdapter : PagerAdapter
		{
			readonly GenericCarousselActivity owner;
			readonly List<KeyValuePair<ContentObject, ContribConnection>> items;

			public PageAdapter (GenericCarousselActivity owner, List<KeyValuePair<ContentObject, ContribConnection>> items)
			{
				this.owner = owner;
				this.items = items;
			}

			public override int Count {
				get { return items.Count; }
			}

			public override bool IsViewFromObject (View view, Object objectValue)
			{
				// The page view itself is the key object that InstantiateItem returns.
				return view == objectValue;
			}

			public override Object InstantiateItem (ViewGroup container, int position)
			{
				// With a connection the picture comes from the connection's file, otherwise from
				// the item's own image.
				var item = CreateImageItem (owner.Base, owner.Section, items [position].Key, items [position].Value);
				var page = new LinearLayout (owner.Base) { Orientation = Orientation.Vertical };
				var image = new ImageView (owner.Base);
				// Height 0 with weight 1 makes the image fill the height left over by the title
				// and text below it.
				image.LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, 0, 1f);
				page.AddView (image);
				var title = new TextView (owner.Base) { Text = item.Title };
				title.SetTextColor (Utils.GetAppColor1 ());
				page.AddView (title);
				// Items of the section's own list carry their text; album images only a title.
				if (items [position].Value == null && !string.IsNullOrEmpty (items [position].Key.Body))
					page.AddView (new TextView (owner.Base) { Text = Regex.Replace (items [position].Key.Body, "<[^>]*>", string.Empty) });
				container.AddView (page);
				// Without an image address the ImageView stays empty.
				if (!string.IsNullOrEmpty (item.ImageUrl))
					HttpImageToImageViewDownloader.Create (owner.BaseAsActivity, item.ImageUrl, image).DownloadImage_ASync ();
				return page;
			}

			public override void DestroyItem (ViewGroup container, int position, Object objectValue)
			{
				// Removes the view the pager drops, so the container only keeps pages still in
				// use.
				container.RemoveView ((View)objectValue);
			}
		}
	}
}
