/*
 * Root object of an OPM export. It holds the instrument, the metadata, an overall status and a
 * list of per-wavelength measurements. The parser reads it from JSON with System.Text.Json and
 * converts it into an optical measurement, handling each measurement in turn.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using ResultStatus=Ralsanex.Optical.PX1OpmConverter.PX1.Enums.ResultStatus;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "OpmData")]
    public class OpmData
    {
        public OpmData()
        {
            // Starts with an empty list, so a new object has nothing to loop over rather than
            // null. JSON input that gives Measurements replaces this list.
            Measurements = new List<OpmMeasurement>();
        }

        /// <summary>
        /// Input that omits Schema keeps this "OPM-R-1.0" initializer. The DefaultValue attribute
        /// only restates the text and assigns nothing.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        [DefaultValue("OPM-R-1.0")]
        public string Schema { get; set; } = "OPM-R-1.0";

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public TestMetadata TestMetadata { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string Id { get; set; }

        /// <summary>
        /// Non-nullable, so input without a date reads as DateTime.MinValue. The value becomes the
        /// test date and time of the converted measurement.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public DateTime DateTime { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public GeoPosition GeoPosition { get; set; }

        /// <summary>
        /// The converter reads the model, serial number and calibration date from Unit with no null
        /// check, so input must supply it.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public Unit Unit { get; set; }

        /// <summary>
        /// May be null. The converter then passes null on rather than an empty array.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public List<string> Warnings { get; set; }

        /// <summary>
        /// Read and written as the enum member's name. The one value feeds both the global verdict
        /// and the status of the OPM result data.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public ResultStatus Status { get; set; }
        
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public bool AutoWavelength { get; set; }

        /// <summary>
        /// Measurements are read in order in three passes: link results and thresholds, OPM
        /// measurements, and wavelength-unique thresholds. The first entry's type also picks the
        /// measurement subtype.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public List<OpmMeasurement> Measurements { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string TestConfigName { get; set; }

    }
}
