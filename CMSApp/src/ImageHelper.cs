/*
 * Saves bitmaps into the device MediaStore image collection under the title "Image_" + Id and
 * finds them again by that title, returning null instead of throwing on failure. Also scales and
 * rounds bitmaps, returning bitmaps separate from the source. HttpImageToImageViewDownloader
 * collects download options through chained Set calls and hands them all in one call to
 * ImageObjects.I.DownloadItemToImageView.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Android.Provider;
using Android.Graphics;
using Android.Graphics.Drawables;
using Java.Net;

namespace CMSApp
{
    public class ImageCacheObject {
        public int Id { get; set; }
        public Bitmap Image { get; set; }
        public object InObject { get; set; }
    }

    public class ImageHelper
    {
        public static Android.Net.Uri StoreImageToCache(Android.Content.Context context, Bitmap bitmap, string Id)
        {
            try
            {
                // The title is the key that GetCachedBitmap queries, so both methods must build
                // "Image_" + Id the same way. The returned string is parsed into the URI of the
                // new entry.
                string savedImageURL = MediaStore.Images.Media.InsertImage(context.ContentResolver, bitmap, "Image_" + Id, null);

                // Parse the gallery image url to uri
                @Android.Net.Uri savedImageURI = Android.Net.Uri.Parse(savedImageURL);
                return savedImageURI;
            }
            catch (System.Exception tex)
            {
                System.Console.Write(tex);
            }
            return null;
        }


        public static Bitmap GetCachedBitmap(Android.Content.Context context, string Id)
        {
            try
            {
                Android.Net.Uri galleryImageURI = null;
                // Reads only the _id column of images whose title matches, and takes the first row
                // if several share the title.
                using (var cursor = context.ContentResolver.Query(MediaStore.Images.Media.ExternalContentUri, new string[] { "_id" }, "title = ?", new string[] { "Image_" + Id }, null))
                {
                    if (cursor != null && cursor.MoveToFirst())
                        galleryImageURI = ContentUris.WithAppendedId(MediaStore.Images.Media.ExternalContentUri, cursor.GetLong(0));
                }
                // If no row matched, galleryImageURI is still null and ToString throws. The empty
                // catch turns that, like any other failure, into a null result.
                return GetCachedBitmapByURI(context, galleryImageURI.ToString());
            }
            catch { }
            return null;
        }

        public static Bitmap GetCachedBitmapByURI(Android.Content.Context context, string Uri)
        {
            try {
                return MediaStore.Images.Media.GetBitmap(context.ContentResolver, @Android.Net.Uri.Parse(Uri));
            } catch { }

            return null;
        }

        //====================================================================
        //
        //      Bitmap Scalers
        //
        //====================================================================
        public static Bitmap GetRoundedCornerBitmap(Bitmap bitmap, float roundPx = 12)
        {
            // The output is a new ARGB_8888 bitmap of the source size, so the corners can be
            // transparent even when the source has no alpha.
            Bitmap output = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(output);

            Paint paint = new Paint();
            Rect rect = new Rect(0, 0, bitmap.Width, bitmap.Height);
            // The rounded rectangle drawn first acts as a mask: with SrcIn, source pixels are kept
            // only where the mask is opaque, so the area outside the roundPx corners stays
            // transparent.
            RectF rectF = new RectF(rect);

            // Turn on anti-aliased
            paint.AntiAlias = true;

            // Clear the original canvas
            canvas.DrawARGB(0, 0, 0, 0);

            // Draw a rounded rectangle on the canvas
            canvas.DrawRoundRect(rectF, roundPx, roundPx, paint);

            // Signifies that the last state will be overwritten by the new draw
            paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcIn));

            // Write the raw bitmap to the new rounded canvas
            canvas.DrawBitmap(bitmap, rect, rect, paint);


            return output;
        }

        public static Bitmap GetBitmapScaled_Fit(Bitmap bitmap, int MaxWidth, int MaxHeight)
        {
            return GetBitmapScaled_Fit(bitmap, MaxWidth, MaxHeight, false);
        }
        /// <summary>
        /// Scales so the image covers both bounds and does no cropping. Non-positive bounds return
        /// a mutable ARGB_8888 copy.
        /// </summary>
        public static Bitmap GetBitmapScaled_FitCrop(Bitmap bitmap, int MaxWidth, int MaxHeight)
        {
            if (MaxWidth <= 0f || MaxHeight <= 0f) {
                return bitmap.Copy(Bitmap.Config.Argb8888, true);
            }

            int CalcStretchWidth, CalcStretchHeight;

            float WidthMult = (float)MaxWidth / (float)bitmap.Width;

            int W1 = MaxWidth;
            int H1 = (int)(bitmap.Height * WidthMult);

            float HeightMult = (float)MaxHeight / (float)bitmap.Height;

            int W2 = (int)(bitmap.Width * HeightMult);
            int H2 = MaxHeight;

            // Picking the wider candidate picks the larger scale. Example: 400x200 with bounds
            // 100x100 gives 100x50 by width and 200x100 by height, and 200x100 is chosen.
            if (W1 > W2)
            {
                CalcStretchWidth = W1;
                CalcStretchHeight = H1;
            }
            else
            {
                CalcStretchWidth = W2;
                CalcStretchHeight = H2;
            }

            // Never enlarges: e.g. 50x50 into 100x100 picks 100x100, and since 100 > 50 an
            // unscaled copy is returned.
            if (CalcStretchWidth > bitmap.Width)
                return bitmap.Copy(bitmap.GetConfig(), bitmap.IsMutable);

            Bitmap NewStuff = Bitmap.CreateScaledBitmap(bitmap, CalcStretchWidth, CalcStretchHeight, false);
            // If the scaler returns the source instance itself, a copy is made so the caller
            // always gets a bitmap separate from the input.
            if (NewStuff == bitmap) {
                NewStuff = bitmap.Copy(bitmap.GetConfig(), bitmap.IsMutable);
            }

            return NewStuff;
        }
        /// <summary>
        /// Builds one uniform scaling that matches MaxWidth and one that matches MaxHeight, and
        /// measures how far each spills past the box. Without FitCrop the smaller spill wins, and
        /// ties go to the height-based scaling. Unlike the FitCrop method above, this can enlarge.
        /// </summary>
        static Bitmap GetBitmapScaled_Fit(Bitmap bitmap, float MaxWidth, float MaxHeight, bool FitCrop)
        {
            if (MaxWidth <= 0f || MaxHeight <= 0f) {
                return bitmap.Copy(Bitmap.Config.Argb8888, true);
            }

            float W1 = bitmap.Width * (MaxWidth / bitmap.Width);
            float H1 = bitmap.Height * (MaxWidth / bitmap.Width);

            float W2 = bitmap.Width * (MaxHeight / bitmap.Height);
            float H2 = bitmap.Height * (MaxHeight / bitmap.Height);

            // Example: 400x200 into 100x100 gives 100x50 by width, spilling 0, and 200x100 by
            // height, spilling 100. Fit therefore picks 100x50.
            float Max1 = ((W1 - MaxWidth < 0) ? 0 : W1 - MaxWidth) + ((H1 - MaxHeight < 0) ? 0 : H1 - MaxHeight);
            float Max2 = ((W2 - MaxWidth < 0) ? 0 : W2 - MaxWidth) + ((H2 - MaxHeight < 0) ? 0 : H2 - MaxHeight);

            Bitmap resizedBitmap = null;

            if ((Max1 < Max2 && !FitCrop) || (Max1 > Max2 && FitCrop))
                resizedBitmap = Bitmap.CreateScaledBitmap(bitmap, (int)W1, (int)H1, false);
            else
                resizedBitmap = Bitmap.CreateScaledBitmap(bitmap, (int)W2, (int)H2, false);

            if (resizedBitmap == bitmap)
                resizedBitmap = bitmap.Copy(bitmap.GetConfig(), bitmap.IsMutable);
            return resizedBitmap;
        }

        public static Bitmap GetBitmapScaled(Bitmap bitmap, int Width, int Height)
        {
            float DivideFactor = 0;

            // The divisor comes from Height when it exceeds Width, otherwise from Width. The other
            // side keeps the aspect ratio and may exceed its target: 800x600 with Width 200 and
            // Height 100 gives divisor 4 and 200x150.
            if (Height > Width) {
                DivideFactor = ((float)bitmap.Height) / ((float)Height);
            } else {
                DivideFactor = ((float)bitmap.Width) / ((float)Width);
            }

            int NewWidth = (int)(((float)bitmap.Width) / DivideFactor);
            int NewHeight = (int)(((float)bitmap.Height) / DivideFactor);

            Bitmap resizedBitmap = Bitmap.CreateScaledBitmap(bitmap, NewWidth, NewHeight, false);
            if (resizedBitmap == bitmap)
                resizedBitmap = bitmap.Copy(bitmap.GetConfig(), bitmap.IsMutable);
            return resizedBitmap;
        }

        //====================================================================
        //
        //      Helpers
        //
        //====================================================================
        public static Bitmap CopyDrawable(Drawable drawable)
        {
            // Renders the drawable at its intrinsic size; SetBounds stretches it to the whole
            // canvas so Draw covers every pixel.
            Bitmap imgBitmap = Bitmap.CreateBitmap(drawable.IntrinsicWidth, drawable.IntrinsicHeight, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(imgBitmap);
            drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
            drawable.Draw(canvas);
            return imgBitmap;
        }
    }

    public class HttpImageToImageViewDownloader
    {
        /// <summary>
        /// Defaults: LocalID is the URL hash code, overwriting and the position check are on, and
        /// there is no failure image. A null Url throws here.
        /// </summary>
        public HttpImageToImageViewDownloader(Activity context, string Url, ImageView imageview)
        {
            this.Context = context;
            this.Url = Url;
            this.ImageView = imageview;

            this.FailedImageResource = 0;

            SetLocalID(Url.GetHashCode());
            SetShouldOverwriteOldPicture(true);
            SetShouldConfirmImageViewPosition(true);
        }

        /// <summary>
        /// Every setter stores one option and returns this, so calls chain, e.g.
        /// Create(...).SetFailedImage(id).DownloadImage_ASync().
        /// </summary>
        public static HttpImageToImageViewDownloader Create(Activity context, string Url, ImageView imageview)
        {
            return new HttpImageToImageViewDownloader(context, Url, imageview);
        }
        public HttpImageToImageViewDownloader SetLocalID(int ImageObjectsIDToAssignTo)
        {
            this.LocalID = ImageObjectsIDToAssignTo;
            return this;
        }

        public HttpImageToImageViewDownloader SetGlobalID(object ObjectToBeUsedAsGlobalID)
        {
            this.ObjectToBeUsedAsID = ObjectToBeUsedAsGlobalID;
            return this;
        }

        public HttpImageToImageViewDownloader SetFailedImage(int FailedImageResource)
        {
            this.FailedImageResource = FailedImageResource;
            return this;
        }

        /// <summary>
        /// A drawable set here wins over a resource id, because DownloadImage_ASync resolves the id
        /// only while FailedImage is null.
        /// </summary>
        public HttpImageToImageViewDownloader SetFailedImage(Drawable FailedImage)
        {
            this.FailedImage = FailedImage;
            return this;
        }

        public HttpImageToImageViewDownloader SetOnDownloadedAction(ImageObjects.ImageDownloadedDelegate OnDownloaded)
        {
            this.OnDownloaded = OnDownloaded;
            return this;
        }

        public HttpImageToImageViewDownloader SetShouldOverwriteOldPicture(bool ShouldOverwrite)
        {
            this.Overwrite = ShouldOverwrite;
            return this;
        }

        public HttpImageToImageViewDownloader SetShouldConfirmImageViewPosition(bool ShouldCheck)
        {
            this.DoSameViewCheck = ShouldCheck;
            return this;
        }


        protected object ObjectToBeUsedAsID { get; set; }
        protected Activity Context { get; set; }
        protected string Url { get; set; }
        protected ImageView ImageView { get; set; }
        protected int FailedImageResource { get; set; }
        protected Drawable FailedImage { get; set; }
        protected ImageObjects.ImageDownloadedDelegate OnDownloaded { get; set; }
        protected bool Overwrite { get; set; }
        protected bool DoSameViewCheck { get; set; }
        protected int LocalID { get; set; }

        public void DownloadImage_ASync()
        {
            // The resource is loaded once; after that FailedImage is set, so a resource id changed
            // before a later call is ignored.
            if(FailedImage == null && FailedImageResource != 0)
                this.FailedImage = Context.Resources.GetDrawable(FailedImageResource);

            ImageObjects.I.DownloadItemToImageView(Context, LocalID, ObjectToBeUsedAsID, Url, ImageView, Overwrite, DoSameViewCheck, FailedImage, OnDownloaded);
        }
        public void DownloadImage_ASync(ImageObjects.ImageDownloadedDelegate OnDownloaded)
        {
            // A null callback keeps whatever SetOnDownloadedAction stored earlier instead of
            // clearing it.
            if (OnDownloaded != null)
                SetOnDownloadedAction(OnDownloaded);

            DownloadImage_ASync();
        }
    }
}
