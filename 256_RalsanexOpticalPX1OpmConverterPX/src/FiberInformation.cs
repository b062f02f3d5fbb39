/*
 * Data contract for the fiber details carried in test metadata. Only Id is marked required, and
 * every member is marked to be written even when it holds its default, null here.
 */
using System.Runtime.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "FiberInformation")]
    public class FiberInformation
    {
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string Id { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string ConnectorId { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Location { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string LocationB { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string LocationsDirection { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Type { get; set; }
    }
}
