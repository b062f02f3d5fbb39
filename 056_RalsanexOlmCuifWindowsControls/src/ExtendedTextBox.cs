/*
 * A text box that can hide its caret on focus, hide the mouse cursor while focused, and treats
 * "disabled" as read-only rather than truly disabled.
 */
#region References

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    public class ExtendedTextBox : TextBox
    {
        #region private

        private const int WM_SETCURSOR = 0x0020;
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_MOUSELAST = 0x020E;

        private bool hideCaret;
        private bool hideCursor;

        #endregion

        #region public

        /// <summary>
        /// Property to hide the caret on this control
        /// </summary>
        [DefaultValue(false)]
        public bool HiddenCaret
        {
            get { return (hideCaret); }
            set { hideCaret = value; }
        }

        /// <summary>
        /// Property to hide the cursor
        /// </summary>
        [DefaultValue(false)]
        public bool HiddenCursor
        {
            get { return (hideCursor); }
            set { hideCursor = value; }
        }

        /// <summary>
        /// Hides the base Enabled: false makes the box read-only, takes it out of the tab order and
        /// makes it unselectable, while the control itself stays enabled.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled
        {
            get { return (!ReadOnly); }
            set
            {
                if (value == Enabled) return;
                ReadOnly = !value;
                TabStop = value;
                SetStyle(ControlStyles.Selectable, value);
                // A box switched off while it holds focus hands focus to the next control, so the
                // user isn't left in a read-only field.
                if (Focused) Parent.SelectNextControl(this, true, true, true, true);
            }
        }

        #endregion

        #region override

        protected override void OnGotFocus(EventArgs e)
        {
            if (hideCaret) SafeNativeMethods.HideCaret(Handle);
            base.OnGotFocus(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (hideCursor)
            {
                // Returning 1 tells Windows the cursor is handled, so no cursor shows while the
                // box is focused.
                if (m.Msg == WM_SETCURSOR && Focused)
                {
                    SafeNativeMethods.SetCursor(IntPtr.Zero);
                    m.Result = (IntPtr) 1;
                    return;
                }
            }

            // The range 0x200–0x20E covers clicks, moves and wheel messages; dropping them blocks
            // mouse selection while the box is read-only.
            if (m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST && !Enabled)
            {
                return;
            }
            base.WndProc(ref m);
        }

        #endregion
    }
}
