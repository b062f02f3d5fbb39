/*
 * Data contract for a fiber length. The numeric Length is required, and an optional
 * FormattedLength string holds the length as text.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models.Core
{
    [Serializable]
    [DataContract(Name = "FiberLengthInfo")]
    public class FiberLengthInfo
    {
        [DataMember(IsRequired = true)]
        public double Length { get; set; }
        
        [DataMember(IsRequired = false)]
        public string FormattedLength { get; set; }
    }
}
