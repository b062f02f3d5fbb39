using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// The lines of text of the diagnostics of an OLTS measurement of the exchange data model (the texts of the
    /// Ralsanex.Oltsx diagnostic lines). Written from its caller (OltsMeasurement.Diagnostics).
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "CidmDiagnosticLineCollection")]
    public class DiagnosticLineCollection : Collection<string>, ICloneable
    {
        public DiagnosticLineCollection()
        {
        }

        public DiagnosticLineCollection(IList<string> lines)
            : base(lines)
        {
        }

        public virtual object Clone()
        {
            return new DiagnosticLineCollection(new List<string>(this.Items));
        }
    }
}
