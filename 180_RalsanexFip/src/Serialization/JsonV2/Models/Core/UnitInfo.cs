/*
 * Data contract for one instrument unit. Model name and serial number are required. The two dates
 * are nullable so that they can stay null when absent, and a missing port count reads as 0.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models.Core
{
    [Serializable]
    [DataContract(Name = "UnitInfo")]
    public class UnitInfo
    {
        [DataMember(IsRequired = true)]
        public string ModelName { get; set; }

        [DataMember(IsRequired = true)]
        public string SerialNumber { get; set; }

        [DataMember(IsRequired = false)]
        public DateTime? ManufacturingDate { get; set; }

        [DataMember(IsRequired = false)]
        public int NumberOfOutputPorts { get; set; }
        
        [DataMember(IsRequired = false)]
        public DateTime? LastCalibrationDate { get; set; }
    }
}
