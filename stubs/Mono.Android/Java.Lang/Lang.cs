// Stand-in for Java.Lang (Mono.Android): boxed values, CharSequence, Thread/Runnable, the exception
// types, Runtime, JavaSystem and Class (a view of a .NET type).
using System;
using System.Threading;

namespace Java.Lang
{
    public interface ICharSequence : Android.Runtime.IJavaObject { int Length(); char CharAt(int index); }
    public sealed class String : Object, ICharSequence
    {
        readonly string s;
        public String(string s) { this.s = s ?? ""; }
        public int Length() => s.Length;
        public char CharAt(int i) => s[i];
        public override string ToString() => s;
        public override bool Equals(object o) => o is String x && x.s == s;
        public override int GetHashCode() => s.GetHashCode();
    }
    public sealed class Integer : Object
    {
        readonly int v; public Integer(int v) { this.v = v; }
        public static readonly Class Type = new Class(typeof(int));
        public int IntValue() => v;
        public override string ToString() => v.ToString();
        public override bool Equals(object o) => o is Integer x && x.v == v;
        public override int GetHashCode() => v;
    }
    public sealed class Long : Object
    {
        readonly long v; public Long(long v) { this.v = v; }
        public static readonly Class Type = new Class(typeof(long));
        public long LongValue() => v;
        public override string ToString() => v.ToString();
        public override bool Equals(object o) => o is Long x && x.v == v;
        public override int GetHashCode() => v.GetHashCode();
    }
    public sealed class Boolean : Object
    {
        readonly bool v; public Boolean(bool v) { this.v = v; }
        public static readonly Class Type = new Class(typeof(bool));
        public bool BooleanValue() => v;
        public override string ToString() => v ? "true" : "false";
        public override bool Equals(object o) => o is Boolean x && x.v == v;
        public override int GetHashCode() => v ? 1 : 0;
    }
    public sealed class Float : Object
    {
        readonly float v; public Float(float v) { this.v = v; }
        public static readonly Class Type = new Class(typeof(float));
        public float FloatValue() => v;
        /// <summary>
        /// Whole values print without a decimal point here (1 gives "1"), while Java prints "1.0".
        /// </summary>
        public override string ToString() => v.ToString(System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// This compares with ==, so NaN never equals NaN and 0 equals -0, the opposite of Java's
        /// Float.equals.
        /// </summary>
        public override bool Equals(object o) => o is Float x && x.v == v;
        public override int GetHashCode() => v.GetHashCode();
    }
    public sealed class Double : Object
    {
        readonly double v; public Double(double v) { this.v = v; }
        public static readonly Class Type = new Class(typeof(double));
        public double DoubleValue() => v;
        /// <summary>
        /// This has the same formatting gap as Float: 2.0 prints as "2", not Java's "2.0".
        /// </summary>
        public override string ToString() => v.ToString(System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// Equality uses == here too, unlike Java's Double.equals for NaN and signed zero.
        /// </summary>
        public override bool Equals(object o) => o is Double x && x.v == v;
        public override int GetHashCode() => v.GetHashCode();
    }

    public interface IRunnable : Android.Runtime.IJavaObject { void Run(); }
    public class Runnable : Object, IRunnable
    {
        readonly Action a;
        public Runnable() { }
        public Runnable(Action handler) { a = handler; }
        public virtual void Run() => a?.Invoke();
    }

    /// <summary>java.lang.Thread on a real background thread; idleness of the device waits for it.</summary>
    public class Thread : Object, IRunnable
    {
        readonly IRunnable target; readonly Action act; System.Threading.Thread t;
        [ThreadStatic] static Thread current;
        public Thread() { }
        public Thread(Action a) { act = a; }
        public Thread(IRunnable r) { target = r; }
        public Thread(IRunnable r, string name) { target = r; Name = name; }
        public string Name { get; set; }
        public virtual void Run() { if (target != null) target.Run(); else act?.Invoke(); }
        public void Start()
        {
            if (t != null) throw new IllegalThreadStateException("Thread already started");
            t = AndroidHost.Device.Background(() => { current = this; Run(); }, Name);
        }
        public static Thread CurrentThread() => current ??= new Thread { Name = System.Threading.Thread.CurrentThread.Name };
        public static void Sleep(long ms) => System.Threading.Thread.Sleep((int)ms);
    }

    public class Throwable : System.Exception, Android.Runtime.IJavaObject
    {
        readonly Object peer = new Object();
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, Throwable cause) : base(message, cause) { }
        /// <summary>
        /// Both arguments are ignored, so Handle then gives a fresh token rather than the handle
        /// passed in.
        /// </summary>
        public Throwable(IntPtr h, Android.Runtime.JniHandleOwnership t) { }
        public IntPtr Handle => peer.Handle;
        public Throwable Cause => InnerException as Throwable;
        /// <summary>
        /// Does nothing in this stub.
        /// </summary>
        public void Dispose() { }
    }
    public class Exception : Throwable { public Exception() { } public Exception(string m) : base(m) { } public Exception(string m, Throwable c) : base(m, c) { } }
    public class Error : Throwable { public Error() { } public Error(string m) : base(m) { } }
    public class OutOfMemoryError : Error { public OutOfMemoryError() { } public OutOfMemoryError(string m) : base(m) { } }
    public class RuntimeException : Exception { public RuntimeException() { } public RuntimeException(string m) : base(m) { } public RuntimeException(string m, Throwable c) : base(m, c) { } }
    public class IllegalStateException : RuntimeException { public IllegalStateException() { } public IllegalStateException(string m) : base(m) { } }
    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException() { } public IllegalArgumentException(string m) : base(m) { } }
    public class IllegalThreadStateException : IllegalArgumentException { public IllegalThreadStateException(string m) : base(m) { } }
    public class NumberFormatException : IllegalArgumentException { public NumberFormatException(string m) : base(m) { } }
    public class ClassCastException : RuntimeException { public ClassCastException(string m) : base(m) { } }
    public class NullPointerException : RuntimeException { public NullPointerException() { } public NullPointerException(string m) : base(m) { } }
    public class UnsupportedOperationException : RuntimeException { public UnsupportedOperationException() { } public UnsupportedOperationException(string m) : base(m) { } }
    public class SecurityException : RuntimeException { public SecurityException(string m) : base(m) { } }
    public class InterruptedException : Exception { public InterruptedException() { } public InterruptedException(string m) : base(m) { } }
    public class ReflectiveOperationException : Exception { public ReflectiveOperationException(string m) : base(m) { } }
    public class ClassNotFoundException : ReflectiveOperationException { public ClassNotFoundException(string m) : base(m) { } }
    public class NoSuchMethodException : ReflectiveOperationException { public NoSuchMethodException(string m) : base(m) { } }
    public class NoSuchFieldException : ReflectiveOperationException { public NoSuchFieldException(string m) : base(m) { } }

    public class Runtime : Object
    {
        static readonly Runtime r = new Runtime();
        public static Runtime GetRuntime() => r;
        public long TotalMemory() => GC.GetGCMemoryInfo().TotalCommittedBytes;
        public long FreeMemory() => Math.Max(0, GC.GetGCMemoryInfo().TotalCommittedBytes - GC.GetTotalMemory(false));
    }

    public static class JavaSystem
    {
        /// <summary>Ends the app on the device (every activity is destroyed); the host process lives on.</summary>
        public static void Exit(int status) { AndroidHost.Device.AddLog("exit " + status); AndroidHost.Device.Kill(); }
    }

    public class ClassLoader : Object { }
}
