// Stand-in for Android.Database.DataSetObserver (Mono.Android): what adapters notify on data changes.
namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
        public virtual void OnInvalidated() { }
    }
}
