using System.Collections.Generic;
using Ralsanex.Catalog.Optical.Properties;

namespace Ralsanex.Catalog.Optical.Model.AutoNaming
{
    /// <summary>
    /// List of all separator available in autonaming
    /// </summary>
    public enum AutonamingSeparator
    {
        /// <summary>
        /// None lets names be built with no separator between fields.
        /// </summary>
        None,
        Space,
        Dot,
        Hyphen,
        UnderScore
    }
}
