using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// A busy indicator: twelve segments on a circle, one of them (the transition segment) drawn in its own colour,
    /// the one before it in the active colour and the others in the inactive colour. The transition segment moves
    /// on by one every AutoIncrementFrequency milliseconds.
    /// </summary>
    public class SpinProgressIndicator : Control
    {
        private const int SegmentCount = 12;

        private readonly Timer m_timer = new Timer();
        private Color m_activeSegmentColour = Color.RoyalBlue;
        private Color m_inactiveSegmentColour = Color.White;
        private Color m_transistionSegmentColour = Color.Navy;
        private int m_transistionSegment;

        public SpinProgressIndicator()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            m_timer.Interval = 100;
            m_timer.Tick += new EventHandler(Timer_Tick);
            m_timer.Start();
        }

        public Color ActiveSegmentColour
        {
            get { return m_activeSegmentColour; }
            set { m_activeSegmentColour = value; Invalidate(); }
        }

        public Color InactiveSegmentColour
        {
            get { return m_inactiveSegmentColour; }
            set { m_inactiveSegmentColour = value; Invalidate(); }
        }

        public Color TransistionSegmentColour
        {
            get { return m_transistionSegmentColour; }
            set { m_transistionSegmentColour = value; Invalidate(); }
        }

        /// <summary>
        /// Index (0 to 11) of the segment drawn in the transition colour.
        /// </summary>
        public int TransistionSegment
        {
            get { return m_transistionSegment; }
            set { m_transistionSegment = ((value % SegmentCount) + SegmentCount) % SegmentCount; Invalidate(); }
        }

        /// <summary>
        /// Milliseconds between two steps of the transition segment.
        /// </summary>
        public double AutoIncrementFrequency
        {
            get { return m_timer.Interval; }
            set { m_timer.Interval = Math.Max(1, (int)value); }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            TransistionSegment = m_transistionSegment + 1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            float radius = Math.Min(Width, Height) / 2f;
            float inner = radius * 0.5f;
            float outer = radius * 0.9f;
            PointF centre = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < SegmentCount; i++)
            {
                Color colour = m_inactiveSegmentColour;
                if (i == m_transistionSegment)
                {
                    colour = m_transistionSegmentColour;
                }
                else if (i == (m_transistionSegment + SegmentCount - 1) % SegmentCount)
                {
                    colour = m_activeSegmentColour;
                }

                double angle = i * 2 * Math.PI / SegmentCount;
                using (Pen pen = new Pen(colour, Math.Max(2f, radius / 5f)))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen,
                        centre.X + (float)(inner * Math.Sin(angle)), centre.Y - (float)(inner * Math.Cos(angle)),
                        centre.X + (float)(outer * Math.Sin(angle)), centre.Y - (float)(outer * Math.Cos(angle)));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_timer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
