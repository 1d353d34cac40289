/*
 * Backs a list of comments, where each row shows the commenter's social name in bold and the
 * comment text after URL unescaping. The rows come from the ContentAttributesObject list passed to
 * the constructor, which also loads the fonts and reads the current social account's name and type
 * from preferences into fields.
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
using System.Net.Http;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.Core.PCL;

namespace CMSApp
{
	public class ClassBoardComentsAdapter : BaseAdapter
	{
		Activity activity;
		/// <summary>
		/// Used in the constructor to reach the font assets.
		/// </summary>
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

		bool selected;

		List<ContentAttributesObject> list;

		Typeface typeface_KalamBold;
		Typeface typeface_KalamRegular;
		Typeface typeface_SourceSansPro_Regular;
		Typeface typeface_SourceSansPro_Bold;

		public ClassBoardComentsAdapter(Activity activity, string sectionId, AppSection section, string CategoryName, Context context, List<ContentAttributesObject> list)
		{
			this.activity = activity;
			this.sectionId = sectionId;
			this.section = section;
			categoryName = CategoryName;
			this.context = context;

			typeface_KalamBold = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/Kalam-Bold.ttf");
			typeface_KalamRegular = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/Kalam-Regular.ttf");
			typeface_SourceSansPro_Regular = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/SourceSansPro-Regular.ttf");
			typeface_SourceSansPro_Bold = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/SourceSansPro-Bold.ttf");

			// Name, user, picture and type of the current social account are read, but only name
			// and type are kept in fields.
			string current_social_name = UserDataHelper.Prefs_GetString("current_social_name", string.Empty);
			string current_social_user = UserDataHelper.Prefs_GetString("current_social_user", string.Empty);
			string current_social_picture = UserDataHelper.Prefs_GetString("current_social_picture", string.Empty);
			AccountType current_social_type = (AccountType)UserDataHelper.Prefs_GetInt("current_social_type", -1);

			name = current_social_name;
			type = (AccountType)current_social_type;

			this.list = list;
		}

		public override int Count
		{
			get
			{
				// The row count comes from the attribute list, not from the items field.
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
			ContentAttributeData data = new ContentAttributeData();

			LayoutInflater inflater = activity.LayoutInflater;

			// A new row is inflated on every call; convertView is not reused.
			var rowView = VelrivelInflaterHelper.InflateAndApplyAppconfigColors(activity, Resource.Layout.row_comment, parent, false);
			var lbl_name = rowView.FindViewById<TextView>(Resource.Id.text_name);
			lbl_name.SetText(list[position].SocialName, TextView.BufferType.Normal);
			lbl_name.Typeface = typeface_SourceSansPro_Bold;

			// Comments are stored URL-escaped, so "Hi%20there" is shown as "Hi there"; this local
			// name hides the field of the same name.
			string name = Uri.UnescapeDataString(list[position].Comment);

			var lbl_comment = rowView.FindViewById<TextView>(Resource.Id.text_comment);
			lbl_comment.SetText(name, TextView.BufferType.Normal);
			lbl_comment.Typeface = typeface_SourceSansPro_Regular;


			return rowView;
		}



	}
}
