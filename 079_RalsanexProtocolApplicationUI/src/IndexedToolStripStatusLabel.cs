/*
 * A status-bar text label that also carries the settable integer Index required by
 * IIndexedToolStripItem.
 */
using System;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
    internal class IndexedToolStripStatusLabel : ToolStripStatusLabel, IIndexedToolStripItem
    {
        #region IIndexedToolStripItem interface
        public int Index
        {
            get;
            set;
        }
        #endregion
    }
}
