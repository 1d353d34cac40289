// Stand-in for Android.Speech.Tts (Mono.Android): the namespace the app imports; the device has no
// speech engine.
namespace Android.Speech.Tts
{
    public class TextToSpeech : Java.Lang.Object { }
}
