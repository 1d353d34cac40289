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
	/// the section's images (LoadImages): for a photo album (Configuration.I.CurrentPhotoGalleryObject)
	/// its connected images, otherwise one image per content item of the section; the subclass
	/// gets them in OnDataCollected, in the same order on every screen (carousel indexes rely on it).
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

		public delegate void DataCollectedHandler (List<KeyValuePair<ContentObject, ContribConnection>> Items, bool ContainsContribConnections);

		public void OnInit (Bundle bundle, int layoutId, View content)
		{
			if (layoutId != -1)
				SetView (layoutId);
			else
				SetView (content);
			AppSection section = Section ?? new AppSection ();
			if (section.SectionType == ContentType.PhotoGallery)
				ContentObject = Configuration.I.CurrentPhotoGalleryObject;
			LoadImages (Base, section, OnDataCollected, ContentObject, string.Empty);
		}

		/// <summary>
		/// Collects the images: those connected to the album (or the album's own image when it has
		/// none), or without an album one per content item of the section (WS GetContentItems).
		/// The last argument (callers pass an empty string) is not used.
		/// </summary>
		public static void LoadImages (Context context, AppSection section, DataCollectedHandler onLoaded, ContentObject album, string unused)
		{
			var items = new List<KeyValuePair<ContentObject, ContribConnection>> ();
			if (album != null) {
				if (album.ContribConnections != null)
					foreach (var connection in album.ContribConnections)
						if (!string.IsNullOrEmpty (connection.Description))
							items.Add (new KeyValuePair<ContentObject, ContribConnection> (album, connection));
				bool connected = items.Count > 0;
				if (!connected)
					items.Add (new KeyValuePair<ContentObject, ContribConnection> (album, null));
				onLoaded (items, connected);
				return;
			}
			var ws = Helper.GetWebService ();
			ws.GetContentItemsCompleted += (sender, args) => {
				if (args.Error == null && args.Result != null)
					foreach (var content in args.Result) {
						var item = ObjectSerializer.DeserializeObject<ContentObject> (content.ContentObject);
						item.ContentId = content.ContentId;
						items.Add (new KeyValuePair<ContentObject, ContribConnection> (item, null));
					}
				onLoaded (items, false);
			};
			ws.GetContentItemsAsync (section.Id, Utils.GetBranchIdString ());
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
			string url = ResourceHelper.GetImageUrl (section, connection == null ? item : new ContentObject { ImageLarge = connection.Description });
			return new ImageItem { Title = item.Title, Text = item.Title, ImageUrl = url, Link = url };
		}
	}
}
