// Stand-in for Android.Provider.MediaStore (Mono.Android): the device's gallery is a folder under the
// data dir (Pictures/); content URIs of saved images are file URIs there.
using System.IO;
using Path = System.IO.Path;
using Android.Content;
using Android.Graphics;

namespace Android.Provider
{
    public enum VideoThumbnailKind { MiniKind = 1, FullScreenKind = 2, MicroKind = 3 }
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE", ActionVideoCapture = "android.media.action.VIDEO_CAPTURE",
            ExtraOutput = "output", ExtraDurationLimit = "android.intent.extra.durationLimit", ExtraVideoQuality = "android.intent.extra.videoQuality";
        public static class Images
        {
            public static class Media
            {
                static string Dir => Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).Path;
                public static Android.Net.Uri GetContentUri(string volumeName) => Android.Net.Uri.FromFile(new Java.IO.File(Path.Combine(Dir, volumeName + ".png")));
                public static string InsertImage(ContentResolver cr, Bitmap source, string title, string description)
                {
                    var f = new Java.IO.File(Path.Combine(Dir, title + ".png"));
                    using (var s = File.Create(f.Path)) source.Compress(Bitmap.CompressFormat.Png, 100, s);
                    return Android.Net.Uri.FromFile(f).ToString();
                }
                public static Bitmap GetBitmap(ContentResolver cr, Android.Net.Uri url)
                {
                    using var s = cr.OpenInputStream(url);
                    return BitmapFactory.DecodeStream(s);
                }
            }
        }
        public static class Video
        {
            public static class Thumbnails
            {
                /// <summary>The device cannot decode video: no thumbnail.</summary>
                public static Bitmap GetThumbnail(ContentResolver cr, long origId, VideoThumbnailKind kind, BitmapFactory.Options options) => null;
            }
        }
    }
}
