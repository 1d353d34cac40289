/*
 * Shows a swipeable, auto-advancing image header at the top of a screen as a vertical LinearLayout
 * that holds a ViewPager. LoadControls stores the sections, the activity and the section starter,
 * then calls Reload, which builds a fresh container and pager and starts one of four loaders
 * chosen by the MenuLayout setting. Each loader produces a RandomAlbumImages list and passes it to
 * one shared handler. That handler skips a list equal to the last one, installs a new
 * HeaderAdapter on the UI thread, starts the swap timer when there are two or more slides, and
 * shows or hides the header. OnPause and OnResume stop and restart the timer, and Free releases
 * image downloads and child views.
 */
using System;
using System.Linq;
using Android.Graphics;
using CMSApp;
using Android.Widget;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Preferences;
using Velrivel.CMSApi;
using System.Collections.Generic;
using MobileCMSWebservice = Velrivel.CMSApi.MobileCMSWebservice.MobileCMSWebservice;
using Android.App;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO;
using MobileCMS_DTO.Helpers;
using MobileCMSServiceReference;
using Android.Widget;
using Android.Views.Animations;
using Android.Views;
using Android.Util;
using Android.Content;
using Android.Media;
using Android.Graphics;
using Android.Runtime;
using Velrivel.CMSApi.MobileCMSWebservice;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using System;
using Android.OS;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Linq;
using Android.Media;
using Android.Database;
using Android.Content;
using Android.Webkit;
using MobileCMSServiceReference;
using Velrivel.CMSApi;
using System.Collections.Generic;
using Android.Widget;
using System.Timers;
using Android.Support.V4.View;

namespace CMSApp
{
	public class ViewVelrivelSliderHeader : LinearLayout
	{
		/// <summary>
		/// Scroller that ignores any duration it is given and animates over mDuration milliseconds
		/// (600) instead. Both StartScroll overloads do this, so every scroll started through them,
		/// whether from a swipe or the timer, takes the same time. It only takes effect once
		/// LoadViewPagerLayout swaps it into the pager by reflection.
		/// </summary>
		private class FixedSpeedScroller : Scroller 
		{
			private int mDuration = 600;

			public FixedSpeedScroller(Context context)
				:base(context)
			{
			}

			public FixedSpeedScroller (Context context, IInterpolator interpolator)
				: base(context, interpolator)
			{
			}

			public override void StartScroll(int startX, int startY, int dx, int dy, int duration) 
			{
				base.StartScroll(startX, startY, dx, dy, mDuration);
			}
			public override void StartScroll(int startX, int startY, int dx, int dy) 
			{
				base.StartScroll(startX, startY, dx, dy, mDuration);
			}
		}
		/// <summary>
		/// Pager adapter that builds one page per position from the list it was given. The
		/// ViewGroup overload of InstantiateItem always builds a new page and adds it to the
		/// parent.
		/// </summary>
		private class HeaderAdapter : PagerAdapter
		{
			Activity context;
			RandomAlbumImages Result;
			SectionStarter sectionStarter;

			public HeaderAdapter(Activity context,RandomAlbumImages data,SectionStarter sectionStarter)
			{
				this.context = context;
				this.sectionStarter = sectionStarter;
				this.Result = data;
			}

			public override void DestroyItem (ViewGroup collection, int position, Java.Lang.Object viewObj)
			{
				var view = (View)viewObj;
				collection.RemoveView (view);
			}

			public override bool IsViewFromObject (View p0, Java.Lang.Object p1)
			{
				// InstantiateItem returns the page view itself, so the key object and the view are
				// the same reference.
				return p0 == p1;
			}

			public override int Count {
				get {
					// Reports far more positions than there are slides so the pager can keep
					// moving forward, and CreateItem maps a position back with position %
					// Items.Count. With 3 slides Count is 250, and position 7 shows slide 1. With
					// no slides Count is 100, and every page is an empty LinearLayout.
					return (100 + (Result.Items.Count * 50));
				}
			}

			public override Java.Lang.Object InstantiateItem (View convertView, int position)
			{
				return CreateItem (null, convertView, position);
			}

			public override Java.Lang.Object InstantiateItem (ViewGroup parent, int position)
			{
				return CreateItem (parent, null, position);
			}

