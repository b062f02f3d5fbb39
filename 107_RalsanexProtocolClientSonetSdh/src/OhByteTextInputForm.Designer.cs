namespace Ralsanex.Protocol.Client.SonetSdh
{
	internal partial class OhByteTextInputForm
	{
        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_hexadecimalKeypadControl = new Ralsanex.Selnerix.UI.Framework.TextInput.HexadecimalKeypadControl();
            this.m_rangeInputInformationControl = new Ralsanex.Kernos.UI.Framework.TextInput.RangeInputInformationControl();
            this.m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnOK = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_ohByteEditionControl = new Ralsanex.Protocol.Client.SonetSdh.OhByteEditionControl();
            this.SuspendLayout();
            // 
            // m_hexadecimalKeypadControl
            // 
            this.m_hexadecimalKeypadControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_hexadecimalKeypadControl.BackColor = System.Drawing.Color.Transparent;
            this.m_hexadecimalKeypadControl.ColonButtonEnabled = false;
            this.m_hexadecimalKeypadControl.Location = new System.Drawing.Point(51, 176);
            this.m_hexadecimalKeypadControl.Name = "m_hexadecimalKeypadControl";
            this.m_hexadecimalKeypadControl.Size = new System.Drawing.Size(287, 238);
            this.m_hexadecimalKeypadControl.TabIndex = 3;
            // 
            // m_rangeInputInformationControl
            // 
            this.m_rangeInputInformationControl.BackColor = System.Drawing.Color.Transparent;
            this.m_rangeInputInformationControl.Location = new System.Drawing.Point(12, 123);
            this.m_rangeInputInformationControl.Name = "m_rangeInputInformationControl";
            this.m_rangeInputInformationControl.Size = new System.Drawing.Size(131, 47);
            this.m_rangeInputInformationControl.TabIndex = 6;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.AvsRegistrationName = null;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCancel.Location = new System.Drawing.Point(280, 435);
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
            this.m_btnOK.Location = new System.Drawing.Point(179, 435);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.RepeatKeyboardClick = false;
            this.m_btnOK.RepeatMouseClick = false;
            this.m_btnOK.Size = new System.Drawing.Size(95, 32);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_ohByteEditionControl
            // 
            this.m_ohByteEditionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ohByteEditionControl.BackColor = System.Drawing.Color.Transparent;
            this.m_ohByteEditionControl.Location = new System.Drawing.Point(12, 12);
            this.m_ohByteEditionControl.Name = "m_ohByteEditionControl";
            this.m_ohByteEditionControl.Size = new System.Drawing.Size(363, 105);
            this.m_ohByteEditionControl.TabIndex = 2;
            this.m_ohByteEditionControl.TitleLabelText = "OH Byte   (Hex: 00)";
            // 
            // OhByteTextInputForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 479);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_ohByteEditionControl);
            this.Controls.Add(this.m_hexadecimalKeypadControl);
            this.Controls.Add(this.m_rangeInputInformationControl);
            this.Name = "OhByteTextInputForm";
            this.Text = "IP Address Text Input Form";
            this.ResumeLayout(false);

		}
        #endregion

        private Ralsanex.Kernos.UI.Framework.TextInput.RangeInputInformationControl m_rangeInputInformationControl;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnCancel;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnOK;
        private OhByteEditionControl m_ohByteEditionControl;
        private Ralsanex.Selnerix.UI.Framework.TextInput.HexadecimalKeypadControl m_hexadecimalKeypadControl;
	}
}
