using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Interface to status item state
    /// </summary>
    public interface IStatusItemState
    {
        /// <summary>
        /// Visible state.
        /// </summary>
        Boolean Visible { get; set; }

    }
}
