/*
 * Fills an Android list with one row per account type. Each row shows the type's text and, for
 * Facebook or Twitter, a matching icon. Rows are addressed by position, and the count comes from
 * the array passed to the constructor.
 */
using System;
using System.Linq;
using Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
	public class ShareToAdapter : Android.Widget.BaseAdapter 
	{
		Android.App.Activity context;
		AccountType[] accountTypes;
		
		public ShareToAdapter (Android.App.Activity context, AccountType[] accountTypes)
		{
			this.context = context;
			this.accountTypes = accountTypes;
		}
		
		public override int Count
		{
			get {
				return accountTypes.Count();
			}
		}
		
		public override Java.Lang.Object GetItem (int position)
		{
			// The item handed back is the row position itself, not the account type at that
			// position.
			return position;
		}
		
		public override long GetItemId (int position)
		{
			return position;
		}
		
		public override Android.Views.View GetView (int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
		{
			Android.Views.LayoutInflater inflator = context.LayoutInflater;
			
            // convertView is ignored, so every call inflates a new row. Passing false leaves
            // attaching the row to the list itself.
            Android.Views.View view = context.InflateAndCheckForChangedAppColors(Resource.Layout.simple_list_item_share, parent, false);
            
            Android.Widget.TextView textView = view.FindViewById<Android.Widget.TextView>(Resource.Id.Text1);
            Android.Widget.ImageView image = view.FindViewById<Android.Widget.ImageView>(Resource.Id.ImageView1);
            
            textView.SetText(accountTypes[position].ToString(), Android.Widget.TextView.BufferType.Normal);
            
            // Other account types get no icon and keep whatever image the layout sets.
            if (accountTypes[position] == AccountType.FACEBOOK)
            {
                image.SetImageResource(Resource.Drawable.facebook);
            }
            else if (accountTypes[position] == AccountType.TWITTER)
            {
                image.SetImageResource(Resource.Drawable.twitter);
            }
			
			return view;
		}
	}
}
