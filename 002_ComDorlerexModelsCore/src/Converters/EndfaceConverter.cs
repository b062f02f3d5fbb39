/*
 * Reads and writes Endface in JSON. A string is matched case-insensitively against member names,
 * and any other text becomes Unspecified. A number is cast directly and null gives Unspecified.
 * Write emits the member name.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class EndfaceConverter : JsonConverter<Endface>
    {
        public override Endface Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var status = reader.GetString();
                // There is no synonym table, so only member names or numeric text match. "a" gives
                // A and "2" gives B, while "C" or "side A" become Unspecified.
                if (!Enum.TryParse(status, ignoreCase: true, out Endface endface))
                {
                    endface = Endface.Unspecified;
                }
                return endface;
            }
            else if (reader.TokenType == JsonTokenType.Number)
            {
                // The integer is cast without a check, so 3 yields an Endface that has no name.
                var intValue = reader.GetInt32();
                var endface = (Endface)intValue;
                return endface;
            }
            else if (reader.TokenType == JsonTokenType.Null)
            {
                // A JSON null gives Unspecified, the same value that unmatched text produces.
                return Endface.Unspecified; // Handle null tokens
            }
            else
            {
                // Booleans, objects and arrays throw a JsonException.
                throw new JsonException("Expected number or string");
            }
        }

        public override void Write(Utf8JsonWriter writer, Endface value, JsonSerializerOptions options)
        {
            var text = Enum.GetName(typeof(Endface), value);
            writer.WriteStringValue(text);
        }
    }
}