			/// <summary>
			/// Builds one page: a tinted RelativeLayout holding a full-size image (id 100), a
			/// second full-size image (id 300) and, for some menu layouts, a bottom title bar whose
			/// TextView has id 200. Position -1 means a placeholder page with a blank HeaderItem
			/// and no download.
			/// </summary>
			Java.Lang.Object CreateItem(ViewGroup parent, View convertView, int position)
			{
				if (Result.Items.Count == 0) {
					return new LinearLayout (context);
				}

				var view = (RelativeLayout)convertView;

				ImageView Image = null;

				HeaderItem Item = null;
				if (position != -1) {
					Item = Result.Items [position % Result.Items.Count];
				} else {
					Item = new HeaderItem ();
				}

				if (view == null) {
					var fr = new RelativeLayout (context);
					fr.SetBackgroundColor (Utils.GetAppColor4Alpha (0.8f));
					fr.LayoutParameters = new LinearLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);	

					Image = new ImageView (context);
					Image.LayoutParameters = new RelativeLayout.LayoutParams (RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);	
					Image.Id = 100;
						
					fr.AddView (Image);
				
					Image.Clickable = true;

					var imgSample = new ImageView (context);
					imgSample.Id = 300;
					imgSample.LayoutParameters = new RelativeLayout.LayoutParams (RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
					fr.AddView (imgSample);

					// Only menu layouts 1, 10, 2 and 20, or an unset layout, get the title bar;
					// the download callback looks up the TextView and does nothing when it is
					// missing.
					if (
						(Velrivel.CMSApi.Configuration.I.GetValue("MenuLayout") == "1"
						|| Velrivel.CMSApi.Configuration.I.GetValue("MenuLayout") == "10"
						|| Velrivel.CMSApi.Configuration.I.GetValue("MenuLayout") == "2"
						|| Velrivel.CMSApi.Configuration.I.GetValue("MenuLayout") == "20"
						|| String.IsNullOrEmpty(Velrivel.CMSApi.Configuration.I.GetValue("MenuLayout")))
					) {
						LinearLayout BlurBlackLayout = new LinearLayout (context);
						BlurBlackLayout.LayoutParameters = new RelativeLayout.LayoutParams (RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.WrapContent);
						(BlurBlackLayout.LayoutParameters as RelativeLayout.LayoutParams).AddRule (LayoutRules.AlignParentBottom);
						if(!String.IsNullOrEmpty(Velrivel.CMSApi.Configuration.I.GetValue("MenuSliderColor"))){
							var colorTitleStr = Velrivel.CMSApi.Configuration.I.GetValue_Color("MenuSliderColor");
							var colorTitle = colorTitleStr.Value;
							// Keeps 80% of the configured alpha, so 255 becomes 204, the same 0.8
							// factor used for the default colour.
							colorTitle.A = (byte)((float)colorTitle.A * 0.8f);
							BlurBlackLayout.SetBackgroundColor (colorTitle);	
						}else{
							BlurBlackLayout.SetBackgroundColor (Utils.GetAppColor1Alpha (0.8f));	
						}
						TextView TitleView = new TextView (context);
						TitleView.SetTextColor (Android.Graphics.Color.White);
						TitleView.Typeface = Android.Graphics.Typeface.Create (TitleView.Typeface, TypefaceStyle.Bold);
						TitleView.LayoutParameters = new LinearLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
						TitleView.Id = 200;
						var pSmall = Utils.DpToPx (2.5f, context);
						var pBig = Utils.DpToPx (3.5f, context);
						TitleView.SetPadding (pBig, pSmall, pBig, pSmall);
						BlurBlackLayout.AddView (TitleView);
						fr.AddView (BlurBlackLayout);
						TitleView.Gravity = GravityFlags.CenterHorizontal;
					}
					view = fr;
					view.Tag = position;
				} else {
					Image = view.FindViewById<ImageView> (100);
				}

				view.Tag = position;

				string HeaderUrl = "";

				if (Item.SliderItem.PictureURL != null) {
					HeaderUrl = Item.SliderItem.PictureURL.ToString ();
				}

				Image.SetScaleType (ImageView.ScaleType.CenterCrop);

				if (position != -1) {	
					Image.Enabled = false;
					// With caching on, the HTTP URL is replaced by the cache manager's URL before
					// the download starts.
					if (CacheManager.UseCaching) {
						HeaderUrl = CacheManager.I.GetCachedFileURLForHttpURL(HeaderUrl);
					}

					// The download is keyed by the URL's hash code and registered under this
					// adapter, which is the object Free later passes to DestroyAllItems. The title
					// is filled in only after the image finishes. The fade-in plays only when the
					// image was not already present, so images seen before appear without
					// animation.
					ImageObjects.I.DownloadItemToImageView (context, HeaderUrl.GetHashCode(), this, HeaderUrl, Image,false,true,null, (id, Status) =>
					{
						var Title = view.FindViewById<TextView> (200);
						if(Title != null)
						{
							if(Status != ImageObjects.ImageStatus.AlreadyExisted)
							{
								//if loaded or just cached, perform animation
								FeedbackHelper.DoStartAnimation_IfGoodHardware(context,Title,0.9f);
								FeedbackHelper.DoStartAnimation_IfGoodHardware(context,Image,0.9f);
							}
						
							Title.Text = Item.SliderItem.Title;

							//font							
							String FontName = String.IsNullOrEmpty(Velrivel.CMSApi.Configuration.I.GetValue("MenuFontStyle"))?Velrivel.CMSApi.Configuration.I.GetValue("MenuFont"):Velrivel.CMSApi.Configuration.I.GetValue("MenuFontStyle");
							var menuFont = Utils.GetFont(context,FontName);
							if(menuFont != null)
							{
								Title.SetTypeface(menuFont,TypefaceStyle.Normal);
							}
						}
					});

				}

				if(parent != null)
				{
					parent.AddView(view);
				}
				return view;
			}

