/*
 * Reads and writes LocationsDirection in JSON using fixed arrow and word spellings instead of
 * member names. Read upper-cases string input and matches it against the A-to-B and B-to-A
 * spellings, and anything else becomes Unspecified. Numbers are cast directly and null gives
 * Unspecified. Write emits "A>B", "B>A" or "Unspecified". All three outputs read back to the same
 * member.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Core.Converters
{
    public class LocationsDirectionConverter : JsonConverter<LocationsDirection>
    {
        public override LocationsDirection Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                var status = reader.GetString();

                // No Enum.TryParse is used. The member names still match because "AtoB"
                // upper-cases to "ATOB", which is listed. The text is not trimmed, so "A TO  B"
                // with two spaces or " A>B" fall to Unspecified.
                switch (status.ToUpperInvariant())
                {
                    case "A>B":
                    case "AB":
                    case "ATOB":
                    case "A->B":
                    case "A TO B":
                        {
                            return LocationsDirection.AtoB;
                        }
                    case "B>A":
                    case "BA":
                    case "BTOA":
                    case "B->A":
                    case "B TO A":
                        {
                            return LocationsDirection.BtoA;
                        }
                    // Unmatched text becomes Unspecified. This includes "Unspecified" itself and
                    // numeric text such as "1".
                    default:
                        {
                            return LocationsDirection.Unspecified;
                        }
                }
            }
            else if (reader.TokenType == JsonTokenType.Number)
            {
                // A number token is cast unchecked, so 1 gives AtoB and 2 gives BtoA. 3 yields an
                // unnamed LocationsDirection.
                var intValue = reader.GetInt32();
                var locDir = (LocationsDirection)intValue;
                return locDir;
            }
            else if (reader.TokenType == JsonTokenType.Null)
            {
                // A JSON null reads as Unspecified.
                return LocationsDirection.Unspecified; // Handle null tokens
            }
            else
            {
                // Booleans, objects and arrays throw a JsonException.
                throw new JsonException("Expected number or string");
            }
        }

        public override void Write(Utf8JsonWriter writer, LocationsDirection value, JsonSerializerOptions options)
        {
            // The output strings are chosen so that Read maps each of them back to the same
            // member.
            switch (value)
            {
                case LocationsDirection.AtoB:
                    writer.WriteStringValue("A>B");
                    break;
                case LocationsDirection.BtoA:
                    writer.WriteStringValue("B>A");
                    break;
                case LocationsDirection.Unspecified:
                    writer.WriteStringValue("Unspecified");
                    break;
            }
        }
    }
}
