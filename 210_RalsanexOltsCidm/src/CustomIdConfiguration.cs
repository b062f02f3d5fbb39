using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Provides custom id corfiguration data.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmCustomIdConfiguration")]
    public class CustomIdConfiguration : Identifier, ICloneable
    {
        #region " Constructor "
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomIdConfiguration" /> class.
        /// </summary>
        public CustomIdConfiguration()
            : base()
        {
        }
        #endregion

        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone copies every field, including those of the Identifier base. The
            // reference-member step then runs on the copy.
            CustomIdConfiguration customIdConfiguration = (CustomIdConfiguration)MemberwiseClone();
            customIdConfiguration.CloneReferenceMembers();
            return customIdConfiguration;
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
        }
        #endregion

        #region " Properties "
        /// <summary>
        /// Gets or sets the ID value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets value whether include in filename.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IncludeInFilename
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the current increment value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Nullable<Int32> CurrentIncrementValue
        {
            // Null means no current increment value has been recorded, which keeps it apart from
            // zero.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the increment format.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string IncrementFormat
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the duplex value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DuplexValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets value whether auto increment.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AutoIncrement
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the increment start value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int IncrementStart
        {
            // The start, stop and step values are stored as given; nothing in this class checks
            // their order or that the step is non-zero.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the increment stop value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int IncrementStop
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the increment step value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int IncrementStep
        {
            get;
            set;
        }
        #endregion
    }
}
