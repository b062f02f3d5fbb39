/*
 * Data contract for a named value at a numeric level; Level deserializes as 0 when absent.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Models.DataContract
{
    [Serializable]
    [DataContract(Name = "Identifier")]
    public class Identifier
    {
        public Identifier() { }

        [DataMember(IsRequired = false)]
        public int Level { get; set; }

        [DataMember(IsRequired = false)]
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        public string Value { get; set; }
    }
}
