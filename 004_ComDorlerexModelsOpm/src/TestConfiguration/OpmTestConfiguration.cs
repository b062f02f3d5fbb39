/*
 * A named, saved OPM test setup. It holds identity and description, a read-only flag, the schema
 * tag "OPM-TC-1.0", measurement parameters, connector expectations and any number of threshold
 * sets.
 */
using System.Runtime.Serialization;
using Com.Dorlerex.Models.Core;

namespace Com.Dorlerex.Models.Opm.TestConfiguration
{
    [System.Serializable]
    public class OpmTestConfiguration
    {
        [DataMember(IsRequired = true)]
        public string Id { get; set; }

        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        public string Description { get; set; }

        [DataMember(IsRequired = false)]
        public bool ReadOnly { get; set; }

        [DataMember(IsRequired = true)]
        public string Schema { get; set; } = "OPM-TC-1.0";

        [DataMember(IsRequired = false)]
        public MeasurementParameters Measurement { get; set; }

        [DataMember(IsRequired = false)]
        public Connectors Connectors { get; set; }

        /// <summary>
        /// An array, whereas a result's OpmResultData carries only a single ThresholdSet.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ThresholdSet[] ThresholdSets { get; set; }
    }
}
