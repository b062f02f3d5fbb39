using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// A button that send a keypress to the selected control when clicked.
    /// </summary>
    public class KeypadButton : NonSelectableXButton
    {
        private VK m_sendKeyCode = 0; // nothing by default
        private String m_sendKeyString = String.Empty;
        private bool m_useKeyRepeater; // We do not reference the KeyRepeater in
                                       // screens where we want watch for the KeyUp event

        /// <summary>
        /// Constructor.
        /// </summary>
        public KeypadButton() : this(true)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="useKeyRepeater">Flag. Default is true</param>
        public KeypadButton(bool useKeyRepeater)
        {
            // When repetition is off, a press produces a single click, which suits screens that
            // watch for the key-up themselves.
            m_useKeyRepeater = useKeyRepeater;

            if (useKeyRepeater)
            {
                RepeatKeyboardClick = true;
                RepeatMouseClick = true;
            }

            // Clearing Selectable keeps keyboard focus on the edited control, which is where
            // SendKey's input is delivered.
            Font = RalsanexFont.Tahoma9Regular;

            // Make it non selectable with the keyboard ...
            SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
        }

        #region Public Properties

        /// <summary>
        /// Size of the button.
        /// </summary>
        [DefaultValue(typeof (Size), "40, 40")]
        public new Size Size
        {
            get { return base.Size; }
            set { base.Size = value; }
        }

        /// <summary>
        /// This is to send a string to Fill the Selected control.
        /// </summary>
        public string SendKeyString
        {
            get { return m_sendKeyString; }
            set { m_sendKeyString = value; }
        }

        /// <summary>
        /// Send key code, used to send special keys, for example the enter, or tab keys.
        /// This works in conjunction with the SendKeyString
        /// </summary>
        public VK SendKeyCode
        {
            get { return m_sendKeyCode; }
            set { m_sendKeyCode = value; }
        }

        #endregion

        protected override void OnClick(EventArgs e)
        {
            // The key is sent before the base Click handlers run.
            SendKey();

            base.OnClick(e);
        }

        private void SendKey()
        {
            // A key code of 0 means none was set. When both a code and a string are set, the
            // virtual key is sent first.
            if ((UInt16)m_sendKeyCode != 0)
            {
                SendInputWrapper.SendKey(m_sendKeyCode);
            }

            if (SendKeyString != String.Empty)
            {
                // SendKeys treats +, ^, %, ~, braces and parentheses as key codes, so a literal
                // one of these must be wrapped in braces.
                SendKeys.Send(SendKeyString);
            }            
        }
    }
}
