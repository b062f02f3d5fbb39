using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Provides data of diagnostic.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "DiagnosticData")]
    public class DiagnosticData : Dictionary<string, object>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticData" /> class.
        /// </summary>
        public DiagnosticData()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticData" /> class with the specified dictionary.
        /// </summary>
        public DiagnosticData(IDictionary<string, object> dictionary)
            : base(dictionary ?? new Dictionary<string, object>())
        {
        }
    }
}
