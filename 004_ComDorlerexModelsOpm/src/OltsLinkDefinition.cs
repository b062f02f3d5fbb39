/*
 * Counts of splices and connectors in the tested link, both required, carried on
 * OpmResultData.LinkDefinition.
 */
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class OltsLinkDefinition
    {
        [DataMember(IsRequired = true)]
        public int SpliceCount { get; set; }

        [DataMember(IsRequired = true)]
        public int ConnectorCount { get; set; }
    }
}