			public override IParcelable SaveState ()
			{
				// No pager state is saved, and RestoreState does nothing, so this adapter does not
				// keep the position across a state restore.
				return null;
			}

			public override void FinishUpdate (ViewGroup arg0)
			{
			}

			public override void RestoreState (IParcelable arg0, Java.Lang.ClassLoader arg1)
			{
			}

			public override void StartUpdate (ViewGroup arg0)
			{
			}


		}

		/// <summary>
		/// Receives each loaded list; a null argument means no matching section or album was found.
		/// </summary>
		private delegate void OnImagesLoadedHandler(RandomAlbumImages Items);
		/// <summary>
		/// Plain data for one slide, filled from app config, news items or image items.
		/// CompareSliders compares all three strings.
		/// </summary>
		public class SliderItem
		{
			public SliderItem ()
			{
			}


			public string PictureURL {
				get;
				set;
			}

			public string OnClickReference {
				get;
				set;
			}

			public string Title {
				get;
				set;
			}
		}

		/// <summary>
		/// Pairs the display data with the content item it came from; app-config slides leave
		/// ContentItem as the default empty pair.
		/// </summary>
		public class HeaderItem
		{
			public KeyValuePair<ContentObject , ContribConnection> ContentItem = new KeyValuePair<ContentObject , ContribConnection>();

			public SliderItem SliderItem = new SliderItem();

			public HeaderItem()
			{
			}
		}

		/// <summary>
		/// A list of slides plus the section they came from; the app-config loader leaves Section
		/// null.
		/// </summary>
		public class RandomAlbumImages
		{
			public RandomAlbumImages()
			{
				Items = new List<HeaderItem> ();
				Section = null;
			}

			public List<HeaderItem> Items {
				get;
				set;
			}

			public AppSection Section {
				get;
				set;
			}
		}


		public ViewVelrivelSliderHeader(Android.Content.Context context):base(context)
		{
			Initialize ();
		}


		public ViewVelrivelSliderHeader(Android.Content.Context context, IAttributeSet attrs):base(context, attrs)
		{
			Initialize ();
		}

		/// <summary>
		/// Set by Free and cleared again by Reload; nothing in this class reads it.
		/// </summary>
		public Boolean IsFreed {get;set;}

		void Initialize()
		{	
			IsFreed = false;		
		}

		/// <summary>
		/// Releases downloads registered under the placeholder adapter and the current adapter,
		/// removes all child views and marks the header freed. Reload builds it again.
		/// </summary>
		public void Free()
		{
			ImageObjects.I.DestroyAllItems(BackgroundDummyCreator);
			ImageObjects.I.DestroyAllItems(Adapter);
			this.RemoveAllViews();
			IsFreed = true;
		}

		/// <summary>
		/// Restarts the timer only if an earlier load created it, so a header with one slide or
		/// none stays still.
		/// </summary>
		public void OnResume()
		{
			if(SwapTimer != null)
			{
				StartTimer();
			}
		}

		public void OnPause()
		{
			StopTimer ();
		}

		Boolean DidInitialize = false;

		System.Timers.Timer SwapTimer;
		void StartTimer()
		{
			System.Console.WriteLine ("Started Header Timer");
			// The timer is created once. Later calls only restart it, and each tick looks up the
			// current pager, so a later pager from Reload is the one the timer moves.
			if (SwapTimer == null) {
				// Fires every 10 seconds on a thread-pool thread, which is why the page change is
				// posted to the UI thread.
				SwapTimer = new System.Timers.Timer (10000);
				SwapTimer.Elapsed += (object sender, ElapsedEventArgs e) => {


					// go to next item
					if ((DateTime.Now - LastTouchTime).Duration ().TotalSeconds > 8) {
						activity.RunOnUiThread (() => {
							ViewPager Pager = this.FindViewById<ViewPager> (1001);
							if (Pager == null) {
								return;
							}
							int next = Pager.CurrentItem;
							next++;
							// Near the top of the int range, the pager jumps back without
							// animation to a fixed lower position and then animates one step from
							// there, so the move still looks like a forward swipe.
							if (next < Int32.MaxValue * 0.9) {
								Pager.SetCurrentItem (next, true);
							} else {
								next = 715827882;
								Pager.SetCurrentItem (next - 1, false);
								Pager.SetCurrentItem (next, true);
							}
						});
					}
				};	
				SwapTimer.Start();
			} else {
				SwapTimer.Start ();
			}
		}

