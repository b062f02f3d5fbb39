/*
 * Data contract for one named test configuration. It holds the schema text, the test setup, the
 * threshold sets and a flag for a standard configuration, and every member is required.
 */
using Ralsanex.Fip.Serialization.JsonV2.Models.Core;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
    [Serializable]
    [DataContract(Name = "TestConfiguration")]
    public class TestConfiguration
    {
        [DataMember(IsRequired = true)]
        public string Id { get; set; }

        [DataMember(IsRequired = true)]
        public string TestConfigName { get; set; }

        [DataMember(IsRequired = true)]
        public string Schema { get; set; }

        [DataMember(IsRequired = true)]
        public TestSetup TestSetup { get; set; }

        [DataMember(IsRequired = true)]
        public FipThresholdSet[] ThresholdSets { get; set; }

        [DataMember(IsRequired = true)]
        public bool IsStandard { get; set; }
    }
}
