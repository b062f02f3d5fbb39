using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    /// <summary>
    /// Extended textbox. Adds ReadOnly Emulation for current working flow.
    /// </summary>
    public class KBXExtendedTextBox : KBXTextBox
    {
        #region Private members

        private bool hideCaret;
        private bool hideCursor;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Public members

        /// <summary>
        /// Initializes a new instance of the <see cref="T:KBXExtendedTextBox"/> class.
        /// </summary>
        public KBXExtendedTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value indicating whether to hide the caret when the control has the focus.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the caret is hidden; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(false)]
        public bool HiddenCaret
        {
            get { return hideCaret; }
            set { hideCaret = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cursor is hidden when the mouse cursor is over the control.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the cursor is hidden; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(false)]
        public bool HiddenCursor
        {
            get { return hideCursor; }
            set { hideCursor = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines if the control is enabled.
        /// </summary>
        /// <returns>true if the control is enabled; otherwise, false. The default is true.</returns>
        /// <exception cref="T:System.InvalidOperationException">The control is not a top-level control and the parent control is disabled.</exception>
        [DefaultValue(true)]
        public new bool Enabled
        {
            // Enabled is emulated through ReadOnly; the base Control.Enabled is hidden and stays
            // unchanged, so the control keeps receiving messages.
            get { return !ReadOnly; }
            set
            {
                if (value == Enabled) return;

                // Disabled controls leave the tab order and cannot be selected, and focus moves on
                // if it is currently here; Parent must not be null at that point.
                TabStop = value;
                SetStyle(ControlStyles.Selectable, value);
                if (Focused) Parent.SelectNextControl(this, true, true, true, true);
                ReadOnly = !value;
            }
        }

        #endregion public members

        #region Override methods

        protected override void OnGotFocus(EventArgs e)
        {
            // The caret is hidden before base handling, which also shows the on-screen keyboard
            // unless ReadOnly.
            if (hideCaret)
            {
                SafeNativeMethods.HideCaret(this.Handle);
            }
            base.OnGotFocus(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (hideCursor)
            {
                // With the cursor hidden, WM_SETCURSOR is answered with no cursor and marked
                // handled, so the default cursor is never set.
                if ((m.Msg == 0x30) && (this.Focused)) // Set Cursor message
                {
                    SafeNativeMethods.SetCursor(IntPtr.Zero);
                    m.Result = (IntPtr)1; //processed message.
                    return;
                }
            }
            // Mouse messages in this range are swallowed while emulated-disabled, so clicks do not
            // select text or move the caret.
            if ((m.Msg >= 0x0200) && (m.Msg <= 0x020E))
            {
                if (!Enabled) return;
            }
            base.WndProc(ref m);
        }
        #endregion

        #region Dispose methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
