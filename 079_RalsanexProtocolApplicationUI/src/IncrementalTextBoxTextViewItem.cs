using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Adapts an IncrementalTextBox to IIncrementalTextViewItem: the text, input manager and
    /// read-only state are those of its inner text box, and the plus and minus buttons raise
    /// IncrementButtonClick and DecrementButtonClick with the clicked button as sender.
    /// </summary>
    internal class IncrementalTextBoxTextViewItem : IIncrementalTextViewItem
    {
        private readonly IncrementalTextBox m_incrementalTextBox;

        public IncrementalTextBoxTextViewItem(IncrementalTextBox incrementalTextBox)
        {
            Guard.ThrowIfParamNull(incrementalTextBox, "incrementalTextBox");
            m_incrementalTextBox = incrementalTextBox;
        }

        #region IIncrementalTextViewItem Members

        /// <summary>
        /// The buttons follow the inner text box, so this enables or disables all three.
        /// </summary>
        public bool Enabled
        {
            get { return m_incrementalTextBox.XTextBoxControl.Enabled; }
            set { m_incrementalTextBox.XTextBoxControl.Enabled = value; }
        }

        public bool Visible
        {
            get { return m_incrementalTextBox.Visible; }
            set { m_incrementalTextBox.Visible = value; }
        }

        public string Text
        {
            get { return m_incrementalTextBox.Text; }
            set { m_incrementalTextBox.Text = value; }
        }

        public void SetInputManager(ITextInputManager inputManager)
        {
            m_incrementalTextBox.SetInputManager(inputManager);
        }

        public bool ReadOnly
        {
            get { return m_incrementalTextBox.XTextBoxControl.ReadOnly; }
            set { m_incrementalTextBox.XTextBoxControl.ReadOnly = value; }
        }

        public event EventHandler IncrementButtonClick
        {
            add { m_incrementalTextBox.IncrementButtonClick += value; }
            remove { m_incrementalTextBox.IncrementButtonClick -= value; }
        }

        public event EventHandler DecrementButtonClick
        {
            add { m_incrementalTextBox.DecrementButtonClick += value; }
            remove { m_incrementalTextBox.DecrementButtonClick -= value; }
        }

        #endregion
    }
}
