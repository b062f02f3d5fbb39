/*
 * Holds a section's loss and attenuation as display strings, plus an attenuation status that
 * starts as Unknown; the parameterless form sets both strings empty.
 */
using Ralsanex.FastReporter.LinkViewData.Properties;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class SectionLossAttenuation
    {
        public SectionLossAttenuation() : this(string.Empty, string.Empty) { }
        public string Loss { get; set; } = string.Empty;
        public string Attenuation { get; set; } = string.Empty;
        public Status AttenuationStatus { get; set; } = Status.Unknown;
        public SectionLossAttenuation(string lossValue, string attenuationValue)
        {
            this.Loss = lossValue;
            this.Attenuation = attenuationValue;
        }
    }
}
