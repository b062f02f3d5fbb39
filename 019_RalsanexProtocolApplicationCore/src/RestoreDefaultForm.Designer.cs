namespace Ralsanex.Protocol.Application.Core
{
    partial class RestoreDefaultForm
    {
        private readonly System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreDefaultForm));
            this.m_chkDisableReminder = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_pictureBox = new System.Windows.Forms.PictureBox();
            this.m_btnNo = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnYes = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblMessage = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.NavigableControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // NavigableControls
            // 
            this.NavigableControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(233)))), ((int)(((byte)(240)))));
            this.NavigableControls.Controls.Add(this.m_chkDisableReminder);
            this.NavigableControls.Controls.Add(this.m_pictureBox);
            this.NavigableControls.Controls.Add(this.m_btnNo);
            this.NavigableControls.Controls.Add(this.m_btnYes);
            this.NavigableControls.Controls.Add(this.m_lblMessage);
            this.NavigableControls.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.NavigableControls.Size = new System.Drawing.Size(347, 105);
            // 
            // m_chkDisableReminder
            // 
            this.m_chkDisableReminder.AvsRegistrationName = null;
            this.m_chkDisableReminder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(233)))), ((int)(((byte)(240)))));
            this.m_chkDisableReminder.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_chkDisableReminder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkDisableReminder.Location = new System.Drawing.Point(11, 54);
            this.m_chkDisableReminder.Name = "m_chkDisableReminder";
            this.m_chkDisableReminder.PaintSelection = false;
            this.m_chkDisableReminder.Size = new System.Drawing.Size(136, 20);
            this.m_chkDisableReminder.TabIndex = 3;
            this.m_chkDisableReminder.Text = "[Disable reminder]";
            this.m_chkDisableReminder.UseVisualStyleBackColor = false;
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.m_pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureBox.Image")));
            this.m_pictureBox.Location = new System.Drawing.Point(9, 9);
            this.m_pictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.Size = new System.Drawing.Size(32, 32);
            this.m_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pictureBox.TabIndex = 9;
            this.m_pictureBox.TabStop = false;
            // 
            // m_btnNo
            // 
            this.m_btnNo.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnNo.AnimationFrameDuration = 100;
            this.m_btnNo.AnimationOnClick = false;
            this.m_btnNo.AvsRegistrationName = null;
            this.m_btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnNo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnNo.Location = new System.Drawing.Point(247, 64);
            this.m_btnNo.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnNo.Name = "m_btnNo";
            this.m_btnNo.NumberOfAnimationFrames = 10;
            this.m_btnNo.RepeatKeyboardClick = false;
            this.m_btnNo.RepeatMouseClick = false;
            this.m_btnNo.Size = new System.Drawing.Size(93, 32);
            this.m_btnNo.TabIndex = 2;
            this.m_btnNo.Text = "[No]";
            this.m_btnNo.UseVisualStyleBackColor = true;
            // 
            // m_btnYes
            // 
            this.m_btnYes.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnYes.AnimationFrameDuration = 100;
            this.m_btnYes.AnimationOnClick = false;
            this.m_btnYes.AvsRegistrationName = null;
            this.m_btnYes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnYes.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnYes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnYes.Location = new System.Drawing.Point(150, 64);
            this.m_btnYes.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnYes.Name = "m_btnYes";
            this.m_btnYes.NumberOfAnimationFrames = 10;
            this.m_btnYes.RepeatKeyboardClick = false;
            this.m_btnYes.RepeatMouseClick = false;
            this.m_btnYes.Size = new System.Drawing.Size(93, 32);
            this.m_btnYes.TabIndex = 1;
            this.m_btnYes.Text = "[Yes]";
            this.m_btnYes.UseVisualStyleBackColor = true;
            // 
            // m_lblMessage
            // 
            this.m_lblMessage.AutoSize = true;
            this.m_lblMessage.AvsRegistrationName = null;
            this.m_lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMessage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMessage.Location = new System.Drawing.Point(50, 18);
            this.m_lblMessage.Margin = new System.Windows.Forms.Padding(0);
            this.m_lblMessage.Name = "m_lblMessage";
            this.m_lblMessage.Size = new System.Drawing.Size(284, 14);
            this.m_lblMessage.TabIndex = 0;
            this.m_lblMessage.Text = "[Do you want to restore factory default settings?]";
            // 
            // RestoreDefaultForm
            // 
            this.AcceptButton = this.m_btnYes;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(233)))), ((int)(((byte)(240)))));
            this.CancelButton = this.m_btnNo;
            this.ClientSize = new System.Drawing.Size(347, 105);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RestoreDefaultForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "[Restore Default]";
            this.NavigableControls.ResumeLayout(false);
            this.NavigableControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox m_pictureBox;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnNo;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnYes;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblMessage;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkDisableReminder;
    }
}
