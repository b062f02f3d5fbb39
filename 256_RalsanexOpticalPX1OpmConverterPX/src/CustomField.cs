/*
 * Holds one name and value pair from the test metadata; the converter turns each pair into one
 * identifier.
 */
using System.Runtime.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "CustomField")]
    public class CustomField
    {
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string Name { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string Value { get; set; }
    }
}
