namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// Holds XFontString constant strings for default Ralsanex fonts, allowing them to be
    /// used as subsitutes for Ralsanex.Selnerix.Drawing.Font properties.
    /// </summary>
    public static class RalsanexFontDefault
    {
        /// <summary>
        /// Tahoma, 9pt.
        /// </summary>
        public const string DefaultFont = "Tahoma, 9pt";

        /// <summary>
        /// Tahoma, 9pt, style=Bold.
        /// </summary>
        public const string DefaultBoldFont = "Tahoma, 9pt, style=Bold";

        /// <summary>
        /// Tahoma, 9pt, style=Italic.
        /// </summary>
        public const string DefaultItalicFont = "Tahoma, 9pt, style=Italic";
    }
}
