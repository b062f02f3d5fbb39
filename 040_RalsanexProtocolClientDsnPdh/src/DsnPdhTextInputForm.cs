using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Selnerix.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Keypad dialog of a DSn/PDH channel number: the edition control, the range of the selected
    /// field, a decimal keypad, OK and Cancel.
    /// </summary>
    internal class DsnPdhTextInputForm : TextInputForm
    {
        private readonly DsnPdhEditionControl m_dsnPdhEditionControl = new DsnPdhEditionControl();
        private readonly DecimalKeypadControl m_keypadControl = new DecimalKeypadControl();
        private readonly RangeAndStepInputInformationControl m_rangeInputInformationControl = new RangeAndStepInputInformationControl();
        private readonly XButton m_btnOK = new XButton();
        private readonly XButton m_btnCancel = new XButton();

        public DsnPdhTextInputForm()
        {
            SuspendLayout();
            m_dsnPdhEditionControl.BackColor = Color.Transparent;
            m_dsnPdhEditionControl.Location = new Point(12, 12);
            m_dsnPdhEditionControl.Size = new Size(363, 125);
            m_dsnPdhEditionControl.TabIndex = 0;
            m_rangeInputInformationControl.BackColor = Color.Transparent;
            m_rangeInputInformationControl.Location = new Point(13, 143);
            m_rangeInputInformationControl.Size = new Size(361, 47);
            m_keypadControl.BackColor = Color.Transparent;
            m_keypadControl.Location = new Point(72, 196);
            m_keypadControl.Size = new Size(271, 189);
            m_btnOK.DialogResult = DialogResult.OK;
            m_btnOK.Font = new Font("Tahoma", 9F);
            m_btnOK.Location = new Point(179, 404);
            m_btnOK.Size = new Size(95, 32);
            m_btnOK.Text = global::Ralsanex.Kernos.UI.Framework.TextInput.Properties.Resources.OK;
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_btnCancel.Font = new Font("Tahoma", 9F);
            m_btnCancel.Location = new Point(280, 404);
            m_btnCancel.Size = new Size(95, 32);
            m_btnCancel.Text = global::Ralsanex.Kernos.UI.Framework.TextInput.Properties.Resources.Cancel;
            Controls.Add(m_dsnPdhEditionControl);
            Controls.Add(m_rangeInputInformationControl);
            Controls.Add(m_keypadControl);
            Controls.Add(m_btnOK);
            Controls.Add(m_btnCancel);
            AcceptButton = m_btnOK;
            CancelButton = m_btnCancel;
            ClientSize = new Size(387, 448);
            Name = "DsnPdhTextInputForm";
            ResumeLayout(false);

            // Hands the edition control to the base form.
            m_editionControl = m_dsnPdhEditionControl;
        }

        public RangeAndStepInputInformationControl RangeInputInformationControl
        {
            get { return m_rangeInputInformationControl; }
        }

        public DsnPdhEditionControl DsnPdhEditionControl
        {
            get { return m_dsnPdhEditionControl; }
        }
    }
}
