namespace Ralsanex.FastReporter.OltsPlug.UserInterface.Pages
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ProductManagement;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using System.Drawing;
    partial class OpmMfThresholdsTabPage
    {
        #region Component Designer generated code

        private IContainer components = null;
        private GroupBox gbWavelength;
        private SortedList sortedList;
        private ThresholdGrid thresholdGridWavelengthDependent;
        private ThresholdGrid thresholdGridWavelengthIndependent;
        private ListBox lstBoxStandards;
        private Panel pnlWavelengthDependent;
        private Panel pnlWavelengthIndependent;
        private GroupBox gbThresholdsByWavelength;
        private GroupBox gbThresholdsWithoutWavelength;
        private Button btnDefaultSettings;
        private GroupBox gbStandards;
        private Button btnSelectStandards;
        private Label lblMeasurementType;
        private GroupBox groupBoxThresholds;
        private ComboBox polarityValue;
        private Label displayLabel;
        private Label fibersNotEvaluatedValue;
        private GroupBox fibersNotEvaluatedGroupBox;
        private GroupBox expectedPolarityGroupBox;
        private Button btnSelect;
        private GroupBox groupBoxCabling;
        private RadioButton radioNone;
        private RadioButton radioCustomFixed;
        private RadioButton radioCustomDynamic;
        private RadioButton radioCablingStandard;
        private RadioButton radioNetworkApplicationStandard;
        private GroupBox groupBoxMpoStandard;
        private TableLayoutPanel tableLayoutPanel1;
         #endregion

        /// <summary>
        ///  Clean-up any resources being used.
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OpmMfThresholdsTabPage));
            ThresholdItemCollection thresholdGridWavelengthIndependentDefault = new ThresholdItemCollection();
            ThresholdItemCollection thresholdGridWavelengthDefault = new ThresholdItemCollection();
            this.gbWavelength = new GroupBox();
            this.sortedList = new SortedList();
            this.gbThresholdsByWavelength = new GroupBox();
            this.thresholdGridWavelengthDependent = new ThresholdGrid();
            this.gbThresholdsWithoutWavelength = new GroupBox();
            this.thresholdGridWavelengthIndependent = new ThresholdGrid();
            this.btnDefaultSettings = new Button();
            this.pnlWavelengthDependent = new Panel();
            this.pnlWavelengthIndependent = new Panel();
            this.lstBoxStandards = new ListBox();
            this.btnSelectStandards = new Button();
            this.polarityValue = new ComboBox();
            this.displayLabel = new Label();
            this.fibersNotEvaluatedValue = new Label();

            this.groupBoxThresholds = new GroupBox();
            this.groupBoxMpoStandard = new GroupBox();
            this.gbStandards = new GroupBox();
            this.lblMeasurementType = new System.Windows.Forms.Label();
            this.fibersNotEvaluatedGroupBox = new System.Windows.Forms.GroupBox();
            this.expectedPolarityGroupBox = new System.Windows.Forms.GroupBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.radioNone = new System.Windows.Forms.RadioButton();
            this.radioCustomFixed = new System.Windows.Forms.RadioButton();
            this.radioCustomDynamic = new System.Windows.Forms.RadioButton();
            this.radioCablingStandard = new System.Windows.Forms.RadioButton();
            this.radioNetworkApplicationStandard = new System.Windows.Forms.RadioButton();
            this.groupBoxCabling = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbWavelength.SuspendLayout();
            this.groupBoxThresholds.SuspendLayout();
            this.pnlWavelengthIndependent.SuspendLayout();
            this.gbThresholdsWithoutWavelength.SuspendLayout();
            this.pnlWavelengthDependent.SuspendLayout();
            this.gbThresholdsByWavelength.SuspendLayout();
            this.gbStandards.SuspendLayout();
            this.groupBoxCabling.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            // gbWavelength
            this.gbWavelength.Controls.Add(this.sortedList);
            resources.ApplyResources(this.gbWavelength, "gbWavelength");
            this.gbWavelength.Name = "gbWavelength";
            this.gbWavelength.TabStop = false;

            // sortedList
            this.sortedList.AllowDeletingAllRows = true;
            this.sortedList.AllowSingleModeMultiModeSelection = true;
            this.sortedList.Cursor = System.Windows.Forms.Cursors.Default;
            this.sortedList.DisplayAllOption = true;
            resources.ApplyResources(this.sortedList, "sortedList");
            this.sortedList.EnableAddButton = false;
            this.sortedList.EnableRemoveButton = false;
            this.sortedList.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("sortedList.FixedWavelengths")));
            this.sortedList.MaxAllowedSelection = 100;
            this.sortedList.MaximumWavelength = 0D;
            this.sortedList.MinimumWavelength = 0D;
            this.sortedList.Name = "sortedList";
            this.sortedList.SelectedItems = ((System.Collections.Generic.List<double>)(resources.GetObject("sortedList.SelectedItems")));
            this.sortedList.ShowAddButton = false;
            this.sortedList.ShowRemoveButton = false;
            this.sortedList.ThresholdWaveLengthUnit = "";
            this.sortedList.Title = null;

            // groupBoxThresholds
            this.groupBoxThresholds.Controls.Add(this.gbWavelength);
            this.groupBoxThresholds.Controls.Add(this.btnDefaultSettings);
            this.groupBoxThresholds.Controls.Add(this.groupBoxMpoStandard);
            this.groupBoxThresholds.Controls.Add(this.pnlWavelengthIndependent);
            this.groupBoxThresholds.Controls.Add(this.pnlWavelengthDependent);
            this.groupBoxThresholds.Controls.Add(this.radioNone);
            this.groupBoxThresholds.Controls.Add(this.radioCustomFixed);
            this.groupBoxThresholds.Controls.Add(this.radioCustomDynamic);
            this.groupBoxThresholds.Controls.Add(this.radioCablingStandard);
            this.groupBoxThresholds.Controls.Add(this.radioNetworkApplicationStandard);
            resources.ApplyResources(this.groupBoxThresholds, "groupBoxThresholds");
            this.groupBoxThresholds.Name = "groupBoxThresholds";
            this.groupBoxThresholds.TabStop = false;

            // groupBoxMpoStandard
            resources.ApplyResources(this.groupBoxMpoStandard, "groupBoxMpoStandard");
            this.groupBoxMpoStandard.Name = "groupBoxMpoStandard";
            this.groupBoxMpoStandard.TabStop = false;

            // pnlWavelengthIndependent
            this.pnlWavelengthIndependent.Controls.Add(this.gbThresholdsWithoutWavelength);
            resources.ApplyResources(this.pnlWavelengthIndependent, "pnlWavelengthIndependent");
            this.pnlWavelengthIndependent.Name = "pnlWavelengthIndependent";

            // gbThresholdsWithoutWavelength
            this.gbThresholdsWithoutWavelength.Controls.Add(this.thresholdGridWavelengthIndependent);
            resources.ApplyResources(this.gbThresholdsWithoutWavelength, "gbThresholdsWithoutWavelength");
            this.gbThresholdsWithoutWavelength.Name = "gbThresholdsWithoutWavelength";
            this.gbThresholdsWithoutWavelength.TabStop = false;

            // thresholdGridWavelengthIndependent
            this.thresholdGridWavelengthIndependent.AllowEdit = true;
            this.thresholdGridWavelengthIndependent.DefaultWavelengthThresholdCollection = thresholdGridWavelengthIndependentDefault;
            this.thresholdGridWavelengthIndependent.DisplayAllWavelengthsOption = false;
            this.thresholdGridWavelengthIndependent.DisplayMultipleWavelength = false;
            resources.ApplyResources(this.thresholdGridWavelengthIndependent, "thresholdGridWavelengthIndependent");
            this.thresholdGridWavelengthIndependent.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.thresholdGridWavelengthIndependent.EnableAddButton = false;
            this.thresholdGridWavelengthIndependent.EnableRemoveButton = false;
            this.thresholdGridWavelengthIndependent.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("thresholdGridWavelengthIndependent.FixedWavelengths")));
            this.thresholdGridWavelengthIndependent.IsReadOnly = false;
            this.thresholdGridWavelengthIndependent.MaximumWavelength = 0D;
            this.thresholdGridWavelengthIndependent.MinimumWavelength = 0D;
            this.thresholdGridWavelengthIndependent.Name = "thresholdGridWavelengthIndependent";
            this.thresholdGridWavelengthIndependent.OutOfRangeMessage = "Out of Range";
            this.thresholdGridWavelengthIndependent.SelectedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("thresholdGridWavelengthIndependent.SelectedWavelengths")));
            this.thresholdGridWavelengthIndependent.ShouldShowDefaultSettingButton = false;
            this.thresholdGridWavelengthIndependent.ShowAddButton = false;
            this.thresholdGridWavelengthIndependent.ShowMinimumSectionLengthGrid = false;
            this.thresholdGridWavelengthIndependent.ShowRemoveButton = false;
            this.thresholdGridWavelengthIndependent.ShowSortedList = false;
            this.thresholdGridWavelengthIndependent.ShowWarningColumn = false;
            this.thresholdGridWavelengthIndependent.SortedListWidth = 0;
            this.thresholdGridWavelengthIndependent.ThresholdGridGroupBoxTitle = "Threshold for                                                                                                                                           ";
            this.thresholdGridWavelengthIndependent.ThresholdItems = null;
            this.thresholdGridWavelengthIndependent.ThresholdTitle = "Description";
            this.thresholdGridWavelengthIndependent.UseDifferentRangeForWarningField = false;
            this.thresholdGridWavelengthIndependent.WavelengthUnit = "";
            this.thresholdGridWavelengthIndependent.ThresholdItemChanged += new ThresholdItemChangedEventHandler(this.thresholdGridWavelengthIndependent_ThresholdItemChanged);

            // pnlWavelengthDependent
            this.pnlWavelengthDependent.Controls.Add(this.gbThresholdsByWavelength);
            resources.ApplyResources(this.pnlWavelengthDependent, "pnlWavelengthDependent");
            this.pnlWavelengthDependent.Name = "pnlWavelengthDependent";

            // gbThresholdsByWavelength
            this.gbThresholdsByWavelength.Controls.Add(this.thresholdGridWavelengthDependent);
            resources.ApplyResources(this.gbThresholdsByWavelength, "gbThresholdsByWavelength");
            this.gbThresholdsByWavelength.Name = "gbThresholdsByWavelength";
            this.gbThresholdsByWavelength.TabStop = false;

            // thresholdGridWavelengthDependent
            this.thresholdGridWavelengthDependent.AllowEdit = true;
            this.thresholdGridWavelengthDependent.DefaultWavelengthThresholdCollection = thresholdGridWavelengthDefault;
            this.thresholdGridWavelengthDependent.DisplayAllWavelengthsOption = false;
            this.thresholdGridWavelengthDependent.DisplayMultipleWavelength = true;
            resources.ApplyResources(this.thresholdGridWavelengthDependent, "thresholdGridWavelengthDependent");
            this.thresholdGridWavelengthDependent.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.thresholdGridWavelengthDependent.EnableAddButton = false;
            this.thresholdGridWavelengthDependent.EnableRemoveButton = false;
            this.thresholdGridWavelengthDependent.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("thresholdGridWavelengthDependent.FixedWavelengths")));
            this.thresholdGridWavelengthDependent.IsReadOnly = false;
            this.thresholdGridWavelengthDependent.MaximumWavelength = 0D;
            this.thresholdGridWavelengthDependent.MinimumWavelength = 0D;
            this.thresholdGridWavelengthDependent.Name = "thresholdGridWavelengthDependent";
            this.thresholdGridWavelengthDependent.OutOfRangeMessage = "Out of Range";
            this.thresholdGridWavelengthDependent.SelectedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("thresholdGridWavelengthDependent.SelectedWavelengths")));
            this.thresholdGridWavelengthDependent.ShouldShowDefaultSettingButton = false;
            this.thresholdGridWavelengthDependent.ShowAddButton = false;
            this.thresholdGridWavelengthDependent.ShowMinimumSectionLengthGrid = false;
            this.thresholdGridWavelengthDependent.ShowRemoveButton = false;
            this.thresholdGridWavelengthDependent.ShowSortedList = false;
            this.thresholdGridWavelengthDependent.ShowWarningColumn = false;
            this.thresholdGridWavelengthDependent.SortedListWidth = 0;
            this.thresholdGridWavelengthDependent.ThresholdGridGroupBoxTitle = "Threshold for                                                                                                                                           ";
            this.thresholdGridWavelengthDependent.ThresholdItems = null;
            this.thresholdGridWavelengthDependent.ThresholdTitle = "Description";
            this.thresholdGridWavelengthDependent.UseDifferentRangeForWarningField = false;
            this.thresholdGridWavelengthDependent.WavelengthUnit = "";
            this.thresholdGridWavelengthDependent.ThresholdItemChanged += new ThresholdItemChangedEventHandler(this.thresholdGridWavelengthDependent_ThresholdItemChanged);

            // radioNone
            resources.ApplyResources(this.radioNone, "radioNone");
            this.radioNone.Name = "radioNone";
            this.radioNone.Click += new System.EventHandler(this.RadioNone_Click);

            // radioCustomFixed
            resources.ApplyResources(this.radioCustomFixed, "radioCustomFixed");
            this.radioCustomFixed.Name = "radioCustomFixed";
            this.radioCustomFixed.Click += new System.EventHandler(this.RadioCustomFixed_Click);

            // radioCustomDynamic
            resources.ApplyResources(this.radioCustomDynamic, "radioCustomDynamic");
            this.radioCustomDynamic.Name = "radioCustomDynamic";
            this.radioCustomDynamic.Click += new System.EventHandler(this.RadioCustomDynamic_Click);

            // radioCablingStandard
            resources.ApplyResources(this.radioCablingStandard, "radioCablingStandard");
            this.radioCablingStandard.Name = "radioCablingStandard";
            this.radioCablingStandard.Click += new System.EventHandler(this.RadioCablingStandard_Click);

            // radioNetworkApplicationStandard
            resources.ApplyResources(this.radioNetworkApplicationStandard, "radioNetworkApplicationStandard");
            this.radioNetworkApplicationStandard.Name = "radioNetworkApplicationStandard";
            this.radioNetworkApplicationStandard.Click += new System.EventHandler(this.RadioNetworkApplicationStandard_Click);

            // btnDefaultSettings
            resources.ApplyResources(this.btnDefaultSettings, "btnDefaultSettings");
            this.btnDefaultSettings.Name = "btnDefaultSettings";
            this.btnDefaultSettings.UseVisualStyleBackColor = true;
            this.btnDefaultSettings.Click += new System.EventHandler(this.btnDefaultSettings_Click);

            // gbStandards
            this.gbStandards.Controls.Add(this.lstBoxStandards);
            resources.ApplyResources(this.gbStandards, "gbStandards");
            this.gbStandards.Name = "gbStandards";
            this.gbStandards.TabStop = false;

            // lblMeasurementType
            resources.ApplyResources(this.lblMeasurementType, "lblMeasurementType");
            this.lblMeasurementType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblMeasurementType.Name = "lblMeasurementType";

            // lstBoxStandards
            resources.ApplyResources(this.lstBoxStandards, "lstBoxStandards");
            this.lstBoxStandards.FormattingEnabled = true;
            this.lstBoxStandards.Name = "lstBoxStandards";

            // btnSelectStandards
            resources.ApplyResources(this.btnSelectStandards, "btnSelectStandards");
            this.btnSelectStandards.Name = "btnSelectStandards";
            this.btnSelectStandards.UseVisualStyleBackColor = true;
            this.btnSelectStandards.Click += new System.EventHandler(this.btnEditStandards_Click);

            // polarityValue
            this.polarityValue.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.polarityValue, "polarityValue");
            this.polarityValue.Name = "polarityValue";
            this.polarityValue.SelectedIndexChanged += new System.EventHandler(this.polarityValue_SelectedIndexChanged);

            // displayLabel
            this.displayLabel.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.displayLabel, "displayLabel");
            this.displayLabel.Name = "displayLabel";
            this.displayLabel.Click += new System.EventHandler(this.displayLabel_Click);
            this.displayLabel.MouseHover += new System.EventHandler(this.displayLabel_MouseHover);

            // fibersNotEvaluatedValue
            resources.ApplyResources(this.fibersNotEvaluatedValue, "fibersNotEvaluatedValue");
            this.fibersNotEvaluatedValue.Name = "fibersNotEvaluatedValue";
            this.fibersNotEvaluatedValue.MouseHover += new System.EventHandler(this.fibersNotEvaluatedValue_MouseHover);

            // fibersNotEvaluatedGroupBox
            resources.ApplyResources(this.fibersNotEvaluatedGroupBox, "fibersNotEvaluatedGroupBox");
            this.fibersNotEvaluatedGroupBox.Name = "fibersNotEvaluatedGroupBox";
            this.fibersNotEvaluatedGroupBox.TabStop = false;

            // expectedPolarityGroupBox
            resources.ApplyResources(this.expectedPolarityGroupBox, "expectedPolarityGroupBox");
            this.expectedPolarityGroupBox.Name = "expectedPolarityGroupBox";
            this.expectedPolarityGroupBox.TabStop = false;

            // groupBoxCabling
            this.groupBoxCabling.Controls.Add(this.polarityValue);
            this.groupBoxCabling.Controls.Add(this.displayLabel);
            this.groupBoxCabling.Controls.Add(this.fibersNotEvaluatedValue);
            this.groupBoxCabling.Controls.Add(this.fibersNotEvaluatedGroupBox);
            this.groupBoxCabling.Controls.Add(this.expectedPolarityGroupBox);
            this.groupBoxCabling.Controls.Add(this.btnSelect);
            resources.ApplyResources(this.groupBoxCabling, "groupBoxCabling");
            this.groupBoxCabling.Name = "groupBoxCabling";
            this.groupBoxCabling.TabStop = false;

            // btnSelect
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);

            // tableLayoutPanel1
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBoxThresholds, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxCabling, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            // OpmMfThresholdsTabPage
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblMeasurementType);
            this.Name = "OpmMfThresholdsTabPage";
            this.gbWavelength.ResumeLayout(false);
            this.groupBoxThresholds.ResumeLayout(false);
            this.pnlWavelengthIndependent.ResumeLayout(false);
            this.gbThresholdsWithoutWavelength.ResumeLayout(false);
            this.pnlWavelengthDependent.ResumeLayout(false);
            this.gbThresholdsByWavelength.ResumeLayout(false);
            this.gbStandards.ResumeLayout(false);
            this.groupBoxCabling.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
         #endregion
    }
}
