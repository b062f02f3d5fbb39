using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A button with a LED drawn inside it: LedSize big, placed at LedPosition within the client
    /// area less LedMargins, green while LedValue is on and grey while off. With LedAutoOnOff
    /// each click toggles the LED before the Click handlers run.
    /// </summary>
    [ToolboxItem(true)]
    public class XLedButton : XButton
    {
        private bool m_ledValue;
        private Size m_ledSize = new Size(16, 16);
        private ContentAlignment m_ledPosition = ContentAlignment.MiddleRight;
        private Margins m_ledMargins = new Margins(5, 5, 5, 5);

        public event EventHandler ValueChanged;

        public bool LedValue
        {
            get { return m_ledValue; }
            set
            {
                if (m_ledValue != value)
                {
                    m_ledValue = value;
                    OnValueChanged(this, EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        public bool LedAutoOnOff { get; set; }

        public Size LedSize
        {
            get { return m_ledSize; }
            set { m_ledSize = value; Invalidate(); }
        }

        public ContentAlignment LedPosition
        {
            get { return m_ledPosition; }
            set { m_ledPosition = value; Invalidate(); }
        }

        public Margins LedMargins
        {
            get { return m_ledMargins; }
            set { m_ledMargins = value ?? new Margins(); Invalidate(); }
        }

        protected virtual void OnValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (LedAutoOnOff)
            {
                LedValue = !LedValue;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle led = GetLedBounds();
            SmoothingMode smoothing = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Color color = !Enabled ? RalsanexColors.LedGray : m_ledValue ? RalsanexColors.LedGreen : RalsanexColors.LedGray;
            using (Brush brush = new SolidBrush(color))
            using (Pen pen = new Pen(RalsanexColors.BorderColor))
            {
                e.Graphics.FillEllipse(brush, led);
                e.Graphics.DrawEllipse(pen, led);
            }
            e.Graphics.SmoothingMode = smoothing;
        }

        /// <summary>
        /// The LED's rectangle: LedPosition aligns it in the client area less LedMargins.
        /// </summary>
        private Rectangle GetLedBounds()
        {
            Rectangle area = new Rectangle(m_ledMargins.Left, m_ledMargins.Top,
                ClientSize.Width - m_ledMargins.Left - m_ledMargins.Right - 1,
                ClientSize.Height - m_ledMargins.Top - m_ledMargins.Bottom - 1);
            int x = area.X + (area.Width - m_ledSize.Width) / 2;
            int y = area.Y + (area.Height - m_ledSize.Height) / 2;
            if ((m_ledPosition & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0)
            {
                x = area.X;
            }
            else if ((m_ledPosition & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                x = area.Right - m_ledSize.Width;
            }
            if ((m_ledPosition & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
            {
                y = area.Y;
            }
            else if ((m_ledPosition & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                y = area.Bottom - m_ledSize.Height;
            }
            return new Rectangle(new Point(x, y), m_ledSize);
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new XLedButtonAccessibilityObject(this);
        }
    }
}
