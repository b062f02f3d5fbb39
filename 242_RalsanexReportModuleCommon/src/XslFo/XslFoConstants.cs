/*
 * Names used when writing XSL-FO markup: the namespace prefix and attribute names for colours,
 * borders, margins, padding, alignment, font and page numbers.
 */
namespace Ralsanex.Report.Module.Common.XslFo
{
    internal static class XslFoConstants
    {
        #region Properties
        
        /// <summary>
        /// The prefix for XSL-FO elements, as in fo:block.
        /// </summary>
        internal const string FO = "fo";
        internal const string BACKGROUND_COLOR = "background-color";
        internal const string BORDER = "border";
        internal const string BORDER_BOTTOM = "border-bottom";
        internal const string COLOR = "color";
        internal const string DISPLAY_ALIGN = "display-align";
        internal const string FONT_SIZE = "font-size";
        internal const string FONT_WEIGHT = "font-weight";
        internal const string MARGIN_BOTTOM = "margin-bottom";
        internal const string MARGIN_LEFT = "margin-left";
        internal const string MARGIN_RIGHT = "margin-right";
        internal const string MARGIN_TOP = "margin-top";
        /// <summary>
        /// The value uses the FO property spelling with plural "columns", which differs from the
        /// constant's name.
        /// </summary>
        internal const string NUMBER_COLUMN_SPANNED = "number-columns-spanned";
        internal const string PADDING = "padding";
        internal const string PADDING_LEFT = "padding-left";
        internal const string PADDING_RIGHT = "padding-right";
        internal const string PAGE_NUMBER = "page-number";
        /// <summary>
        /// Used together with REF_ID: the citation prints the page on which the element with that
        /// id falls.
        /// </summary>
        internal const string PAGE_NUMBER_CITATION = "page-number-citation";
        internal const string REF_ID = "ref-id";
        internal const string SPACE_AFTER = "space-after";
        internal const string TEXT_ALIGN = "text-align";

        #endregion
    }
}
