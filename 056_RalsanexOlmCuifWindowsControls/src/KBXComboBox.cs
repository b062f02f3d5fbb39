/*
 * Combo box that shows the shared on-screen keyboard while it has focus and hides it when focus
 * leaves. On focus it places the keyboard either around its own screen rectangle or, when
 * IsSetPositionManual is true, at the stored X and Y point. Every window message goes to
 * VirtualKeyboard first, so session-end messages release the keyboard reference.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.Windows.Controls.IdentifierControl;

namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    /// <summary>
    /// Combo box for virtual keyboard
    /// </summary>
    public class KBXComboBox : Ralsanex.Kernos.Windows.Controls.XComboBox
    {
        private const int KEYBOARD_X_FIX_POSITION = 22;
        private const int WM_QUERYENDSESSION = 0x0011;
        private const int WM_ENDSESSION = 0x0016;

        /// <summary>
        /// False by default, so the keyboard is bound to the control's rectangle unless a caller
        /// switches to the fixed point.
        /// </summary>
        private bool isSetPositionManual = false;
        private int xKeyboardPosition;
        private int yKeyboardPosition;
        private System.ComponentModel.IContainer components;

        #region member properties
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

        public KBXComboBox()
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
            // Bounds is in the parent's client coordinates and the parent converts it to screen
            // coordinates, so Parent must be set before this runs.
            Rectangle rect = this.Bounds;
            Control parent = this.Parent;
            rect = parent.RectangleToScreen(rect);
            return rect;
        }

        #endregion

        #region Protected members

        protected override void WndProc(ref Message message)
        {
            // Only reads the message, and does so before the base combo box processes it.
            VirtualKeyboard.HandleWinMessages(message);
            base.WndProc(ref message);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // A disabled combo box neither shows nor hides the keyboard.
            if (this.Enabled)
            {
                // Shown before positioning, because both positioning calls do nothing until the
                // keyboard object exists.
                VirtualKeyboard.ShowKeyboard();
                //Bound to control
                if (!isSetPositionManual)
                {
                    VirtualKeyboard.SetKeyboardBoundPosition(getKeyboardPoint());
                    //Position on defined screen positions
                }
                else
                {
                    // Screen coordinates used as given, with no bounds offset applied.
                    VirtualKeyboard.SetKeyboardPosition(new Point(xKeyboardPosition, yKeyboardPosition));
                }
            }
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (this.Enabled)
            {
                // Hides on every loss of focus, even when the next focused keyboard control shows
                // it again straight away.
                VirtualKeyboard.HideKeyboard();
            }
            base.OnLostFocus(e);
        }

        #endregion 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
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
