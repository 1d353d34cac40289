/*
 * Resolves text, templates and images from bundled files, Android resources and configuration.
 * String lookups let configuration settings prefixed "TS_" override resource strings of the same
 * entry name, and fall back to the resource when no override exists. Asset images are read as PNG
 * or JPG and kept in a static cache keyed by path. GetAssetImage_NA builds a placeholder from the
 * app icon when no placeholder asset exists.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Android.Graphics.Drawables;
using Android.App;
using Android.Content;

using Velrivel.Core.PCL;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;

namespace CMSApp
{
	class ResourceHelper
	{
		public ResourceHelper()
		{
		}

		public static string ReadTemplateFile(Context context, string TemplateName)
		{
			string[] Template_Directory = new string[] { "data/templates/", "data/templates-large/" };
			// Tablets read the large-template folder first. (List_OffSet + 1) & 1 switches to the
			// other folder: index 0 becomes 1, and 1 becomes 0.
			int List_OffSet = SystemHelper.IsTablet(context) ? 1 : 0;

			string result = Velrivel.CMSApi.Helper.ReadTextFile(Template_Directory[List_OffSet] + TemplateName);

			if (string.IsNullOrEmpty(result))
			{
				result = Velrivel.CMSApi.Helper.ReadTextFile(Template_Directory[(List_OffSet + 1) & 1] + TemplateName);
			}


			if (string.IsNullOrEmpty(result))
			{
				// A template missing from both folders raises an assertion and yields an empty
				// string rather than an exception.
				SystemHelper.Assert(false, "File '" + TemplateName + "' does not exist in any of the template folders");
				return string.Empty;
			}

			return result;
		}

		/// <summary>
		/// Looks the name up by reflection on the Resource.String constants and calls GetString to
		/// check that the id resolves. An unknown name, or any exception, returns 0.
		/// </summary>
		public static int GetResStringId(Context context, string variableName)
		{
            try
            {
                var resId = typeof(Resource.String).GetField(variableName);

                if (resId == null)
                    return 0;

                var value = (int)resId.GetValue(resId);

                context.GetString(value);

                return value;
            }
            catch
            {
                return 0;
            }
		}

		/// <summary>
		/// Without any "TS_" settings the resource string is returned directly. Otherwise the id's
		/// entry name is looked up among the overrides, and an empty result falls back to the
		/// resource.
		/// </summary>
		public static string GetString(Context context, int StringId)
		{
			if (GetAppconfigTranslationStrings().Count == 0)
			{
				return context.GetString(StringId);
			}
			else
			{
				string returnString = GetString(context, context.Resources.GetResourceEntryName(StringId));
				if (string.IsNullOrEmpty(returnString))
				{
					return context.GetString(StringId);
				}
				return returnString;
			}
		}

		/// <summary>
		/// Rebuilds the list on every call. For example, a setting "TS_Title" with value "Hi"
		/// becomes the pair ("Title", "Hi").
		/// </summary>
		public static List<KeyValue> GetAppconfigTranslationStrings()
		{
			List<KeyValue> AppConfigStrings = Configuration.I.AppConfig.AppSettings;
			List<KeyValue> TranslationStrings = new List<KeyValue>();

			foreach (KeyValue kValue in AppConfigStrings)
			{
				if (kValue.Key.StartsWith("TS_"))
				{
					TranslationStrings.Add(new KeyValue(kValue.Key.Substring(3), kValue.Value));
				}
			}

			return TranslationStrings;
		}


		/// <summary>
		/// Configuration overrides win over resources. When neither has the name, an error is
		/// logged and an empty string is returned.
		/// </summary>
		public static string GetString(Context activity, string StringId)
		{
			List<KeyValue> AppConfigStrings = GetAppconfigTranslationStrings();
			foreach (KeyValue item in AppConfigStrings)
			{
				if (item.Key == StringId)
				{
					return item.Value;
				}
			}

			int resId = activity.Resources.GetIdentifier(StringId, "string", activity.PackageName);

			if (resId != 0)
			{
				return activity.Resources.GetString(resId);
			}

			Console.WriteLine("Error: String met id '" + StringId + "' bestaat niet.");
			return string.Empty;
		}

		public static string GetImageUrl(MobileCMS_DTO.Objects.AppSection Section, MobileCMS_DTO.ContentObject item)
		{
			string base_image_url = string.Empty;
			if (!string.IsNullOrEmpty(item.ImageLarge))
			{
				// The check is case-insensitive and also matches "https". Relative names are
				// joined to the image base path of the section's type.
				if (item.ImageLarge.ToLower().StartsWith("http"))
				{
					base_image_url = item.ImageLarge;
				}
				else
				{
					base_image_url = System.IO.Path.Combine(DataHelper.GetImageBasePath(Section.SectionType, Section), item.ImageLarge);
				}
			}
			else
			{
				base_image_url = string.Empty;
			}

			return base_image_url;
		}

		/// <summary>
		/// Drawables loaded from assets, keyed by the path without extension. Entries are never
		/// removed.
		/// </summary>
		private static Dictionary<string, Android.Graphics.Drawables.Drawable> AssetImages = new Dictionary<string, Android.Graphics.Drawables.Drawable>();

		/// <summary>
		/// Tries Path + ".png" and then Path + ".jpg". If neither opens, nothing is cached, null is
		/// returned, and the next call tries the files again.
		/// </summary>
		public static Android.Graphics.Drawables.Drawable GetAssetImage(Context Context, string Path)
		{
			if (AssetImages.ContainsKey(Path))
			{
				return AssetImages[Path];
			}

			Stream stream = null;
			try
			{
				stream = Context.Assets.Open(Path + ".png");
			}
			catch
			{
			}

			if (stream == null)
			{
				try
				{
					stream = Context.Assets.Open(Path + ".jpg");
				}
				catch
				{
				}
			}

			if (stream != null)
			{
				AssetImages.Add(Path, Android.Graphics.Drawables.Drawable.CreateFromStream(stream, null));
				stream.Close();
			}

			Android.Graphics.Drawables.Drawable result = null;
			AssetImages.TryGetValue(Path, out result);
			return result;

		}

		private static Android.Graphics.Drawables.Drawable AssetImage_NA = null; // Cached AssetImage used for images that are not loaded yet.
		public static Android.Graphics.Drawables.Drawable GetAssetImage_NA(Context context)
		{
			if (AssetImage_NA != null)
			{
				return AssetImage_NA;
			}

			AssetImage_NA = ResourceHelper.GetAssetImage(context, "img/img_na");
			if (AssetImage_NA == null)
			{
				// Fallback placeholder built from the app icon. The new bitmap keeps the icon's
				// width and is 0.75 of that width tall. For example, a 96 × 96 icon gives a 96 ×
				// 72 bitmap, y = 36 − 48 = −12, so the icon is drawn 12 pixels higher and its top
				// and bottom are cropped equally.
				Android.Graphics.Bitmap imgBitmap = ((Android.Graphics.Drawables.BitmapDrawable)context.Resources.GetDrawable(Resource.Drawable.icon)).Bitmap;

				int totalWidth = (int)(imgBitmap.Width / 1.3333334f);
				int totalHeight = imgBitmap.Height;

				int y = (totalWidth / 2) - (totalHeight / 2);

				Android.Graphics.Bitmap bigBitMap = Android.Graphics.Bitmap.CreateBitmap(imgBitmap.Width, totalWidth, Android.Graphics.Bitmap.Config.Argb8888);
				Android.Graphics.Canvas canvas = new Android.Graphics.Canvas(bigBitMap);

				Android.Graphics.Matrix matrix = new Android.Graphics.Matrix();
				matrix.SetTranslate(0, y);
				canvas.DrawBitmap(imgBitmap, matrix, null);

				AssetImage_NA = new Android.Graphics.Drawables.BitmapDrawable(bigBitMap);
			}

			return AssetImage_NA;
		}
	}
}
