/*
 * Reads and writes InterfaceType in JSON. Text that is not a member name reads as Unknown (-1). A
 * JSON null reads as Connector instead, which is the enum's zero value. Numbers are cast directly.
 * Write emits the member name.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class InterfaceTypeConverter : JsonConverter<InterfaceType>
    {
        public override InterfaceType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var status = reader.GetString();
                // Case-insensitive matching accepts names such as "sn_mt" or "mdc". Numeric text
                // also parses, so "-1" gives Unknown and "5" gives MDC.
                var success = Enum.TryParse(status, ignoreCase: true, out InterfaceType interfaceType);
                if (success)
                {
                    return interfaceType;
                }
                else
                {
                    // There is no synonym table, so any other text, for example "SN-MT" with a
                    // hyphen, becomes Unknown.
                    return InterfaceType.Unknown;
                }
            }
            else if (reader.TokenType == JsonTokenType.Number)
            {
                var intValue = reader.GetInt32();
                var interfaceType = (InterfaceType)intValue;
                // The integer is cast unchecked, so 6 yields an InterfaceType that has no name.
                return interfaceType;
            }
            else if (reader.TokenType == JsonTokenType.Null)
            {
                // Unlike unmatched text, a null token gives Connector rather than Unknown.
                return InterfaceType.Connector;
            }
            else
            {
                // Booleans, objects and arrays throw a JsonException.
                throw new JsonException("Expected number or string");
            }
        }

        public override void Write(Utf8JsonWriter writer, InterfaceType value, JsonSerializerOptions options)
        {
            var text = Enum.GetName(typeof(InterfaceType), value);
            writer.WriteStringValue(text);
        }
    }
}
