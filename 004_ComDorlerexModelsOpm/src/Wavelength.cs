/*
 * A wavelength as a nullable number with an optional name and required display text, plus a CF
 * factor.
 */
using System.Runtime.Serialization;
using Com.Dorlerex.Models.Core;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class Wavelength
    {
        [DataMember(IsRequired = false)]
        public string Name { get; set; }

        [DataMember(IsRequired = true)]
        [System.ComponentModel.DefaultValue(null)]
        public double? Value { get; set; }

        [DataMember(IsRequired = true)]
        public FormattedWavelength Formatted { get; set; }

        /// <summary>
        /// Initialized to 1.0 so a new instance matches the DefaultValue attribute.
        /// </summary>
        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(1.0)]
        public double? CF { get; set; } = 1.0;
    }
}
