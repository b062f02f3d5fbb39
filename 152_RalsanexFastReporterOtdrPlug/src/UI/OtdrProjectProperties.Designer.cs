namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    partial class OtdrProjectProperties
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtdrProjectProperties));
            Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection thresholdItemCollection1 = new Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection();
            this.tabctrlOTDRProperties = new System.Windows.Forms.TabControl();
            this.tabpageGeneral = new System.Windows.Forms.TabPage();
            this.grbEventMatchingMethod = new System.Windows.Forms.GroupBox();
            this.rbtnMatchByNumber = new System.Windows.Forms.RadioButton();
            this.rbtnMatchByPosition = new System.Windows.Forms.RadioButton();
            this.gbShowMessage = new System.Windows.Forms.GroupBox();
            this.chkShowVirtualErrorMsg = new System.Windows.Forms.CheckBox();
            this.grbFileFormat = new System.Windows.Forms.GroupBox();
            this.chkSaveThresholdsInFile = new System.Windows.Forms.CheckBox();
            this.chkSaveZoomedAreaAndMarkers = new System.Windows.Forms.CheckBox();
            this.btnGeneralDefault = new System.Windows.Forms.Button();
            this.grbNumericValuesPrecision = new System.Windows.Forms.GroupBox();
            this.lblORL = new System.Windows.Forms.Label();
            this.cmbORL = new System.Windows.Forms.ComboBox();
            this.cmbAttenuation = new System.Windows.Forms.ComboBox();
            this.lblAttenuation = new System.Windows.Forms.Label();
            this.cmbReflectance = new System.Windows.Forms.ComboBox();
            this.lblReflectance = new System.Windows.Forms.Label();
            this.cmbLoss = new System.Windows.Forms.ComboBox();
            this.lblLoss = new System.Windows.Forms.Label();
            this.cmbDistance = new System.Windows.Forms.ComboBox();
            this.lblDistanceAndLength = new System.Windows.Forms.Label();
            this.grbPulseBaseline = new System.Windows.Forms.GroupBox();
            this.rbtnDistance = new System.Windows.Forms.RadioButton();
            this.rbtnTime = new System.Windows.Forms.RadioButton();
            this.tabpageThresholds = new System.Windows.Forms.TabPage();
            this.lblCopyRefNote = new System.Windows.Forms.Label();
            this.lblAxsSettingsNote = new System.Windows.Forms.Label();
            this.rbtnUseApplicationThresholds = new System.Windows.Forms.RadioButton();
            this.rbtnUseThresholdsFromFile = new System.Windows.Forms.RadioButton();
            this.grbEventCalculation = new System.Windows.Forms.GroupBox();
            this.btnEventCalDefault = new System.Windows.Forms.Button();
            this.chkIncludeSpanEnd = new System.Windows.Forms.CheckBox();
            this.chkIncludeSpanStart = new System.Windows.Forms.CheckBox();
            this.grdThresholds = new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid();
            this.tabpageTolerances = new System.Windows.Forms.TabPage();
            this.btnMacrobendDefault = new System.Windows.Forms.Button();
            this.btnDeleteMacrobend = new System.Windows.Forms.Button();
            this.btnAddMacrobend = new System.Windows.Forms.Button();
            this.grbMacrobendTolerances = new System.Windows.Forms.GroupBox();
            this.grdMacrobendTolerance = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.grbEventMatchingTolerances = new System.Windows.Forms.GroupBox();
            this.grdEventMatching = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.btnEventMatchingDefault = new System.Windows.Forms.Button();
            this.btnDeleteEventMatching = new System.Windows.Forms.Button();
            this.btnAddEventMatching = new System.Windows.Forms.Button();
            this.tabpageSmartTemplate = new System.Windows.Forms.TabPage();
            this.smartTemplateDisbaleNotification = new System.Windows.Forms.Label();
            this.smartTemplateControl = new Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl.SmartTemplateControl(true);
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabctrlOTDRProperties.SuspendLayout();
            this.tabpageGeneral.SuspendLayout();
            this.grbEventMatchingMethod.SuspendLayout();
            this.gbShowMessage.SuspendLayout();
            this.grbFileFormat.SuspendLayout();
            this.grbNumericValuesPrecision.SuspendLayout();
            this.grbPulseBaseline.SuspendLayout();
            this.tabpageThresholds.SuspendLayout();
            this.grbEventCalculation.SuspendLayout();
            this.tabpageTolerances.SuspendLayout();
            this.grbMacrobendTolerances.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMacrobendTolerance)).BeginInit();
            this.grbEventMatchingTolerances.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEventMatching)).BeginInit();
            this.tabpageSmartTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabctrlOTDRProperties
            // 
            this.tabctrlOTDRProperties.Controls.Add(this.tabpageGeneral);
            this.tabctrlOTDRProperties.Controls.Add(this.tabpageThresholds);
            this.tabctrlOTDRProperties.Controls.Add(this.tabpageTolerances);
            this.tabctrlOTDRProperties.Controls.Add(this.tabpageSmartTemplate);
            resources.ApplyResources(this.tabctrlOTDRProperties, "tabctrlOTDRProperties");
            this.tabctrlOTDRProperties.Name = "tabctrlOTDRProperties";
            this.tabctrlOTDRProperties.SelectedIndex = 0;
            // 
            // tabpageGeneral
            // 
            this.tabpageGeneral.Controls.Add(this.grbEventMatchingMethod);
            this.tabpageGeneral.Controls.Add(this.gbShowMessage);
            this.tabpageGeneral.Controls.Add(this.grbFileFormat);
            this.tabpageGeneral.Controls.Add(this.btnGeneralDefault);
            this.tabpageGeneral.Controls.Add(this.grbNumericValuesPrecision);
            this.tabpageGeneral.Controls.Add(this.grbPulseBaseline);
            this.tabpageGeneral.Controls.Add(this.lblAxsSettingsNote);
            resources.ApplyResources(this.tabpageGeneral, "tabpageGeneral");
            this.tabpageGeneral.Name = "tabpageGeneral";
            this.tabpageGeneral.UseVisualStyleBackColor = true;
            // 
            // grbEventMatchingMethod
            // 
            this.grbEventMatchingMethod.Controls.Add(this.rbtnMatchByNumber);
            this.grbEventMatchingMethod.Controls.Add(this.rbtnMatchByPosition);
            resources.ApplyResources(this.grbEventMatchingMethod, "grbEventMatchingMethod");
            this.grbEventMatchingMethod.Name = "grbEventMatchingMethod";
            this.grbEventMatchingMethod.TabStop = false;
            // 
            // rbtnMatchByNumber
            // 
            resources.ApplyResources(this.rbtnMatchByNumber, "rbtnMatchByNumber");
            this.rbtnMatchByNumber.Name = "rbtnMatchByNumber";
            this.rbtnMatchByNumber.UseVisualStyleBackColor = true;
            this.rbtnMatchByNumber.CheckedChanged += new System.EventHandler(this.rbtnMatchByNumber_CheckedChanged);
            // 
            // rbtnMatchByPosition
            // 
            resources.ApplyResources(this.rbtnMatchByPosition, "rbtnMatchByPosition");
            this.rbtnMatchByPosition.Checked = true;
            this.rbtnMatchByPosition.Name = "rbtnMatchByPosition";
            this.rbtnMatchByPosition.TabStop = true;
            this.rbtnMatchByPosition.UseVisualStyleBackColor = true;
            this.rbtnMatchByPosition.CheckedChanged += new System.EventHandler(this.rbtnMatchByPosition_CheckedChanged);
            // 
            // gbShowMessage
            // 
            this.gbShowMessage.Controls.Add(this.chkShowVirtualErrorMsg);
            resources.ApplyResources(this.gbShowMessage, "gbShowMessage");
            this.gbShowMessage.Name = "gbShowMessage";
            this.gbShowMessage.TabStop = false;
            // 
            // chkShowVirtualErrorMsg
            // 
            resources.ApplyResources(this.chkShowVirtualErrorMsg, "chkShowVirtualErrorMsg");
            this.chkShowVirtualErrorMsg.Name = "chkShowVirtualErrorMsg";
            this.chkShowVirtualErrorMsg.UseVisualStyleBackColor = true;
            this.chkShowVirtualErrorMsg.CheckedChanged += new System.EventHandler(this.chkShowVirtualErrorMsg_CheckedChanged);
            // 
            // grbFileFormat
            // 
            this.grbFileFormat.Controls.Add(this.chkSaveThresholdsInFile);
            this.grbFileFormat.Controls.Add(this.chkSaveZoomedAreaAndMarkers);
            resources.ApplyResources(this.grbFileFormat, "grbFileFormat");
            this.grbFileFormat.Name = "grbFileFormat";
            this.grbFileFormat.TabStop = false;
            // 
            // chkSaveThresholdsInFile
            // 
            resources.ApplyResources(this.chkSaveThresholdsInFile, "chkSaveThresholdsInFile");
            this.chkSaveThresholdsInFile.Checked = true;
            this.chkSaveThresholdsInFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaveThresholdsInFile.Name = "chkSaveThresholdsInFile";
            this.chkSaveThresholdsInFile.UseVisualStyleBackColor = true;
            this.chkSaveThresholdsInFile.CheckedChanged += new System.EventHandler(this.chkSaveThresholdsInFile_CheckedChanged);
            // 
            // chkSaveZoomedAreaAndMarkers
            // 
            resources.ApplyResources(this.chkSaveZoomedAreaAndMarkers, "chkSaveZoomedAreaAndMarkers");
            this.chkSaveZoomedAreaAndMarkers.Name = "chkSaveZoomedAreaAndMarkers";
            this.chkSaveZoomedAreaAndMarkers.UseVisualStyleBackColor = true;
            this.chkSaveZoomedAreaAndMarkers.CheckedChanged += new System.EventHandler(this.chkSaveZoomedAreaAndMarkers_CheckedChanged);
            // 
            // btnGeneralDefault
            // 
            resources.ApplyResources(this.btnGeneralDefault, "btnGeneralDefault");
            this.btnGeneralDefault.Name = "btnGeneralDefault";
            this.btnGeneralDefault.UseVisualStyleBackColor = true;
            this.btnGeneralDefault.Click += new System.EventHandler(this.btnGeneralDefault_Click);
            // 
            // grbNumericValuesPrecision
            // 
            this.grbNumericValuesPrecision.Controls.Add(this.lblORL);
            this.grbNumericValuesPrecision.Controls.Add(this.cmbORL);
            this.grbNumericValuesPrecision.Controls.Add(this.cmbAttenuation);
            this.grbNumericValuesPrecision.Controls.Add(this.lblAttenuation);
            this.grbNumericValuesPrecision.Controls.Add(this.cmbReflectance);
            this.grbNumericValuesPrecision.Controls.Add(this.lblReflectance);
            this.grbNumericValuesPrecision.Controls.Add(this.cmbLoss);
            this.grbNumericValuesPrecision.Controls.Add(this.lblLoss);
            this.grbNumericValuesPrecision.Controls.Add(this.cmbDistance);
            this.grbNumericValuesPrecision.Controls.Add(this.lblDistanceAndLength);
            resources.ApplyResources(this.grbNumericValuesPrecision, "grbNumericValuesPrecision");
            this.grbNumericValuesPrecision.Name = "grbNumericValuesPrecision";
            this.grbNumericValuesPrecision.TabStop = false;
            // 
            // lblORL
            // 
            resources.ApplyResources(this.lblORL, "lblORL");
            this.lblORL.Name = "lblORL";
            // 
            // cmbORL
            // 
            this.cmbORL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbORL.FormattingEnabled = true;
            this.cmbORL.Items.AddRange(new object[] {
            resources.GetString("cmbORL.Items"),
            resources.GetString("cmbORL.Items1"),
            resources.GetString("cmbORL.Items2"),
            resources.GetString("cmbORL.Items3")});
            resources.ApplyResources(this.cmbORL, "cmbORL");
            this.cmbORL.Name = "cmbORL";
            this.cmbORL.SelectedIndexChanged += new System.EventHandler(this.cmbORL_SelectedIndexChanged);
            // 
            // cmbAttenuation
            // 
            this.cmbAttenuation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAttenuation.FormattingEnabled = true;
            this.cmbAttenuation.Items.AddRange(new object[] {
            resources.GetString("cmbAttenuation.Items"),
            resources.GetString("cmbAttenuation.Items1"),
            resources.GetString("cmbAttenuation.Items2"),
            resources.GetString("cmbAttenuation.Items3")});
            resources.ApplyResources(this.cmbAttenuation, "cmbAttenuation");
            this.cmbAttenuation.Name = "cmbAttenuation";
            this.cmbAttenuation.SelectedIndexChanged += new System.EventHandler(this.cmbAttenuation_SelectedIndexChanged);
            // 
            // lblAttenuation
            // 
            resources.ApplyResources(this.lblAttenuation, "lblAttenuation");
            this.lblAttenuation.Name = "lblAttenuation";
            // 
            // cmbReflectance
            // 
            this.cmbReflectance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReflectance.FormattingEnabled = true;
            this.cmbReflectance.Items.AddRange(new object[] {
            resources.GetString("cmbReflectance.Items"),
            resources.GetString("cmbReflectance.Items1"),
            resources.GetString("cmbReflectance.Items2"),
            resources.GetString("cmbReflectance.Items3")});
            resources.ApplyResources(this.cmbReflectance, "cmbReflectance");
            this.cmbReflectance.Name = "cmbReflectance";
            this.cmbReflectance.SelectedIndexChanged += new System.EventHandler(this.cmbReflectance_SelectedIndexChanged);
            // 
            // lblReflectance
            // 
            resources.ApplyResources(this.lblReflectance, "lblReflectance");
            this.lblReflectance.Name = "lblReflectance";
            // 
            // cmbLoss
            // 
            this.cmbLoss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLoss.FormattingEnabled = true;
            this.cmbLoss.Items.AddRange(new object[] {
            resources.GetString("cmbLoss.Items"),
            resources.GetString("cmbLoss.Items1"),
            resources.GetString("cmbLoss.Items2"),
            resources.GetString("cmbLoss.Items3")});
            resources.ApplyResources(this.cmbLoss, "cmbLoss");
            this.cmbLoss.Name = "cmbLoss";
            this.cmbLoss.SelectedIndexChanged += new System.EventHandler(this.cmbLoss_SelectedIndexChanged);
            // 
            // lblLoss
            // 
            resources.ApplyResources(this.lblLoss, "lblLoss");
            this.lblLoss.Name = "lblLoss";
            // 
            // cmbDistance
            // 
            this.cmbDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDistance.FormattingEnabled = true;
            this.cmbDistance.Items.AddRange(new object[] {
            resources.GetString("cmbDistance.Items"),
            resources.GetString("cmbDistance.Items1"),
            resources.GetString("cmbDistance.Items2"),
            resources.GetString("cmbDistance.Items3")});
            resources.ApplyResources(this.cmbDistance, "cmbDistance");
            this.cmbDistance.Name = "cmbDistance";
            this.cmbDistance.SelectedIndexChanged += new System.EventHandler(this.cmbDistance_SelectedIndexChanged);
            // 
            // lblDistanceAndLength
            // 
            resources.ApplyResources(this.lblDistanceAndLength, "lblDistanceAndLength");
            this.lblDistanceAndLength.Name = "lblDistanceAndLength";
            // 
            // grbPulseBaseline
            // 
            this.grbPulseBaseline.Controls.Add(this.rbtnDistance);
            this.grbPulseBaseline.Controls.Add(this.rbtnTime);
            resources.ApplyResources(this.grbPulseBaseline, "grbPulseBaseline");
            this.grbPulseBaseline.Name = "grbPulseBaseline";
            this.grbPulseBaseline.TabStop = false;
            // 
            // rbtnDistance
            // 
            resources.ApplyResources(this.rbtnDistance, "rbtnDistance");
            this.rbtnDistance.Name = "rbtnDistance";
            this.rbtnDistance.UseVisualStyleBackColor = true;
            this.rbtnDistance.CheckedChanged += new System.EventHandler(this.rbtnDistance_CheckedChanged);
            // 
            // rbtnTime
            // 
            resources.ApplyResources(this.rbtnTime, "rbtnTime");
            this.rbtnTime.Checked = true;
            this.rbtnTime.Name = "rbtnTime";
            this.rbtnTime.TabStop = true;
            this.rbtnTime.UseVisualStyleBackColor = true;
            this.rbtnTime.CheckedChanged += new System.EventHandler(this.rbtnTime_CheckedChanged);
            // 
            // tabpageThresholds
            // 
            resources.ApplyResources(this.tabpageThresholds, "tabpageThresholds");
            this.tabpageThresholds.Controls.Add(this.lblCopyRefNote);
            this.tabpageThresholds.Controls.Add(this.rbtnUseApplicationThresholds);
            this.tabpageThresholds.Controls.Add(this.rbtnUseThresholdsFromFile);
            this.tabpageThresholds.Controls.Add(this.grbEventCalculation);
            this.tabpageThresholds.Controls.Add(this.grdThresholds);
            this.tabpageThresholds.Name = "tabpageThresholds";
            this.tabpageThresholds.UseVisualStyleBackColor = true;
            // 
            // lblCopyRefNote
            // 
            resources.ApplyResources(this.lblCopyRefNote, "lblCopyRefNote");
            this.lblCopyRefNote.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCopyRefNote.Name = "lblCopyRefNote";
            // 
            // lblAxsSettingsNote
            // 
            resources.ApplyResources(this.lblAxsSettingsNote, "lblAxsSettingsNote");
            this.lblAxsSettingsNote.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblAxsSettingsNote.Name = "lblAxsSettingsNote";
            // 
            // rbtnUseApplicationThresholds
            // 
            resources.ApplyResources(this.rbtnUseApplicationThresholds, "rbtnUseApplicationThresholds");
            this.rbtnUseApplicationThresholds.Name = "rbtnUseApplicationThresholds";
            this.rbtnUseApplicationThresholds.UseVisualStyleBackColor = true;
            this.rbtnUseApplicationThresholds.CheckedChanged += new System.EventHandler(this.rbtnUseApplicationThresholds_CheckedChanged);
            // 
            // rbtnUseThresholdsFromFile
            // 
            resources.ApplyResources(this.rbtnUseThresholdsFromFile, "rbtnUseThresholdsFromFile");
            this.rbtnUseThresholdsFromFile.Checked = true;
            this.rbtnUseThresholdsFromFile.Name = "rbtnUseThresholdsFromFile";
            this.rbtnUseThresholdsFromFile.TabStop = true;
            this.rbtnUseThresholdsFromFile.UseVisualStyleBackColor = true;
            this.rbtnUseThresholdsFromFile.CheckedChanged += new System.EventHandler(this.rbtnUseThresholdsFromFile_CheckedChanged);
            // 
            // grbEventCalculation
            // 
            this.grbEventCalculation.Controls.Add(this.btnEventCalDefault);
            this.grbEventCalculation.Controls.Add(this.chkIncludeSpanEnd);
            this.grbEventCalculation.Controls.Add(this.chkIncludeSpanStart);
            resources.ApplyResources(this.grbEventCalculation, "grbEventCalculation");
            this.grbEventCalculation.Name = "grbEventCalculation";
            this.grbEventCalculation.TabStop = false;
            // 
            // btnEventCalDefault
            // 
            resources.ApplyResources(this.btnEventCalDefault, "btnEventCalDefault");
            this.btnEventCalDefault.Name = "btnEventCalDefault";
            this.btnEventCalDefault.UseVisualStyleBackColor = true;
            this.btnEventCalDefault.Click += new System.EventHandler(this.btnEventCalDefault_Click);
            // 
            // chkIncludeSpanEnd
            // 
            resources.ApplyResources(this.chkIncludeSpanEnd, "chkIncludeSpanEnd");
            this.chkIncludeSpanEnd.Checked = true;
            this.chkIncludeSpanEnd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeSpanEnd.Name = "chkIncludeSpanEnd";
            this.chkIncludeSpanEnd.UseVisualStyleBackColor = true;
            this.chkIncludeSpanEnd.CheckedChanged += new System.EventHandler(this.chkIncludeSpanEnd_CheckedChanged);
            // 
            // chkIncludeSpanStart
            // 
            resources.ApplyResources(this.chkIncludeSpanStart, "chkIncludeSpanStart");
            this.chkIncludeSpanStart.Checked = true;
            this.chkIncludeSpanStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeSpanStart.Name = "chkIncludeSpanStart";
            this.chkIncludeSpanStart.UseVisualStyleBackColor = true;
            this.chkIncludeSpanStart.CheckedChanged += new System.EventHandler(this.chkIncludeSpanStart_CheckedChanged);
            // 
            // grdThresholds
            // 
            this.grdThresholds.AllowEdit = true;
            this.grdThresholds.DefaultWavelengthThresholdCollection = thresholdItemCollection1;
            this.grdThresholds.DisplayMultipleWavelength = false;
            this.grdThresholds.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.grdThresholds.EnableAddButton = true;
            this.grdThresholds.EnableRemoveButton = true;
            this.grdThresholds.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("grdThresholds.FixedWavelengths")));
            resources.ApplyResources(this.grdThresholds, "grdThresholds");
            this.grdThresholds.IsReadOnly = false;
            this.grdThresholds.MaximumWavelength = 0D;
            this.grdThresholds.MinimumWavelength = 0D;
            this.grdThresholds.Name = "grdThresholds";
            this.grdThresholds.OutOfRangeMessage = "Out of Range";
            this.grdThresholds.ShowAddButton = true;
            this.grdThresholds.ShouldShowDefaultSettingButton = false;
            this.grdThresholds.ShowRemoveButton = true;
            this.grdThresholds.ShowSortedList = true;
            this.grdThresholds.ShowWarningColumn = true;
            this.grdThresholds.SortedListWidth = 117;
            this.grdThresholds.ThresholdGridGroupBoxTitle = "Thresholds for                                                          ";
            this.grdThresholds.ThresholdItems = null;
            this.grdThresholds.ThresholdTitle = ServiceRepository.ResourceManager.GetString("Description");
            this.grdThresholds.DisplayMultipleWavelength = true;
            this.grdThresholds.WavelengthUnit = "";
            this.grdThresholds.DisplayAllWavelengthsOption = true;
            // 
            // tabpageTolerances
            // 
            this.tabpageTolerances.Controls.Add(this.btnMacrobendDefault);
            this.tabpageTolerances.Controls.Add(this.btnDeleteMacrobend);
            this.tabpageTolerances.Controls.Add(this.btnAddMacrobend);
            this.tabpageTolerances.Controls.Add(this.grbMacrobendTolerances);
            this.tabpageTolerances.Controls.Add(this.grbEventMatchingTolerances);
            resources.ApplyResources(this.tabpageTolerances, "tabpageTolerances");
            this.tabpageTolerances.Name = "tabpageTolerances";
            this.tabpageTolerances.UseVisualStyleBackColor = true;
            // 
            // btnMacrobendDefault
            // 
            resources.ApplyResources(this.btnMacrobendDefault, "btnMacrobendDefault");
            this.btnMacrobendDefault.Name = "btnMacrobendDefault";
            this.btnMacrobendDefault.UseVisualStyleBackColor = true;
            this.btnMacrobendDefault.Click += new System.EventHandler(this.btnMacrobendDefault_Click);
            // 
            // btnDeleteMacrobend
            // 
            this.btnDeleteMacrobend.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Del;
            resources.ApplyResources(this.btnDeleteMacrobend, "btnDeleteMacrobend");
            this.btnDeleteMacrobend.Name = "btnDeleteMacrobend";
            this.toolTip1.SetToolTip(this.btnDeleteMacrobend, resources.GetString("btnDeleteMacrobend.ToolTip"));
            this.btnDeleteMacrobend.UseVisualStyleBackColor = true;
            this.btnDeleteMacrobend.Click += new System.EventHandler(this.btnDeleteMacrobend_Click);
            // 
            // btnAddMacrobend
            // 
            this.btnAddMacrobend.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.add;
            resources.ApplyResources(this.btnAddMacrobend, "btnAddMacrobend");
            this.btnAddMacrobend.Name = "btnAddMacrobend";
            this.toolTip1.SetToolTip(this.btnAddMacrobend, resources.GetString("btnAddMacrobend.ToolTip"));
            this.btnAddMacrobend.UseVisualStyleBackColor = true;
            this.btnAddMacrobend.Click += new System.EventHandler(this.btnAddMacrobend_Click);
            // 
            // grbMacrobendTolerances
            // 
            this.grbMacrobendTolerances.Controls.Add(this.grdMacrobendTolerance);
            resources.ApplyResources(this.grbMacrobendTolerances, "grbMacrobendTolerances");
            this.grbMacrobendTolerances.Name = "grbMacrobendTolerances";
            this.grbMacrobendTolerances.TabStop = false;
            // 
            // grdMacrobendTolerance
            // 
            this.grdMacrobendTolerance.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdMacrobendTolerance.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdMacrobendTolerance.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdMacrobendTolerance.AutoClipboard = true;
            this.grdMacrobendTolerance.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            resources.ApplyResources(this.grdMacrobendTolerance, "grdMacrobendTolerance");
            this.grdMacrobendTolerance.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.grdMacrobendTolerance.ExtendLastCol = true;
            this.grdMacrobendTolerance.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdMacrobendTolerance.Name = "grdMacrobendTolerance";
            this.grdMacrobendTolerance.Rows.Count = 1;
            this.grdMacrobendTolerance.Rows.DefaultSize = 18;
            this.grdMacrobendTolerance.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdMacrobendTolerance.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.grdMacrobendTolerance.StyleInfo = resources.GetString("grdMacrobendTolerance.StyleInfo");
            this.grdMacrobendTolerance.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdMacrobendTolerance_BeforeEdit);
            this.grdMacrobendTolerance.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdMacrobendTolerance_AfterEdit);
            this.grdMacrobendTolerance.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.grdEventMatching_KeyDownEdit);
            this.grdMacrobendTolerance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdMacrobendTolerance_KeyDown);
            // 
            // grbEventMatchingTolerances
            // 
            this.grbEventMatchingTolerances.Controls.Add(this.grdEventMatching);
            this.grbEventMatchingTolerances.Controls.Add(this.btnEventMatchingDefault);
            this.grbEventMatchingTolerances.Controls.Add(this.btnDeleteEventMatching);
            this.grbEventMatchingTolerances.Controls.Add(this.btnAddEventMatching);
            resources.ApplyResources(this.grbEventMatchingTolerances, "grbEventMatchingTolerances");
            this.grbEventMatchingTolerances.Name = "grbEventMatchingTolerances";
            this.grbEventMatchingTolerances.TabStop = false;
            // 
            // grdEventMatching
            // 
            this.grdEventMatching.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdEventMatching.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdEventMatching.AutoClipboard = true;
            this.grdEventMatching.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            resources.ApplyResources(this.grdEventMatching, "grdEventMatching");
            this.grdEventMatching.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.grdEventMatching.ExtendLastCol = true;
            this.grdEventMatching.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdEventMatching.Name = "grdEventMatching";
            this.grdEventMatching.Rows.Count = 1;
            this.grdEventMatching.Rows.DefaultSize = 18;
            this.grdEventMatching.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdEventMatching.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.grdEventMatching.StyleInfo = resources.GetString("grdEventMatching.StyleInfo");
            this.grdEventMatching.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdEventMatching_BeforeEdit);
            this.grdEventMatching.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdEventMatching_AfterEdit);
            this.grdEventMatching.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.grdEventMatching_KeyDownEdit);
            this.grdEventMatching.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdEventMatching_KeyDown);
            // 
            // btnEventMatchingDefault
            // 
            resources.ApplyResources(this.btnEventMatchingDefault, "btnEventMatchingDefault");
            this.btnEventMatchingDefault.Name = "btnEventMatchingDefault";
            this.btnEventMatchingDefault.UseVisualStyleBackColor = true;
            this.btnEventMatchingDefault.Click += new System.EventHandler(this.btnEventMatchingDefault_Click);
            // 
            // btnDeleteEventMatching
            // 
            this.btnDeleteEventMatching.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Del;
            resources.ApplyResources(this.btnDeleteEventMatching, "btnDeleteEventMatching");
            this.btnDeleteEventMatching.Name = "btnDeleteEventMatching";
            this.toolTip1.SetToolTip(this.btnDeleteEventMatching, resources.GetString("btnDeleteEventMatching.ToolTip"));
            this.btnDeleteEventMatching.UseVisualStyleBackColor = true;
            this.btnDeleteEventMatching.Click += new System.EventHandler(this.btnDeleteEventMatching_Click);
            // 
            // btnAddEventMatching
            // 
            this.btnAddEventMatching.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.add;
            resources.ApplyResources(this.btnAddEventMatching, "btnAddEventMatching");
            this.btnAddEventMatching.Name = "btnAddEventMatching";
            this.toolTip1.SetToolTip(this.btnAddEventMatching, resources.GetString("btnAddEventMatching.ToolTip"));
            this.btnAddEventMatching.UseVisualStyleBackColor = true;
            this.btnAddEventMatching.Click += new System.EventHandler(this.btnAddEventMatching_Click);
            // 
            // tabpageSmartTemplate
            // 
            this.tabpageSmartTemplate.Controls.Add(this.smartTemplateDisbaleNotification);
            this.tabpageSmartTemplate.Controls.Add(this.smartTemplateControl);
            resources.ApplyResources(this.tabpageSmartTemplate, "tabpageSmartTemplate");
            this.tabpageSmartTemplate.Name = "tabpageSmartTemplate";
            this.tabpageSmartTemplate.UseVisualStyleBackColor = true;
            // 
            // smartTemplateDisbaleNotification
            // 
            resources.ApplyResources(this.smartTemplateDisbaleNotification, "smartTemplateDisbaleNotification");
            this.smartTemplateDisbaleNotification.Name = "smartTemplateDisbaleNotification";
            // 
            // smartTemplateControl
            // 
            resources.ApplyResources(this.smartTemplateControl, "smartTemplateControl");
            this.smartTemplateControl.Name = "smartTemplateControl";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // OtdrProjectProperties
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabctrlOTDRProperties);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.KeyPreview = true;
            this.Name = "OtdrProjectProperties";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OtdrProjectProperties_FormClosing);
            this.Load += new System.EventHandler(this.OtdrProjectProperties_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OtdrProjectProperties_KeyDown);
            this.tabctrlOTDRProperties.ResumeLayout(false);
            this.tabpageGeneral.ResumeLayout(false);
            this.grbEventMatchingMethod.ResumeLayout(false);
            this.grbEventMatchingMethod.PerformLayout();
            this.gbShowMessage.ResumeLayout(false);
            this.gbShowMessage.PerformLayout();
            this.grbFileFormat.ResumeLayout(false);
            this.grbFileFormat.PerformLayout();
            this.grbNumericValuesPrecision.ResumeLayout(false);
            this.grbNumericValuesPrecision.PerformLayout();
            this.grbPulseBaseline.ResumeLayout(false);
            this.grbPulseBaseline.PerformLayout();
            this.tabpageThresholds.ResumeLayout(false);
            this.tabpageThresholds.PerformLayout();
            this.grbEventCalculation.ResumeLayout(false);
            this.grbEventCalculation.PerformLayout();
            this.tabpageTolerances.ResumeLayout(false);
            this.grbMacrobendTolerances.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMacrobendTolerance)).EndInit();
            this.grbEventMatchingTolerances.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEventMatching)).EndInit();
            this.tabpageSmartTemplate.ResumeLayout(false);
            this.tabpageSmartTemplate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabctrlOTDRProperties;
        private System.Windows.Forms.TabPage tabpageGeneral;
        private System.Windows.Forms.Button btnGeneralDefault;
        private System.Windows.Forms.GroupBox grbNumericValuesPrecision;
        private System.Windows.Forms.Label lblORL;
        private System.Windows.Forms.ComboBox cmbORL;
        private System.Windows.Forms.ComboBox cmbAttenuation;
        private System.Windows.Forms.Label lblAttenuation;
        private System.Windows.Forms.ComboBox cmbReflectance;
        private System.Windows.Forms.Label lblReflectance;
        private System.Windows.Forms.ComboBox cmbLoss;
        private System.Windows.Forms.Label lblLoss;
        private System.Windows.Forms.ComboBox cmbDistance;
        private System.Windows.Forms.Label lblDistanceAndLength;
        private System.Windows.Forms.GroupBox grbPulseBaseline;
        private System.Windows.Forms.RadioButton rbtnDistance;
        private System.Windows.Forms.RadioButton rbtnTime;
        private System.Windows.Forms.TabPage tabpageThresholds;
        private Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid grdThresholds;
        private System.Windows.Forms.TabPage tabpageTolerances;
        private System.Windows.Forms.GroupBox grbMacrobendTolerances;
        private System.Windows.Forms.Button btnMacrobendDefault;
        private System.Windows.Forms.Button btnDeleteMacrobend;
        private System.Windows.Forms.Button btnAddMacrobend;
        private System.Windows.Forms.GroupBox grbEventMatchingTolerances;
        private System.Windows.Forms.Button btnEventMatchingDefault;
        private System.Windows.Forms.Button btnDeleteEventMatching;
        private System.Windows.Forms.Button btnAddEventMatching;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ToolTip toolTip1;
        private C1.Win.C1FlexGrid.C1FlexGrid grdEventMatching;
        private C1.Win.C1FlexGrid.C1FlexGrid grdMacrobendTolerance;
        private System.Windows.Forms.GroupBox grbFileFormat;
        private System.Windows.Forms.CheckBox chkSaveZoomedAreaAndMarkers;
        private System.Windows.Forms.GroupBox grbEventCalculation;
        private System.Windows.Forms.Button btnEventCalDefault;
        private System.Windows.Forms.CheckBox chkIncludeSpanEnd;
        private System.Windows.Forms.CheckBox chkIncludeSpanStart;
        private System.Windows.Forms.RadioButton rbtnUseApplicationThresholds;
        private System.Windows.Forms.RadioButton rbtnUseThresholdsFromFile;
        private System.Windows.Forms.Label lblCopyRefNote;
        private System.Windows.Forms.CheckBox chkSaveThresholdsInFile;
        private System.Windows.Forms.GroupBox gbShowMessage;
        private System.Windows.Forms.CheckBox chkShowVirtualErrorMsg;
        private System.Windows.Forms.GroupBox grbEventMatchingMethod;
        private System.Windows.Forms.RadioButton rbtnMatchByNumber;
        private System.Windows.Forms.RadioButton rbtnMatchByPosition;
        private System.Windows.Forms.TabPage tabpageSmartTemplate;
        private Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl.SmartTemplateControl smartTemplateControl;
        private System.Windows.Forms.Label smartTemplateDisbaleNotification;
        private System.Windows.Forms.Label lblAxsSettingsNote;
    }
}
