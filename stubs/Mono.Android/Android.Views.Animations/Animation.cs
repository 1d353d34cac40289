// Stand-in for Android.Views.Animations (Mono.Android): animations end at once - the final
// transformation is applied and the end listeners fire on the UI thread's next turn.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator { }
    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public DecelerateInterpolator() { }
        /// <summary>
        /// The factor is ignored, so the curve is always 1-(1-t)², whereas Android raises (1-t) to
        /// twice the factor.
        /// </summary>
        public DecelerateInterpolator(float factor) { }
        public float GetInterpolation(float input) => 1 - (1 - input) * (1 - input);
    }
    public enum ContentZorder { Normal = 0, Top = 1, Bottom = -1 }
    public class Transformation : Java.Lang.Object { public float Alpha { get; set; } = 1; }

    public abstract class Animation : Java.Lang.Object
    {
        protected Animation() { }
        public long Duration { get; set; }
        public ContentZorder ZAdjustment { get; set; }
        public void ScaleCurrentDuration(float scale) => Duration = (long)(Duration * scale);
        public void SetInterpolator(Context context, int resId) { }
        bool HasEnded;
        public virtual bool WillChangeBounds() => true;
        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;
        /// <summary>
        /// Android raises the end event when a started animation is cancelled, but this stub only
        /// marks it ended.
        /// </summary>
        public void Cancel() => HasEnded = true;
        internal void Run(View v)
        {
            HasEnded = false;
            AndroidHost.Ui.Post(() =>
            {
                if (HasEnded) return;
                ApplyTransformation(1f, new Transformation());
                HasEnded = true;
                if (v.Animation == this) v.ClearAnimation();
                AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
            }, 0);
        }
        public class AnimationEndEventArgs : EventArgs { public AnimationEndEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
    }
    public class AlphaAnimation : Animation { public AlphaAnimation(float fromAlpha, float toAlpha) { } }

    public static class AnimationUtils
    {
        /// <summary>Any animation resource gives an animation that ends at once; a missing app one throws.</summary>
        public static Animation LoadAnimation(Context context, int id)
        {
            if ((uint)id >= 0x7f000000) AndroidHost.Res.Name(id);
            return new AlphaAnimation(1, 1);
        }
    }
}
