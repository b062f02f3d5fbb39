using System.Runtime.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    /// <summary>
    /// Wavelength with a numeric value in metres and its formatted text.
    /// </summary>
    [DataContract(Name = "Wavelength")]
    public class Wavelength
    {
        public Wavelength()
        {
            Value = null;
            // A CF of 1 leaves a value unchanged.
            CF = 1;
            Formatted = new FormattedWavelength();
        }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Name { get; set; }

        /// <summary>
        /// Required but nullable: a null value makes the converter fall back to the formatted text
        /// or an empty key.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        [System.ComponentModel.DefaultValue(null)]
        public double? Value { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public FormattedWavelength Formatted { get; set; }

        // EmitDefaultValue should be set to false, but full value is expected by some software,
        // keep it like this until the change is approved for all software                
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        [System.ComponentModel.DefaultValue(1d)] // Must return the default value
        public double? CF { get; set; }             // Should be nullable when EmitDefaultValue = false
    }
}
