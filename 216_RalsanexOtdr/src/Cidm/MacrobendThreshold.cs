/*
 * Holds an optional delta-loss limit as a string along with the wavelength strings it applies to.
 * It copies itself with a memberwise Clone followed by an overridable CloneReferenceMembers step,
 * which does nothing here.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name = "CidmOtdrMacrobendThreshold")]
    [Serializable]
    public class MacrobendThreshold : ICloneable
    {
        public MacrobendThreshold()
        {
            // no implementation
        }

        public virtual object Clone()
        {
            var result = (MacrobendThreshold)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        protected virtual void CloneReferenceMembers()
        {
            // no members to clone for this CIDM
        }

        [DataMember(IsRequired = false)]
        public string DeltaLoss { get; set; }

        [DataMember(IsRequired = false)]
        public string[] Wavelengths { get; set; }
    }
}
