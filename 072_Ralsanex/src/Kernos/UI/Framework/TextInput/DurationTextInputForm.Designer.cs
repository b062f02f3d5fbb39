using System.ComponentModel;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    partial class DurationTextInputForm
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_durationEditionControl = new DurationEditionControl();
            this.m_durationKeypadControl = new DecimalKeypadControl();
            this.m_rangeInputInformationControl = new RangeInputInformationControl();
            this.m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnOK = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // m_durationEditionControl
            // 
            this.m_durationEditionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_durationEditionControl.BackColor = System.Drawing.Color.Transparent;
            this.m_durationEditionControl.Location = new System.Drawing.Point(11, 12);
            this.m_durationEditionControl.Name = "m_durationEditionControl";
            this.m_durationEditionControl.Size = new System.Drawing.Size(349, 108);
            this.m_durationEditionControl.TabIndex = 2;
            this.m_durationEditionControl.TitleLabelText = "Duration";
            // 
            // m_durationKeypadControl
            // 
            this.m_durationKeypadControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_durationKeypadControl.BackColor = System.Drawing.Color.Transparent;
            this.m_durationKeypadControl.DotButtonEnabled = true;
            this.m_durationKeypadControl.Location = new System.Drawing.Point(70, 179);
            this.m_durationKeypadControl.Name = "m_durationKeypadControl";
            this.m_durationKeypadControl.PlusMinusButtonEnabled = true;
            this.m_durationKeypadControl.Size = new System.Drawing.Size(272, 189);
            this.m_durationKeypadControl.TabIndex = 3;
            // 
            // m_rangeInputInformationControl
            // 
            this.m_rangeInputInformationControl.BackColor = System.Drawing.Color.Transparent;
            this.m_rangeInputInformationControl.Location = new System.Drawing.Point(12, 126);
            this.m_rangeInputInformationControl.Name = "m_rangeInputInformationControl";
            this.m_rangeInputInformationControl.Size = new System.Drawing.Size(232, 47);
            this.m_rangeInputInformationControl.TabIndex = 6;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.AvsRegistrationName = null;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCancel.Location = new System.Drawing.Point(265, 386);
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
            this.m_btnOK.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnOK.Location = new System.Drawing.Point(164, 386);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.RepeatKeyboardClick = false;
            this.m_btnOK.RepeatMouseClick = false;
            this.m_btnOK.Size = new System.Drawing.Size(95, 32);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // DurationTextInputForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(371, 430);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_durationEditionControl);
            this.Controls.Add(this.m_durationKeypadControl);
            this.Controls.Add(this.m_rangeInputInformationControl);
            this.Name = "DurationTextInputForm";
            this.Text = "IP Address Text Input Form";
            this.ResumeLayout(false);

        }

        private DurationEditionControl m_durationEditionControl;
        private DecimalKeypadControl m_durationKeypadControl;
        private RangeInputInformationControl m_rangeInputInformationControl;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnCancel;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnOK;
    }
}
