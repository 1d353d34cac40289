/*
 * Non-generic GenericListAdapter over plain objects. Its three constructors only build the item
 * list and pass it, with the row layout, to the base Init. Every row's text comes from
 * StringObjToString, which writes the object's ToString into the given TextView.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MobileCMS_DTO.Objects;
using Velrivel.Core.PCL;
using Android.Text;
using MobileCMS_DTO;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Text.Method;

namespace CMSApp
{

    //What our list adapter does is it inherits from BaseAdapter.
    class GenericListAdapter : GenericListAdapter<Object>
	{
        static SetStringForFunc StringObjToString = delegate(Object obj, int Index, TextView textview)
		{
			textview.Text = obj.ToString();
		};

		/// <summary>
		/// Builds the items 0 to Count-1 as boxed ints, so Count 3 gives 0, 1 and 2, and
		/// SetViewFunction receives positions rather than data.
		/// </summary>
		public GenericListAdapter (Activity context, int ListItemResource, int Count, SetViewFunc SetViewFunction) 
		{
			List<Object> positions = new List<Object>();

            for (int i = 0; i < Count; i++)
                positions.Add(i);

            base.Init(context, positions, StringObjToString, SetViewFunction, null, ListItemResource);
		}
        
        public GenericListAdapter(Activity context, List<Object> Objects, SetViewFunc SetViewFunction, int listItemResource = Resource.Layout.list_item_v14_generic_listitem)
        {
            base.Init(context, Objects, StringObjToString, SetViewFunction, null, listItemResource);
        }

        /// <summary>
        /// Copies the strings into a new object list, so later changes to Strings do not reach the
        /// adapter, and passes no view function.
        /// </summary>
        public GenericListAdapter(Activity context, List<string> Strings, int listItemResource = Resource.Layout.list_item_v14_generic_listitem)
        {
            base.Init(context, new List<Object>(Strings), StringObjToString, null, null, listItemResource);
        }
    }
}
