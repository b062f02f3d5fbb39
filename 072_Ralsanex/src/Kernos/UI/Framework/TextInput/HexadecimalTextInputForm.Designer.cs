using Ralsanex.Kernos.UI.Framework.TextInput.Properties;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    internal partial class HexadecimalTextInputForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.m_standardValueEditionControl = new Ralsanex.Selnerix.UI.Framework.TextInput.StandardValueEditionControl();
            this.m_hexadecimalKeypadControl = new Ralsanex.Selnerix.UI.Framework.TextInput.HexadecimalKeypadControl();
            this.m_rangeInputInformationControl = new Ralsanex.Kernos.UI.Framework.TextInput.RangeInputInformationControl();
            this.m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnOK = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // m_standardValueEditionControl
            // 
            this.m_standardValueEditionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_standardValueEditionControl.BackColor = System.Drawing.Color.Transparent;
            this.m_standardValueEditionControl.Location = new System.Drawing.Point(12, 12);
            this.m_standardValueEditionControl.Name = "m_standardValueEditionControl";
            this.m_standardValueEditionControl.Size = new System.Drawing.Size(328, 54);
            this.m_standardValueEditionControl.TabIndex = 2;
            this.m_standardValueEditionControl.TitleLabelText = "Value";
            // 
            // m_hexadecimalKeypadControl
            // 
            this.m_hexadecimalKeypadControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_hexadecimalKeypadControl.BackColor = System.Drawing.Color.Transparent;
            this.m_hexadecimalKeypadControl.ColonButtonEnabled = false;
            this.m_hexadecimalKeypadControl.Location = new System.Drawing.Point(34, 114);
            this.m_hexadecimalKeypadControl.Name = "m_hexadecimalKeypadControl";
            this.m_hexadecimalKeypadControl.Size = new System.Drawing.Size(280, 235);
            this.m_hexadecimalKeypadControl.TabIndex = 3;
            // 
            // m_rangeInputInformationControl
            // 
            this.m_rangeInputInformationControl.BackColor = System.Drawing.Color.Transparent;
            this.m_rangeInputInformationControl.Location = new System.Drawing.Point(12, 63);
            this.m_rangeInputInformationControl.Name = "m_rangeInputInformationControl";
            this.m_rangeInputInformationControl.Size = new System.Drawing.Size(210, 45);
            this.m_rangeInputInformationControl.TabIndex = 6;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.AvsRegistrationName = null;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCancel.Location = new System.Drawing.Point(242, 367);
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
            this.m_btnOK.Location = new System.Drawing.Point(141, 367);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(95, 32);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // HexadecimalTextInputForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(348, 411);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_standardValueEditionControl);
            this.Controls.Add(this.m_hexadecimalKeypadControl);
            this.Controls.Add(this.m_rangeInputInformationControl);
            this.Name = "HexadecimalTextInputForm";
            this.Text = "Integer Text Input Form";
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Selnerix.UI.Framework.TextInput.StandardValueEditionControl m_standardValueEditionControl;
        private Ralsanex.Selnerix.UI.Framework.TextInput.HexadecimalKeypadControl m_hexadecimalKeypadControl;
        private Ralsanex.Kernos.UI.Framework.TextInput.RangeInputInformationControl m_rangeInputInformationControl;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnCancel;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnOK;
    }
}