		void StopTimer()
		{
			System.Console.WriteLine ("Stopped Started Timer");
			if (SwapTimer != null) {
				SwapTimer.Stop ();
			}
		}
		//needed for very old devices - else do automatically
		public void FreeExceptCurrent_IfBadHardware()
		{
			return;

		}

		/// <summary>
		/// Reads a saved page index from this view's Tag, using 0 when it is unset, and rebuilds
		/// the pager through LoadViewPagerLayout. When the index is non-zero and the new pager
		/// already has an adapter, it moves to that page.
		/// </summary>
		public void Reload(Android.App.Activity activity)
		{
			int i = this.Tag == null ? 0 : (int)this.Tag;
			LoadViewPagerLayout(activity);
			IsFreed = false;
			if(i != 0){
				var pager = this.FindViewById<ViewPager> (1001);
				if(pager != null)
				{
					if(pager.Adapter != null){
						pager.CurrentItem = i;
					}
				}
			}
		}

		protected override void OnVisibilityChanged (View ChangedView, ViewStates Visibility)
		{
			System.Console.WriteLine ("Visibility changed: " + Visibility.ToString ());
			base.OnVisibilityChanged (ChangedView, Visibility);
		}

		/// <summary>
		/// Written by the pager's Touch handler and read by the timer tick.
		/// </summary>
		DateTime LastTouchTime = DateTime.MinValue;
		/// <summary>
		/// Collapse state kept by InsertWebconfigSliderItems; IsFirstCollapseCall makes the first
		/// change instant instead of animated.
		/// </summary>
		Boolean IsCollapsed = false;
		Boolean IsFirstCollapseCall = true;
		/// <summary>
		/// Must run before any loader, because it sets the activity, AppSections and sectionStarter
		/// that the loaders and adapters use. DidInitialize is set only after the first Reload, so
		/// only the first build plays the entry animation.
		/// </summary>
		public void LoadControls (List<AppSection> Sections, Android.App.Activity activity, SectionStarter sectionStarter)
		{

			this.activity = activity;
			AppSections = Sections;
			//base
			this.Orientation = Orientation.Vertical;	

			this.sectionStarter = sectionStarter;

			Reload (activity);

			DidInitialize = true;

		}

		RandomAlbumImages PreviousSliders;
		/// <summary>
		/// Treats two lists as equal when they have the same count and each position has the same
		/// click reference, picture URL and title; two nulls are equal. The handler uses this to
		/// skip rebuilding the adapter, for example when the cached slider list and the server's
		/// list match.
		/// </summary>
		Boolean CompareSliders(RandomAlbumImages v1, RandomAlbumImages v2)
		{
			if(v1 == null && v2 == null)
			{
				return true;
			}
			if(v1 == null || v2 == null)
			{
				return false;
			}
			if(v1.Items.Count != v2.Items.Count)
			{
				return false;
			}
			for(int i = 0; i < v1.Items.Count;i++)
			{
				if(v1.Items[i].SliderItem.OnClickReference != v2.Items[i].SliderItem.OnClickReference)
				{
					return false;
				}
				if(v1.Items[i].SliderItem.PictureURL != v2.Items[i].SliderItem.PictureURL)
				{
					return false;
				}
				if(v1.Items[i].SliderItem.Title != v2.Items[i].SliderItem.Title)
				{
					return false;
				}
			}
			return true;
		}

		LinearLayout BaseContainer ;
		Android.Views.View BackgroundDummy;
		HeaderAdapter BackgroundDummyCreator;
		HeaderAdapter Adapter;
		RandomAlbumImages items;
		SectionStarter sectionStarter;
		Activity activity;

		/// <summary>
		/// Builds a new container sized by GetHeaderHeight, adds it to this view with a pager (id
		/// 1001) inside, then starts the loader for the MenuLayout setting. A loader's result
		/// reaches the pager only through the wrapped handler.
		/// </summary>
		void LoadViewPagerLayout(Activity activity)
		{
			int dim = GetHeaderHeight ();

			BaseContainer = new LinearLayout (this.Context);
			BaseContainer.LayoutParameters = new LinearLayout.LayoutParams (LayoutParams.MatchParent, dim);
			BaseContainer.Orientation = Orientation.Vertical;	

			// The entry animation runs only on the first build and only above SDK level 10.
			if (!DidInitialize && (int)Android.OS.Build.VERSION.SdkInt > 10) {
				FeedbackHelper.DoStartAnimation (Context, BaseContainer);
			}

			// Placeholder page from an adapter with an empty list, held in BackgroundDummy until
			// the first result removes it.
			HeaderAdapter DummyAdapter = new HeaderAdapter (activity, new RandomAlbumImages (), sectionStarter);
			BackgroundDummy = (Android.Views.View)DummyAdapter.InstantiateItem (BaseContainer, -1);
			BackgroundDummy.LayoutParameters = new LinearLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);    

