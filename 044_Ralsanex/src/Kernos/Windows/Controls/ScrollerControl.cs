using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Vertical touch scroller: an up button at the top, a down button at the bottom and a track
    /// between them showing the position. CurrentPosition stays within MinPosition..MaxPosition;
    /// every change of it raises Scroll, whether made by the user, in code or by a range change.
    /// </summary>
    [ToolboxItem(true)]
    public class ScrollerControl : Control
    {
        private const int CornerRadius = 8;
        private const int MinThumbHeight = 8;

        private int m_minPosition;
        private int m_maxPosition = 100;
        private int m_currentPosition;
        private int m_smallChange = 1;
        private int m_largeChange = 10;
        private bool m_lineScrolling = true;
        private ScrollerShape m_scrollerShape = ScrollerShape.RoundedCorners;
        private string m_avsRegistrationName;

        public event ScrollEventHandler Scroll;

        public ScrollerControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        [DefaultValue(0)]
        public int MinPosition
        {
            get { return m_minPosition; }
            set
            {
                m_minPosition = value;
                if (m_maxPosition < value)
                {
                    m_maxPosition = value;
                }
                SetPosition(m_currentPosition, ScrollEventType.ThumbPosition);
                Invalidate();
            }
        }

        /// <summary>
        /// Last position; lowering it below CurrentPosition moves the position back to it.
        /// </summary>
        [DefaultValue(100)]
        public int MaxPosition
        {
            get { return m_maxPosition; }
            set
            {
                m_maxPosition = value;
                if (m_minPosition > value)
                {
                    m_minPosition = value;
                }
                SetPosition(m_currentPosition, ScrollEventType.ThumbPosition);
                Invalidate();
            }
        }

        /// <summary>
        /// Position, kept within MinPosition..MaxPosition.
        /// </summary>
        [DefaultValue(0)]
        public int CurrentPosition
        {
            get { return m_currentPosition; }
            set { SetPosition(value, ScrollEventType.ThumbPosition); }
        }

        /// <summary> Step of ScrollLineUp and ScrollLineDown. </summary>
        [DefaultValue(1)]
        public int SmallChange
        {
            get { return m_smallChange; }
            set { m_smallChange = value; }
        }

        /// <summary> Step of a press on the track, and one visible page for the thumb size. </summary>
        [DefaultValue(10)]
        public int LargeChange
        {
            get { return m_largeChange; }
            set
            {
                m_largeChange = value;
                Invalidate();
            }
        }

        /// <summary>
        /// When true the up and down buttons move one SmallChange, otherwise one LargeChange.
        /// </summary>
        [DefaultValue(true)]
        public bool LineScrolling
        {
            get { return m_lineScrolling; }
            set { m_lineScrolling = value; }
        }

        public ScrollerShape ScrollerShape
        {
            get { return m_scrollerShape; }
            set
            {
                m_scrollerShape = value;
                Invalidate();
            }
        }

        /// <summary> Name under which automation finds this scroller. </summary>
        public string AvsRegistrationName
        {
            get { return m_avsRegistrationName; }
            set { m_avsRegistrationName = value; }
        }

        /// <summary>
        /// Write-only. Updates the Selectable style and TabStop together.
        /// </summary>
        public bool CanGetFocus
        {
            set
            {
                SetStyle(ControlStyles.Selectable, value);
                UpdateStyles();
                TabStop = value;
            }
        }

        public void ScrollLineUp()
        {
            SetPosition(m_currentPosition - m_smallChange, ScrollEventType.SmallDecrement);
        }

        public void ScrollLineDown()
        {
            SetPosition(m_currentPosition + m_smallChange, ScrollEventType.SmallIncrement);
        }

        public void ScrollPageUp()
        {
            SetPosition(m_currentPosition - m_largeChange, ScrollEventType.LargeDecrement);
        }

        public void ScrollPageDown()
        {
            SetPosition(m_currentPosition + m_largeChange, ScrollEventType.LargeIncrement);
        }

        public void ScrollBottom()
        {
            SetPosition(m_maxPosition, ScrollEventType.Last);
        }

        /// <summary>
        /// Clamps the position to the range; raises Scroll and repaints only when it changes.
        /// </summary>
        private void SetPosition(int position, ScrollEventType type)
        {
            int newPosition = Math.Max(m_minPosition, Math.Min(m_maxPosition, position));
            if (newPosition != m_currentPosition)
            {
                int oldPosition = m_currentPosition;
                m_currentPosition = newPosition;
                Invalidate();
                OnScroll(new ScrollEventArgs(type, oldPosition, newPosition, ScrollOrientation.VerticalScroll));
            }
        }

        protected virtual void OnScroll(ScrollEventArgs e)
        {
            if (Scroll != null)
            {
                Scroll(this, e);
            }
        }

        private int ButtonHeight
        {
            get { return Math.Min(Width, Height / 3); }
        }

        private Rectangle UpButtonBounds
        {
            get { return new Rectangle(0, 0, Width, ButtonHeight); }
        }

        private Rectangle DownButtonBounds
        {
            get { return new Rectangle(0, Height - ButtonHeight, Width, ButtonHeight); }
        }

        private Rectangle ThumbBounds
        {
            get
            {
                int trackTop = ButtonHeight;
                int trackHeight = Height - 2 * ButtonHeight;
                int range = m_maxPosition - m_minPosition;
                int page = Math.Max(m_largeChange, 1);
                int thumbHeight = Math.Max(MinThumbHeight, trackHeight * page / (range + page));
                thumbHeight = Math.Min(thumbHeight, trackHeight);
                int thumbTop = range > 0 ? trackTop + (trackHeight - thumbHeight) * (m_currentPosition - m_minPosition) / range : trackTop;
                return new Rectangle(2, thumbTop, Width - 4, thumbHeight);
            }
        }

        /// <summary>
        /// The buttons step by line or page (LineScrolling); the track pages toward the press.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !Enabled)
            {
                return;
            }
            if (UpButtonBounds.Contains(e.Location))
            {
                if (m_lineScrolling) { ScrollLineUp(); } else { ScrollPageUp(); }
            }
            else if (DownButtonBounds.Contains(e.Location))
            {
                if (m_lineScrolling) { ScrollLineDown(); } else { ScrollPageDown(); }
            }
            else if (e.Y < ThumbBounds.Top)
            {
                ScrollPageUp();
            }
            else if (e.Y >= ThumbBounds.Bottom)
            {
                ScrollPageDown();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Corners corners = m_scrollerShape == ScrollerShape.RoundedCorners ? Corners.All : Corners.None;
            using (GraphicsPath outline = GraphicsHelper2D.GetRoundRectangle(ClientRectangle, CornerRadius, corners))
            using (Brush back = new SolidBrush(BackColor))
            {
                g.FillPath(back, outline);
                g.DrawPath(SystemPens.ControlDark, outline);
            }
            bool canGoUp = Enabled && m_currentPosition > m_minPosition;
            bool canGoDown = Enabled && m_currentPosition < m_maxPosition;
            DrawArrow(g, UpButtonBounds, true, canGoUp);
            DrawArrow(g, DownButtonBounds, false, canGoDown);
            if (m_maxPosition > m_minPosition)
            {
                using (Brush thumb = new SolidBrush(Enabled ? SystemColors.ControlDark : SystemColors.ControlLight))
                {
                    g.FillRectangle(thumb, ThumbBounds);
                }
            }
        }

        private static void DrawArrow(Graphics g, Rectangle bounds, bool up, bool enabled)
        {
            int half = Math.Max(2, Math.Min(bounds.Width, bounds.Height) / 4);
            int cx = bounds.X + bounds.Width / 2;
            int cy = bounds.Y + bounds.Height / 2;
            int tip = up ? cy - half / 2 : cy + half / 2;
            int bottom = up ? cy + half / 2 : cy - half / 2;
            Point[] points = { new Point(cx - half, bottom), new Point(cx + half, bottom), new Point(cx, tip) };
            g.FillPolygon(enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, points);
        }
    }
}
