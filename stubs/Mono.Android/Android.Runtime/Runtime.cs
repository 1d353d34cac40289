// Stand-in for Android.Runtime (Mono.Android): the JNI surface that bound Java code calls. No Java VM
// exists here: class and method lookups give zero handles, calls do nothing and return null/false.
// Object handles are tokens that map back to their managed peers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute { public bool AllMembers { get; set; } public bool Conditional { get; set; } }

    public struct JValue
    {
        readonly object v;
        public JValue(IntPtr h) { v = h; }
        public JValue(int i) { v = i; }
        public JValue(long l) { v = l; }
        public JValue(bool b) { v = b; }
        public JValue(float f) { v = f; }
        public JValue(double d) { v = d; }
        public JValue(IJavaObject o) { v = o; }
        public override string ToString() => v?.ToString();
    }

    public static class JNIEnv
    {
        public static IntPtr FindClass(string name, ref IntPtr cache) => cache;
        public static IntPtr GetObjectClass(IntPtr h) => IntPtr.Zero;
        public static IntPtr GetMethodID(IntPtr cls, string name, string sig) => IntPtr.Zero;
        public static IntPtr GetStaticMethodID(IntPtr cls, string name, string sig) => IntPtr.Zero;
        public static void CallVoidMethod(IntPtr h, IntPtr m, params JValue[] args) { }
        public static void CallNonvirtualVoidMethod(IntPtr h, IntPtr cls, IntPtr m, params JValue[] args) { }
        public static IntPtr CallObjectMethod(IntPtr h, IntPtr m, params JValue[] args) => IntPtr.Zero;
        public static IntPtr CallNonvirtualObjectMethod(IntPtr h, IntPtr cls, IntPtr m, params JValue[] args) => IntPtr.Zero;
        public static IntPtr CallStaticObjectMethod(IntPtr cls, IntPtr m, params JValue[] args) => IntPtr.Zero;
        public static bool CallBooleanMethod(IntPtr h, IntPtr m, params JValue[] args) => false;
        public static bool CallNonvirtualBooleanMethod(IntPtr h, IntPtr cls, IntPtr m, params JValue[] args) => false;
        public static void DeleteLocalRef(IntPtr h) { }
        public static IntPtr ToLocalJniHandle(IJavaObject o) => o?.Handle ?? IntPtr.Zero;
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate itself; Mono.Android wraps it so that exceptions thrown in Java
        /// callbacks go to AndroidEnvironment.UnhandledExceptionRaiser.
        /// </summary>
        public static Delegate CreateDelegate(Delegate d) => d;
    }

    /// <summary>A java.util.HashMap view: a plain dictionary whose handle maps back to it.</summary>
    public class JavaDictionary<K, V> : Java.Lang.Object, IDictionary<K, V>
    {
        readonly Dictionary<K, V> d;
        public JavaDictionary() { d = new Dictionary<K, V>(); }
        public JavaDictionary(IDictionary<K, V> src) { d = new Dictionary<K, V>(src); }
        public static IDictionary<K, V> FromJniHandle(IntPtr h, JniHandleOwnership t) => Java.Lang.Object.Peer(h) as IDictionary<K, V>;
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dict) => dict == null ? IntPtr.Zero : (dict as JavaDictionary<K, V> ?? new JavaDictionary<K, V>(dict)).Handle;
        public V this[K key] { get => d[key]; set => d[key] = value; }
        public ICollection<K> Keys => d.Keys;
        public ICollection<V> Values => d.Values;
        public int Count => d.Count;
        public bool IsReadOnly => false;
        public void Add(K key, V value) => d.Add(key, value);
        public void Add(KeyValuePair<K, V> item) => d.Add(item.Key, item.Value);
        public void Clear() => d.Clear();
        public bool Contains(KeyValuePair<K, V> item) => ((IDictionary<K, V>)d).Contains(item);
        public bool ContainsKey(K key) => d.ContainsKey(key);
        public void CopyTo(KeyValuePair<K, V>[] array, int i) => ((IDictionary<K, V>)d).CopyTo(array, i);
        public IEnumerator<KeyValuePair<K, V>> GetEnumerator() => d.GetEnumerator();
        public bool Remove(K key) => d.Remove(key);
        public bool Remove(KeyValuePair<K, V> item) => ((IDictionary<K, V>)d).Remove(item);
        public bool TryGetValue(K key, out V value) => d.TryGetValue(key, out value);
        IEnumerator IEnumerable.GetEnumerator() => d.GetEnumerator();
    }

    /// <summary>A java.util.Collection view: a plain list whose handle maps back to it.</summary>
    public class JavaCollection<T> : Java.Lang.Object, ICollection<T>
    {
        readonly List<T> l;
        public JavaCollection() { l = new List<T>(); }
        public JavaCollection(IEnumerable<T> items) { l = new List<T>(items); }
        public static ICollection<T> FromJniHandle(IntPtr h, JniHandleOwnership t) => Java.Lang.Object.Peer(h) as ICollection<T>;
        public static IntPtr ToLocalJniHandle(ICollection<T> c) => c == null ? IntPtr.Zero : (c as JavaCollection<T> ?? new JavaCollection<T>(c)).Handle;
        public int Count => l.Count;
        public bool IsReadOnly => false;
        public void Add(T item) => l.Add(item);
        public void Clear() => l.Clear();
        public bool Contains(T item) => l.Contains(item);
        public void CopyTo(T[] array, int i) => l.CopyTo(array, i);
        public bool Remove(T item) => l.Remove(item);
        public IEnumerator<T> GetEnumerator() => l.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => l.GetEnumerator();
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception e) { Exception = e; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    /// <summary>Exceptions that escape UI-thread work go to UnhandledExceptionRaiser; unhandled ones are logged
    /// on the device as a crash.</summary>
    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;
        internal static void Raise(Exception e)
        {
            var a = new RaiseThrowableEventArgs(e);
            try { UnhandledExceptionRaiser?.Invoke(null, a); } catch (Exception x) { AndroidHost.Device.AddLog("E/AndroidRuntime: exception in UnhandledExceptionRaiser: " + x); }
            if (!a.Handled) AndroidHost.Device.AddLog("E/AndroidRuntime: FATAL EXCEPTION: " + e);
        }
    }

    public static class Extensions
    {
        /// <summary>
        /// A plain C# cast, so it throws InvalidCastException when the managed object is not a T;
        /// Mono.Android's JavaCast checks the Java type instead and can return a new peer of type
        /// T.
        /// </summary>
        public static T JavaCast<T>(this IJavaObject o) where T : class, IJavaObject => o == null ? null : (T)o;
    }
}
