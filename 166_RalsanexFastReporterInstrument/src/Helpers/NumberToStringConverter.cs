using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.FastReporter.Instrument.Helpers
{
    /// <summary>Reads a JSON number (or a string) where a string is expected, keeping the number's text.</summary>
    internal sealed class NumberToStringConverter : JsonConverter<string>
    {
        public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.Number)
            {
                using (var document = JsonDocument.ParseValue(ref reader))
                {
                    return document.RootElement.GetRawText();
                }
            }

            return reader.GetString();
        }

        public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options) => writer.WriteStringValue(value);
    }
}