			this.AddView (BaseContainer);

			var Pager = new ViewViewPagerExtended (Context,false);
			Pager.Id = 1001;
			Pager.LayoutParameters = new LinearLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);

			// Replaces the private mScroller field of the pager's superclass with a
			// FixedSpeedScroller on a decelerating curve. Any reflection failure is swallowed, and
			// the pager then keeps its default scroller.
			try{
				Java.Lang.Reflect.Field[] fields = ((Java.Lang.Class)Pager.Class.GenericSuperclass).GetDeclaredFields();
				Java.Lang.Reflect.Field scroller = ((Java.Lang.Class)Pager.Class.GenericSuperclass).GetDeclaredField("mScroller");
				scroller.Accessible = true;
				var interp = new DecelerateInterpolator();
				var scroll = new FixedSpeedScroller(Context,interp);
				scroller.Set(Pager,scroll);
			}catch{
			}

			var wrapped = new OnImagesLoadedHandler (Result => {

				// A null first result equals the initial null PreviousSliders and is dropped, so
				// the header's visibility is left as it is.
				if(CompareSliders(PreviousSliders,Result))
				{
					//slider the same
					return;
				}
				PreviousSliders = Result;


				// The container's visibility stands for whether the header showed images before
				// this result.
				Boolean DidHaveImages = BaseContainer.Visibility == ViewStates.Visible;
				Boolean HasImagesNow = true;

				// A null result skips the adapter swap and reaches the visibility check with
				// HasImagesNow still true.
				if (Result != null) {
					if (Result.Items.Count == 0) {
						HasImagesNow = false;
					}

					items = Result;
					int CurrentItem = Pager.CurrentItem;

					var EnableSwipe = true;
					// One slide or none turns off swiping and the timer.
					if (Result.Items.Count <= 1) {
						EnableSwipe = false;
					}

					if (EnableSwipe) {
						Pager.SwipeEnabled = true;
						//Interceptador de touch - datetime y swipe
						Pager.Touch += (sender, e) => {
							// Records the touch so the timer waits 8 seconds, then passes the
							// event on to the pager's own touch handling.
							LastTouchTime = DateTime.Now;
							Pager.OnTouchEvent (e.Event);
						};
					} else {
						Pager.SwipeEnabled = false;
					}

					// The adapter swap is posted to the UI thread because loaders may call the
					// handler from a web service callback.
					activity.RunOnUiThread (() => {
						//remove dummy item - get rid off old BG download listener
						BaseContainer.RemoveView (this.BackgroundDummy);
						BackgroundDummy = null;	
						System.Console.WriteLine ("Header: Creating adapter...");
						// A new adapter is built for each distinct result, and this field is what
						// Free passes to DestroyAllItems.
						Adapter = new HeaderAdapter (activity, Result, sectionStarter);
						Pager.Adapter = Adapter;

						if (EnableSwipe) {
							StartTimer ();
						}
						FeedbackHelper.DoStartAnimation_IfGoodHardware (this.Context, Pager);
						System.Console.WriteLine ("Header: Done.");
					});
				}


				// The view is shown or hidden only when the images state changes; an empty list
				// hides the whole view with Gone.
				if (DidHaveImages != HasImagesNow) {
					if (!HasImagesNow) {
						//Hide
						BaseContainer.Visibility = ViewStates.Invisible;

						this.Visibility = ViewStates.Gone;

					} else {
						//Show
						BaseContainer.Visibility = ViewStates.Visible;

						this.Visibility = ViewStates.Visible;

					}
				}
		 

			});

			FeedbackHelper.DoStartAnimation_IfGoodHardware (Context, BackgroundDummy);

			BaseContainer.AddView (Pager);

			// MenuLayout picks the source: 1 or unset reads app-config sliders, 2 reads news, 10
			// reads a generic section and 11 reads an album. Any other value starts no loader.
			if (Velrivel.CMSApi.Configuration.I.GetValue ("MenuLayout") == "1" || String.IsNullOrEmpty(Velrivel.CMSApi.Configuration.I.GetValue ("MenuLayout"))) {
				GetAppHeaderImagesFromSyncedAppConfig (wrapped);
			}

			if (Velrivel.CMSApi.Configuration.I.GetValue ("MenuLayout") == "2") {
				GetHeaderImagesFromNews (wrapped);
			}

			if (Velrivel.CMSApi.Configuration.I.GetValue ("MenuLayout") == "10") {
				GetRandomGenericListImages (wrapped);
			}
				
