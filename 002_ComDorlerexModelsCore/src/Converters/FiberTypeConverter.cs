/*
 * Reads and writes FiberType in JSON. Strings are matched first against member names. If that
 * fails, spelled-out mode names are tried, and anything else becomes NotDefined. Numbers are cast
 * directly and null gives NotDefined. Write emits the member name, so a value read as
 * "single-mode" is written back as "SM".
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class FiberTypeConverter : JsonConverter<FiberType>
    {
        public override FiberType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var status = reader.GetString();
                // Case-insensitive name matching covers every member, including the grade names.
                // For example, "om3" gives OM3, "mm_62_5" gives MM_62_5 and "pmfiber" gives
                // PmFiber.
                if (!Enum.TryParse(status, ignoreCase: true, out FiberType fibType))
                {
                    // The synonyms map only to the generic SM and MM members, never to a specific
                    // grade such as OS2 or OM4. The text is not trimmed, so "multi mode" with a
                    // space does not match.
                    switch (status.ToLowerInvariant())
                    {
                        case "singlemode":
                        case "single-mode":
                        {
                            fibType = FiberType.SM;
                            break;
                        }
                        case "multimode":
                        case "multi-mode":
                        case "multiplemode":
                        {
                            fibType = FiberType.MM;
                            break;
                        }
                        // Unrecognised text, such as "OM6", reads as NotDefined and raises no
                        // error.
                        default:
                        {
                            fibType = FiberType.NotDefined;
                            break;
                        }
                    }
                }
                return fibType;
            }
            else if (reader.TokenType == JsonTokenType.Number)
            {
                // The number is cast unchecked. For example, 14 yields a FiberType with no name.
                var intValue = reader.GetInt32();
                var fibType = (FiberType)intValue;
                return fibType;
            }
            else if (reader.TokenType == JsonTokenType.Null)
            {
                // A JSON null reads as NotDefined.
                return FiberType.NotDefined; // Handle null tokens
            }
            else
            {
                // Tokens other than string, number or null throw a JsonException.
                throw new JsonException("Expected number or string");
            }
        }

        public override void Write(Utf8JsonWriter writer, FiberType value, JsonSerializerOptions options)
        {
            var text = Enum.GetName(typeof(FiberType), value);
            writer.WriteStringValue(text);
        }
    }
}
