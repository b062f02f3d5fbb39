using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// Shows the time a test has run, as hours:minutes:seconds (with the days in front once there
    /// are any), after an optional timer icon. While Pending, the time alternates between its
    /// colour and orange every half second, telling that the test waits for pending events.
    /// </summary>
    [ToolboxItem(true)]
    public class RunningTimer : XControl
    {
        private TimeSpan m_value;
        private Image m_timerIcon;
        private bool m_timerIconVisible = true;
        private bool m_pending;
        private bool m_blinkOn;
        private ContentAlignment m_textAlign = ContentAlignment.MiddleRight;
        private readonly Timer m_blinkTimer;

        public RunningTimer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            m_blinkTimer = new Timer();
            m_blinkTimer.Interval = 500;
            m_blinkTimer.Tick += new EventHandler(OnBlinkTimerTick);
        }

        public TimeSpan Value
        {
            get { return m_value; }
            set
            {
                if (m_value != value)
                {
                    m_value = value;
                    Invalidate();
                }
            }
        }

        public Image TimerIcon
        {
            get { return m_timerIcon; }
            set { m_timerIcon = value; Invalidate(); }
        }

        [DefaultValue(true)]
        public bool TimerIconVisible
        {
            get { return m_timerIconVisible; }
            set { m_timerIconVisible = value; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool Pending
        {
            get { return m_pending; }
            set
            {
                if (m_pending != value)
                {
                    m_pending = value;
                    m_blinkOn = false;
                    m_blinkTimer.Enabled = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(ContentAlignment.MiddleRight)]
        public ContentAlignment TextAlign
        {
            get { return m_textAlign; }
            set { m_textAlign = value; Invalidate(); }
        }

        /// <summary>
        /// The time as shown: 34 hours 1 minute 21 seconds is "1d 10:01:21", 5 minutes "00:05:00".
        /// </summary>
        public static string FormatValue(TimeSpan value)
        {
            TimeSpan duration = value.Duration();
            string time = string.Format("{0:00}:{1:00}:{2:00}", duration.Hours, duration.Minutes, duration.Seconds);
            return duration.Days > 0 ? string.Format("{0}d {1}", duration.Days, time) : time;
        }

        private void OnBlinkTimerTick(object sender, EventArgs e)
        {
            m_blinkOn = !m_blinkOn;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle textBounds = ClientRectangle;
            if (m_timerIconVisible && m_timerIcon != null)
            {
                int top = (ClientSize.Height - m_timerIcon.Height) / 2;
                e.Graphics.DrawImage(m_timerIcon, 0, top, m_timerIcon.Width, m_timerIcon.Height);
                textBounds = new Rectangle(m_timerIcon.Width + 2, 0, Math.Max(0, ClientSize.Width - m_timerIcon.Width - 2), ClientSize.Height);
            }
            Color color = !Enabled ? RalsanexColors.DisabledText : m_pending && m_blinkOn ? Color.Orange : ForeColor;
            TextRenderer.DrawText(e.Graphics, FormatValue(m_value), Font, textBounds, color, ToTextFormatFlags(m_textAlign));
            base.OnPaint(e);
        }

        private static TextFormatFlags ToTextFormatFlags(ContentAlignment alignment)
        {
            TextFormatFlags flags = TextFormatFlags.SingleLine;
            if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                flags |= TextFormatFlags.Right;
            }
            else if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                flags |= TextFormatFlags.HorizontalCenter;
            }
            if ((alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            {
                flags |= TextFormatFlags.VerticalCenter;
            }
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                flags |= TextFormatFlags.Bottom;
            }
            return flags;
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new Ralsanex.Selnerix.UI.Framework.Controls.RunningTimerAccessibleObject(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_blinkTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
