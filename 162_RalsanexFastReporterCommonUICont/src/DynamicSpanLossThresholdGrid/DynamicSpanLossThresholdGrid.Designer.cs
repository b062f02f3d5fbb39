namespace Ralsanex.FastReporter.Common.UI.Controls.DynamicSpanLossThresholdGrid
{
    partial class DynamicSpanLossThresholdGrid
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection thresholdItemCollection1 = new Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicSpanLossThresholdGrid));
            this.thresholdGrid = new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid();
            this.SuspendLayout();
            // 
            // thresholdGrid
            // 
            this.thresholdGrid.AllowEdit = true;
            this.thresholdGrid.DefaultWavelengthThresholdCollection = thresholdItemCollection1;
            this.thresholdGrid.DisplayMultipleWavelength = true;
            resources.ApplyResources(this.thresholdGrid, "thresholdGrid");
            this.thresholdGrid.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.thresholdGrid.EnableAddButton = false;
            this.thresholdGrid.EnableRemoveButton = false;
            this.thresholdGrid.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("thresholdGrid.FixedWavelengths")));
            this.thresholdGrid.IsReadOnly = false;
            this.thresholdGrid.MaximumWavelength = 0D;
            this.thresholdGrid.MinimumWavelength = 0D;
            this.thresholdGrid.Name = "thresholdGrid";
            this.thresholdGrid.OutOfRangeMessage = "Out of Range";
            this.thresholdGrid.SelectedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("thresholdGrid.SelectedWavelengths")));
            this.thresholdGrid.ShowAddButton = false;
            this.thresholdGrid.ShouldShowDefaultSettingButton = false;
            this.thresholdGrid.ShowMinimumSectionLengthGrid = false;
            this.thresholdGrid.ShowRemoveButton = false;
            this.thresholdGrid.ShowSortedList = false;
            this.thresholdGrid.ShowWarningColumn = true;
            this.thresholdGrid.SortedListWidth = 0;
            this.thresholdGrid.ThresholdGridGroupBoxTitle = "Threshold for     ";
            this.thresholdGrid.ThresholdItems = null;
            this.thresholdGrid.ThresholdTitle = "Description";
            this.thresholdGrid.UseDifferentRangeForWarningField = true;
            this.thresholdGrid.WavelengthUnit = "";
            // 
            // DynamicSpanLossThresholdGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.thresholdGrid);
            this.Name = "DynamicSpanLossThresholdGrid";
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid thresholdGrid;
    }
}
