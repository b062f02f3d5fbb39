using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Provides acquisition data of a measurement.
    /// </summary>
    [Description("The order is to be defined")]
    [Serializable]
    [DataContract(Name = "Acquisition")]
    public class Acquisition : ICloneable
    {
        #region " Constructor "
        /// <summary>
        /// Initializes a new instance of the <see cref="Acquisition" /> class.
        /// </summary>
        public Acquisition()
        {
            // Both directions start out as empty collections, so a new instance never holds null
            // for AB or BA unless a caller or deserialization sets it.
            this.AB = new TxRxCollection();
            this.BA = new TxRxCollection();
        }
        #endregion

        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            Acquisition acquisition = (Acquisition)MemberwiseClone();
            acquisition.CloneReferenceMembers();
            return acquisition;
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // These checks are needed because the setters or deserialization can still store null
            // despite the constructor.
            if (this.AB != null)
            {
                this.AB = (TxRxCollection)this.AB.Clone();
            }

            if (this.BA != null)
            {
                this.BA = (TxRxCollection)this.BA.Clone();
            }
        }
        #endregion

        #region " Properties "
        /// <summary>
        /// Gets or sets the AB acquisition.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("The order is to be defined")]
        public TxRxCollection AB
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the BA acquisition.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("The order is to be defined")]
        public TxRxCollection BA
        {
            get;
            set;
        }
        #endregion
    }
}
