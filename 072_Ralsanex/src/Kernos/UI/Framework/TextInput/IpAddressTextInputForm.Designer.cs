namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    partial class IpAddressTextInputForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ipAddressEditionControl = new Ralsanex.Kernos.UI.Framework.TextInput.IpAddressEditionControl();
            this.m_ipAddressKeypadControl = new DecimalKeypadControl();
            this.m_rangeInputInformationControl = new Ralsanex.Kernos.UI.Framework.TextInput.RangeInputInformationControl();
            this.m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnOK = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // m_ipAddressEditionControl
            // 
            this.m_ipAddressEditionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ipAddressEditionControl.BackColor = System.Drawing.Color.Transparent;
            this.m_ipAddressEditionControl.Location = new System.Drawing.Point(12, 12);
            this.m_ipAddressEditionControl.Name = "m_ipAddressEditionControl";
            this.m_ipAddressEditionControl.Size = new System.Drawing.Size(379, 91);
            this.m_ipAddressEditionControl.TabIndex = 2;
            this.m_ipAddressEditionControl.TitleLabelText = "IP Address";
            // 
            // m_ipAddressKeypadControl
            // 
            this.m_ipAddressKeypadControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ipAddressKeypadControl.BackColor = System.Drawing.Color.Transparent;
            this.m_ipAddressKeypadControl.DotButtonEnabled = true;
            this.m_ipAddressKeypadControl.Location = new System.Drawing.Point(85, 162);
            this.m_ipAddressKeypadControl.Name = "m_ipAddressKeypadControl";
            this.m_ipAddressKeypadControl.PlusMinusButtonEnabled = true;
            this.m_ipAddressKeypadControl.Size = new System.Drawing.Size(234, 189);
            this.m_ipAddressKeypadControl.TabIndex = 3;
            // 
            // m_rangeInputInformationControl
            // 
            this.m_rangeInputInformationControl.BackColor = System.Drawing.Color.Transparent;
            this.m_rangeInputInformationControl.Location = new System.Drawing.Point(12, 109);
            this.m_rangeInputInformationControl.Name = "m_rangeInputInformationControl";
            this.m_rangeInputInformationControl.Size = new System.Drawing.Size(232, 47);
            this.m_rangeInputInformationControl.TabIndex = 6;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.AvsRegistrationName = null;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCancel.Location = new System.Drawing.Point(296, 376);
            this.m_btnCancel.Name = "m_btnCancel";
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
            this.m_btnOK.Location = new System.Drawing.Point(195, 376);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(95, 32);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // IpAddressTextInputForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(402, 420);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_ipAddressEditionControl);
            this.Controls.Add(this.m_ipAddressKeypadControl);
            this.Controls.Add(this.m_rangeInputInformationControl);
            this.Name = "IpAddressTextInputForm";
            this.Text = "IP Address Text Input Form";
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Kernos.UI.Framework.TextInput.IpAddressEditionControl m_ipAddressEditionControl;
        private Ralsanex.Kernos.UI.Framework.TextInput.DecimalKeypadControl m_ipAddressKeypadControl;
        private Ralsanex.Kernos.UI.Framework.TextInput.RangeInputInformationControl m_rangeInputInformationControl;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnOK;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnCancel;
    }
}
