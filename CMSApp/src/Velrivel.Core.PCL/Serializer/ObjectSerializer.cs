using System;

namespace Velrivel.Core.PCL.Serializer
{
    // A serializer for the given content types; the text format is that of
    // MobileCMS_DTO.Helpers.ObjectSerializer.
    public class ObjectSerializer
    {
        public ObjectSerializer(params Type[] knownTypes) { }

        public object DeserializeObject<T>(string text) => MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<T>(text);
    }
}
