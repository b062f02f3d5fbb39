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
        Green,

        // The styles the iOLM plug-in's summary grids (157) ask for.
        BlackBlue = 2,
        White = 3
    }
}
