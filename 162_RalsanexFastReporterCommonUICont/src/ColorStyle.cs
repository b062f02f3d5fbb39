namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Color Style
    /// </summary>
    public enum ColorStyle
    {
        /// <summary>
        /// Normal Color style
        /// </summary>
        Normal,

        /// <summary>
        /// Green Color style
        /// </summary>
        Green
    }
}
