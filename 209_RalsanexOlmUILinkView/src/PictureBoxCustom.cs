using System;
using System.Windows.Forms;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// The picture box the link elements and sections are drawn in. It tells when the mouse leaves it
    /// (MouseLeaveCustom), which the element controls use to drop their hover state.
    /// </summary>
    internal class PictureBoxCustom : PictureBox
    {
        public event EventHandler MouseLeaveCustom;

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            EventHandler handler = MouseLeaveCustom;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
