// Stand-in for Java.Lang.Object (Mono.Android): the base of every bound Java type. It holds
// no Java peer; Handle is a token that maps back to this object (for the JNI stand-in).
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        static readonly Dictionary<IntPtr, WeakReference<Object>> peers = new Dictionary<IntPtr, WeakReference<Object>>();
        static long next;
        IntPtr h;
        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { h = handle; }
        public IntPtr Handle
        {
            get { if (h == IntPtr.Zero) { h = (IntPtr)Interlocked.Increment(ref next); lock (peers) peers[h] = new WeakReference<Object>(this); } return h; }
            protected set => h = value;
        }
        internal static Object Peer(IntPtr handle) { lock (peers) return peers.TryGetValue(handle, out var w) && w.TryGetTarget(out var o) ? o : null; }
        /// <summary>
        /// A handle not issued by Handle here, or one whose object was collected, gives null, where
        /// Mono.Android wraps any valid Java reference.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => Peer(handle) as T;
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => Peer(handle) as T;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();
        public Java.Lang.Class Class => Java.Lang.Class.FromType(GetType());
        public virtual void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }
        /// <summary>
        /// This is a plain .NET cast, so only types this .NET object implements succeed.
        /// Mono.Android also accepts interfaces that the Java peer implements.
        /// </summary>
        public T JavaCast<T>() where T : class, IJavaObject => (T)(object)this;
        public override string ToString() => GetType().FullName + "@" + GetHashCode().ToString("x");

        /// <summary>A .NET value as the Java object that boxes it (strings, numbers, booleans; Java objects as they are).</summary>
        internal static Object Wrap(object v) => v switch
        {
            null => null, Object o => o, string s => new String(s), int i => new Integer(i), long l => new Long(l), bool b => new Boolean(b),
            float f => new Float(f), double d => new Double(d), _ => new JavaObjectHolder(v)
        };
        internal sealed class JavaObjectHolder : Object { public readonly object Value; public JavaObjectHolder(object v) { Value = v; } public override string ToString() => Value?.ToString(); }

        public static implicit operator Object(string s) => s == null ? null : new String(s);
        public static implicit operator Object(int v) => new Integer(v);
        public static implicit operator Object(long v) => new Long(v);
        public static implicit operator Object(bool v) => new Boolean(v);
        public static implicit operator Object(float v) => new Float(v);
        public static implicit operator Object(double v) => new Double(v);
        public static explicit operator string(Object o) => o?.ToString();
        public static explicit operator int(Object o) => ((Integer)o).IntValue();
        public static explicit operator long(Object o) => o is Long l ? l.LongValue() : ((Integer)o).IntValue();
        public static explicit operator bool(Object o) => ((Boolean)o).BooleanValue();
        public static explicit operator float(Object o) => ((Float)o).FloatValue();
        public static explicit operator double(Object o) => ((Double)o).DoubleValue();
    }
}
