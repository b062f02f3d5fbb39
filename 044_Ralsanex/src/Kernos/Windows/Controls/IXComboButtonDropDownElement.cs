using System.Drawing;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// An element of an XComboButton drop-down: its text, font and image.
    /// </summary>
    public interface IXComboButtonDropDownElement
    {
        string Text { get; set; }

        Font Font { get; }

        Image Image { get; }
    }
}
