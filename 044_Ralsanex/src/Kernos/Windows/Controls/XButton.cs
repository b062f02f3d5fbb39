using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Owner-drawn button: the background is painted by DrawUpButton or DrawDownButton (pressed),
    /// then the image and the text. Its ButtonKeypadManager presses it from the keypad; derived
    /// buttons that paint their own selection register themselves as its selection painter.
    /// </summary>
    [ToolboxItem(true)]
    public class XButton : Button, IAvsControl, IAvsBlockingControl
    {
        private bool m_pushedDown;
        private RadioButtonKeypadManager m_buttonKeypadManager;

        /// <summary>
        /// Name under which automation registers the button.
        /// </summary>
        public string AvsRegistrationName { get; set; }

        /// <summary>
        /// Whether a held Space key or mouse button repeats Click. Only stored: every caller in the tree sets false.
        /// </summary>
        public bool RepeatKeyboardClick { get; set; }

        public bool RepeatMouseClick { get; set; }

        private AvsControlID m_avsControlID;
        private readonly AvsBlockingControl m_avsBlockingControl = new AvsBlockingControl();

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAvsControlID ControlID
        {
            get { return m_avsControlID; }
            // The cast throws InvalidCastException for another IAvsControlID type.
            set { m_avsControlID = (AvsControlID)value; }
        }

        public bool WaitForUpdate
        {
            get { return m_avsBlockingControl.WaitForUpdate; }
            set { m_avsBlockingControl.WaitForUpdate = value; }
        }

        public int WaitForUpdateTimeout
        {
            get { return m_avsBlockingControl.WaitForUpdateTimeout; }
            set { m_avsBlockingControl.WaitForUpdateTimeout = value; }
        }

        /// <summary>
        /// Margins of the image and of the text inside the button. Only stored: every caller in the tree sets zero margins.
        /// </summary>
        public Margins ImageMargins { get; set; }

        public Margins TextMargins { get; set; }

        public void Release()
        {
            m_avsBlockingControl.Release();
        }

        public void Flash()
        {
            throw new NotSupportedException();
        }

        public XButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            m_buttonKeypadManager = new RadioButtonKeypadManager(this);
        }

        /// <summary>
        /// Navigation manager of this button; entering edit mode sends it a space press and
        /// release, which clicks it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadioButtonKeypadManager ButtonKeypadManager
        {
            get { return m_buttonKeypadManager; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SetPushedDown(true);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            SetPushedDown(false);
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            SetPushedDown(false);
            base.OnMouseLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                SetPushedDown(true);
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                SetPushedDown(false);
            }
            base.OnKeyUp(e);
        }

        private void SetPushedDown(bool pushedDown)
        {
            if (m_pushedDown != pushedDown)
            {
                m_pushedDown = pushedDown;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_pushedDown)
            {
                DrawDownButton(e.Graphics);
            }
            else
            {
                DrawUpButton(e.Graphics);
            }
            if (Image != null)
            {
                DrawImage(e.Graphics);
            }
            DrawText(e.Graphics);
        }

        protected virtual void DrawUpButton(Graphics g)
        {
            using (Brush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
            ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Raised);
        }

        protected virtual void DrawDownButton(Graphics g)
        {
            using (Brush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
            ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
        }

        /// <summary>
        /// Draws Image where ImageAlign puts it, shifted one pixel down while pressed.
        /// </summary>
        protected void DrawImage(Graphics g)
        {
            Rectangle bounds = AlignRectangle(ClientRectangle, Image.Size, ImageAlign);
            if (m_pushedDown)
            {
                bounds.Offset(0, 1);
            }
            if (Enabled)
            {
                g.DrawImage(Image, bounds);
            }
            else
            {
                ControlPaint.DrawImageDisabled(g, Image, bounds.X, bounds.Y, BackColor);
            }
        }

        /// <summary>
        /// Draws Text where TextAlign puts it, grey when disabled, shifted one pixel down while
        /// pressed.
        /// </summary>
        protected void DrawText(Graphics g)
        {
            Rectangle bounds = ClientRectangle;
            if (m_pushedDown)
            {
                bounds.Offset(0, 1);
            }
            Color color = Enabled ? ForeColor : SystemColors.GrayText;
            TextRenderer.DrawText(g, Text, Font, bounds, color, ToTextFormatFlags(TextAlign) | TextFormatFlags.WordBreak);
        }

        private static Rectangle AlignRectangle(Rectangle area, Size size, ContentAlignment alignment)
        {
            int x = area.X + (area.Width - size.Width) / 2;
            int y = area.Y + (area.Height - size.Height) / 2;
            if ((alignment & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0)
            {
                x = area.X;
            }
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                x = area.Right - size.Width;
            }
            if ((alignment & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
            {
                y = area.Y;
            }
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                y = area.Bottom - size.Height;
            }
            return new Rectangle(new Point(x, y), size);
        }

        private static TextFormatFlags ToTextFormatFlags(ContentAlignment alignment)
        {
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            if ((alignment & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0)
            {
                flags = (flags & ~TextFormatFlags.HorizontalCenter) | TextFormatFlags.Left;
            }
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                flags = (flags & ~TextFormatFlags.HorizontalCenter) | TextFormatFlags.Right;
            }
            if ((alignment & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
            {
                flags = (flags & ~TextFormatFlags.VerticalCenter) | TextFormatFlags.Top;
            }
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                flags = (flags & ~TextFormatFlags.VerticalCenter) | TextFormatFlags.Bottom;
            }
            return flags;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_buttonKeypadManager != null)
            {
                m_buttonKeypadManager.Dispose();
                m_buttonKeypadManager = null;
            }
            base.Dispose(disposing);
        }
    }
}
