namespace Ralsanex.FastReporter.iOLM
{
    partial class ApplyConfigurationDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplyConfigurationDialog));
            this.CancelApplyConfigButton = new System.Windows.Forms.Button();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.configurationFilesGrid = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            ((System.ComponentModel.ISupportInitialize)(this.configurationFilesGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // CancelApplyConfigButton
            // 
            resources.ApplyResources(this.CancelApplyConfigButton, "CancelApplyConfigButton");
            this.CancelApplyConfigButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelApplyConfigButton.Name = "CancelApplyConfigButton";
            this.CancelApplyConfigButton.UseVisualStyleBackColor = true;
            this.CancelApplyConfigButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ApplyButton
            // 
            resources.ApplyResources(this.ApplyButton, "ApplyButton");
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // BrowseButton
            // 
            resources.ApplyResources(this.BrowseButton, "BrowseButton");
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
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
            // ApplyConfigurationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.CancelApplyConfigButton);
            this.Controls.Add(this.configurationFilesGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.KeyPreview = true;
            this.Name = "ApplyConfigurationDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ApplyConfigurationDialog_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ApplyConfigurationDialog_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.configurationFilesGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button CancelApplyConfigButton;
        private System.Windows.Forms.Button ApplyButton;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.Button OKButton;
    }
}
