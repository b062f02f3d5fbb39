/*
 * Reads and writes FiberType arrays as JSON. Input may mix enum names, numbers and common
 * spelled-out aliases, and output writes each element's ToString text as a string.
 * NetAppStd.FiberTypes is bound to it, so threshold data may list fiber types in several styles.
 */
using Com.Dorlerex.Models.Core;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Opm.Converters
{
    //"FiberTypes": [ "SingleMode", 1 ]
    public class FiberTypeArrayConverter : JsonConverter<FiberType[]>
    {
        public override FiberType[] Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType != JsonTokenType.StartArray)
            {
                throw new JsonException("Expected: array");
            }

            var list = new List<FiberType>();
            // Consumes tokens until the closing bracket. An element that is not a string or
            // number, such as null or a nested object, throws, so the whole array fails instead of
            // that element being skipped.
            while (reader.Read())
            {
                if (reader.TokenType == JsonTokenType.EndArray)
                {
                    break;
                }

                if (reader.TokenType != JsonTokenType.String && reader.TokenType != JsonTokenType.Number)
                {
                    throw new JsonException("Expected: string or numeric token");
                }

                FiberType item = default;
                if (reader.TokenType == JsonTokenType.Number)
                {
                    // Numbers are cast directly, so an integer with no matching enum member is
                    // kept as that raw value.
                    item = (FiberType)reader.GetInt32();
                }

                if (reader.TokenType == JsonTokenType.String)
                {
                    var strValue = reader.GetString();

                    // Exact enum names and numeric strings are tried first, case-sensitively, and
                    // aliases are tried only when that fails. For example, "Single-Mode" becomes
                    // "single-mode" and then SM, while unrecognised text such as "OM3" becomes
                    // NotDefined instead of failing.
                    if (!Enum.TryParse(strValue, out item) && strValue != null)
                    {
                        switch (strValue.ToLowerInvariant())
                        {
                            case "singlemode":
                            case "single-mode":
                                item = FiberType.SM;
                                break;
                            case "multimode":
                            case "multi-mode":
                            case "multiplemode":
                                item = FiberType.MM;
                                break;
                            default:
                                item = FiberType.NotDefined;
                                break;
                        }
                    }
                }
                list.Add(item);
            }

            return list.ToArray();
        }

        public override void Write(Utf8JsonWriter writer, FiberType[] value, JsonSerializerOptions options)
        {
            writer.WriteStartArray();
            foreach (var fiberType in value)
            {
                var enumValue = fiberType.ToString();
                writer.WriteStringValue(enumValue);
            }
            writer.WriteEndArray();
        }
    }
}
