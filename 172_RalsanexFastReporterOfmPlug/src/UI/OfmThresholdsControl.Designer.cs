namespace Ralsanex.FastReporter.OfmPlug.UI
{
    partial class OfmThresholdsControl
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfmThresholdsControl));
            Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection thresholdItemCollection1 = new Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection();
            Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection thresholdItemCollection2 = new Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection();
            Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection thresholdItemCollection3 = new Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection();
            this.lblPassFailCriteriaCaption = new System.Windows.Forms.Label();
            this.lblPassFailCriteriaValue = new System.Windows.Forms.Label();
            this.allowLinkDemarcationLabel = new System.Windows.Forms.Label();
            this.gbCustomThresholds = new System.Windows.Forms.GroupBox();
            this.gbDemarcationThresholds = new System.Windows.Forms.GroupBox();
            this.chkBoxApplyForDemarcationThresholds = new System.Windows.Forms.CheckBox();
            this.chkBoxallowLinkDemarcationLabel = new System.Windows.Forms.CheckBox();
            this.gbElementThresholds = new System.Windows.Forms.GroupBox();
            this.tgElementThresholds = new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid();
            this.tgPowerThresholds = new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid();
            this.gbLinkThresholds = new System.Windows.Forms.GroupBox();
            this.gbPowerThresholds = new System.Windows.Forms.GroupBox();
            this.tgLinkThresholds = new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid();
            this.tgDemarcationThresholds = new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid();
            this.btnDefault = new System.Windows.Forms.Button();
            this.gbCustomThresholds.SuspendLayout();
            this.gbElementThresholds.SuspendLayout();
            this.gbLinkThresholds.SuspendLayout();
            this.gbPowerThresholds.SuspendLayout();
            this.gbDemarcationThresholds.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPassFailCriteriaCaption
            // 
            resources.ApplyResources(this.lblPassFailCriteriaCaption, "lblPassFailCriteriaCaption");
            this.lblPassFailCriteriaCaption.Name = "lblPassFailCriteriaCaption";
            // 
            // lblPassFailCriteriaValue
            // 
            resources.ApplyResources(this.lblPassFailCriteriaValue, "lblPassFailCriteriaValue");
            this.lblPassFailCriteriaValue.Name = "lblPassFailCriteriaValue";
            // 
            // gbCustomThresholds
            // 
            this.gbCustomThresholds.Controls.Add(this.gbElementThresholds);
            this.gbCustomThresholds.Controls.Add(this.gbLinkThresholds);
            this.gbCustomThresholds.Controls.Add(this.gbPowerThresholds);
            this.gbCustomThresholds.Controls.Add(this.chkBoxApplyForDemarcationThresholds);
            this.gbCustomThresholds.Controls.Add(this.gbDemarcationThresholds);
            this.gbCustomThresholds.Controls.Add(this.btnDefault);
            resources.ApplyResources(this.gbCustomThresholds, "gbCustomThresholds");
            this.gbCustomThresholds.Name = "gbCustomThresholds";
            this.gbCustomThresholds.TabStop = false;
            // 
            // gbDemarcationThresholds
            // 
            this.gbDemarcationThresholds.Controls.Add(this.tgDemarcationThresholds);
            this.gbDemarcationThresholds.Controls.Add(this.allowLinkDemarcationLabel);
            this.gbDemarcationThresholds.Controls.Add(this.chkBoxallowLinkDemarcationLabel);
            resources.ApplyResources(this.gbDemarcationThresholds, "gbDemarcationThresholds");
            this.gbDemarcationThresholds.Name = "gbDemarcationThresholds";
            this.gbDemarcationThresholds.TabStop = false;
            // 
            // tgDemarcationThresholds
            // 
            this.tgDemarcationThresholds.AllowEdit = true;
            this.tgDemarcationThresholds.DefaultWavelengthThresholdCollection = thresholdItemCollection1;
            this.tgDemarcationThresholds.DisplayAllWavelengthsOption = false;
            this.tgDemarcationThresholds.DisplayMultipleWavelength = true;
            this.tgDemarcationThresholds.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.tgDemarcationThresholds.EnableAddButton = false;
            this.tgDemarcationThresholds.EnableRemoveButton = false;
            this.tgDemarcationThresholds.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("tgDemarcationThresholds.FixedWavelengths")));
            resources.ApplyResources(this.tgDemarcationThresholds, "tgDemarcationThresholds");
            this.tgDemarcationThresholds.IsReadOnly = false;
            this.tgDemarcationThresholds.MaximumWavelength = 0D;
            this.tgDemarcationThresholds.MinimumWavelength = 0D;
            this.tgDemarcationThresholds.Name = "tgDemarcationThresholds";
            this.tgDemarcationThresholds.OutOfRangeMessage = "Out of Range";
            this.tgDemarcationThresholds.SelectedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("tgDemarcationThresholds.SelectedWavelengths")));
            this.tgDemarcationThresholds.ShouldShowDefaultSettingButton = false;
            this.tgDemarcationThresholds.ShowAddButton = false;
            this.tgDemarcationThresholds.ShowMinimumSectionLengthGrid = false;
            this.tgDemarcationThresholds.ShowRemoveButton = false;
            this.tgDemarcationThresholds.ShowSortedList = false;
            this.tgDemarcationThresholds.ShowWarningColumn = false;
            this.tgDemarcationThresholds.SortedListWidth = 0;
            this.tgDemarcationThresholds.ThresholdGridGroupBoxTitle = "Threshold for              ";
            this.tgDemarcationThresholds.ThresholdItems = null;
            this.tgDemarcationThresholds.ThresholdTitle = "Description";
            this.tgDemarcationThresholds.UseDifferentRangeForWarningField = false;
            this.tgDemarcationThresholds.WavelengthUnit = "";
            this.tgDemarcationThresholds.ThresholdItemChanged += new Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemChangedEventHandler(this.tgDemarcationThresholds_ThresholdItemChanged);
            // 
            // chkBoxApplyForDemarcationThresholds
            // 
            resources.ApplyResources(this.chkBoxApplyForDemarcationThresholds, "chkBoxApplyForDemarcationThresholds");
            this.chkBoxApplyForDemarcationThresholds.Name = "chkBoxApplyForDemarcationThresholds";
            this.chkBoxApplyForDemarcationThresholds.UseVisualStyleBackColor = true;
            this.chkBoxApplyForDemarcationThresholds.ThreeState = false;
            this.chkBoxApplyForDemarcationThresholds.CheckStateChanged += new System.EventHandler(this.ChkBoxApplyForDemarcationThresholds_CheckedStateChanged);
            // 
            // chkBoxallowLinkDemarcationLabel
            // 
            resources.ApplyResources(this.chkBoxallowLinkDemarcationLabel, "chkBoxallowLinkDemarcationLabel");
            this.chkBoxallowLinkDemarcationLabel.Name = "chkBoxallowLinkDemarcationLabel";
            this.chkBoxallowLinkDemarcationLabel.UseVisualStyleBackColor = true;
            this.chkBoxallowLinkDemarcationLabel.ThreeState = false;
            this.chkBoxallowLinkDemarcationLabel.CheckStateChanged += new System.EventHandler(this.ChkBoxAllowLinkDemarcationLabel_CheckedStateChanged);
            // 
            // gbElementThresholds
            // 
            this.gbElementThresholds.Controls.Add(this.tgElementThresholds);
            resources.ApplyResources(this.gbElementThresholds, "gbElementThresholds");
            this.gbElementThresholds.Name = "gbElementThresholds";
            this.gbElementThresholds.TabStop = false;
            this.gbElementThresholds.Text = Ralsanex.FastReporter.OfmPlug.Properties.Resources.ElementThresholdTitle;
            // 
            // tgElementThresholds
            // 
            this.tgElementThresholds.AllowEdit = true;
            this.tgElementThresholds.DefaultWavelengthThresholdCollection = thresholdItemCollection2;
            this.tgElementThresholds.DisplayAllWavelengthsOption = false;
            this.tgElementThresholds.DisplayMultipleWavelength = true;
            this.tgElementThresholds.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.tgElementThresholds.EnableAddButton = false;
            this.tgElementThresholds.EnableRemoveButton = false;
            this.tgElementThresholds.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("tgElementThresholds.FixedWavelengths")));
            resources.ApplyResources(this.tgElementThresholds, "tgElementThresholds");
            this.tgElementThresholds.IsReadOnly = false;
            this.tgElementThresholds.MaximumWavelength = 0D;
            this.tgElementThresholds.MinimumWavelength = 0D;
            this.tgElementThresholds.Name = "tgElementThresholds";
            this.tgElementThresholds.OutOfRangeMessage = "Out of Range";
            this.tgElementThresholds.SelectedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("tgElementThresholds.SelectedWavelengths")));
            this.tgElementThresholds.ShouldShowDefaultSettingButton = false;
            this.tgElementThresholds.ShowAddButton = false;
            this.tgElementThresholds.ShowMinimumSectionLengthGrid = false;
            this.tgElementThresholds.ShowRemoveButton = false;
            this.tgElementThresholds.ShowSortedList = false;
            this.tgElementThresholds.ShowWarningColumn = false;
            this.tgElementThresholds.SortedListWidth = 0;
            this.tgElementThresholds.ThresholdGridGroupBoxTitle = "Threshold for           ";
            this.tgElementThresholds.ThresholdItems = null;
            this.tgElementThresholds.ThresholdTitle = "Description";
            this.tgElementThresholds.UseDifferentRangeForWarningField = false;
            this.tgElementThresholds.WavelengthUnit = "";
            this.tgElementThresholds.ThresholdItemChanged += new Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemChangedEventHandler(this.TgElementThresholds_ThresholdItemChanged);
            // 
            // tgPowerThresholds
            // 
            this.tgPowerThresholds.AllowEdit = true;
            this.tgPowerThresholds.DefaultWavelengthThresholdCollection = thresholdItemCollection2;
            this.tgPowerThresholds.DisplayAllWavelengthsOption = true;
            this.tgPowerThresholds.DisplayMultipleWavelength = true;
            this.tgPowerThresholds.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.tgPowerThresholds.EnableAddButton = false;
            this.tgPowerThresholds.EnableRemoveButton = false;
            this.tgPowerThresholds.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("tgPowerThresholds.FixedWavelengths")));
            resources.ApplyResources(this.tgPowerThresholds, "tgPowerThresholds");
            this.tgPowerThresholds.IsReadOnly = false;
            this.tgPowerThresholds.MaximumWavelength = 0D;
            this.tgPowerThresholds.MinimumWavelength = 0D;
            this.tgPowerThresholds.Name = "tgPowerThresholds";
            this.tgPowerThresholds.OutOfRangeMessage = "Out of Range";
            this.tgPowerThresholds.SelectedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("tgPowerThresholds.SelectedWavelengths")));
            this.tgPowerThresholds.ShouldShowDefaultSettingButton = false;
            this.tgPowerThresholds.ShowAddButton = false;
            this.tgPowerThresholds.ShowMinimumSectionLengthGrid = false;
            this.tgPowerThresholds.ShowRemoveButton = false;
            this.tgPowerThresholds.ShowSortedList = true;
            this.tgPowerThresholds.ShowWarningColumn = false;
            this.tgPowerThresholds.SortedListWidth = 140;
            this.tgPowerThresholds.WaveLengthSortedList.Size = new System.Drawing.Size(151, 248);
            this.tgPowerThresholds.ThresholdGridGroupBoxTitle = "Thresholds for";
            this.tgPowerThresholds.ThresholdItems = null;
            this.tgPowerThresholds.ThresholdTitle = "Description";
            this.tgPowerThresholds.UseDifferentRangeForWarningField = false;
            this.tgPowerThresholds.WavelengthUnit = "";
            this.tgPowerThresholds.ThresholdItemChanged += new Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemChangedEventHandler(this.TgPowerThresholds_ThresholdItemChanged);
            // 
            // gbLinkThresholds
            // 
            this.gbLinkThresholds.Controls.Add(this.tgLinkThresholds);
            resources.ApplyResources(this.gbLinkThresholds, "gbLinkThresholds");
            this.gbLinkThresholds.Name = "gbLinkThresholds";
            this.gbLinkThresholds.TabStop = false;
            // 
            // gbPowerThresholds
            // 
            this.gbPowerThresholds.Controls.Add(this.tgPowerThresholds);
            resources.ApplyResources(this.gbPowerThresholds, "gbPowerThresholds");
            this.gbPowerThresholds.Name = "gbPowerThresholds";
            this.gbPowerThresholds.TabStop = false;
            // 
            // tgLinkThresholds
            // 
            this.tgLinkThresholds.AllowEdit = true;
            this.tgLinkThresholds.DefaultWavelengthThresholdCollection = thresholdItemCollection3;
            this.tgLinkThresholds.DisplayAllWavelengthsOption = false;
            this.tgLinkThresholds.DisplayMultipleWavelength = true;
            this.tgLinkThresholds.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.tgLinkThresholds.EnableAddButton = false;
            this.tgLinkThresholds.EnableRemoveButton = false;
            this.tgLinkThresholds.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("tgLinkThresholds.FixedWavelengths")));
            resources.ApplyResources(this.tgLinkThresholds, "tgLinkThresholds");
            this.tgLinkThresholds.IsReadOnly = false;
            this.tgLinkThresholds.MaximumWavelength = 0D;
            this.tgLinkThresholds.MinimumWavelength = 0D;
            this.tgLinkThresholds.Name = "tgLinkThresholds";
            this.tgLinkThresholds.OutOfRangeMessage = "Out of Range";
            this.tgLinkThresholds.SelectedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("tgLinkThresholds.SelectedWavelengths")));
            this.tgLinkThresholds.ShouldShowDefaultSettingButton = false;
            this.tgLinkThresholds.ShowAddButton = false;
            this.tgLinkThresholds.ShowMinimumSectionLengthGrid = false;
            this.tgLinkThresholds.ShowRemoveButton = false;
            this.tgLinkThresholds.ShowSortedList = false;
            this.tgLinkThresholds.ShowWarningColumn = false;
            this.tgLinkThresholds.SortedListWidth = 0;
            this.tgLinkThresholds.ThresholdGridGroupBoxTitle = "Threshold for         ";
            this.tgLinkThresholds.ThresholdItems = null;
            this.tgLinkThresholds.ThresholdTitle = "Description";
            this.tgLinkThresholds.UseDifferentRangeForWarningField = false;
            this.tgLinkThresholds.WavelengthUnit = "";
            this.tgLinkThresholds.ThresholdItemChanged += new Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemChangedEventHandler(this.TgLinkThresholds_ThresholdItemChanged);
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Click += new System.EventHandler(this.BtnDefault_Click);
            //
            // allowLinkDemarcationLabel
            //
            resources.ApplyResources(this.allowLinkDemarcationLabel, "allowLinkDemarcationLabel");
            // 
            // OfmThresholdsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbCustomThresholds);
            this.Controls.Add(this.lblPassFailCriteriaValue);
            this.Controls.Add(this.lblPassFailCriteriaCaption);
            this.Name = "OfmThresholdsControl";
            this.gbCustomThresholds.ResumeLayout(false);
            this.gbElementThresholds.ResumeLayout(false);
            this.gbLinkThresholds.ResumeLayout(false);
            this.gbPowerThresholds.ResumeLayout(false);
            this.gbDemarcationThresholds.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPassFailCriteriaCaption;
        private System.Windows.Forms.Label lblPassFailCriteriaValue;
        private System.Windows.Forms.GroupBox gbCustomThresholds;
        private System.Windows.Forms.GroupBox gbLinkThresholds;
        private System.Windows.Forms.GroupBox gbPowerThresholds;
        private Common.UI.Controls.ThresholdGrid tgLinkThresholds;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.GroupBox gbElementThresholds;
        private Common.UI.Controls.ThresholdGrid tgElementThresholds;
        private Common.UI.Controls.ThresholdGrid tgPowerThresholds;
        private System.Windows.Forms.GroupBox gbDemarcationThresholds;
        private Common.UI.Controls.ThresholdGrid tgDemarcationThresholds;
        private System.Windows.Forms.CheckBox chkBoxApplyForDemarcationThresholds;
        private System.Windows.Forms.Label allowLinkDemarcationLabel;
        private System.Windows.Forms.CheckBox chkBoxallowLinkDemarcationLabel;
    }
}
