/*
 * Wraps a ThresholdGrid that edits splitter-ratio thresholds with a minimum and a maximum value.
 * The constructor titles the grid and relays the grid's ThresholdItemChanged event to subscribers
 * of this control. The item collection, the out-of-range message and the read-only flag pass
 * straight through to the grid. Each assignment of ThresholdItems then renames the grid's Fail and
 * Warning columns to minimum and maximum captions and autosizes them.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Otdr.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug
{
    internal sealed class SplitterDetectionControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created in InitializeComponent; all public members of this control read or write this
        /// grid.
        /// </summary>
        private ThresholdGrid thresholdGrid;

        /// <summary>
        /// Occurs when a threshold item changes.
        /// </summary>
        public event ThresholdItemChangedEventHandler ThresholdItemChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="SplitterDetectionControl"/> class.
        /// </summary>
        public SplitterDetectionControl()
        {
            this.InitializeComponent();
            thresholdGrid.ThresholdTitle = Resource.SplitterRatio;
            // This runs after InitializeComponent because the grid does not exist before that
            // call.
            thresholdGrid.ThresholdItemChanged += ThresholdGrid_ThresholdItemChanged;
        }

        private void ThresholdGrid_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // Passes the grid as sender rather than this control, along with the original
            // arguments.
            ThresholdItemChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Gets or sets the threshold items.
        /// </summary>
        /// <value>
        /// The threshold items.
        /// </value>
        public ThresholdItemCollection ThresholdItems
        {
            get
            {
                return this.thresholdGrid.ThresholdItems;
            }

            set
            {
                this.thresholdGrid.ThresholdItems = value;
                // Formatting is redone on every assignment, so the column captions and widths
                // apply to whatever columns the grid has after the new items are set.
                FormatGrid();
            }
        }

        /// <summary>
        /// Changes the view of the grid.
        /// </summary>
        private void FormatGrid()
        {
            // Columns are found by their name matching the common Fail resource string, and the
            // Fail column becomes the minimum column. If no column matches, the step is skipped.
            var minColumn = this.thresholdGrid.grdThreshold.Cols.Cast<Column>().FirstOrDefault(c => c.Name == Resources.Fail);

            if (minColumn != null)
            {
                minColumn.Caption = Resource.ThresholdValueMin;

                this.thresholdGrid.grdThreshold.AutoSizeCol(minColumn.Index);
                // Writes the width measured after autosizing back into the grid's FailWidth
                // property.
                this.thresholdGrid.FailWidth = minColumn.Width;
            }

            // In the same way, the column named after the Warning resource becomes the maximum
            // column, and its autosized width goes into WarningWidth.
            var maxColumn = this.thresholdGrid.grdThreshold.Cols.Cast<Column>().FirstOrDefault(c => c.Name == Resources.Warning);

            if (maxColumn != null)
            {
                maxColumn.Caption = Resource.ThresholdValueMax;

                this.thresholdGrid.grdThreshold.AutoSizeCol(maxColumn.Index);
                this.thresholdGrid.WarningWidth = maxColumn.Width;
            }
        }

        /// <summary>
        /// Gets or sets the out of range message.
        /// </summary>
        /// <value>
        /// The out of range message.
        /// </value>
        public string OutOfRangeMessage
        {
            get
            {
                return this.thresholdGrid.OutOfRangeMessage;
            }

            set
            {
                this.thresholdGrid.OutOfRangeMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            get
            {
                return this.thresholdGrid.IsReadOnly;
            }

            set
            {
                this.thresholdGrid.IsReadOnly = value;
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources;
        /// <c>false</c> to release only unmanaged resources.
        /// </param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitterDetectionControl));
            this.thresholdGrid = new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid();
            this.SuspendLayout();
            // 
            // thresholdGrid
            // 
            this.thresholdGrid.AllowEdit = true;
            this.thresholdGrid.DefaultWavelengthThresholdCollection = thresholdItemCollection1;
            this.thresholdGrid.DisplayAllWavelengthsOption = false;
            this.thresholdGrid.DisplayMultipleWavelength = false;
            resources.ApplyResources(this.thresholdGrid, "thresholdGrid");
            this.thresholdGrid.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.thresholdGrid.EnableAddButton = true;
            this.thresholdGrid.EnableRemoveButton = true;
            this.thresholdGrid.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("thresholdGrid.FixedWavelengths")));
            this.thresholdGrid.IsReadOnly = false;
            this.thresholdGrid.MaximumWavelength = 0D;
            this.thresholdGrid.MinimumWavelength = 0D;
            this.thresholdGrid.Name = "thresholdGrid";
            this.thresholdGrid.OutOfRangeMessage = "Out of Range";
            this.thresholdGrid.SelectedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("thresholdGrid.SelectedWavelengths")));
            this.thresholdGrid.ShouldShowDefaultSettingButton = false;
            this.thresholdGrid.ShowAddButton = false;
            this.thresholdGrid.ShowMinimumSectionLengthGrid = false;
            this.thresholdGrid.ShowRemoveButton = false;
            this.thresholdGrid.ShowSortedList = false;
            this.thresholdGrid.ShowWarningColumn = true;
            this.thresholdGrid.SortedListWidth = 0;
            this.thresholdGrid.ThresholdGridGroupBoxTitle = "Threshold for ";
            this.thresholdGrid.ThresholdItems = null;
            this.thresholdGrid.ThresholdTitle = "Description";
            this.thresholdGrid.UseDifferentRangeForWarningField = false;
            this.thresholdGrid.WavelengthUnit = "";
            this.thresholdGrid.UseDifferentRangeForWarningField = true;
            // 
            // SplitterDetectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.thresholdGrid);
            this.Name = "SplitterDetectionControl";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
