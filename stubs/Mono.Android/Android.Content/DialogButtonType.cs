// Stand-in for Android.Content.DialogButtonType (Mono.Android): the ids of a dialog's buttons.
namespace Android.Content
{
    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }
}
