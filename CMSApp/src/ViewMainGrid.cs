/*
 * Shows adapter items as a vertical, scrollable grid of rows below two header slots, over a
 * background image. The view stacks a fixed header panel above a frame that layers the background
 * image under a scroll view. Refresh rebuilds the scroll content each time: it moves each header
 * container into either the fixed panel or the top of the scrolling content, then adds an optional
 * spacer and the item rows. Item views are requested from the adapter once per position and
 * cached, so later refreshes reuse them until ClearCache runs. Clicks on cached item views are
 * mapped back to positions and reported through ItemClick.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Widget;

using Velrivel.Core;

using GUID = System.String;
using Android.Content.Res;

namespace CMSApp
{
    public class ViewMainGrid : LinearLayout, View.IOnClickListener, ViewTreeObserver.IOnGlobalLayoutListener
    {
        public delegate void OnItemClickHandler(object sender, Android.Widget.AdapterView.ItemClickEventArgs e);
        
        /// <summary>
        /// Called from OnClick with this grid as sender and the clicked view and its position; the
        /// adapter-view argument is null.
        /// </summary>
        public OnItemClickHandler ItemClick;

        BaseAdapter _Adapter;
        int _NumColumns = 1;
        int _TopSpacing;
        ScrollView ItemsPanel;
        LinearLayout FixedHeaderPanel;

        public enum HeaderType
        {
            Slider,
            Logo
        }

        /// <summary>
        /// One flag per HeaderType value, indexed by casting the enum. True puts that header
        /// container in the fixed panel above the scroll view; false puts it inside the scrolling
        /// content.
        /// </summary>
        bool[] HeaderContainers_IsFixed = new bool[Enum.GetNames(typeof(HeaderType)).Length];
        /// <summary>
        /// Each container is a vertical LinearLayout created in Initialize and kept for the view's
        /// lifetime. SetHeader swaps its content, while Refresh only moves the container.
        /// </summary>
        LinearLayout[] HeaderContainers = new LinearLayout[Enum.GetNames(typeof(HeaderType)).Length];

        /// <summary>
        /// Cache of item views keyed by adapter position. GetItemViewAt fills it in position order
        /// during Refresh, and OnClick scans it to map a view back to its position.
        /// </summary>
        Dictionary<int, View> ItemViews = new Dictionary<int, View>();

        public ViewMainGrid(Context context)
            : base(context)
        {
            Initialize();
        }

        public ViewMainGrid(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public BaseAdapter Adapter
        {
            get
            {
                return _Adapter;
            }
            set
            {
                _Adapter = value;
                // Unlike NumColumns and TopSpacing, assigning the adapter rebuilds the grid even
                // when the same adapter is set again. The view cache is not cleared here, so views
                // already built for a position are reused unless ClearCache runs first.
                Refresh();
            }
        }

        public int NumColumns
        {
            get
            {
                return _NumColumns;
            }
            set
            {
                if (_NumColumns != value)
                {
                    _NumColumns = value;
                    Refresh();
                }
            }
        }

        public int TopSpacing
        {
            get
            {
                return _TopSpacing;
            }
            set
            {
                if (_TopSpacing != value)
                {
                    _TopSpacing = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// When true, Refresh uses the smaller of the item count and NumColumns as the cells per
        /// row, so three columns with two items give a two-cell row of half-width cells. Setting it
        /// does not refresh by itself.
        /// </summary>
        public bool MinimizeNumColumnsToNumSectionsInRow { get; set; }


        /// <summary>
        /// Flag changes take effect at the next Refresh, which is where containers are moved
        /// between the fixed panel and the scrolling content.
        /// </summary>
        public void SetHeaderContainerFixedOnScreen(HeaderType HeaderType)
        {
            HeaderContainers_IsFixed[(int)HeaderType] = true;
        }
        public void SetHeaderContainerScroll(HeaderType HeaderType)
        {
            HeaderContainers_IsFixed[(int)HeaderType] = false;
        }
        public bool IsHeaderContainerFixedOnScreen(HeaderType HeaderType)
        {
            return HeaderContainers_IsFixed[(int)HeaderType];
        }

        public ImageView BackgroundImageView
        {
            get
            {
                // Finds the image by the id assigned in Initialize; returns null once
                // OnConfigurationChanged has detached it.
                return FindViewById<ImageView>(Resource.Id.itemImage);
            }
        }

        public void OnGlobalLayout()
        {
            SetBackgroundImageHeightToViewHeight();
        }

        /// <summary>
        /// Gives the background image a fixed height equal to this view's measured height.
        /// </summary>
        void SetBackgroundImageHeightToViewHeight()
        {
            int viewHeight = this.Height;
            // Height is zero before the first layout pass, as when Initialize calls this from the
            // constructor. In that case the method registers this view as a global layout
            // listener, and OnGlobalLayout calls it again once a size exists.
            if (viewHeight > 0)
            {
                try
                {
                    // Unregisters so the height is set only once. Removal errors are ignored
                    // because no listener may be registered on this path.
                    this.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
                }
                catch (Exception) { }
                View v = FindViewById<ImageView>(Resource.Id.itemImage);
                // Width fills the frame and height is the pixel height read above; a view 1200 px
                // tall gives a 1200 px image.
                FrameLayout.LayoutParams lp = new FrameLayout.LayoutParams(LayoutParams.MatchParent, viewHeight);
                if (v != null)
                    v.LayoutParameters = lp;
                else
                    SystemHelper.Assert(false, "no 'itemImage' found");
            }
            else
            {
                this.ViewTreeObserver.AddOnGlobalLayoutListener(this);
            }
        }

        void Initialize()
        {
            MinimizeNumColumnsToNumSectionsInRow = false;

            // This vertical layout holds FixedHeaderPanel first, then a frame. Inside the frame
            // the background image is added before the scroll view, so the items draw over the
            // image.
            ItemsPanel = new ScrollView(Context);
            ItemsPanel.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);

            FrameLayout containerTop = new FrameLayout(Context);
            containerTop.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);

            ImageView backgroundImage = new ImageView(Context);
            backgroundImage.Id = Resource.Id.itemImage;
            FrameLayout.LayoutParams backgroundParams = new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            backgroundImage.LayoutParameters = backgroundParams;

            FixedHeaderPanel = new LinearLayout(Context);
            FixedHeaderPanel.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            this.Orientation = Android.Widget.Orientation.Vertical;

            containerTop.AddView(backgroundImage);
            containerTop.AddView(ItemsPanel);

            this.AddView(FixedHeaderPanel);
            this.AddView(containerTop);

            // By default the slider header stays fixed above the grid and the logo header scrolls
            // with the items.
            SetHeaderContainerFixedOnScreen(HeaderType.Slider);
            SetHeaderContainerScroll(HeaderType.Logo);

            for (int i = 0; i < HeaderContainers.Length; i++)
            {
                HeaderContainers[i] = new LinearLayout(Context);
                HeaderContainers[i].LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
                HeaderContainers[i].Orientation = Android.Widget.Orientation.Vertical;
            }

            SetBackgroundImageHeightToViewHeight();
        }

        /// <summary>
        /// Detaches the background image, drops its drawable and empties the scroll view. Errors
        /// are written to the console and the base handler still runs. Afterwards the grid stays
        /// empty until Refresh is called again.
        /// </summary>
        protected override void OnConfigurationChanged(Configuration config)
        {
            try
            {
                ImageView backgroundImage = FindViewById<ImageView>(Resource.Id.itemImage);

                ViewGroup parent = (ViewGroup)backgroundImage.Parent;
                parent.RemoveView(backgroundImage);

                backgroundImage.SetImageDrawable(null);

                ItemsPanel.RemoveAllViews();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            base.OnConfigurationChanged(config);
        }

        public void OnClick(View v)
        {
            // Falls back to position 0 when the view is not found in the cache.
            int position = 0;
            // Keys run from 0 to Count-1 because Refresh fills the cache in order from position 0,
            // so indexing by i reaches every entry.
            for (int i = 0; i < ItemViews.Count; i++)
            {
                if (ItemViews[i] == v)
                {
                    position = i;
                    break;
                }
            }

            // The position is passed as both position and id.
            ItemClick(this, new AdapterView.ItemClickEventArgs(null, v, position, position));
        }

        /// <summary>
        /// Scrolls this layout only for positive y; requests with zero or negative y are dropped.
        /// </summary>
        public override void ScrollBy(int x, int y)
        {
            if (y > 0)
                base.ScrollBy(x, y);
        }

        /// <summary>
        /// Uses the same filter as ScrollBy, so ScrollTo(0, 0) or any negative y leaves the scroll
        /// position unchanged.
        /// </summary>
        public override void ScrollTo(int x, int y)
        {
            if (y > 0)
                base.ScrollTo(x, y);
        }

        /// <summary>
        /// Index 0 is the Slider container, which is fixed on screen by default.
        /// </summary>
        public void SetHeader(View HeaderView)
        {
            SetHeader(HeaderView, 0);
        }

        public void SetHeader(View HeaderView, int Index)
        {
            // Replaces the container's content at once; where the container sits is unchanged
            // until Refresh.
            HeaderContainers[Index].RemoveAllViews();
            HeaderContainers[Index].AddView(HeaderView);
        }

        public void RemoveHeader(int Index)
        {
            HeaderContainers[Index].RemoveAllViews();
        }

        /// <summary>
        /// Returns the cached view for a position. Otherwise it asks the adapter for a new view
        /// with no convertView, caches it and makes this grid its click listener. Parent is only
        /// passed on to the adapter.
        /// </summary>
        View GetItemViewAt(int Position, ViewGroup Parent)
        {
            if (ItemViews.ContainsKey(Position))
                return ItemViews[Position];
            // Adapter is non-null here, since Refresh only calls this inside its Adapter null
            // check.
            View v = Adapter.GetView(Position, null, Parent);
            ItemViews.Add(Position, v);
            v.SetOnClickListener(this);
            return ItemViews[Position];
        }

        public void ClearCache()
        {
            // Forgets cached item views so the next Refresh builds every position anew from the
            // adapter; views already on screen stay until then.
            ItemViews.Clear();
        }

        /// <summary>
        /// Rebuilds the scroll content from scratch: a fresh vertical root, then the scrolling
        /// headers, the spacer and the rows.
        /// </summary>
        public void Refresh()
        {
            int position = 0;

            bool stop = false;

            LinearLayout containerOrigin = new LinearLayout(Context);
            containerOrigin.LayoutParameters = new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            containerOrigin.Orientation = Android.Widget.Orientation.Vertical;

            // The old root is dropped here. Cached item views still inside it are detached later,
            // by the parent check, before being re-added.
            ItemsPanel.RemoveAllViews();
            ItemsPanel.AddView(containerOrigin);

            for (int i = 0; i < HeaderContainers.Length; i++)
            {
                // A view can have only one parent, so each container is detached from wherever the
                // last Refresh put it before being added again.
                if (HeaderContainers[i].Parent != null)
                    ((ViewGroup)HeaderContainers[i].Parent).RemoveView(HeaderContainers[i]);

                if (!HeaderContainers_IsFixed[i])
                {
                    containerOrigin.AddView(HeaderContainers[i]);
                }
                else
                {
                    FixedHeaderPanel.AddView(HeaderContainers[i]);
                }
            }


            // A spacer TopSpacing pixels high goes after the scrolling headers and before the
            // first row.
            if (TopSpacing != 0)
            {
                LinearLayout containerSpacing = new LinearLayout(Context);
                containerSpacing.LayoutParameters = new FrameLayout.LayoutParams(LayoutParams.MatchParent, TopSpacing);
                containerSpacing.Orientation = Android.Widget.Orientation.Vertical;
                containerOrigin.AddView(containerSpacing);
            }

            if (Adapter != null && Adapter.Count > 0)
            {
                int actualColumns = NumColumns;

                if (MinimizeNumColumnsToNumSectionsInRow)
                    actualColumns = Math.Min(Adapter.Count, NumColumns);

                // The row bound rounds up with one spare row. For 2 columns, 5 items give (5+2)/2
                // = 3 rows and 4 items also give 3, so the loop ends through the stop flag once
                // the last item is placed, not by the bound.
                for (int i = 0; i < (Adapter.Count + NumColumns) / NumColumns; i++)
                {
                    LinearLayout containerRow = new LinearLayout(Context);
                    containerRow.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
                    containerRow.Orientation = Android.Widget.Orientation.Horizontal;
                    containerOrigin.AddView(containerRow);

                    List<LinearLayout> rowCells = new List<LinearLayout>();

                    // With more than one column, every row gets actualColumns equal-weight cells
                    // up front. A short last row therefore keeps each item the same width as
                    // above: 5 items in 2 columns leave row three's second cell empty but still
                    // half-width.
                    if (actualColumns > 1)
                    {
                        for (int index2 = 0; index2 < actualColumns; index2++)
                        {
                            LinearLayout containerItem = new LinearLayout(Context);
                            containerItem.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent, 1);
                            containerItem.Orientation = Android.Widget.Orientation.Vertical;
                            containerRow.AddView(containerItem);
                            rowCells.Add(containerItem);
                        }
                    }

                    for (int j = 0; j < actualColumns; j++)
                    {
                        ViewGroup itemContainer = null;

                        // With one column the item goes straight into the row, without a cell
                        // wrapper.
                        if (actualColumns <= 1)
                            itemContainer = containerRow;
                        else
                            itemContainer = rowCells[j];

                        View v = GetItemViewAt(position, itemContainer);

                        // A cached view is still attached to a cell from the previous rebuild and
                        // must be detached before it can be added again.
                        if (v.Parent != null)
                            ((ViewGroup)v.Parent).RemoveView(v);

                        itemContainer.AddView(v);

                        position++;
                        if (position >= Adapter.Count)
                        {
                            stop = true;
                            break;
                        }
                    }
                    if (stop)
                        break;
                }
            }

            Invalidate();
        }
    }
}
