/*
 * Limits applied to the reference step, holding only the OPM and length thresholds that
 * ThresholdSet also offers.
 */
using System;
using System.Runtime.Serialization;
using Com.Dorlerex.Models.Core;

namespace Com.Dorlerex.Models.Opm
{
    [Serializable]
    [DataContract]
    public class ReferenceThresholdSet
    {
        [DataMember(IsRequired = false)]
        public OpmThresholds[] OpmThresholds { get; set; }

        [DataMember(IsRequired = false)]
        public LengthThresholds LengthThresholds { get; set; }
    }
}
