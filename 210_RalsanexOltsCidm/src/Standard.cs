using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// A standard a measurement of the exchange data model was validated against, with the verdict it gave (the text
    /// of a Ralsanex.Oltsx.PassFail). Written from its callers (OltsBrief.Standards, JsonToOltsConverter.FillStandards).
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmStandard")]
    public class Standard : ICloneable
    {
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        [DataMember(IsRequired = false)]
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        public string Verdict { get; set; }
    }
}
