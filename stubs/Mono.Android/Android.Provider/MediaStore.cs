// Stand-in for Android.Provider.MediaStore (Mono.Android): the device's gallery is a folder under the
// data dir (Pictures/), an image <id>-<title>.png; its content URI is ExternalContentUri/<id>.
using System.IO;
using System.Linq;
using Path = System.IO.Path;
using Android.Content;
using Android.Graphics;

namespace Android.Provider
{
    /// <summary>
    /// Gallery images are PNG files named id-title. Rows reads the id from each name and skips
    /// files whose prefix is not a number. InsertImage gives a new image one more than the largest
    /// id and drops the description.
    /// </summary>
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
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/images/media");
                /// <summary>The stored images as (_id, title, file).</summary>
                internal static (long Id, string Title, string File)[] Rows() => Directory.GetFiles(Dir, "*-*.png")
                    .Select(f => (Name: Path.GetFileNameWithoutExtension(f).Split('-', 2), File: f)).Where(r => long.TryParse(r.Name[0], out _))
                    .Select(r => (long.Parse(r.Name[0]), r.Name[1], r.File)).OrderBy(r => r.Item1).ToArray();
                public static string InsertImage(ContentResolver cr, Bitmap source, string title, string description)
                {
                    var id = Rows().Select(r => r.Id).DefaultIfEmpty().Max() + 1;
                    using (var s = File.Create(Path.Combine(Dir, id + "-" + title + ".png"))) source.Compress(Bitmap.CompressFormat.Png, 100, s);
                    return ContentUris.WithAppendedId(ExternalContentUri, id).ToString();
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
