using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Custom Picturebox with support for transparent backcolor and resize events
    /// </summary>
    public class XPictureBox: PictureBox
    {
        ///<summary>
        /// Default constructor
        ///</summary>        
        public XPictureBox()
        {
            // The transparent-background style must be on before BackColor is set to Transparent,
            // because Windows Forms rejects a transparent BackColor otherwise.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Repaints the whole image on resize, not just the newly exposed area.
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
        }
    }
}
