/*
 * Wraps a string-keyed dictionary of section loss and attenuation values; the parameterless form
 * starts it empty, so entries can be added without a null check.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class SectionData
    {
        public SectionData() : this(new Dictionary<string, SectionLossAttenuation>()) { }
        public SectionData(Dictionary<string, SectionLossAttenuation> data)
        {
            this.WavelengthSectionLossAttenuationData = data;
        }
        public Dictionary<string, SectionLossAttenuation> WavelengthSectionLossAttenuationData { get; set; }
    }
}
