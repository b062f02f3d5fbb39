using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Selnerix.UI.Framework.TextInput;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// The time dialog: the standard value control holding the time, the time keypad (with the AM and PM
    /// keys in the US format only), OK and Cancel.
    /// </summary>
    internal class TimeTextInputForm : TextInputForm
    {
        private StandardValueEditionControl m_standardValueEditionControl;
        private TimeKeypadControl m_timeKeypadControl;
        private XButton m_btnOK;
        private XButton m_btnCancel;

        public TimeTextInputForm(TimeFormatType timeFormatType)
        {
            InitializeComponent();
            m_btnOK.Text = Resources.OK;
            m_btnCancel.Text = Resources.Cancel;
            m_editionControl = m_standardValueEditionControl;
            m_timeKeypadControl.TimeFormatType = timeFormatType;
        }

        private void InitializeComponent()
        {
            m_standardValueEditionControl = new StandardValueEditionControl();
            m_timeKeypadControl = new TimeKeypadControl();
            m_btnOK = new XButton();
            m_btnCancel = new XButton();
            SuspendLayout();
            m_standardValueEditionControl.BackColor = Color.Transparent;
            m_standardValueEditionControl.Location = new Point(12, 12);
            m_standardValueEditionControl.Size = new Size(328, 54);
            m_standardValueEditionControl.TabIndex = 0;
            m_timeKeypadControl.Location = new Point(52, 80);
            m_timeKeypadControl.Size = new Size(243, 189);
            m_timeKeypadControl.TabIndex = 1;
            m_btnOK.DialogResult = DialogResult.OK;
            m_btnOK.Font = new Font("Tahoma", 9F);
            m_btnOK.Location = new Point(141, 285);
            m_btnOK.Size = new Size(95, 32);
            m_btnOK.TabIndex = 2;
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_btnCancel.Font = new Font("Tahoma", 9F);
            m_btnCancel.Location = new Point(242, 285);
            m_btnCancel.Size = new Size(95, 32);
            m_btnCancel.TabIndex = 3;
            AcceptButton = m_btnOK;
            CancelButton = m_btnCancel;
            ClientSize = new Size(348, 329);
            Controls.Add(m_standardValueEditionControl);
            Controls.Add(m_timeKeypadControl);
            Controls.Add(m_btnOK);
            Controls.Add(m_btnCancel);
            Name = "TimeTextInputForm";
            ResumeLayout(false);
        }
    }
}
