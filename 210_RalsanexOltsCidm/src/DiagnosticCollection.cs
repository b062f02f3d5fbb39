/*
 * Holds the Diagnostic entries of a unit and deep-copies them on Clone. Each Diagnostic.Clone
 * copies its fields member by member and gives the copy its own DiagnosticData dictionary, so
 * entries in the copy can be edited without affecting this collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// The diagnostic collection for unit.
    /// </summary>
    [Description("The diagnostic collection for unit.")]
    [Serializable]
    [CollectionDataContract(Name = "DiagnosticCollection")]
    public class DiagnosticCollection : Collection<Diagnostic>, ICloneable
    {
        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            DiagnosticCollection diagnosticCollection = new DiagnosticCollection();
            // Null entries are kept as null in the same position, so the copy has the same count
            // and indices as the source.
            foreach (Diagnostic diagnostic in Items)
            {
                if (diagnostic != null)
                {
                    // The dictionary is new, but the values stored in it are the same object
                    // references as in the source.
                    diagnosticCollection.Add((Diagnostic)diagnostic.Clone());
                }
                else
                {
                    diagnosticCollection.Add(diagnostic);
                }
            }
            return diagnosticCollection;
        }
        #endregion
    }
}
