/*
 * Declares the read-write properties a list view cell exposes. These cover its text with colors,
 * font, boldness and string alignment, and an icon with an auto-scaling variant, margins and
 * horizontal alignment. They also cover how the text relates to the icon, the cell's bounds, text
 * margins and whether the cell is selected.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Ralsanex.Selnerix.Windows.Controls
{
    public interface IListViewCell
    {
        string Text { get; set; }
        Color BackColor { get; set; }
        Color ForeColor { get; set; }
        Font Font { get; set; }
        bool FontBold { get; set; }
        ScaledImages AutoScalingIcon { get; set; }
        Rectangle Bounds { get; set; }
        /// <summary>
        /// Margins is the System.Drawing.Printing type brought in by the using directive above,
        /// holding left, right, top and bottom integer values.
        /// </summary>
        Margins IconMargins { get; set; }
        Image Icon { get; set; }
        HorizontalAlignment IconHorizontalAlignment { get; set; }
        CellImageAndTextRelation ImageTextRelation { get; set; }
        Margins TextMargins { get; set; }
        bool Selected { get; set; }
        StringAlignment StringAlignment { get; set; }
    }
}
