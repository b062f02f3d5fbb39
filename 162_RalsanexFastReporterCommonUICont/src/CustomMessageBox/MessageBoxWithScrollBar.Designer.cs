namespace Ralsanex.FastReporter.Common.UI.Controls.CustomMessageBox
{
    partial class MessageBoxWithScrollBar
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnDetails = new System.Windows.Forms.Button();
            this.pnlFilesList = new System.Windows.Forms.Panel();
            this.lblFilesList = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pnlFilesList
            // 
            this.pnlFilesList.AutoScroll = true;
            this.pnlFilesList.BackColor = this.BackColor;
            this.pnlFilesList.Controls.Add(this.lblFilesList);
            this.pnlFilesList.Name = "pnlFilesList";
            this.pnlFilesList.Size = new System.Drawing.Size(449, 100);
            this.pnlFilesList.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(11, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(35, 13);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "label1";
            // 
            // lblFilesList
            // 
            this.lblFilesList.AutoSize = true;
            this.lblFilesList.Location = new System.Drawing.Point(11, 9);
            this.lblFilesList.Name = "lblFilesList";
            this.lblFilesList.Size = new System.Drawing.Size(35, 13);
            this.lblFilesList.TabIndex = 0;
            this.lblFilesList.Text = " ";
            // 
            // btnDetails
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.TabIndex = 1;
            this.btnDetails.Text = Ralsanex.FastReporter.Common.Properties.Resources.Details;
            this.btnDetails.UseVisualStyleBackColor = true;
            // 
            // MessageBoxWithScrollBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 150);
            this.Size = new System.Drawing.Size(540, 150);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxWithScrollBar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;           
            this.Resize += new System.EventHandler(this.MessageBoxWithScrollBar_Resize);
            this.KeyPreview = true;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MessageBoxWithScrollBar_KeyPress);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MessageBoxWithScrollBar";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Label message
        /// </summary>
        private System.Windows.Forms.Label lblMessage;

        /// <summary>
        /// Button to display files in the current session location
        /// </summary>
        private System.Windows.Forms.Button btnDetails;
        
        /// <summary>
        /// Panel to show files list
        /// </summary>
        private System.Windows.Forms.Panel pnlFilesList;

        /// <summary>
        /// Label which shows files list
        /// </summary>
        private System.Windows.Forms.Label lblFilesList;

    }
}
