namespace Ralsanex.Platform.UpdateManager.License
{
    partial class EULAViews
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Kernos.Windows.Controls.XRadioButton m_rbtnAcceptLicense;
        private Kernos.Windows.Controls.XRadioButton m_rbtnDoNotAccept;
        private System.Windows.Forms.RichTextBox m_tbLicense;
        private Kernos.Windows.Controls.XButton m_btnPrint;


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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_rbtnAcceptLicense = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_rbtnDoNotAccept = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_tbLicense = new System.Windows.Forms.RichTextBox();
            this.m_btnPrint = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // m_rbtnAcceptLicense
            // 
            this.m_rbtnAcceptLicense.AutoSize = true;
            this.m_rbtnAcceptLicense.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rbtnAcceptLicense.Checked = true;
            this.m_rbtnAcceptLicense.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnAcceptLicense.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rbtnAcceptLicense.Location = new System.Drawing.Point(16, 227);
            this.m_rbtnAcceptLicense.Name = "m_rbtnAcceptLicense";
            this.m_rbtnAcceptLicense.Size = new System.Drawing.Size(276, 20);
            this.m_rbtnAcceptLicense.TabIndex = 1;
            this.m_rbtnAcceptLicense.TabStop = true;
            this.m_rbtnAcceptLicense.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.EULA_AcceptTerms;
            this.m_rbtnAcceptLicense.UseVisualStyleBackColor = true;
            this.m_rbtnAcceptLicense.CheckedChanged += new System.EventHandler(this.m_rbtnAcceptLicense_CheckedChanged);
            // 
            // m_rbtnDoNotAccept
            // 
            this.m_rbtnDoNotAccept.AutoSize = true;
            this.m_rbtnDoNotAccept.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rbtnDoNotAccept.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnDoNotAccept.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rbtnDoNotAccept.Location = new System.Drawing.Point(16, 251);
            this.m_rbtnDoNotAccept.Name = "m_rbtnDoNotAccept";
            this.m_rbtnDoNotAccept.Size = new System.Drawing.Size(316, 20);
            this.m_rbtnDoNotAccept.TabIndex = 2;
            this.m_rbtnDoNotAccept.TabStop = true;
            this.m_rbtnDoNotAccept.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.EULA_DonotAcceptTerms;
            this.m_rbtnDoNotAccept.UseVisualStyleBackColor = true;
            this.m_rbtnDoNotAccept.CheckedChanged += new System.EventHandler(this.m_rbtnDoAcceptLicense_CheckedChanged);
            // 
            // m_tbLicense
            // 
            this.m_tbLicense.Location = new System.Drawing.Point(16, 21);
            this.m_tbLicense.Name = "m_tbLicense";
            this.m_tbLicense.ReadOnly = true;
            this.m_tbLicense.Size = new System.Drawing.Size(469, 191);
            this.m_tbLicense.TabIndex = 3;
            this.m_tbLicense.Text = "";
            // 
            // m_btnPrint
            // 
            this.m_btnPrint.ControlID = null;
            this.m_btnPrint.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnPrint.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnPrint.Location = new System.Drawing.Point(385, 227);
            this.m_btnPrint.Name = "m_btnPrint";
            this.m_btnPrint.Size = new System.Drawing.Size(100, 35);
            this.m_btnPrint.TabIndex = 13;
            this.m_btnPrint.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.EULA_Print;
            this.m_btnPrint.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnPrint.UseVisualStyleBackColor = true;
            this.m_btnPrint.WaitForUpdate = false;
            this.m_btnPrint.WaitForUpdateTimeout = 1000;
            this.m_btnPrint.Click += new System.EventHandler(this.m_btnPrint_Click);
            // 
            // EULAViews
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Controls.Add(this.m_tbLicense);
            this.Controls.Add(this.m_rbtnDoNotAccept);
            this.Controls.Add(this.m_rbtnAcceptLicense);
            this.Controls.Add(this.m_btnPrint);
            this.Name = "EULAViews";
            this.Size = new System.Drawing.Size(500, 295);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