			if (Velrivel.CMSApi.Configuration.I.GetValue ("MenuLayout") == "11") {
				GetRandomAlbumImages (wrapped);
			}

		}

		private List<AppSection> AppSections = new List<AppSection>();
		/// <summary>
		/// Picks a random album section, fetches its content items, turns each into a ContentObject
		/// carrying its ContentId, and passes them to LoadImagesFromRandomAlbum. With no album
		/// section the handler gets null; a service error or a null result ends without calling it.
		/// </summary>
		private void GetRandomAlbumImages (OnImagesLoadedHandler OnLoaded)
		{
			var Sections = new List<AppSection> ();
			foreach (var Section in AppSections) {
				if (Section.SectionType == ContentType.Albums) {
					Sections.Add (Section);
				}
			}
			if (Sections.Count == 0) {
				OnLoaded (null);
				return;
			}

			var RandomSection = Sections [new Random ().Next (0, Sections.Count)];

			if (RandomSection.SectionType == ContentType.Albums) {
				var Service = Helper.GetWebService ();
				// The handler is attached before the async call starts, so the completion cannot
				// arrive unobserved.
				Service.GetContentItemsCompleted += (object sender, GetContentItemsCompletedEventArgs args) => {
					if (args.Error != null) {
						return;
					}
					if (args.Result == null) {
						return;
					}

					List<Content> l = args.Result.ToList ();
					List<ContentObject> l2 = new List<ContentObject> ();
					foreach (Content item in l) {
						ContentObject c = ObjectSerializer.DeserializeObject<ContentObject> (item.ContentObject);
						c.ContentId = item.ContentId;
						l2.Add (c);
					}
					LoadImagesFromRandomAlbum (RandomSection, l2, OnLoaded);
				};
				Service.GetContentItemsAsync (RandomSection.Id,Utils.GetBranchIdString());
			}
		}

		/// <summary>
		/// Turns image items into header items through CreateImageItem. The image's link is used
		/// both as the picture URL and as the click reference, and a missing link gives empty
		/// strings for both.
		/// </summary>
		List<HeaderItem> GetHeaderItemsFromContentItems(AppSection Section,List<KeyValuePair<ContentObject,ContribConnection>> Items)
		{
			List<HeaderItem> ret = new List<HeaderItem> ();
			for (var i = 0; i < Items.Count; i++) {

				HeaderItem item = new HeaderItem ();
				var c = GenericImagingBaseActivity.CreateImageItem (Context, Section, Items [i].Key, Items [i].Value);
				item.ContentItem = Items [i];
				String secUrl = "";
				if (c.Link != null) {
					secUrl = c.Link.ToString ();
				}

				item.SliderItem.OnClickReference = secUrl;
				item.SliderItem.Title = c.Title;
				item.SliderItem.PictureURL = secUrl;
				ret.Add (item);
			}
			return ret;
		}


		/// <summary>
		/// Picks one album at random and loads its images; an empty album list sends null to the
		/// handler.
		/// </summary>
		void LoadImagesFromRandomAlbum (AppSection Section, List<ContentObject> Albums, OnImagesLoadedHandler OnLoaded)
		{
			//load all contents of random album
			if (Albums.Count == 0) {
				OnLoaded (null);
				return;
			}

			int Rnd = new Random ().Next (0, Albums.Count);
			var RandomAlbum = Albums [Rnd];

			//Get images that are in album
			GenericImagingBaseActivity.LoadImages (Context, Section, (Items, ContainsContribConnections) => {
				RandomAlbumImages result = new RandomAlbumImages ();
				result.Items = GetHeaderItemsFromContentItems(Section,Items);
				result.Section = Section;
				OnLoaded (result);
			}, RandomAlbum, String.Empty);
		}

		/// <summary>
		/// Same pattern as the album loader but over generic sections, with null passed to
		/// LoadImages in place of an album.
		/// </summary>
		void GetRandomGenericListImages (OnImagesLoadedHandler OnLoaded)
		{
			var Sections = new List<AppSection> ();
			foreach (var Section in AppSections) {
				if (Section.SectionType == ContentType.Generic) {
					Sections.Add (Section);
				}
			}
			if (Sections.Count == 0) {
				OnLoaded (null);
				return;
			}

			var RandomSection = Sections [new Random ().Next (0, Sections.Count)];

			GenericImagingBaseActivity.LoadImages (Context, RandomSection, (Items, ContainsContribConnections) => {

				RandomAlbumImages result = new RandomAlbumImages ();
				result.Items = GetHeaderItemsFromContentItems(RandomSection,Items);
				result.Section = RandomSection;
				OnLoaded (result);
			},null, String.Empty);
		}

		/// <summary>
		/// Picks a random news section, fetches its items and makes one slide per item that has an
		/// image URL from ResourceHelper, using the item's ContentId as text for the click
		/// reference. Items without an image are left out, so a section of text-only news yields an
		/// empty list, which hides the header.
		/// </summary>
		void GetHeaderImagesFromNews (OnImagesLoadedHandler OnLoaded)
		{
			System.Console.WriteLine ("Header: Finding News items...");
			List<AppSection> Sections = new List<AppSection> ();
			foreach (AppSection Section in AppSections) {
				if (Section.SectionType == ContentType.News) {
					Sections.Add (Section);
				}
			}
			if (Sections.Count == 0) {
				OnLoaded (null);
				return;
			}

			AppSection RandomSection = Sections [new Random ().Next (0, Sections.Count)];


			MobileCMSWebservice Service = Helper.GetWebService ();
			Service.GetContentItemsCompleted += (object sender, GetContentItemsCompletedEventArgs args) => {
				if (args.Error != null) {
					return;
				}
				if (args.Result == null) {
					return;
				}
				System.Console.WriteLine ("Header: News items received. Parsing...");
				List<Content> l = args.Result.ToList ();
				List<ContentObject> l2 = new List<ContentObject> ();
				foreach (Content item in l) {
					ContentObject c = ObjectSerializer.DeserializeObject<ContentObject> (item.ContentObject);
					c.ContentId = item.ContentId;
					l2.Add (c);
				}
				System.Console.WriteLine ("1");
				RandomAlbumImages s = new RandomAlbumImages ();
				s.Section = RandomSection;
				foreach (ContentObject item in l2) {
					var hi = new HeaderItem ();
					hi.SliderItem = new SliderItem ();
					hi.SliderItem.OnClickReference = "" + item.ContentId;
					hi.SliderItem.Title = item.Title;
					hi.SliderItem.PictureURL = ResourceHelper.GetImageUrl (RandomSection, item);
					hi.ContentItem = new KeyValuePair<ContentObject, ContribConnection> (item, null);

					if (!String.IsNullOrEmpty (hi.SliderItem.PictureURL)) {
						s.Items.Add (hi);
					}
				}

				System.Console.WriteLine ("Header: Parsed. Loading...");
				OnLoaded (s);
			};
			// The branch string comes from the configuration for this section, while the album
			// loader uses Utils.GetBranchIdString.
			Service.GetContentItemsAsync (RandomSection.Id,Velrivel.CMSApi.Configuration.I.GetBranchString(RandomSection));
		}

		/// <summary>
		/// Shows slides in two steps: at once from local data, then again when the server's app
		/// config arrives, unless RefreshAppconfigFromServer is "0". Local data is the cached
		/// string in preferences if present, otherwise the sliders of the loaded app config,
		/// otherwise an empty list. The server's sliders are serialized back into that cache for
		/// the next start.
		/// </summary>
		void GetAppHeaderImagesFromSyncedAppConfig (OnImagesLoadedHandler OnLoaded)
		{
			var AppCachedSlider = UserDataHelper.Prefs_GetString ("AppCachedSliders", String.Empty);
			// With server refresh turned off, the cached string is ignored and only the loaded app
			// config is used.
			if (Velrivel.CMSApi.Configuration.I.GetValue ("RefreshAppconfigFromServer") == "0") {
				AppCachedSlider = String.Empty;
			}

			List<SliderItem> SliderItems = null;
			if (Velrivel.CMSApi.Configuration.I.AppConfig.MobileAppConfig != null) {
				SliderItems = new List<SliderItem> ();
				for (int i = 0; i < Velrivel.CMSApi.Configuration.I.AppConfig.MobileAppConfig.Sliders.Count; i++) {
					MobileCMS_DTO.Objects.MobileAppConfig.AppSliderData SliderData = Velrivel.CMSApi.Configuration.I.AppConfig.MobileAppConfig.Sliders [i];
					SliderItem item = new SliderItem ();
					item.OnClickReference = "" + SliderData.ContentId;
					item.PictureURL = "" + SliderData.Url;
					item.Title = "" + SliderData.Title;
					SliderItems.Add (item);
				}			
			} 

			if (!String.IsNullOrEmpty (AppCachedSlider)) {
				SliderItems = ObjectSerializer.DeserializeObject<List<SliderItem>> (AppCachedSlider);
			}


			if (SliderItems == null) {
				SliderItems = new List<SliderItem> ();
			}

			MobileCMSServiceClient Service = Helper.GetWcfService ();


			GetAppConfigRequest request = new GetAppConfigRequest ();
			Helper.ApplyWcfAppIDAndBranchID (request);
			request.SkipCache = true;
			// The hash is computed over AppId and BranchId joined as text.
			request.Hash = Helper.PasswordHash ("" + request.AppId + request.BranchId);

			if (Velrivel.CMSApi.Configuration.I.GetValue ("RefreshAppconfigFromServer") != "0") {
				Service.GetAppConfigCompleted += (object sender, GetAppConfigCompletedEventArgs e) => {
					if (e.Error != null) {
						return;
					}
					if (e.Result == null) {
						return;
					}
					if (e.Result.Config == null) {
						return;
					}
					// A reply without an app config or without sliders clears the cache but leaves
					// the slides on screen unchanged.
					if (e.Result.Config.MobileAppConfig == null) {
						UserDataHelper.Prefs_PutString ("AppCachedSliders", String.Empty);
						return;
					}
					List<SliderItem> SliderItems2 = new List<SliderItem> ();
					if (e.Result.Config.MobileAppConfig.Sliders == null) {
						UserDataHelper.Prefs_PutString ("AppCachedSliders", String.Empty);
						return;
					}
					for (int i = 0; i < e.Result.Config.MobileAppConfig.Sliders.Count (); i++) {
						MobileCMSServiceReference.MobileAppConfig.AppSliderData SliderData = e.Result.Config.MobileAppConfig.Sliders [i];
						SliderItem item = new SliderItem ();
						item.OnClickReference = "" + SliderData.SectinId;
						item.PictureURL = SliderData.Url;
						item.Title = SliderData.Title;
						SliderItems2.Add (item);
					}
					String CacheString = ObjectSerializer.SerializeObject<List<SliderItem>> (SliderItems2);
					UserDataHelper.Prefs_PutString ("AppCachedSliders", CacheString);
					InsertWebconfigSliderItems (OnLoaded, SliderItems2);
				};
				Service.GetAppConfigAsync (request);
			}
			// Runs right after the request is started, so the local slides show first. The server
			// reply goes through the same handler and replaces them only if CompareSliders finds a
			// difference.
			InsertWebconfigSliderItems (OnLoaded, SliderItems);
		}

		/// <summary>
		/// Hides the container: instantly on the first call, and after that by animating its height
		/// down from GetHeaderHeight.
		/// </summary>
		void Collapse ()
		{
			activity.RunOnUiThread (() => {
				if (!IsFirstCollapseCall) {
					int dim = GetHeaderHeight ();
					FeedbackHelper.DoCollapseAnimation (BaseContainer, dim);
				} else {
					BaseContainer.Visibility = ViewStates.Gone;
				}
			});
		}
		/// <summary>
		/// Shows the container: instantly on the first call, and after that by animating its height
		/// up to GetHeaderHeight.
		/// </summary>
		void Expand ()
		{
			activity.RunOnUiThread (() => {
				if (!IsFirstCollapseCall) {
					int dim = GetHeaderHeight ();
					FeedbackHelper.DoExpandAnimation (BaseContainer, dim);
				} else {
					BaseContainer.Visibility = ViewStates.Visible;
				}
			});
		}

		/// <summary>
		/// Updates the collapsed state before building the result. A null or empty list collapses
		/// the header, a non-empty one expands it, and nothing moves if the state is unchanged. For
		/// example, an empty cached list on the first call hides the container at once, and a later
		/// server list of three slides expands it with animation. A null list stops here without
		/// calling the handler; an empty list still reaches the handler, which hides the view.
		/// </summary>
		void InsertWebconfigSliderItems (OnImagesLoadedHandler OnLoaded, List<SliderItem> Items)
		{
			int dim = GetHeaderHeight ();
			if (!IsCollapsed) {
				if (Items == null) {
					IsCollapsed = true;
				} else if (Items.Count == 0) {
					IsCollapsed = true;
				}
				if (IsCollapsed) {
					Collapse ();
				}
			} else {
				if (Items != null) {
					if (Items.Count != 0) {
						IsCollapsed = false;
					}
				}

				if (!IsCollapsed) {
					Expand ();
				}
			}
			IsFirstCollapseCall = false;	
			if (Items == null) {
				return;
			}

			RandomAlbumImages Result = new RandomAlbumImages ();
			foreach (SliderItem Item in Items) {
				HeaderItem HItem = new HeaderItem ();
				HItem.SliderItem = Item;
				Result.Items.Add (HItem);
			}
			// Calls the handler directly when already on the main thread, and otherwise posts it
			// there, since the server callback may arrive on another thread.
			if (Looper.MyLooper () == Looper.MainLooper) {
				OnLoaded (Result);	
			} else {
				activity.RunOnUiThread (() => {
					OnLoaded (Result);
				});	
			}
		}

		/// <summary>
		/// Height is a fraction of the screen width: 0.45 in landscape and 0.52 in portrait, with
		/// phones and tablets treated the same. A portrait screen 1080 pixels wide gives 1080 ×
		/// 0.52 = 561.6, which is truncated to 561.
		/// </summary>
		int GetHeaderHeight ()
		{
			var wm = Context.GetSystemService ("window").JavaCast<IWindowManager> ();
			int width = wm.DefaultDisplay.Width;
			int height = wm.DefaultDisplay.Height;
			if (SystemHelper.IsLandscape (Context)) {
				//landscape
				if (!SystemHelper.IsTablet (Context)) {
					return (int)((float)width * 0.45f);
				} else {
					return (int)((float)width * 0.45f);
				}
			} else {
				//protrait
				if (!SystemHelper.IsTablet (Context)) {
					return (int)((float)width * 0.52f);
				} else {
					return (int)((float)width * 0.52f);
				}
			}
		}
	}
}
