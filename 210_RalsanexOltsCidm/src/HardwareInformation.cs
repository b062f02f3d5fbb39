/*
 * Groups two optional unit descriptions, UnitA and UnitB, as a data contract whose Clone returns a
 * deep copy: MemberwiseClone copies the references, then CloneReferenceMembers on the copy swaps
 * each non-null unit for its own clone.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable, DataContract(Name = "CidmHardwareInformationFull")]
    public class HardwareInformation : ICloneable
    {
        UnitInformation unitA;
        UnitInformation unitB;

        public HardwareInformation()
        {
        }

        public virtual object Clone()
        {
            HardwareInformation cloned = (HardwareInformation)MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }
        /// <summary>
        /// Runs on the copy, not the original, so the source object keeps its own units; either
        /// unit may be null and is then left null.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (unitA != null)
            {
                unitA = (UnitInformation)unitA.Clone();
            }
            if (unitB != null)
            {
                unitB = (UnitInformation)unitB.Clone();
            }
        }
        [DataMember(IsRequired = false)]
        public UnitInformation UnitA
        {
            get { return unitA; }
            set { unitA = value; }
        }
        [DataMember(IsRequired = false)]
        public UnitInformation UnitB
        {
            get { return unitB; }
            set { unitB = value; }
        }
    }
}
