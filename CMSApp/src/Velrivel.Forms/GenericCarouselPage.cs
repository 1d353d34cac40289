using System.Collections.Generic;
using Xamarin.Forms;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO.Helpers;

namespace Velrivel.Forms
{
	/// <summary>
	/// Swipeable images, one page each: the addresses that the class board stored in pref
	/// ImageUrlListSerialized just before opening this page.
	/// </summary>
	public class GenericCarouselPage : CarouselPage
	{
		public GenericCarouselPage (AppSection section)
		{
			string json = UserDataHelper.Prefs_GetString ("ImageUrlListSerialized", string.Empty);
			var urls = (string.IsNullOrEmpty (json) ? null : ObjectSerializer.DeserializeObject<List<string>> (json)) ?? new List<string> ();
			for (int i = 0; i < urls.Count; i++)
				Children.Add (new ContentPage {
					Title = (i + 1) + "/" + urls.Count,
					Content = new Image { Source = ImageSource.FromUri (new System.Uri (urls [i])), Aspect = Aspect.AspectFit }
				});
		}
	}
}
