// Stand-in for Android.Content.Intent and IntentFilter (Mono.Android): the component/action/data a
// screen or service is started with, and its extras kept in a Bundle.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        None = 0, GrantReadUriPermission = 1, GrantWriteUriPermission = 2, NoHistory = 0x40000000, SingleTop = 0x20000000, NewTask = 0x10000000,
        MultipleTask = 0x08000000, ClearTop = 0x04000000, ForwardResult = 0x02000000, ExcludeFromRecents = 0x00800000, BroughtToFront = 0x00400000,
        ResetTaskIfNeeded = 0x00200000, NoAnimation = 0x00010000, ReorderToFront = 0x00020000, ClearWhenTaskReset = 0x00080000, ClearTask = 0x00008000,
        NoUserAction = 0x00040000, TaskOnHome = 0x00004000
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW", ActionSend = "android.intent.action.SEND", ActionSendto = "android.intent.action.SENDTO",
            ActionCall = "android.intent.action.CALL", ActionDial = "android.intent.action.DIAL", ActionPick = "android.intent.action.PICK",
            ActionGetContent = "android.intent.action.GET_CONTENT", ActionEdit = "android.intent.action.EDIT", ActionMain = "android.intent.action.MAIN",
            ActionInsert = "android.intent.action.INSERT", ActionChooser = "android.intent.action.CHOOSER", ActionBootCompleted = "android.intent.action.BOOT_COMPLETED",
            ActionSendMultiple = "android.intent.action.SEND_MULTIPLE", ActionWebSearch = "android.intent.action.WEB_SEARCH",
            CategoryLauncher = "android.intent.category.LAUNCHER", CategoryDefault = "android.intent.category.DEFAULT", CategoryBrowsable = "android.intent.category.BROWSABLE",
            CategoryHome = "android.intent.category.HOME",
            ExtraText = "android.intent.extra.TEXT", ExtraSubject = "android.intent.extra.SUBJECT", ExtraEmail = "android.intent.extra.EMAIL",
            ExtraCc = "android.intent.extra.CC", ExtraBcc = "android.intent.extra.BCC", ExtraStream = "android.intent.extra.STREAM",
            ExtraTitle = "android.intent.extra.TITLE", ExtraIntent = "android.intent.extra.INTENT", ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";

        Bundle extras;
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }
        public Intent(Context packageContext, Java.Lang.Class cls) : this(packageContext, cls.Type) { }
        public Intent(string action, Android.Net.Uri uri, Context packageContext, Type type) : this(packageContext, type) { Action = action; Data = uri; }
        public Intent(Intent o)
        {
            if (o == null) return;
            Action = o.Action; Data = o.Data; Type = o.Type; Component = o.Component; Flags = o.Flags; Package = o.Package;
            if (o.extras != null) extras = new Bundle(o.extras);
            foreach (var c in o.cats) cats.Add(c);
        }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public string Package { get; set; }
        public ComponentName Component { get; set; }
        public ActivityFlags Flags { get; set; }
        readonly List<string> cats = new List<string>();
        public ICollection<string> Categories => cats;
        public Bundle Extras => extras == null ? null : new Bundle(extras);
        Bundle X => extras ??= new Bundle();

        public ComponentName ResolveActivity(PM.PackageManager pm) => pm.QueryIntentActivities(this, 0).FirstOrDefault() is PM.ResolveInfo r ? new ComponentName(r.PackageName, r.Name) : null;
        public Intent SetAction(string a) { Action = a; return this; }
        public Intent SetData(Android.Net.Uri d) { Data = d; Type = null; return this; }
        public Intent SetType(string t) { Type = t; Data = null; return this; }
        public Intent SetDataAndType(Android.Net.Uri d, string t) { Data = d; Type = t; return this; }
        public Intent SetFlags(ActivityFlags f) { Flags = f; return this; }
        public Intent AddFlags(ActivityFlags f) { Flags |= f; return this; }
        public Intent AddCategory(string c) { if (!cats.Contains(c)) cats.Add(c); return this; }
        public Intent SetComponent(ComponentName c) { Component = c; return this; }
        public Intent SetClass(Context c, Type t) { Component = new ComponentName(c, t); return this; }
        public Intent SetClass(Context c, Java.Lang.Class t) => SetClass(c, t.Type);
        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);
        public static Intent CreateChooser(Intent target, Java.Lang.ICharSequence title) => CreateChooser(target, title?.ToString());

        Intent P(string k, object v) { X.Set(k, v); return this; }
        public Intent PutExtra(string name, string value) => P(name, value);
        public Intent PutExtra(string name, Java.Lang.ICharSequence value) => P(name, value?.ToString());
        public Intent PutExtra(string name, int value) => P(name, value);
        public Intent PutExtra(string name, long value) => P(name, value);
        public Intent PutExtra(string name, bool value) => P(name, value);
        public Intent PutExtra(string name, float value) => P(name, value);
        public Intent PutExtra(string name, double value) => P(name, value);
        /// <summary>
        /// The short is widened and stored as an int, so GetIntExtra finds it; on Android the value
        /// stays a short.
        /// </summary>
        public Intent PutExtra(string name, short value) => P(name, (int)value);
        public Intent PutExtra(string name, string[] value) => P(name, value);
        public Intent PutExtra(string name, int[] value) => P(name, value);
        public Intent PutExtra(string name, long[] value) => P(name, value);
        public Intent PutExtra(string name, byte[] value) => P(name, value);
        public Intent PutExtra(string name, Bundle value) => P(name, value);
        public Intent PutExtra(string name, IParcelable value) => P(name, value);
        public Intent PutExtra(string name, IParcelable[] value) => P(name, value);
        public Intent PutExtra(string name, Java.IO.ISerializable value) => P(name, value);
        public Intent PutExtras(Bundle b) { if (b != null) X.PutAll(b); return this; }
        public Intent PutExtras(Intent src) { if (src?.extras != null) X.PutAll(src.extras); return this; }
        public Intent ReplaceExtras(Bundle b) { extras = b == null ? null : new Bundle(b); return this; }
        public Intent ReplaceExtras(Intent src) => ReplaceExtras(src?.extras);
        public void RemoveExtra(string name) => extras?.Remove(name);
        public bool HasExtra(string name) => extras?.ContainsKey(name) == true;

        public string GetStringExtra(string name) => extras?.GetString(name);
        public int GetIntExtra(string name, int def) => extras == null ? def : extras.GetInt(name, def);
        public long GetLongExtra(string name, long def) => extras == null ? def : extras.GetLong(name, def);
        public bool GetBooleanExtra(string name, bool def) => extras == null ? def : extras.GetBoolean(name, def);
        public float GetFloatExtra(string name, float def) => extras == null ? def : extras.GetFloat(name, def);
        public string[] GetStringArrayExtra(string name) => extras?.GetStringArray(name);
        public byte[] GetByteArrayExtra(string name) => extras?.GetByteArray(name);
        public Bundle GetBundleExtra(string name) => extras?.GetBundle(name);
        public Java.Lang.Object GetParcelableExtra(string name) => extras?.GetParcelable(name);

        public override string ToString() => "Intent { " + string.Join(" ", new[] {
            Action == null ? null : "act=" + Action, cats.Count == 0 ? null : "cat=[" + string.Join(",", cats) + "]", Data == null ? null : "dat=" + Data,
            Type == null ? null : "typ=" + Type, Flags == 0 ? null : "flg=0x" + ((int)Flags).ToString("x"), Component == null ? null : "cmp=" + Component.ClassName,
            extras == null ? null : "(has extras) " + extras }.Where(s => s != null)) + " }";
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>(), cats = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { AddAction(action); }
        public void AddAction(string a) => actions.Add(a);
        public void AddCategory(string c) => cats.Add(c);
        /// <summary>
        /// Only the action is compared; categories and data never count, unlike Android's filter
        /// matching.
        /// </summary>
        internal bool Matches(Intent i) => i.Action != null && actions.Contains(i.Action);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}
