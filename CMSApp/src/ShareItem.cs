/*
 * Holds the text, image URL and link of one item to share, set through the properties or the
 * three-argument constructor.
 */
#region usings
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
#endregion

namespace CMSApp
{
	public class ShareItem
	{
		public ShareItem()
		{
		}

		public ShareItem(string Text, string ImageUrl, string Link)
		{
			this.Text = Text;
			this.Link = Link;
			this.ImageUrl = ImageUrl;
		}


        public string Text { get; set; }
		public string ImageUrl { get; set; }
		public string Link { get; set; }
	}
}
