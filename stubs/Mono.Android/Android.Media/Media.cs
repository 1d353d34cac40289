// Stand-in for Android.Media (Mono.Android): ringtone URIs and a MediaPlayer that keeps its source and
// play state (the device has no audio/video decoder: durations are 0).
using System;
using Android.Content;

namespace Android.Media
{
    /// <summary>
    /// The MediaPlayer records only its source and a playing flag, so Start plays nothing and
    /// Duration is always 0. Prepare checks only that a file or scheme-less source exists on disk,
    /// unlike Android, which decodes the media.
    /// </summary>
    public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4, All = 7 }
    public static class RingtoneManager
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/" + type.ToString().ToLowerInvariant() + "_sound");
    }

    public class MediaPlayer : Java.Lang.Object
    {
        public string Source { get; private set; }
        public bool IsPlaying { get; private set; }
        public int Duration => 0;
        public static MediaPlayer Create(Context context, int resid) => new MediaPlayer { Source = "android.resource://" + AndroidHost.Res.Name(resid).name };
        public void SetDataSource(Context context, Android.Net.Uri uri) => Source = uri.ToString();
        public void Prepare()
        {
            if (Source == null) throw new Java.Lang.IllegalStateException("no data source");
            var u = Android.Net.Uri.Parse(Source);
            if ((u.Scheme == "file" || u.Scheme == null) && !System.IO.File.Exists(u.Path ?? Source)) throw new Java.IO.IOException("Prepare failed.: status=0x1");
        }
        public void Start() => IsPlaying = true;
        public void Stop() => IsPlaying = false;
        public void Release() => IsPlaying = false;
    }
}
