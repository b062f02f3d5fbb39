/*
 * Label that supports a transparent background, starts with one, and repaints its whole area
 * whenever it is resized.
 */
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    public class XTransparentLabel : XLabel
    {
        public XTransparentLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
        }
    }
}
