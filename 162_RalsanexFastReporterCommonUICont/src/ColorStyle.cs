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

        // The style the OFM plug-in (172) asks for: pass values in the normal colour.
        Default = Normal
    }
}
