/*
 * Carries a wavelength as display text. The converter uses the part of Length before its first
 * space as the wavelength label.
 */
using System.Runtime.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "FormattedWavelength")]
    public class FormattedWavelength
    {
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string Length { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Frequency { get; set; }
    }
}
