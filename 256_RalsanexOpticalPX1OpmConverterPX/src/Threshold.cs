/*
 * One threshold limit: an optional numeric value, a reading unit read through a custom converter,
 * and its formatted text.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    public class Threshold
    {
        public Threshold()
        {
            Value = null;
            // Formatted starts as an empty object, so a new instance never has it null, while
            // Value starts null.
            Formatted = new FormattedIntensity();
        }

        [DefaultValue(null)]
        public double? Value { get; set; }

        [DefaultValue(ReadingUnit.dBm)]
        [JsonConverter(typeof(ReadingUnitConverter))]
        public ReadingUnit Unit { get; set; }

        public FormattedIntensity Formatted { get; set; }       
    }
}
