/*
 * Shows every app section after the fourth as a row with a localized title and an icon tinted with
 * AppColor1. The constructor copies the sections once from MenuHandler for the activity's intent.
 * GetView binds each row, and GetItemAtPosition turns a row position back into its section.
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
using System.Collections.Generic;
using Velrivel.CMSApi;

namespace CMSApp
{
	public class MoreListAdapter : BaseAdapter
	{
		private List<MobileCMS_DTO.Objects.AppSection> AppSections;
		Activity context;
		List<int> listColors = new List<int>();

		public MoreListAdapter (Activity context)
		{
			this.context = context;
			AppSections = new List<MobileCMS_DTO.Objects.AppSection>();
			var l = MenuHandler.GetAppSections(context, context.Intent);
            // Skips the first four sections, so position 0 here is section 4; for example, 6
            // sections give two rows. Fewer than four sections makes GetRange throw.
            AppSections.AddRange(l.GetRange(4, l.Count - 4));
		}

		public override int Count
		{
			get { return AppSections.Count; }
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
			var sec = AppSections[position];
			var view = (convertView?? VelrivelInflaterHelper.InflateAndApplyAppconfigColors (context, Resource.Layout.row_menu_list_more,parent,false)) as LinearLayout;
			view.Tag = position;
			var txtTitle = (view.FindViewById (Resource.Id.txt_title) as TextView);
			var mediaContainer = (view.FindViewById (Resource.Id.icon) as ImageView);
			mediaContainer.SetColorFilter (Helper.GetColorForString (Configuration.I.GetValue ("AppColor1")), PorterDuff.Mode.Multiply);
			// A 0 identifier means no string resource matches the name, so the raw name is shown.
			int resName = context.Resources.GetIdentifier (sec.Name, "string", context.PackageName);
			if ( resName!= 0) 
				txtTitle.SetText(context.GetString(resName), Android.Widget.TextView.BufferType.Normal);
			else
				txtTitle.SetText(sec.Name, Android.Widget.TextView.BufferType.Normal);
			try{
				// The image name is looked up as a drawable; if none matches, GetDrawable throws
				// and the catch leaves the icon unchanged.
				int resourceId = context.Resources.GetIdentifier (sec.Image, "drawable", context.PackageName);
				mediaContainer.SetImageDrawable(context.Resources.GetDrawable(resourceId));
			}catch{
				
			}
			return view;
		}

        public AppSection GetItemAtPosition(int position)
        {
            return AppSections[position];
        }
	}
}
