/*
 * Pairs a caption with its Aspose.Cells styling (color, both text alignments, borders, orientation
 * and font settings) and a flag saying whether the column is present.
 */
using Aspose.Cells;
using System.Drawing;

namespace Ralsanex.FastReporter.AsposeReports.OTDR
{
    /// <summary>
    /// Vertical Column data
    /// </summary>
    internal struct VerticalColumnData
    {
        public Color Color;
        public string Caption;
        public bool ColumnPresent;
        public TextAlignmentType HorizontalAlignment;
        public TextAlignmentType VerticalAlignment;
        /// <summary>
        /// Copies of this struct share this one collection reference.
        /// </summary>
        public BorderCollection Borders;
        public int Orientation;
        public string FontName;
        public int FontSize;
        public bool IsBold;
        public bool IsItalic;
    }
}
