// Stand-in for Android.Resource (Mono.Android): the framework resource ids that the app uses.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Id { public const int Content = 16908290, Home = 16908332, TabHost = 16908306, TabContent = 16908305, Tabs = 16908307; }
        public sealed class Animation { public const int FadeIn = 17432576, DecelerateInterpolator = 17432582; }
        public sealed class Attribute { public const int ActionBarSize = 16843499, StateEnabled = 16842910, StatePressed = 16842919; }
        public sealed class Drawable { public const int IcDialogAlert = 17301543, IcDialogInfo = 17301659; }
        public sealed class String { public const int Cancel = 17039360, Ok = 17039370; }
    }
}
