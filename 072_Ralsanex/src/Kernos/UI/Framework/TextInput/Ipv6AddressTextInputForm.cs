using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Selnerix.UI.Framework.TextInput;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// The IPv6 address dialog (Ipv6AddressEditionControl): the address fields, the range it must lie in, the hexadecimal
    /// keypad with its colon key, OK and Cancel.
    /// </summary>
    internal class Ipv6AddressTextInputForm : TextInputForm
    {
        private Ipv6AddressEditionControl m_editionControlView;
        private RangeInputInformationControl m_rangeInputInformationControl;
        private HexadecimalKeypadControl m_hexadecimalKeypadControl;
        private XButton m_btnOK;
        private XButton m_btnCancel;

        public Ipv6AddressTextInputForm()
        {
            InitializeComponent();
            m_btnOK.Text = Resources.OK;
            m_btnCancel.Text = Resources.Cancel;
            // The form's edition control is the address control.
            m_editionControl = m_editionControlView;
        }

        public Ipv6AddressEditionControl Ipv6AddressEditionControl { get { return m_editionControlView; } }

        public RangeInputInformationControl RangeInputInformationControl { get { return m_rangeInputInformationControl; } }

        private void InitializeComponent()
        {
            m_editionControlView = new Ipv6AddressEditionControl();
            m_rangeInputInformationControl = new RangeInputInformationControl();
            m_hexadecimalKeypadControl = new HexadecimalKeypadControl();
            m_btnOK = new XButton();
            m_btnCancel = new XButton();
            SuspendLayout();
            m_editionControlView.BackColor = Color.Transparent;
            m_editionControlView.Location = new Point(12, 12);
            m_editionControlView.Size = new Size(602, 97);
            m_editionControlView.TabIndex = 0;
            m_rangeInputInformationControl.Location = new Point(12, 112);
            m_rangeInputInformationControl.Size = new Size(210, 45);
            m_hexadecimalKeypadControl.ColonButtonEnabled = true;
            m_hexadecimalKeypadControl.Location = new Point(173, 160);
            m_hexadecimalKeypadControl.Size = new Size(280, 235);
            m_hexadecimalKeypadControl.TabIndex = 1;
            m_btnOK.DialogResult = DialogResult.OK;
            m_btnOK.Font = new Font("Tahoma", 9F);
            m_btnOK.Location = new Point(418, 410);
            m_btnOK.Size = new Size(95, 32);
            m_btnOK.TabIndex = 2;
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_btnCancel.Font = new Font("Tahoma", 9F);
            m_btnCancel.Location = new Point(519, 410);
            m_btnCancel.Size = new Size(95, 32);
            m_btnCancel.TabIndex = 3;
            AcceptButton = m_btnOK;
            CancelButton = m_btnCancel;
            ClientSize = new Size(626, 454);
            Controls.Add(m_editionControlView);
            Controls.Add(m_rangeInputInformationControl);
            Controls.Add(m_hexadecimalKeypadControl);
            Controls.Add(m_btnOK);
            Controls.Add(m_btnCancel);
            Name = "Ipv6AddressTextInputForm";
            ResumeLayout(false);
        }
    }
}
