/*
 * Groups every kind of limit under an optional name: per-type OPM min/max, length, dynamic link,
 * networking-application and cabling thresholds. Each group is nullable and independent, so a set
 * may fill only the kinds it needs. A result holds one set and a test configuration holds an
 * array.
 */
using Com.Dorlerex.Models.Core;
using System;
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Opm
{
    [DataContract]
    [Serializable]
    public class ThresholdSet
    {
        [DataMember(IsRequired = false)]
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public OpmThresholds[] OpmThresholds { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public LengthThresholds LengthThresholds { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public DynamicLinkThreshold[] DynamicLinkThresholds { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public NetAppStd[] NetworkAppThresholds { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public CablingThreshold[] CablingThresholds { get; set; }
    }
}
