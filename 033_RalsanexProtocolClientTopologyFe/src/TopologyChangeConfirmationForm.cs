using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
    /// <summary>
    /// Asks, before a topology change leaves a two-direction setup, which direction's structure to keep: it shows the
    /// transmit and receive descriptions its presenter writes, and its Result is PreserveTx, PreserveRx or Cancel.
    /// </summary>
    // Declared nowhere; written from ITopologyChangeConfirmationForm, the telecom layout organizers that build it with
    // their confirmation presenters, and TopologyModifyStructurePresenter, which reads Result after ShowDialog.
    public class TopologyChangeConfirmationForm : ApplicationForm, ITopologyChangeConfirmationForm
    {
        private readonly XLabel m_lblTx = new XLabel();
        private readonly XLabel m_lblRx = new XLabel();
        private readonly XButton m_btnPreserveTx = new XButton();
        private readonly XButton m_btnPreserveRx = new XButton();
        private readonly XButton m_btnCancel = new XButton();

        public TopologyChangeConfirmationForm()
        {
            SuspendLayout();
            Text = "Topology change";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ClientSize = new Size(460, 170);
            var question = new XLabel { Text = "Keep the structure of which direction?" };
            question.SetBounds(12, 12, 436, 24);
            m_lblTx.SetBounds(12, 44, 436, 24);
            m_lblRx.SetBounds(12, 76, 436, 24);
            AddButton(m_btnPreserveTx, "Keep Tx", 12, TopologyChangeConfirmationResult.PreserveTx);
            AddButton(m_btnPreserveRx, "Keep Rx", 168, TopologyChangeConfirmationResult.PreserveRx);
            AddButton(m_btnCancel, "Cancel", 324, TopologyChangeConfirmationResult.Cancel);
            Controls.Add(question);
            Controls.Add(m_lblTx);
            Controls.Add(m_lblRx);
            CancelButton = m_btnCancel;
            Result = TopologyChangeConfirmationResult.Cancel;
            ResumeLayout(false);
        }

        private void AddButton(XButton button, string text, int left, TopologyChangeConfirmationResult result)
        {
            button.Text = text;
            button.SetBounds(left, 120, 124, 36);
            button.DialogResult = result == TopologyChangeConfirmationResult.Cancel ? DialogResult.Cancel : DialogResult.OK;
            button.Click += delegate { Result = result; };
            Controls.Add(button);
        }

        /// <summary>
        /// Cancel until a button is pressed; a form closed otherwise counts as cancelled.
        /// </summary>
        public TopologyChangeConfirmationResult Result { get; private set; }

        protected override void OnAppFormShowing(EventArgs e)
        {
            Result = TopologyChangeConfirmationResult.Cancel;
        }

        #region ITopologyChangeConfirmationView

        public string TxDescriptionText
        {
            set { m_lblTx.Text = "Tx: " + value; }
        }

        public string RxDescriptionText
        {
            set { m_lblRx.Text = "Rx: " + value; }
        }

        #endregion
    }
}
