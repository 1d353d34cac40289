// Stand-in for Android.Animation (Mono.Android): the time interpolator contract.
namespace Android.Animation
{
    public interface ITimeInterpolator : Android.Runtime.IJavaObject { float GetInterpolation(float input); }
}
