/*
 * Reads a ZoneIdentification from a number or a string, and writes it as the enum member name. A
 * string is first tried as an enum name, ignoring case, then against a table of lowercase aliases.
 * A string that matches neither becomes Undetermined instead of failing. Any other token, JSON
 * null included, raises JsonException.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Fip.Converters
{
    public class ZoneIdentificationConverter: JsonConverter< ZoneIdentification >
    {
        public override ZoneIdentification Read( ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options )
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.Number:
                    // The integer is cast straight to the enum, so 10 reads as Ferrule. A
                    // fractional number makes GetInt32 throw FormatException.
                    return (ZoneIdentification) reader.GetInt32();

                case JsonTokenType.String:
                    var desEnumText = reader.GetString();
                    // With ignoreCase set to true, "b_cladding" and "FERRULE" both match here.
                    // TryParse also accepts numeric text, so "2" gives B_Cladding.
                    if (Enum.TryParse<ZoneIdentification>(desEnumText, true, out var value))
                    {
                        return value;
                    }

                    // Reached by forms such as "B: Cladding" or a plain "cladding". The text is
                    // lowercased first, so "B: Cladding" becomes "b: cladding" and returns
                    // B_Cladding.
                    switch (desEnumText.ToLowerInvariant())
                    {
                        case "a: core":
                        case "a_core":
                        case "a:core":
                        case "core":
                        case "a":
                            return ZoneIdentification.A_Core;

                        case "b: cladding":
                        case "b:cladding":
                        case "b_cladding":
                        case "cladding":
                        case "b":
                            return ZoneIdentification.B_Cladding;

                        case "c: adhesive":
                        case "c:adhesive":
                        case "c_adhesive":
                        case "adhesive":
                        case "c":
                            return ZoneIdentification.C_Adhesive;

                        case "contact":
                        case "d: contact":
                        case "d:contact":
                        case "d_contact":
                        case "d":
                            return ZoneIdentification.D_Contact;

                        case "ferrule":
                        case "ferule":
                            return ZoneIdentification.Ferrule;

                        default:
                            return ZoneIdentification.Undetermined;
                    }
            }

            throw new JsonException("Expected number or string");
        }

        public override void Write( Utf8JsonWriter writer, ZoneIdentification value, JsonSerializerOptions options )
        {
            // Writes the member name, for example "C_Adhesive" for 3. A later read of that name
            // takes the TryParse path.
            string serializedValue = Enum.GetName(typeof(ZoneIdentification), value);
            writer.WriteStringValue(serializedValue);
        }
    }
}
