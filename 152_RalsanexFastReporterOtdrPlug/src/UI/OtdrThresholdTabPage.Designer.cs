using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Properties;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{       
    public partial class OtdrThresholdTabPage
    {
        /// <summary>
        /// Component designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Label control for Thresholds.
        /// </summary>
        private System.Windows.Forms.Label lblThresholdNote;
        /// <summary>
        /// Instance of TableLayoutPanel.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tabLayoutPanel;
        /// <summary>
        /// Label for otdr plug description.
        /// </summary>
        private System.Windows.Forms.Label lblOtdr;
        /// <summary>
        /// instance that contains grpbox for Event/calculate Panel: Basic Thresholds
        /// </summary>
        private System.Windows.Forms.GroupBox grbEventCalculationValues;
        /// <summary>
        /// instance that contains button to Set thresh default values
        /// </summary>
        private System.Windows.Forms.Button btnEventCalDefaultVal;
        /// <summary>
        /// instance that contains Include FirstEvent section in measurement
        /// </summary>
        private System.Windows.Forms.CheckBox chkIncludeSpanEndVal;
        /// <summary>
        /// instance that contains Include Last Event Section In Measurement values.
        /// </summary>
        private System.Windows.Forms.CheckBox chkIncludeSpanStartVal;

        #region Component Designer generated code

        /// <summary>
        /// The method that handles the resource when the page dispose.
        /// </summary>
        /// <param name="disposing">determines resource needs to dispose</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(OtdrThresholdTabPage));
            ContractLayer.ThresholdItemCollection thresholditemcollection1 = new ContractLayer.ThresholdItemCollection();
            this.grdOtdrThresholds = new ThresholdGrid();
            this.lblThresholdNote = new System.Windows.Forms.Label();
            this.tabLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblOtdr = new System.Windows.Forms.Label();
            this.grbEventCalculationValues = new System.Windows.Forms.GroupBox();
            this.btnEventCalDefaultVal = new System.Windows.Forms.Button();
            this.chkIncludeSpanEndVal = new System.Windows.Forms.CheckBox();
            this.chkIncludeSpanStartVal = new System.Windows.Forms.CheckBox();
            this.grbEventCalculationValues.SuspendLayout();
            this.SuspendLayout();

            // 
            // grdOtdrThresholds
            // 
            this.grdOtdrThresholds.AllowEdit = true;
            resources.ApplyResources(this.grdOtdrThresholds, "grdOtdrThresholds");
            this.grdOtdrThresholds.DefaultWavelengthThresholdCollection = thresholditemcollection1;
            this.grdOtdrThresholds.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.grdOtdrThresholds.EnableAddButton = true;
            this.grdOtdrThresholds.EnableRemoveButton = true;
            this.grdOtdrThresholds.IsReadOnly = false;
            this.grdOtdrThresholds.MaximumWavelength = 0D;
            this.grdOtdrThresholds.MinimumSize = new System.Drawing.Size(220, 50);
            this.grdOtdrThresholds.MinimumWavelength = 0D;
            this.grdOtdrThresholds.Name = "grdOtdrThresholds";
            this.grdOtdrThresholds.OutOfRangeMessage = "Out of Range";
            this.grdOtdrThresholds.ShowAddButton = false;
            this.grdOtdrThresholds.ShouldShowDefaultSettingButton = true;
            this.grdOtdrThresholds.ShowRemoveButton = false;
            this.grdOtdrThresholds.ShowSortedList = true;
            this.grdOtdrThresholds.ShowWarningColumn = true;
            this.grdOtdrThresholds.SortedListWidth = 117;
            this.grdOtdrThresholds.ThresholdGridGroupBoxTitle = Ralsanex.FastReporter.Otdr.Properties.Resource.ThresholdsFor + "    ";
            this.grdOtdrThresholds.ThresholdItems = null;
            this.grdOtdrThresholds.DisplayMultipleWavelength = true;
            this.grdOtdrThresholds.DisplayAllWavelengthsOption = true;

            // 
            // lblThresholdNote
            // 
            resources.ApplyResources(this.lblThresholdNote, "lblThresholdNote");
            this.lblThresholdNote.Name = "lblThresholdNote";

            // 
            // tabLayoutPanel
            // 
            resources.ApplyResources(this.tabLayoutPanel, "tabLayoutPanel");
            this.tabLayoutPanel.Name = "tabLayoutPanel";

            // 
            // lblOtdr
            // 
            resources.ApplyResources(this.lblOtdr, "lblOtdr");
            this.lblOtdr.Name = "lblOtdr";

            // 
            // grbEventCalculationValues
            // 
            resources.ApplyResources(this.grbEventCalculationValues, "grbEventCalculationValues");
            this.grbEventCalculationValues.Controls.Add(this.btnEventCalDefaultVal);
            this.grbEventCalculationValues.Controls.Add(this.chkIncludeSpanEndVal);
            this.grbEventCalculationValues.Controls.Add(this.chkIncludeSpanStartVal);
            this.grbEventCalculationValues.Name = "grbEventCalculationValues";
            this.grbEventCalculationValues.TabStop = false;

            // 
            // btnEventCalDefaultVal
            // 
            resources.ApplyResources(this.btnEventCalDefaultVal, "btnEventCalDefaultVal");
            this.btnEventCalDefaultVal.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnEventCalDefaultVal.Name = "btnEventCalDefaultVal";
            this.btnEventCalDefaultVal.UseVisualStyleBackColor = true;

            // 
            // chkIncludeSpanEndVal
            // 
            resources.ApplyResources(this.chkIncludeSpanEndVal, "chkIncludeSpanEndVal");
            this.chkIncludeSpanEndVal.Checked = true;
            this.chkIncludeSpanEndVal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeSpanEndVal.Font = null;
            this.chkIncludeSpanEndVal.Name = "chkIncludeSpanEndVal";
            this.chkIncludeSpanEndVal.UseVisualStyleBackColor = true;

            // 
            // chkIncludeSpanStartVal
            // 
            resources.ApplyResources(this.chkIncludeSpanStartVal, "chkIncludeSpanStartVal");
            this.chkIncludeSpanStartVal.Checked = true;
            this.chkIncludeSpanStartVal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeSpanStartVal.Font = null;
            this.chkIncludeSpanStartVal.Name = "chkIncludeSpanStartVal";
            this.chkIncludeSpanStartVal.UseVisualStyleBackColor = true;

            // 
            // OtdrThresholds
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblOtdr);
            this.Controls.Add(this.grdOtdrThresholds);
            this.Controls.Add(this.grbEventCalculationValues);
            this.Controls.Add(this.lblThresholdNote);
            this.Controls.Add(this.tabLayoutPanel);
            this.Name = "Thresholds";
            this.Text = Ralsanex.FastReporter.Otdr.Properties.Resource.Thresholds;
            this.UseVisualStyleBackColor = true;
            this.Click += new System.EventHandler(this.OtdrThresholdTabPage_Click);
            this.grbEventCalculationValues.ResumeLayout(false);
            this.grbEventCalculationValues.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            this.grdOtdrThresholds.MinimumWavelength = Ralsanex.FastReporter.OtdrPlug.ValueRange.MinimumWavelength;
            this.grdOtdrThresholds.MaximumWavelength = Ralsanex.FastReporter.OtdrPlug.ValueRange.MaximumWavelength;
            this.grdOtdrThresholds.WavelengthUnit = "nm";
            this.grdOtdrThresholds.OutOfRangeMessage = Ralsanex.FastReporter.Otdr.Properties.Resource.Invalid_ThresholdMessage;
            this.grdOtdrThresholds.DefaultSettingsButtonSize = OtdrPlug.Properties.Resources.ThresholdTab_DefaultButtonSize;
            this.grdOtdrThresholds.DefaultButtonClick += new EventHandler(this.grdOtdrThresholds_DefaultButtonClick);
        }
        #endregion
    }
}
