// Stand-in for Android.Graphics.Drawables.Shapes (Mono.Android): the shape base type.
namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object { }
}
