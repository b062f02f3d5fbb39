namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    using DevComponents.DotNetBar;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
    using Ralsanex.FastReporter.ContractLayer;
    internal partial class JobValidatorOtdrTab : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobValidatorOtdrTab));
            ThresholdItemCollection defaultThresholdItemCollection1 = new ThresholdItemCollection();
            this.stcJobValidator = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanelOTDR = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx1 = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutOTDRMainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tablePanelTestParameter = new System.Windows.Forms.TableLayoutPanel();
            this.testParamFieldsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLaunchTolerance = new System.Windows.Forms.TableLayoutPanel();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.lblLaunchFiberToleranceUnit = new DevComponents.DotNetBar.LabelX();
            this.TestParamLaunchFiberTolerance = new System.Windows.Forms.TextBox();
            this.chbTestParameterWavelength = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.TestParamRange = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.TestParamLaunchFiberLength = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.TestParamPulse = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.TestParamDuration = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.TestParamReceiveFiberLength = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btntestParamDefault = new DevComponents.DotNetBar.ButtonX();
            this.pnlReceiveTolerance = new System.Windows.Forms.TableLayoutPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lblReceiveFiberToleranceUnit = new DevComponents.DotNetBar.LabelX();
            this.TestParamReceiveFiberTolerance = new System.Windows.Forms.TextBox();
            this.chbTestParameter = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.wavelengths = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.btnSelectWavelength = new DevComponents.DotNetBar.ButtonX();
            this.btnWavelengthDefault = new DevComponents.DotNetBar.ButtonX();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.testSettingSplitterDetection = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.testSettingHelix = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.testSettingSpliceLossDetection = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.testSettingReflectionDetection = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.testSettingEndOfFiberDetection = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.btnTestSettingDefault = new DevComponents.DotNetBar.ButtonX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.testSettngFiberCore = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.testSettingIOR = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.testSettingRBS = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.chbTestSettings = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.itemPanelThresholds = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutPanelThresholds = new System.Windows.Forms.TableLayoutPanel();
            this.chkThresholds = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grbEventCalculationValues = new System.Windows.Forms.GroupBox();
            this.chkIncludeSpanEndVal = new System.Windows.Forms.CheckBox();
            this.chkIncludeSpanStartVal = new System.Windows.Forms.CheckBox();
            this.btnDefaultThresholds = new DevComponents.DotNetBar.ButtonX();
            this.pnlDynamicSpanLossThreshold = new System.Windows.Forms.Panel();
            this.cbDynamicSpanLossThreshold = new System.Windows.Forms.CheckBox();
            this.gbDynamicSpanLossThreshold = new System.Windows.Forms.GroupBox();
            this.dynamicSpanLossThresholdGrid = new Ralsanex.FastReporter.Common.UI.Controls.DynamicSpanLossThresholdGrid.DynamicSpanLossThresholdGrid();
            this.lblDynamicSpanLossThreshold2 = new System.Windows.Forms.Label();
            this.lblDynamicSpanLossThreshold1 = new System.Windows.Forms.Label();
            this.grdThresholds = new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.btnVerdictDefault = new DevComponents.DotNetBar.ButtonX();
            this.chkVerdict = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tlpTestEquipmentInformation = new System.Windows.Forms.TableLayoutPanel();
            this.lblTestEquipmentInformation = new System.Windows.Forms.Label();
            this.tlpTestEquipmentInformationFields = new System.Windows.Forms.TableLayoutPanel();
            this.jvfcDirectionField = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.tlpCalibrationDate = new System.Windows.Forms.TableLayoutPanel();
            this.cbCalibrationDate = new System.Windows.Forms.CheckBox();
            this.dtpCalibrationDateField = new System.Windows.Forms.DateTimePicker();
            this.btnTestEquipmentInformationDefault = new DevComponents.DotNetBar.ButtonX();
            this.tlpEvents = new System.Windows.Forms.TableLayoutPanel();
            this.chkEvent = new System.Windows.Forms.CheckBox();
            this.chkEventModifiedByUser = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkNumberOfEventsDifferent = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.btnDefaultEventCalculation = new DevComponents.DotNetBar.ButtonX();
            this.gbSplitterDetection = new System.Windows.Forms.GroupBox();
            this.splitterDetectionControl1 = new SplitterDetectionControl();
            this.stiOTDR = new DevComponents.DotNetBar.SuperTabItem();
            this.itemPanelEvent = new DevComponents.DotNetBar.ItemPanel();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.checkBoxItem7 = new DevComponents.DotNetBar.CheckBoxItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem3 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            ((System.ComponentModel.ISupportInitialize)(this.stcJobValidator)).BeginInit();
            this.stcJobValidator.SuspendLayout();
            this.superTabControlPanelOTDR.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.tableLayoutOTDRMainPanel.SuspendLayout();
            this.tablePanelTestParameter.SuspendLayout();
            this.testParamFieldsPanel.SuspendLayout();
            this.pnlLaunchTolerance.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlReceiveTolerance.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.itemPanelThresholds.SuspendLayout();
            this.tableLayoutPanelThresholds.SuspendLayout();
            this.panel3.SuspendLayout();
            this.grbEventCalculationValues.SuspendLayout();
            this.pnlDynamicSpanLossThreshold.SuspendLayout();
            this.gbDynamicSpanLossThreshold.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tlpTestEquipmentInformation.SuspendLayout();
            this.tlpTestEquipmentInformationFields.SuspendLayout();
            this.tlpCalibrationDate.SuspendLayout();
            this.tlpEvents.SuspendLayout();
            this.gbSplitterDetection.SuspendLayout();
            this.SuspendLayout();
            // 
            // stcJobValidator
            // 
            this.stcJobValidator.BackColor = System.Drawing.Color.White;
            this.stcJobValidator.ControlBox.CloseBox.Name = "";
            this.stcJobValidator.ControlBox.MenuBox.Name = "";
            this.stcJobValidator.ControlBox.Name = "";
            this.stcJobValidator.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcJobValidator.ControlBox.MenuBox,
            this.stcJobValidator.ControlBox.CloseBox});
            this.stcJobValidator.Controls.Add(this.superTabControlPanelOTDR);
            this.stcJobValidator.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.stcJobValidator, "stcJobValidator");
            this.stcJobValidator.Name = "stcJobValidator";
            this.stcJobValidator.ReorderTabsEnabled = true;
            this.stcJobValidator.SelectedTabIndex = 0;
            this.stcJobValidator.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.stcJobValidator.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiOTDR});
            this.stcJobValidator.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.BlueMetroTabs;
            // 
            // superTabControlPanelOTDR
            // 
            this.superTabControlPanelOTDR.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.superTabControlPanelOTDR.Controls.Add(this.panelEx1);
            resources.ApplyResources(this.superTabControlPanelOTDR, "superTabControlPanelOTDR");
            this.superTabControlPanelOTDR.Name = "superTabControlPanelOTDR";
            this.superTabControlPanelOTDR.TabItem = this.stiOTDR;
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx1.BackgroundStyle.BorderBottomWidth = 1;
            this.panelEx1.BackgroundStyle.BorderColor = System.Drawing.Color.DodgerBlue;
            this.panelEx1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx1.BackgroundStyle.BorderLeftWidth = 1;
            this.panelEx1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx1.BackgroundStyle.BorderRightWidth = 1;
            this.panelEx1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx1.BackgroundStyle.BorderTopWidth = 1;
            this.panelEx1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelEx1.ContainerControlProcessDialogKey = true;
            this.panelEx1.Controls.Add(this.tableLayoutOTDRMainPanel);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.DragDropSupport = true;
            this.panelEx1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.ReserveLeftSpace = false;
            // 
            // tableLayoutOTDRMainPanel
            // 
            resources.ApplyResources(this.tableLayoutOTDRMainPanel, "tableLayoutOTDRMainPanel");
            this.tableLayoutOTDRMainPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutOTDRMainPanel.Controls.Add(this.tablePanelTestParameter, 0, 3);
            this.tableLayoutOTDRMainPanel.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tableLayoutOTDRMainPanel.Controls.Add(this.tableLayoutPanel11, 0, 4);
            this.tableLayoutOTDRMainPanel.Controls.Add(this.label3, 0, 0);
            this.tableLayoutOTDRMainPanel.Controls.Add(this.itemPanelThresholds, 0, 5);
            this.tableLayoutOTDRMainPanel.Controls.Add(this.tableLayoutPanel5, 0, 7);
            this.tableLayoutOTDRMainPanel.Controls.Add(this.tlpTestEquipmentInformation, 0, 1);
            this.tableLayoutOTDRMainPanel.Controls.Add(this.tlpEvents, 0, 6);
            this.tableLayoutOTDRMainPanel.Name = "tableLayoutOTDRMainPanel";
            // 
            // tablePanelTestParameter
            // 
            this.tablePanelTestParameter.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.tablePanelTestParameter, "tablePanelTestParameter");
            this.tablePanelTestParameter.Controls.Add(this.testParamFieldsPanel, 0, 1);
            this.tablePanelTestParameter.Controls.Add(this.chbTestParameter, 0, 0);
            this.tablePanelTestParameter.Name = "tablePanelTestParameter";
            // 
            // testParamFieldsPanel
            // 
            this.testParamFieldsPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.testParamFieldsPanel, "testParamFieldsPanel");
            this.testParamFieldsPanel.Controls.Add(this.pnlLaunchTolerance, 1, 2);
            this.testParamFieldsPanel.Controls.Add(this.chbTestParameterWavelength, 0, 0);
            this.testParamFieldsPanel.Controls.Add(this.TestParamRange, 0, 1);
            this.testParamFieldsPanel.Controls.Add(this.TestParamLaunchFiberLength, 0, 2);
            this.testParamFieldsPanel.Controls.Add(this.TestParamPulse, 1, 0);
            this.testParamFieldsPanel.Controls.Add(this.TestParamDuration, 1, 1);
            this.testParamFieldsPanel.Controls.Add(this.TestParamReceiveFiberLength, 0, 3);
            this.testParamFieldsPanel.Controls.Add(this.panel2, 1, 3);
            this.testParamFieldsPanel.Name = "testParamFieldsPanel";
            // 
            // pnlLaunchTolerance
            // 
            resources.ApplyResources(this.pnlLaunchTolerance, "pnlLaunchTolerance");
            this.pnlLaunchTolerance.Controls.Add(this.labelX11, 0, 0);
            this.pnlLaunchTolerance.Controls.Add(this.lblLaunchFiberToleranceUnit, 2, 0);
            this.pnlLaunchTolerance.Controls.Add(this.TestParamLaunchFiberTolerance, 1, 0);
            this.pnlLaunchTolerance.Name = "pnlLaunchTolerance";
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            this.labelX11.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.labelX11.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelX11.TextOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            // 
            // lblLaunchFiberToleranceUnit
            // 
            this.lblLaunchFiberToleranceUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblLaunchFiberToleranceUnit, "lblLaunchFiberToleranceUnit");
            this.lblLaunchFiberToleranceUnit.Name = "lblLaunchFiberToleranceUnit";
            this.lblLaunchFiberToleranceUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // TestParamLaunchFiberTolerance
            // 
            resources.ApplyResources(this.TestParamLaunchFiberTolerance, "TestParamLaunchFiberTolerance");
            this.TestParamLaunchFiberTolerance.Name = "TestParamLaunchFiberTolerance";
            this.TestParamLaunchFiberTolerance.MouseClick += new System.Windows.Forms.MouseEventHandler(TestParamReceiveFiberTolerance_MouseClick);
            this.TestParamLaunchFiberTolerance.Enter += new System.EventHandler(this.TestParamLaunchFiberTolerance_Enter);
            this.TestParamLaunchFiberTolerance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TestParamLaunchFiberTolerance_KeyDown);
            this.TestParamLaunchFiberTolerance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TestParamLaunchFiberTolerance_KeyPress);
            this.TestParamLaunchFiberTolerance.MouseHover += new System.EventHandler(this.TestParamLaunchFiberTolerance_MouseHover);
            this.TestParamLaunchFiberTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.TestParamLaunchFiberTolerance_Validating);
            this.TestParamLaunchFiberTolerance.Validated += new System.EventHandler(this.TestParamLaunchFiberTolerance_Validated);
            // 
            // chbTestParameterWavelength
            // 
            this.chbTestParameterWavelength.AllowEmptyValue = true;
            this.chbTestParameterWavelength.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.chbTestParameterWavelength.CheckBoxControlChecked = true;
            this.chbTestParameterWavelength.CheckBoxLabelControlSize = new System.Drawing.Size(150, 23);
            this.chbTestParameterWavelength.CheckBoxLabelControlText = "Wavelengths";
            this.chbTestParameterWavelength.CheckBoxLabelControlVisible = true;
            this.chbTestParameterWavelength.ComboBoxApplyValidation = false;
            this.chbTestParameterWavelength.ComboBoxJobDataSource = null;
            this.chbTestParameterWavelength.ComboBoxJobDisplayMember = "";
            this.chbTestParameterWavelength.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.chbTestParameterWavelength.ComboBoxJobMaxLength = 0;
            this.chbTestParameterWavelength.ComboBoxJobSelectedItem = null;
            this.chbTestParameterWavelength.ComboBoxJobValueMember = "";
            this.chbTestParameterWavelength.ComboBoxMaxValue = 0;
            this.chbTestParameterWavelength.ComboBoxMinValue = 0;
            this.chbTestParameterWavelength.ComboBoxMultipleValueVisible = true;
            this.chbTestParameterWavelength.ComboBoxText = "";
            this.chbTestParameterWavelength.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.chbTestParameterWavelength.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.chbTestParameterWavelength.ComboTextBoxJobValues = null;
            this.chbTestParameterWavelength.ComboTextBoxJobVisible = false;
            this.chbTestParameterWavelength.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.chbTestParameterWavelength, "chbTestParameterWavelength");
            this.chbTestParameterWavelength.FieldModified = false;
            this.chbTestParameterWavelength.IsComboboxEnableByCheckbox = true;
            this.chbTestParameterWavelength.IsComboBoxEnabled = true;
            this.chbTestParameterWavelength.IsReadOnly = false;
            this.chbTestParameterWavelength.KeyCharInvalid = null;
            this.chbTestParameterWavelength.LabelRequiredFieldText = "*";
            this.chbTestParameterWavelength.LabelRequiredFieldVisible = false;
            this.chbTestParameterWavelength.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.chbTestParameterWavelength.LabelUnitControlText = "km";
            this.chbTestParameterWavelength.LabelUnitControlVisible = false;
            this.chbTestParameterWavelength.Name = "chbTestParameterWavelength";
            this.chbTestParameterWavelength.SupportSemiColon = false;
            this.chbTestParameterWavelength.Tag = "Wavelengths";
            this.chbTestParameterWavelength.ValidateKeyPressEvent = true;
            this.chbTestParameterWavelength.ValueModified = true;
            this.chbTestParameterWavelength.CheckedChanged += new System.EventHandler(this.ChbTestParameterWavelength_CheckedChanged);
            // 
            // TestParamRange
            // 
            this.TestParamRange.AllowEmptyValue = true;
            this.TestParamRange.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParamRange.CheckBoxControlChecked = true;
            this.TestParamRange.CheckBoxLabelControlSize = new System.Drawing.Size(150, 23);
            this.TestParamRange.CheckBoxLabelControlText = "Range:";
            this.TestParamRange.CheckBoxLabelControlVisible = true;
            this.TestParamRange.ComboBoxApplyValidation = true;
            this.TestParamRange.ComboBoxJobDataSource = null;
            this.TestParamRange.ComboBoxJobDisplayMember = "";
            this.TestParamRange.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParamRange.ComboBoxJobMaxLength = 10;
            this.TestParamRange.ComboBoxJobSelectedItem = null;
            this.TestParamRange.ComboBoxJobValueMember = "";
            this.TestParamRange.ComboBoxMaxValue = 400;
            this.TestParamRange.ComboBoxMinValue = 0;
            this.TestParamRange.ComboBoxMultipleValueVisible = true;
            this.TestParamRange.ComboBoxText = "";
            this.TestParamRange.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Double;
            this.TestParamRange.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.TestParamRange.ComboTextBoxJobValues = null;
            this.TestParamRange.ComboTextBoxJobVisible = true;
            this.TestParamRange.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParamRange, "TestParamRange");
            this.TestParamRange.FieldModified = false;
            this.TestParamRange.IsComboboxEnableByCheckbox = true;
            this.TestParamRange.IsComboBoxEnabled = true;
            this.TestParamRange.IsReadOnly = false;
            this.TestParamRange.KeyCharInvalid = null;
            this.TestParamRange.LabelRequiredFieldText = "*";
            this.TestParamRange.LabelRequiredFieldVisible = false;
            this.TestParamRange.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParamRange.LabelUnitControlText = "km";
            this.TestParamRange.LabelUnitControlVisible = true;
            this.TestParamRange.Name = "TestParamRange";
            this.TestParamRange.SupportSemiColon = true;
            this.TestParamRange.Tag = "Range";
            this.TestParamRange.ValidateKeyPressEvent = true;
            this.TestParamRange.ValueModified = true;
            this.TestParamRange.CheckedChanged += new System.EventHandler(this.TestParamRange_CheckedChanged);
            this.TestParamRange.Validated += new System.EventHandler(this.TestParamRange_Validated);
            // 
            // TestParamLaunchFiberLength
            // 
            this.TestParamLaunchFiberLength.AllowEmptyValue = true;
            this.TestParamLaunchFiberLength.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParamLaunchFiberLength.CheckBoxControlChecked = true;
            this.TestParamLaunchFiberLength.CheckBoxLabelControlSize = new System.Drawing.Size(150, 23);
            this.TestParamLaunchFiberLength.CheckBoxLabelControlText = "Launch fiber length:";
            this.TestParamLaunchFiberLength.CheckBoxLabelControlVisible = true;
            this.TestParamLaunchFiberLength.ComboBoxApplyValidation = true;
            this.TestParamLaunchFiberLength.ComboBoxJobDataSource = null;
            this.TestParamLaunchFiberLength.ComboBoxJobDisplayMember = "";
            this.TestParamLaunchFiberLength.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParamLaunchFiberLength.ComboBoxJobMaxLength = 10;
            this.TestParamLaunchFiberLength.ComboBoxJobSelectedItem = null;
            this.TestParamLaunchFiberLength.ComboBoxJobValueMember = "";
            this.TestParamLaunchFiberLength.ComboBoxMaxValue = 0;
            this.TestParamLaunchFiberLength.ComboBoxMinValue = 0;
            this.TestParamLaunchFiberLength.ComboBoxMultipleValueVisible = true;
            this.TestParamLaunchFiberLength.ComboBoxText = "";
            this.TestParamLaunchFiberLength.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Double;
            this.TestParamLaunchFiberLength.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.TestParamLaunchFiberLength.ComboTextBoxJobValues = null;
            this.TestParamLaunchFiberLength.ComboTextBoxJobVisible = true;
            this.TestParamLaunchFiberLength.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParamLaunchFiberLength, "TestParamLaunchFiberLength");
            this.TestParamLaunchFiberLength.FieldModified = false;
            this.TestParamLaunchFiberLength.IsComboboxEnableByCheckbox = true;
            this.TestParamLaunchFiberLength.IsComboBoxEnabled = true;
            this.TestParamLaunchFiberLength.IsReadOnly = false;
            this.TestParamLaunchFiberLength.KeyCharInvalid = null;
            this.TestParamLaunchFiberLength.LabelRequiredFieldText = "*";
            this.TestParamLaunchFiberLength.LabelRequiredFieldVisible = false;
            this.TestParamLaunchFiberLength.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParamLaunchFiberLength.LabelUnitControlText = "km";
            this.TestParamLaunchFiberLength.LabelUnitControlVisible = true;
            this.TestParamLaunchFiberLength.Name = "TestParamLaunchFiberLength";
            this.TestParamLaunchFiberLength.SupportSemiColon = true;
            this.TestParamLaunchFiberLength.Tag = "Launch fiber length";
            this.TestParamLaunchFiberLength.ValidateKeyPressEvent = true;
            this.TestParamLaunchFiberLength.ValueModified = true;
            this.TestParamLaunchFiberLength.CheckedChanged += new System.EventHandler(this.TestParamLaunchFiberLength_CheckedChanged);
            this.TestParamLaunchFiberLength.Validated += new System.EventHandler(this.TestParamLaunchFiberLength_Validated);
            // 
            // TestParamPulse
            // 
            this.TestParamPulse.AllowEmptyValue = true;
            this.TestParamPulse.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParamPulse.CheckBoxControlChecked = true;
            this.TestParamPulse.CheckBoxLabelControlSize = new System.Drawing.Size(175, 23);
            this.TestParamPulse.CheckBoxLabelControlText = "Pulse:";
            this.TestParamPulse.CheckBoxLabelControlVisible = true;
            this.TestParamPulse.ComboBoxApplyValidation = true;
            this.TestParamPulse.ComboBoxJobDataSource = null;
            this.TestParamPulse.ComboBoxJobDisplayMember = "";
            this.TestParamPulse.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParamPulse.ComboBoxJobMaxLength = 10;
            this.TestParamPulse.ComboBoxJobSelectedItem = null;
            this.TestParamPulse.ComboBoxJobValueMember = "";
            this.TestParamPulse.ComboBoxMaxValue = 0;
            this.TestParamPulse.ComboBoxMinValue = 0;
            this.TestParamPulse.ComboBoxMultipleValueVisible = true;
            this.TestParamPulse.ComboBoxText = "";
            this.TestParamPulse.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.DoubleWithText;
            this.TestParamPulse.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.TestParamPulse.ComboTextBoxJobValues = null;
            this.TestParamPulse.ComboTextBoxJobVisible = true;
            this.TestParamPulse.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParamPulse, "TestParamPulse");
            this.TestParamPulse.FieldModified = false;
            this.TestParamPulse.IsComboboxEnableByCheckbox = true;
            this.TestParamPulse.IsComboBoxEnabled = true;
            this.TestParamPulse.IsReadOnly = false;
            this.TestParamPulse.KeyCharInvalid = null;
            this.TestParamPulse.LabelRequiredFieldText = "*";
            this.TestParamPulse.LabelRequiredFieldVisible = false;
            this.TestParamPulse.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParamPulse.LabelUnitControlText = "ns";
            this.TestParamPulse.LabelUnitControlVisible = false;
            this.TestParamPulse.Name = "TestParamPulse";
            this.TestParamPulse.SupportSemiColon = true;
            this.TestParamPulse.Tag = "Pulse";
            this.TestParamPulse.ValidateKeyPressEvent = true;
            this.TestParamPulse.ValueModified = true;
            this.TestParamPulse.CheckedChanged += new System.EventHandler(this.TestParamPulse_CheckedChanged);
            this.TestParamPulse.Validated += new System.EventHandler(this.TestParamPulse_Validated);
            // 
            // TestParamDuration
            // 
            this.TestParamDuration.AllowEmptyValue = true;
            this.TestParamDuration.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParamDuration.CheckBoxControlChecked = true;
            this.TestParamDuration.CheckBoxLabelControlSize = new System.Drawing.Size(175, 23);
            this.TestParamDuration.CheckBoxLabelControlText = "Duration:";
            this.TestParamDuration.CheckBoxLabelControlVisible = true;
            this.TestParamDuration.ComboBoxApplyValidation = true;
            this.TestParamDuration.ComboBoxJobDataSource = null;
            this.TestParamDuration.ComboBoxJobDisplayMember = "";
            this.TestParamDuration.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParamDuration.ComboBoxJobMaxLength = 8;
            this.TestParamDuration.ComboBoxJobSelectedItem = null;
            this.TestParamDuration.ComboBoxJobValueMember = "";
            this.TestParamDuration.ComboBoxMaxValue = 0;
            this.TestParamDuration.ComboBoxMinValue = 0;
            this.TestParamDuration.ComboBoxMultipleValueVisible = true;
            this.TestParamDuration.ComboBoxText = "";
            this.TestParamDuration.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.TestParamDuration.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.TestParamDuration.ComboTextBoxJobValues = null;
            this.TestParamDuration.ComboTextBoxJobVisible = true;
            this.TestParamDuration.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParamDuration, "TestParamDuration");
            this.TestParamDuration.FieldModified = false;
            this.TestParamDuration.IsComboboxEnableByCheckbox = true;
            this.TestParamDuration.IsComboBoxEnabled = true;
            this.TestParamDuration.IsReadOnly = false;
            this.TestParamDuration.KeyCharInvalid = null;
            this.TestParamDuration.LabelRequiredFieldText = "*";
            this.TestParamDuration.LabelRequiredFieldVisible = false;
            this.TestParamDuration.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParamDuration.LabelUnitControlText = "s";
            this.TestParamDuration.LabelUnitControlVisible = true;
            this.TestParamDuration.Name = "TestParamDuration";
            this.TestParamDuration.SupportSemiColon = true;
            this.TestParamDuration.Tag = "Duration";
            this.TestParamDuration.ValidateKeyPressEvent = true;
            this.TestParamDuration.ValueModified = true;
            this.TestParamDuration.CheckedChanged += new System.EventHandler(this.TestParamDuration_CheckedChanged);
            this.TestParamDuration.Validated += new System.EventHandler(this.TestParamDuration_Validated);
            // 
            // TestParamReceiveFiberLength
            // 
            this.TestParamReceiveFiberLength.AllowEmptyValue = true;
            this.TestParamReceiveFiberLength.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParamReceiveFiberLength.CheckBoxControlChecked = true;
            this.TestParamReceiveFiberLength.CheckBoxLabelControlSize = new System.Drawing.Size(150, 23);
            this.TestParamReceiveFiberLength.CheckBoxLabelControlText = "Receive fiber length:";
            this.TestParamReceiveFiberLength.CheckBoxLabelControlVisible = true;
            this.TestParamReceiveFiberLength.ComboBoxApplyValidation = true;
            this.TestParamReceiveFiberLength.ComboBoxJobDataSource = null;
            this.TestParamReceiveFiberLength.ComboBoxJobDisplayMember = "";
            this.TestParamReceiveFiberLength.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParamReceiveFiberLength.ComboBoxJobMaxLength = 10;
            this.TestParamReceiveFiberLength.ComboBoxJobSelectedItem = null;
            this.TestParamReceiveFiberLength.ComboBoxJobValueMember = "";
            this.TestParamReceiveFiberLength.ComboBoxMaxValue = 0;
            this.TestParamReceiveFiberLength.ComboBoxMinValue = 0;
            this.TestParamReceiveFiberLength.ComboBoxMultipleValueVisible = true;
            this.TestParamReceiveFiberLength.ComboBoxText = "";
            this.TestParamReceiveFiberLength.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Double;
            this.TestParamReceiveFiberLength.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.TestParamReceiveFiberLength.ComboTextBoxJobValues = null;
            this.TestParamReceiveFiberLength.ComboTextBoxJobVisible = true;
            this.TestParamReceiveFiberLength.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParamReceiveFiberLength, "TestParamReceiveFiberLength");
            this.TestParamReceiveFiberLength.FieldModified = false;
            this.TestParamReceiveFiberLength.IsComboboxEnableByCheckbox = true;
            this.TestParamReceiveFiberLength.IsComboBoxEnabled = true;
            this.TestParamReceiveFiberLength.IsReadOnly = false;
            this.TestParamReceiveFiberLength.KeyCharInvalid = null;
            this.TestParamReceiveFiberLength.LabelRequiredFieldText = "*";
            this.TestParamReceiveFiberLength.LabelRequiredFieldVisible = false;
            this.TestParamReceiveFiberLength.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParamReceiveFiberLength.LabelUnitControlText = "km";
            this.TestParamReceiveFiberLength.LabelUnitControlVisible = true;
            this.TestParamReceiveFiberLength.Name = "TestParamReceiveFiberLength";
            this.TestParamReceiveFiberLength.SupportSemiColon = true;
            this.TestParamReceiveFiberLength.Tag = "Receive fiber length";
            this.TestParamReceiveFiberLength.ValidateKeyPressEvent = true;
            this.TestParamReceiveFiberLength.ValueModified = true;
            this.TestParamReceiveFiberLength.CheckedChanged += new System.EventHandler(this.TestParamReceiveFiberLength_CheckedChanged);
            this.TestParamReceiveFiberLength.Validated += new System.EventHandler(this.TestParamReceiveFiberLength_Validated);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btntestParamDefault);
            this.panel2.Controls.Add(this.pnlReceiveTolerance);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btntestParamDefault
            // 
            this.btntestParamDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btntestParamDefault, "btntestParamDefault");
            this.btntestParamDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btntestParamDefault.Name = "btntestParamDefault";
            this.btntestParamDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btntestParamDefault.Click += new System.EventHandler(this.btnTestParamDefault_Click);
            // 
            // pnlReceiveTolerance
            // 
            resources.ApplyResources(this.pnlReceiveTolerance, "pnlReceiveTolerance");
            this.pnlReceiveTolerance.Controls.Add(this.labelX1, 0, 0);
            this.pnlReceiveTolerance.Controls.Add(this.lblReceiveFiberToleranceUnit, 2, 0);
            this.pnlReceiveTolerance.Controls.Add(this.TestParamReceiveFiberTolerance, 1, 0);
            this.pnlReceiveTolerance.Name = "pnlReceiveTolerance";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelX1.TextOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            // 
            // lblReceiveFiberToleranceUnit
            // 
            this.lblReceiveFiberToleranceUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblReceiveFiberToleranceUnit, "lblReceiveFiberToleranceUnit");
            this.lblReceiveFiberToleranceUnit.Name = "lblReceiveFiberToleranceUnit";
            this.lblReceiveFiberToleranceUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // TestParamReceiveFiberTolerance
            // 
            resources.ApplyResources(this.TestParamReceiveFiberTolerance, "TestParamReceiveFiberTolerance");
            this.TestParamReceiveFiberTolerance.Name = "TestParamReceiveFiberTolerance";
            this.TestParamReceiveFiberTolerance.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TestParamReceiveFiberTolerance_MouseClick);
            this.TestParamReceiveFiberTolerance.Enter += new System.EventHandler(this.TestParamReceiveFiberTolerance_Enter);
            this.TestParamReceiveFiberTolerance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TestParamReceiveFiberTolerance_KeyDown);
            this.TestParamReceiveFiberTolerance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TestParamReceiveFiberTolerance_KeyPress);
            this.TestParamReceiveFiberTolerance.MouseHover += new System.EventHandler(this.TestParamReceiveFiberTolerance_MouseHover);
            this.TestParamReceiveFiberTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.TestParamReceiveFiberTolerance_Validating);
            this.TestParamReceiveFiberTolerance.Validated += new System.EventHandler(this.TestParamReceiveFiberTolerance_Validated);
            // 
            // chbTestParameter
            // 
            this.chbTestParameter.BackColor = System.Drawing.Color.Silver;
            this.chbTestParameter.Checked = true;
            this.chbTestParameter.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbTestParameter, "chbTestParameter");
            this.chbTestParameter.Name = "chbTestParameter";
            this.chbTestParameter.UseVisualStyleBackColor = false;
            this.chbTestParameter.CheckedChanged += new System.EventHandler(this.chbTestParameter_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.wavelengths, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnSelectWavelength, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnWavelengthDefault, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // wavelengths
            // 
            this.wavelengths.AllowEmptyValue = true;
            this.wavelengths.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.TextBox;
            this.wavelengths.CheckBoxControlChecked = true;
            this.wavelengths.CheckBoxLabelControlSize = new System.Drawing.Size(130, 23);
            this.wavelengths.CheckBoxLabelControlText = "Wavelengths:";
            this.wavelengths.CheckBoxLabelControlVisible = true;
            this.wavelengths.ComboBoxApplyValidation = false;
            this.wavelengths.ComboBoxJobDataSource = null;
            this.wavelengths.ComboBoxJobDisplayMember = "";
            this.wavelengths.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wavelengths.ComboBoxJobMaxLength = 0;
            this.wavelengths.ComboBoxJobSelectedItem = null;
            this.wavelengths.ComboBoxJobValueMember = "";
            this.wavelengths.ComboBoxMaxValue = 0;
            this.wavelengths.ComboBoxMinValue = 0;
            this.wavelengths.ComboBoxMultipleValueVisible = false;
            this.wavelengths.ComboBoxText = "";
            this.wavelengths.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.wavelengths.ComboTextBoxJobSize = new System.Drawing.Size(120, 25);
            this.wavelengths.ComboTextBoxJobValues = null;
            this.wavelengths.ComboTextBoxJobVisible = true;
            this.wavelengths.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.wavelengths, "wavelengths");
            this.wavelengths.FieldModified = false;
            this.wavelengths.IsComboboxEnableByCheckbox = true;
            this.wavelengths.IsComboBoxEnabled = true;
            this.wavelengths.IsReadOnly = true;
            this.wavelengths.KeyCharInvalid = null;
            this.wavelengths.LabelRequiredFieldText = "*";
            this.wavelengths.LabelRequiredFieldVisible = false;
            this.wavelengths.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.wavelengths.LabelUnitControlText = "nm";
            this.wavelengths.LabelUnitControlVisible = true;
            this.wavelengths.Name = "wavelengths";
            this.wavelengths.SupportSemiColon = false;
            this.wavelengths.Tag = "Wavelengths";
            this.wavelengths.ValidateKeyPressEvent = true;
            this.wavelengths.ValueModified = true;
            this.wavelengths.SelectedIndexChanged += new System.EventHandler(this.wavelengths_SelectedIndexChanged);
            // 
            // btnSelectWavelength
            // 
            this.btnSelectWavelength.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSelectWavelength, "btnSelectWavelength");
            this.btnSelectWavelength.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnSelectWavelength.Name = "btnSelectWavelength";
            this.btnSelectWavelength.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnSelectWavelength.Click += new System.EventHandler(this.btnSelectWavelength_Click);
            // 
            // btnWavelengthDefault
            // 
            this.btnWavelengthDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnWavelengthDefault, "btnWavelengthDefault");
            this.btnWavelengthDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnWavelengthDefault.Name = "btnWavelengthDefault";
            this.btnWavelengthDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnWavelengthDefault.Click += new System.EventHandler(this.btnWavelengthDefault_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel2.SetColumnSpan(this.label2, 3);
            this.label2.Name = "label2";
            this.label2.Tag = "";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.chbTestSettings, 0, 0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.testSettingSplitterDetection, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.testSettingHelix, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.testSettingSpliceLossDetection, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.testSettingReflectionDetection, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.testSettingEndOfFiberDetection, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.btnTestSettingDefault, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel3.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // testSettingSplitterDetection
            // 
            this.testSettingSplitterDetection.AllowEmptyValue = true;
            this.testSettingSplitterDetection.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.testSettingSplitterDetection.CheckBoxControlChecked = true;
            this.testSettingSplitterDetection.CheckBoxLabelControlSize = new System.Drawing.Size(175, 23);
            this.testSettingSplitterDetection.CheckBoxLabelControlText = "Splitter Loss(SM Only):";
            this.testSettingSplitterDetection.CheckBoxLabelControlVisible = true;
            this.testSettingSplitterDetection.ComboBoxApplyValidation = true;
            this.testSettingSplitterDetection.ComboBoxJobDataSource = null;
            this.testSettingSplitterDetection.ComboBoxJobDisplayMember = "";
            this.testSettingSplitterDetection.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.testSettingSplitterDetection.ComboBoxJobMaxLength = 10;
            this.testSettingSplitterDetection.ComboBoxJobSelectedItem = null;
            this.testSettingSplitterDetection.ComboBoxJobValueMember = "";
            this.testSettingSplitterDetection.ComboBoxMaxValue = 0;
            this.testSettingSplitterDetection.ComboBoxMinValue = 0;
            this.testSettingSplitterDetection.ComboBoxMultipleValueVisible = true;
            this.testSettingSplitterDetection.ComboBoxText = "";
            this.testSettingSplitterDetection.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Double;
            this.testSettingSplitterDetection.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.testSettingSplitterDetection.ComboTextBoxJobValues = null;
            this.testSettingSplitterDetection.ComboTextBoxJobVisible = true;
            this.testSettingSplitterDetection.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.testSettingSplitterDetection, "testSettingSplitterDetection");
            this.testSettingSplitterDetection.FieldModified = false;
            this.testSettingSplitterDetection.IsComboboxEnableByCheckbox = true;
            this.testSettingSplitterDetection.IsComboBoxEnabled = true;
            this.testSettingSplitterDetection.IsReadOnly = false;
            this.testSettingSplitterDetection.KeyCharInvalid = null;
            this.testSettingSplitterDetection.LabelRequiredFieldText = "*";
            this.testSettingSplitterDetection.LabelRequiredFieldVisible = false;
            this.testSettingSplitterDetection.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.testSettingSplitterDetection.LabelUnitControlText = "dB";
            this.testSettingSplitterDetection.LabelUnitControlVisible = true;
            this.testSettingSplitterDetection.Name = "testSettingSplitterDetection";
            this.testSettingSplitterDetection.SupportSemiColon = false;
            this.testSettingSplitterDetection.Tag = "Splitter loss (SM Only)";
            this.testSettingSplitterDetection.ValidateKeyPressEvent = true;
            this.testSettingSplitterDetection.ValueModified = true;
            this.testSettingSplitterDetection.CheckedChanged += new System.EventHandler(this.TestSettingSplitterDetection_CheckedChanged);
            this.testSettingSplitterDetection.Validated += new System.EventHandler(this.TestSettingSplitterDetection_Validated);
            // 
            // testSettingHelix
            // 
            this.testSettingHelix.AllowEmptyValue = true;
            this.testSettingHelix.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.testSettingHelix.CheckBoxControlChecked = true;
            this.testSettingHelix.CheckBoxLabelControlSize = new System.Drawing.Size(175, 23);
            this.testSettingHelix.CheckBoxLabelControlText = "Helix factor:";
            this.testSettingHelix.CheckBoxLabelControlVisible = true;
            this.testSettingHelix.ComboBoxApplyValidation = true;
            this.testSettingHelix.ComboBoxJobDataSource = null;
            this.testSettingHelix.ComboBoxJobDisplayMember = "";
            this.testSettingHelix.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.testSettingHelix.ComboBoxJobMaxLength = 10;
            this.testSettingHelix.ComboBoxJobSelectedItem = null;
            this.testSettingHelix.ComboBoxJobValueMember = "";
            this.testSettingHelix.ComboBoxMaxValue = 0;
            this.testSettingHelix.ComboBoxMinValue = 0;
            this.testSettingHelix.ComboBoxMultipleValueVisible = true;
            this.testSettingHelix.ComboBoxText = "";
            this.testSettingHelix.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Double;
            this.testSettingHelix.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.testSettingHelix.ComboTextBoxJobValues = null;
            this.testSettingHelix.ComboTextBoxJobVisible = true;
            this.testSettingHelix.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.testSettingHelix, "testSettingHelix");
            this.testSettingHelix.FieldModified = false;
            this.testSettingHelix.IsComboboxEnableByCheckbox = true;
            this.testSettingHelix.IsComboBoxEnabled = true;
            this.testSettingHelix.IsReadOnly = false;
            this.testSettingHelix.KeyCharInvalid = null;
            this.testSettingHelix.LabelRequiredFieldText = "*";
            this.testSettingHelix.LabelRequiredFieldVisible = false;
            this.testSettingHelix.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.testSettingHelix.LabelUnitControlText = "%";
            this.testSettingHelix.LabelUnitControlVisible = true;
            this.testSettingHelix.Name = "testSettingHelix";
            this.testSettingHelix.SupportSemiColon = false;
            this.testSettingHelix.Tag = "Helix Factor";
            this.testSettingHelix.ValidateKeyPressEvent = true;
            this.testSettingHelix.ValueModified = true;
            this.testSettingHelix.CheckedChanged += new System.EventHandler(this.Helix_CheckedChanged);
            this.testSettingHelix.Validated += new System.EventHandler(this.Helix_Validated);
            // 
            // testSettingSpliceLossDetection
            // 
            this.testSettingSpliceLossDetection.AllowEmptyValue = true;
            this.testSettingSpliceLossDetection.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.testSettingSpliceLossDetection.CheckBoxControlChecked = true;
            this.testSettingSpliceLossDetection.CheckBoxLabelControlSize = new System.Drawing.Size(175, 23);
            this.testSettingSpliceLossDetection.CheckBoxLabelControlText = "Splice loss detection threshold:";
            this.testSettingSpliceLossDetection.CheckBoxLabelControlVisible = true;
            this.testSettingSpliceLossDetection.ComboBoxApplyValidation = true;
            this.testSettingSpliceLossDetection.ComboBoxJobDataSource = null;
            this.testSettingSpliceLossDetection.ComboBoxJobDisplayMember = "";
            this.testSettingSpliceLossDetection.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.testSettingSpliceLossDetection.ComboBoxJobMaxLength = 10;
            this.testSettingSpliceLossDetection.ComboBoxJobSelectedItem = null;
            this.testSettingSpliceLossDetection.ComboBoxJobValueMember = "";
            this.testSettingSpliceLossDetection.ComboBoxMaxValue = 0;
            this.testSettingSpliceLossDetection.ComboBoxMinValue = 0;
            this.testSettingSpliceLossDetection.ComboBoxMultipleValueVisible = true;
            this.testSettingSpliceLossDetection.ComboBoxText = "";
            this.testSettingSpliceLossDetection.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Double;
            this.testSettingSpliceLossDetection.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.testSettingSpliceLossDetection.ComboTextBoxJobValues = null;
            this.testSettingSpliceLossDetection.ComboTextBoxJobVisible = true;
            this.testSettingSpliceLossDetection.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.testSettingSpliceLossDetection, "testSettingSpliceLossDetection");
            this.testSettingSpliceLossDetection.FieldModified = false;
            this.testSettingSpliceLossDetection.IsComboboxEnableByCheckbox = true;
            this.testSettingSpliceLossDetection.IsComboBoxEnabled = true;
            this.testSettingSpliceLossDetection.IsReadOnly = false;
            this.testSettingSpliceLossDetection.KeyCharInvalid = null;
            this.testSettingSpliceLossDetection.LabelRequiredFieldText = "*";
            this.testSettingSpliceLossDetection.LabelRequiredFieldVisible = false;
            this.testSettingSpliceLossDetection.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.testSettingSpliceLossDetection.LabelUnitControlText = "dB";
            this.testSettingSpliceLossDetection.LabelUnitControlVisible = true;
            this.testSettingSpliceLossDetection.Name = "testSettingSpliceLossDetection";
            this.testSettingSpliceLossDetection.SupportSemiColon = false;
            this.testSettingSpliceLossDetection.Tag = "Splice Loss Detection Threshold";
            this.testSettingSpliceLossDetection.ValidateKeyPressEvent = true;
            this.testSettingSpliceLossDetection.ValueModified = true;
            this.testSettingSpliceLossDetection.CheckedChanged += new System.EventHandler(this.SpliceLossDetectionThreshold_CheckedChanged);
            this.testSettingSpliceLossDetection.Validated += new System.EventHandler(this.SpliceLossDetectionThreshold_Validated);
            // 
            // testSettingReflectionDetection
            // 
            this.testSettingReflectionDetection.AllowEmptyValue = true;
            this.testSettingReflectionDetection.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.testSettingReflectionDetection.CheckBoxControlChecked = true;
            this.testSettingReflectionDetection.CheckBoxLabelControlSize = new System.Drawing.Size(175, 23);
            this.testSettingReflectionDetection.CheckBoxLabelControlText = "Reflectance detection threshold:";
            this.testSettingReflectionDetection.CheckBoxLabelControlVisible = true;
            this.testSettingReflectionDetection.ComboBoxApplyValidation = true;
            this.testSettingReflectionDetection.ComboBoxJobDataSource = null;
            this.testSettingReflectionDetection.ComboBoxJobDisplayMember = "";
            this.testSettingReflectionDetection.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.testSettingReflectionDetection.ComboBoxJobMaxLength = 10;
            this.testSettingReflectionDetection.ComboBoxJobSelectedItem = null;
            this.testSettingReflectionDetection.ComboBoxJobValueMember = "";
            this.testSettingReflectionDetection.ComboBoxMaxValue = 0;
            this.testSettingReflectionDetection.ComboBoxMinValue = 0;
            this.testSettingReflectionDetection.ComboBoxMultipleValueVisible = true;
            this.testSettingReflectionDetection.ComboBoxText = "";
            this.testSettingReflectionDetection.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Double;
            this.testSettingReflectionDetection.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.testSettingReflectionDetection.ComboTextBoxJobValues = null;
            this.testSettingReflectionDetection.ComboTextBoxJobVisible = true;
            this.testSettingReflectionDetection.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.testSettingReflectionDetection, "testSettingReflectionDetection");
            this.testSettingReflectionDetection.FieldModified = false;
            this.testSettingReflectionDetection.IsComboboxEnableByCheckbox = true;
            this.testSettingReflectionDetection.IsComboBoxEnabled = true;
            this.testSettingReflectionDetection.IsReadOnly = false;
            this.testSettingReflectionDetection.KeyCharInvalid = null;
            this.testSettingReflectionDetection.LabelRequiredFieldText = "*";
            this.testSettingReflectionDetection.LabelRequiredFieldVisible = false;
            this.testSettingReflectionDetection.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.testSettingReflectionDetection.LabelUnitControlText = "dB";
            this.testSettingReflectionDetection.LabelUnitControlVisible = true;
            this.testSettingReflectionDetection.Name = "testSettingReflectionDetection";
            this.testSettingReflectionDetection.SupportSemiColon = false;
            this.testSettingReflectionDetection.Tag = "Reflectance Detection Threshold";
            this.testSettingReflectionDetection.ValidateKeyPressEvent = true;
            this.testSettingReflectionDetection.ValueModified = true;
            this.testSettingReflectionDetection.CheckedChanged += new System.EventHandler(this.ReflectanceDetectionThreshold_CheckedChanged);
            this.testSettingReflectionDetection.Validated += new System.EventHandler(this.ReflectanceDetectionThreshold_Validated);
            // 
            // testSettingEndOfFiberDetection
            // 
            this.testSettingEndOfFiberDetection.AllowEmptyValue = true;
            this.testSettingEndOfFiberDetection.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.testSettingEndOfFiberDetection.CheckBoxControlChecked = true;
            this.testSettingEndOfFiberDetection.CheckBoxLabelControlSize = new System.Drawing.Size(175, 23);
            this.testSettingEndOfFiberDetection.CheckBoxLabelControlText = "End-of-fiber detection threshold:";
            this.testSettingEndOfFiberDetection.CheckBoxLabelControlVisible = true;
            this.testSettingEndOfFiberDetection.ComboBoxApplyValidation = true;
            this.testSettingEndOfFiberDetection.ComboBoxJobDataSource = null;
            this.testSettingEndOfFiberDetection.ComboBoxJobDisplayMember = "";
            this.testSettingEndOfFiberDetection.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.testSettingEndOfFiberDetection.ComboBoxJobMaxLength = 10;
            this.testSettingEndOfFiberDetection.ComboBoxJobSelectedItem = null;
            this.testSettingEndOfFiberDetection.ComboBoxJobValueMember = "";
            this.testSettingEndOfFiberDetection.ComboBoxMaxValue = 0;
            this.testSettingEndOfFiberDetection.ComboBoxMinValue = 0;
            this.testSettingEndOfFiberDetection.ComboBoxMultipleValueVisible = true;
            this.testSettingEndOfFiberDetection.ComboBoxText = "";
            this.testSettingEndOfFiberDetection.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Double;
            this.testSettingEndOfFiberDetection.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.testSettingEndOfFiberDetection.ComboTextBoxJobValues = null;
            this.testSettingEndOfFiberDetection.ComboTextBoxJobVisible = true;
            this.testSettingEndOfFiberDetection.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.testSettingEndOfFiberDetection, "testSettingEndOfFiberDetection");
            this.testSettingEndOfFiberDetection.FieldModified = false;
            this.testSettingEndOfFiberDetection.IsComboboxEnableByCheckbox = true;
            this.testSettingEndOfFiberDetection.IsComboBoxEnabled = true;
            this.testSettingEndOfFiberDetection.IsReadOnly = false;
            this.testSettingEndOfFiberDetection.KeyCharInvalid = null;
            this.testSettingEndOfFiberDetection.LabelRequiredFieldText = "*";
            this.testSettingEndOfFiberDetection.LabelRequiredFieldVisible = false;
            this.testSettingEndOfFiberDetection.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.testSettingEndOfFiberDetection.LabelUnitControlText = "dB";
            this.testSettingEndOfFiberDetection.LabelUnitControlVisible = true;
            this.testSettingEndOfFiberDetection.Name = "testSettingEndOfFiberDetection";
            this.testSettingEndOfFiberDetection.SupportSemiColon = false;
            this.testSettingEndOfFiberDetection.Tag = "End of Fiber detection threshold";
            this.testSettingEndOfFiberDetection.ValidateKeyPressEvent = true;
            this.testSettingEndOfFiberDetection.ValueModified = true;
            this.testSettingEndOfFiberDetection.CheckedChanged += new System.EventHandler(this.EndFiberDetectionThreshold_CheckedChanged);
            this.testSettingEndOfFiberDetection.Validated += new System.EventHandler(this.EndFiberDetectionThreshold_Validated);
            // 
            // btnTestSettingDefault
            // 
            this.btnTestSettingDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnTestSettingDefault, "btnTestSettingDefault");
            this.btnTestSettingDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnTestSettingDefault.Name = "btnTestSettingDefault";
            this.btnTestSettingDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnTestSettingDefault.Click += new System.EventHandler(this.btnTestSettingDefault_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.tableLayoutPanel3.SetRowSpan(this.groupBox1, 4);
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.testSettngFiberCore, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.testSettingIOR, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.testSettingRBS, 0, 2);
            this.tableLayoutPanel4.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // testSettngFiberCore
            // 
            this.testSettngFiberCore.AllowEmptyValue = true;
            this.testSettngFiberCore.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.testSettngFiberCore.CheckBoxControlChecked = true;
            this.testSettngFiberCore.CheckBoxLabelControlSize = new System.Drawing.Size(155, 23);
            this.testSettngFiberCore.CheckBoxLabelControlText = "Fiber core size:";
            this.testSettngFiberCore.CheckBoxLabelControlVisible = true;
            this.testSettngFiberCore.ComboBoxApplyValidation = false;
            this.testSettngFiberCore.ComboBoxJobDataSource = null;
            this.testSettngFiberCore.ComboBoxJobDisplayMember = "";
            this.testSettngFiberCore.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.testSettngFiberCore.ComboBoxJobMaxLength = 10;
            this.testSettngFiberCore.ComboBoxJobSelectedItem = null;
            this.testSettngFiberCore.ComboBoxJobValueMember = "";
            this.testSettngFiberCore.ComboBoxMaxValue = 0;
            this.testSettngFiberCore.ComboBoxMinValue = 0;
            this.testSettngFiberCore.ComboBoxMultipleValueVisible = true;
            this.testSettngFiberCore.ComboBoxText = "";
            this.testSettngFiberCore.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.testSettngFiberCore.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.testSettngFiberCore.ComboTextBoxJobValues = null;
            this.testSettngFiberCore.ComboTextBoxJobVisible = true;
            this.testSettngFiberCore.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.testSettngFiberCore, "testSettngFiberCore");
            this.testSettngFiberCore.FieldModified = false;
            this.testSettngFiberCore.IsComboboxEnableByCheckbox = true;
            this.testSettngFiberCore.IsComboBoxEnabled = true;
            this.testSettngFiberCore.IsReadOnly = true;
            this.testSettngFiberCore.KeyCharInvalid = null;
            this.testSettngFiberCore.LabelRequiredFieldText = "*";
            this.testSettngFiberCore.LabelRequiredFieldVisible = false;
            this.testSettngFiberCore.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.testSettngFiberCore.LabelUnitControlText = "";
            this.testSettngFiberCore.LabelUnitControlVisible = true;
            this.testSettngFiberCore.Name = "testSettngFiberCore";
            this.testSettngFiberCore.SupportSemiColon = true;
            this.testSettngFiberCore.Tag = "Fiber Core Size";
            this.testSettngFiberCore.ValidateKeyPressEvent = true;
            this.testSettngFiberCore.ValueModified = true;
            this.testSettngFiberCore.CheckedChanged += new System.EventHandler(this.FiberCodeSize_CheckedChanged);
            this.testSettngFiberCore.SelectedIndexChanged += new System.EventHandler(this.testSettingFiberCore_SelectedIndexChanged);
            this.testSettngFiberCore.Validated += new System.EventHandler(this.FiberCodeSize_Validated);
            // 
            // testSettingIOR
            // 
            this.testSettingIOR.AllowEmptyValue = true;
            this.testSettingIOR.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.testSettingIOR.CheckBoxControlChecked = true;
            this.testSettingIOR.CheckBoxLabelControlSize = new System.Drawing.Size(150, 23);
            this.testSettingIOR.CheckBoxLabelControlText = "IOR:";
            this.testSettingIOR.CheckBoxLabelControlVisible = true;
            this.testSettingIOR.ComboBoxApplyValidation = true;
            this.testSettingIOR.ComboBoxJobDataSource = null;
            this.testSettingIOR.ComboBoxJobDisplayMember = "";
            this.testSettingIOR.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.testSettingIOR.ComboBoxJobMaxLength = 10;
            this.testSettingIOR.ComboBoxJobSelectedItem = null;
            this.testSettingIOR.ComboBoxJobValueMember = "";
            this.testSettingIOR.ComboBoxMaxValue = 0;
            this.testSettingIOR.ComboBoxMinValue = 0;
            this.testSettingIOR.ComboBoxMultipleValueVisible = true;
            this.testSettingIOR.ComboBoxText = "";
            this.testSettingIOR.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Double;
            this.testSettingIOR.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.testSettingIOR.ComboTextBoxJobValues = null;
            this.testSettingIOR.ComboTextBoxJobVisible = true;
            this.testSettingIOR.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.testSettingIOR, "testSettingIOR");
            this.testSettingIOR.FieldModified = false;
            this.testSettingIOR.IsComboboxEnableByCheckbox = true;
            this.testSettingIOR.IsComboBoxEnabled = true;
            this.testSettingIOR.IsReadOnly = false;
            this.testSettingIOR.KeyCharInvalid = null;
            this.testSettingIOR.LabelRequiredFieldText = "*";
            this.testSettingIOR.LabelRequiredFieldVisible = false;
            this.testSettingIOR.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.testSettingIOR.LabelUnitControlText = "";
            this.testSettingIOR.LabelUnitControlVisible = false;
            this.testSettingIOR.Name = "testSettingIOR";
            this.testSettingIOR.SupportSemiColon = true;
            this.testSettingIOR.Tag = "IOR";
            this.testSettingIOR.ValidateKeyPressEvent = true;
            this.testSettingIOR.ValueModified = true;
            this.testSettingIOR.CheckedChanged += new System.EventHandler(this.IOR_CheckedChanged);
            this.testSettingIOR.Validated += new System.EventHandler(this.IOR_Validated);
            // 
            // testSettingRBS
            // 
            this.testSettingRBS.AllowEmptyValue = true;
            this.testSettingRBS.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.testSettingRBS.CheckBoxControlChecked = true;
            this.testSettingRBS.CheckBoxLabelControlSize = new System.Drawing.Size(150, 23);
            this.testSettingRBS.CheckBoxLabelControlText = "Backscatter:";
            this.testSettingRBS.CheckBoxLabelControlVisible = true;
            this.testSettingRBS.ComboBoxApplyValidation = true;
            this.testSettingRBS.ComboBoxJobDataSource = null;
            this.testSettingRBS.ComboBoxJobDisplayMember = "";
            this.testSettingRBS.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.testSettingRBS.ComboBoxJobMaxLength = 10;
            this.testSettingRBS.ComboBoxJobSelectedItem = null;
            this.testSettingRBS.ComboBoxJobValueMember = "";
            this.testSettingRBS.ComboBoxMaxValue = 0;
            this.testSettingRBS.ComboBoxMinValue = 0;
            this.testSettingRBS.ComboBoxMultipleValueVisible = true;
            this.testSettingRBS.ComboBoxText = "";
            this.testSettingRBS.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Double;
            this.testSettingRBS.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.testSettingRBS.ComboTextBoxJobValues = null;
            this.testSettingRBS.ComboTextBoxJobVisible = true;
            this.testSettingRBS.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.testSettingRBS, "testSettingRBS");
            this.testSettingRBS.FieldModified = false;
            this.testSettingRBS.IsComboboxEnableByCheckbox = true;
            this.testSettingRBS.IsComboBoxEnabled = true;
            this.testSettingRBS.IsReadOnly = false;
            this.testSettingRBS.KeyCharInvalid = null;
            this.testSettingRBS.LabelRequiredFieldText = "*";
            this.testSettingRBS.LabelRequiredFieldVisible = false;
            this.testSettingRBS.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.testSettingRBS.LabelUnitControlText = "dB";
            this.testSettingRBS.LabelUnitControlVisible = true;
            this.testSettingRBS.Name = "testSettingRBS";
            this.testSettingRBS.SupportSemiColon = true;
            this.testSettingRBS.Tag = "Back Scatter";
            this.testSettingRBS.ValidateKeyPressEvent = true;
            this.testSettingRBS.ValueModified = true;
            this.testSettingRBS.CheckedChanged += new System.EventHandler(this.BackScatter_CheckedChanged);
            this.testSettingRBS.Validated += new System.EventHandler(this.BackScatter_Validated);
            // 
            // chbTestSettings
            // 
            this.chbTestSettings.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.chbTestSettings, "chbTestSettings");
            this.chbTestSettings.Name = "chbTestSettings";
            this.chbTestSettings.UseVisualStyleBackColor = false;
            this.chbTestSettings.CheckedChanged += new System.EventHandler(this.chbTestSettings_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // itemPanelThresholds
            // 
            this.itemPanelThresholds.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelThresholds.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.itemPanelThresholds.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelThresholds.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelThresholds.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelThresholds.BackgroundStyle.Class = "ItemPanel";
            this.itemPanelThresholds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanelThresholds.BackgroundStyle.PaddingBottom = 2;
            this.itemPanelThresholds.ContainerControlProcessDialogKey = true;
            this.itemPanelThresholds.Controls.Add(this.tableLayoutPanelThresholds);
            resources.ApplyResources(this.itemPanelThresholds, "itemPanelThresholds");
            this.itemPanelThresholds.DragDropSupport = true;
            this.itemPanelThresholds.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanelThresholds.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanelThresholds.Name = "itemPanelThresholds";
            this.itemPanelThresholds.ReserveLeftSpace = false;
            // 
            // tableLayoutPanelThresholds
            // 
            resources.ApplyResources(this.tableLayoutPanelThresholds, "tableLayoutPanelThresholds");
            this.tableLayoutPanelThresholds.Controls.Add(this.chkThresholds, 0, 0);
            this.tableLayoutPanelThresholds.Controls.Add(this.panel3, 0, 3);
            this.tableLayoutPanelThresholds.Controls.Add(this.btnDefaultThresholds, 0, 4);
            this.tableLayoutPanelThresholds.Controls.Add(this.pnlDynamicSpanLossThreshold, 0, 2);
            this.tableLayoutPanelThresholds.Controls.Add(this.grdThresholds, 0, 1);
            this.tableLayoutPanelThresholds.Name = "tableLayoutPanelThresholds";
            // 
            // chkThresholds
            // 
            resources.ApplyResources(this.chkThresholds, "chkThresholds");
            this.chkThresholds.BackColor = System.Drawing.Color.Silver;
            this.chkThresholds.Name = "chkThresholds";
            this.chkThresholds.UseVisualStyleBackColor = false;
            this.chkThresholds.CheckedChanged += new System.EventHandler(this.chkThresholds_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.grbEventCalculationValues);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // grbEventCalculationValues
            // 
            this.grbEventCalculationValues.Controls.Add(this.chkIncludeSpanEndVal);
            this.grbEventCalculationValues.Controls.Add(this.chkIncludeSpanStartVal);
            resources.ApplyResources(this.grbEventCalculationValues, "grbEventCalculationValues");
            this.grbEventCalculationValues.Name = "grbEventCalculationValues";
            this.grbEventCalculationValues.TabStop = false;
            // 
            // chkIncludeSpanEndVal
            // 
            resources.ApplyResources(this.chkIncludeSpanEndVal, "chkIncludeSpanEndVal");
            this.chkIncludeSpanEndVal.Checked = true;
            this.chkIncludeSpanEndVal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeSpanEndVal.Name = "chkIncludeSpanEndVal";
            this.chkIncludeSpanEndVal.UseVisualStyleBackColor = true;
            // 
            // chkIncludeSpanStartVal
            // 
            resources.ApplyResources(this.chkIncludeSpanStartVal, "chkIncludeSpanStartVal");
            this.chkIncludeSpanStartVal.Checked = true;
            this.chkIncludeSpanStartVal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeSpanStartVal.Name = "chkIncludeSpanStartVal";
            this.chkIncludeSpanStartVal.UseVisualStyleBackColor = true;
            // 
            // btnDefaultThresholds
            // 
            this.btnDefaultThresholds.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDefaultThresholds, "btnDefaultThresholds");
            this.btnDefaultThresholds.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnDefaultThresholds.Name = "btnDefaultThresholds";
            this.btnDefaultThresholds.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnDefaultThresholds.Click += new System.EventHandler(this.btnDefaultThresholds_Click);
            // 
            // pnlDynamicSpanLossThreshold
            // 
            this.pnlDynamicSpanLossThreshold.Controls.Add(this.cbDynamicSpanLossThreshold);
            this.pnlDynamicSpanLossThreshold.Controls.Add(this.gbDynamicSpanLossThreshold);
            this.pnlDynamicSpanLossThreshold.Controls.Add(this.lblDynamicSpanLossThreshold2);
            this.pnlDynamicSpanLossThreshold.Controls.Add(this.lblDynamicSpanLossThreshold1);
            resources.ApplyResources(this.pnlDynamicSpanLossThreshold, "pnlDynamicSpanLossThreshold");
            this.pnlDynamicSpanLossThreshold.Name = "pnlDynamicSpanLossThreshold";
            // 
            // cbDynamicSpanLossThreshold
            // 
            resources.ApplyResources(this.cbDynamicSpanLossThreshold, "cbDynamicSpanLossThreshold");
            this.cbDynamicSpanLossThreshold.Name = "cbDynamicSpanLossThreshold";
            this.cbDynamicSpanLossThreshold.UseVisualStyleBackColor = true;
            this.cbDynamicSpanLossThreshold.CheckedChanged += new System.EventHandler(this.cbDynamicSpanLossThreshold_CheckedChanged);
            // 
            // gbDynamicSpanLossThreshold
            // 
            this.gbDynamicSpanLossThreshold.Controls.Add(this.dynamicSpanLossThresholdGrid);
            resources.ApplyResources(this.gbDynamicSpanLossThreshold, "gbDynamicSpanLossThreshold");
            this.gbDynamicSpanLossThreshold.Name = "gbDynamicSpanLossThreshold";
            this.gbDynamicSpanLossThreshold.TabStop = false;
            // 
            // dynamicSpanLossThresholdGrid
            // 
            this.dynamicSpanLossThresholdGrid.IsReadOnly = false;
            resources.ApplyResources(this.dynamicSpanLossThresholdGrid, "dynamicSpanLossThresholdGrid");
            this.dynamicSpanLossThresholdGrid.Name = "dynamicSpanLossThresholdGrid";
            this.dynamicSpanLossThresholdGrid.OutOfRangeMessage = "Out of Range";
            this.dynamicSpanLossThresholdGrid.SelectedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("dynamicSpanLossThresholdGrid.SelectedWavelengths")));
            this.dynamicSpanLossThresholdGrid.ThresholdItems = null;
            this.dynamicSpanLossThresholdGrid.ThresholdItemChanged += new Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemChangedEventHandler(this.dynamicSpanLossThresholdGrid_ThresholdItemChanged);
            // 
            // lblDynamicSpanLossThreshold2
            // 
            resources.ApplyResources(this.lblDynamicSpanLossThreshold2, "lblDynamicSpanLossThreshold2");
            this.lblDynamicSpanLossThreshold2.Name = "lblDynamicSpanLossThreshold2";
            // 
            // lblDynamicSpanLossThreshold1
            // 
            resources.ApplyResources(this.lblDynamicSpanLossThreshold1, "lblDynamicSpanLossThreshold1");
            this.lblDynamicSpanLossThreshold1.Name = "lblDynamicSpanLossThreshold1";
            // 
            // grdThresholds
            // 
            this.grdThresholds.AllowEdit = true;
            this.grdThresholds.DefaultWavelengthThresholdCollection = defaultThresholdItemCollection1;
            this.grdThresholds.DisplayAllWavelengthsOption = true;
            this.grdThresholds.DisplayMultipleWavelength = true;
            this.grdThresholds.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.grdThresholds.EnableAddButton = true;
            this.grdThresholds.EnableRemoveButton = true;
            this.grdThresholds.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("grdThresholds.FixedWavelengths")));
            resources.ApplyResources(this.grdThresholds, "grdThresholds");
            this.grdThresholds.IsReadOnly = false;
            this.grdThresholds.MaximumWavelength = 2000D;
            this.grdThresholds.MinimumWavelength = 600D;
            this.grdThresholds.Name = "grdThresholds";
            this.grdThresholds.OutOfRangeMessage = global::Ralsanex.FastReporter.Otdr.Properties.Resource.Invalid_ThresholdMessage;
            this.grdThresholds.SelectedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("grdThresholds.SelectedWavelengths")));
            this.grdThresholds.ShouldShowDefaultSettingButton = false;
            this.grdThresholds.ShowAddButton = false;
            this.grdThresholds.ShowMinimumSectionLengthGrid = false;
            this.grdThresholds.ShowRemoveButton = false;
            this.grdThresholds.ShowSortedList = true;
            this.grdThresholds.ShowWarningColumn = true;
            this.grdThresholds.SortedListWidth = 117;
            this.grdThresholds.ThresholdGridGroupBoxTitle = "Thresholds for {0}                                             ";
            this.grdThresholds.ThresholdItems = null;
            this.grdThresholds.ThresholdTitle = "Description";
            this.grdThresholds.UseDifferentRangeForWarningField = false;
            this.grdThresholds.WavelengthUnit = "nm";
            this.grdThresholds.ThresholdItemChanged += new Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemChangedEventHandler(this.grdThresholds_ThresholdItemChanged);
            this.grdThresholds.WavelengthChanged += new Ralsanex.FastReporter.Common.UI.Controls.WavelengthChangedEventHandler(this.grdThresholds_WavelengthChanged);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Silver;
            this.label4.Name = "label4";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.btnVerdictDefault, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.chkVerdict, 0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // btnVerdictDefault
            // 
            this.btnVerdictDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnVerdictDefault, "btnVerdictDefault");
            this.btnVerdictDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnVerdictDefault.Name = "btnVerdictDefault";
            this.btnVerdictDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnVerdictDefault.Click += new System.EventHandler(this.btnVerdictDefault_Click);
            // 
            // chkVerdict
            // 
            resources.ApplyResources(this.chkVerdict, "chkVerdict");
            this.chkVerdict.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkVerdict.Name = "chkVerdict";
            this.chkVerdict.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkVerdict.TextColor = System.Drawing.Color.Black;
            this.chkVerdict.Click += new System.EventHandler(this.chkVerdict_Click);
            // 
            // tlpTestEquipmentInformation
            // 
            resources.ApplyResources(this.tlpTestEquipmentInformation, "tlpTestEquipmentInformation");
            this.tlpTestEquipmentInformation.Controls.Add(this.lblTestEquipmentInformation, 0, 0);
            this.tlpTestEquipmentInformation.Controls.Add(this.tlpTestEquipmentInformationFields, 0, 1);
            this.tlpTestEquipmentInformation.Name = "tlpTestEquipmentInformation";
            // 
            // lblTestEquipmentInformation
            // 
            this.lblTestEquipmentInformation.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.lblTestEquipmentInformation, "lblTestEquipmentInformation");
            this.lblTestEquipmentInformation.Name = "lblTestEquipmentInformation";
            // 
            // tlpTestEquipmentInformationFields
            // 
            resources.ApplyResources(this.tlpTestEquipmentInformationFields, "tlpTestEquipmentInformationFields");
            this.tlpTestEquipmentInformationFields.Controls.Add(this.jvfcDirectionField, 0, 0);
            this.tlpTestEquipmentInformationFields.Controls.Add(this.tlpCalibrationDate, 1, 0);
            this.tlpTestEquipmentInformationFields.Controls.Add(this.btnTestEquipmentInformationDefault, 1, 1);
            this.tlpTestEquipmentInformationFields.Name = "tlpTestEquipmentInformationFields";
            // 
            // jvfcDirectionField
            // 
            this.jvfcDirectionField.AllowEmptyValue = true;
            this.jvfcDirectionField.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.jvfcDirectionField.CheckBoxControlChecked = true;
            this.jvfcDirectionField.CheckBoxLabelControlSize = new System.Drawing.Size(148, 23);
            this.jvfcDirectionField.CheckBoxLabelControlText = "Direction:";
            this.jvfcDirectionField.CheckBoxLabelControlVisible = true;
            this.jvfcDirectionField.ComboBoxApplyValidation = false;
            this.jvfcDirectionField.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("jvfcDirectionField.ComboBoxJobDataSource")));
            this.jvfcDirectionField.ComboBoxJobDisplayMember = "";
            this.jvfcDirectionField.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.jvfcDirectionField.ComboBoxJobMaxLength = 10;
            this.jvfcDirectionField.ComboBoxJobSelectedItem = null;
            this.jvfcDirectionField.ComboBoxJobValueMember = "";
            this.jvfcDirectionField.ComboBoxMaxValue = null;
            this.jvfcDirectionField.ComboBoxMinValue = null;
            this.jvfcDirectionField.ComboBoxMultipleValueVisible = true;
            this.jvfcDirectionField.ComboBoxText = "";
            this.jvfcDirectionField.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.jvfcDirectionField.ComboTextBoxJobSize = new System.Drawing.Size(117, 23);
            this.jvfcDirectionField.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("jvfcDirectionField.ComboTextBoxJobValues")));
            this.jvfcDirectionField.ComboTextBoxJobVisible = true;
            this.jvfcDirectionField.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.jvfcDirectionField, "jvfcDirectionField");
            this.jvfcDirectionField.FieldModified = false;
            this.jvfcDirectionField.IsComboboxEnableByCheckbox = true;
            this.jvfcDirectionField.IsComboBoxEnabled = true;
            this.jvfcDirectionField.IsReadOnly = false;
            this.jvfcDirectionField.KeyCharInvalid = null;
            this.jvfcDirectionField.LabelRequiredFieldText = "";
            this.jvfcDirectionField.LabelRequiredFieldVisible = false;
            this.jvfcDirectionField.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.jvfcDirectionField.LabelUnitControlText = "";
            this.jvfcDirectionField.LabelUnitControlVisible = false;
            this.jvfcDirectionField.Name = "jvfcDirectionField";
            this.jvfcDirectionField.SupportSemiColon = false;
            this.jvfcDirectionField.ValidateKeyPressEvent = true;
            this.jvfcDirectionField.ValueModified = true;
            this.jvfcDirectionField.ValueChanged += new System.EventHandler(this.jvfcDirectionField_ValueChanged);
            // 
            // tlpCalibrationDate
            // 
            resources.ApplyResources(this.tlpCalibrationDate, "tlpCalibrationDate");
            this.tlpCalibrationDate.Controls.Add(this.cbCalibrationDate, 0, 0);
            this.tlpCalibrationDate.Controls.Add(this.dtpCalibrationDateField, 1, 0);
            this.tlpCalibrationDate.Name = "tlpCalibrationDate";
            // 
            // cbCalibrationDate
            // 
            resources.ApplyResources(this.cbCalibrationDate, "cbCalibrationDate");
            this.cbCalibrationDate.Name = "cbCalibrationDate";
            this.cbCalibrationDate.UseVisualStyleBackColor = true;
            // 
            // dtpCalibrationDateField
            // 
            this.dtpCalibrationDateField.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpCalibrationDateField, "dtpCalibrationDateField");
            this.dtpCalibrationDateField.Name = "dtpCalibrationDateField";
            this.dtpCalibrationDateField.ValueChanged += new System.EventHandler(this.dtpCalibrationDateField_ValueChanged);
            // 
            // btnTestEquipmentInformationDefault
            // 
            this.btnTestEquipmentInformationDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnTestEquipmentInformationDefault, "btnTestEquipmentInformationDefault");
            this.btnTestEquipmentInformationDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnTestEquipmentInformationDefault.Name = "btnDefaultEventCalculation";
            this.btnTestEquipmentInformationDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnTestEquipmentInformationDefault.Click += new System.EventHandler(this.btnTestEquipmentInformationDefault_Click);
            // 
            // tlpEvents
            // 
            resources.ApplyResources(this.tlpEvents, "tlpEvents");
            this.tlpEvents.Controls.Add(this.chkEvent, 0, 0);
            this.tlpEvents.Controls.Add(this.chkEventModifiedByUser, 0, 1);
            this.tlpEvents.Controls.Add(this.chkNumberOfEventsDifferent, 1, 1);
            this.tlpEvents.Controls.Add(this.btnDefaultEventCalculation, 2, 3);
            this.tlpEvents.Controls.Add(this.gbSplitterDetection, 0, 2);
            this.tlpEvents.Name = "tlpEvents";
            // 
            // chkEvent
            // 
            resources.ApplyResources(this.chkEvent, "chkEvent");
            this.chkEvent.BackColor = System.Drawing.Color.Silver;
            this.tlpEvents.SetColumnSpan(this.chkEvent, 3);
            this.chkEvent.Name = "chkEvent";
            this.chkEvent.UseVisualStyleBackColor = false;
            this.chkEvent.CheckedChanged += new System.EventHandler(this.chkEvent_CheckedChanged);
            // 
            // chkEventModifiedByUser
            // 
            this.chkEventModifiedByUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkEventModifiedByUser.Checked = true;
            this.chkEventModifiedByUser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEventModifiedByUser.CheckValue = "Y";
            resources.ApplyResources(this.chkEventModifiedByUser, "chkEventModifiedByUser");
            this.chkEventModifiedByUser.Name = "chkEventModifiedByUser";
            this.chkEventModifiedByUser.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkEventModifiedByUser.TextColor = System.Drawing.Color.Black;
            this.chkEventModifiedByUser.CheckedChanged += new System.EventHandler(this.chkEventModifiedByUser_CheckedChanged);
            // 
            // chkNumberOfEventsDifferent
            // 
            this.chkNumberOfEventsDifferent.AllowEmptyValue = true;
            this.chkNumberOfEventsDifferent.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.chkNumberOfEventsDifferent.CheckBoxControlChecked = true;
            this.chkNumberOfEventsDifferent.CheckBoxLabelControlSize = new System.Drawing.Size(130, 34);
            this.chkNumberOfEventsDifferent.CheckBoxLabelControlText = "Number of Events:";
            this.chkNumberOfEventsDifferent.CheckBoxLabelControlVisible = true;
            this.chkNumberOfEventsDifferent.ComboBoxApplyValidation = true;
            this.chkNumberOfEventsDifferent.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("chkNumberOfEventsDifferent.ComboBoxJobDataSource")));
            this.chkNumberOfEventsDifferent.ComboBoxJobDisplayMember = "";
            this.chkNumberOfEventsDifferent.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.chkNumberOfEventsDifferent.ComboBoxJobMaxLength = 4;
            this.chkNumberOfEventsDifferent.ComboBoxJobSelectedItem = null;
            this.chkNumberOfEventsDifferent.ComboBoxJobValueMember = "";
            this.chkNumberOfEventsDifferent.ComboBoxMaxValue = null;
            this.chkNumberOfEventsDifferent.ComboBoxMinValue = null;
            this.chkNumberOfEventsDifferent.ComboBoxMultipleValueVisible = true;
            this.chkNumberOfEventsDifferent.ComboBoxText = "";
            this.chkNumberOfEventsDifferent.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Integer;
            this.chkNumberOfEventsDifferent.ComboTextBoxJobSize = new System.Drawing.Size(125, 23);
            this.chkNumberOfEventsDifferent.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("chkNumberOfEventsDifferent.ComboTextBoxJobValues")));
            this.chkNumberOfEventsDifferent.ComboTextBoxJobVisible = true;
            this.chkNumberOfEventsDifferent.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.chkNumberOfEventsDifferent, "chkNumberOfEventsDifferent");
            this.chkNumberOfEventsDifferent.FieldModified = false;
            this.chkNumberOfEventsDifferent.IsComboboxEnableByCheckbox = true;
            this.chkNumberOfEventsDifferent.IsComboBoxEnabled = true;
            this.chkNumberOfEventsDifferent.IsReadOnly = false;
            this.chkNumberOfEventsDifferent.KeyCharInvalid = null;
            this.chkNumberOfEventsDifferent.LabelRequiredFieldText = "";
            this.chkNumberOfEventsDifferent.LabelRequiredFieldVisible = false;
            this.chkNumberOfEventsDifferent.LabelUnitControlSize = new System.Drawing.Size(0, 0);
            this.chkNumberOfEventsDifferent.LabelUnitControlText = "";
            this.chkNumberOfEventsDifferent.LabelUnitControlVisible = true;
            this.chkNumberOfEventsDifferent.Name = "chkNumberOfEventsDifferent";
            this.chkNumberOfEventsDifferent.SupportSemiColon = false;
            this.chkNumberOfEventsDifferent.Tag = "Number of Events";
            this.chkNumberOfEventsDifferent.ValidateKeyPressEvent = true;
            this.chkNumberOfEventsDifferent.ValueModified = true;
            this.chkNumberOfEventsDifferent.CheckedChanged += new System.EventHandler(this.chkNumberOfEventsDifferent_CheckedChanged);
            this.chkNumberOfEventsDifferent.Validated += new System.EventHandler(this.chkNumberOfEventsDifferent_Validated);
            // 
            // btnDefaultEventCalculation
            // 
            this.btnDefaultEventCalculation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDefaultEventCalculation, "btnDefaultEventCalculation");
            this.btnDefaultEventCalculation.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnDefaultEventCalculation.Name = "btnDefaultEventCalculation";
            this.btnDefaultEventCalculation.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnDefaultEventCalculation.Click += new System.EventHandler(this.btnDefaultEventCalculation_Click);
            // 
            // gbSplitterDetection
            // 
            this.tlpEvents.SetColumnSpan(this.gbSplitterDetection, 2);
            this.gbSplitterDetection.Controls.Add(this.splitterDetectionControl1);
            resources.ApplyResources(this.gbSplitterDetection, "gbSplitterDetection");
            this.gbSplitterDetection.Name = "gbSplitterDetection";
            this.gbSplitterDetection.TabStop = false;
            // 
            // splitterDetectionControl1
            // 
            resources.ApplyResources(this.splitterDetectionControl1, "splitterDetectionControl1");
            this.splitterDetectionControl1.IsReadOnly = true;
            this.splitterDetectionControl1.Name = "splitterDetectionControl1";
            this.splitterDetectionControl1.OutOfRangeMessage = "Out of Range";
            this.splitterDetectionControl1.ThresholdItems = null;
            // 
            // stiOTDR
            // 
            this.stiOTDR.AttachedControl = this.superTabControlPanelOTDR;
            this.stiOTDR.GlobalItem = false;
            this.stiOTDR.Name = "stiOTDR";
            resources.ApplyResources(this.stiOTDR, "stiOTDR");
            this.stiOTDR.Click += new System.EventHandler(this.stiOTDR_Click);
            // 
            // itemPanelEvent
            // 
            this.itemPanelEvent.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelEvent.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.itemPanelEvent.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelEvent.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelEvent.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelEvent.BackgroundStyle.Class = "ItemPanel";
            this.itemPanelEvent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanelEvent.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.itemPanelEvent, "itemPanelEvent");
            this.itemPanelEvent.DragDropSupport = true;
            this.itemPanelEvent.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanelEvent.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanelEvent.Name = "itemPanelEvent";
            this.itemPanelEvent.ReserveLeftSpace = false;
            // 
            // comboItem1
            // 
            resources.ApplyResources(this.comboItem1, "comboItem1");
            // 
            // comboItem2
            // 
            resources.ApplyResources(this.comboItem2, "comboItem2");
            // 
            // comboItem3
            // 
            resources.ApplyResources(this.comboItem3, "comboItem3");
            // 
            // comboItem4
            // 
            resources.ApplyResources(this.comboItem4, "comboItem4");
            // 
            // comboItem5
            // 
            resources.ApplyResources(this.comboItem5, "comboItem5");
            // 
            // checkBoxItem7
            // 
            this.checkBoxItem7.Checked = true;
            this.checkBoxItem7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxItem7.Name = "checkBoxItem7";
            resources.ApplyResources(this.checkBoxItem7, "checkBoxItem7");
            // 
            // superTooltip1
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // controlContainerItem2
            // 
            this.controlContainerItem2.AllowItemResize = false;
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "controlContainerItem2";
            // 
            // controlContainerItem3
            // 
            this.controlContainerItem3.AllowItemResize = false;
            this.controlContainerItem3.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem3.Name = "controlContainerItem3";
            // 
            // controlContainerItem1
            // 
            resources.ApplyResources(this.controlContainerItem1, "controlContainerItem1");
            this.controlContainerItem1.AllowItemResize = true;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.HighlightText;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.stcJobValidator);
            this.Name = "JobValidatorOtdrTab";
            ((System.ComponentModel.ISupportInitialize)(this.stcJobValidator)).EndInit();
            this.stcJobValidator.ResumeLayout(false);
            this.superTabControlPanelOTDR.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.tableLayoutOTDRMainPanel.ResumeLayout(false);
            this.tableLayoutOTDRMainPanel.PerformLayout();
            this.tablePanelTestParameter.ResumeLayout(false);
            this.testParamFieldsPanel.ResumeLayout(false);
            this.testParamFieldsPanel.PerformLayout();
            this.pnlLaunchTolerance.ResumeLayout(false);
            this.pnlLaunchTolerance.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlReceiveTolerance.ResumeLayout(false);
            this.pnlReceiveTolerance.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.itemPanelThresholds.ResumeLayout(false);
            this.tableLayoutPanelThresholds.ResumeLayout(false);
            this.tableLayoutPanelThresholds.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.grbEventCalculationValues.ResumeLayout(false);
            this.grbEventCalculationValues.PerformLayout();
            this.pnlDynamicSpanLossThreshold.ResumeLayout(false);
            this.pnlDynamicSpanLossThreshold.PerformLayout();
            this.gbDynamicSpanLossThreshold.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tlpTestEquipmentInformation.ResumeLayout(false);
            this.tlpTestEquipmentInformationFields.ResumeLayout(false);
            this.tlpCalibrationDate.ResumeLayout(false);
            this.tlpCalibrationDate.PerformLayout();
            this.tlpEvents.ResumeLayout(false);
            this.tlpEvents.PerformLayout();
            this.gbSplitterDetection.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
