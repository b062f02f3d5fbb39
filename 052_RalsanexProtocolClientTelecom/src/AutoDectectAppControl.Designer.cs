namespace Ralsanex.Protocol.Client.Telecom
{
    partial class AutoDectectAppControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_btnAutoDetect = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // m_btnAutoDetect
            // 
            this.m_btnAutoDetect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnAutoDetect.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnAutoDetect.AnimationFrameDuration = 100;
            this.m_btnAutoDetect.AnimationOnClick = false;
            this.m_btnAutoDetect.AvsRegistrationName = "m_btnAutoDetect";
            this.m_btnAutoDetect.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnAutoDetect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnAutoDetect.Location = new System.Drawing.Point(8, 9);
            this.m_btnAutoDetect.Name = "m_btnAutoDetect";
            this.m_btnAutoDetect.NumberOfAnimationFrames = 10;
            this.m_btnAutoDetect.RepeatKeyboardClick = false;
            this.m_btnAutoDetect.RepeatMouseClick = false;
            this.m_btnAutoDetect.Size = new System.Drawing.Size(108, 37);
            this.m_btnAutoDetect.TabIndex = 0;
            this.m_btnAutoDetect.Text = "Auto-Detect";
            this.m_btnAutoDetect.UseVisualStyleBackColor = true;
            this.m_btnAutoDetect.Click += new System.EventHandler(this.OnBtnAutoDetectClick);
            // 
            // AutoDectectAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_btnAutoDetect);
            this.Name = "AutoDectectAppControl";
            this.Size = new System.Drawing.Size(124, 54);
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XButton m_btnAutoDetect;
    }
}
