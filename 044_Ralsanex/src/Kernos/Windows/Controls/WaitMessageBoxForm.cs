using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A small window without caption buttons that shows its Text, the wait message, centred in
    /// its client area; callers size it to the measured message and close it when the work ends.
    /// </summary>
    public class WaitMessageBoxForm : Form
    {
        public WaitMessageBoxForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(290, 46);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public WaitMessageBoxForm(string message)
            : this()
        {
            Text = message;
        }

        /// <summary>
        /// The part of the client area the message is drawn in.
        /// </summary>
        protected virtual Rectangle MessageBounds
        {
            get { return ClientRectangle; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, MessageBounds, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
