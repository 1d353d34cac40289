/*
 * Shows a single image from a URL inside a WebView. It builds a small HTML page whose script sizes
 * the picture, then reports success or failure back through a JavaScript bridge. Both bridge
 * callbacks hop onto the UI thread. There they either reveal the WebView or reveal a fallback
 * ImageView that sits stacked beneath it. A shared ResultCalled flag lets only the first outcome
 * per SetImageURL call change the views. SetImageURL resets that flag, and ViewDestroyed, which
 * Free sets, makes every later callback a no-op. The CanScroll methods read the WebView's
 * horizontal scroll metrics.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.App;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content.Res;
using Android.Text;

namespace CMSApp
{
	public class ViewImageViewer : RelativeLayout
	{
		/// <summary>
		/// Latches the first load/fail outcome for the current URL; SetImageURL clears it, so
		/// repeated script callbacks, such as the CenterCrop interval, are ignored after the first.
		/// </summary>
		bool ResultCalled = false;

        public enum EScaleType
        {
            CenterFit,
			CenterCrop,
        }

		/// <summary>
		/// Both events are raised from inside RunOnUiThread, so handlers run on the UI thread.
		/// </summary>
		public delegate void OnImageDoneHandler(ViewImageViewer sender);
		public event OnImageDoneHandler OnImageFailed;
		public event OnImageDoneHandler OnImageLoaded;

        string FailedImage64 = string.Empty;
		string _ImageUrl = null;

        string ImageUrl
        {
            get { return _ImageUrl; }
        }

		WebViewClient Client = new WebViewClient();


		/// <summary>
		/// Republishes the protected horizontal scroll metrics of WebView so the CanScroll methods
		/// of the outer view can read them.
		/// </summary>
		public class WebViewExt : WebView
		{
			public WebViewExt(Android.Content.Context context)
				: base(context)
			{
			}

			public int ComputeHorizontalScrollOffsetP()
			{
				return this.ComputeHorizontalScrollOffset();
			}

			public int ComputeHorizontalScrollExtentP()
			{
				return this.ComputeHorizontalScrollExtent();
			}

			public int ComputeHorizontalScrollRangeP()
			{
				return this.ComputeHorizontalScrollRange();
			}
		}


		WebViewExt webview = null;
		ImageView imageView = null;
		ProgressBar ProgressBarView = null;
		LinearLayout ProgressBarLinearView = null;
		/// <summary>
		/// Created once on the first SetImageURL and reused for later URLs; Free clears its context
		/// to cut off callbacks.
		/// </summary>
		JsObject Interface = null;
		/// <summary>
		/// Set by Free; checked both before and inside the UI-thread posts so a callback queued
		/// before teardown does nothing.
		/// </summary>
		bool ViewDestroyed = false;
		bool CanAutoClear = false;

		/// <summary>
		/// JavaScript bridge registered under the name "JsObject", which is the name the generated
		/// page script calls; the exported methods just forward to the owning viewer.
		/// </summary>
		public class JsObject : Java.Lang.Object
		{
			ViewImageViewer Viewer;

			public Context context;
			public JsObject(Context contextView, ViewImageViewer Viewer)
			{
				this.context = contextView;
				this.Viewer = Viewer;
			}

			public JsObject(IntPtr handle, Android.Runtime.JniHandleOwnership transfer):base(handle, transfer)
			{
			}

			[Java.Interop.Export("OnImageFailed")]
			[Android.Webkit.JavascriptInterface]
			public void OnImageFailed()
			{
				// Free nulls context, which turns calls arriving from the page after teardown into
				// no-ops.
				if (context != null)
				{
					Viewer.CallbackOnImageFailed();
				}
			}

			[Java.Interop.Export("OnImageLoaded")]
			[Android.Webkit.JavascriptInterface]
			public void OnImageLoaded()
			{
				if (context != null)
				{
					Viewer.CallbackOnImageLoaded();
				}
			}
		}


		static Dictionary<int, string> sBase64Images = new Dictionary<int, string>();

		public ViewImageViewer(Context context) : base (context)
		{
			Initialize();
		}

		public ViewImageViewer(Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize();
		}

		public ViewImageViewer(Context context, bool ShowLoadingBar) : base (context)
		{
			Initialize(ShowLoadingBar);
		}

		public EScaleType ScaleType { get; set; }

		public bool DoFadeAnimationWhenLoaded { get; set; }

		bool _ZoomEnabled = true;
		public bool ZoomEnabled
		{
			get { return _ZoomEnabled; }
			set { _ZoomEnabled = value; }
		}

		/// <summary>
		/// Reached from the page script, typically on a WebView background thread, so all view
		/// changes are posted to the Activity's UI thread. If the view's Context is not an Activity
		/// it returns without setting ResultCalled, so a later callback can try again.
		/// </summary>
		public void CallbackOnImageLoaded()
		{
			if (ResultCalled == false && this != null && ViewDestroyed == false)
			{
				Activity act = null;

				try
				{
					if (this.Context is Activity)
						act = ((Activity)this.Context);
				}
				catch
				{
					return;
				}

				if (act == null)
					return;

				act.RunOnUiThread
				(() => 
					{
						if (act == null)
							return;
						if (ViewDestroyed)
							return;

						try
						{
							// On newer releases the progress overlay and fallback image are hidden
							// and the WebView is faded in; the older path only shows the WebView
							// and hides the overlay. Any exception inside is swallowed, so a
							// failure here leaves the views as they were.
							if (Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.GingerbreadMr1)
							{
								if (ProgressBarLinearView != null)
								{
									ProgressBarLinearView.ClearAnimation();
									ProgressBarLinearView.Visibility = ViewStates.Gone;
								}

								imageView.Visibility = ViewStates.Gone;

								FeedbackHelper.DoStartAnimation_IfGoodHardware(this.Context, webview, 1.5f);

								webview.Visibility = ViewStates.Visible;
								webview.Reload();
							}
							else
							{
								webview.Visibility = ViewStates.Visible;
								webview.Reload();
								if (ProgressBarLinearView != null)
								{
									ProgressBarLinearView.Visibility = ViewStates.Gone;
								}
							}
							if (OnImageLoaded != null)
							{
								OnImageLoaded(this);
							}
						}
						catch {}
					}
				);		

				// Set right after posting, not when the posted work runs, so a second callback
				// arriving before the UI thread runs is already rejected.
				ResultCalled = true;
			}
		}

		/// <summary>
		/// Mirror of CallbackOnImageLoaded for the onerror path: it reveals the fallback ImageView,
		/// whose drawable comes from SetFailedImage, instead of the WebView.
		/// </summary>
		public void CallbackOnImageFailed()
		{
			if (ResultCalled == false && this != null && ViewDestroyed == false)
			{
				Activity act = null;

				try
				{
					if (this.Context is Activity)
						act = ((Activity)this.Context);
				}
				catch
				{
					return;
				}

				if (act == null)
					return;

				act.RunOnUiThread
				(() => 
					{
						if (act == null)
							return;
						if (ViewDestroyed)
							return;

						if (ProgressBarLinearView != null)
						{
							ProgressBarLinearView.ClearAnimation();
							ProgressBarLinearView.Visibility = ViewStates.Gone;
						}

						// With fading on, the WebView is hidden first so only the fallback image
						// animates in.
						if (DoFadeAnimationWhenLoaded)
						{
							webview.Visibility = ViewStates.Gone;
							FeedbackHelper.DoStartAnimation_IfGoodHardware(this.Context, imageView, 0.9f);
						}

						imageView.Visibility = ViewStates.Visible;


						if (OnImageFailed != null)
						{
							OnImageFailed(this);
						}
					}
				);

				ResultCalled = true;
			}
		}

		/// <summary>
		/// Order matters: the bridge and the destroyed flag are disabled before the views are
		/// cleared and disposed, so a callback in flight finds nothing to touch.
		/// </summary>
		void Free()
		{
			Interface.context = null;
			ViewDestroyed = true;

			imageView.Tag = true;
			webview.Tag = true;

			Clear();

			webview.Dispose();
			imageView.Dispose();

			imageView = null;
			webview = null;

			if (ProgressBarLinearView != null)
			{
				ProgressBarLinearView.Dispose();
				ProgressBarLinearView = null;
			}
		}

		/// <summary>
		/// Rebuilding the page reruns OnLoad/OnImageLoad against the new client width and height
		/// after rotation.
		/// </summary>
		protected override void OnConfigurationChanged (Configuration newConfig)
		{
			base.OnConfigurationChanged (newConfig);

			if (_ImageUrl != null)
			{
				SetImageURL(_ImageUrl);
			}
		}

        /// <summary>
        /// Keeps the drawing cache background in step with the visible background color.
        /// </summary>
        public override void SetBackgroundColor(Color color)
        {
			this.DrawingCacheBackgroundColor = color;
            base.SetBackgroundColor(color);
        }

        /// <summary>
        /// Stacks the WebView, the fallback ImageView and, optionally, the progress overlay in that
        /// order, so the overlay draws on top; the first two start invisible until a result
        /// arrives.
        /// </summary>
        void Initialize(bool ShowLoadingBar = true)
		{
            this.DoFadeAnimationWhenLoaded = true;
            this.ZoomEnabled = true;
            this.ScaleType = EScaleType.CenterFit;

			webview = new WebViewExt(this.Context);
			webview.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
			webview.Visibility = ViewStates.Invisible;

			this.AddView (webview);

			imageView = new ImageView(this.Context);
			imageView.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
			imageView.Visibility = ViewStates.Invisible;
			this.AddView (imageView);


			if (ShowLoadingBar)
			{
				ProgressBarLinearView = new LinearLayout(Context);
				ProgressBarLinearView.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
				ProgressBarLinearView.SetGravity(GravityFlags.Center);
				ProgressBarLinearView.Orientation = Android.Widget.Orientation.Vertical;

				ProgressBarView = new ProgressBar(Context);
				// Fixed at 80x80 raw pixels, not density-scaled.
				ProgressBarView.LayoutParameters = new LinearLayout.LayoutParams(80, 80);
				ProgressBarLinearView.AddView(ProgressBarView);

				this.AddView(ProgressBarLinearView);
			}


			Utils.HideWebviewZoomControls(webview);
			webview.Settings.BuiltInZoomControls = true;
			// Initial scale 1 together with a wide viewport and overview mode lets the page zoom
			// out to fit the image.
			webview.SetInitialScale(1);
			webview.Settings.SetSupportZoom(true);
			webview.Settings.UseWideViewPort = true;
			webview.Settings.JavaScriptEnabled = true;
			webview.Settings.JavaScriptCanOpenWindowsAutomatically = true;
			webview.Settings.LoadsImagesAutomatically = true;
			webview.Settings.LightTouchEnabled = true;
			webview.Settings.DomStorageEnabled = true;
			webview.Settings.LoadWithOverviewMode = true;
			webview.Settings.AllowContentAccess = true;
			webview.Settings.AllowFileAccess = true;
			webview.Settings.AllowFileAccessFromFileURLs = true;
			webview.Settings.AllowUniversalAccessFromFileURLs = true;
			webview.Settings.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.SingleColumn);
			this.SetPadding(0, 0, 0, 0);
			webview.SetPadding(0, 0, 0, 0);
			this.SetBackgroundColor(Color.Transparent);
			webview.SetBackgroundColor(Color.Transparent);
			imageView.SetBackgroundColor(Color.Transparent);
			webview.SetWebViewClient(Client);
		}

		public void AttachOnDestroyTo(BaseActivityV2 BaseAct)
		{
			if (CanAutoClear == false)
			{
				BaseAct.Destroy += (sender, e) => 
				{
				};
			}
		}

        /// <summary>
        /// When zoom is enabled, WebView zoom is switched on only while more than one pointer is
        /// down at touch start. With ZoomEnabled false this view returns false and consumes
        /// nothing.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent ev)
        {
            if (ZoomEnabled)
            {
                bool MultiTouch = false;
                bool AllowParentInterceptOnEdge = true;
                if (((ev.Action == MotionEventActions.Down) || (ev.Action == MotionEventActions.PointerDown) || (ev.Action == MotionEventActions.PointerDown) ||
                    (ev.Action == (MotionEventActions)261) || (ev.Action == (MotionEventActions)517)))
                {
                    if (AllowParentInterceptOnEdge && !MultiTouch)
                    {
                        if (ev.PointerCount > 1)
                        {
                            webview.Settings.BuiltInZoomControls = (true);
                            webview.Settings.SetSupportZoom(true);
                        }
                        else
                        {
                            webview.Settings.BuiltInZoomControls = (false);
                            webview.Settings.SetSupportZoom(false);
                        }
                    }
                }

                if (!AllowParentInterceptOnEdge && MultiTouch && ev.PointerCount > 1)
                {
                    return true;
                }

                return base.OnTouchEvent(ev);
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// The fallback image is only shown when the page reports failure.
        /// </summary>
        public void SetFailedImage(int DrawableResource)
        {
            imageView.SetImageDrawable(this.Resources.GetDrawable(DrawableResource));
        }

        public void SetFailedImage(Drawable ImageDrawable)
        {
            imageView.SetImageDrawable(ImageDrawable);
        }

		/// <summary>
		/// Hides both views and resets ResultCalled, then loads a generated page. The img stays
		/// hidden in CSS until OnImageLoad has sized it, and that script then calls
		/// JsObject.OnImageLoaded; onerror calls JsObject.OnImageFailed.
		/// </summary>
		public void SetImageURL(string Url)
		{
			imageView.Visibility = ViewStates.Invisible;
			webview.Visibility = ViewStates.Invisible;

			ResultCalled = false;

			List<string> pageParts = new List<string>();
			_ImageUrl = Url;

			FailedImage64 = null;

			string style = string.Empty;

			// Both styles start the image hidden; CenterFit adds max-width/max-height 100% so
			// large images shrink to fit.
			if (ScaleType == EScaleType.CenterFit)
			{
				style = "style='visibility:hidden; max-width:100%; max-height:100%; vertical-align: middle; margin:0px;'";
			}
			else
			{
				style = "style='visibility:hidden;'";
			}

			string shtml = "<!DOCTYPE html>" +
								"<html lang=\"en-US\">" +
								"<head>" +
								"<meta charset=\"utf-8\">" +
								"<script>" +
								"function OnLoad()" + 
								"{" + 
								"\tvar pic = document.getElementById('pic');" + 
								"\tvar con = document.getElementById('con');" + 
								"\tcon.style.height = '' + (document.documentElement.clientHeight * 1.0) + 'px'; " + 
								"\tcon.style.lineHeight = '' + (document.documentElement.clientHeight * 1.0) + 'px';" + 
								"}" + 

								"function OnImageLoad()" + 
								"{" + 
								"  var pic = document.getElementById('pic'); ";

                // CenterFit scales up only images smaller than the viewport in both directions.
                // Example: a 200x100 image in a 400x400 client gives h=0.25, w=0.5; since h<w the
                // width is multiplied by 1/0.5, giving 400.
                if (ScaleType == EScaleType.CenterFit)
                {
					shtml +=
								"  var h = pic.height / document.documentElement.clientHeight;" +
								"  var w = pic.width / document.documentElement.clientWidth;" +
								"  if((h < 1) && (w < 1)){" +
								"    if(h<w)" +
								"    {" +
								"      pic.width *= (1/w);" +
								"    }" +
								"    else" +
								"    {" +
								"      pic.height *= (1/h);" +
								"    }" +
								"  }" +
								"   pic.style.visibility = 'visible';" + 
								"  JsObject.OnImageLoaded();";
                }
				// CenterCrop fills the viewport with 10% overshoot. Example: an 800x400 image in a
				// 400x400 client gives h=1, w=2; since h<w the height becomes 440 and the width
				// 880. The success callback then repeats every 250 ms; ResultCalled keeps only the
				// first one.
				if (ScaleType == EScaleType.CenterCrop)
                {
					shtml +=
								"  var h = pic.height / document.documentElement.clientHeight;" +
								"  var w = pic.width / document.documentElement.clientWidth;" +
								"  if(h<w)" +
								"  {" +
								"    pic.height = (document.documentElement.clientHeight * 1.1);" +
								"    pic.width *= ((1/h) * 1.1);" +
								"  }" +
								"  else" +
								"  {" +
								"    pic.height *= ((1/w) * 1.1);" +
								"    pic.width = (document.documentElement.clientWidth * 1.1);" +
								"  }" +
								"   pic.style.visibility = 'visible';" + 
								"  setInterval(function () {JsObject.OnImageLoaded();}, 250);";
                }

			shtml += "}" +
							"function OnImageError()" + 
							"{";

			if (string.IsNullOrEmpty(FailedImage64) == false)
			{
				shtml += "var pic = document.getElementById('pic'); pic.src=\"data:image/jpeg;base64,";
				pageParts.Add(shtml);
				pageParts.Add("{0}");
				shtml = "\";pic.style.visibility = 'visible';pic.onError = null;";
			}

			shtml += "JsObject.OnImageFailed();";

			shtml += "}" +
					 "</script>" +
					 "</head>" +
					 "<body onload='OnLoad();' style='margin:0px;'>";

			if (ScaleType == EScaleType.CenterCrop)
			{
				shtml += "<div id='con'>";
			}
			else
			{
				shtml += "<div id='con' style='text-align: center; width:100%; margin:0px;'>";
			}

			// The URL is HTML-encoded so quotes or ampersands cannot break out of the src
			// attribute.
			shtml += "<img id='pic' src='" + System.Net.WebUtility.HtmlEncode(Url) + "' onerror='OnImageError()' " + style + " onload='OnImageLoad()'/>" + 
					 "</div>" +
					 "</body>" +
					 "</html>";
			
			pageParts.Add(shtml);

			// Drops the previous page's view and memory cache (not disk files) before the new page
			// loads.
			webview.ClearCache(false);
			webview.FreeMemory();
			webview.ClearView();

			if (Interface == null)
			{
				Interface = new JsObject(Context, this);
			}
			// Registered before loading so the page script can reach JsObject when onload or
			// onerror fires.
			webview.AddJavascriptInterface(Interface, "JsObject");
			webview.LoadDataWithBaseURL(string.Empty, shtml, "text/html", "utf-8", string.Empty);
		}

		/// <summary>
		/// ClearCache(true) also removes disk cache files, unlike the false used in SetImageURL.
		/// </summary>
		public void Clear()
		{
			webview.ClearCache(true);
			webview.FreeMemory();
			webview.ClearView();
		}

		/// <summary>
		/// True while content remains to the right. Example: offset 100, extent 400, range 500
		/// gives 500 &gt;= 500, so false.
		/// </summary>
		public bool CanScrollRight()
		{
			int scrollOffset = webview.ComputeHorizontalScrollOffsetP();
			int scrollExtent = webview.ComputeHorizontalScrollExtentP();
			int scrollRange = webview.ComputeHorizontalScrollRangeP();

			if (scrollOffset + scrollExtent >= scrollRange)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public bool CanScrollLeft()
		{
			int scrollOffset = webview.ComputeHorizontalScrollOffsetP();
			if (scrollOffset <= 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// True only when the view is scrolled away from both edges; a view at offset 0 returns
		/// false even if it could scroll right.
		/// </summary>
		public bool CanScrollHorizontally()
		{
			int scrollOffset = webview.ComputeHorizontalScrollOffsetP();
			int scrollExtent = webview.ComputeHorizontalScrollExtentP();
			int scrollRange = webview.ComputeHorizontalScrollRangeP();

			if (scrollOffset <= 0)
			{
				return false;
			}

			if (scrollOffset + scrollExtent >= scrollRange)
			{
				return false;
			}

			return true;
		}
	}
}
