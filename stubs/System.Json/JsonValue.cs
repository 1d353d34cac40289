// Stand-in for System.Json (Mono's JSON DOM): JsonValue and its object, array and primitive kinds,
// parsed by handing the text on to System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace System.Json
{
    public abstract class JsonValue : IEnumerable
    {
        /// <summary>Member of a JSON object; other kinds have no members. A missing key throws.</summary>
        public virtual JsonValue this[string key] => throw new InvalidOperationException("Not a JSON object");

        public static JsonValue Load(TextReader reader) => Parse(reader.ReadToEnd());

        public static JsonValue Parse(string jsonString)
        {
            using var doc = JsonDocument.Parse(jsonString);
            return From(doc.RootElement);
        }

        static JsonValue From(JsonElement e) => e.ValueKind switch
        {
            JsonValueKind.Object => new JsonObject(e.EnumerateObject().Select(p => new KeyValuePair<string, JsonValue>(p.Name, From(p.Value)))),
            JsonValueKind.Array => new JsonArray(e.EnumerateArray().Select(From)),
            JsonValueKind.String => new JsonPrimitive(e.GetString(), null),
            JsonValueKind.Number => new JsonPrimitive(e.TryGetInt64(out var l) ? l : e.GetDouble(), e.GetRawText()),
            JsonValueKind.True => new JsonPrimitive(true, "true"),
            JsonValueKind.False => new JsonPrimitive(false, "false"),
            _ => null,
        };

        /// <summary>The value as JSON text (a string comes out quoted).</summary>
        public override string ToString() => Text(this);

        static string Text(JsonValue v) { var sb = new StringBuilder(); Write(sb, v); return sb.ToString(); }

        static void Write(StringBuilder sb, JsonValue v)
        {
            switch (v)
            {
                case null: sb.Append("null"); break;
                case JsonObject o:
                    sb.Append('{');
                    sb.Append(string.Join(",", o.Select(p => JsonSerializer.Serialize(p.Key) + ":" + Text(p.Value))));
                    sb.Append('}'); break;
                case JsonArray a:
                    sb.Append('[').Append(string.Join(",", a.Select(Text))).Append(']'); break;
                case JsonPrimitive p:
                    sb.Append(p.Raw ?? JsonSerializer.Serialize(p.Value)); break;
            }
        }

        public virtual IEnumerator GetEnumerator() => throw new InvalidOperationException("Not a JSON object or array");

        public static implicit operator string(JsonValue value) => value == null ? null : (string)((JsonPrimitive)value).Value;
        public static implicit operator long(JsonValue value) => Convert.ToInt64(((JsonPrimitive)value).Value, CultureInfo.InvariantCulture);
    }

    public class JsonObject : JsonValue, IEnumerable<KeyValuePair<string, JsonValue>>
    {
        readonly Dictionary<string, JsonValue> map = new Dictionary<string, JsonValue>();
        public JsonObject(IEnumerable<KeyValuePair<string, JsonValue>> items) { foreach (var p in items) map[p.Key] = p.Value; }
        public override JsonValue this[string key] => map[key];
        public override IEnumerator GetEnumerator() => map.GetEnumerator();
        IEnumerator<KeyValuePair<string, JsonValue>> IEnumerable<KeyValuePair<string, JsonValue>>.GetEnumerator() => map.GetEnumerator();
    }

    public class JsonArray : JsonValue, IEnumerable<JsonValue>
    {
        readonly List<JsonValue> list;
        public JsonArray(IEnumerable<JsonValue> items) { list = items.ToList(); }
        public override IEnumerator GetEnumerator() => list.GetEnumerator();
        IEnumerator<JsonValue> IEnumerable<JsonValue>.GetEnumerator() => list.GetEnumerator();
    }

    public class JsonPrimitive : JsonValue
    {
        internal JsonPrimitive(object value, string raw) { Value = value; Raw = raw; }
        public object Value { get; }
        internal string Raw { get; }
    }
}
