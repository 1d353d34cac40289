/*
 * A grid container that places added views in rows of equal cells, each inside its own wrapper,
 * using left and top margins. Items added before the grid has a measured width are only stored;
 * the first global layout pass or focus change with a real width places them in order. Each
 * placement measures the item, may scale it up to absorb leftover row width, and advances a shared
 * pen position. Changing scale or top padding, or a configuration change, discards the placed
 * views so they are rebuilt.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using System;
using System.Collections.Generic;

namespace CMSApp
{
	public class ViewAutoGrid : RelativeLayout, ViewTreeObserver.IOnGlobalLayoutListener
	{
		public delegate void ClickHandler(ViewAutoGrid sender, Android.Views.View ClickedView, int position);
		public event ClickHandler OnItemClick;
		
		/// <summary>
		/// Stays false until the container has a nonzero measured width; until then AddItem only
		/// stores items.
		/// </summary>
		private bool IsSizeKnown = false;
		/// <summary>
		/// Pen position in pixels for the next cell; it is reset to zero whenever the grid is
		/// rebuilt.
		/// </summary>
		private int CurrentX = 0;
		private int CurrentY = 0;
		private List<Android.Views.View> Items = new List<Android.Views.View>();
		
		private float _MaxResizeScale = 1;
		public float MaxResizeScale
		{
			set
			{
				lock(CriticalSection)
				{
					_MaxResizeScale = value;
					Refresh();
				}
			}

			get
			{
				return _MaxResizeScale;
			}
		}

		private bool _TopPaddingEnabled = true;
		public bool TopPaddingEnabled
		{
			set
			{
				lock(CriticalSection)
				{
					_TopPaddingEnabled = value;
					Refresh();
				}
			}

			get
			{
				return _TopPaddingEnabled;
			}
		}
		
		public bool DoItemAnimation { set; get; }

		/// <summary>
		/// Static, so one lock is shared by every grid instance.
		/// </summary>
		private static object CriticalSection = new object();
		
		public ViewAutoGrid(Context context)
		: base(context)
		{
			 Initialize();
		}
		
		public ViewAutoGrid(Context context, IAttributeSet attrs)
		: base(context, attrs)
		{
			 Initialize();
		}

		private void Initialize()
		{
			DoItemAnimation = true;

			this.ViewTreeObserver.AddOnGlobalLayoutListener(this);
		}

		public override void OnWindowFocusChanged(bool HasFocus)
		{
			base.OnWindowFocusChanged(HasFocus);

			if(!IsSizeKnown)
			if(MeasuredWidth > 0)
			{
				lock(CriticalSection)
				{
					for(var c=0;c<Items.Count;c++)
					{
						OnViewAdd(Items[c]);
					}

					IsSizeKnown = true;
				}
			}
		}
		
		public void OnGlobalLayout()
		{
			if(!IsSizeKnown)
			if(MeasuredWidth > 0)
			{
				lock(CriticalSection)
				{
					for(var c=0;c<Items.Count;c++)
					{
						OnViewAdd(Items[c]);
					}
					
					IsSizeKnown = true;
				}
			}
		}

		public void AddItem(Android.Views.View item)
		{
			lock(CriticalSection)
			{
				Items.Add(item);

				if(IsSizeKnown)
					OnViewAdd(item);
			}
		}

		public void Clear()
		{
			CurrentX = 0;
			CurrentY = 0;

			Items.Clear();
			RemoveAllViews();
		}
		
		private void OnViewAdd(Android.Views.View item)
		{
			var PW = (float)MeasuredWidth;
			var PH = (float)MeasuredHeight;
			
			item.Measure((int)PW, (int)PH);
			var W = (float)item.MeasuredWidth;
			var H = (float)item.MeasuredHeight;
			
			// Positive explicit sizes override the measured size; MatchParent and WrapContent are
			// negative and ignored.
			if(item.LayoutParameters != null)
			{
				if(item.LayoutParameters.Width > 0)
				W = item.LayoutParameters.Width;
				
				if(item.LayoutParameters.Height > 0)
				H = item.LayoutParameters.Height;
			}
			
			// Columns are floor(PW/W), at least one, and PadU is the leftover width per column.
			// Example: PW 1000, W 300 and scale 1.5 give 3 columns and PadU 33.3; growing to 450
			// would need 150, so Sc becomes 333.3/300, about 1.11, making W 333.3 and PadU about
			// 0.
			var MaxCol = PW / W;
			
			var MaxY = (float)Math.Max(1, Math.Floor(MaxCol));
			var MaxX = MaxY;
			
			var PadU = (PW - MaxY * W) / (float)MaxX;
			var R = W * MaxResizeScale;
			var Dm = R - W;
			
			float Sc = MaxResizeScale;
			
			if(PadU < Dm)
			{
				Sc = (W + PadU) / W;
			}
			
			if(Sc != 1)
			{
				W *= Sc;
				H *= Sc;
				
				item.LayoutParameters = new LinearLayout.LayoutParams((int)W, (int)H);
				
				MaxCol = PW / W;
				
				// MaxY keeps the original column count, so PadU shrinks by the growth.
				PadU = (PW - MaxY * W) / (float)MaxX;
			}
			
			RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams((int)W, (int)H);
			lp.AddRule(LayoutRules.AlignParentLeft);
			
			// Half a gap goes on each side of a cell, and the first row also gets a half-gap top
			// margin when enabled.
			if(_TopPaddingEnabled)
			if(CurrentY == 0)
				CurrentY += (int)((float)PadU * 0.5);
			CurrentX += (int)((float)PadU * 0.5);
			lp.LeftMargin = CurrentX;
			lp.TopMargin = CurrentY;
			
			CurrentX += (int)W;
			CurrentX += (int)((float)PadU * 0.5);
			
			// Wraps when there is no room for another half cell plus a gap; the next row starts
			// one cell height and one full gap lower.
			if(CurrentX >= PW - (float)PadU - W * 0.5f)
			{
				CurrentX = 0;
				CurrentY += (int)H;
				CurrentY += (int)PadU;
			}
			
			LinearLayout ItemLayout = new LinearLayout(this.Context);
			ItemLayout.LayoutParameters = new ViewGroup.LayoutParams((int)W, (int)H);
			ItemLayout.Orientation = Android.Widget.Orientation.Horizontal;
			// A view can have only one parent, so on a rebuild the item is detached from its old
			// wrapper first.
			var OldParent = item.Parent as ViewGroup;
			if(OldParent != null)
				OldParent.RemoveView(item);
			ItemLayout.AddView(item);
			
			ItemLayout.Click += delegate
			{
				// The position is looked up by reference at click time, so it follows the current
				// order of Items.
				for(var c=0;c<Items.Count;c++)
				if(Items[c] == item)
				{
					if(OnItemClick != null)
						OnItemClick(this, item, c);
					
					break;
				}
			};
			
			if(DoItemAnimation)
			if(Build.VERSION.SdkInt > BuildVersionCodes.GingerbreadMr1)
			{
				var Index = 0;
				for(var c=0;c<Items.Count;c++)
				{
					if(Items[c] == item)
					{
						Index = c;
						break;
					}
				}
				
				DateTime? StartTime = DateTime.Now;
				
				// LoadTime is measured against a start time taken just before, so it stays near
				// zero and Remain is normally StartDelay.
				float LoadTime = (DateTime.Now.Ticks - StartTime.Value.Ticks) / TimeSpan.TicksPerMillisecond / 1000f;
				
				// R1 is sqrt(0.5), so Value projects (Row, Col) onto the unit vector (R1, -R1) and
				// AxisDistance is the distance from that line. Example: Index 4 with 3 columns
				// gives Row 1, Col 1, Value 0, distance 1.414 and a delay of about 0.511.
				var Row = Index % (int)MaxX;
				var Col = Math.Floor(Index / 3f + 0.001f);

				var R1 = 0.5 / Math.Sqrt(0.5);
				var R2 = -R1;
				
				var Value = R1 * Row + R2 * Col;
				
				var RowOn1 = Value * R1;
				var ColOn2 = Value * R2;
				
				var RowOnR = Row - RowOn1;
				var ColOnR = Col - ColOn2;
				
				var AxisDistance = (Math.Sqrt(RowOnR * RowOnR + ColOnR * ColOnR));

				var StartDelay = (float)(AxisDistance * 0.008) + 0.5f;
				
				var Remain = StartDelay - LoadTime;
				
				if(Remain > -1.2f)
				FeedbackHelper.DoStartAnimation(this.Context, ItemLayout, 0.5f, StartDelay);
				else
				ItemLayout.Visibility = ViewStates.Visible;
			}
			
			this.AddView(ItemLayout, lp);
		}

		private void Refresh()
		{
			// OnGlobalLayout runs at once, so every stored item is placed again if the width is
			// already known.
			CurrentX = 0;
			CurrentY = 0;

			IsSizeKnown = false;
			this.RemoveAllViews();
			OnGlobalLayout();
		}

		protected override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			// Only resets; the next global layout pass places items again at the new width.
			CurrentX = 0;
			CurrentY = 0;

			IsSizeKnown = false;
			this.RemoveAllViews();
			base.OnConfigurationChanged(newConfig);
		}
		
	}
}
