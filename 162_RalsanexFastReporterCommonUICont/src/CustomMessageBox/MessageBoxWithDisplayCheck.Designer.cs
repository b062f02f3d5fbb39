namespace Ralsanex.FastReporter.Common.UI.Controls.CustomMessageBox
{
    partial class MessageBoxWithDisplayCheck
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxWithDisplayCheck));
            this.lblText = new System.Windows.Forms.Label();
            this.chk_displayMessage = new System.Windows.Forms.CheckBox();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.btn_OKtoAll = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            this.lblText.TextChanged += new System.EventHandler(this.lblText_TextChanged);
            // 
            // chk_displayMessage
            // 
            resources.ApplyResources(this.chk_displayMessage, "chk_displayMessage");
            this.chk_displayMessage.Name = "chk_displayMessage";
            this.chk_displayMessage.UseVisualStyleBackColor = true;
            this.chk_displayMessage.CheckedChanged += new System.EventHandler(this.chk_displayMessage_CheckedChanged);
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // btn_OKtoAll
            // 
            resources.ApplyResources(this.btn_OKtoAll, "btn_OKtoAll");
            this.btn_OKtoAll.Name = "btn_OKtoAll";
            this.btn_OKtoAll.UseVisualStyleBackColor = true;
            this.btn_OKtoAll.Click += new System.EventHandler(this.btn_OKtoAll_Click);
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // MessageBoxWithDisplayCheck
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.chk_displayMessage);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.btn_OKtoAll);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxWithDisplayCheck";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.CheckBox chk_displayMessage;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Button btn_OKtoAll;
        private System.Windows.Forms.Button btn_OK;

    }
}
