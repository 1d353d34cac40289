/*
 * Generic BaseAdapter that shows a List<T> in lists and spinners and fills each row in one of two
 * ways. If no view delegate is set, it collects the row's TextViews and passes each one to
 * toStringFunc and raises OnGetView. Otherwise it hands the whole row to the view delegate. Every
 * created view is logged with its position and a running creation count, so RefreshAllViews can
 * apply the delegates again to the views that already exist, oldest first. The first adapter built
 * for an activity stores a timestamp in the activity's Intent. Later adapters reuse it to animate
 * rows until NotifyDataSetChanged clears it.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using System.Linq;
using Android.Views;
using MobileCMS_DTO;
using Android.Graphics.Drawables;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;
using Android.OS;
using Android.Text.Method;
using Android.Text;
using Android.Graphics.Drawables.Shapes;
using Android.Graphics;
using Android.Locations;
using Android.Gms.Common;
using Android.Content;
using Android.Provider;
using Android;
using static Android.Gms.Common.Apis.GoogleApiClient;
using Android.Gms.Common.Apis;
using Android.Content.PM;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Velrivel.Core.PCL;
using Velrivel.Core;
using CMSApp;
using Android.App;

namespace CMSApp
{
	internal class GenericListAdapter<T> : BaseAdapter
	{
		public List<T> Objects;
		/// <summary>
		/// Increases by one on each CreateView call, giving each recorded view a creation order.
		/// </summary>
		int CreateViewCount = 0;

		Android.App.Activity context;
		/// <summary>
		/// One slot per position, holding the view most recently built for it, or null if none has
		/// been built yet.
		/// </summary>
		List<CreatedView> ObjectViews = new List<CreatedView>();

		/// <summary>
		/// This layout must be a single TextView or all child textviews will be passed to T.toString
		/// </summary>
		int listItemResource = Resource.Layout.generic_listitem_nopic;
		int HintListItemResource = Resource.Layout.listitem_hinttext;

		/// <summary>
		/// Time passed to FeedbackHelper.AnimateListItem. While it is null, rows are not animated.
		/// </summary>
		DateTime? ActivityAge = null;
		SetStringForFunc toStringFunc = null;
		SetViewFunc setViewFunc = null;
		SetViewFuncT setViewFuncT = null;

		public event GetViewEventHandler OnGetView;
		/// <summary>
		/// When true, the last object is a hint: Count leaves it out and CreateView gives it the
		/// hint layout.
		/// </summary>
		public bool LastIsHint = false;

		// Gets or sets the color of the text views that allOfGetTextViews_Recursive has found
		bool ColorSet = false;
		Android.Graphics.Color Textcolor;
		/// <summary>
		/// Setting the color also sets ColorSet, so text is recolored only after a color has been
		/// assigned.
		/// </summary>
		public Android.Graphics.Color TextColor
        {
			get { return Textcolor; }
			set
            {
				Textcolor = value;
				ColorSet = true;
            }
		}

		/// <summary>
		/// Sets nothing up, leaving a derived class to call Init itself.
		/// </summary>
		protected GenericListAdapter()
		{

        }

		public GenericListAdapter(Android.App.Activity context, List<T> Objects, int listItemResource, SetStringForFunc setTextViewDelegate)
		{
			Init(context, Objects, setTextViewDelegate, null, null, listItemResource);
		}

		public GenericListAdapter(Android.App.Activity context, List<T> Objects, SetViewFuncT setItemViewDelegate, int listItemResource = Resource.Layout.listitem_acentbg)
		{
			Init(context, Objects, null, null, setItemViewDelegate, listItemResource);
		}

		public GenericListAdapter(Android.App.Activity context, List<T> Objects, SetStringForFunc setTextViewDelegate, int listItemResource = Resource.Layout.listitem_acentbg)
		{
			Init(context, Objects, setTextViewDelegate, null, null, listItemResource);
		}

		protected void Init(Android.App.Activity context, List<T> Objects, SetStringForFunc toStringFunc, SetViewFunc setviewfunc, SetViewFuncT setviewfuncT, int listItemResource)
		{
			// The first adapter for an activity writes the current ticks to the "ActAge" extra,
			// and later adapters read that value, so every adapter on the activity animates from
			// the same start time.
			if (context.Intent.HasExtra("ActAge"))
				ActivityAge = new DateTime(context.Intent.GetLongExtra("ActAge", DateTime.Now.Ticks));
			else
			{
				ActivityAge = DateTime.Now;
				context.Intent.PutExtra("ActAge", ActivityAge.Value.Ticks);
			}


			this.context = context;
			this.Objects = Objects;
			this.toStringFunc = toStringFunc;
			this.listItemResource = listItemResource;
			this.setViewFunc = setviewfunc;
			this.setViewFuncT = setviewfuncT;
		
			// One null slot is added per object so that ObjectViews lines up with Objects from the
			// start.
			for (int c = 0; c < Objects.Count; c++)
				this.ObjectViews.Add(null);
		}

		public override int Count
		{
			get
			{
				// With five objects and a hint last, Count reports 4.
				if (LastIsHint)
				{
					return (Objects.Count - 1);
				}

				return Objects.Count;
			}
		}

		/// <summary>
		/// Always null. GetItemAtPosition and GetItemString give typed access instead.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public string GetItemString(int position)
        {
			return Objects[position].ToString();
        }

		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// Returns the view itself if it is a TextView, otherwise every TextView beneath it in
		/// depth-first child order. That order sets the textViewIndex passed to toStringFunc.
		/// </summary>
		List<TextView> GetTextViews_Recursive(View v)
		{
			List<TextView> TextViews = new List<TextView>();
			if(v is TextView)
            {
				TextViews.Add((TextView)v);
				return TextViews;
            }

			if (v.GetType().IsSubclassOf(typeof(ViewGroup)))
			{
				for (int c = 0; c < ((ViewGroup)v).ChildCount; c++)
				{
					var Child = ((ViewGroup)v).GetChildAt(c);
					if (Child is TextView)
						TextViews.Add((TextView)Child);
					else if (Child.GetType().IsSubclassOf(typeof(ViewGroup)))
                    {
						TextViews.AddRange(GetTextViews_Recursive((ViewGroup)Child));
					}
				}
			}

			return TextViews;
		}

		/// <summary>
		/// ProcessedViews is a list of pairs used as a map from index to view, searched in linear
		/// time.
		/// </summary>
		private View GetProcessedViewAtIndex(int Index)
        {
			foreach(var KVP in ProcessedViews)
            {
				if (KVP.Key == Index)
					return KVP.Value;
            }

			return null;
        }

		private void SetProcessedViewAtIndex(View view, int Index)
        {
			// Replaces the pair that has the same key if one exists, otherwise appends one, so
			// each index appears at most once.
			for (int c = 0; c < ProcessedViews.Count; c++ )
            {
				if(ProcessedViews[c].Key == Index)
                {
					ProcessedViews[c] = new KeyValuePair<int, View>(Index, view);
					return;
                }
            }

			ProcessedViews.Add(new KeyValuePair<int, View>(Index, view));
        }

		List<KeyValuePair<int, View>> ProcessedViews = new List<KeyValuePair<int, View>>();

		public override View GetDropDownView(int position, View convertView, ViewGroup parent)
		{
			return CreateView(position, convertView, parent, SpinnerStyles.SpinnerItemType.DropDown);
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			return CreateView(position, convertView, parent, SpinnerStyles.SpinnerItemType.Normal);
		}

		/// <summary>
		/// Called when an item is about to be displayed, either in DropDown or Normal mode. Acts as a helper around convertview
		/// </summary>
		private View CreateView(int position, View convertView, ViewGroup parent, SpinnerStyles.SpinnerItemType ItemType)
		{
			var Obj = Objects[position];
			View NewConvertView = convertView;

			// The last object gets the hint layout when LastIsHint is set. A supplied convertView
			// is used unchanged, whichever layout it came from.
			if (position == Objects.Count - 1 && LastIsHint)
			{
				//Stops every visible spinner item from being a hint of the last item
				if(convertView == null)
                {
					NewConvertView = convertView == null ? VelrivelInflaterHelper.InflateAndApplyAppconfigColors(context, HintListItemResource, parent, false) : convertView;
					NewConvertView.Tag = position;
				}
			}
			else
            {
				if (convertView == null)
				{
					NewConvertView = convertView == null ? VelrivelInflaterHelper.InflateAndApplyAppconfigColors(context, listItemResource, parent, false) : convertView;
					// The tag is set only on new inflation, so a recycled view keeps its earlier
					// tag.
					NewConvertView.Tag = position;
				}
			}

			// The text path runs only when neither view delegate is set. Inside it, toStringFunc
			// is called for every TextView when it is set.
			if (setViewFuncT == null && setViewFunc == null)
			{
				if (toStringFunc != null || OnGetView != null)
				{
					// Index c is the TextView's depth-first position in the row, so with two
					// TextViews toStringFunc is called with 0 and then 1.
					var TVs = GetTextViews_Recursive(NewConvertView);
					for (int c = 0; c < TVs.Count; c++)
					{
						if (ColorSet)
							TVs[c].SetTextColor(Textcolor);

						if (toStringFunc != null)
							toStringFunc(Obj, c, TVs[c]);
					}

					if (OnGetView != null)
						OnGetView(this, position, NewConvertView, TVs, ItemType);
				}
			}

			if (setViewFunc != null)
				setViewFunc(Obj, position, NewConvertView);

			if (setViewFuncT != null)
				setViewFuncT(Obj, position, NewConvertView);

			// Animation runs only while ActivityAge is set, so it stops after
			// NotifyDataSetChanged.
			if (ActivityAge != null)
				FeedbackHelper.AnimateListItem(context, NewConvertView, position, (DateTime)ActivityAge);

			// Grows the slot list with nulls when a position lies past the objects counted in
			// Init.
			while (ObjectViews.Count <= position)
				ObjectViews.Add(null);

			// If a recycled view served position 2 and now serves 7, both slots point to it. The
			// higher order on slot 7 lets that slot win in RefreshAllViews.
			ObjectViews[position] = new CreatedView(NewConvertView, CreateViewCount, position);
			CreateViewCount++;
			return NewConvertView;
		}

		public void RefreshAllViews()
		{
			// The delegates run on a snapshot, so a callback that changes ObjectViews does not
			// break the loop.
			var Slots = ObjectViews.ToList();

			// Null slots sort as order 0. Slots [A order 3, null, B order 1] run null, B, A, so
			// the newest use of a shared view is applied last.
			var Ordered = (from Cv in Slots orderby (Cv == null ? 0 : Cv.Order) select Cv).ToList();

			foreach (var Slot in Ordered)
			{
				// Skips empty slots and positions that are no longer in Objects because the list
				// shrank.
				if (Slot == null || Slot.position >= Objects.Count)
					continue;
				var ItemView = Slot.view;
				var Index = Slot.position;

				if (ItemView != null)
				{
					if (setViewFuncT == null && setViewFunc == null)
					{
						if (toStringFunc != null || OnGetView != null)
						{
							var TVs = GetTextViews_Recursive(ItemView);
							for (int c = 0; c < TVs.Count; c++)
							{
								if (ColorSet)
									TVs[c].SetTextColor(Textcolor);

								// As in CreateView, a null toStringFunc is skipped.
								if (toStringFunc != null)
									toStringFunc(Objects[Index], c, TVs[c]);
							}

							if (OnGetView != null)
								OnGetView(this, Index, ItemView, TVs, SpinnerStyles.SpinnerItemType.Unspecified);
						}
					}

					if (setViewFunc != null)
						setViewFunc(Objects[Index], Index, ItemView);

					if (setViewFuncT != null)
						setViewFuncT(Objects[Index], Index, ItemView);
				}
			}
		}

		public override void NotifyDataSetChanged()
		{
			// Clears ActivityAge first so that rows rebuilt after a data change are not animated.
			ActivityAge = null;
			base.NotifyDataSetChanged();
		}

		public T GetItemAtPosition(int position)
		{
			return Objects[position];
		}

		/// <summary>
		/// Records a built view together with its creation order and the position it was built for.
		/// </summary>
		private class CreatedView
		{
			public View view;
			public int Order;
			public int position;

			public CreatedView(View view, int Order, int position)
			{
				this.view = view;
				this.Order = Order;
				this.position = position;
			}
		}

		public delegate void GetViewEventHandler(object sender, int Position, View view, List<TextView> AllTextViewsWithinView, SpinnerStyles.SpinnerItemType ItemType);
		public delegate void SetStringForFunc(T obj, int textViewIndex, TextView textView);
		public delegate void SetViewFuncT(T obj, int Position, View itemView);
	}
}
