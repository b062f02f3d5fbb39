namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
    partial class LoopbackConfiguration
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSelectAndApplyConfig;
        private C1.Win.C1FlexGrid.C1FlexGrid configurationFilesGrid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblStatusMessage;
        private System.Windows.Forms.CheckBox chkAppyConfig;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoopbackConfiguration));
            this.btnSelectAndApplyConfig = new System.Windows.Forms.Button();
            this.configurationFilesGrid = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkAppyConfig = new System.Windows.Forms.CheckBox();
            this.lblStatusMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.configurationFilesGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSelectAndApplyConfig
            // 
            resources.ApplyResources(this.btnSelectAndApplyConfig, "btnSelectAndApplyConfig");
            this.btnSelectAndApplyConfig.Name = "btnSelectAndApplyConfig";
            this.btnSelectAndApplyConfig.UseVisualStyleBackColor = true;
            this.btnSelectAndApplyConfig.Click += new System.EventHandler(this.btnSelectAndApplyConfig_Click);
            // 
            // configurationFilesGrid
            // 
            resources.ApplyResources(this.configurationFilesGrid, "configurationFilesGrid");
            this.configurationFilesGrid.AutoGenerateColumns = false;
            this.configurationFilesGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.configurationFilesGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.configurationFilesGrid.Name = "configurationFilesGrid";
            this.configurationFilesGrid.Rows.Count = 13;
            this.configurationFilesGrid.Rows.DefaultSize = 18;
            this.configurationFilesGrid.ShowSort = false;
            this.configurationFilesGrid.StyleInfo = resources.GetString("configurationFilesGrid.StyleInfo");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkAppyConfig);
            this.panel1.Controls.Add(this.lblStatusMessage);
            this.panel1.Controls.Add(this.configurationFilesGrid);
            this.panel1.Controls.Add(this.btnSelectAndApplyConfig);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chkAppyConfig
            // 
            resources.ApplyResources(this.chkAppyConfig, "chkAppyConfig");
            this.chkAppyConfig.Name = "chkAppyConfig";
            this.chkAppyConfig.UseVisualStyleBackColor = true;
            this.chkAppyConfig.CheckedChanged += new System.EventHandler(this.chkAppyConfig_CheckedChanged);
            // 
            // lblStatusMessage
            // 
            resources.ApplyResources(this.lblStatusMessage, "lblStatusMessage");
            this.lblStatusMessage.ForeColor = System.Drawing.Color.Blue;
            this.lblStatusMessage.Name = "lblStatusMessage";
            // 
            // LoopbackConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.Name = "LoopbackConfiguration";
            ((System.ComponentModel.ISupportInitialize)(this.configurationFilesGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
