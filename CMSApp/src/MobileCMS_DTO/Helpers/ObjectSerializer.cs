using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MobileCMS_DTO.Helpers
{
    // Objects to JSON text and back. Enums are written by name so that a service type and the
    // DTO of the same shape convert into each other whatever their numbering; numbers are read too.
    public static class ObjectSerializer
    {
        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() },
            NullValueHandling = NullValueHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore,
        };

        public static string SerializeObject<T>(T obj) => JsonConvert.SerializeObject(obj, Settings);

        public static T DeserializeObject<T>(string text) =>
            string.IsNullOrEmpty(text) ? default(T) : JsonConvert.DeserializeObject<T>(text, Settings);
    }
}
