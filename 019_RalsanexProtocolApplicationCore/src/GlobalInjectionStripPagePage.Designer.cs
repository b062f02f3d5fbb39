namespace Ralsanex.Protocol.Application.Core
{
    partial class GlobalInjectionStripPagePage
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
            this.m_errorInjectionStripControl = new Ralsanex.Protocol.Application.UI.ErrorInjectionStripControl();
            this.SuspendLayout();
            // 
            // m_errorInjectionStripControl
            // 
            this.m_errorInjectionStripControl.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_errorInjectionStripControl.ContinuousInjectionMode = false;
            this.m_errorInjectionStripControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_errorInjectionStripControl.Location = new System.Drawing.Point(0, 0);
            this.m_errorInjectionStripControl.Name = "m_errorInjectionStripControl";
            this.m_errorInjectionStripControl.Size = new System.Drawing.Size(293, 48);
            this.m_errorInjectionStripControl.TabIndex = 1;
            // 
            // GlobalInjectionStripPagePage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_errorInjectionStripControl);
            this.Name = "GlobalInjectionStripPagePage";
            this.Size = new System.Drawing.Size(293, 48);
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.Protocol.Application.UI.ErrorInjectionStripControl m_errorInjectionStripControl;
    }
}
