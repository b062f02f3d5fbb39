namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Attributes indicating where a ToolStripSeparator toolbar item should be placed
    /// </summary>
    public enum ToolStripSeparatorPosition
    {
        /// <summary>
        /// Specifies no ToolStripSeparator toolbar item
        /// before or after the toolbar item
        /// </summary>
        None,
        /// <summary>
        /// Specifies a ToolStripSeparator toolbar item
        /// before the toolbar item
        /// </summary>
        Before,
        /// <summary>
        /// Specifies a ToolStripSeparator toolbar item
        /// after the toolbar item
        /// </summary>
        After,
        /// <summary>
        /// Specifies a ToolStripSeparator toolbar item
        /// before and after the toolbar item
        /// </summary>
        Both,
        /// <summary>
        /// The sides the shared UI layouts name: an After separator is the item's left one and a
        /// Before separator its right one (ToolStripSharedUIItem)
        /// </summary>
        Left = After,
        Right = Before
    }
}
