namespace Ralsanex.Protocol.Client.TopologyFeature
{
    partial class TopologyModifyStructurePage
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
            this.m_topologySelectionAppControl = new TopologySelectionAppControl();
            this.SuspendLayout();
            // 
            // m_topologySelectionAppControl
            // 
            this.m_topologySelectionAppControl.Location = new System.Drawing.Point(0, 5);
            this.m_topologySelectionAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // TopologyModifyStructurePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_topologySelectionAppControl);
            this.Name = "TopologyModifyStructurePage";
            this.Size = new System.Drawing.Size(510, 85);
            this.ResumeLayout(false);
        }

        #endregion

        private TopologySelectionAppControl m_topologySelectionAppControl;
    }
}
