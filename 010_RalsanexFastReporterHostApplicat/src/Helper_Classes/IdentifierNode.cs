using Ralsanex.FastReporter.ContractLayer.Enums;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.HostApplication.Helper_Classes {
    /// <summary>
    /// Stores information related to identifiers in a heirarchichal form which facilitates sorting in various orders.
    /// </summary>
    internal class IdentifierNode {
        /// <summary>
        /// Name/value pairs of one identifier path together with its verdict.
        /// </summary>
        public List<Node> Nodes { get; set; }
        public Verdict Status { get; set; }
    }
}
