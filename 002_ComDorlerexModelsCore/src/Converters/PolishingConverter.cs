/*
 * Reads and writes Polishing in JSON. Strings are matched first against member names. If that
 * fails, the spelled-out contact names are tried, and anything else becomes NotDefined. Numbers
 * are cast directly and null gives NotDefined. Write emits the member name, so "PhysicalContact"
 * is written back as "PC".
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class PolishingConverter : JsonConverter<Polishing>
    {
        public override Polishing Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var status = reader.GetString();
                // Case-insensitive name matching turns "apc", "Upc" or "pc" into members. Numeric
                // text also parses here, so "3" gives UPC.
                if (!Enum.TryParse(status, ignoreCase: true, out Polishing polishing))
                {
                    // The long forms must be written without separators. "AnglePhysicalContact"
                    // maps to APC, but "angle physical contact" falls to NotDefined.
                    switch (status.ToLowerInvariant())
                    {
                        case "apc":
                        case "anglephysicalcontact":
                        {
                            polishing = Polishing.APC;
                            break;
                        }
                        case "upc":
                        case "ultraphysicalcontact":
                        {
                            polishing = Polishing.UPC;
                            break;
                        }
                        case "pc":
                        case "physicalcontact":
                        {
                            polishing = Polishing.PC;
                            break;
                        }
                        // These words and the default branch both produce NotDefined. Any text not
                        // listed, for example "spc", reads as NotDefined without an error.
                        case "unknown":
                        case "undefined":
                        case "unspecified":
                        {
                            polishing = Polishing.NotDefined;
                            break;
                        }
                        default:
                        {
                            polishing = Polishing.NotDefined;
                            break;
                        }
                    }
                }
                return polishing;
            }
            else if (reader.TokenType == JsonTokenType.Number)
            {
                // The integer is cast unchecked, so 4 yields an unnamed Polishing. A fraction
                // makes GetInt32 throw.
                var intValue = reader.GetInt32();
                var polishing = (Polishing)intValue;
                return polishing;
            }
            else if (reader.TokenType == JsonTokenType.Null)
            {
                // A JSON null reads as NotDefined.
                return Polishing.NotDefined; // Handle null tokens
            }
            else
            {
                // Booleans, objects and arrays throw a JsonException.
                throw new JsonException("Expected number or string");
            }
        }

        public override void Write(Utf8JsonWriter writer, Polishing value, JsonSerializerOptions options)
        {
            // The member name is written, for example "APC" for 1.
            var text = Enum.GetName(typeof(Polishing), value);
            writer.WriteStringValue(text);
        }
    }
}
