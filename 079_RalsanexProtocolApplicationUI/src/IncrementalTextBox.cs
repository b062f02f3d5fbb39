/*
 * Composite input made of a centered text box between a minus button and a plus button. It
 * re-raises the text box's text changes and the buttons' clicks through its own public delegate
 * fields, passing the inner control as sender. Enabling or disabling the text box carries over to
 * both buttons.
 */
using System;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    public partial class IncrementalTextBox : XUserControl
    {
        /// <summary>
        /// Hides Control.TextChanged: handlers attached here see changes of the inner text box.
        /// Because these are plain delegate fields rather than events, callers can also assign or
        /// invoke them.
        /// </summary>
        public new EventHandler TextChanged;
        public EventHandler IncrementButtonClick;
        public EventHandler DecrementButtonClick;

        /// <summary>
        /// Reads and writes the inner text box, so setting this also raises TextChanged through
        /// m_tbValue_TextChanged.
        /// </summary>
        public new string Text
        {
            get
            {
                return m_textBox.Text;
            }
            set
            {
                m_textBox.Text = value;
            }
        }

        public IncrementalTextBox()
        {
            InitializeComponent();
        }

        public void SetInputManager(ITextInputManager inputManager)
        {
            m_textBox.TextInputManager = inputManager;
        }

        internal GreyDisabledBorderXTextBox XTextBoxControl
        {
            get
            {
                return m_textBox;
            }
        }

        private void m_tbValue_TextChanged(object sender, EventArgs e)
        {
            if (TextChanged != null)
            {
                TextChanged(sender, e);
            }
        }

        private void OnIncrementButtonClick(object sender, EventArgs e)
        {
            if (IncrementButtonClick != null)
            {
                IncrementButtonClick(sender, e);
            }
        }

        private void OnDecrementButtonClick(object sender, EventArgs e)
        {
            if (DecrementButtonClick != null)
            {
                DecrementButtonClick(sender, e);
            }
        }

        private void OnTextBoxEnabledChanged(object sender, EventArgs e)
        {
            m_incrementButton.Enabled = m_decrementButton.Enabled = m_textBox.Enabled;
        }
    }
}
