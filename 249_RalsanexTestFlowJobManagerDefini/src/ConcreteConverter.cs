using Newtonsoft.Json;
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class ConcreteConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Accepts any type, so it must only be attached to specific members or it would
            // swallow everything.
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            //Do not use the objectType that gets passed in. You know what it is already.
            return serializer.Deserialize<T>(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Uses the runtime type of the value. Attached globally, this would call the converter
            // again on the same value.
            serializer.Serialize(writer, value);
        }
    }
}
