/*
 * Groups the descriptive data of a test: fiber and job information, custom name and value fields,
 * a test name and two operators. The converter maps Name to the measurement name, the operators to
 * operators A and B, job data to the identification and context, and custom fields to identifiers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "TestMetadata")]
    public class TestMetadata
    {
        public TestMetadata()
        {
            // Starts empty. The converter treats an empty list like null and sets no identifiers.
            CustomFields = new List<CustomField>();
        }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public FiberInformation FiberInformation { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public JobInformation JobInformation { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public List<CustomField> CustomFields { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Name { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Operator { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string OperatorB { get; set; }
    }
}
