/*
 * Backs a list of users who liked a class-board entry, showing each liker's social name and
 * profile picture. GetView fills rows only for entries whose Like flag is true; any other entry is
 * removed from the list after the layout pass and the adapter is told the data changed. LoadImage
 * looks in the ImageObjects cache first, keyed by row position plus this adapter's hash code. On a
 * miss it builds a picture URL with GetSocialImageUrl and downloads and decodes it on a background
 * task, setting the bitmap on the UI thread.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

using Java.IO;
using MobileCMSServiceReference;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using Android.Views.Animations;
using System;
using MobileCMS_DTO.GenericObjects;
using Android.Graphics.Drawables.Shapes;
using System.Net;
using System.Net.Http;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.Core.PCL;


namespace CMSApp
{
	public class ClassBoardLikeysAdapter : BaseAdapter
	{
		Activity activity;
		Context context;
		List<ContentObject> items;
		string sectionId;

		Android.Graphics.Drawables.Drawable imgNa;

		AppSection section;

		string categoryName;
		DateTime? FirstGetItemCallTime;
		ImageCacheObject obj;

		string name;
		AccountType type;
        string socialId;

		bool selected;

		List<ContentAttributesObject> list;

		Typeface typeface_KalamBold;
		Typeface typeface_KalamRegular;
		Typeface typeface_SourceSansPro_Regular;
		Typeface typeface_SourceSansPro_Bold;

		public ClassBoardLikeysAdapter(Activity activity, string sectionId, AppSection section, string CategoryName, Context context, List<ContentAttributesObject> list)
		{
			this.activity = activity;
			this.sectionId = sectionId;
			this.section = section;
			categoryName = CategoryName;
			this.context = context;

			string current_social_name = UserDataHelper.Prefs_GetString("current_social_name", string.Empty);
			string current_social_user = UserDataHelper.Prefs_GetString("current_social_user", string.Empty);
			string current_social_picture = UserDataHelper.Prefs_GetString("current_social_picture", string.Empty);
			// The current user's social ID is read from preferences here; it is empty when nothing
			// is stored.
			this.socialId = UserDataHelper.Prefs_GetString("current_social_id", string.Empty);
			AccountType current_social_type = (AccountType)UserDataHelper.Prefs_GetInt("current_social_type", -1);

			name = current_social_name;
			type = (AccountType)current_social_type;

			this.list = list;

			typeface_KalamBold = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/Kalam-Bold.ttf");
			typeface_KalamRegular = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/Kalam-Regular.ttf");
			typeface_SourceSansPro_Regular = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/SourceSansPro-Regular.ttf");
			typeface_SourceSansPro_Bold = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/SourceSansPro-Bold.ttf");
		}

		public override int Count
		{
			get
			{
				return list.Count;
			}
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
			bool yes = true;

			ContentAttributeData data = new ContentAttributeData();

			LayoutInflater inflater = activity.LayoutInflater;

			var rowView = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(activity, Resource.Layout.row_like, parent, false);
			
			var iv_content1 = rowView.FindViewById<ImageView>(Resource.Id.image_user);
			var animDelay = 0f;
			if (FirstGetItemCallTime != null)
			{
				// The entry animation only runs when FirstGetItemCallTime has a value, and
				// FeedbackHelper returns the delay it used.
				animDelay = FeedbackHelper.AnimateListItem(activity, rowView, position, (DateTime)FirstGetItemCallTime);
			}

			// The placeholder image is loaded once and then kept for later rows.
			if (imgNa == null)
			{
				imgNa = ResourceHelper.GetAssetImage_NA(activity);
			}

			var item = list[position];

			if (list[position].Like == yes)
			{
				var lbl_name = rowView.FindViewById<TextView>(Resource.Id.text_name);
				lbl_name.SetText(list[position].SocialName, TextView.BufferType.Normal);
				lbl_name.Typeface = typeface_SourceSansPro_Bold;
				// The cache key is position plus this adapter's hash code, so with a hash of 1000
				// row 3 uses key 1003 and different adapter instances do not share keys.
				LoadImage(activity, this, position + this.GetHashCode(), iv_content1, section, item, animDelay + 0.1f,
						  (bm) =>
						  {
						  });
			}
			else
			{
				// Entries that are not likes are removed from the backing list after the layout
				// pass, and the list view is then told that the data changed.
				parent.Post(() => { if (list.Remove(item)) NotifyDataSetChanged(); });
			}

			return rowView;
		}

		public void LoadImage(Activity activity, System.Object ToObject, int ImageId, ImageView imgView, AppSection section, ContentAttributesObject item, float AnimDelay = 0.1f, Action<Bitmap> OnLoaded = null)
		{
			string current_social_id = UserDataHelper.Prefs_GetString("current_social_id", string.Empty);

			ImageView imgView1 = imgView;

			// Stored in a field, so each call overwrites the previous lookup.
			obj = ImageObjects.I.GetItem(ImageId);
			if (obj == null && imgView1 != null)
			{
				// The view is cleared first, so nothing shows until the download finishes.
				imgView1.SetImageDrawable(null);

				try
				{
					string SocialImageUrl = GetSocialImageUrl((AccountType)item.UserSocialType, item.SocialImage);
					if(SocialImageUrl == string.Empty)
					{
						// Invisible rather than Gone, so the row keeps its image space when no
						// picture URL is known.
						imgView1.Visibility = ViewStates.Invisible;
					}
					else
					{
						// The request runs off the UI thread; network or decode errors are written
						// to the console, and a failed decode leaves the view empty.
						System.Threading.Tasks.Task.Run(() =>
						{
							try
							{
								HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(SocialImageUrl);
								HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse();
								myRequest.AllowAutoRedirect = true;
								myRequest.MaximumAutomaticRedirections = 5;
								System.IO.Stream ImageStream = myResponse.GetResponseStream();
								Bitmap ImageOutput = BitmapFactory.DecodeStream(ImageStream);
								if (ImageOutput != null)
								{
									ImageStream.Dispose();
									// Android views may only be changed on the UI thread, so the
									// decoded bitmap is handed back there.
									activity.RunOnUiThread(() =>
									{
										imgView.SetImageBitmap(ImageOutput);
										ImageOutput.Dispose();
									});
								}
							}
							catch (Exception ex)
							{
								System.Console.WriteLine(ex);
							}
						});
					}
				}
				catch (Exception ex)
				{
					System.Console.WriteLine(ex);
				}
			}
			else
			{
				try
				{
					if (imgView1 != null)
					{
						// On a cache hit the cached bitmap is set directly, with no network call.
						imgView1.SetImageBitmap(obj.Image);
					}
				}
				catch (Exception ex)
				{
					System.Console.WriteLine(ex);
				}
			}
		}

		public string GetSocialImageUrl(AccountType type, string val)
		{
			if (type == AccountType.Facebook)
			{
				if(string.IsNullOrEmpty(val))
				{
					return string.Empty;
				}
				// For Facebook the value is a user ID, so "12345" gives the graph picture URL for
				// that user; an empty value yields no URL.
				return "http://graph.facebook.com/" + val + "/picture?type=large";
			}
			if (type == AccountType.GooglePlus)
			{
				// For Google+, Twitter and LinkedIn the stored value is already the picture URL
				// and is returned unchanged.
				return val;
			}
			if (type == AccountType.Twitter)
			{
				return val;
			}
			if (type == AccountType.LinkedIn)
			{
				return val;
			}
			// invalid
			return string.Empty;
		}


	}
}
