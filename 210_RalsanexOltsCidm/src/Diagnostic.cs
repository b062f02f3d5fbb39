using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// The diagnostic for unit.
    /// </summary>
    [Description("The diagnostic for unit")]
    [Serializable]
    [DataContract(Name = "Diagnostic")]
    public class Diagnostic : ICloneable
    {
        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            // Data is a dictionary reference: CloneReferenceMembers gives the clone its own
            // copy of the DiagnosticData.
            Diagnostic diagnostic = (Diagnostic)MemberwiseClone();
            diagnostic.CloneReferenceMembers();
            return diagnostic;
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (Data != null)
            {
                Data = new DiagnosticData(Data);
            }
        }
        #endregion

        #region " Properties "
        /// <summary>
        /// Gets or sets the DateTime of diagnostic.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("DateTime of diagnostic.")]
        public DateTime DateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Visible of diagnostic.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Visible of diagnostic.")]
        public bool Visible
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the TypeName of diagnostic.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("TypeName of diagnostic.")]
        public string TypeName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Data of diagnostic.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Data of diagnostic.")]
        public DiagnosticData Data
        {
            get;
            set;
        }
        #endregion
    }
}
