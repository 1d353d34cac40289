using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Velrivel.CMSApi;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;

namespace CMSApp
{
	/// <summary>
	/// Base of the image screens (gallery grid, carousel). OnInit shows the content and collects
	/// the section's images: for a photo album (Configuration.I.CurrentPhotoGalleryObject) its
	/// connected images, otherwise one image per content item of the section; the subclass gets
	/// them in OnDataCollected, in the same order on every screen (carousel indexes rely on it).
	/// </summary>
	public class GenericImagingBaseActivity : BaseVelrivelActivity
	{
		/// <summary>
		/// The app's grid, reachable as GenericImagingBaseActivity.ViewAutoGrid.
		/// </summary>
		public class ViewAutoGrid : CMSApp.ViewAutoGrid
		{
			public ViewAutoGrid (Context context) : base (context)
			{
			}
		}

		public class ImageItem : ShareItem
		{
			public string Title { get; set; }
		}

		/// <summary>
		/// The album whose images are shown, or null when the items are the section's own.
		/// </summary>
		public ContentObject ContentObject { get; private set; }

		public GenericImagingBaseActivity () : base ()
		{
		}

		public void OnInit (Bundle bundle, int layoutId, View content)
		{
			if (layoutId != -1)
				SetView (layoutId);
			else
				SetView (content);
			AppSection section = Section ?? WebViewPageActivity.GetPageSection (Intent) ?? new AppSection ();
			if (section.SectionType == ContentType.PhotoGallery && Configuration.I.CurrentPhotoGalleryObject != null) {
				ContentObject = Configuration.I.CurrentPhotoGalleryObject;
				var items = new List<KeyValuePair<ContentObject, ContribConnection>> ();
				if (ContentObject.ContribConnections != null)
					foreach (var connection in ContentObject.ContribConnections)
						if (!string.IsNullOrEmpty (connection.Description))
							items.Add (new KeyValuePair<ContentObject, ContribConnection> (ContentObject, connection));
				if (items.Count > 0) {
					OnDataCollected (items, true);
					return;
				}
				items.Add (new KeyValuePair<ContentObject, ContribConnection> (ContentObject, null));
				OnDataCollected (items, false);
				return;
			}
			ContentListActivity.LoadListData (this, section, list => RunOnUiThread (() => {
				if (list == null)
					return;
				var items = new List<KeyValuePair<ContentObject, ContribConnection>> ();
				foreach (var item in list)
					items.Add (new KeyValuePair<ContentObject, ContribConnection> (item, null));
				OnDataCollected (items, false);
			}), Intent);
		}

		public virtual void OnDataCollected (List<KeyValuePair<ContentObject, ContribConnection>> Items, bool ContainsContribConnections)
		{
		}

		/// <summary>
		/// The image of an item, or of one of its connected images (whose Description names the
		/// file), with the item's title; Link is the picture address too (the slider uses it so).
		/// </summary>
		public static ImageItem CreateImageItem (Context context, AppSection section, ContentObject item, ContribConnection connection)
		{
			string url;
			if (connection == null)
				url = ResourceHelper.GetImageUrl (section, item);
			else if (connection.Description.ToLower ().StartsWith ("http"))
				url = connection.Description;
			else
				url = System.IO.Path.Combine (Velrivel.Core.PCL.DataHelper.GetImageBasePath (section.SectionType, section), connection.Description);
			return new ImageItem { Title = item.Title, Text = item.Title, ImageUrl = url, Link = url };
		}
	}
}
