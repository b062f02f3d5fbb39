using System.Drawing;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// An element of an XComboButton drop-down with its text and, optionally, the font it is
    /// drawn with (the default control font otherwise) and an image.
    /// </summary>
    public class XComboButtonDropDownElement : IXComboButtonDropDownElement
    {
        public XComboButtonDropDownElement(string text)
            : this(text, null)
        {
        }

        public XComboButtonDropDownElement(string text, Font font)
        {
            Text = text;
            // The drop-down measures each element with its font.
            Font = font ?? System.Windows.Forms.Control.DefaultFont;
        }

        public string Text { get; set; }

        public Font Font { get; set; }

        public Image Image { get; set; }
    }
}
