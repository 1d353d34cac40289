// Stand-in for Android.Appwidget (Mono.Android): the namespace the app imports; no home-screen widgets.
namespace Android.Appwidget
{
    public class AppWidgetManager : Java.Lang.Object { }
}
