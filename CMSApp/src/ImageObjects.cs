/*
 * Keeps decoded bitmaps in an in-memory list keyed by integer id, fills it from app resources or
 * from URLs downloaded on background threads, and frees entries singly or by owner object. Most
 * callers go through the lazily created singleton I. DownloadItemToImageView either shows a cached
 * bitmap at once or starts a LoadImageThread. That thread downloads through DownloadBitmap,
 * resizes or copies the bitmap, stores it with AddItem, and posts the view update and status
 * callback to the activity's UI thread. Changes to Items happen under the Lock object, and a
 * separate mutex lets only one thread at a time open a URL stream.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using Java.Util.Concurrent.Atomic;
using MobileCMS_DTO.Enums;
using System.Threading;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using MobileCMS_DTO;
using System.Security.Cryptography;


namespace CMSApp
{
    public class ImageObjects
    {
        /// <summary>
        /// Each entry pairs an id with its bitmap and the owner object passed in. AddItem adds an
        /// entry only when no entry with that id exists, and removes the older ones first when
        /// overwriting.
        /// </summary>
        public List<ImageCacheObject> Items { get; set; }
        static ImageObjects instance = null;
        /// <summary>
        /// Serializes the opening of download streams in DownloadBitmap.
        /// </summary>
        private Mutex mut = new Mutex(true);

        /// <summary>
        /// Guards changes to Items in AddItem, DestroyItem and DestroyAllItems.
        /// </summary>
        object Lock = new object();
        public ImageObjects()
        {
            Items = new List<ImageCacheObject>();
            // Gives up the ownership the mutex was created with. Without this it would stay held
            // by the constructing thread, and every WaitOne on another thread would wait out its
            // full three seconds.
            mut.ReleaseMutex();
        }
        ///<summary>
        ///Returns a singleton of ImageObjects.
        ///</summary>
        public static ImageObjects I
        {
            get
            {
                if (instance == null)
                {
                    instance = new ImageObjects();
                }
                return instance;
            }
        }

        /// <summary>
        /// Uses the resource id itself as the cache id, so the drawable is loaded and its bitmap
        /// cached only on the first request; later calls return the cached bitmap. The drawable
        /// must be a BitmapDrawable for the cast to succeed.
        /// </summary>
        public Bitmap GetFromResource(Context context, int res)
        {
            if (I.GetItem(res) == null)
            {
                Drawable drawable = context.Resources.GetDrawable(res);
                I.AddItem(((BitmapDrawable)drawable).Bitmap, res,  null);
            }

            return GetItem(res).Image;
        }

        /// <summary>
        /// Returns the first entry whose Id equals id, or null when the list is empty, no entry
        /// matches, or the search throws. It takes no lock itself; DestroyItem calls it while
        /// holding Lock.
        /// </summary>
        public ImageCacheObject GetItem(int id)
        {
            if (Items.Count != 0)
            {
                try
                {
                    return Items.Find(x => x.Id.Equals(id));
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        public Bitmap GetBitmap(int id)
        {
            ImageCacheObject obj = GetItem(id);
            if (obj == null)
            {
                return null;
            }
            return obj.Image;
        }

        /// <summary>
        /// Uses the owner's hash code as the id and passes overwrite false, so an id that is
        /// already cached keeps its existing bitmap and the new one is not stored. For example,
        /// adding twice with the same InObject keeps the first bitmap.
        /// </summary>
        public void AddItem(Bitmap bitmap, object InObject)
        {
            AddItem(bitmap, InObject.GetHashCode(), InObject, false);
        }

        /// <summary>
        /// Adds an entry when id is new. When id exists and overwrite is true, every entry with
        /// that id is replaced by one new entry. When overwrite is false the call does nothing and
        /// the cache does not keep the passed bitmap.
        /// </summary>
        public void AddItem(Bitmap bitmap, int id, object InObject, bool overwrite = true)
        {
            bool Redo = false;
            lock (Lock)
            {
                bool found = false;
                foreach (ImageCacheObject obj in Items)
                {
                    if (obj == null) continue;
                    if (obj.Id == id)
                    {
                        found = true;
                    }
                }
                if (found == false)
                {
                    ImageCacheObject newCacheObject = new ImageCacheObject();
                    newCacheObject.Id = id;
                    newCacheObject.Image = bitmap;
                    newCacheObject.InObject = InObject;
                    Items.Add(newCacheObject);
                    // Heap use is total minus free JVM memory, shown in whole megabytes: 5,767,168
                    // bytes divided by 1,048,576 gives 5 after integer division.
                    System.Console.WriteLine("ImageObjects: 1 image added (id: " + id + "). Total images: " + Items.Count + ", Heap size: " + (Java.Lang.Runtime.GetRuntime().TotalMemory() - Java.Lang.Runtime.GetRuntime().FreeMemory()) / 1048576 + "mb");
                }
                else
                {

                    if (overwrite == true)
                    {
                        Redo = true;
                    }
                }
            }
            if (Redo)
            {
                // Runs under the lock again. The old entries for this id are removed from the
                // list, so the retry finds no match and adds the new bitmap. The old bitmap is
                // not recycled, since a view may still show it.
                lock (Lock)
                {
                    Items.RemoveAll(x => x != null && x.Id == id);
                    // The nested AddItem takes Lock again on this same thread, which succeeds
                    // because C# locks are reentrant for the thread that holds them.
                    AddItem(bitmap, id, InObject, true);
                }
            }
        }

        /// <summary>
        /// Background Java thread for one download request. DownloadItemToImageView sets its fields
        /// before Start, and Run reads them once the thread runs.
        /// </summary>
        private class LoadImageThread : Java.Lang.Thread
        {
            public string Url;
            public ImageView imageview;
            public bool DoSameViewCheck;
            public int id;
            public object InObject;
            public Activity context;
            public ImageDownloadedDelegate OnDownloaded;
            public Drawable DefaultBitmap;

            public override void Run()
            {
                Bitmap LoadedBitmap = ImageObjects.I.DownloadBitmap(Url);
                if (LoadedBitmap != null)
                {
                    int w;
                    int h;
                    // Waits for layout to give the view a width: up to 60 checks spaced 10 ms
                    // apart, about 600 ms in total. After that, whatever size the view has is
                    // used.
                    for (int i = 0; i < 600; i += 10)
                    {
                        if (imageview.MeasuredWidth != 0) break;
                        global::Android.OS.SystemClock.Sleep(10);
                    }
                    w = imageview.MeasuredWidth;
                    h = imageview.MeasuredHeight;
                    Bitmap scaled = null;

                    // A bitmap wider than the view is cropped and scaled to the view's size by
                    // ImageHelper. Otherwise an unscaled copy is made, using Argb8888 when the
                    // source reports no config. Either way the original is recycled below, and
                    // only the copy is cached and shown.
                    if (w < LoadedBitmap.Width)
                    {
                        scaled = ImageHelper.GetBitmapScaled_FitCrop(LoadedBitmap, w, h);
                    }
                    else
                    {

                        Bitmap.Config config = LoadedBitmap.GetConfig();
                        if (config == null)
                        {
                            config = global::Android.Graphics.Bitmap.Config.Argb8888;
                        }
                        if (LoadedBitmap.GetConfig() != null)
                        {
                            scaled = LoadedBitmap.Copy(LoadedBitmap.GetConfig(), LoadedBitmap.IsMutable);
                        }
                        else
                        {
                            scaled = LoadedBitmap.Copy(Bitmap.Config.Argb8888, LoadedBitmap.IsMutable);
                        }
                    }
                    LoadedBitmap.Recycle();
                    LoadedBitmap = null;

                    // With the same-view check, the view's Tag must still hold this request's id
                    // as set by DownloadItemToImageView. If a later request has retagged the view,
                    // the copy is recycled and only a Cancelled status is sent.
                    if (DoSameViewCheck)
                    {
                        if ((int)imageview.Tag == id)
                        {
                            // Cached with overwrite true, so a bitmap stored for this id in the
                            // meantime is replaced.
                            ImageObjects.I.AddItem(scaled, id, InObject, true);
                            // View changes and callbacks run on the UI thread. The fields are
                            // nulled afterwards so the finished thread holds no reference to the
                            // view, activity or owner.
                            context.RunOnUiThread(() =>
                            {
                                imageview.SetImageBitmap(scaled);
                                if (OnDownloaded != null) { OnDownloaded(id, ImageObjects.ImageStatus.Succeeded); }

                                //CleanUp
                                imageview = null;
                                InObject = null;
                                context = null;
                                OnDownloaded = null;
                                DefaultBitmap = null;
                            });
                        }
                        else
                        {
                            scaled.Recycle();
                            scaled = null;

                            // Without a callback nothing is posted, so the fields are not cleared
                            // on this path.
                            if (OnDownloaded != null)
                            {
                                context.RunOnUiThread(() =>
                                {
                                    OnDownloaded(id, ImageObjects.ImageStatus.Cancelled);

                                    //CleanUp
                                    imageview = null;
                                    InObject = null;
                                    context = null;
                                    OnDownloaded = null;
                                    DefaultBitmap = null;
                                });
                            }
                        }
                    }
                    else
                    {
                        // Without the check the bitmap is always stored and shown, and the
                        // callback gets AlreadyExisted rather than Succeeded.
                        ImageObjects.I.AddItem(scaled, id, InObject, true);
                        context.RunOnUiThread(() =>
                        {
                            imageview.SetImageBitmap(scaled);
                            if (OnDownloaded != null) { OnDownloaded.Invoke(id, ImageObjects.ImageStatus.AlreadyExisted); }

                            //CleanUp
                            imageview = null;
                            InObject = null;
                            context = null;
                            OnDownloaded = null;
                            DefaultBitmap = null;
                        });
                    }
                }
                else
                {
                    // A null result from DownloadBitmap means a failed or undecodable download.
                    // The view gets DefaultBitmap, which may be null, and the callback gets
                    // Failed.
                    context.RunOnUiThread(() =>
                    {
                        imageview.SetImageDrawable(DefaultBitmap);
                        if (OnDownloaded != null) { OnDownloaded(id, ImageObjects.ImageStatus.Failed); }

                        //CleanUp
                        imageview = null;
                        InObject = null;
                        context = null;
                        OnDownloaded = null;
                        DefaultBitmap = null;
                    });
                }
            }
        }

        /// <summary>
        /// Opens the URL stream while holding the mutex and decodes it after releasing the mutex,
        /// so only stream opening is serialized. An unknown host is retried after a random pause of
        /// 0 to 249 ms while the network is available. With the default of 50, calls run with
        /// counts 50 down to 0 (51 attempts), and the next call returns null. Any other error gives
        /// null.
        /// </summary>
        public Bitmap DownloadBitmap(string url, int retrycount = 50)
        {
            if (retrycount < 0) return null;
            try
            {
                Bitmap bmp = null;
                // If the wait times out, the stream is opened without holding the mutex.
                bool owned = mut.WaitOne(3000);
                try
                {
                    Stream stream = new Java.Net.URL(url).OpenStream();
                    if (owned) mut.ReleaseMutex();
                    // Cleared so that an exception thrown while decoding does not release the
                    // mutex a second time.
                    owned = false;
                    // DecodeStream returns null for data it cannot decode, and callers treat that
                    // as a failure.
                    bmp = BitmapFactory.DecodeStream(stream);
                }
                catch (Java.Net.UnknownHostException ex)
                {
                    // With no network, returns null at once instead of retrying.
                    if (owned) mut.ReleaseMutex();
                    if (!Utils.IsNetworkAvailable(Android.App.Application.Context)) return null;
                    if (ex != null)
                    {
                        System.Console.WriteLine("Interupted exception. retries left: " + retrycount);
                    }
                    System.Threading.Thread.Sleep(new System.Random().Next() % 250);
                    return DownloadBitmap(url, retrycount - 1);
                }
                catch (Exception ex)
                {
                    // Releases the mutex only if this call still holds it, then falls through to
                    // return bmp. That value is still null, because decoding is the last step in
                    // the try.
                    if (ex != null)
                    {
                        if (owned) mut.ReleaseMutex();
                    }
                else if (owned) mut.ReleaseMutex();
                }
                return bmp;
            }
            catch
            {
                // Any exception outside the inner handlers, such as one from the mutex calls, also
                // yields null.
                return null;
            }
        }

        /// <summary>
        /// Accepts a server certificate only when there is no SSL policy error; otherwise it logs
        /// the subject and the error and rejects it. The signature matches
        /// RemoteCertificateValidationCallback.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            if (error == SslPolicyErrors.None) return true;

            Console.WriteLine("X509Certificate [{0}] Policy Error: '{1}'", cert.Subject, error.ToString());

            return false;
        }

        /// <summary>
        /// Outcome passed to ImageDownloadedDelegate. Succeeded and AlreadyExisted come with a
        /// shown bitmap, Failed follows a null download, and Cancelled means the view was retagged
        /// before the download finished.
        /// </summary>
        public enum ImageStatus
        {
            Succeeded,
            Failed,
            Cancelled,
            AlreadyExisted
        }

        public delegate void ImageDownloadedDelegate(int id, ImageStatus Status);

        /// <summary>
        /// Leaves all the work to the argument's DownloadImage_ASync.
        /// </summary>
        public void DownloadItemToImageView(HttpImageToImageViewDownloader Args)
        {
            Args.DownloadImage_ASync();
        }

        /// <summary>
        /// On a cache hit the view is updated directly, so the call must then come from the UI
        /// thread; the stored bitmap is shown and AlreadyExisted is reported. On a miss it starts a
        /// LoadImageThread, which reports later on the activity's UI thread.
        /// </summary>
        public void DownloadItemToImageView(Activity context, int id, object InObject, string Url, ImageView imageview, bool overwrite, bool DoSameViewCheck = true, Drawable DefaultBitmap = null, ImageDownloadedDelegate OnDownloaded = null)
        {
            // Tagging before the cache lookup records the newest id for the view, so an older
            // thread still running for the same view sees a different Tag and cancels.
            if (DoSameViewCheck && imageview != null) imageview.Tag = id;
            
            ImageCacheObject ImageObj = I.GetItem(id);
            if (ImageObj != null)
            {
                imageview.SetImageBitmap(ImageObj.Image);
                if (OnDownloaded != null) { OnDownloaded(id, ImageStatus.AlreadyExisted); }
            }
            else
            {
                LoadImageThread LoadThread = new LoadImageThread();
                LoadThread.Url = Url;
                LoadThread.imageview = imageview;
                LoadThread.DoSameViewCheck = DoSameViewCheck;
                LoadThread.id = id;
                LoadThread.InObject = InObject;
                LoadThread.context = context;
                LoadThread.OnDownloaded = OnDownloaded;
                LoadThread.DefaultBitmap = DefaultBitmap;
                LoadThread.Start();

                // Only drops the local reference; the started thread keeps running.
                LoadThread = null;
            }
        }

        /// <summary>
        /// Removes the entry under Lock, recycles its bitmap if it is not already recycled,
        /// disposes it and forces a collection. An entry with no bitmap is removed without logging,
        /// and an unknown id only logs a warning.
        /// </summary>
        public void DestroyItem(int id)
        {
            lock (Lock)
            {
                ImageCacheObject obj = GetItem(id);
                if (obj != null)
                {
                    Items.Remove(obj);
                    if (obj.Image == null) return;
                    if (!obj.Image.IsRecycled) 
                    {
                        obj.Image.Recycle();
                    }
                    obj.Image.Dispose();
                    obj.Image = null;
                 
                    obj = null;
                    System.GC.Collect();
                    System.Console.WriteLine("ImageObjects: Freed 1 image (id: " + id + ") Total images: " + Items.Count + ", Heap size: " + (Java.Lang.Runtime.GetRuntime().TotalMemory() - Java.Lang.Runtime.GetRuntime().FreeMemory()) / 1048576 + "mb");
                }
                else
                {
                    System.Console.WriteLine("ImageObjects, Warning: Attempting destroy an item that doesnt exist " );
                }
            }
        }

        public void DestroyAllItems(object InObject)
        {

            // Runs on a thread-pool thread, so the call returns before anything is freed.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (object state) {
                lock (Lock)
                {
                    int i = 0;
                    foreach (ImageCacheObject obj in Items)
                    {
                        // Matches owners by reference, since == on object compares references.
                        if (obj.InObject == InObject)
                        {
                            if (obj.Image != null)
                            {
                                if (!obj.Image.IsRecycled)
                                {
                                    obj.Image.Recycle();
                                }
                                obj.Image.Dispose();
                                obj.Image = null;
                                i++;
                            }
                        }
                    }
                    // Walks backwards so RemoveAt does not shift indices not yet visited. It
                    // removes every entry whose Image is null, including entries of other owners
                    // that already had no bitmap. Example with owner A and entries A with bitmap,
                    // B with bitmap, A without bitmap: the first pass frees entry 0 and counts 1,
                    // this pass removes entries 2 and 0, and only B remains.
                    for (int j = Items.Count - 1; j >= 0; --j)
                    {
                        if (Items[j].Image == null)
                        {
                            Items.RemoveAt(j);
                        }
                    }
                    System.GC.Collect();
                    System.Console.WriteLine("ImageObjects: " + i + " images freed. " + "Total images: " + Items.Count +  ", Heap size: " + (Java.Lang.Runtime.GetRuntime().TotalMemory() - Java.Lang.Runtime.GetRuntime().FreeMemory()) / 1048576 + "mb");
                }
            }));


        }

    }
}
