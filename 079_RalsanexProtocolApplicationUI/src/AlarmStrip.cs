using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Useful for providing certain and lasting indication 
    /// of the state of a potentially transient Alarm.
    /// </summary>
    public class AlarmStrip : Control
    {
        /// <summary>
        /// Three state fields drive the painting. The current alarm picks the strip colours. The
        /// history alarm adds a marker only while no alarm is current.
        /// </summary>
        private bool m_alarmStatus;
        private bool m_historyAlarmStatus;
        private string m_counterText;

        /// <summary>
        /// Opaque colours. Alpha 255 is given explicitly.
        /// </summary>
        private Color m_alarmOffColor = Color.FromArgb(255, 115, 239, 57);
        private Color m_alarmOnColor = RalsanexColors.AlarmIndicatorOnBackColor;

        private Color m_alarmDisabledColor = RalsanexColors.PanelBackColor;

        private Color m_alarmOnForeColor = Color.White;
        private Color m_alarmOffForeColor = Color.Black;
        private Color m_alarmDisabledForeColor = Color.FromArgb(255, 222, 219, 222);

        // Used to draw Alarm History Bar on top of Alarm Background
        private Color m_historyColor = Color.FromArgb(255, 255, 216, 0);

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmStrip"/> class.
        /// </summary>
        public AlarmStrip()
        {
            // The default size of 133 by 16 suits the corner radius of 7 used when drawing.
            this.Size = new Size(133, 16);
        }

        /// <summary>
        /// Gets or sets the alarm status.
        /// </summary>
        /// <value>The alarm status.</value>
        public bool AlarmStatus
        {
            get { return m_alarmStatus; }
            set
            {
                // Each setter invalidates only on a real change, to avoid needless repaints from
                // frequent status updates.
                if (m_alarmStatus != value)
                {
                    m_alarmStatus = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the history alarm status.
        /// </summary>
        /// <value>The history alarm status.</value>
        public bool HistoryAlarmStatus
        {
            get { return m_historyAlarmStatus; }
            set
            {
                if (m_historyAlarmStatus != value)
                {
                    m_historyAlarmStatus = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the counter text.
        /// </summary>
        /// <value>The counter text.</value>
        public String CounterText
        {
            // Counter text is stored and triggers a repaint, but OnPaint only draws Text, so this
            // value is not rendered here.
            get { return m_counterText; }
            set
            {
                if (m_counterText != value)
                {
                    m_counterText = value;
                    this.Invalidate();
                }
            }
        }


        /// <summary>
        /// Called when [paint].
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The background is painted before the text so the text stays on top of the filled
            // strip.
            DrawBackground(e);
            DrawText(e);

            base.OnPaint(e);
        }

        /// <summary>
        /// Raises the <see cref="E:Control.TextChanged"/> 
        /// event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data</param>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Text is drawn by hand in OnPaint, so changing it must force a repaint.
            this.Invalidate();
        }

        /// <summary>
        /// Raises the <see cref="E:Control.EnabledChanged"/> 
        /// event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Enabled selects the colour set, so toggling it must repaint.
            this.Invalidate();
        }

        /// <summary>
        /// Draws the text.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        public void DrawText(PaintEventArgs e)
        {
            // Nothing is drawn for null or empty Text, and the strip shows colour only.
            if (!string.IsNullOrEmpty(this.Text))
            {
                Brush tb;

                // The precedence is: disabled colour, then alarm-on colour, then alarm-off colour.
                // A disabled strip hides the alarm state.
                if (!Enabled)
                {
                    tb = new SolidBrush(m_alarmDisabledForeColor);
                }
                else if (m_alarmStatus)
                {
                    tb = new SolidBrush(m_alarmOnForeColor);
                }
                else
                {
                    tb = new SolidBrush(m_alarmOffForeColor);
                }

                SizeF stringSize = e.Graphics.MeasureString(this.Text, this.Font);

                // Vertical centring. With a height of 16 and text 14 high, y = 8 - 7 = 1. Text
                // taller than the strip gives a negative y.
                int y = (int)((this.Height / 2f) - (stringSize.Height / 2f));

                using (tb)
                {
                    // A fixed left offset of 10 clears the 9-pixel history marker and the 2-pixel
                    // gap at x 8 to 9.
                    e.Graphics.DrawString(this.Text, this.Font, tb, 10, y);
                }
            }
        }

        /// <summary>
        /// Draws the background.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        public void DrawBackground(PaintEventArgs e)
        {
            GraphicsHelper2D egraphics = new GraphicsHelper2D(e.Graphics);

            // Draw background of strip as off.
            Brush pb;

            // Same precedence as DrawText, so the background and text colours always stay paired.
            if (!Enabled)
            {
                pb = new SolidBrush(m_alarmDisabledColor);
            }
            else if (m_alarmStatus)
            {
                pb = new SolidBrush(m_alarmOnColor);
            }
            else
            {
                pb = new SolidBrush(m_alarmOffColor);
            }

            // Anti-aliasing smooths the rounded corners. It is reset to Default at the end,
            // because the Graphics object is shared with the rest of the paint.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Pen pen = new Pen(pb);

            using (pb)
            {
                using (pen)
                {
                    // Width - 1 and Height - 1 keep the outline inside the client area, since a
                    // pen drawn on the edge coordinate would be clipped.
                    egraphics.FillRoundRectangle(pb,
                        0, 0,
                        Width - 1, Height - 1, 7);

                    egraphics.DrawRoundRectangle(pen,
                        0, 0,
                        Width - 1, Height - 1, 7);
                }
            }

            // If alarm occured, but since cleared, draw background highlight.
            if (m_historyAlarmStatus && !m_alarmStatus)
            {
                using (Brush hb = new SolidBrush(m_historyColor))
                    using (Pen historyPen = new Pen(hb))
                {
                    egraphics.FillHalfRoundRectangle(
                        hb,
                        0, 0,
                        9, Height - 1, 7, RoundedEdgePosition.Left);

                    egraphics.DrawHalfRoundRectangle(historyPen,
                        0, 0,
                        9, Height - 1, 7, RoundedEdgePosition.Left);
                }
            }

            // Setup masking region - to act as overlay so we always have rounded corners.
            Region r = new Region(new Rectangle(0, 0, Width, Height));
            // Cutting columns 8 and 9 out of the window region leaves a visible gap between the
            // 9-pixel history marker and the rest of the strip.
            using (Region exclude = new Region(new Rectangle(8, 0, 2, Height)))
            {
                r.Exclude(exclude);
            }
            // Region is reassigned on every paint, so each paint builds a new region object.
            Region = r;

            e.Graphics.SmoothingMode = SmoothingMode.Default;
        }

    }
}
