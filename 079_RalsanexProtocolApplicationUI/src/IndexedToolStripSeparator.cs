using Ralsanex.Kernos.Framework.Core;
using System.Windows.Forms;
using System;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A ToolStripSeparator that can indicate if it's after or before an indexed item
    /// </summary>
    internal class IndexedToolStripSeparator : ToolStripSeparator, IIndexedToolStripItem
    {
        /// <summary>
        /// Constructs a new separator and indicates where it should be placed relative to the indexed element
        /// </summary>
        /// <param name="position">Indicates where the separator is (before or after the indexed item)</param>
        public IndexedToolStripSeparator(ToolStripSeparatorPosition position)
        {
            // A separator belongs on exactly one side of its item, so Both and None are rejected.
            Guard.ThrowIfTrue(position == ToolStripSeparatorPosition.Both || 
                                position == ToolStripSeparatorPosition.None, 
                                new ApplicationException("IndexedToolStripSeparator position" +
                                " must be either Before or After"));            
            
            Position = position;
        }

        /// <summary>
        /// Indicates the index of the element closer to the separator
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Indicates where the separator is shown relative to the index (before or after the index)
        /// </summary>
        public ToolStripSeparatorPosition Position { get; private set; }
    }
}
