/*
 * Converts ReadingValidity for Reading.Validity. It reads exact enum names or a set of loose
 * status words and writes the enum member name back. Unrecognised words resolve to Valid instead
 * of raising an error.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Opm.Converters
{
    public class ReadingValidityConverter : JsonConverter<ReadingValidity>
    {
        /// <summary>
        /// Claims string as well as ReadingValidity, which the base check covers.
        /// </summary>
        public override bool CanConvert(Type typeToConvert)
        {
            if (typeToConvert == typeof(string))
            {
                return true;
            }
            return base.CanConvert(typeToConvert);
        }

        public override ReadingValidity Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            ReadingValidity validity = ReadingValidity.Valid;
            // Enum.TryParse here is case-sensitive, so "Overrange" returns at once while
            // "overrange" falls through to the switch.
            var rawValue = reader.GetString();
            // First try doing a standard enumeration conversion
            if (Enum.TryParse(rawValue, out validity))
                return validity;

            // Do a custom parse
            switch (rawValue.ToUpperInvariant().Trim())
            {
                // Matching uses the trimmed upper-case text, so "over range" becomes "OVER RANGE"
                // and then Overrange, and "low" becomes Underrange.
                case "INVALID":
                case "UNKNOWN":
                case "NOTVALID":
                    validity = ReadingValidity.Invalid;
                    break;
                case "TOO HIGH":
                case "OVERRANGE":
                case "OVER RANGE":
                case "HIGH":
                    validity = ReadingValidity.Overrange;
                    break;
                case "TOO LOW":
                case "UNDERRANGE":
                case "UNDER RANGE":
                case "LOW":
                    validity = ReadingValidity.Underrange;
                    break;
                case "VALID":
                case "OK":
                default:
                    validity = ReadingValidity.Valid;
                    break;
            }

            return validity;
        }

        public override void Write(Utf8JsonWriter writer, ReadingValidity value, JsonSerializerOptions options)
        {
            // Writes the member name, so either parse path round-trips to a canonical name such as
            // "Overrange".
            var strValidity = Enum.GetName(typeof(ReadingValidity), value);
            writer.WriteStringValue(strValidity);
        }
    }
}
