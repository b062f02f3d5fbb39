/*
 * Connects a scroll bar view to a range callback. Each scroll reports the first and last visible
 * item indices, derived from the new position and the number of items shown. Callers supply the
 * item count through MaximumPosition, which keeps the last position showing a full page. With
 * AutoScroll on, the view stays pinned to the end.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class ScrollerViewItemPresenter : ViewItemPresenter<IScrollerViewItem>, IScrollerViewItemPresenter
    {
        public ScrollerViewItemPresenter(IScrollerViewItem scrollerViewItem, IUserInputBlocker userInputBlocker, Action<int, int> setRangeOperation, int numberOfItemDisplayed)
            : base(scrollerViewItem, userInputBlocker)
        {
            SetRangeOperation = setRangeOperation;
            NumberOfItemDisplayed = numberOfItemDisplayed;
        }

        protected override void OnConnectView()
        {
            // Positions start at zero. The scroll handler is attached only when a callback exists,
            // matching the check in OnDisconnectView.
            ViewItem.MinPosition = 0;
            ViewItem.MaxPosition = 0;
            ViewItem.CurrentPosition = 0;
            if (SetRangeOperation != null)
            {
                ViewItem.Scroll += ScrollerViewItem_Scroll;
            }
        }

        protected override void OnDisconnectView()
        {
            if (SetRangeOperation != null)
            {
                ViewItem.Scroll -= ScrollerViewItem_Scroll;
            }
        }

        private void ScrollerViewItem_Scroll(object sender, ScrollEventArgs e)
        {
            // For example, position 5 with 10 items displayed reports the range 5 to 14.
            SetRangeOperation.Invoke(e.NewValue, e.NewValue + NumberOfItemDisplayed - 1);
        }

        /// <summary>
        /// Do not show the last item if unusable space on viewport
        /// </summary>
        public int MaximumPosition
        {
            set
            {
                // value is the item count. With 25 items and 10 displayed, the maximum is 15,
                // whose range 15..24 ends on the last item; 10 or fewer items give 0.
                var maximumPosition = value > NumberOfItemDisplayed ? value - NumberOfItemDisplayed : 0;
                var oldMazimumPosition = ViewItem.MaxPosition;
                ViewItem.MaxPosition = maximumPosition;
                // The step sizes and end-following change only when the maximum moved and is
                // positive. A view that sat at the old maximum follows to the new one when
                // AutoScroll is on.
                if (oldMazimumPosition != maximumPosition && ViewItem.MaxPosition > 0)
                {
                    if (AutoScroll && ViewItem.CurrentPosition == oldMazimumPosition)
                    {
                        ViewItem.CurrentPosition = ViewItem.MaxPosition;
                    }
                    ViewItem.SmallChange = 1;
                    ViewItem.LargeChange = NumberOfItemDisplayed;
                }
            }
        }

        public bool AutoScroll
        {
            private get { return m_autoScroll; }
            set
            {
                // Turning AutoScroll on jumps to the current maximum straight away.
                if (!m_autoScroll && value && ViewItem.CurrentPosition != ViewItem.MaxPosition)
                {
                    ViewItem.CurrentPosition = ViewItem.MaxPosition;
                }
                m_autoScroll = value;
            }
        }

        private bool m_autoScroll;
        private Action<int, int> SetRangeOperation { get; set; }
        private int NumberOfItemDisplayed { get; set; }
    }
}
