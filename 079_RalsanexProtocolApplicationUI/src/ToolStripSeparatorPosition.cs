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
        Both
    }
}
