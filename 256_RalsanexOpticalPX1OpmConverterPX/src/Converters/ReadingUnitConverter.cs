/*
 * Reads and writes ReadingUnit as JSON text rather than a number. Read upper-cases and trims the
 * text, then matches it against several spellings, and maps anything it does not recognise to dBm.
 * Write emits one spelling per member, and Read maps each of these back to the same member.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
using System;
using System.Text;
using System.Text.Json;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Converters
{
    public class ReadingUnitConverter : System.Text.Json.Serialization.JsonConverter<ReadingUnit>
    {
        /// <summary>
        /// Expects a string token. For example, " w/w " becomes "W/W" after upper-casing and
        /// trimming, which yields WperW.
        /// </summary>
        public override ReadingUnit Read(ref System.Text.Json.Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            string readString = (string)reader.GetString();
            ReadingUnit value = ReadingUnit.dBm;           

            switch (readString.ToUpperInvariant().Trim())
            {
                case "DBM":
                    value = ReadingUnit.dBm;
                    break;

                case "DB":
                    value = ReadingUnit.dB;
                    break;

                case "W":
                    value = ReadingUnit.W;
                    break;

                case "W/W":
                case "WPERW":
                case "WONW":
                    value = ReadingUnit.WperW;
                    break;

                // Any other text, including an empty string, gives dBm, so an unknown unit is not
                // rejected.
                default:
                    value = ReadingUnit.dBm;
                    break;
            }

            return value;
        }

        public override void Write(Utf8JsonWriter writer, ReadingUnit value, JsonSerializerOptions options)
        {
            ReadingUnit unit = (ReadingUnit)value;
            string valueString = "";

            // A value outside the four members leaves valueString empty, and Read turns that empty
            // text back into dBm.
            switch (unit)
            {
                case ReadingUnit.dBm:
                    valueString = "dBm";
                    break;

                case ReadingUnit.dB:
                    valueString = "dB";
                    break;

                case ReadingUnit.W:
                    valueString = "W";
                    break;

                case ReadingUnit.WperW:
                    valueString = "W/W";
                    break;
            }

            writer.WriteStringValue(valueString);
        }
    }
}
