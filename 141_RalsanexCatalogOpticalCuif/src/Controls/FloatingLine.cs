using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    /// <summary>
    /// The one-pixel separator line that ScrollablePanel lays between element rows.
    /// </summary>
    public class FloatingLine : Control
    {
        public FloatingLine()
        {
            BackColor = SystemColors.ControlDark;
            TabStop = false;
        }
    }
}
