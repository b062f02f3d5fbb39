namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
    public partial class LoopbackSummary
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlLinkView;
        private System.Windows.Forms.GroupBox grbLoopfileCreationSummary;
        private System.Windows.Forms.GroupBox grpBoxSummary;
        private System.Windows.Forms.Panel pnlSummary;
        private System.Windows.Forms.Panel pnlFolderPath;
        private System.Windows.Forms.TextBox txtFolderPath;
        private System.Windows.Forms.Label lblFolderPath;
        private System.Windows.Forms.Panel pnlLinkViewMessage;
        private System.Windows.Forms.Label lblLInkViewMessage;
        private System.Windows.Forms.Panel pnlFibers;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnSetTolerance;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoopbackSummary));
            this.pnlLinkView = new System.Windows.Forms.Panel();
            this.pnlFibers = new System.Windows.Forms.Panel();
            this.pnlLinkViewMessage = new System.Windows.Forms.Panel();
            this.lblLInkViewMessage = new System.Windows.Forms.Label();
            this.grbLoopfileCreationSummary = new System.Windows.Forms.GroupBox();
            this.pnlFolderPath = new System.Windows.Forms.Panel();
            this.btnSetTolerance = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.txtFolderPath = new System.Windows.Forms.TextBox();
            this.lblFolderPath = new System.Windows.Forms.Label();
            this.pnlSummary = new System.Windows.Forms.Panel();
            this.grpBoxSummary = new System.Windows.Forms.GroupBox();
            this.pnlLinkView.SuspendLayout();
            this.pnlLinkViewMessage.SuspendLayout();
            this.grbLoopfileCreationSummary.SuspendLayout();
            this.pnlFolderPath.SuspendLayout();
            this.grpBoxSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLinkView
            // 
            resources.ApplyResources(this.pnlLinkView, "pnlLinkView");
            this.pnlLinkView.Controls.Add(this.pnlFibers);
            this.pnlLinkView.Controls.Add(this.pnlLinkViewMessage);
            this.pnlLinkView.Name = "pnlLinkView";
            // 
            // pnlFibers
            // 
            resources.ApplyResources(this.pnlFibers, "pnlFibers");
            this.pnlFibers.Name = "pnlFibers";
            // 
            // pnlLinkViewMessage
            // 
            resources.ApplyResources(this.pnlLinkViewMessage, "pnlLinkViewMessage");
            this.pnlLinkViewMessage.Controls.Add(this.lblLInkViewMessage);
            this.pnlLinkViewMessage.Name = "pnlLinkViewMessage";
            // 
            // lblLInkViewMessage
            // 
            resources.ApplyResources(this.lblLInkViewMessage, "lblLInkViewMessage");
            this.lblLInkViewMessage.Name = "lblLInkViewMessage";
            // 
            // grbLoopfileCreationSummary
            // 
            resources.ApplyResources(this.grbLoopfileCreationSummary, "grbLoopfileCreationSummary");
            this.grbLoopfileCreationSummary.Controls.Add(this.pnlFolderPath);
            this.grbLoopfileCreationSummary.Controls.Add(this.pnlSummary);
            this.grbLoopfileCreationSummary.Name = "grbLoopfileCreationSummary";
            this.grbLoopfileCreationSummary.TabStop = false;
            // 
            // pnlFolderPath
            // 
            resources.ApplyResources(this.pnlFolderPath, "pnlFolderPath");
            this.pnlFolderPath.Controls.Add(this.btnSetTolerance);
            this.pnlFolderPath.Controls.Add(this.btnExport);
            this.pnlFolderPath.Controls.Add(this.txtFolderPath);
            this.pnlFolderPath.Controls.Add(this.lblFolderPath);
            this.pnlFolderPath.Name = "pnlFolderPath";
            // 
            // btnSetTolerance
            // 
            resources.ApplyResources(this.btnSetTolerance, "btnSetTolerance");
            this.btnSetTolerance.Name = "btnSetTolerance";
            this.btnSetTolerance.UseVisualStyleBackColor = true;
            this.btnSetTolerance.Click += new System.EventHandler(this.btnSetTolerance_Click);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // txtFolderPath
            // 
            resources.ApplyResources(this.txtFolderPath, "txtFolderPath");
            this.txtFolderPath.Name = "txtFolderPath";
            // 
            // lblFolderPath
            // 
            resources.ApplyResources(this.lblFolderPath, "lblFolderPath");
            this.lblFolderPath.Name = "lblFolderPath";
            // 
            // pnlSummary
            // 
            resources.ApplyResources(this.pnlSummary, "pnlSummary");
            this.pnlSummary.Name = "pnlSummary";
            // 
            // grpBoxSummary
            // 
            resources.ApplyResources(this.grpBoxSummary, "grpBoxSummary");
            this.grpBoxSummary.Controls.Add(this.pnlLinkView);
            this.grpBoxSummary.Controls.Add(this.grbLoopfileCreationSummary);
            this.grpBoxSummary.Name = "grpBoxSummary";
            this.grpBoxSummary.TabStop = false;
            // 
            // LoopbackSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxSummary);
            this.Name = "LoopbackSummary";
            this.pnlLinkView.ResumeLayout(false);
            this.pnlLinkViewMessage.ResumeLayout(false);
            this.pnlLinkViewMessage.PerformLayout();
            this.grbLoopfileCreationSummary.ResumeLayout(false);
            this.pnlFolderPath.ResumeLayout(false);
            this.pnlFolderPath.PerformLayout();
            this.grpBoxSummary.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
