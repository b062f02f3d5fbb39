namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// Specifies the style of an XButton.
    /// </summary>
    public enum XButtonStyle
    {
        /// <summary>
        /// Standard rounded button.
        /// </summary>
        Rounded = 0,

        /// <summary>
        /// Standard button style.
        /// </summary>
        Standard = 1,

        /// <summary>
        /// Standard toolbar button style.
        /// </summary>
        ToolbarButton = 2,
    }
}
