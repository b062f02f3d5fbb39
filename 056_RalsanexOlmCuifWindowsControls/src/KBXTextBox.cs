/*
 * Two text boxes for numeric and touch entry. XSignedTextBox turns the keypad plus key into a sign
 * toggle for text that parses as a nonzero number, keeping the caret beside the same digit.
 * KBXTextBox builds on it: it shows the shared on-screen keyboard on focus and hides it on focus
 * loss, filters keys through KeyboardHelper when IsNumberOnly is set, selects all text on the
 * first click after gaining focus and drops context-menu messages. Both send each window message
 * to VirtualKeyboard first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.Windows.Controls.IdentifierControl;

namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    public class XSignedTextBox : Ralsanex.Kernos.Windows.Controls.XTextBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public XSignedTextBox()
        {
            InitializeComponent();
        }

        #region Private members

        /// <summary>
        /// Marks the key as consumed up front, then releases it only when the text is not a number,
        /// so a numeric text never receives the plus character.
        /// </summary>
        private void HandleSignChange(KeyEventArgs e)
        {
            e.Handled = true;
            e.SuppressKeyPress = true;
            // TryParse uses the current culture, which matches the culture whose sign strings are
            // tested below.
            double number = 0;

            // try to parse the textbox value to a double
            if (!Double.TryParse(this.Text, out number))
            {
                // if the textbox value isn't a number
                // command is not handled
                e.Handled = false;
                // Non-numeric text gets the key back, so the plus sign is typed normally.
                e.SuppressKeyPress = false;
            }
            else
            {
                // if the value is a number
                // check to make sure it isn't zero
                if (number != 0)
                {
                    // Assigning Text moves the caret, so its old position is saved and restored
                    // after being shifted by the change in length.
                    int position = this.SelectionStart;
                    // if the number is negative remove the negative sign
                    if (this.Text.StartsWith(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign))
                    {
                        this.Text = this.Text.Remove(0, 1);
                        // Example: "-12" with the caret at 2 becomes "12" with the caret at 1; a
                        // caret at 0 stays at 0 rather than going negative.
                        if (position > 0)
                        {
                            this.SelectionStart = position - 1;
                        }
                    }
                    // if the number has a leading positive sign swap it for the negative sign
                    else if (this.Text.StartsWith(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.PositiveSign))
                    {
                        this.Text = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign + this.Text.Remove(0, 1);
                        // Same length after the swap, so the caret keeps its index: "+5" with the
                        // caret at 1 becomes "-5" with the caret at 1.
                        this.SelectionStart = position;
                    }
                    // if the number isn't negative add the negative sign
                    else
                    {
                        this.Text = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign + this.Text;
                        // Example: "7" with the caret at 1 becomes "-7" with the caret at 2,
                        // staying after the 7.
                        if (position < this.Text.Length)
                        {
                            this.SelectionStart = position + 1;
                        }
                    }
                }
            }
        }

        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only the numeric keypad plus key counts, and only on non-empty text; the sign
            // handling runs before base so the Handled and SuppressKeyPress flags it sets are in
            // place for the base handling.
            if (e.KeyCode == Keys.Add && !string.IsNullOrEmpty(this.Text))
            {
                HandleSignChange(e);
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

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
namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    /// <summary>
    /// Text box for virtual keyboard
    /// </summary>
    public class KBXTextBox : XSignedTextBox
    {
        #region Constants

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_CHAR = 0x0102;

        private const int KEYBOARD_X_FIX_POSITION = 22;
        private const int WM_QUERYENDSESSION = 0x0011;
        private const int WM_ENDSESSION = 0x0016;

        /// <summary>
        /// Caught in WndProc and not passed on, so the default text-box context menu never opens.
        /// </summary>
        private const int WM_CONTEXTMENU = 0x007b;

        /// <summary>
        /// True once a click since the last focus gain has selected all the text; OnLostFocus
        /// clears it.
        /// </summary>
        private bool isFirstTimeClicked;
        private bool isSetPositionManual;
        private int xKeyboardPosition;
        private int yKeyboardPosition;
        /// <summary>
        /// When true, PreProcessMessage discards keys that KeyboardHelper rejects.
        /// </summary>
        private bool isNumberOnly;
        private System.ComponentModel.IContainer components;

        #endregion Constants

        #region member properties

        public bool IsNumberOnly
        {
            get { return isNumberOnly; }
            set { isNumberOnly = value; }
        }
        public bool IsSetPositionManual
        {
            get { return isSetPositionManual; }
            set { isSetPositionManual = value; }
        }
        public int YKeyboardPosition
        {
            get { return yKeyboardPosition; }
            set { yKeyboardPosition = value; }
        }
        public int XKeyboardPosition
        {
            get { return xKeyboardPosition; }
            set { xKeyboardPosition = value; }
        }
        #endregion

        public KBXTextBox()
        {
            InitializeComponent();
        }

        #region Private members

        /// <summary>
        /// Returns the screen keyboard bounds.
        /// </summary>
        /// <returns>Keyboard bounds</returns>
        private Rectangle getKeyboardPoint()
        {
            Rectangle rect = this.Bounds;
            Control parent = this.Parent;
            rect = parent.RectangleToScreen(rect);
            return rect;
        }

        #endregion

        #region Protected members

        protected override void WndProc(ref System.Windows.Forms.Message message)
        {
            VirtualKeyboard.HandleWinMessages(message);

            // Every message other than WM_CONTEXTMENU reaches the base text box unchanged.
            if (message.Msg != WM_CONTEXTMENU)
            {
                base.WndProc(ref message);
            }
        }

        public override bool PreProcessMessage(ref Message message)
        {
            if (isNumberOnly)
            {
                if (message.Msg == WM_KEYDOWN || message.Msg == WM_CHAR)
                {
                    // For WM_KEYDOWN this is a virtual-key code and for WM_CHAR a character code;
                    // KeyboardHelper checks both against the same number lists.
                    int keyValue = message.WParam.ToInt32();

                    // A true result means the key is rejected: for example a key-down of 65 for A
                    // is outside every allowed range, while 53 for 5 passes, and a period or comma
                    // key is rejected once the text already holds a dot or comma.
                    if (KeyboardHelper.TryHandleKey(keyValue, this.Text))
                    {
                        // The message is blanked rather than dropped, so base preprocessing still
                        // runs but the key carries no value.
                        message.HWnd = IntPtr.Zero;
                        message.LParam = IntPtr.Zero;
                        message.WParam = IntPtr.Zero;
                    }
                }
            }
            return base.PreProcessMessage(ref message);
        }
        protected override void OnGotFocus(EventArgs e)
        {
            // A read-only box neither shows nor hides the keyboard.
            if (!this.ReadOnly)
            {
                VirtualKeyboard.ShowKeyboard();
                //Bound to control
                if (!isSetPositionManual)
                {
                    // Shown before positioning, because the positioning calls do nothing until the
                    // keyboard object exists.
                    VirtualKeyboard.SetKeyboardBoundPosition(getKeyboardPoint());
                    //Position on defined screen positions
                }
                else
                {
                    VirtualKeyboard.SetKeyboardPosition(new Point(xKeyboardPosition, yKeyboardPosition));
                }
            }
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (!this.ReadOnly)
            {
                VirtualKeyboard.HideKeyboard();
            }
            // Cleared on every focus loss so the next click after refocusing selects all the text
            // again.
            isFirstTimeClicked = false;

            base.OnLostFocus(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // Only the first click after gaining focus selects everything; later clicks place the
            // caret normally.
            if (!isFirstTimeClicked)
            {
                this.SelectAll();
                isFirstTimeClicked = true;
            }
            base.OnClick(e);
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
