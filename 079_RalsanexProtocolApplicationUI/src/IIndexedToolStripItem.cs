using System;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Interface representing a ToolStripItem able to define an index
    /// </summary>
    public interface IIndexedToolStripItem
    {
        /// <summary>
        /// Index of the IIndexedToolStripItem
        /// </summary>
        int Index { get; set;}
    }
}
