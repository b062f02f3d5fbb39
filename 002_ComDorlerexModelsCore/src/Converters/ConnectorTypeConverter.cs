/*
 * Reads and writes ConnectorType in JSON. Strings are matched first as member names. If that
 * fails, they are matched against lower-cased spellings that describe the fiber count, and
 * anything else becomes NotDefined. Numbers are cast directly and null gives NotDefined. Write
 * always emits the member name, so an input such as "dual-fiber" is written back as "Duplex".
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class ConnectorTypeConverter : JsonConverter<ConnectorType>
    {
        public override ConnectorType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var status = reader.GetString();
                // Case-insensitive name matching covers "simplex", "DUPLEX" and "multifiber".
                // Numeric text also parses here, so "3" gives Multifiber.
                if (!Enum.TryParse(status, ignoreCase: true, out ConnectorType connType))
                {
                    // The text is lower-cased but not trimmed, and spaced forms are not listed. As
                    // a result, "single fiber" or " dualfiber" fall through to NotDefined.
                    switch (status.ToLowerInvariant())
                    {
                        case "singlefiber":
                        case "single-fiber":
                        case "1":
                        {
                            connType = ConnectorType.Simplex;
                            break;
                        }
                        // Only the spellings listed here count as Duplex. For example, "dual
                        // fiber" with a space is not among them.
                        case "dual-fibers":
                        case "dual-fiber":
                        case "dualfibers":
                        case "two-fibers":
                        case "twofibers":
                        case "dualfiber":
                        case "2":
                        {
                            connType = ConnectorType.Duplex;
                            break;
                        }
                        case "multifibers":
                        case "multifiber":
                        case "multiple-fibers":
                        case "multiple-fiber":
                        case "multiplefibers":
                        case "multiplefiber":
                        {
                            connType = ConnectorType.Multifiber;
                            break;
                        }
                        // Any other text, such as "quad", reads as NotDefined and raises no error.
                        default:
                        {
                            connType = ConnectorType.NotDefined;
                            break;
                        }
                    }
                }
                return connType;
            }
            else if (reader.TokenType == JsonTokenType.Number)
            {
                // The number is cast unchecked, so 4 yields a ConnectorType with no name. A
                // fractional number makes GetInt32 throw.
                var intValue = reader.GetInt32();
                var connType = (ConnectorType)intValue;
                return connType;
            }
            else if (reader.TokenType == JsonTokenType.Null)
            {
                // A JSON null reads as NotDefined, the same value unrecognised text produces.
                return ConnectorType.NotDefined; // Handle null tokens
            }
            else
            {
                // Tokens other than string, number or null, such as a boolean, throw a
                // JsonException.
                throw new JsonException("Expected number or string");
            }
        }

        public override void Write(Utf8JsonWriter writer, ConnectorType value, JsonSerializerOptions options)
        {
            // The member name is written as a string, for example "Multifiber" for 3.
            var text = Enum.GetName(typeof(ConnectorType), value);
            writer.WriteStringValue(text);
        }
    }
}
