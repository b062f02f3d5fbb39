namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    public partial class LanguageSelectionForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpboxLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cboSelectLanguage;
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpboxLanguage = new System.Windows.Forms.GroupBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cboSelectLanguage = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpboxLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpboxLanguage
            // 
            this.grpboxLanguage.Controls.Add(this.lblLanguage);
            this.grpboxLanguage.Controls.Add(this.cboSelectLanguage);
            this.grpboxLanguage.Location = new System.Drawing.Point(9, 11);
            this.grpboxLanguage.Name = "grpboxLanguage";
            this.grpboxLanguage.Size = new System.Drawing.Size(363, 54);
            this.grpboxLanguage.TabIndex = 17;
            this.grpboxLanguage.TabStop = false;
            this.grpboxLanguage.Text = "Language";
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(6, 25);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(190, 13);
            this.lblLanguage.TabIndex = 11;
            this.lblLanguage.Text = "Please select language for Application.";
            // 
            // cboSelectLanguage
            // 
            this.cboSelectLanguage.FormattingEnabled = true;
            this.cboSelectLanguage.Items.AddRange(new object[]
            {
                "Default",
                "German",
                "French",
                "Russian",
                "Spanish",
                "Chinese (Simplified)",
                "Chinese (Traditional)",
                "Japanese"
            });
            this.cboSelectLanguage.Location = new System.Drawing.Point(212, 22);
            this.cboSelectLanguage.Name = "cboSelectLanguage";
            this.cboSelectLanguage.Size = new System.Drawing.Size(140, 21);
            this.cboSelectLanguage.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(305, 152);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 25);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // LanguageSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 186);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpboxLanguage);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LanguageSelectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Language Selection Form";
            this.Load += new System.EventHandler(this.LanguageSelectionForm_Load);
            this.grpboxLanguage.ResumeLayout(false);
            this.grpboxLanguage.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
