/*
 * Maps a client's C# members onto SOAP 1.1 requests by reflection and parses the answers back into
 * typed values. Call and Begin both end in Invoke, which builds the envelope with ToXml, sends it
 * through one static HttpClient, turns a fault into an exception and reads the XxxResult element
 * with FromXml. Begin adds the threading: it runs Invoke on the thread pool and raises the event
 * whose name it derives from the calling method. It wraps the outcome in a CompletedEventArgs,
 * whose Result rethrows any error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace Velrivel.CMSApi.MobileCMSWebservice
{
    // The transport that both CMS service clients share: each operation is one SOAP 1.1 call
    // (POST, text/xml, SOAPAction) whose body element is the operation with its parameters, and
    // whose answer is <OpResponse><OpResult>...</OpResult></OpResponse> or a soap:Fault.
    // Objects travel as elements named after their properties, lists as one child per item.
    public abstract class SoapClient
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Ns = "http://tempuri.org/";
        /// <summary>
        /// One HttpClient serves every client instance and every call; its 30-second timeout
        /// surfaces from Invoke as a TimeoutException.
        /// </summary>
        static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly string actionPrefix;

        public string Url { get; set; }

        protected SoapClient(string url, string contract)
        {
            Url = url;
            // The SOAPAction of each operation is this prefix followed by the operation name.
            actionPrefix = Ns.NamespaceName + contract;
        }

        // Parameterless clients: the service address of the app configuration plus the client's path.
        protected static string ServiceAddress(string path) => Velrivel.Core.PCL.DataHelper.ServiceRoot() + path;

        // A synchronous operation, named after the calling method.
        protected T Call<T>(object[] args, [CallerMemberName] string op = null) =>
            (T)Invoke(op, typeof(T), GetType().GetMethod(op), args);

        // XxxAsync(args): runs the operation off the calling thread and raises XxxCompleted with its
        // result or error on the SynchronizationContext of the caller (where there is none, on the
        // worker thread).
        protected void Begin(object[] args, [CallerMemberName] string method = null)
        {
            // Removes the Async suffix, so GetFormAsync maps to the operation GetForm and the
            // event GetFormCompleted.
            string op = method.Substring(0, method.Length - "Async".Length);
            var info = GetType().GetMethod(method);
            // A field-like event is stored in a private field of the same name, which is what this
            // lookup finds.
            var handler = GetType().GetField(op + "Completed", BindingFlags.Instance | BindingFlags.NonPublic);
            // EventHandler<TArgs> yields TArgs; a plain AsyncCompletedEventHandler is not generic
            // and yields null.
            var argsType = handler.FieldType.IsGenericType ? handler.FieldType.GetGenericArguments()[0] : null;
            var resultType = argsType?.GetProperty("Result")?.PropertyType;
            // Captured before Task.Run, because on the worker thread the context would be
            // different.
            var context = SynchronizationContext.Current;
            Task.Run(() =>
            {
                object result = null;
                Exception error = null;
                // Failures are caught rather than thrown, so they reach subscribers through the
                // event's Error.
                try { result = Invoke(op, resultType, info, args); }
                catch (Exception ex) { error = ex; }
                var e = argsType == null ? new AsyncCompletedEventArgs(error, false, null)
                    : (AsyncCompletedEventArgs)Activator.CreateInstance(argsType, result, error, false, null);
                SendOrPostCallback raise = _ =>
                {
                    // The field is read when the event is raised, so handlers added after Begin
                    // still get the event; a handler's exception is rethrown unwrapped, with its
                    // own stack trace.
                    try { (handler.GetValue(this) as Delegate)?.DynamicInvoke(this, e); }
                    catch (TargetInvocationException t) { ExceptionDispatchInfo.Capture(t.InnerException).Throw(); }
                };
                if (context != null) context.Post(raise, null);
                else raise(null);
            });
        }

        object Invoke(string op, Type resultType, MethodInfo info, object[] args)
        {
            var names = info.GetParameters();
            var body = new XElement(Ns + op);
            // Null arguments are left out, so the element is absent rather than empty.
            for (int i = 0; i < args.Length; i++)
                if (args[i] != null)
                    body.Add(ToXml(Ns + names[i].Name, args[i]));
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body));
            using var request = new HttpRequestMessage(HttpMethod.Post, Url)
            {
                Content = new StringContent(envelope.ToString(SaveOptions.DisableFormatting), Encoding.UTF8, "text/xml")
            };
            request.Headers.Add("SOAPAction", "\"" + actionPrefix + op + "\"");
            XElement answer;
            try
            {
                using var response = Http.Send(request);
                // HTTP 500 is let through because SOAP 1.1 faults arrive with that status; other
                // error statuses throw HttpRequestException.
                if (response.StatusCode != HttpStatusCode.InternalServerError)
                    response.EnsureSuccessStatusCode();
                var doc = XDocument.Load(response.Content.ReadAsStream());
                // The first element inside Body is either the XxxResponse element or a Fault.
                answer = doc.Root.Elements().First(x => x.Name.LocalName == "Body").Elements().FirstOrDefault();
                if (answer?.Name.LocalName == "Fault")
                    throw new Exception(answer.Elements().FirstOrDefault(x => x.Name.LocalName == "faultstring")?.Value ?? "Fault");
            }
            catch (TaskCanceledException ex)
            {
                throw new TimeoutException(ex.Message, ex);
            }
            // Matched by local name only, so GetForm reads GetFormResult whatever its namespace;
            // an absent element gives null.
            var result = answer?.Elements().FirstOrDefault(x => x.Name.LocalName == op + "Result");
            return result == null || resultType == null ? null : FromXml(result, resultType);
        }

        static XElement ToXml(XName name, object value)
        {
            var e = new XElement(name);
            switch (value)
            {
                case string s: e.Value = s; break;
                case byte[] b: e.Value = Convert.ToBase64String(b); break;
                case bool b: e.Value = b ? "true" : "false"; break;
                case DateTime d: e.Value = XmlConvert.ToString(d, XmlDateTimeSerializationMode.RoundtripKind); break;
                // A flags value prints as "Read, Write" and is sent as "Read Write", the XML list
                // form that FromXml turns back into commas.
                case Enum en: e.Value = en.ToString().Replace(",", ""); break;
                // This case comes after the DateTime and Enum cases, which are also IFormattable;
                // invariant culture keeps 1.5 from becoming 1,5.
                case IFormattable f: e.Value = f.ToString(null, CultureInfo.InvariantCulture); break;
                // Strings are IEnumerable of char, so the string case has to come before this one.
                case IEnumerable list:
                    foreach (var item in list)
                        if (item != null)
                            e.Add(ToXml(name.Namespace + item.GetType().Name, item));
                    break;
                default:
                    // Objects: every public, readable and writable, non-indexer property with a
                    // non-null value becomes a child element.
                    foreach (var p in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                        if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.GetValue(value) is object v)
                            e.Add(ToXml(name.Namespace + p.Name, v));
                    break;
            }
            return e;
        }

        static object FromXml(XElement e, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            string text = e.Value;
            if (type == typeof(string) || type == typeof(object)) return text;
            if (type == typeof(byte[])) return Convert.FromBase64String(text);
            // Parsing is case-insensitive, with spaces turned into commas for flag combinations.
            if (type.IsEnum) return Enum.Parse(type, text.Trim().Replace(' ', ','), true);
            if (type == typeof(bool)) return XmlConvert.ToBoolean(text.Trim().ToLowerInvariant());
            if (type == typeof(DateTime)) return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            // Arrays and generic enumerables both collect their items; strings never get here,
            // since they return above.
            var item = type.IsArray ? type.GetElementType()
                : type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type) ? type.GetGenericArguments()[0] : null;
            if (item != null)
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                // Every child element becomes an item, whatever its name.
                foreach (var child in e.Elements())
                    list.Add(FromXml(child, item));
                // Generic targets get a List<T>, which only fits properties typed as List<T> or
                // one of its interfaces.
                if (!type.IsArray) return list;
                var array = Array.CreateInstance(item, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            var obj = Activator.CreateInstance(type, true);
            foreach (var child in e.Elements())
            {
                // Matching is by exact, case-sensitive name; elements with no writable property
                // are skipped, and missing ones leave defaults.
                var p = type.GetProperties().FirstOrDefault(x => x.Name == child.Name.LocalName);
                if (p != null && p.CanWrite)
                    p.SetValue(obj, FromXml(child, p.PropertyType));
            }
            return obj;
        }
    }

    // The XxxCompletedEventArgs of an operation with a result: Result throws the call's error.
    public class CompletedEventArgs<T> : AsyncCompletedEventArgs
    {
        readonly object result;

        public CompletedEventArgs(object result, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) =>
            this.result = result;

        public T Result
        {
            get
            {
                // Throws a TargetInvocationException wrapping Error when the call failed, before
                // any cast.
                RaiseExceptionIfNecessary();
                return (T)result;
            }
        }
    }
}
