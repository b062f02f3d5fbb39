using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Provides hardware information brief.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmHardwareInformationBrief")]
    [SuppressMessage(
        "Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "CIDM Format.")]
    public class HardwareInformationBrief
    {
        #region " Member Variables "
        private UnitInformationBrief unitA;
        private UnitInformationBrief unitB;
        #endregion

        #region " Constructor "
        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareInformationBrief" /> class.
        /// </summary>
        public HardwareInformationBrief()
        {
        }
        #endregion

        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            // The member-wise copy shares both unit references, so the override below must replace
            // them or the copy and the source would edit the same units.
            HardwareInformationBrief hardwareInformation = (HardwareInformationBrief)MemberwiseClone();
            hardwareInformation.CloneReferenceMembers();
            return hardwareInformation;
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // A null unit stays null; only units that are present get cloned.
            if (this.unitA != null)
            {
                this.unitA = (UnitInformationBrief)this.unitA.Clone();
            }

            if (this.unitB != null)
            {
                this.unitB = (UnitInformationBrief)this.unitB.Clone();
            }
        }
        #endregion

        #region " Properties "
        /// <summary>
        /// Gets or sets the unit A.
        /// </summary>
        [DataMember(IsRequired = false)]
        public UnitInformationBrief UnitA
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

        /// <summary>
        /// Gets or sets the unit B.
        /// </summary>
        [DataMember(IsRequired = false)]
        public UnitInformationBrief UnitB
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
        #endregion
    }
}
