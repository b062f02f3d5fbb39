/*
 * One measurement at one wavelength in the export, with its type, direction, result state,
 * reference, readings and thresholds. The converter reads each measurement more than once: for
 * link results and link thresholds, for the OPM measurement list, and for the wavelength-keyed
 * threshold set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "OpmMeasurement")]
    public class OpmMeasurement
    {
        public OpmMeasurement()
        {
            // Wavelength starts as a new object whose Formatted part is also set. The converter's
            // check on Wavelength.Formatted then needs no outer null check on a fresh instance.
            // Readings starts empty, Modulation starts null.
            Wavelength = new Wavelength();
            Readings = new List<OpmReading>();
            Modulation = null;
        }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Name { get; set; }

        /// <summary>
        /// A Loss type makes the measurement add a link result and switches the reporting tags to
        /// the loss pair.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public OpmMeasurementType Type { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Direction { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public ResultState ResultState { get; set; }

        /// <summary>
        /// The converter derives the wavelength label from Formatted.Length first, else from Value
        /// in metres scaled to nanometres.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]        
        public Wavelength Wavelength { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]        
        public int? Modulation { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public Reference Reference { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public List<OpmReading> Readings { get; set; }

        /// <summary>
        /// Non-null thresholds make the measurement add one link threshold under its wavelength
        /// label.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public OpmThresholds Thresholds { get; set; }
    }
}
