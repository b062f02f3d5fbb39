using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// The scrolling panel of the fiber view: its scroll positions, ranges, and whether each bar is
    /// enabled and shown, as plain properties; it tells apart horizontal and vertical scrolls, the
    /// mouse wheel, and a change of its vertical position.
    /// </summary>
    internal class ScrollablePanel : Panel
    {
        private int lastVerticalPosition;

        public event ScrollEventHandler ScrollHorizontal;

        public event ScrollEventHandler ScrollVertical;

        public event MouseEventHandler ScrollMouseWheel;

        public event EventHandler YChanged;

        public int AutoScrollHPos
        {
            get { return -AutoScrollPosition.X; }
            set { AutoScrollPosition = new Point(value, AutoScrollVPos); }
        }

        public int AutoScrollVPos
        {
            get { return -AutoScrollPosition.Y; }
            set
            {
                AutoScrollPosition = new Point(AutoScrollHPos, value);
                OnVerticalPositionChanged();
            }
        }

        public int AutoScrollHorizontalMinimum
        {
            get { return HorizontalScroll.Minimum; }
            set { HorizontalScroll.Minimum = value; }
        }

        public int AutoScrollHorizontalMaximum
        {
            get { return HorizontalScroll.Maximum; }
            set { HorizontalScroll.Maximum = value; }
        }

        public int AutoScrollVerticalMinimum
        {
            get { return VerticalScroll.Minimum; }
            set { VerticalScroll.Minimum = value; }
        }

        public int AutoScrollVerticalMaximum
        {
            get { return VerticalScroll.Maximum; }
            set { VerticalScroll.Maximum = value; }
        }

        public bool EnableAutoScrollHorizontal
        {
            get { return HorizontalScroll.Enabled; }
            set { HorizontalScroll.Enabled = value; }
        }

        public bool EnableAutoScrollVertical
        {
            get { return VerticalScroll.Enabled; }
            set { VerticalScroll.Enabled = value; }
        }

        public bool VisibleAutoScrollHorizontal
        {
            get { return HorizontalScroll.Visible; }
            set { HorizontalScroll.Visible = value; }
        }

        public bool VisibleAutoScrollVertical
        {
            get { return VerticalScroll.Visible; }
            set { VerticalScroll.Visible = value; }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            KeepScrollRanges();
            base.OnLayout(levent);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            KeepScrollRanges();
            base.OnSizeChanged(e);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            ScrollEventHandler handler = se.ScrollOrientation == ScrollOrientation.HorizontalScroll ? ScrollHorizontal : ScrollVertical;
            if (handler != null)
            {
                handler(this, se);
            }

            if (se.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                OnVerticalPositionChanged();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            MouseEventHandler handler = ScrollMouseWheel;
            if (handler != null)
            {
                handler(this, e);
            }

            OnVerticalPositionChanged();
        }

        /// <summary>
        /// Mono lays out a panel lower than its horizontal bar (the fiber view's cable part, hidden at a pixel or none) with
        /// a vertical range that ends at -1, and then sets 0 in it once the bar is hidden; a range ends at 0 at least.
        /// </summary>
        private void KeepScrollRanges()
        {
            if (VerticalScroll.Maximum < 0)
            {
                VerticalScroll.Maximum = 0;
            }

            if (HorizontalScroll.Maximum < 0)
            {
                HorizontalScroll.Maximum = 0;
            }
        }

        private void OnVerticalPositionChanged()
        {
            int position = AutoScrollVPos;
            if (position == lastVerticalPosition)
            {
                return;
            }

            lastVerticalPosition = position;
            EventHandler handler = YChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
