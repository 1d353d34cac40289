using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Velrivel.Core.Droid.Helpers
{
    /// <summary>Touch feedback of the app's buttons and cells (FeedbackHelper.CreateLollipopRippleEffect).</summary>
    public static class CButtonRenderer
    {
        /// <summary>
        /// A ripple in the given colour over the given drawable; without one, the ripple is bounded
        /// by a plain mask so it stays inside the view.
        /// </summary>
        public static Drawable CreateLollipopRippleEffect(Drawable ChildDrawable, Color color)
        {
            return new RippleDrawable(ColorStateList.ValueOf(color), ChildDrawable, ChildDrawable == null ? new ColorDrawable(Color.White) : null);
        }
    }
}
