/*
 * Display strings for a wavelength, with a length and an optional frequency, and for an intensity,
 * with a required log form and an optional linear form. They sit beside the numeric values they
 * describe.
 */
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class FormattedWavelength
    {
        [DataMember(IsRequired = true)]
        public string Length { get; set; }

        [DataMember(IsRequired = false)]
        public string Frequency { get; set; }
    }

    [System.Serializable]
    public class FormattedIntensity
    {
        [DataMember(IsRequired = false)]
        public string Linear { get; set; }

        [DataMember(IsRequired = true)]
        public string Log { get; set; }
    }
}
