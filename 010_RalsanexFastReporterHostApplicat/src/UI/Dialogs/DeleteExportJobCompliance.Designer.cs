namespace Ralsanex.FastReporter.HostApplication.UI.Dialogs
{
    internal sealed partial class DeleteExportJobCompliance
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Ralsanex.FastReporter.HostApplication.DockContent.ExtendedGrid cfgTemplate;
        private Ralsanex.FastReporter.Common.UI.Controls.BaseButton btnCancel;
        private Ralsanex.FastReporter.Common.UI.Controls.BaseButton btnOk;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolTip toolTip1;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteExportJobCompliance));
            this.btnCancel = new Ralsanex.FastReporter.Common.UI.Controls.BaseButton();
            this.btnOk = new Ralsanex.FastReporter.Common.UI.Controls.BaseButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cfgTemplate = new Ralsanex.FastReporter.HostApplication.DockContent.ExtendedGrid();
            ((System.ComponentModel.ISupportInitialize)(this.cfgTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.DesktopDirectory;
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            // 
            // cfgTemplate
            // 
            this.cfgTemplate.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.cfgTemplate.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Both;
            this.cfgTemplate.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.cfgTemplate.AutoGenerateColumns = false;
            resources.ApplyResources(this.cfgTemplate, "cfgTemplate");
            this.cfgTemplate.EditOptions = C1.Win.C1FlexGrid.EditFlags.None;
            this.cfgTemplate.ExtendLastCol = true;
            this.cfgTemplate.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.cfgTemplate.MouseDownHappened = false;
            this.cfgTemplate.Name = "cfgTemplate";
            this.cfgTemplate.Rows.Count = 1;
            this.cfgTemplate.Rows.DefaultSize = 18;
            this.cfgTemplate.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cfgTemplate.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.cfgTemplate.ShowCellLabels = true;
            this.cfgTemplate.StyleInfo = resources.GetString("cfgTemplate.StyleInfo");
            this.cfgTemplate.SupportDraggingToLastRow = false;
            this.cfgTemplate.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.cfgTemplate_AfterSort);
            // 
            // DeleteExportJobCompliance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.cfgTemplate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "DeleteExportJobCompliance";
            ((System.ComponentModel.ISupportInitialize)(this.cfgTemplate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
