/*
 * Test-setup connector expectations. Unlike the result-side Connectors, it holds no verdict, only
 * the expected assembly and whether polarity should be tested.
 */
using System.Runtime.Serialization;
using Com.Dorlerex.Models.Core;

namespace Com.Dorlerex.Models.Opm.TestConfiguration
{
    [System.Serializable]
    public class Connectors
    {
        [DataMember(IsRequired = true)]
        public CableAssembly ExpectedConnectors { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsPolarityTested { get; set; }
    }
}
