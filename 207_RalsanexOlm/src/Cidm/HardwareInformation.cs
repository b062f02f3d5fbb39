/*
 * Pairs two optional UnitInformation values, UnitA and UnitB, in a serializable data contract.
 * Clone makes a memberwise copy and then gives the copy its own cloned units, so editing a unit on
 * the clone leaves the source's units unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmHardwareInformation")]
    public class HardwareInformation : System.ICloneable
    {
        
        private UnitInformation unitA;
        
        private UnitInformation unitB;

        public HardwareInformation()
        {
        }
        
        public virtual object Clone()
        {
            HardwareInformation clone = (HardwareInformation)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Runs on the fresh memberwise copy, not on the source. Each non-null unit is replaced by
        /// the result of its own Clone, and a null unit stays null.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if ((this.unitA != null))
            {
                this.unitA = ((UnitInformation)(this.unitA.Clone()));
            }
            if ((this.unitB != null))
            {
                this.unitB = ((UnitInformation)(this.unitB.Clone()));
            }
        }
        [DataMember(IsRequired=false)]
        public UnitInformation UnitA
        {
            get
            {
                return this.unitA;
            }
            set
            {
                this.unitA = value;
            }
        }
        [DataMember(IsRequired=false)]
        public UnitInformation UnitB
        {
            get
            {
                return this.unitB;
            }
            set
            {
                this.unitB = value;
            }
        }
    }
}
