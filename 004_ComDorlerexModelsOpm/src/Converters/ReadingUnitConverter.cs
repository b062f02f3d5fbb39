/*
 * Maps ReadingUnit values to and from short JSON strings for Reading.Unit and Threshold.Unit.
 * Reading is lenient: it matches several spellings case-insensitively and falls back to dBm for
 * anything unknown. Writing produces one fixed symbol per unit.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Opm.Converters
{
    public class ReadingUnitConverter : JsonConverter<ReadingUnit>
    {
        public override ReadingUnit Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var value = reader.GetString();
            var unit = ReadingUnit.dBm;

            // Upper-casing and trimming first means " w/w " becomes "W/W" and maps to WperW, while
            // text such as "mW" matches no case and becomes dBm without any error.
            switch (value.ToUpperInvariant().Trim())
            {
                case "DBM":
                    unit = ReadingUnit.dBm;
                    break;
                case "DB":
                    unit = ReadingUnit.dB;
                    break;
                case "W":
                    unit = ReadingUnit.W;
                    break;
                case "W/W":
                case "WONW":
                case "WPERW":
                    unit = ReadingUnit.WperW;
                    break;
                case "PERCENT":
                case "%":
                    unit = ReadingUnit.Percent;
                    break;
                default:
                    unit = ReadingUnit.dBm;
                    break;
            }

            return unit;
        }

        public override void Write(Utf8JsonWriter writer, ReadingUnit value, JsonSerializerOptions options)
        {
            var unit = (ReadingUnit)value;
            var strUnit = "";
            // A value outside the five listed members leaves strUnit empty, so an empty JSON
            // string is written.
            switch (unit)
            {
                case ReadingUnit.dBm:
                    strUnit = "dBm";
                    break;
                case ReadingUnit.dB:
                    strUnit = "dB";
                    break;
                case ReadingUnit.W:
                    strUnit = "W";
                    break;
                case ReadingUnit.WperW:
                    strUnit = "W/W";
                    break;
                case ReadingUnit.Percent:
                    strUnit = "%";
                    break;
            }
            writer.WriteStringValue(strUnit);
        }
    }
}
