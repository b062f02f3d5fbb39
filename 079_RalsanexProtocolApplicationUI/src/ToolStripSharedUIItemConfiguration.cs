/*
 * Holds the settings for a shared tool strip item: its alignment, its index and where its
 * separator goes, all freely settable.
 */
#region Using Directives

using System;
using System.Windows.Forms;
#endregion

namespace Ralsanex.Protocol.Application.UI
{
    public class ToolStripSharedUIItemConfiguration : ISharedUIItemConfiguration
    {
        #region Properties

        public ToolStripItemAlignment Alignment
        { get; set; }
        public int Index
        { get; set; }
        public ToolStripSeparatorPosition SeparatorPosition
        { get; set; }

        #endregion
    }
}
