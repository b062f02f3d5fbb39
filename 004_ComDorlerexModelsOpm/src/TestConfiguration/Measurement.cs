/*
 * Test-configuration measurement settings: a requested measurement type and acquisition mode, both
 * written by enum name with Any as their DefaultValue, plus the wavelengths to use.
 */
using Com.Dorlerex.Models.Opm.TestConfiguration.Enums;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Opm.TestConfiguration
{
    /// <summary>
    /// A wavelength entry for the test: a required numeric value, an optional name, and a Required
    /// flag that stays false unless set.
    /// </summary>
    [System.Serializable]
    public class WavelengthReq
    {
        [DataMember(IsRequired = false)]
        public string Name { get; set; }

        [DataMember(IsRequired = true)]
        public double Value { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool Required { get; set; }
    }

    [System.Serializable]
    public class MeasurementParameters
    {
        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(MeasurementType.Any)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public MeasurementType Type { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(AcquisitionMode.Any)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public AcquisitionMode AcqMode { get; set; }

        [DataMember(IsRequired = false)]
        public WavelengthReq[] Wavelengths { get; set; }
    }
}
