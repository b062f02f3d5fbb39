namespace Ralsanex.Protocol.Client.TopologyFeature
{
    partial class TopologyPushDownButtonControl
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
            this.m_pushDownButton = new Ralsanex.Protocol.Application.UI.PushdownButton();
            this.m_label = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            // 
            // m_pushDownButton
            // 
            this.m_pushDownButton.BackColor = System.Drawing.Color.Transparent;
            this.m_pushDownButton.CheckedBackColor = System.Drawing.Color.FromArgb(255, 181, 68);
            this.m_pushDownButton.CheckedBorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            this.m_pushDownButton.Location = new System.Drawing.Point(15, 0);
            this.m_pushDownButton.Name = "m_pushDownButton";
            this.m_pushDownButton.Size = new System.Drawing.Size(55, 55);
            this.m_pushDownButton.TabIndex = 0;
            this.m_pushDownButton.TabStop = true;
            // 
            // m_label
            // 
            this.m_label.AvsRegistrationName = "m_label";
            this.m_label.BackColor = System.Drawing.Color.Transparent;
            this.m_label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_label.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_label.Location = new System.Drawing.Point(0, 59);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(85, 15);
            this.m_label.TabIndex = 0;
            this.m_label.Text = "Topology";
            this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TopologyPushDownButtonControl
            // 
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_pushDownButton);
            this.Controls.Add(this.m_label);
            this.Name = "TopologyPushDownButtonControl";
            this.Size = new System.Drawing.Size(85, 75);
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.Protocol.Application.UI.PushdownButton m_pushDownButton;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_label;
    }
}
