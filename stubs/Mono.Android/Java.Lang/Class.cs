// Stand-in for Java.Lang.Class and Java.Lang.Reflect (Mono.Android): a Java class is a view of a .NET
// type; ForName finds bound types by their [Register] Java name. Java methods map to the .NET members
// that bind them (getX/setX -> X property or GetX/SetX method).
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    public sealed class Class : Object, Java.Lang.Reflect.IType
    {
        public Class(System.Type t) { Type = t; }
        public System.Type Type { get; }
        public string Name => Type.GetCustomAttribute<RegisterAttribute>(false)?.Name?.Replace('/', '.') ?? Type.FullName;
        public string SimpleName => Type.Name;
        public static Class FromType(System.Type t) => new Class(t);
        public static Class ForName(string name)
        {
            var jn = name.Replace('.', '/');
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = AndroidHost.Device.LoadedTypes(a).FirstOrDefault(x => x.GetCustomAttribute<RegisterAttribute>(false)?.Name == jn || x.FullName == name);
                if (t != null) return new Class(t);
            }
            throw new ClassNotFoundException(name);
        }
        public Java.Lang.Reflect.IType GenericSuperclass => Type.BaseType == null ? null : new Class(Type.BaseType);
        /// <summary>
        /// This is always empty here, and GetDeclaredField always throws, where Java lists the
        /// class's declared fields.
        /// </summary>
        public Java.Lang.Reflect.Field[] GetDeclaredFields() => new Java.Lang.Reflect.Field[0];
        public Java.Lang.Reflect.Field GetDeclaredField(string name) => throw new NoSuchFieldException(name);
        static System.Type[] Sig(Class[] p) => p.Select(c => c.Type).ToArray();
        public Java.Lang.Reflect.Method GetMethod(string name, params Class[] parameterTypes)
        {
            var sig = Sig(parameterTypes); var cap = char.ToUpperInvariant(name[0]) + name.Substring(1);
            var m = Type.GetMethod(cap, sig);
            if (m == null && name.Length > 3 && (name.StartsWith("get") || name.StartsWith("set") || name.StartsWith("is")))
            {
                var pn = name.StartsWith("is") ? name.Substring(2) : name.Substring(3);
                var p = Type.GetProperty(pn);
                m = name.StartsWith("set") ? (sig.Length == 1 ? p?.SetMethod : null) : (sig.Length == 0 ? p?.GetMethod : null);
            }
            return m != null ? new Java.Lang.Reflect.Method(m) : throw new NoSuchMethodException(Name + "." + name);
        }
        /// <summary>
        /// This searches public members only, like GetMethod, while Java's getDeclaredMethod also
        /// finds non-public ones declared on the class.
        /// </summary>
        public Java.Lang.Reflect.Method GetDeclaredMethod(string name, params Class[] parameterTypes) => GetMethod(name, parameterTypes);
        public Java.Lang.Reflect.Method[] GetDeclaredMethods() => Type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly).Select(m => new Java.Lang.Reflect.Method(m)).ToArray();
        public Java.Lang.Reflect.Constructor GetConstructor(params Class[] parameterTypes) =>
            Type.GetConstructor(Sig(parameterTypes)) is ConstructorInfo c ? new Java.Lang.Reflect.Constructor(c) : throw new NoSuchMethodException(Name + ".<init>");
        public override string ToString() => (Type.IsInterface ? "interface " : "class ") + Name;
        public override bool Equals(object o) => o is Class c && c.Type == Type;
        public override int GetHashCode() => Type.GetHashCode();
    }
}

namespace Java.Lang.Reflect
{
    public interface IType : Android.Runtime.IJavaObject { }
    public class AccessibleObject : Java.Lang.Object { public bool Accessible { get; set; } }
    public sealed class Field : AccessibleObject
    {
        public string Name { get; }
        public Field(string name) { Name = name; }
        /// <summary>
        /// Reading or writing any field always throws in this stub.
        /// </summary>
        public void Set(Java.Lang.Object obj, Java.Lang.Object value) => throw new IllegalAccessException(Name);
        public Java.Lang.Object Get(Java.Lang.Object obj) => throw new IllegalAccessException(Name);
    }
    public class IllegalAccessException : ReflectiveOperationException { public IllegalAccessException(string m) : base(m) { } }
    public class InvocationTargetException : ReflectiveOperationException { public InvocationTargetException(string m) : base(m) { } }
    static class Call
    {
        internal static object Unwrap(Java.Lang.Object o) => o switch
        {
            Integer i => i.IntValue(), Long l => l.LongValue(), Java.Lang.Boolean b => b.BooleanValue(), Float f => f.FloatValue(), Java.Lang.Double d => d.DoubleValue(),
            Java.Lang.String s => s.ToString(), _ => o
        };
        /// <summary>
        /// Missing arguments become null and extra ones are dropped, where Java throws
        /// IllegalArgumentException on a wrong argument count.
        /// </summary>
        internal static object[] Args(ParameterInfo[] ps, Java.Lang.Object[] a) => ps.Select((p, i) => i < a.Length ? Convert(Unwrap(a[i]), p.ParameterType) : null).ToArray();
        static object Convert(object v, System.Type t) => v == null || t.IsInstanceOfType(v) ? v : t.IsPrimitive ? System.Convert.ChangeType(v, t) : v;
        internal static object Run(MethodBase m, object target, object[] args)
        {
            try { return m is ConstructorInfo c ? c.Invoke(args) : m.Invoke(target, args); }
            catch (TargetInvocationException e) { throw new InvocationTargetException(e.InnerException?.Message); }
        }
    }
    public sealed class Method : AccessibleObject
    {
        readonly MethodInfo m;
        internal Method(MethodInfo m) { this.m = m; }
        public string Name => m.Name;
        public Java.Lang.Object Invoke(Java.Lang.Object receiver, params Java.Lang.Object[] args) =>
            Java.Lang.Object.Wrap(Call.Run(m, receiver, Call.Args(m.GetParameters(), args ?? new Java.Lang.Object[0])));
    }
    public sealed class Constructor : AccessibleObject
    {
        readonly ConstructorInfo c;
        internal Constructor(ConstructorInfo c) { this.c = c; }
        public Java.Lang.Object NewInstance(params Java.Lang.Object[] args) => (Java.Lang.Object)Call.Run(c, null, Call.Args(c.GetParameters(), args ?? new Java.Lang.Object[0]));
    }
}
