using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;
using Ralsanex.Kernos.Windows.Controls;

// Declared nowhere; written from AuNumberTextInputManager on the pattern of StsNumberTextInputForm.
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Dialog that pairs the AU number edit control with a decimal keypad, a range and step hint,
    /// and OK and Cancel buttons.
    /// </summary>
    internal class AuNumberTextInputForm:TextInputForm
    {
        private IContainer components;
        private AuNumberEditionControl m_auNumberEditionControl;
        private DecimalKeypadControl m_ipAddressKeypadControl;
        private RangeAndStepInputInformationControl m_rangeInputInformationControl;
        private XButton m_btnCancel;
        private XButton m_btnOK;

        public AuNumberTextInputForm()
        {
            InitializeComponent();

            SetStrings();

            // This must follow InitializeComponent, which creates the control. It hands the edit
            // control to the base form through m_editionControl.
            m_editionControl = m_auNumberEditionControl;
        }

        /// <summary>
        /// Replaces the designer's literal OK and Cancel captions with the shared text input
        /// resources.
        /// </summary>
        private void SetStrings()
        {
            m_btnOK.Text = global::Ralsanex.Kernos.UI.Framework.TextInput.Properties.Resources.OK;
            m_btnCancel.Text = global::Ralsanex.Kernos.UI.Framework.TextInput.Properties.Resources.Cancel;
        }

        public RangeAndStepInputInformationControl RangeInputInformationControl
        {
            get { return m_rangeInputInformationControl; }
        }

        public AuNumberEditionControl AuNumberEditionControl
        {
            get { return m_auNumberEditionControl; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        private void InitializeComponent()
        {
            this.m_auNumberEditionControl = new AuNumberEditionControl();
            this.m_ipAddressKeypadControl = new DecimalKeypadControl();
            this.m_rangeInputInformationControl = new RangeAndStepInputInformationControl();
            this.m_btnCancel = new XButton();
            this.m_btnOK = new XButton();
            this.SuspendLayout();

            // 
            // m_auNumberEditionControl
            // 
            this.m_auNumberEditionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_auNumberEditionControl.BackColor = System.Drawing.Color.Transparent;
            this.m_auNumberEditionControl.Location = new System.Drawing.Point(12, 12);
            this.m_auNumberEditionControl.Name = "m_auNumberEditionControl";
            this.m_auNumberEditionControl.Size = new System.Drawing.Size(363, 125);
            this.m_auNumberEditionControl.TabIndex = 2;
            this.m_auNumberEditionControl.TitleLabelText = "AU Number";

            // 
            // m_ipAddressKeypadControl
            // 
            this.m_ipAddressKeypadControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                                    | System.Windows.Forms.AnchorStyles.Left) 
                                | System.Windows.Forms.AnchorStyles.Right))); 
            this.m_ipAddressKeypadControl.BackColor = System.Drawing.Color.Transparent;
            this.m_ipAddressKeypadControl.Location = new System.Drawing.Point(72, 196);
            this.m_ipAddressKeypadControl.Name = "m_ipAddressKeypadControl";
            this.m_ipAddressKeypadControl.Size = new System.Drawing.Size(271, 189);
            this.m_ipAddressKeypadControl.TabIndex = 3;

            // 
            // m_rangeInputInformationControl
            // 
            this.m_rangeInputInformationControl.BackColor = System.Drawing.Color.Transparent;
            this.m_rangeInputInformationControl.Location = new System.Drawing.Point(13, 143);
            this.m_rangeInputInformationControl.Name = "m_rangeInputInformationControl";
            this.m_rangeInputInformationControl.Size = new System.Drawing.Size(361, 47);
            this.m_rangeInputInformationControl.TabIndex = 6;

            // 
            // m_btnCancel
            //
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.AvsRegistrationName = null;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCancel.Location = new System.Drawing.Point(280, 404);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.RepeatKeyboardClick = false;
            this.m_btnCancel.RepeatMouseClick = false;
            this.m_btnCancel.Size = new System.Drawing.Size(95, 32);
            this.m_btnCancel.TabIndex = 5;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;

            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOK.AvsRegistrationName = null;
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnOK.Location = new System.Drawing.Point(179, 404);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.RepeatKeyboardClick = false;
            this.m_btnOK.RepeatMouseClick = false;
            this.m_btnOK.Size = new System.Drawing.Size(95, 32);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;

            // 
            // AuNumberTextInputForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 448);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_auNumberEditionControl);
            this.Controls.Add(this.m_ipAddressKeypadControl);
            this.Controls.Add(this.m_rangeInputInformationControl);
            this.Name = "AuNumberTextInputForm";
            this.Text = "IP Address Text Input Form";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
