/*
 * Turns left-button drags on the panel into scroll events and moves its horizontal scroll bar,
 * either by sending WM_HSCROLL messages to its own window handle or by setting the scroll bar
 * value directly. A mouse-down stores the cursor X and the scroll bar position in
 * ScrollParameters. Later moves raise LinkScrolling with the distance dragged, and a listener can
 * pass that distance to ScrollHorizontal(int), which adds it to the stored position. Mouse-up
 * raises LinkScrollingCompleted and clears the stored direction. Wheel and key-up input reach
 * subscribers through their own events, and the scroll methods write the resulting position to the
 * static HorizontalValue.
 */
using Ralsanex.FastReporter.LinkViewData;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.Olm.UI.LinkView
{
    internal sealed class SmoothScrollablePanel : ResizeCustomPanel
    {
        #region scroll using win API

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, UIntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Window message sent to this control's own handle, with the scroll request code carried
        /// in wParam.
        /// </summary>
        private const uint WM_HSCROLL = 0x114;
        private const int RIGHT = 0;
        private const int LEFT = 1;

        /// <summary>
        /// Sends one scroll message with the RIGHT code, then sets the bar to value. If value is
        /// outside the bar's range, setting it throws; the exception is swallowed and
        /// HorizontalValue keeps its old value.
        /// </summary>
        public void SetHorizontalScrollValue(int value)
        {
            try
            {
                SendMessage(this.Handle, WM_HSCROLL, new UIntPtr((uint)RIGHT), IntPtr.Zero);
                this.HorizontalScroll.Value = value;
                HorizontalValue = value;
            }
            catch { }
        }

        public void ScrollHorizontal(int delta)
        {
            try
            {
                // Offsets from the position captured at mouse-down, not from the current one, so
                // repeated calls during one drag do not add up: with 100 stored, deltas 20 then 30
                // end at 130, not 150. Results outside Minimum..Maximum are ignored rather than
                // clamped.
                int newValue = ScrollParameters.OriginalScrollBarPosition + delta;
                if (newValue <= this.HorizontalScroll.Maximum && newValue >= this.HorizontalScroll.Minimum)
                {
                    this.HorizontalScroll.Value = newValue;
                    HorizontalValue = this.HorizontalScroll.Value;
                }
            }
            catch { }
        }
        #endregion
        #region events

        public bool ScrollingSupported { get; set; }

        /// <summary>
        /// Static, so all panels share one value: the last position written by any of them.
        /// </summary>
        public static int HorizontalValue { get; set; }
        public event KeyEventHandler BrowseKeyPressed;
        public event EventHandler<LinkElementScrollEventArgs> MouseWheelScrolling;
        public event EventHandler<LinkElementScrollEventArgs> LinkScrolling;
        public event EventHandler<LinkElementScrollEventArgs> LinkScrollingCompleted;
        #endregion
        #region Mouse wheel scrolling

        public bool FiberSectionEnabled { get; set; } = true;
        private int movementCounter = 0;
        #endregion
        #region methods

        public SmoothScrollablePanel()
        {
            // The methods here read and set HorizontalScroll, which AutoScroll lets the panel
            // manage.
            AutoScroll = true;
            RegisterEventsForScrolling();
            HorizontalScroll.SmallChange = 12;

        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (BrowseKeyPressed != null)
            {
                BrowseKeyPressed(this, e);
            }

            base.OnKeyUp(e);
        }

        private void OnLinkScrolling(LinkElementScrollEventArgs e)
        {
            if (LinkScrolling != null)
            {
                LinkScrolling(this, e);
            }
        }

        private void OnLinkScrollingCompleted(LinkElementScrollEventArgs e)
        {
            if (LinkScrollingCompleted != null)
            {
                LinkScrollingCompleted(this, e);
            }
        }


        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (MouseWheelScrolling != null)
            {
                LinkElementScrollEventArgs eventArgs = new LinkElementScrollEventArgs(e.Delta);
                // Counts whole 120-unit notches. A Delta of -240 raises the event twice, each time
                // with the same args holding -240, while a Delta smaller than 120 in size raises
                // nothing. Because base.OnMouseWheel is not called, the panel does no wheel
                // scrolling of its own and raises no MouseWheel event.
                int notchCount = Math.Abs(e.Delta / 120);
                for (int i = 0; i < notchCount; i++)
                {
                    MouseWheelScrolling(this, eventArgs);
                }
            }
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (!ScrollingSupported)
                        return;

                    // Only every third left-button move raises LinkScrolling. The counter is not
                    // reset on mouse-down, so the first event of a new drag can come after one to
                    // three moves.
                    ++movementCounter;
                    if (movementCounter == 3)
                    {
                        movementCounter = 0;
                        // Positive when the cursor is left of where it was pressed: pressed at X
                        // 500 and now at 470 gives 30.
                        int offset = ScrollParameters.OriginalMousePosition - Cursor.Position.X;
                        OnLinkScrolling(new LinkElementScrollEventArgs(offset));
                    }
                }
            }
            catch { }
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!ScrollingSupported)
                    return;

                // Screen coordinates from Cursor.Position, the same source HandleMouseMove uses,
                // so the two can be subtracted.
                ScrollParameters.OriginalMousePosition = Cursor.Position.X;
                ScrollParameters.OriginalScrollBarPosition = HorizontalScroll.Value;
            }
        }
        private void RegisterEventsForScrolling()
        {
            MouseDown += HandleMouseDown;
            MouseMove += HandleMouseMove;
            MouseUp += HandleMouseUp;
        }

        private int ScrollDirectionValue(Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction direction)
        {
            // Any direction other than Right or Left, such as None, leaves -1.
            int scrollType = -1;//Win ctrl code for scrolling
            if (direction == Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Right)
            {
                scrollType = RIGHT;
            }
            else if (direction == Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Left)
            {
                scrollType = LEFT;
            }
            return scrollType;
        }

        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ScrollingSupported)
                {
                    OnLinkScrollingCompleted(new LinkElementScrollEventArgs(0));
                }
                // Cleared on every left-button release, even when scrolling is not supported.
                ScrollParameters.CurrentScrollDirection = Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.None;
            }
        }

        public void ScrollHorizontal(Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction direction)
        {
            try
            {
                int scrollType = ScrollDirectionValue(direction);
                SendMessage(this.Handle, WM_HSCROLL, new UIntPtr((uint)scrollType), IntPtr.Zero);
                // Read back from the scroll bar after SendMessage returns, since SendMessage waits
                // for the message to be handled.
                HorizontalValue = this.HorizontalScroll.Value;
            }
            catch { }
        }
        #endregion
    }
}
