namespace Ralsanex.FastReporter.OltsPlug.UserInterface
{
    internal partial class ApplyConfiguration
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplyConfiguration));
            this.c1FlexGrid1 = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.btnDelete = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.CancelApplyConfigButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1FlexGrid1
            // 
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.AutoGenerateColumns = false;
            this.c1FlexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.Count = 1;
            this.c1FlexGrid1.Rows.DefaultSize = 18;
            this.c1FlexGrid1.ScrollTips = true;
            this.c1FlexGrid1.ShowCellLabels = true;
            this.c1FlexGrid1.StyleInfo = resources.GetString("c1FlexGrid1.StyleInfo");
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // BrowseButton
            // 
            resources.ApplyResources(this.BrowseButton, "BrowseButton");
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // ApplyButton
            // 
            resources.ApplyResources(this.ApplyButton, "ApplyButton");
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // CancelApplyConfigButton
            // 
            resources.ApplyResources(this.CancelApplyConfigButton, "CancelApplyConfigButton");
            this.CancelApplyConfigButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelApplyConfigButton.Name = "CancelApplyConfigButton";
            this.CancelApplyConfigButton.UseVisualStyleBackColor = true;
            this.CancelApplyConfigButton.Click += new System.EventHandler(this.CancelApplyConfigButton_Click);
            // 
            // ApplyConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.CancelApplyConfigButton);
            this.Controls.Add(this.c1FlexGrid1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.KeyPreview = true;
            this.Name = "ApplyConfiguration";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ApplyConfiguration_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ApplyConfiguration_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        internal Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid c1FlexGrid1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.Button ApplyButton;
        private System.Windows.Forms.Button CancelApplyConfigButton;
    }
}
