// Stand-in for Android.Opengl (Mono.Android): the namespace the app imports.
namespace Android.Opengl
{
    public static class GLES20 { }
}
