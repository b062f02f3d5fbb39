/*
 * Converts ReadingValidity to and from JSON text. Read first tries the member names directly, and
 * only then an alias table matched case-insensitively after trimming, with Valid as the fallback.
 * Write emits the member name, which the first step reads back unchanged.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
using System;
using System.Text;
using System.Text.Json;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Converters
{
    public class ReadingValidityConverter : System.Text.Json.Serialization.JsonConverter<ReadingValidity>
    {
        public override ReadingValidity Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            ReadingValidity validity = ReadingValidity.Valid;
            string readString = (string)reader.GetString();

            // Enum.TryParse is case-sensitive on names and also accepts numeric text. So
            // "Overrange" or "1" return here, while "overrange" goes on to the alias table.
            if (Enum.TryParse(readString, out validity))
            {
                return validity;
            }

            switch (readString.ToUpperInvariant().Trim())
            {
                case "VALID":
                case "OK":
                    validity = ReadingValidity.Valid;
                    break;

                case "OVERRANGE":
                case "OVER RANGE":
                case "TOO HIGH":
                case "HIGH":
                    validity = ReadingValidity.Overrange;
                    break;

                case "UNDERRANGE":
                case "UNDER RANGE":
                case "TOO LOW":
                case "LOW":
                    validity = ReadingValidity.Underrange;
                    break;

                case "INVALID":
                case "UNKNOWN":
                case "NOTVALID":
                    validity = ReadingValidity.Invalid;
                    break;

                // Unrecognised text counts as Valid, not Invalid.
                default:
                    validity = ReadingValidity.Valid;
                    break;
            }

            return validity;
        }

        public override void Write(Utf8JsonWriter writer, ReadingValidity value, JsonSerializerOptions options)
        {
            string valueString = Enum.GetName(typeof(ReadingValidity), value);
            writer.WriteStringValue(valueString);
        }

        /// <summary>
        /// The base check accepts only ReadingValidity; this override also reports string as
        /// convertible.
        /// </summary>
        public override bool CanConvert(Type typeToConvert)
        {
            if (typeToConvert == typeof(string))
            {
                return true;
            }

            return base.CanConvert(typeToConvert);
        } 
    }
}
