/*
 * Sizes ListViews to fit their items, checks whether Android's PdfRenderer is available, and shows
 * PDFs as images. The PDF path renders each page on a worker thread to a PNG file in the external
 * cache, then loads an HTML list of those images into a WebView on the UI thread. The renderer is
 * used only through Java reflection. It can be built ahead of time by CanDisplayPDF(out ...) and
 * passed to DisplayPDF_AndroidLAndHigher. The static sPdfShouldStopRendering flag lets the render
 * loop stop early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Android;
using Android.Text;
using Android.Views;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using Android.Media;
using Android.Webkit;

using Velrivel;

using Java;
using Java.Lang;
using Java.Lang.Reflect;
using Java.IO;
namespace CMSApp
{
    public class ViewHelpers
    {
        /// <summary>
        /// Sets the ListView's layout height to twice the sum of its items' measured heights, plus
        /// the dividers. For example, 3 items of 40 px with 2 px dividers give 3*80 + 2*2 = 244.
        /// </summary>
        public static void SetListViewHeightBasedOnChildren(global::Android.Content.Context context, ListView listView) 
        {

            global::Android.Widget.IListAdapter listAdapter = listView.Adapter;

            // With no adapter there is nothing to measure, so the current height stays.
            if (listAdapter == null)
                return;

            int totalHeight = 0;

            for (int i = 0; i < listAdapter.Count; i++)
            {
                // Passing null as the convertView makes the adapter build a fresh view for each
                // item, which is then measured on its own.
                global::Android.Views.View listItem = listAdapter.GetView(i, null, listView);
                listItem.Measure(0,0);
                    // An unspecified measure spec lets the item report its natural height, not one
                    // constrained by the list.
                    listItem.Measure(
                        global::Android.Views.View.MeasureSpec.MakeMeasureSpec(0, global::Android.Views.MeasureSpecMode.Unspecified),
                        global::Android.Views.View.MeasureSpec.MakeMeasureSpec(0, global::Android.Views.MeasureSpecMode.Unspecified));
                totalHeight += listItem.MeasuredHeight*2;

            }

            // Only gaps between items get a divider, so there are Count - 1 of them.
            int listheight = totalHeight + (listView.DividerHeight * (listAdapter.Count -1));

            global::Android.Views.ViewGroup.LayoutParams layoutparams = listView.LayoutParameters;
            layoutparams.Height = listheight;
            listView.RequestLayout();
        }

		/// <summary>
		/// Same as SetListViewHeightBasedOnChildren, but each item's height counts once. For
		/// example, 3 items of 40 px with 2 px dividers give 120 + 4 = 124.
		/// </summary>
		public static void SetListViewHeightBasedOnChildrenClassBoard(global::Android.Content.Context context, ListView listView) 
		{

			global::Android.Widget.IListAdapter listAdapter = listView.Adapter;

			if (listAdapter == null)
				return;

			int totalHeight = 0;

			for (int i = 0; i < listAdapter.Count; i++)
			{
				global::Android.Views.View listItem = listAdapter.GetView(i, null, listView);
				listItem.Measure(0,0);
				listItem.Measure(
					global::Android.Views.View.MeasureSpec.MakeMeasureSpec(0, global::Android.Views.MeasureSpecMode.Unspecified),
					global::Android.Views.View.MeasureSpec.MakeMeasureSpec(0, global::Android.Views.MeasureSpecMode.Unspecified));
				totalHeight += listItem.MeasuredHeight;

			}

			int listheight = totalHeight + (listView.DividerHeight * (listAdapter.Count -1));

			global::Android.Views.ViewGroup.LayoutParams layoutparams = listView.LayoutParameters;
			layoutparams.Height = listheight;
			listView.RequestLayout();
		}


        /// <summary>
        /// PdfRenderer was introduced in Lollipop (API 21), so older versions report false.
        /// </summary>
        public static bool CanDisplayPDF()
        {
            if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.Lollipop) 
                return false;

            return true;
        }
        /// <summary>
        /// Without a file, it only checks that the PdfRenderer class can be loaded. With a file, it
        /// also opens a read-only descriptor and builds a renderer through reflection, returning it
        /// in PdfRendererInstanceOut. Any exception along the way yields false, with a null
        /// renderer.
        /// </summary>
        public static bool CanDisplayPDF(out Java.Lang.Object PdfRendererInstanceOut, Java.IO.File PdfFile = null)
        {
            PdfRendererInstanceOut = null;
            Android.OS.ParcelFileDescriptor Desc = null;
            Java.Lang.Class PdfRendererClass = null;
            try
            {
                PdfRendererClass = Java.Lang.Class.ForName("android.graphics.pdf.PdfRenderer");
                if (PdfFile != null)
                {
                    Java.Lang.Class PdfRenderPageClass = Java.Lang.Class.ForName("android.graphics.pdf.PdfRenderer$Page");
                    Desc = Android.OS.ParcelFileDescriptor.Open(PdfFile, Android.OS.ParcelFileMode.ReadOnly);
                    Java.Lang.Reflect.Constructor PdfRendererConstructor = PdfRendererClass.GetConstructor(Java.Lang.Class.FromType(typeof(Android.OS.ParcelFileDescriptor)));
                    Java.Lang.Object PdfRendererInstance = null;
                    Desc.CheckError();
                    // On success, the new renderer holds the open descriptor. The caller takes
                    // ownership of the returned instance.
                    PdfRendererInstance = PdfRendererConstructor.NewInstance(Desc);
                    PdfRendererInstanceOut = PdfRendererInstance;
                    return true;
                }
                else
                    return true;
            }
            catch 
            {
                return false;
            }

           
        }

        /// <summary>
        /// Read by the background render loop after each finished page. When it is true, the loop
        /// clears it and exits without closing the renderer or updating the WebView.
        /// </summary>
        private static bool sPdfShouldStopRendering = false;

        /// <summary>
        /// Width and Height are the bitmap's pixel size. RelativeScreenHeight is the page height
        /// scaled to the screen width, and it sizes the img tag in the HTML.
        /// </summary>
        private class PDFImageInfo
        {
            public int Width;
            public int Height;
            public int RelativeScreenHeight;
            public Java.IO.File File;
        }

        /// <summary>
        /// Renders every page of PDFFile to a PNG and shows them stacked in the WebView. If no
        /// renderer is passed and creating one fails, it opens Url instead through
        /// Utils.OpenPDFTroughURL.
        /// </summary>
        public static void DisplayPDF_AndroidLAndHigher(Android.App.Activity activity, Android.Webkit.WebView webview, Java.IO.File PDFFile, string Url, bool UseActivityLoadingBar, Java.Lang.Object PdfRendererInstanceIn = null)
        {
			// Scales the bitmap width against the screen width. For example, a 1080 px screen with
			// the 1.5 default gives 1620 px bitmaps, so the page stays sharp when zoomed.
			float PageResolutionMultiplier = Velrivel.CMSApi.Configuration.I.GetValue_Float("ShowDetailedPDF");
			if (PageResolutionMultiplier == 0 ) // 0 means nothing is in the appconfig. 
				PageResolutionMultiplier = 1.5f;

			if (UseActivityLoadingBar)
				Utils.ShowLoadingText(activity, Resource.String.Base_Text_Loading);
    


            Java.Lang.Object PdfRendererInstance = null;
            Java.Lang.Reflect.Method GetPageCountMethod = null;

            Java.Lang.Class PdfRendererClass = Java.Lang.Class.ForName("android.graphics.pdf.PdfRenderer");
            Java.Lang.Class PdfRenderPageClass = Java.Lang.Class.ForName("android.graphics.pdf.PdfRenderer$Page");

            // A descriptor is opened even when a renderer is passed in. It is closed only after
            // the render loop finishes normally.
            global::Android.OS.ParcelFileDescriptor Desc = Android.OS.ParcelFileDescriptor.Open(PDFFile, Android.OS.ParcelFileMode.ReadOnly);

            Java.Lang.Reflect.Constructor PdfRendererConstructor = PdfRendererClass.GetConstructor(Java.Lang.Class.FromType(typeof(Android.OS.ParcelFileDescriptor)));
            
            PdfRendererInstance = null;

            if (PdfRendererInstanceIn == null)
            {
                try
                {
                    PdfRendererInstance = PdfRendererConstructor.NewInstance(Desc);
                }
                catch
                {
					Utils.OpenPDFTroughURL(activity, Url);
                    return;
                }
            }
            else
            {
                PdfRendererInstance = PdfRendererInstanceIn;
            }

            // Page and renderer methods are looked up here on the calling thread, then invoked
            // from the worker thread below.
            GetPageCountMethod = PdfRendererInstance.Class.GetMethod("getPageCount");
            Java.Lang.Reflect.Method CloseMethod = PdfRendererInstance.Class.GetMethod("close");

            Java.Lang.Reflect.Method OpenPageMethod = PdfRendererClass.GetMethod("openPage", Java.Lang.Integer.Type);
            Java.Lang.Reflect.Method ClosePageMethod = PdfRenderPageClass.GetMethod("close");
            Java.Lang.Reflect.Method GetHeightPageMethod = PdfRenderPageClass.GetMethod("getHeight");
            Java.Lang.Reflect.Method GetWidthPageMethod = PdfRenderPageClass.GetMethod("getWidth");
            Java.Lang.Reflect.Method SetElevation = Java.Lang.Class.FromType(typeof(global::Android.Views.View)).GetMethod("setElevation", Java.Lang.Float.Type);//Only Android 21 and up
            Java.Lang.Reflect.Method PageRenderMethod = PdfRenderPageClass.GetMethod("render", Java.Lang.Class.FromType(typeof(Bitmap)),
                Java.Lang.Class.FromType(typeof(Rect)), Java.Lang.Class.FromType(typeof(Matrix)), Java.Lang.Integer.Type);

			// All rendering and file writing run on a thread pool thread. The WebView is touched
			// only inside RunOnUiThread.
			ThreadPool.QueueUserWorkItem(delegate (object state){
            int PageCount = (int)GetPageCountMethod.Invoke(PdfRendererInstance);
				List<PDFImageInfo> TempPageFileList = new List<PDFImageInfo>();

			int ScreenWidth = activity.WindowManager.DefaultDisplay.Width;

            int Width = (int)(activity.WindowManager.DefaultDisplay.Width * PageResolutionMultiplier);
            for (int i = 0; i < PageCount; i++)
            {
                Java.Lang.Object PageObj = OpenPageMethod.Invoke(PdfRendererInstance, i);
                int pageWidth = (int)GetWidthPageMethod.Invoke(PageObj);
                int pageHeight = (int)GetHeightPageMethod.Invoke(PageObj);

                // Keeps the page's aspect ratio. For example, a 612x792 page gives a ratio of
                // about 1.294. A 1620 px bitmap width then gives 2096 px of bitmap height, and a
                // 1080 px screen gives 1397 px of display height.
                float ratio = (float)pageHeight / (float)pageWidth;
                int calculatedHeight = (int)(((float)Width) * ratio);
				int ScreenHeight = (int)(ScreenWidth * ratio);

                global::System.Console.WriteLine("Creating bitmap..(" + i + ")");
                Bitmap bitmap = Bitmap.CreateBitmap(Width, calculatedHeight, Android.Graphics.Bitmap.Config.Argb8888);
                bitmap.EraseColor(Color.White.ToArgb()); // Needed for alpha-transparent png's.

                global::System.Console.WriteLine("Rendering PDF page..(" + i + ")");

                // Render to bitmap.
                PageRenderMethod.Invoke(PageObj, bitmap, null, null, 1); // 1 = RENDER_MODE_FOR_DISPLAY
                // Each page is closed right after rendering, before the next one is opened.
                ClosePageMethod.Invoke(PageObj);

                global::System.Console.WriteLine("Saving..(" + i + ")");
                global::System.IO.MemoryStream memStream = new global::System.IO.MemoryStream();
                bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, memStream);

                global::System.Console.WriteLine("Converting to byte array..(" + i + ")");
                byte[] textByte = memStream.ToArray();
                memStream.Close();

                global::System.Console.WriteLine("Creating image file..(" + i + ")");

				// Files are named by page index only, so each call overwrites the images from an
				// earlier PDF.
				Java.IO.File TempFile = new Java.IO.File(activity.ExternalCacheDir + "/PdfImage" + i  + ".png");

                if (!TempFile.Exists())
                    TempFile.CreateNewFile();

                TempFile.SetReadable(true);
                TempFile.SetWritable(true);
                
                global::System.Console.WriteLine("Saving bitmap..(" + i + ")");

                Java.IO.FileOutputStream fos = new Java.IO.FileOutputStream(TempFile);
                fos.Write(textByte);
                fos.Close();

                global::System.Console.WriteLine("Disposing bitmap..(" + i + ")");
				TempPageFileList.Add(new PDFImageInfo() { File = TempFile, Width = Width, Height = calculatedHeight, RelativeScreenHeight = ScreenHeight });
                // Clean up the memory. 
                bitmap.Recycle();
                bitmap.Dispose();


                global::System.Console.WriteLine("Done with page " + i);
                // The flag is checked only between pages, so the current page always finishes
                // first.
                if (sPdfShouldStopRendering)
                {
                    // An activity has attempted to close the pdf renderer, but we couldn't because we were rendering. 
                    sPdfShouldStopRendering = false;
                    global::System.Console.WriteLine("Activity closed. Forcing quit render ");
                    return;
                }
            }

            // The renderer is closed before its descriptor. Both stay open if the loop quit early
            // above.
            CloseMethod.Invoke(PdfRendererInstance);
            Desc.Close();
            global::System.GC.Collect();

            // By now TempPageFileList holds exactly PageCount entries, one per page in order.
            activity.RunOnUiThread( new Action(() => 
            {
                webview.ClearHistory();
                webview.ClearCache(true);

                webview.Settings.LoadWithOverviewMode = true;
                webview.Settings.UseWideViewPort = true;
                webview.Settings.SetSupportZoom(true);
                webview.Settings.BuiltInZoomControls = true;
                Utils.HideWebviewZoomControls(webview);

                // Each img is drawn at screen width and its RelativeScreenHeight, so the larger
                // bitmap is scaled down for display.
                string HTMLString = "<!DOCTYPE html><html lang=\"en-US\"><head><meta charset=\"utf-8\"></head><body style='margin: 0px;'>\n<table><tr><td><div><ul>";
                for (int i = 0; i < PageCount; i++)
                {
                    // The gap below each page is 1.5% of the screen width, for example 16 px on a
                    // 1080 px screen.
                    HTMLString += "<li><img src='file://" + TempPageFileList[i].File.AbsolutePath + "' style='width:" + ScreenWidth + "px;height:" + TempPageFileList[i].RelativeScreenHeight + "px; -webkit-box-shadow: 3px 3px 5px 6px #ccc; align='left'/><div style='height:" + (int)(ScreenWidth * 0.015f) + "px;'/></li>\n";
                }
                 // The empty right-hand cell adds a margin of 2% of the screen width, for example
                 // 21 px on a 1080 px screen.
                 HTMLString += "</ul></div></td><td><div style='width:" + (int)(ScreenWidth * 0.02f) + "px;'/></td></tr></table></body></html>";
                if (UseActivityLoadingBar)
                    Utils.HideLoadingText(activity);

                FeedbackHelper.DoStartAnimation(activity, webview);

                webview.LoadDataWithBaseURL(string.Empty, HTMLString, "text/html", "utf-8", string.Empty);
            })); 
			}, null);

		}

	}
}
