/*
 * Carries an intensity as display text, a linear form and a log form. Only Log is marked required
 * in the data contract.
 */
using System.Runtime.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "FormattedIntensity")]
    public class FormattedIntensity
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Linear { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string Log { get; set; }
    }
}
