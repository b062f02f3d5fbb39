using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// The text box of an incremental text box: while disabled its text and single-line border turn
    /// grey, and its own border comes back when it is enabled again.
    /// </summary>
    internal class GreyDisabledBorderXTextBox : XTextBox
    {
        private BorderStyle m_enabledBorderStyle = BorderStyle.Fixed3D;

        protected override void OnEnabledChanged(EventArgs e)
        {
            if (Enabled)
            {
                BorderStyle = m_enabledBorderStyle;
            }
            else
            {
                m_enabledBorderStyle = BorderStyle;
                BorderStyle = BorderStyle.FixedSingle;
            }
            ForeColor = Enabled ? SystemColors.WindowText : SystemColors.GrayText;
            base.OnEnabledChanged(e);
        }
    }
}
