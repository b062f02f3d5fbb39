namespace Ralsanex.Protocol.Client.TopologyFeature
{
    partial class TopologySelectionAppControl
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
            this.m_topologyFlowPanel = new TopologyFlowLayoutPanel();
            this.m_label = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            // 
            // m_topologyFlowPanel
            // 
            this.m_topologyFlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_topologyFlowPanel.Location = new System.Drawing.Point(0, 17);
            this.m_topologyFlowPanel.GradientEndColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_topologyFlowPanel.GradientStartColor = System.Drawing.Color.FromArgb(205, 220, 235);
            this.m_topologyFlowPanel.GradientHeight = 65;
            this.m_topologyFlowPanel.Name = "m_topologyFlowPanel";
            this.m_topologyFlowPanel.Size = new System.Drawing.Size(515, 90);
            this.m_topologyFlowPanel.TabIndex = 0;
            this.m_topologyFlowPanel.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // m_label
            // 
            this.m_label.AvsRegistrationName = "m_label";
            this.m_label.BackColor = System.Drawing.Color.Transparent;
            this.m_label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_label.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_label.Location = new System.Drawing.Point(3, -1);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(65, 15);
            this.m_label.TabIndex = 0;
            this.m_label.Text = "Topology";
            this.m_label.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // TopologySelectionAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_topologyFlowPanel);
            this.Controls.Add(this.m_label);
            this.MinimumSize = new System.Drawing.Size(40, 40);
            this.Name = "TopologySelectionAppControl";
            this.Size = new System.Drawing.Size(515, 110);
            this.ResumeLayout(false);
        }

        #endregion

        private TopologyFlowLayoutPanel m_topologyFlowPanel;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_label;
    }
}
