namespace Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl
{
    partial class SmartTemplateSummary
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartTemplateSummary));
            this.grdBase = new ExtendedGrid();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // grdBase
            // 
            resources.ApplyResources(this.grdBase, "grdBase");
            this.grdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdBase.AllowEditing = false;
            this.grdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdBase.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.grdBase.ExtendLastCol = true;
            this.grdBase.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdBase.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grdBase.Name = "grdBase";
            this.grdBase.Rows.Count = 1;
            this.grdBase.Rows.DefaultSize = 18;
            this.grdBase.ScrollTips = true;
            this.grdBase.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.grdBase.ShowCellLabels = true;
            this.grdBase.StyleInfo = resources.GetString("grdBase.StyleInfo");
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SmartTemplateSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grdBase);
            this.Name = "SmartTemplateSummary";
            this.Load += new System.EventHandler(this.SmartTemplateSummary_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdBase)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        internal C1.Win.C1FlexGrid.C1FlexGrid grdBase;
        private System.Windows.Forms.Button btnOK;
    }
}
