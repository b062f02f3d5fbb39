using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public sealed partial class ThresholdGrid
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThresholdGrid));
			this.grdThreshold = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
			this.gbWavelength = new System.Windows.Forms.GroupBox();
			this.sortedList = new Ralsanex.FastReporter.Common.UI.Controls.SortedList();
			this.gbThreshold = new System.Windows.Forms.GroupBox();
			this.tabLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.grpMinimumSectionLength = new System.Windows.Forms.GroupBox();
			this.txtBoxMinSectionLength = new System.Windows.Forms.TextBox();
			this.lblDistanceUnit = new System.Windows.Forms.Label();
			this.labelMinSectionLength = new System.Windows.Forms.Label();
			this.btnDefault = new System.Windows.Forms.Button();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.grdThreshold)).BeginInit();
			this.gbWavelength.SuspendLayout();
			this.gbThreshold.SuspendLayout();
			this.tabLayoutPanel.SuspendLayout();
			this.grpMinimumSectionLength.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grdThreshold
			// 
			this.grdThreshold.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.grdThreshold.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
			this.grdThreshold.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.grdThreshold.AutoResize = false;
			this.grdThreshold.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
			resources.ApplyResources(this.grdThreshold, "grdThreshold");
			this.tabLayoutPanel.SetColumnSpan(this.grdThreshold, 2);
			this.grdThreshold.ExtendLastCol = true;
			this.grdThreshold.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
			this.grdThreshold.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
			this.grdThreshold.Name = "grdThreshold";
			this.grdThreshold.Rows.Count = 1;
			this.grdThreshold.Rows.DefaultSize = 17;
			this.grdThreshold.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.grdThreshold.SelectionMode = SelectionModeEnum.Cell;
			this.grdThreshold.ShowCellLabels = true;
			this.grdThreshold.StyleInfo = resources.GetString("grdThreshold.StyleInfo");
			this.grdThreshold.AfterSelChange += new RangeEventHandler(this.grdThreshold_AfterSelChange);
			this.grdThreshold.SelChange += new System.EventHandler(this.grdThreshold_SelChange);
			this.grdThreshold.StartEdit += new RowColEventHandler(this.grdThreshold_StartEdit);
			this.grdThreshold.AfterEdit += new RowColEventHandler(this.grdThreshold_AfterEdit);
			this.grdThreshold.LeaveEdit += new RowColEventHandler(this.grdThreshold_LeaveEdit);
			this.grdThreshold.ValidateEdit += new ValidateEditEventHandler(this.grdThreshold_ValidateEdit);
			this.grdThreshold.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.grdThreshold_KeyDownEdit);
			// 
			// gbWavelength
			// 
			this.gbWavelength.Controls.Add(this.sortedList);
			resources.ApplyResources(this.gbWavelength, "gbWavelength");
			this.gbWavelength.Name = "gbWavelength";
			this.gbWavelength.TabStop = false;
			// 
			// sortedList
			// 
			this.sortedList.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.sortedList, "sortedList");
			this.sortedList.EnableAddButton = false;
			this.sortedList.EnableRemoveButton = false;
			this.sortedList.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("sortedList.FixedWavelengths")));
			this.sortedList.MaximumWavelength = 0D;
			this.sortedList.MinimumWavelength = 0D;
			this.sortedList.Name = "sortedList";
			this.sortedList.SelectedItems = ((System.Collections.Generic.List<double>)(resources.GetObject("sortedList.SelectedItems")));
			this.sortedList.ShowAddButton = false;
			this.sortedList.ShowRemoveButton = false;
			this.sortedList.ThresholdWaveLengthUnit = "";
			this.sortedList.Title = null;
			this.sortedList.WavelengthAdded += new WavelengthAddedEventHandler(this.sortedList_WavelengthAdded);
			this.sortedList.WavelengthRemoved += new WavelengthRemovedEventHandler(this.sortedList_WavelengthRemoved);
			// 
			// gbThreshold
			// 
			this.gbThreshold.Controls.Add(this.tabLayoutPanel);
			resources.ApplyResources(this.gbThreshold, "gbThreshold");
			this.gbThreshold.Name = "gbThreshold";
			this.gbThreshold.TabStop = false;
			// 
			// tabLayoutPanel
			// 
			resources.ApplyResources(this.tabLayoutPanel, "tabLayoutPanel");
			this.tabLayoutPanel.Controls.Add(this.grpMinimumSectionLength, 0, 1);
			this.tabLayoutPanel.Controls.Add(this.btnDefault, 1, 1);
			this.tabLayoutPanel.Controls.Add(this.grdThreshold, 0, 0);
			this.tabLayoutPanel.Name = "tabLayoutPanel";
			// 
			// grpMinimumSectionLength
			// 
			resources.ApplyResources(this.grpMinimumSectionLength, "grpMinimumSectionLength");
			this.grpMinimumSectionLength.Controls.Add(this.tableLayoutPanel1);
			this.grpMinimumSectionLength.Name = "grpMinimumSectionLength";
			this.grpMinimumSectionLength.TabStop = false;
			// 
			// txtBoxMinSectionLength
			// 
			resources.ApplyResources(this.txtBoxMinSectionLength, "txtBoxMinSectionLength");
			this.txtBoxMinSectionLength.Name = "txtBoxMinSectionLength";
			// 
			// lblDistanceUnit
			// 
			resources.ApplyResources(this.lblDistanceUnit, "lblDistanceUnit");
			this.lblDistanceUnit.Name = "lblDistanceUnit";
			// 
			// labelMinSectionLength
			// 
			resources.ApplyResources(this.labelMinSectionLength, "labelMinSectionLength");
			this.labelMinSectionLength.Name = "labelMinSectionLength";
			// 
			// btnDefault
			// 
			resources.ApplyResources(this.btnDefault, "btnDefault");
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.UseVisualStyleBackColor = true;
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.gbWavelength, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.gbThreshold, 2, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblDistanceUnit, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtBoxMinSectionLength, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelMinSectionLength, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// ThresholdGrid
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.tableLayoutPanel);
			resources.ApplyResources(this, "$this");
			this.MinimumSize = new System.Drawing.Size(300, 76);
			this.Name = "ThresholdGrid";
			((System.ComponentModel.ISupportInitialize)(this.grdThreshold)).EndInit();
			this.gbWavelength.ResumeLayout(false);
			this.gbThreshold.ResumeLayout(false);
			this.tabLayoutPanel.ResumeLayout(false);
			this.tabLayoutPanel.PerformLayout();
			this.grpMinimumSectionLength.ResumeLayout(false);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tabLayoutPanel;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label labelMinSectionLength;
        private System.Windows.Forms.TextBox txtBoxMinSectionLength;
        public System.Windows.Forms.GroupBox grpMinimumSectionLength;
        private System.Windows.Forms.Label lblDistanceUnit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        #endregion Component Designer generated code

    }
}
