using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    partial class ToastMessenger
    {
        private System.ComponentModel.IContainer components;
        private XScrollLabel TextMessage;
        private XButton BtnExit;
        private XPictureBox pBoxNotifKind;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.TextMessage = new XScrollLabel();
            this.BtnExit = new XButton();
            this.pBoxNotifKind = new XPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxNotifKind)).BeginInit();
            this.SuspendLayout();
            // 
            // TextMessage
            // 
            this.TextMessage.BorderColor = Color.FromArgb(105, 105, 105);
            this.TextMessage.Bullet = "";
            this.TextMessage.EmptyWidthTolerance = 100F;
            this.TextMessage.ErrorForeColor = Color.Red;
            this.TextMessage.Font = new Font("Tahoma", 9F);
            this.TextMessage.Location = new Point(-15, -15);
            this.TextMessage.Name = "TextMessage";
            this.TextMessage.Size = new Size(100, 96);
            this.TextMessage.SuccessForeColor = Color.Green;
            this.TextMessage.TabIndex = 0;
            this.TextMessage.TabStop = false;
            this.TextMessage.TextLines = new TextLine[0];
            this.TextMessage.TextMargins = new Margins(2, 2, 2, 2);
            this.TextMessage.WarningForeColor = Color.FromArgb(153, 35, 22);
            // 
            // BtnExit
            // 
            this.BtnExit.Font = new Font("Tahoma", 9F);
            this.BtnExit.ForeColor = Color.FromArgb(0, 0, 0);
            this.BtnExit.Location = new Point(80, 23);
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.Size = new Size(44, 78);
            this.BtnExit.TabIndex = 1;
            this.BtnExit.UseVisualStyleBackColor = true;
            this.BtnExit.Click += new System.EventHandler(this.BtnExit_Click);
            // 
            // pBoxNotifKind
            // 
            this.pBoxNotifKind.BackColor = Color.Transparent;
            this.pBoxNotifKind.Location = new Point(174, 23);
            this.pBoxNotifKind.Name = "pBoxNotifKind";
            this.pBoxNotifKind.Size = new Size(64, 64);
            this.pBoxNotifKind.TabIndex = 2;
            this.pBoxNotifKind.TabStop = false;
            // 
            // ToastMessenger
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.pBoxNotifKind);
            this.Controls.Add(this.BtnExit);
            this.Controls.Add(this.TextMessage);
            this.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.Name = "ToastMessenger";
            this.Size = new Size(638, 455);
            ((System.ComponentModel.ISupportInitialize)(this.pBoxNotifKind)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
