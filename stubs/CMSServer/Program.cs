// Stand-in for the CMS web service that the app's two service clients call: MobileCMSService.svc
// (WCF, basic HTTP binding) and MobileCMSWebservice.asmx (ASMX), both SOAP 1.1. It answers every
// operation the app calls from a JSON data file that it loads at start and writes back whenever a
// request stores something (forms, bookings, contributions, poll answers, push registrations,
// accounts). It also serves each app's files (icon, logo) from the data, as the app content host.
// usage: CMSServer --port 8080 --data sample-data.json
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace CMSServer
{
    // A SOAP fault: the client raises it as an error with this message.
    class Fault(string message) : Exception(message);

    static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Ns = "http://tempuri.org/";

        static int Main(string[] args)
        {
            int port = 8080;
            string data = "sample-data.json";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--data") data = args[i + 1];
            }
            var store = new Store(data);
            string root = "http://127.0.0.1:" + port + "/";
            var ops = new Operations(store, root);
            var listener = new HttpListener();
            listener.Prefixes.Add(root);
            listener.Start();
            Console.WriteLine("listening on " + root);
            while (true)
            {
                var ctx = listener.GetContext();
                try { Handle(ctx, ops, store); }
                catch (Exception ex) { Console.Error.WriteLine(ex); }
                finally { ctx.Response.Close(); }
            }
        }

        static void Handle(HttpListenerContext ctx, Operations ops, Store store)
        {
            string path = ctx.Request.Url.AbsolutePath;
            // An app's files (icon, logo) under /app/<AppId>/[<folder>/]<name>: the app's "Files"
            // in the data, by name (base64).
            var parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (ctx.Request.HttpMethod == "GET" && parts.Length > 2 && parts[0] == "app")
            {
                string file;
                lock (store)
                    file = Store.Str(store.All("Apps").FirstOrDefault(a => Store.Str(a["AppId"]) == parts[1])?["Files"]?[parts[^1]]);
                ctx.Response.StatusCode = file == null ? 404 : 200;
                Console.WriteLine(path + " -> " + ctx.Response.StatusCode);
                if (file != null)
                {
                    ctx.Response.ContentType = "image/png";
                    ctx.Response.OutputStream.Write(Convert.FromBase64String(file));
                }
                return;
            }
            if (ctx.Request.HttpMethod != "POST")
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            XElement answer;
            string op = "?";
            try
            {
                var body = XDocument.Load(ctx.Request.InputStream).Root.Elements().First(x => x.Name.LocalName == "Body");
                var call = body.Elements().First();
                op = call.Name.LocalName;
                var service = path.EndsWith(".svc") ? ops.Wcf : path.EndsWith(".asmx") ? ops.Ws : null;
                if (service == null || !service.TryGetValue(op, out var handler))
                    throw new Fault("Unknown operation " + path + " " + op);
                JsonNode result;
                lock (store)
                    result = handler(new Args(call));
                answer = new XElement(Ns + (op + "Response"));
                if (result != null)
                    answer.Add(Xml(Ns + (op + "Result"), result));
                ctx.Response.StatusCode = 200;
            }
            catch (Exception ex)
            {
                answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message));
                ctx.Response.StatusCode = 500;
            }
            Console.WriteLine(path + " " + op + " -> " + ctx.Response.StatusCode);
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", answer));
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        // JSON to the clients' XML: objects as one element per property, lists as one per item.
        static XElement Xml(XName name, JsonNode node)
        {
            var e = new XElement(name);
            if (node is JsonObject o)
            {
                foreach (var p in o)
                    if (p.Value != null)
                        e.Add(Xml(name.Namespace + p.Key, p.Value));
            }
            else if (node is JsonArray a)
            {
                foreach (var v in a)
                    if (v != null)
                        e.Add(Xml(name.Namespace + "item", v));
            }
            else
                e.Value = Store.Str(node);
            return e;
        }
    }

    // The parameters of a call (or the members of a posted object).
    class Args(XElement e)
    {
        XElement El(string n) => e?.Elements().FirstOrDefault(x => x.Name.LocalName == n);
        public string S(string n) => El(n)?.Value;
        public int I(string n) => int.TryParse(S(n), out int i) ? i : 0;
        public Args O(string n) => new Args(El(n));
        public bool Has => e != null;
        public IEnumerable<Args> Items(string n) => El(n)?.Elements().Select(x => new Args(x)) ?? [];
        public string[] L(string n) => El(n)?.Elements().Select(x => x.Value).ToArray() ?? [];

        // A posted object as JSON, to be stored.
        public JsonObject Json()
        {
            var o = new JsonObject();
            foreach (var c in e?.Elements() ?? [])
                o[c.Name.LocalName] = c.HasElements ? new Args(c).Json() : JsonValue.Create(c.Value);
            return o;
        }
    }

    // The data file: named lists of JSON objects.
    class Store
    {
        readonly string path;
        public JsonObject Root;

        public Store(string path)
        {
            this.path = path;
            Root = JsonNode.Parse(File.ReadAllText(path)).AsObject();
        }

        public JsonArray List(string name)
        {
            if (Root[name] is not JsonArray a)
                Root[name] = a = new JsonArray();
            return a;
        }

        public IEnumerable<JsonObject> All(string name) => List(name).OfType<JsonObject>();

        public JsonObject Add(string name, JsonObject item)
        {
            List(name).Add(item);
            Save();
            return item;
        }

        public int NextId(string name) => All(name).Select(o => Int(o["Id"])).DefaultIfEmpty(0).Max() + 1;

        public void Save() =>
            File.WriteAllText(path, Root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));

        public static string Str(JsonNode n) =>
            n == null ? null : n is JsonValue v && v.GetValueKind() == JsonValueKind.String ? v.GetValue<string>() : n.ToJsonString();

        public static int Int(JsonNode n) => int.TryParse(Str(n), out int i) ? i : 0;

        public static bool Is(JsonNode n, string value) => string.Equals(Str(n), value, StringComparison.OrdinalIgnoreCase);
    }
}
