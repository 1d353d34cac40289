// Stand-in for Org.Json (Mono.Android): the JSON types that the beacon binding hands out.
using Android.Runtime;
namespace Org.Json
{
    [Register("org/json/JSONObject")]
    public class JSONObject : Java.Lang.Object
    {
        public JSONObject() { }
        protected JSONObject(System.IntPtr h, JniHandleOwnership t) : base(h, t) { }
    }
    [Register("org/json/JSONArray")]
    public class JSONArray : Java.Lang.Object { public JSONArray() { } }
}
