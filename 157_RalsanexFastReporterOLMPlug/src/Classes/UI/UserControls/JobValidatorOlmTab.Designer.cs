using DevComponents.DotNetBar;

using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    partial class JobValidatorOlmTab
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls.JobValidatorOlmTab));
            this.stcJobValidator = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanelOLM = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabIdentificationPanel = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutPanelOLM = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.btnMacrobendDefault = new DevComponents.DotNetBar.ButtonX();
            this.chkMacrobendValidation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.btnVerdictDefault = new DevComponents.DotNetBar.ButtonX();
            this.chkVerdict = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.itemPanelEvent = new DevComponents.DotNetBar.ItemPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblSelectedCustomElement = new DevComponents.DotNetBar.LabelX();
            this.btnCustomElementSelection = new DevComponents.DotNetBar.ButtonX();
            this.customElementSelectionControl = new JobValidatorFieldControl();
            this.chkBoxNumberOfElements = new JobValidatorFieldControl();
            this.btnDefaultElementInformation = new DevComponents.DotNetBar.ButtonX();
            this.chkElementModifiedByUser = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkElement = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelWavelength = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSelectWavelength = new DevComponents.DotNetBar.ButtonX();
            this.wavelengths = new JobValidatorFieldControl();
            this.btnWavelengthDefault = new DevComponents.DotNetBar.ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.itemPanel3 = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.LinkDefinitioniCertCheckBox = new JobValidatorFieldControl();
            this.LinkDefinitionFiberType = new JobValidatorFieldControl();
            this.LinkDefinitionConnections = new JobValidatorFieldControl();
            this.LinkDefinitionSplices = new JobValidatorFieldControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LinkDefinitionCustomElementValue = new JobValidatorFieldControl();
            this.LinkDefinitionCustomElementField = new JobValidatorFieldControl();
            this.LinkDefinitionCustomElementButton = new DevComponents.DotNetBar.ButtonX();
            this.LinkDefinitionSplitterParameterChb = new JobValidatorFieldControl();
            this.LinkDefinition2NSplitterChb = new JobValidatorFieldControl();
            this.LinkDefinitionSplitterRatio1 = new JobValidatorFieldControl();
            this.LinkDefinitionSplitterRatio2 = new JobValidatorFieldControl();
            this.LinkDefinitionSplitterRatio3 = new JobValidatorFieldControl();
            this.btnDefaultLinkDefinition = new DevComponents.DotNetBar.ButtonX();
            this.chkBoxLinkDefinition = new System.Windows.Forms.CheckBox();
            this.itemPanel2 = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.TestSettingsFiberCoreSize = new JobValidatorFieldControl();
            this.TestSettingsBackScatter = new JobValidatorFieldControl();
            this.TestSettingsIOR = new JobValidatorFieldControl();
            this.btnDefaultTestSettings = new DevComponents.DotNetBar.ButtonX();
            this.chkBoxTestSettings = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.itemPanelTestParam = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutPanelTestParameters = new System.Windows.Forms.TableLayoutPanel();
            this.chkBoxTestParameters = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLaunchTolerance = new System.Windows.Forms.TableLayoutPanel();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.lblLaunchFiberToleranceUnit = new DevComponents.DotNetBar.LabelX();
            this.TestSettingsLaunchFiberTolerance = new System.Windows.Forms.TextBox();
            this.TestSettingsReceiveFiberLength = new JobValidatorFieldControl();
            this.TestSettingsLaunchFiberLength = new JobValidatorFieldControl();
            this.TestParameterWavelengths = new JobValidatorFieldControl();
            this.TestParameterConfigurationName = new JobValidatorFieldControl();
            this.TestParameteriCert = new JobValidatorFieldControl();
            this.TestParameterOptimode = new JobValidatorFieldControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlReceiveTolerance = new System.Windows.Forms.TableLayoutPanel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.lblReceiveFiberToleranceUnit = new DevComponents.DotNetBar.LabelX();
            this.TestSettingsReceiveFiberTolerance = new System.Windows.Forms.TextBox();
            this.btnDefaultTestParameters = new DevComponents.DotNetBar.ButtonX();
            this.itemPanel4 = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.grdThreshold = new ThresholdsControl(global::Ralsanex.FastReporter.OLMPlug.ServiceRepository.FastReporterHaService);
            this.chkThresholds = new System.Windows.Forms.CheckBox();
            this.tlpTestEquipmentInformation = new System.Windows.Forms.TableLayoutPanel();
            this.lblTestEquipmentInformation = new System.Windows.Forms.Label();
            this.tlpTestEquipmentInformationFields = new System.Windows.Forms.TableLayoutPanel();
            this.jvfcDirectionField = new JobValidatorFieldControl();
            this.tlpCalibrationDateField = new System.Windows.Forms.TableLayoutPanel();
            this.cbCalibrationDate = new System.Windows.Forms.CheckBox();
            this.dtpCalibrationDate = new System.Windows.Forms.DateTimePicker();
            this.btnDefaultTestEquipmentInformation = new DevComponents.DotNetBar.ButtonX();
            this.stiOLM = new DevComponents.DotNetBar.SuperTabItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.jvcUnbalancedSplitter = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            ((System.ComponentModel.ISupportInitialize)(this.stcJobValidator)).BeginInit();
            this.stcJobValidator.SuspendLayout();
            this.superTabControlPanelOLM.SuspendLayout();
            this.tabIdentificationPanel.SuspendLayout();
            this.tableLayoutPanelOLM.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.itemPanelEvent.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanelWavelength.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.itemPanel3.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.itemPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.itemPanelTestParam.SuspendLayout();
            this.tableLayoutPanelTestParameters.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.pnlLaunchTolerance.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlReceiveTolerance.SuspendLayout();
            this.itemPanel4.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tlpTestEquipmentInformation.SuspendLayout();
            this.tlpTestEquipmentInformationFields.SuspendLayout();
            this.tlpCalibrationDateField.SuspendLayout();
            this.SuspendLayout();
            // 
            // stcJobValidator
            // 
            this.stcJobValidator.BackColor = System.Drawing.Color.White;
            // 
            // stcJobValidator.ControlBox
            // 
            this.stcJobValidator.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.stcJobValidator.ControlBox.MenuBox.Name = "";
            this.stcJobValidator.ControlBox.Name = "";
            this.stcJobValidator.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcJobValidator.ControlBox.MenuBox,
            this.stcJobValidator.ControlBox.CloseBox});
            this.stcJobValidator.Controls.Add(this.superTabControlPanelOLM);
            this.stcJobValidator.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.stcJobValidator, "stcJobValidator");
            this.stcJobValidator.Name = "stcJobValidator";
            this.stcJobValidator.ReorderTabsEnabled = false;
            this.stcJobValidator.SelectedTabIndex = 0;
            this.stcJobValidator.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.stcJobValidator.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiOLM});
            this.stcJobValidator.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
            // 
            // superTabControlPanelOLM
            // 
            this.superTabControlPanelOLM.Controls.Add(this.tabIdentificationPanel);
            resources.ApplyResources(this.superTabControlPanelOLM, "superTabControlPanelOLM");
            this.superTabControlPanelOLM.Name = "superTabControlPanelOLM";
            this.superTabControlPanelOLM.TabItem = this.stiOLM;
            // 
            // tabIdentificationPanel
            // 
            this.tabIdentificationPanel.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tabIdentificationPanel.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.tabIdentificationPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.tabIdentificationPanel.BackgroundStyle.BorderColor = System.Drawing.Color.DodgerBlue;
            this.tabIdentificationPanel.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.tabIdentificationPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.tabIdentificationPanel.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.tabIdentificationPanel.BackgroundStyle.BorderRightWidth = 1;
            this.tabIdentificationPanel.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.tabIdentificationPanel.BackgroundStyle.BorderTopWidth = 1;
            this.tabIdentificationPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tabIdentificationPanel.ContainerControlProcessDialogKey = true;
            this.tabIdentificationPanel.Controls.Add(this.tableLayoutPanelOLM);
            resources.ApplyResources(this.tabIdentificationPanel, "tabIdentificationPanel");
            this.tabIdentificationPanel.DragDropSupport = true;
            this.tabIdentificationPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.tabIdentificationPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tabIdentificationPanel.Name = "tabIdentificationPanel";
            this.tabIdentificationPanel.ReserveLeftSpace = false;
            // 
            // tableLayoutPanelOLM
            // 
            resources.ApplyResources(this.tableLayoutPanelOLM, "tableLayoutPanelOLM");
            this.tableLayoutPanelOLM.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelOLM.Controls.Add(this.tableLayoutPanel11, 0, 9);
            this.tableLayoutPanelOLM.Controls.Add(this.tableLayoutPanel3, 0, 8);
            this.tableLayoutPanelOLM.Controls.Add(this.itemPanelEvent, 0, 7);
            this.tableLayoutPanelOLM.Controls.Add(this.tableLayoutPanelWavelength, 0, 2);
            this.tableLayoutPanelOLM.Controls.Add(this.itemPanel3, 0, 5);
            this.tableLayoutPanelOLM.Controls.Add(this.itemPanel2, 0, 3);
            this.tableLayoutPanelOLM.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanelOLM.Controls.Add(this.itemPanelTestParam, 0, 4);
            this.tableLayoutPanelOLM.Controls.Add(this.itemPanel4, 0, 6);
            this.tableLayoutPanelOLM.Controls.Add(this.tlpTestEquipmentInformation, 0, 1);
            this.tableLayoutPanelOLM.Name = "tableLayoutPanelOLM";
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel12, 0, 1);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Silver;
            this.label3.Name = "label3";
            // 
            // tableLayoutPanel12
            // 
            resources.ApplyResources(this.tableLayoutPanel12, "tableLayoutPanel12");
            this.tableLayoutPanel12.Controls.Add(this.btnMacrobendDefault, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.chkMacrobendValidation, 0, 0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            // 
            // btnMacrobendDefault
            // 
            this.btnMacrobendDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnMacrobendDefault, "btnMacrobendDefault");
            this.btnMacrobendDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnMacrobendDefault.Name = "btnMacrobendDefault";
            this.btnMacrobendDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnMacrobendDefault.Click += new System.EventHandler(this.btnMacrobendDefault_Click);
            // 
            // chkMacrobendValidation
            // 
            resources.ApplyResources(this.chkMacrobendValidation, "chkMacrobendValidation");
            // 
            // 
            // 
            this.chkMacrobendValidation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMacrobendValidation.Name = "chkMacrobendValidation";
            this.chkMacrobendValidation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkMacrobendValidation.TextColor = System.Drawing.Color.Black;
            this.chkMacrobendValidation.Click += new System.EventHandler(this.chkMacrobendValidation_Click);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel8, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Silver;
            this.label4.Name = "label4";
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.btnVerdictDefault, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.chkVerdict, 0, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // btnVerdictDefault
            // 
            this.btnVerdictDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnVerdictDefault, "btnVerdictDefault");
            this.btnVerdictDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnVerdictDefault.Name = "btnVerdictDefault";
            this.btnVerdictDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnVerdictDefault.Click += new System.EventHandler(this.btnVerdictDefault_Click);
            // 
            // chkVerdict
            // 
            resources.ApplyResources(this.chkVerdict, "chkVerdict");
            // 
            // 
            // 
            this.chkVerdict.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkVerdict.Name = "chkVerdict";
            this.chkVerdict.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkVerdict.TextColor = System.Drawing.Color.Black;
            this.chkVerdict.Click += new System.EventHandler(this.chkVerdict_Click);
            // 
            // itemPanelEvent
            // 
            // 
            // 
            // 
            this.itemPanelEvent.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelEvent.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.itemPanelEvent.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelEvent.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelEvent.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelEvent.BackgroundStyle.Class = "ItemPanel";
            this.itemPanelEvent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanelEvent.ContainerControlProcessDialogKey = true;
            this.itemPanelEvent.Controls.Add(this.panel2);
            resources.ApplyResources(this.itemPanelEvent, "itemPanelEvent");
            this.itemPanelEvent.DragDropSupport = true;
            this.itemPanelEvent.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanelEvent.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanelEvent.Name = "itemPanelEvent";
            this.itemPanelEvent.ReserveLeftSpace = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblSelectedCustomElement);
            this.panel2.Controls.Add(this.btnCustomElementSelection);
            this.panel2.Controls.Add(this.customElementSelectionControl);
            this.panel2.Controls.Add(this.chkBoxNumberOfElements);
            this.panel2.Controls.Add(this.btnDefaultElementInformation);
            this.panel2.Controls.Add(this.chkElementModifiedByUser);
            this.panel2.Controls.Add(this.chkElement);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblSelectedCustomElement
            // 
            // 
            // 
            // 
            this.lblSelectedCustomElement.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblSelectedCustomElement.BackgroundStyle.BorderBottomWidth = 1;
            this.lblSelectedCustomElement.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblSelectedCustomElement.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblSelectedCustomElement.BackgroundStyle.BorderLeftWidth = 1;
            this.lblSelectedCustomElement.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblSelectedCustomElement.BackgroundStyle.BorderRightWidth = 1;
            this.lblSelectedCustomElement.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblSelectedCustomElement.BackgroundStyle.BorderTopWidth = 1;
            this.lblSelectedCustomElement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblSelectedCustomElement, "lblSelectedCustomElement");
            this.lblSelectedCustomElement.Name = "lblSelectedCustomElement";
            this.lblSelectedCustomElement.PaddingLeft = 2;
            this.lblSelectedCustomElement.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblSelectedCustomElement.MouseHover += new System.EventHandler(this.lblSelectedCustomElement_MouseHover);
            // 
            // btnCustomElementSelection
            // 
            this.btnCustomElementSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCustomElementSelection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnCustomElementSelection, "btnCustomElementSelection");
            this.btnCustomElementSelection.Name = "btnCustomElementSelection";
            this.btnCustomElementSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCustomElementSelection.Click += new System.EventHandler(this.btnCustomElementSelection_Click);
            // 
            // customElementSelectionControl
            // 
            this.customElementSelectionControl.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.customElementSelectionControl.CheckBoxControlChecked = true;
            this.customElementSelectionControl.CheckBoxLabelControlText = "Custom elements on link:";
            this.customElementSelectionControl.CheckBoxLabelControlVisible = true;
            this.customElementSelectionControl.ComboBoxApplyValidation = false;
            this.customElementSelectionControl.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("customElementSelectionControl.ComboBoxJobDataSource")));
            this.customElementSelectionControl.ComboBoxJobDisplayMember = "";
            this.customElementSelectionControl.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.customElementSelectionControl.ComboBoxJobMaxLength = 255;
            this.customElementSelectionControl.ComboBoxJobSelectedItem = null;
            this.customElementSelectionControl.ComboBoxJobValueMember = "";
            this.customElementSelectionControl.ComboBoxMaxValue = null;
            this.customElementSelectionControl.ComboBoxMinValue = null;
            this.customElementSelectionControl.ComboBoxMultipleValueVisible = true;
            this.customElementSelectionControl.ComboBoxText = "";
            this.customElementSelectionControl.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.customElementSelectionControl.ComboTextBoxJobSize = new System.Drawing.Size(240, 23);
            this.customElementSelectionControl.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("customElementSelectionControl.ComboTextBoxJobValues")));
            this.customElementSelectionControl.ComboTextBoxJobVisible = false;
            this.customElementSelectionControl.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.customElementSelectionControl, "customElementSelectionControl");
            this.customElementSelectionControl.FieldModified = false;
            this.customElementSelectionControl.IsComboboxEnableByCheckbox = true;
            this.customElementSelectionControl.IsComboBoxEnabled = true;
            this.customElementSelectionControl.IsReadOnly = false;
            this.customElementSelectionControl.KeyCharInvalid = null;
            this.customElementSelectionControl.LabelRequiredFieldText = "";
            this.customElementSelectionControl.LabelRequiredFieldVisible = false;
            this.customElementSelectionControl.LabelUnitControlSize = new System.Drawing.Size(0, 0);
            this.customElementSelectionControl.LabelUnitControlText = "";
            this.customElementSelectionControl.LabelUnitControlVisible = false;
            this.customElementSelectionControl.Name = "customElementSelectionControl";
            this.customElementSelectionControl.SupportSemiColon = false;
            this.customElementSelectionControl.ValidateKeyPressEvent = true;
            this.customElementSelectionControl.ValueModified = true;
            this.customElementSelectionControl.CheckedChanged += new System.EventHandler(this.customElementSelectionControl_CheckedChanged);
            this.customElementSelectionControl.EnabledChanged += new System.EventHandler(this.customElementSelectionControl_EnabledChanged);
            this.customElementSelectionControl.Validated += new System.EventHandler(this.customElementSelectionControl_Validated);
            // 
            // chkBoxNumberOfElements
            // 
            this.chkBoxNumberOfElements.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.chkBoxNumberOfElements.CheckBoxControlChecked = true;
            this.chkBoxNumberOfElements.CheckBoxLabelControlSize = new System.Drawing.Size(120, 23);
            this.chkBoxNumberOfElements.CheckBoxLabelControlText = "Number of Elements";
            this.chkBoxNumberOfElements.CheckBoxLabelControlVisible = true;
            this.chkBoxNumberOfElements.ComboBoxApplyValidation = true;
            this.chkBoxNumberOfElements.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("chkBoxNumberOfElements.ComboBoxJobDataSource")));
            this.chkBoxNumberOfElements.ComboBoxJobDisplayMember = "";
            this.chkBoxNumberOfElements.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.chkBoxNumberOfElements.ComboBoxJobMaxLength = 4;
            this.chkBoxNumberOfElements.ComboBoxJobSelectedItem = null;
            this.chkBoxNumberOfElements.ComboBoxJobValueMember = "";
            this.chkBoxNumberOfElements.ComboBoxMaxValue = null;
            this.chkBoxNumberOfElements.ComboBoxMinValue = null;
            this.chkBoxNumberOfElements.ComboBoxMultipleValueVisible = true;
            this.chkBoxNumberOfElements.ComboBoxText = "";
            this.chkBoxNumberOfElements.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Integer;
            this.chkBoxNumberOfElements.ComboTextBoxJobSize = new System.Drawing.Size(125, 23);
            this.chkBoxNumberOfElements.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("chkBoxNumberOfElements.ComboTextBoxJobValues")));
            this.chkBoxNumberOfElements.ComboTextBoxJobVisible = true;
            this.chkBoxNumberOfElements.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.chkBoxNumberOfElements, "chkBoxNumberOfElements");
            this.chkBoxNumberOfElements.FieldModified = false;
            this.chkBoxNumberOfElements.IsComboboxEnableByCheckbox = true;
            this.chkBoxNumberOfElements.IsComboBoxEnabled = true;
            this.chkBoxNumberOfElements.IsReadOnly = false;
            this.chkBoxNumberOfElements.KeyCharInvalid = null;
            this.chkBoxNumberOfElements.LabelRequiredFieldText = "";
            this.chkBoxNumberOfElements.LabelRequiredFieldVisible = false;
            this.chkBoxNumberOfElements.LabelUnitControlSize = new System.Drawing.Size(0, 0);
            this.chkBoxNumberOfElements.LabelUnitControlText = "";
            this.chkBoxNumberOfElements.LabelUnitControlVisible = true;
            this.chkBoxNumberOfElements.Name = "chkBoxNumberOfElements";
            this.chkBoxNumberOfElements.SupportSemiColon = false;
            this.chkBoxNumberOfElements.Tag = "Number of Elements";
            this.chkBoxNumberOfElements.ValidateKeyPressEvent = true;
            this.chkBoxNumberOfElements.ValueModified = true;
            this.chkBoxNumberOfElements.CheckedChanged += new System.EventHandler(this.chkBoxNumberOfElements_CheckedChanged);
            this.chkBoxNumberOfElements.Validated += new System.EventHandler(this.chkBoxNumberOfElements_Validated);
            // 
            // btnDefaultElementInformation
            // 
            this.btnDefaultElementInformation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDefaultElementInformation, "btnDefaultElementInformation");
            this.btnDefaultElementInformation.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDefaultElementInformation.Name = "btnDefaultElementInformation";
            this.btnDefaultElementInformation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDefaultElementInformation.Click += new System.EventHandler(this.btnDefaultElementInformation_Click);
            // 
            // chkElementModifiedByUser
            // 
            // 
            // 
            // 
            this.chkElementModifiedByUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkElementModifiedByUser, "chkElementModifiedByUser");
            this.chkElementModifiedByUser.Name = "chkElementModifiedByUser";
            this.chkElementModifiedByUser.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkElementModifiedByUser.TextColor = System.Drawing.Color.Black;
            this.chkElementModifiedByUser.CheckedChanged += new System.EventHandler(this.chkElementModifiedByUser_CheckedChanged);
            // 
            // chkElement
            // 
            resources.ApplyResources(this.chkElement, "chkElement");
            this.chkElement.BackColor = System.Drawing.Color.Silver;
            this.chkElement.Name = "chkElement";
            this.chkElement.UseVisualStyleBackColor = false;
            this.chkElement.CheckedChanged += new System.EventHandler(this.chkElement_CheckedChanged);
            // 
            // tableLayoutPanelWavelength
            // 
            this.tableLayoutPanelWavelength.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.tableLayoutPanelWavelength, "tableLayoutPanelWavelength");
            this.tableLayoutPanelWavelength.Controls.Add(this.tableLayoutPanel9, 0, 1);
            this.tableLayoutPanelWavelength.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanelWavelength.Name = "tableLayoutPanelWavelength";
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.btnSelectWavelength, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.wavelengths, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.btnWavelengthDefault, 2, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // btnSelectWavelength
            // 
            this.btnSelectWavelength.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSelectWavelength.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnSelectWavelength, "btnSelectWavelength");
            this.btnSelectWavelength.Name = "btnSelectWavelength";
            this.btnSelectWavelength.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSelectWavelength.Click += new System.EventHandler(this.btnSelectWavelength_Click);
            // 
            // wavelengths
            // 
            this.wavelengths.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.TextBox;
            this.wavelengths.CheckBoxControlChecked = true;
            this.wavelengths.CheckBoxLabelControlSize = new System.Drawing.Size(130, 23);
            this.wavelengths.CheckBoxLabelControlText = "Wavelengths:";
            this.wavelengths.CheckBoxLabelControlVisible = true;
            this.wavelengths.ComboBoxApplyValidation = false;
            this.wavelengths.ComboBoxJobDataSource = null;
            this.wavelengths.ComboBoxJobDisplayMember = "";
            this.wavelengths.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.wavelengths.ComboBoxJobMaxLength = 0;
            this.wavelengths.ComboBoxJobSelectedItem = null;
            this.wavelengths.ComboBoxJobValueMember = "";
            this.wavelengths.ComboBoxMaxValue = 0;
            this.wavelengths.ComboBoxMinValue = 0;
            this.wavelengths.ComboBoxMultipleValueVisible = true;
            this.wavelengths.ComboBoxText = "";
            this.wavelengths.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Integer;
            this.wavelengths.ComboTextBoxJobSize = new System.Drawing.Size(150, 23);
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
            // 
            // btnWavelengthDefault
            // 
            this.btnWavelengthDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnWavelengthDefault, "btnWavelengthDefault");
            this.btnWavelengthDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnWavelengthDefault.Name = "btnWavelengthDefault";
            this.btnWavelengthDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnWavelengthDefault.Click += new System.EventHandler(this.btnWavelengthDefault_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Silver;
            this.label1.Name = "label1";
            // 
            // itemPanel3
            // 
            // 
            // 
            // 
            this.itemPanel3.BackgroundStyle.Class = "ItemPanel";
            this.itemPanel3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel3.ContainerControlProcessDialogKey = true;
            this.itemPanel3.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.itemPanel3, "itemPanel3");
            this.itemPanel3.DragDropSupport = true;
            this.itemPanel3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel3.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel3.Name = "itemPanel3";
            this.itemPanel3.ReserveLeftSpace = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.chkBoxLinkDefinition, 0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.jvcUnbalancedSplitter, 1, 5);
            this.tableLayoutPanel7.Controls.Add(this.LinkDefinitioniCertCheckBox, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.LinkDefinitionFiberType, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.LinkDefinitionConnections, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.LinkDefinitionSplices, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.panel1, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this.LinkDefinitionCustomElementButton, 0, 6);
            this.tableLayoutPanel7.Controls.Add(this.LinkDefinitionSplitterParameterChb, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.LinkDefinition2NSplitterChb, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.LinkDefinitionSplitterRatio1, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.LinkDefinitionSplitterRatio2, 1, 3);
            this.tableLayoutPanel7.Controls.Add(this.LinkDefinitionSplitterRatio3, 1, 4);
            this.tableLayoutPanel7.Controls.Add(this.btnDefaultLinkDefinition, 1, 6);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // LinkDefinitioniCertCheckBox
            // 
            this.LinkDefinitioniCertCheckBox.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.LinkDefinitioniCertCheckBox.CheckBoxControlChecked = true;
            this.LinkDefinitioniCertCheckBox.CheckBoxLabelControlSize = new System.Drawing.Size(150, 23);
            this.LinkDefinitioniCertCheckBox.CheckBoxLabelControlText = "Certification Parameters";
            this.LinkDefinitioniCertCheckBox.CheckBoxLabelControlVisible = true;
            this.LinkDefinitioniCertCheckBox.ComboBoxApplyValidation = false;
            this.LinkDefinitioniCertCheckBox.ComboBoxJobDataSource = null;
            this.LinkDefinitioniCertCheckBox.ComboBoxJobDisplayMember = "";
            this.LinkDefinitioniCertCheckBox.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.LinkDefinitioniCertCheckBox.ComboBoxJobMaxLength = 0;
            this.LinkDefinitioniCertCheckBox.ComboBoxJobSelectedItem = null;
            this.LinkDefinitioniCertCheckBox.ComboBoxJobValueMember = "";
            this.LinkDefinitioniCertCheckBox.ComboBoxMaxValue = 0;
            this.LinkDefinitioniCertCheckBox.ComboBoxMinValue = 0;
            this.LinkDefinitioniCertCheckBox.ComboBoxMultipleValueVisible = true;
            this.LinkDefinitioniCertCheckBox.ComboBoxText = "";
            this.LinkDefinitioniCertCheckBox.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Integer;
            this.LinkDefinitioniCertCheckBox.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.LinkDefinitioniCertCheckBox.ComboTextBoxJobValues = null;
            this.LinkDefinitioniCertCheckBox.ComboTextBoxJobVisible = false;
            this.LinkDefinitioniCertCheckBox.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.LinkDefinitioniCertCheckBox, "LinkDefinitioniCertCheckBox");
            this.LinkDefinitioniCertCheckBox.FieldModified = false;
            this.LinkDefinitioniCertCheckBox.IsComboboxEnableByCheckbox = true;
            this.LinkDefinitioniCertCheckBox.IsComboBoxEnabled = true;
            this.LinkDefinitioniCertCheckBox.IsReadOnly = false;
            this.LinkDefinitioniCertCheckBox.KeyCharInvalid = null;
            this.LinkDefinitioniCertCheckBox.LabelRequiredFieldText = "*";
            this.LinkDefinitioniCertCheckBox.LabelRequiredFieldVisible = false;
            this.LinkDefinitioniCertCheckBox.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.LinkDefinitioniCertCheckBox.LabelUnitControlText = "km";
            this.LinkDefinitioniCertCheckBox.LabelUnitControlVisible = false;
            this.LinkDefinitioniCertCheckBox.Name = "LinkDefinitioniCertCheckBox";
            this.LinkDefinitioniCertCheckBox.SupportSemiColon = false;
            this.LinkDefinitioniCertCheckBox.Tag = "";
            this.LinkDefinitioniCertCheckBox.ValidateKeyPressEvent = true;
            this.LinkDefinitioniCertCheckBox.ValueModified = true;
            this.LinkDefinitioniCertCheckBox.CheckedChanged += new System.EventHandler(this.LinkDefinitionICertCheckBox_CheckedChanged);
            this.LinkDefinitioniCertCheckBox.EnabledChanged += new System.EventHandler(this.LinkDefinitionICertCheckBox_EnabledChanged);
            // 
            // LinkDefinitionFiberType
            // 
            this.LinkDefinitionFiberType.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.TextBox;
            this.LinkDefinitionFiberType.CheckBoxControlChecked = true;
            this.LinkDefinitionFiberType.CheckBoxLabelControlSize = new System.Drawing.Size(140, 23);
            this.LinkDefinitionFiberType.CheckBoxLabelControlText = "Fiber type:";
            this.LinkDefinitionFiberType.CheckBoxLabelControlVisible = true;
            this.LinkDefinitionFiberType.ComboBoxApplyValidation = false;
            this.LinkDefinitionFiberType.ComboBoxJobDataSource = null;
            this.LinkDefinitionFiberType.ComboBoxJobDisplayMember = "";
            this.LinkDefinitionFiberType.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LinkDefinitionFiberType.ComboBoxJobMaxLength = 255;
            this.LinkDefinitionFiberType.ComboBoxJobSelectedItem = null;
            this.LinkDefinitionFiberType.ComboBoxJobValueMember = "";
            this.LinkDefinitionFiberType.ComboBoxMaxValue = null;
            this.LinkDefinitionFiberType.ComboBoxMinValue = null;
            this.LinkDefinitionFiberType.ComboBoxMultipleValueVisible = true;
            this.LinkDefinitionFiberType.ComboBoxText = "";
            this.LinkDefinitionFiberType.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.LinkDefinitionFiberType.ComboTextBoxJobSize = new System.Drawing.Size(135, 23);
            this.LinkDefinitionFiberType.ComboTextBoxJobValues = null;
            this.LinkDefinitionFiberType.ComboTextBoxJobVisible = true;
            this.LinkDefinitionFiberType.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.LinkDefinitionFiberType, "LinkDefinitionFiberType");
            this.LinkDefinitionFiberType.FieldModified = false;
            this.LinkDefinitionFiberType.IsComboboxEnableByCheckbox = true;
            this.LinkDefinitionFiberType.IsComboBoxEnabled = true;
            this.LinkDefinitionFiberType.IsReadOnly = false;
            this.LinkDefinitionFiberType.KeyCharInvalid = null;
            this.LinkDefinitionFiberType.LabelRequiredFieldText = "";
            this.LinkDefinitionFiberType.LabelRequiredFieldVisible = false;
            this.LinkDefinitionFiberType.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.LinkDefinitionFiberType.LabelUnitControlText = "km";
            this.LinkDefinitionFiberType.LabelUnitControlVisible = false;
            this.LinkDefinitionFiberType.Name = "LinkDefinitionFiberType";
            this.LinkDefinitionFiberType.SupportSemiColon = false;
            this.LinkDefinitionFiberType.ValidateKeyPressEvent = true;
            this.LinkDefinitionFiberType.ValueModified = true;
            this.LinkDefinitionFiberType.Validated += new System.EventHandler(this.LinkDefinitionFiberType_Validated);
            // 
            // LinkDefinitionConnections
            // 
            this.LinkDefinitionConnections.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.TextBox;
            this.LinkDefinitionConnections.CheckBoxControlChecked = true;
            this.LinkDefinitionConnections.CheckBoxLabelControlSize = new System.Drawing.Size(140, 23);
            this.LinkDefinitionConnections.CheckBoxLabelControlText = "Number of connections:";
            this.LinkDefinitionConnections.CheckBoxLabelControlVisible = true;
            this.LinkDefinitionConnections.ComboBoxApplyValidation = true;
            this.LinkDefinitionConnections.ComboBoxJobDataSource = null;
            this.LinkDefinitionConnections.ComboBoxJobDisplayMember = "";
            this.LinkDefinitionConnections.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.LinkDefinitionConnections.ComboBoxJobMaxLength = 2;
            this.LinkDefinitionConnections.ComboBoxJobSelectedItem = null;
            this.LinkDefinitionConnections.ComboBoxJobValueMember = "";
            this.LinkDefinitionConnections.ComboBoxMaxValue = null;
            this.LinkDefinitionConnections.ComboBoxMinValue = null;
            this.LinkDefinitionConnections.ComboBoxMultipleValueVisible = true;
            this.LinkDefinitionConnections.ComboBoxText = "";
            this.LinkDefinitionConnections.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Integer;
            this.LinkDefinitionConnections.ComboTextBoxJobSize = new System.Drawing.Size(135, 23);
            this.LinkDefinitionConnections.ComboTextBoxJobValues = null;
            this.LinkDefinitionConnections.ComboTextBoxJobVisible = true;
            this.LinkDefinitionConnections.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.LinkDefinitionConnections, "LinkDefinitionConnections");
            this.LinkDefinitionConnections.FieldModified = false;
            this.LinkDefinitionConnections.IsComboboxEnableByCheckbox = true;
            this.LinkDefinitionConnections.IsComboBoxEnabled = true;
            this.LinkDefinitionConnections.IsReadOnly = false;
            this.LinkDefinitionConnections.KeyCharInvalid = null;
            this.LinkDefinitionConnections.LabelRequiredFieldText = "";
            this.LinkDefinitionConnections.LabelRequiredFieldVisible = false;
            this.LinkDefinitionConnections.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.LinkDefinitionConnections.LabelUnitControlText = "";
            this.LinkDefinitionConnections.LabelUnitControlVisible = false;
            this.LinkDefinitionConnections.Name = "LinkDefinitionConnections";
            this.LinkDefinitionConnections.SupportSemiColon = false;
            this.LinkDefinitionConnections.Tag = "no of connections";
            this.LinkDefinitionConnections.ValidateKeyPressEvent = true;
            this.LinkDefinitionConnections.ValueModified = true;
            this.LinkDefinitionConnections.Validated += new System.EventHandler(this.LinkDefinitionConnections_Validated);
            // 
            // LinkDefinitionSplices
            // 
            this.LinkDefinitionSplices.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.TextBox;
            this.LinkDefinitionSplices.CheckBoxControlChecked = true;
            this.LinkDefinitionSplices.CheckBoxLabelControlSize = new System.Drawing.Size(140, 23);
            this.LinkDefinitionSplices.CheckBoxLabelControlText = "Number of splices:";
            this.LinkDefinitionSplices.CheckBoxLabelControlVisible = true;
            this.LinkDefinitionSplices.ComboBoxApplyValidation = true;
            this.LinkDefinitionSplices.ComboBoxJobDataSource = null;
            this.LinkDefinitionSplices.ComboBoxJobDisplayMember = "";
            this.LinkDefinitionSplices.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.LinkDefinitionSplices.ComboBoxJobMaxLength = 2;
            this.LinkDefinitionSplices.ComboBoxJobSelectedItem = null;
            this.LinkDefinitionSplices.ComboBoxJobValueMember = "";
            this.LinkDefinitionSplices.ComboBoxMaxValue = null;
            this.LinkDefinitionSplices.ComboBoxMinValue = null;
            this.LinkDefinitionSplices.ComboBoxMultipleValueVisible = true;
            this.LinkDefinitionSplices.ComboBoxText = "";
            this.LinkDefinitionSplices.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Integer;
            this.LinkDefinitionSplices.ComboTextBoxJobSize = new System.Drawing.Size(135, 23);
            this.LinkDefinitionSplices.ComboTextBoxJobValues = null;
            this.LinkDefinitionSplices.ComboTextBoxJobVisible = true;
            this.LinkDefinitionSplices.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.LinkDefinitionSplices, "LinkDefinitionSplices");
            this.LinkDefinitionSplices.FieldModified = false;
            this.LinkDefinitionSplices.IsComboboxEnableByCheckbox = true;
            this.LinkDefinitionSplices.IsComboBoxEnabled = true;
            this.LinkDefinitionSplices.IsReadOnly = false;
            this.LinkDefinitionSplices.KeyCharInvalid = null;
            this.LinkDefinitionSplices.LabelRequiredFieldText = "";
            this.LinkDefinitionSplices.LabelRequiredFieldVisible = false;
            this.LinkDefinitionSplices.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.LinkDefinitionSplices.LabelUnitControlText = "";
            this.LinkDefinitionSplices.LabelUnitControlVisible = false;
            this.LinkDefinitionSplices.Name = "LinkDefinitionSplices";
            this.LinkDefinitionSplices.SupportSemiColon = false;
            this.LinkDefinitionSplices.Tag = "no of splices";
            this.LinkDefinitionSplices.ValidateKeyPressEvent = true;
            this.LinkDefinitionSplices.ValueModified = true;
            this.LinkDefinitionSplices.Validated += new System.EventHandler(this.LinkDefinitionSplices_Validated);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LinkDefinitionCustomElementValue);
            this.panel1.Controls.Add(this.LinkDefinitionCustomElementField);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // LinkDefinitionCustomElementValue
            // 
            this.LinkDefinitionCustomElementValue.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.LinkDefinitionCustomElementValue.CheckBoxControlChecked = true;
            this.LinkDefinitionCustomElementValue.CheckBoxLabelControlSize = new System.Drawing.Size(0, 0);
            this.LinkDefinitionCustomElementValue.CheckBoxLabelControlText = "Custom Elements";
            this.LinkDefinitionCustomElementValue.CheckBoxLabelControlVisible = true;
            this.LinkDefinitionCustomElementValue.ComboBoxApplyValidation = true;
            this.LinkDefinitionCustomElementValue.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("LinkDefinitionCustomElementValue.ComboBoxJobDataSource")));
            this.LinkDefinitionCustomElementValue.ComboBoxJobDisplayMember = "";
            this.LinkDefinitionCustomElementValue.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.LinkDefinitionCustomElementValue.ComboBoxJobMaxLength = 2;
            this.LinkDefinitionCustomElementValue.ComboBoxJobSelectedItem = null;
            this.LinkDefinitionCustomElementValue.ComboBoxJobValueMember = "";
            this.LinkDefinitionCustomElementValue.ComboBoxMaxValue = null;
            this.LinkDefinitionCustomElementValue.ComboBoxMinValue = null;
            this.LinkDefinitionCustomElementValue.ComboBoxMultipleValueVisible = true;
            this.LinkDefinitionCustomElementValue.ComboBoxText = "";
            this.LinkDefinitionCustomElementValue.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Integer;
            this.LinkDefinitionCustomElementValue.ComboTextBoxJobSize = new System.Drawing.Size(135, 23);
            this.LinkDefinitionCustomElementValue.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("LinkDefinitionCustomElementValue.ComboTextBoxJobValues")));
            this.LinkDefinitionCustomElementValue.ComboTextBoxJobVisible = true;
            this.LinkDefinitionCustomElementValue.DistanceAndLengthPrecisionValue = null;
            this.LinkDefinitionCustomElementValue.FieldModified = false;
            this.LinkDefinitionCustomElementValue.IsComboboxEnableByCheckbox = true;
            this.LinkDefinitionCustomElementValue.IsComboBoxEnabled = true;
            this.LinkDefinitionCustomElementValue.IsReadOnly = false;
            this.LinkDefinitionCustomElementValue.KeyCharInvalid = null;
            this.LinkDefinitionCustomElementValue.LabelRequiredFieldText = "";
            this.LinkDefinitionCustomElementValue.LabelRequiredFieldVisible = false;
            this.LinkDefinitionCustomElementValue.LabelUnitControlSize = new System.Drawing.Size(0, 0);
            this.LinkDefinitionCustomElementValue.LabelUnitControlText = "";
            this.LinkDefinitionCustomElementValue.LabelUnitControlVisible = false;
            resources.ApplyResources(this.LinkDefinitionCustomElementValue, "LinkDefinitionCustomElementValue");
            this.LinkDefinitionCustomElementValue.Name = "LinkDefinitionCustomElementValue";
            this.LinkDefinitionCustomElementValue.SupportSemiColon = false;
            this.LinkDefinitionCustomElementValue.Tag = "Number of custom elements";
            this.LinkDefinitionCustomElementValue.ValidateKeyPressEvent = true;
            this.LinkDefinitionCustomElementValue.ValueModified = true;
            this.LinkDefinitionCustomElementValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LinkDefinitionCustomElementValue_KeyPress);
            this.LinkDefinitionCustomElementValue.Validated += new System.EventHandler(this.LinkDefinitionCustomElementValue_Validated);
            // 
            // LinkDefinitionCustomElementField
            // 
            resources.ApplyResources(this.LinkDefinitionCustomElementField, "LinkDefinitionCustomElementField");
            this.LinkDefinitionCustomElementField.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.LinkDefinitionCustomElementField.CheckBoxControlChecked = true;
            this.LinkDefinitionCustomElementField.CheckBoxLabelControlSize = new System.Drawing.Size(0, 0);
            this.LinkDefinitionCustomElementField.CheckBoxLabelControlVisible = true;
            this.LinkDefinitionCustomElementField.ComboBoxApplyValidation = false;
            this.LinkDefinitionCustomElementField.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("LinkDefinitionCustomElementField.ComboBoxJobDataSource")));
            this.LinkDefinitionCustomElementField.ComboBoxJobDisplayMember = "";
            this.LinkDefinitionCustomElementField.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LinkDefinitionCustomElementField.ComboBoxJobMaxLength = 255;
            this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem = null;
            this.LinkDefinitionCustomElementField.ComboBoxJobValueMember = "";
            this.LinkDefinitionCustomElementField.ComboBoxMaxValue = null;
            this.LinkDefinitionCustomElementField.ComboBoxMinValue = null;
            this.LinkDefinitionCustomElementField.ComboBoxMultipleValueVisible = true;
            this.LinkDefinitionCustomElementField.ComboBoxText = "";
            this.LinkDefinitionCustomElementField.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.LinkDefinitionCustomElementField.ComboTextBoxJobSize = new System.Drawing.Size(121, 23);
            this.LinkDefinitionCustomElementField.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("LinkDefinitionCustomElementField.ComboTextBoxJobValues")));
            this.LinkDefinitionCustomElementField.ComboTextBoxJobVisible = true;
            this.LinkDefinitionCustomElementField.DistanceAndLengthPrecisionValue = null;
            this.LinkDefinitionCustomElementField.FieldModified = false;
            this.LinkDefinitionCustomElementField.IsComboboxEnableByCheckbox = true;
            this.LinkDefinitionCustomElementField.IsComboBoxEnabled = true;
            this.LinkDefinitionCustomElementField.IsReadOnly = false;
            this.LinkDefinitionCustomElementField.KeyCharInvalid = null;
            this.LinkDefinitionCustomElementField.LabelRequiredFieldText = "";
            this.LinkDefinitionCustomElementField.LabelRequiredFieldVisible = false;
            this.LinkDefinitionCustomElementField.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.LinkDefinitionCustomElementField.LabelUnitControlText = ":";
            this.LinkDefinitionCustomElementField.LabelUnitControlVisible = true;
            this.LinkDefinitionCustomElementField.Name = "LinkDefinitionCustomElementField";
            this.LinkDefinitionCustomElementField.SupportSemiColon = false;
            this.LinkDefinitionCustomElementField.ValidateKeyPressEvent = true;
            this.LinkDefinitionCustomElementField.ValueModified = true;
            this.LinkDefinitionCustomElementField.SelectedIndexChanged += new System.EventHandler(this.LinkDefinitionCustomElementField_SelectedIndexChanged);
            // 
            // LinkDefinitionCustomElementButton
            // 
            this.LinkDefinitionCustomElementButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.LinkDefinitionCustomElementButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.LinkDefinitionCustomElementButton, "LinkDefinitionCustomElementButton");
            this.LinkDefinitionCustomElementButton.Name = "LinkDefinitionCustomElementButton";
            this.LinkDefinitionCustomElementButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LinkDefinitionCustomElementButton.Click += new System.EventHandler(this.LinkDefinitionCustomElementButton_Click);
            // 
            // LinkDefinitionSplitterParameterChb
            // 
            this.LinkDefinitionSplitterParameterChb.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.LinkDefinitionSplitterParameterChb.CheckBoxControlChecked = true;
            this.LinkDefinitionSplitterParameterChb.CheckBoxLabelControlSize = new System.Drawing.Size(150, 23);
            this.LinkDefinitionSplitterParameterChb.CheckBoxLabelControlText = "Splitter Parameters";
            this.LinkDefinitionSplitterParameterChb.CheckBoxLabelControlVisible = true;
            this.LinkDefinitionSplitterParameterChb.ComboBoxApplyValidation = false;
            this.LinkDefinitionSplitterParameterChb.ComboBoxJobDataSource = null;
            this.LinkDefinitionSplitterParameterChb.ComboBoxJobDisplayMember = "";
            this.LinkDefinitionSplitterParameterChb.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.LinkDefinitionSplitterParameterChb.ComboBoxJobMaxLength = 0;
            this.LinkDefinitionSplitterParameterChb.ComboBoxJobSelectedItem = null;
            this.LinkDefinitionSplitterParameterChb.ComboBoxJobValueMember = "";
            this.LinkDefinitionSplitterParameterChb.ComboBoxMaxValue = 0;
            this.LinkDefinitionSplitterParameterChb.ComboBoxMinValue = 0;
            this.LinkDefinitionSplitterParameterChb.ComboBoxMultipleValueVisible = true;
            this.LinkDefinitionSplitterParameterChb.ComboBoxText = "";
            this.LinkDefinitionSplitterParameterChb.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Integer;
            this.LinkDefinitionSplitterParameterChb.ComboTextBoxJobSize = new System.Drawing.Size(100, 23);
            this.LinkDefinitionSplitterParameterChb.ComboTextBoxJobValues = null;
            this.LinkDefinitionSplitterParameterChb.ComboTextBoxJobVisible = false;
            this.LinkDefinitionSplitterParameterChb.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.LinkDefinitionSplitterParameterChb, "LinkDefinitionSplitterParameterChb");
            this.LinkDefinitionSplitterParameterChb.FieldModified = false;
            this.LinkDefinitionSplitterParameterChb.IsComboboxEnableByCheckbox = true;
            this.LinkDefinitionSplitterParameterChb.IsComboBoxEnabled = true;
            this.LinkDefinitionSplitterParameterChb.IsReadOnly = false;
            this.LinkDefinitionSplitterParameterChb.KeyCharInvalid = null;
            this.LinkDefinitionSplitterParameterChb.LabelRequiredFieldText = "*";
            this.LinkDefinitionSplitterParameterChb.LabelRequiredFieldVisible = false;
            this.LinkDefinitionSplitterParameterChb.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.LinkDefinitionSplitterParameterChb.LabelUnitControlText = "km";
            this.LinkDefinitionSplitterParameterChb.LabelUnitControlVisible = false;
            this.LinkDefinitionSplitterParameterChb.Name = "LinkDefinitionSplitterParameterChb";
            this.LinkDefinitionSplitterParameterChb.SupportSemiColon = false;
            this.LinkDefinitionSplitterParameterChb.Tag = "Wavelengths";
            this.LinkDefinitionSplitterParameterChb.ValidateKeyPressEvent = true;
            this.LinkDefinitionSplitterParameterChb.ValueModified = true;
            this.LinkDefinitionSplitterParameterChb.CheckedChanged += new System.EventHandler(this.LinkDefinitionSplitterParameterChb_CheckedChanged);
            this.LinkDefinitionSplitterParameterChb.EnabledChanged += new System.EventHandler(this.LinkDefinitionSplitterParameterChb_EnabledChanged);
            // 
            // LinkDefinition2NSplitterChb
            // 
            this.LinkDefinition2NSplitterChb.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.LinkDefinition2NSplitterChb.CheckBoxControlChecked = true;
            this.LinkDefinition2NSplitterChb.CheckBoxLabelControlSize = new System.Drawing.Size(140, 23);
            this.LinkDefinition2NSplitterChb.CheckBoxLabelControlText = "Use 2:N Splitter";
            this.LinkDefinition2NSplitterChb.CheckBoxLabelControlVisible = true;
            this.LinkDefinition2NSplitterChb.ComboBoxApplyValidation = false;
            this.LinkDefinition2NSplitterChb.ComboBoxJobDataSource = null;
            this.LinkDefinition2NSplitterChb.ComboBoxJobDisplayMember = "";
            this.LinkDefinition2NSplitterChb.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.LinkDefinition2NSplitterChb.ComboBoxJobMaxLength = 10;
            this.LinkDefinition2NSplitterChb.ComboBoxJobSelectedItem = null;
            this.LinkDefinition2NSplitterChb.ComboBoxJobValueMember = "";
            this.LinkDefinition2NSplitterChb.ComboBoxMaxValue = null;
            this.LinkDefinition2NSplitterChb.ComboBoxMinValue = null;
            this.LinkDefinition2NSplitterChb.ComboBoxMultipleValueVisible = true;
            this.LinkDefinition2NSplitterChb.ComboBoxText = "";
            this.LinkDefinition2NSplitterChb.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.LinkDefinition2NSplitterChb.ComboTextBoxJobSize = new System.Drawing.Size(125, 23);
            this.LinkDefinition2NSplitterChb.ComboTextBoxJobValues = null;
            this.LinkDefinition2NSplitterChb.ComboTextBoxJobVisible = false;
            this.LinkDefinition2NSplitterChb.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.LinkDefinition2NSplitterChb, "LinkDefinition2NSplitterChb");
            this.LinkDefinition2NSplitterChb.FieldModified = false;
            this.LinkDefinition2NSplitterChb.IsComboboxEnableByCheckbox = true;
            this.LinkDefinition2NSplitterChb.IsComboBoxEnabled = true;
            this.LinkDefinition2NSplitterChb.IsReadOnly = false;
            this.LinkDefinition2NSplitterChb.KeyCharInvalid = null;
            this.LinkDefinition2NSplitterChb.LabelRequiredFieldText = "";
            this.LinkDefinition2NSplitterChb.LabelRequiredFieldVisible = false;
            this.LinkDefinition2NSplitterChb.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.LinkDefinition2NSplitterChb.LabelUnitControlText = "km";
            this.LinkDefinition2NSplitterChb.LabelUnitControlVisible = false;
            this.LinkDefinition2NSplitterChb.Name = "LinkDefinition2NSplitterChb";
            this.LinkDefinition2NSplitterChb.SupportSemiColon = false;
            this.LinkDefinition2NSplitterChb.ValidateKeyPressEvent = true;
            this.LinkDefinition2NSplitterChb.ValueModified = true;
            this.LinkDefinition2NSplitterChb.CheckedChanged += new System.EventHandler(this.LinkDefinition2NSplitterChb_CheckedChanged);
            this.LinkDefinition2NSplitterChb.Click += new System.EventHandler(this.LinkDefinition2NSplitterChb_Click);
            // 
            // LinkDefinitionSplitterRatio1
            // 
            this.LinkDefinitionSplitterRatio1.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.TextBox;
            this.LinkDefinitionSplitterRatio1.CheckBoxControlChecked = true;
            this.LinkDefinitionSplitterRatio1.CheckBoxLabelControlSize = new System.Drawing.Size(140, 23);
            this.LinkDefinitionSplitterRatio1.CheckBoxLabelControlText = "Splitter ratio stage 1:";
            this.LinkDefinitionSplitterRatio1.CheckBoxLabelControlVisible = true;
            this.LinkDefinitionSplitterRatio1.ComboBoxApplyValidation = false;
            this.LinkDefinitionSplitterRatio1.ComboBoxJobDataSource = null;
            this.LinkDefinitionSplitterRatio1.ComboBoxJobDisplayMember = "";
            this.LinkDefinitionSplitterRatio1.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LinkDefinitionSplitterRatio1.ComboBoxJobMaxLength = 10;
            this.LinkDefinitionSplitterRatio1.ComboBoxJobSelectedItem = null;
            this.LinkDefinitionSplitterRatio1.ComboBoxJobValueMember = "";
            this.LinkDefinitionSplitterRatio1.ComboBoxMaxValue = null;
            this.LinkDefinitionSplitterRatio1.ComboBoxMinValue = null;
            this.LinkDefinitionSplitterRatio1.ComboBoxMultipleValueVisible = true;
            this.LinkDefinitionSplitterRatio1.ComboBoxText = "";
            this.LinkDefinitionSplitterRatio1.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.LinkDefinitionSplitterRatio1.ComboTextBoxJobSize = new System.Drawing.Size(130, 23);
            this.LinkDefinitionSplitterRatio1.ComboTextBoxJobValues = null;
            this.LinkDefinitionSplitterRatio1.ComboTextBoxJobVisible = true;
            this.LinkDefinitionSplitterRatio1.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.LinkDefinitionSplitterRatio1, "LinkDefinitionSplitterRatio1");
            this.LinkDefinitionSplitterRatio1.FieldModified = false;
            this.LinkDefinitionSplitterRatio1.IsComboboxEnableByCheckbox = true;
            this.LinkDefinitionSplitterRatio1.IsComboBoxEnabled = true;
            this.LinkDefinitionSplitterRatio1.IsReadOnly = false;
            this.LinkDefinitionSplitterRatio1.KeyCharInvalid = null;
            this.LinkDefinitionSplitterRatio1.LabelRequiredFieldText = "";
            this.LinkDefinitionSplitterRatio1.LabelRequiredFieldVisible = false;
            this.LinkDefinitionSplitterRatio1.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.LinkDefinitionSplitterRatio1.LabelUnitControlText = "km";
            this.LinkDefinitionSplitterRatio1.LabelUnitControlVisible = false;
            this.LinkDefinitionSplitterRatio1.Name = "LinkDefinitionSplitterRatio1";
            this.LinkDefinitionSplitterRatio1.SupportSemiColon = false;
            this.LinkDefinitionSplitterRatio1.ValidateKeyPressEvent = true;
            this.LinkDefinitionSplitterRatio1.ValueModified = true;
            this.LinkDefinitionSplitterRatio1.SelectedIndexChanged += new System.EventHandler(this.LinkDefinitionSplitterRatio1_SelectedIndexChanged);
            this.LinkDefinitionSplitterRatio1.Validated += new System.EventHandler(this.LinkDefinitionSplitterRatio1_Validated);
            // 
            // LinkDefinitionSplitterRatio2
            // 
            this.LinkDefinitionSplitterRatio2.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.TextBox;
            this.LinkDefinitionSplitterRatio2.CheckBoxControlChecked = true;
            this.LinkDefinitionSplitterRatio2.CheckBoxLabelControlSize = new System.Drawing.Size(140, 23);
            this.LinkDefinitionSplitterRatio2.CheckBoxLabelControlText = "Splitter ratio stage 2:";
            this.LinkDefinitionSplitterRatio2.CheckBoxLabelControlVisible = true;
            this.LinkDefinitionSplitterRatio2.ComboBoxApplyValidation = false;
            this.LinkDefinitionSplitterRatio2.ComboBoxJobDataSource = null;
            this.LinkDefinitionSplitterRatio2.ComboBoxJobDisplayMember = "";
            this.LinkDefinitionSplitterRatio2.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LinkDefinitionSplitterRatio2.ComboBoxJobMaxLength = 10;
            this.LinkDefinitionSplitterRatio2.ComboBoxJobSelectedItem = null;
            this.LinkDefinitionSplitterRatio2.ComboBoxJobValueMember = "";
            this.LinkDefinitionSplitterRatio2.ComboBoxMaxValue = null;
            this.LinkDefinitionSplitterRatio2.ComboBoxMinValue = null;
            this.LinkDefinitionSplitterRatio2.ComboBoxMultipleValueVisible = true;
            this.LinkDefinitionSplitterRatio2.ComboBoxText = "";
            this.LinkDefinitionSplitterRatio2.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.LinkDefinitionSplitterRatio2.ComboTextBoxJobSize = new System.Drawing.Size(130, 23);
            this.LinkDefinitionSplitterRatio2.ComboTextBoxJobValues = null;
            this.LinkDefinitionSplitterRatio2.ComboTextBoxJobVisible = true;
            this.LinkDefinitionSplitterRatio2.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.LinkDefinitionSplitterRatio2, "LinkDefinitionSplitterRatio2");
            this.LinkDefinitionSplitterRatio2.FieldModified = false;
            this.LinkDefinitionSplitterRatio2.IsComboboxEnableByCheckbox = true;
            this.LinkDefinitionSplitterRatio2.IsComboBoxEnabled = true;
            this.LinkDefinitionSplitterRatio2.IsReadOnly = false;
            this.LinkDefinitionSplitterRatio2.KeyCharInvalid = null;
            this.LinkDefinitionSplitterRatio2.LabelRequiredFieldText = "";
            this.LinkDefinitionSplitterRatio2.LabelRequiredFieldVisible = false;
            this.LinkDefinitionSplitterRatio2.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.LinkDefinitionSplitterRatio2.LabelUnitControlText = "km";
            this.LinkDefinitionSplitterRatio2.LabelUnitControlVisible = false;
            this.LinkDefinitionSplitterRatio2.Name = "LinkDefinitionSplitterRatio2";
            this.LinkDefinitionSplitterRatio2.SupportSemiColon = false;
            this.LinkDefinitionSplitterRatio2.ValidateKeyPressEvent = true;
            this.LinkDefinitionSplitterRatio2.ValueModified = true;
            this.LinkDefinitionSplitterRatio2.SelectedIndexChanged += new System.EventHandler(this.LinkDefinitionSplitterRatio2_SelectedIndexChanged);
            this.LinkDefinitionSplitterRatio2.Validated += new System.EventHandler(this.LinkDefinitionSplitterRatio2_Validated);
            // 
            // LinkDefinitionSplitterRatio3
            // 
            this.LinkDefinitionSplitterRatio3.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.TextBox;
            this.LinkDefinitionSplitterRatio3.CheckBoxControlChecked = true;
            this.LinkDefinitionSplitterRatio3.CheckBoxLabelControlSize = new System.Drawing.Size(140, 23);
            this.LinkDefinitionSplitterRatio3.CheckBoxLabelControlText = "Splitter ratio stage 3:";
            this.LinkDefinitionSplitterRatio3.CheckBoxLabelControlVisible = true;
            this.LinkDefinitionSplitterRatio3.ComboBoxApplyValidation = false;
            this.LinkDefinitionSplitterRatio3.ComboBoxJobDataSource = null;
            this.LinkDefinitionSplitterRatio3.ComboBoxJobDisplayMember = "";
            this.LinkDefinitionSplitterRatio3.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LinkDefinitionSplitterRatio3.ComboBoxJobMaxLength = 10;
            this.LinkDefinitionSplitterRatio3.ComboBoxJobSelectedItem = null;
            this.LinkDefinitionSplitterRatio3.ComboBoxJobValueMember = "";
            this.LinkDefinitionSplitterRatio3.ComboBoxMaxValue = null;
            this.LinkDefinitionSplitterRatio3.ComboBoxMinValue = null;
            this.LinkDefinitionSplitterRatio3.ComboBoxMultipleValueVisible = true;
            this.LinkDefinitionSplitterRatio3.ComboBoxText = "";
            this.LinkDefinitionSplitterRatio3.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.LinkDefinitionSplitterRatio3.ComboTextBoxJobSize = new System.Drawing.Size(130, 23);
            this.LinkDefinitionSplitterRatio3.ComboTextBoxJobValues = null;
            this.LinkDefinitionSplitterRatio3.ComboTextBoxJobVisible = true;
            this.LinkDefinitionSplitterRatio3.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.LinkDefinitionSplitterRatio3, "LinkDefinitionSplitterRatio3");
            this.LinkDefinitionSplitterRatio3.FieldModified = false;
            this.LinkDefinitionSplitterRatio3.IsComboboxEnableByCheckbox = true;
            this.LinkDefinitionSplitterRatio3.IsComboBoxEnabled = true;
            this.LinkDefinitionSplitterRatio3.IsReadOnly = false;
            this.LinkDefinitionSplitterRatio3.KeyCharInvalid = null;
            this.LinkDefinitionSplitterRatio3.LabelRequiredFieldText = "";
            this.LinkDefinitionSplitterRatio3.LabelRequiredFieldVisible = false;
            this.LinkDefinitionSplitterRatio3.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.LinkDefinitionSplitterRatio3.LabelUnitControlText = "km";
            this.LinkDefinitionSplitterRatio3.LabelUnitControlVisible = false;
            this.LinkDefinitionSplitterRatio3.Name = "LinkDefinitionSplitterRatio3";
            this.LinkDefinitionSplitterRatio3.SupportSemiColon = false;
            this.LinkDefinitionSplitterRatio3.ValidateKeyPressEvent = true;
            this.LinkDefinitionSplitterRatio3.ValueModified = true;
            this.LinkDefinitionSplitterRatio3.Validated += new System.EventHandler(this.LinkDefinitionSplitterRatio3_Validated);
            // 
            // btnDefaultLinkDefinition
            // 
            this.btnDefaultLinkDefinition.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDefaultLinkDefinition.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnDefaultLinkDefinition, "btnDefaultLinkDefinition");
            this.btnDefaultLinkDefinition.Name = "btnDefaultLinkDefinition";
            this.btnDefaultLinkDefinition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDefaultLinkDefinition.Click += new System.EventHandler(this.btnDefaultLinkDefinition_Click);
            // 
            // chkBoxLinkDefinition
            // 
            this.chkBoxLinkDefinition.BackColor = System.Drawing.Color.Silver;
            this.chkBoxLinkDefinition.Checked = true;
            this.chkBoxLinkDefinition.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkBoxLinkDefinition, "chkBoxLinkDefinition");
            this.chkBoxLinkDefinition.Name = "chkBoxLinkDefinition";
            this.chkBoxLinkDefinition.UseVisualStyleBackColor = false;
            this.chkBoxLinkDefinition.CheckedChanged += new System.EventHandler(this.chkBoxLinkDefinition_CheckedChanged);
            // 
            // itemPanel2
            // 
            // 
            // 
            // 
            this.itemPanel2.BackgroundStyle.Class = "ItemPanel";
            this.itemPanel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel2.ContainerControlProcessDialogKey = true;
            this.itemPanel2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.itemPanel2, "itemPanel2");
            this.itemPanel2.DragDropSupport = true;
            this.itemPanel2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel2.Name = "itemPanel2";
            this.itemPanel2.ReserveLeftSpace = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkBoxTestSettings, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.TestSettingsFiberCoreSize, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.TestSettingsBackScatter, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.TestSettingsIOR, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.btnDefaultTestSettings, 1, 2);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // TestSettingsFiberCoreSize
            // 
            this.TestSettingsFiberCoreSize.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestSettingsFiberCoreSize.CheckBoxControlChecked = true;
            this.TestSettingsFiberCoreSize.CheckBoxLabelControlText = "Fiber core size:";
            this.TestSettingsFiberCoreSize.CheckBoxLabelControlVisible = true;
            this.TestSettingsFiberCoreSize.ComboBoxApplyValidation = false;
            this.TestSettingsFiberCoreSize.ComboBoxJobDataSource = null;
            this.TestSettingsFiberCoreSize.ComboBoxJobDisplayMember = "";
            this.TestSettingsFiberCoreSize.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TestSettingsFiberCoreSize.ComboBoxJobMaxLength = 10;
            this.TestSettingsFiberCoreSize.ComboBoxJobSelectedItem = null;
            this.TestSettingsFiberCoreSize.ComboBoxJobValueMember = "";
            this.TestSettingsFiberCoreSize.ComboBoxMaxValue = null;
            this.TestSettingsFiberCoreSize.ComboBoxMinValue = null;
            this.TestSettingsFiberCoreSize.ComboBoxMultipleValueVisible = true;
            this.TestSettingsFiberCoreSize.ComboBoxText = "";
            this.TestSettingsFiberCoreSize.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.TestSettingsFiberCoreSize.ComboTextBoxJobSize = new System.Drawing.Size(150, 23);
            this.TestSettingsFiberCoreSize.ComboTextBoxJobValues = null;
            this.TestSettingsFiberCoreSize.ComboTextBoxJobVisible = true;
            this.TestSettingsFiberCoreSize.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestSettingsFiberCoreSize, "TestSettingsFiberCoreSize");
            this.TestSettingsFiberCoreSize.FieldModified = false;
            this.TestSettingsFiberCoreSize.IsComboboxEnableByCheckbox = false;
            this.TestSettingsFiberCoreSize.IsComboBoxEnabled = true;
            this.TestSettingsFiberCoreSize.IsReadOnly = true;
            this.TestSettingsFiberCoreSize.KeyCharInvalid = null;
            this.TestSettingsFiberCoreSize.LabelRequiredFieldText = "";
            this.TestSettingsFiberCoreSize.LabelRequiredFieldVisible = false;
            this.TestSettingsFiberCoreSize.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestSettingsFiberCoreSize.LabelUnitControlText = "";
            this.TestSettingsFiberCoreSize.LabelUnitControlVisible = true;
            this.TestSettingsFiberCoreSize.Name = "TestSettingsFiberCoreSize";
            this.TestSettingsFiberCoreSize.SupportSemiColon = false;
            this.TestSettingsFiberCoreSize.ValidateKeyPressEvent = true;
            this.TestSettingsFiberCoreSize.ValueModified = true;
            this.TestSettingsFiberCoreSize.CheckedChanged += new System.EventHandler(this.TestSettingsFiberCoreSize_CheckedChanged);
            this.TestSettingsFiberCoreSize.SelectedIndexChanged += new System.EventHandler(this.TestSettingsFiberCoreSize_SelectedIndexChanged);
            this.TestSettingsFiberCoreSize.Validated += new System.EventHandler(this.TestSettingsFiberCoreSize_Validated);
            // 
            // TestSettingsBackScatter
            // 
            this.TestSettingsBackScatter.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestSettingsBackScatter.CheckBoxControlChecked = true;
            this.TestSettingsBackScatter.CheckBoxLabelControlText = "Backscatter";
            this.TestSettingsBackScatter.CheckBoxLabelControlVisible = true;
            this.TestSettingsBackScatter.ComboBoxApplyValidation = true;
            this.TestSettingsBackScatter.ComboBoxJobDataSource = null;
            this.TestSettingsBackScatter.ComboBoxJobDisplayMember = "";
            this.TestSettingsBackScatter.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestSettingsBackScatter.ComboBoxJobMaxLength = 10;
            this.TestSettingsBackScatter.ComboBoxJobSelectedItem = null;
            this.TestSettingsBackScatter.ComboBoxJobValueMember = "";
            this.TestSettingsBackScatter.ComboBoxMaxValue = null;
            this.TestSettingsBackScatter.ComboBoxMinValue = null;
            this.TestSettingsBackScatter.ComboBoxMultipleValueVisible = true;
            this.TestSettingsBackScatter.ComboBoxText = "";
            this.TestSettingsBackScatter.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Backscatter;
            this.TestSettingsBackScatter.ComboTextBoxJobSize = new System.Drawing.Size(150, 23);
            this.TestSettingsBackScatter.ComboTextBoxJobValues = null;
            this.TestSettingsBackScatter.ComboTextBoxJobVisible = true;
            this.TestSettingsBackScatter.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestSettingsBackScatter, "TestSettingsBackScatter");
            this.TestSettingsBackScatter.FieldModified = false;
            this.TestSettingsBackScatter.IsComboboxEnableByCheckbox = true;
            this.TestSettingsBackScatter.IsComboBoxEnabled = true;
            this.TestSettingsBackScatter.IsReadOnly = false;
            this.TestSettingsBackScatter.KeyCharInvalid = null;
            this.TestSettingsBackScatter.LabelRequiredFieldText = "";
            this.TestSettingsBackScatter.LabelRequiredFieldVisible = false;
            this.TestSettingsBackScatter.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestSettingsBackScatter.LabelUnitControlText = "dB";
            this.TestSettingsBackScatter.LabelUnitControlVisible = true;
            this.TestSettingsBackScatter.Name = "TestSettingsBackScatter";
            this.TestSettingsBackScatter.SupportSemiColon = false;
            this.TestSettingsBackScatter.Tag = "Backscatter";
            this.TestSettingsBackScatter.ValidateKeyPressEvent = true;
            this.TestSettingsBackScatter.ValueModified = true;
            this.TestSettingsBackScatter.CheckedChanged += new System.EventHandler(this.TestSettingsBackScatter_CheckedChanged);
            this.TestSettingsBackScatter.Validated += new System.EventHandler(this.TestSettingsBackScatter_Validated);
            // 
            // TestSettingsIOR
            // 
            this.TestSettingsIOR.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestSettingsIOR.CheckBoxControlChecked = true;
            this.TestSettingsIOR.CheckBoxLabelControlText = "IOR";
            this.TestSettingsIOR.CheckBoxLabelControlVisible = true;
            this.TestSettingsIOR.ComboBoxApplyValidation = true;
            this.TestSettingsIOR.ComboBoxJobDataSource = null;
            this.TestSettingsIOR.ComboBoxJobDisplayMember = "";
            this.TestSettingsIOR.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestSettingsIOR.ComboBoxJobMaxLength = 10;
            this.TestSettingsIOR.ComboBoxJobSelectedItem = null;
            this.TestSettingsIOR.ComboBoxJobValueMember = "";
            this.TestSettingsIOR.ComboBoxMaxValue = null;
            this.TestSettingsIOR.ComboBoxMinValue = null;
            this.TestSettingsIOR.ComboBoxMultipleValueVisible = true;
            this.TestSettingsIOR.ComboBoxText = "";
            this.TestSettingsIOR.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Backscatter;
            this.TestSettingsIOR.ComboTextBoxJobSize = new System.Drawing.Size(150, 23);
            this.TestSettingsIOR.ComboTextBoxJobValues = null;
            this.TestSettingsIOR.ComboTextBoxJobVisible = true;
            this.TestSettingsIOR.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestSettingsIOR, "TestSettingsIOR");
            this.TestSettingsIOR.FieldModified = false;
            this.TestSettingsIOR.IsComboboxEnableByCheckbox = true;
            this.TestSettingsIOR.IsComboBoxEnabled = true;
            this.TestSettingsIOR.IsReadOnly = false;
            this.TestSettingsIOR.KeyCharInvalid = null;
            this.TestSettingsIOR.LabelRequiredFieldText = "";
            this.TestSettingsIOR.LabelRequiredFieldVisible = false;
            this.TestSettingsIOR.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestSettingsIOR.LabelUnitControlText = "";
            this.TestSettingsIOR.LabelUnitControlVisible = true;
            this.TestSettingsIOR.Name = "TestSettingsIOR";
            this.TestSettingsIOR.SupportSemiColon = false;
            this.TestSettingsIOR.Tag = "IOR";
            this.TestSettingsIOR.ValidateKeyPressEvent = true;
            this.TestSettingsIOR.ValueModified = true;
            this.TestSettingsIOR.CheckedChanged += new System.EventHandler(this.TestSettingsIOR_CheckedChanged);
            this.TestSettingsIOR.Validated += new System.EventHandler(this.TestSettingsIOR_Validated);
            // 
            // btnDefaultTestSettings
            // 
            this.btnDefaultTestSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDefaultTestSettings, "btnDefaultTestSettings");
            this.btnDefaultTestSettings.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDefaultTestSettings.Name = "btnDefaultTestSettings";
            this.btnDefaultTestSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDefaultTestSettings.Click += new System.EventHandler(this.btnDefaultTestSettings_Click);
            // 
            // chkBoxTestSettings
            // 
            this.chkBoxTestSettings.BackColor = System.Drawing.Color.Silver;
            this.chkBoxTestSettings.Checked = true;
            this.chkBoxTestSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkBoxTestSettings, "chkBoxTestSettings");
            this.chkBoxTestSettings.Name = "chkBoxTestSettings";
            this.chkBoxTestSettings.UseVisualStyleBackColor = false;
            this.chkBoxTestSettings.CheckedChanged += new System.EventHandler(this.chkBoxTestSettings_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // itemPanelTestParam
            // 
            // 
            // 
            // 
            this.itemPanelTestParam.BackgroundStyle.Class = "ItemPanel";
            this.itemPanelTestParam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanelTestParam.ContainerControlProcessDialogKey = true;
            this.itemPanelTestParam.Controls.Add(this.tableLayoutPanelTestParameters);
            resources.ApplyResources(this.itemPanelTestParam, "itemPanelTestParam");
            this.itemPanelTestParam.DragDropSupport = true;
            this.itemPanelTestParam.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanelTestParam.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanelTestParam.Name = "itemPanelTestParam";
            this.itemPanelTestParam.ReserveLeftSpace = false;
            // 
            // tableLayoutPanelTestParameters
            // 
            resources.ApplyResources(this.tableLayoutPanelTestParameters, "tableLayoutPanelTestParameters");
            this.tableLayoutPanelTestParameters.Controls.Add(this.chkBoxTestParameters, 0, 0);
            this.tableLayoutPanelTestParameters.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanelTestParameters.Name = "tableLayoutPanelTestParameters";
            // 
            // chkBoxTestParameters
            // 
            this.chkBoxTestParameters.BackColor = System.Drawing.Color.Silver;
            this.chkBoxTestParameters.Checked = true;
            this.chkBoxTestParameters.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkBoxTestParameters, "chkBoxTestParameters");
            this.chkBoxTestParameters.Name = "chkBoxTestParameters";
            this.chkBoxTestParameters.UseVisualStyleBackColor = false;
            this.chkBoxTestParameters.CheckedChanged += new System.EventHandler(this.chkBoxTestParameters_CheckedChanged);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.pnlLaunchTolerance, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.TestSettingsReceiveFiberLength, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.TestSettingsLaunchFiberLength, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.TestParameterWavelengths, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.TestParameterConfigurationName, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.TestParameteriCert, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.TestParameterOptimode, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel2, 1, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // pnlLaunchTolerance
            // 
            resources.ApplyResources(this.pnlLaunchTolerance, "pnlLaunchTolerance");
            this.pnlLaunchTolerance.Controls.Add(this.labelX11, 0, 0);
            this.pnlLaunchTolerance.Controls.Add(this.lblLaunchFiberToleranceUnit, 2, 0);
            this.pnlLaunchTolerance.Controls.Add(this.TestSettingsLaunchFiberTolerance, 1, 0);
            this.pnlLaunchTolerance.Name = "pnlLaunchTolerance";
            // 
            // labelX11
            // 
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            this.labelX11.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX11.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelX11.TextOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            // 
            // lblLaunchFiberToleranceUnit
            // 
            // 
            // 
            // 
            this.lblLaunchFiberToleranceUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblLaunchFiberToleranceUnit, "lblLaunchFiberToleranceUnit");
            this.lblLaunchFiberToleranceUnit.Name = "lblLaunchFiberToleranceUnit";
            this.lblLaunchFiberToleranceUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // TestSettingsLaunchFiberTolerance
            // 
            resources.ApplyResources(this.TestSettingsLaunchFiberTolerance, "TestSettingsLaunchFiberTolerance");
            this.TestSettingsLaunchFiberTolerance.Name = "TestSettingsLaunchFiberTolerance";
            this.TestSettingsLaunchFiberTolerance.Tag = Resources.LaunchFiberTolerance;
            this.TestSettingsLaunchFiberTolerance.Enter += new System.EventHandler(this.TestSettingsLaunchFiberTolerance_Enter);
            this.TestSettingsLaunchFiberTolerance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TestSettingsLaunchFiberTolerance_KeyPress);
            this.TestSettingsLaunchFiberTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.TestSettingsLaunchFiberTolerance_Validating);
            this.TestSettingsLaunchFiberTolerance.Validated += new System.EventHandler(this.TestSettingsLaunchFiberTolerance_Validated);
            // 
            // TestSettingsReceiveFiberLength
            // 
            this.TestSettingsReceiveFiberLength.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestSettingsReceiveFiberLength.CheckBoxControlChecked = true;
            this.TestSettingsReceiveFiberLength.CheckBoxLabelControlSize = new System.Drawing.Size(130, 23);
            this.TestSettingsReceiveFiberLength.CheckBoxLabelControlText = "Receive fiber length:";
            this.TestSettingsReceiveFiberLength.CheckBoxLabelControlVisible = true;
            this.TestSettingsReceiveFiberLength.ComboBoxApplyValidation = true;
            this.TestSettingsReceiveFiberLength.ComboBoxJobDataSource = null;
            this.TestSettingsReceiveFiberLength.ComboBoxJobDisplayMember = "";
            this.TestSettingsReceiveFiberLength.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestSettingsReceiveFiberLength.ComboBoxJobMaxLength = 10;
            this.TestSettingsReceiveFiberLength.ComboBoxJobSelectedItem = null;
            this.TestSettingsReceiveFiberLength.ComboBoxJobValueMember = "";
            this.TestSettingsReceiveFiberLength.ComboBoxMaxValue = null;
            this.TestSettingsReceiveFiberLength.ComboBoxMinValue = null;
            this.TestSettingsReceiveFiberLength.ComboBoxMultipleValueVisible = true;
            this.TestSettingsReceiveFiberLength.ComboBoxText = "";
            this.TestSettingsReceiveFiberLength.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Backscatter;
            this.TestSettingsReceiveFiberLength.ComboTextBoxJobSize = new System.Drawing.Size(150, 23);
            this.TestSettingsReceiveFiberLength.ComboTextBoxJobValues = null;
            this.TestSettingsReceiveFiberLength.ComboTextBoxJobVisible = true;
            this.TestSettingsReceiveFiberLength.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestSettingsReceiveFiberLength, "TestSettingsReceiveFiberLength");
            this.TestSettingsReceiveFiberLength.FieldModified = false;
            this.TestSettingsReceiveFiberLength.IsComboboxEnableByCheckbox = true;
            this.TestSettingsReceiveFiberLength.IsComboBoxEnabled = true;
            this.TestSettingsReceiveFiberLength.IsReadOnly = false;
            this.TestSettingsReceiveFiberLength.KeyCharInvalid = null;
            this.TestSettingsReceiveFiberLength.LabelRequiredFieldText = "";
            this.TestSettingsReceiveFiberLength.LabelRequiredFieldVisible = false;
            this.TestSettingsReceiveFiberLength.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestSettingsReceiveFiberLength.LabelUnitControlText = "km";
            this.TestSettingsReceiveFiberLength.LabelUnitControlVisible = true;
            this.TestSettingsReceiveFiberLength.Name = "TestSettingsReceiveFiberLength";
            this.TestSettingsReceiveFiberLength.SupportSemiColon = false;
            this.TestSettingsReceiveFiberLength.ValidateKeyPressEvent = true;
            this.TestSettingsReceiveFiberLength.ValueModified = true;
            this.TestSettingsReceiveFiberLength.CheckedChanged += new System.EventHandler(this.TestSettingsReceiveFiberLength_CheckedChanged);
            this.TestSettingsReceiveFiberLength.Validated += new System.EventHandler(this.TestSettingsReceiveFiberLength_Validated);
            // 
            // TestSettingsLaunchFiberLength
            // 
            this.TestSettingsLaunchFiberLength.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestSettingsLaunchFiberLength.CheckBoxControlChecked = true;
            this.TestSettingsLaunchFiberLength.CheckBoxLabelControlSize = new System.Drawing.Size(130, 23);
            this.TestSettingsLaunchFiberLength.CheckBoxLabelControlText = "Launch fiber length:";
            this.TestSettingsLaunchFiberLength.CheckBoxLabelControlVisible = true;
            this.TestSettingsLaunchFiberLength.ComboBoxApplyValidation = true;
            this.TestSettingsLaunchFiberLength.ComboBoxJobDataSource = null;
            this.TestSettingsLaunchFiberLength.ComboBoxJobDisplayMember = "";
            this.TestSettingsLaunchFiberLength.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestSettingsLaunchFiberLength.ComboBoxJobMaxLength = 10;
            this.TestSettingsLaunchFiberLength.ComboBoxJobSelectedItem = null;
            this.TestSettingsLaunchFiberLength.ComboBoxJobValueMember = "";
            this.TestSettingsLaunchFiberLength.ComboBoxMaxValue = null;
            this.TestSettingsLaunchFiberLength.ComboBoxMinValue = null;
            this.TestSettingsLaunchFiberLength.ComboBoxMultipleValueVisible = true;
            this.TestSettingsLaunchFiberLength.ComboBoxText = "";
            this.TestSettingsLaunchFiberLength.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Backscatter;
            this.TestSettingsLaunchFiberLength.ComboTextBoxJobSize = new System.Drawing.Size(150, 23);
            this.TestSettingsLaunchFiberLength.ComboTextBoxJobValues = null;
            this.TestSettingsLaunchFiberLength.ComboTextBoxJobVisible = true;
            this.TestSettingsLaunchFiberLength.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestSettingsLaunchFiberLength, "TestSettingsLaunchFiberLength");
            this.TestSettingsLaunchFiberLength.FieldModified = false;
            this.TestSettingsLaunchFiberLength.IsComboboxEnableByCheckbox = true;
            this.TestSettingsLaunchFiberLength.IsComboBoxEnabled = true;
            this.TestSettingsLaunchFiberLength.IsReadOnly = false;
            this.TestSettingsLaunchFiberLength.KeyCharInvalid = null;
            this.TestSettingsLaunchFiberLength.LabelRequiredFieldText = "";
            this.TestSettingsLaunchFiberLength.LabelRequiredFieldVisible = false;
            this.TestSettingsLaunchFiberLength.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestSettingsLaunchFiberLength.LabelUnitControlText = "km";
            this.TestSettingsLaunchFiberLength.LabelUnitControlVisible = true;
            this.TestSettingsLaunchFiberLength.Name = "TestSettingsLaunchFiberLength";
            this.TestSettingsLaunchFiberLength.SupportSemiColon = false;
            this.TestSettingsLaunchFiberLength.ValidateKeyPressEvent = true;
            this.TestSettingsLaunchFiberLength.ValueModified = true;
            this.TestSettingsLaunchFiberLength.CheckedChanged += new System.EventHandler(this.TestSettingsLaunchFiberLength_CheckedChanged);
            this.TestSettingsLaunchFiberLength.Validated += new System.EventHandler(this.TestSettingsLaunchFiberLength_Validated);
            // 
            // TestParameterWavelengths
            // 
            this.TestParameterWavelengths.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParameterWavelengths.CheckBoxControlChecked = true;
            this.TestParameterWavelengths.CheckBoxLabelControlSize = new System.Drawing.Size(130, 23);
            this.TestParameterWavelengths.CheckBoxLabelControlText = "Wavelengths";
            this.TestParameterWavelengths.CheckBoxLabelControlVisible = true;
            this.TestParameterWavelengths.ComboBoxApplyValidation = false;
            this.TestParameterWavelengths.ComboBoxJobDataSource = null;
            this.TestParameterWavelengths.ComboBoxJobDisplayMember = "";
            this.TestParameterWavelengths.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParameterWavelengths.ComboBoxJobMaxLength = 10;
            this.TestParameterWavelengths.ComboBoxJobSelectedItem = null;
            this.TestParameterWavelengths.ComboBoxJobValueMember = "";
            this.TestParameterWavelengths.ComboBoxMaxValue = null;
            this.TestParameterWavelengths.ComboBoxMinValue = null;
            this.TestParameterWavelengths.ComboBoxMultipleValueVisible = true;
            this.TestParameterWavelengths.ComboBoxText = "";
            this.TestParameterWavelengths.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.TestParameterWavelengths.ComboTextBoxJobSize = new System.Drawing.Size(130, 23);
            this.TestParameterWavelengths.ComboTextBoxJobValues = null;
            this.TestParameterWavelengths.ComboTextBoxJobVisible = false;
            this.TestParameterWavelengths.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParameterWavelengths, "TestParameterWavelengths");
            this.TestParameterWavelengths.FieldModified = false;
            this.TestParameterWavelengths.IsComboboxEnableByCheckbox = true;
            this.TestParameterWavelengths.IsComboBoxEnabled = true;
            this.TestParameterWavelengths.IsReadOnly = false;
            this.TestParameterWavelengths.KeyCharInvalid = null;
            this.TestParameterWavelengths.LabelRequiredFieldText = "";
            this.TestParameterWavelengths.LabelRequiredFieldVisible = false;
            this.TestParameterWavelengths.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParameterWavelengths.LabelUnitControlText = "";
            this.TestParameterWavelengths.LabelUnitControlVisible = true;
            this.TestParameterWavelengths.Name = "TestParameterWavelengths";
            this.TestParameterWavelengths.SupportSemiColon = false;
            this.TestParameterWavelengths.ValidateKeyPressEvent = true;
            this.TestParameterWavelengths.ValueModified = true;
            this.TestParameterWavelengths.CheckedChanged += new System.EventHandler(this.TestParameterWavelengths_CheckedChanged);
            // 
            // TestParameterConfigurationName
            // 
            this.TestParameterConfigurationName.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParameterConfigurationName.CheckBoxControlChecked = true;
            this.TestParameterConfigurationName.CheckBoxLabelControlSize = new System.Drawing.Size(130, 23);
            this.TestParameterConfigurationName.CheckBoxLabelControlText = "Configuration name:";
            this.TestParameterConfigurationName.CheckBoxLabelControlVisible = true;
            this.TestParameterConfigurationName.ComboBoxApplyValidation = true;
            this.TestParameterConfigurationName.ComboBoxJobDataSource = null;
            this.TestParameterConfigurationName.ComboBoxJobDisplayMember = "";
            this.TestParameterConfigurationName.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParameterConfigurationName.ComboBoxJobMaxLength = 170;
            this.TestParameterConfigurationName.ComboBoxJobSelectedItem = null;
            this.TestParameterConfigurationName.ComboBoxJobValueMember = "";
            this.TestParameterConfigurationName.ComboBoxMaxValue = null;
            this.TestParameterConfigurationName.ComboBoxMinValue = null;
            this.TestParameterConfigurationName.ComboBoxMultipleValueVisible = true;
            this.TestParameterConfigurationName.ComboBoxText = "";
            this.TestParameterConfigurationName.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.TestParameterConfigurationName.ComboTextBoxJobSize = new System.Drawing.Size(150, 23);
            this.TestParameterConfigurationName.ComboTextBoxJobValues = null;
            this.TestParameterConfigurationName.ComboTextBoxJobVisible = true;
            this.TestParameterConfigurationName.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParameterConfigurationName, "TestParameterConfigurationName");
            this.TestParameterConfigurationName.FieldModified = false;
            this.TestParameterConfigurationName.IsComboboxEnableByCheckbox = true;
            this.TestParameterConfigurationName.IsComboBoxEnabled = true;
            this.TestParameterConfigurationName.IsReadOnly = false;
            this.TestParameterConfigurationName.KeyCharInvalid = null;
            this.TestParameterConfigurationName.LabelRequiredFieldText = "";
            this.TestParameterConfigurationName.LabelRequiredFieldVisible = false;
            this.TestParameterConfigurationName.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParameterConfigurationName.LabelUnitControlText = "";
            this.TestParameterConfigurationName.LabelUnitControlVisible = true;
            this.TestParameterConfigurationName.Name = "TestParameterConfigurationName";
            this.TestParameterConfigurationName.SupportSemiColon = false;
            this.TestParameterConfigurationName.Tag = "Configuration name";
            this.TestParameterConfigurationName.ValidateKeyPressEvent = false;
            this.TestParameterConfigurationName.ValueModified = true;
            this.TestParameterConfigurationName.CheckedChanged += new System.EventHandler(this.TestParameterConfigurationName_CheckedChanged);
            this.TestParameterConfigurationName.Validated += new System.EventHandler(this.TestParameterConfigurationName_Validated);
            // 
            // TestParameteriCert
            // 
            this.TestParameteriCert.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParameteriCert.CheckBoxControlChecked = true;
            this.TestParameteriCert.CheckBoxLabelControlSize = new System.Drawing.Size(190, 23);
            this.TestParameteriCert.CheckBoxLabelControlText = "Certification:";
            this.TestParameteriCert.CheckBoxLabelControlVisible = true;
            this.TestParameteriCert.ComboBoxApplyValidation = false;
            this.TestParameteriCert.ComboBoxJobDataSource = null;
            this.TestParameteriCert.ComboBoxJobDisplayMember = "";
            this.TestParameteriCert.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TestParameteriCert.ComboBoxJobMaxLength = 10;
            this.TestParameteriCert.ComboBoxJobSelectedItem = null;
            this.TestParameteriCert.ComboBoxJobValueMember = "";
            this.TestParameteriCert.ComboBoxMaxValue = null;
            this.TestParameteriCert.ComboBoxMinValue = null;
            this.TestParameteriCert.ComboBoxMultipleValueVisible = true;
            this.TestParameteriCert.ComboBoxText = "";
            this.TestParameteriCert.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.TestParameteriCert.ComboTextBoxJobSize = new System.Drawing.Size(130, 23);
            this.TestParameteriCert.ComboTextBoxJobValues = null;
            this.TestParameteriCert.ComboTextBoxJobVisible = true;
            this.TestParameteriCert.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParameteriCert, "TestParameteriCert");
            this.TestParameteriCert.FieldModified = false;
            this.TestParameteriCert.IsComboboxEnableByCheckbox = true;
            this.TestParameteriCert.IsComboBoxEnabled = true;
            this.TestParameteriCert.IsReadOnly = true;
            this.TestParameteriCert.KeyCharInvalid = null;
            this.TestParameteriCert.LabelRequiredFieldText = "";
            this.TestParameteriCert.LabelRequiredFieldVisible = false;
            this.TestParameteriCert.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParameteriCert.LabelUnitControlText = "";
            this.TestParameteriCert.LabelUnitControlVisible = true;
            this.TestParameteriCert.Name = "TestParameteriCert";
            this.TestParameteriCert.SupportSemiColon = false;
            this.TestParameteriCert.ValidateKeyPressEvent = true;
            this.TestParameteriCert.ValueModified = true;
            this.TestParameteriCert.CheckedChanged += new System.EventHandler(this.TestParameterICert_CheckedChanged);
            this.TestParameteriCert.SelectedIndexChanged += new System.EventHandler(this.TestParameterICert_SelectedIndexChanged);
            this.TestParameteriCert.Validated += new System.EventHandler(this.TestParameterICert_Validated);
            // 
            // TestParameterOptimode
            // 
            this.TestParameterOptimode.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParameterOptimode.CheckBoxControlChecked = true;
            this.TestParameterOptimode.CheckBoxLabelControlSize = new System.Drawing.Size(190, 23);
            this.TestParameterOptimode.CheckBoxLabelControlText = "OptiMode:";
            this.TestParameterOptimode.CheckBoxLabelControlVisible = true;
            this.TestParameterOptimode.ComboBoxApplyValidation = false;
            this.TestParameterOptimode.ComboBoxJobDataSource = null;
            this.TestParameterOptimode.ComboBoxJobDisplayMember = "";
            this.TestParameterOptimode.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TestParameterOptimode.ComboBoxJobMaxLength = 10;
            this.TestParameterOptimode.ComboBoxJobSelectedItem = null;
            this.TestParameterOptimode.ComboBoxJobValueMember = "";
            this.TestParameterOptimode.ComboBoxMaxValue = null;
            this.TestParameterOptimode.ComboBoxMinValue = null;
            this.TestParameterOptimode.ComboBoxMultipleValueVisible = true;
            this.TestParameterOptimode.ComboBoxText = "";
            this.TestParameterOptimode.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.TestParameterOptimode.ComboTextBoxJobSize = new System.Drawing.Size(130, 23);
            this.TestParameterOptimode.ComboTextBoxJobValues = null;
            this.TestParameterOptimode.ComboTextBoxJobVisible = true;
            this.TestParameterOptimode.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParameterOptimode, "TestParameterOptimode");
            this.TestParameterOptimode.FieldModified = false;
            this.TestParameterOptimode.IsComboboxEnableByCheckbox = true;
            this.TestParameterOptimode.IsComboBoxEnabled = true;
            this.TestParameterOptimode.IsReadOnly = false;
            this.TestParameterOptimode.KeyCharInvalid = null;
            this.TestParameterOptimode.LabelRequiredFieldText = "";
            this.TestParameterOptimode.LabelRequiredFieldVisible = false;
            this.TestParameterOptimode.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParameterOptimode.LabelUnitControlText = "";
            this.TestParameterOptimode.LabelUnitControlVisible = true;
            this.TestParameterOptimode.Name = "TestParameterOptimode";
            this.TestParameterOptimode.SupportSemiColon = false;
            this.TestParameterOptimode.ValidateKeyPressEvent = true;
            this.TestParameterOptimode.ValueModified = true;
            this.TestParameterOptimode.CheckedChanged += new System.EventHandler(this.TestParameterOptiMode_CheckedChanged);
            this.TestParameterOptimode.Validated += new System.EventHandler(this.TestParameterOptiMode_Validated);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.pnlReceiveTolerance, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnDefaultTestParameters, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pnlReceiveTolerance
            // 
            resources.ApplyResources(this.pnlReceiveTolerance, "pnlReceiveTolerance");
            this.pnlReceiveTolerance.Controls.Add(this.labelX2, 0, 0);
            this.pnlReceiveTolerance.Controls.Add(this.lblReceiveFiberToleranceUnit, 2, 0);
            this.pnlReceiveTolerance.Controls.Add(this.TestSettingsReceiveFiberTolerance, 1, 0);
            this.pnlReceiveTolerance.Name = "pnlReceiveTolerance";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX2.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelX2.TextOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            // 
            // lblReceiveFiberToleranceUnit
            // 
            // 
            // 
            // 
            this.lblReceiveFiberToleranceUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblReceiveFiberToleranceUnit, "lblReceiveFiberToleranceUnit");
            this.lblReceiveFiberToleranceUnit.Name = "lblReceiveFiberToleranceUnit";
            this.lblReceiveFiberToleranceUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // TestSettingsReceiveFiberTolerance
            // 
            resources.ApplyResources(this.TestSettingsReceiveFiberTolerance, "TestSettingsReceiveFiberTolerance");
            this.TestSettingsReceiveFiberTolerance.Name = "TestSettingsReceiveFiberTolerance";
            this.TestSettingsReceiveFiberTolerance.Tag = Resources.ReceiveFiberTolerance;
            this.TestSettingsReceiveFiberTolerance.Enter += new System.EventHandler(this.TestSettingsReceiveFiberTolerance_Enter);
            this.TestSettingsReceiveFiberTolerance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TestSettingsReceiveFiberTolerance_KeyPress);
            this.TestSettingsReceiveFiberTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.TestSettingsReceiveFiberTolerance_Validating);
            this.TestSettingsReceiveFiberTolerance.Validated += new System.EventHandler(this.TestSettingsReceiveFiberTolerance_Validated);
            // 
            // btnDefaultTestParameters
            // 
            this.btnDefaultTestParameters.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDefaultTestParameters.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnDefaultTestParameters, "btnDefaultTestParameters");
            this.btnDefaultTestParameters.Name = "btnDefaultTestParameters";
            this.btnDefaultTestParameters.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDefaultTestParameters.Click += new System.EventHandler(this.btnDefaultTestParameters_Click);
            // 
            // itemPanel4
            // 
            // 
            // 
            // 
            this.itemPanel4.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel4.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(195)))), ((int)(((byte)(198)))));
            this.itemPanel4.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel4.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel4.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel4.BackgroundStyle.Class = "ItemPanel";
            this.itemPanel4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel4.ContainerControlProcessDialogKey = true;
            this.itemPanel4.Controls.Add(this.tableLayoutPanel10);
            resources.ApplyResources(this.itemPanel4, "itemPanel4");
            this.itemPanel4.DragDropSupport = true;
            this.itemPanel4.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel4.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel4.Name = "itemPanel4";
            this.itemPanel4.ReserveLeftSpace = false;
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add(this.grdThreshold, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.chkThresholds, 0, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // grdThreshold
            // 
            this.grdThreshold.FiberTypeSelected = null;
            this.grdThreshold.FixedWavelengths = null;
            resources.ApplyResources(this.grdThreshold, "grdThreshold");
            this.grdThreshold.Name = "grdThreshold";
            this.grdThreshold.SelectedWavelengths = null;
            this.grdThreshold.SetNewDefaultButtonVisibleState = true;
            this.grdThreshold.SetNewSelectStandardsVisibleState = true;
            // 
            // chkThresholds
            // 
            this.chkThresholds.BackColor = System.Drawing.Color.Silver;
            this.chkThresholds.Checked = true;
            this.chkThresholds.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkThresholds, "chkThresholds");
            this.chkThresholds.Name = "chkThresholds";
            this.chkThresholds.UseVisualStyleBackColor = false;
            this.chkThresholds.CheckedChanged += new System.EventHandler(this.chkThresholds_CheckedChanged);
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
            this.tlpTestEquipmentInformationFields.Controls.Add(this.tlpCalibrationDateField, 1, 0);
            this.tlpTestEquipmentInformationFields.Controls.Add(this.btnDefaultTestEquipmentInformation, 1, 1);
            this.tlpTestEquipmentInformationFields.Name = "tlpTestEquipmentInformationFields";
            // 
            // jvfcDirectionField
            // 
            this.jvfcDirectionField.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.jvfcDirectionField.CheckBoxControlChecked = true;
            this.jvfcDirectionField.CheckBoxLabelControlSize = new System.Drawing.Size(127, 23);
            this.jvfcDirectionField.CheckBoxLabelControlText = "Direction:";
            this.jvfcDirectionField.CheckBoxLabelControlVisible = true;
            this.jvfcDirectionField.ComboBoxApplyValidation = false;
            this.jvfcDirectionField.ComboBoxJobDataSource = ((List<string>)(resources.GetObject("jvfcDirectionField.ComboBoxJobDataSource")));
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
            this.jvfcDirectionField.ComboTextBoxJobSize = new System.Drawing.Size(150, 23);
            this.jvfcDirectionField.ComboTextBoxJobValues = ((List<string>)(resources.GetObject("jvfcDirectionField.ComboTextBoxJobValues")));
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
            this.jvfcDirectionField.CheckedChanged += new System.EventHandler(this.JvfcDirectionField_CheckedChanged);
            this.jvfcDirectionField.ValueChanged += new System.EventHandler(this.jvfcDirectionField_ValueChanged);
            // 
            // tlpCalibrationDateField
            // 
            resources.ApplyResources(this.tlpCalibrationDateField, "tlpCalibrationDateField");
            this.tlpCalibrationDateField.Controls.Add(this.cbCalibrationDate, 0, 0);
            this.tlpCalibrationDateField.Controls.Add(this.dtpCalibrationDate, 1, 0);
            this.tlpCalibrationDateField.Name = "tlpCalibrationDateField";
            // 
            // cbCalibrationDate
            // 
            resources.ApplyResources(this.cbCalibrationDate, "cbCalibrationDate");
            this.cbCalibrationDate.Name = "cbCalibrationDate";
            this.cbCalibrationDate.UseVisualStyleBackColor = true;
            this.cbCalibrationDate.CheckedChanged += new System.EventHandler(this.cbCalibrationDate_CheckedChanged);
            // 
            // dtpCalibrationDate
            // 
            this.dtpCalibrationDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpCalibrationDate, "dtpCalibrationDate");
            this.dtpCalibrationDate.Name = "dtpCalibrationDate";
            this.dtpCalibrationDate.ValueChanged += new System.EventHandler(this.dtpCalibrationDate_ValueChanged);
            // 
            // btnDefaultTestEquipmentInformation
            // 
            this.btnDefaultTestEquipmentInformation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDefaultTestEquipmentInformation.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnDefaultTestEquipmentInformation, "btnDefaultTestEquipmentInformation");
            this.btnDefaultTestEquipmentInformation.Name = "btnDefaultTestParameters";
            this.btnDefaultTestEquipmentInformation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDefaultTestEquipmentInformation.Click += new System.EventHandler(this.btnDefaultTestEquipmentInformation_Click);
            // 
            // stiOLM
            // 
            this.stiOLM.AttachedControl = this.superTabControlPanelOLM;
            this.stiOLM.GlobalItem = false;
            this.stiOLM.Name = "stiOLM";
            resources.ApplyResources(this.stiOLM, "stiOLM");
            this.stiOLM.Click += new System.EventHandler(this.stiOLM_Click);
            // 
            // superTooltip1
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // jvcUnbalancedSplitter
            // 
            this.jvcUnbalancedSplitter.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.TextBox;
            this.jvcUnbalancedSplitter.CheckBoxControlChecked = true;
            this.jvcUnbalancedSplitter.CheckBoxLabelControlSize = new System.Drawing.Size(140, 23);
            this.jvcUnbalancedSplitter.CheckBoxLabelControlText = "Unbalanced splitter:";
            this.jvcUnbalancedSplitter.CheckBoxLabelControlVisible = true;
            this.jvcUnbalancedSplitter.ComboBoxApplyValidation = false;
            this.jvcUnbalancedSplitter.ComboBoxJobDataSource = null;
            this.jvcUnbalancedSplitter.ComboBoxJobDisplayMember = "";
            this.jvcUnbalancedSplitter.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.jvcUnbalancedSplitter.ComboBoxJobMaxLength = 10;
            this.jvcUnbalancedSplitter.ComboBoxJobSelectedItem = null;
            this.jvcUnbalancedSplitter.ComboBoxJobValueMember = "";
            this.jvcUnbalancedSplitter.ComboBoxMaxValue = null;
            this.jvcUnbalancedSplitter.ComboBoxMinValue = null;
            this.jvcUnbalancedSplitter.ComboBoxMultipleValueVisible = true;
            this.jvcUnbalancedSplitter.ComboBoxText = "";
            this.jvcUnbalancedSplitter.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.jvcUnbalancedSplitter.ComboTextBoxJobSize = new System.Drawing.Size(130, 23);
            this.jvcUnbalancedSplitter.ComboTextBoxJobValues = null;
            this.jvcUnbalancedSplitter.ComboTextBoxJobVisible = true;
            this.jvcUnbalancedSplitter.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.jvcUnbalancedSplitter, "jvcUnbalancedSplitter");
            this.jvcUnbalancedSplitter.FieldModified = false;
            this.jvcUnbalancedSplitter.IsComboboxEnableByCheckbox = true;
            this.jvcUnbalancedSplitter.IsComboBoxEnabled = true;
            this.jvcUnbalancedSplitter.IsReadOnly = false;
            this.jvcUnbalancedSplitter.KeyCharInvalid = null;
            this.jvcUnbalancedSplitter.LabelRequiredFieldText = "";
            this.jvcUnbalancedSplitter.LabelRequiredFieldVisible = false;
            this.jvcUnbalancedSplitter.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.jvcUnbalancedSplitter.LabelUnitControlText = "km";
            this.jvcUnbalancedSplitter.LabelUnitControlVisible = false;
            this.jvcUnbalancedSplitter.Name = "jvcUnbalancedSplitter";
            this.jvcUnbalancedSplitter.SupportSemiColon = false;
            this.jvcUnbalancedSplitter.ValidateKeyPressEvent = true;
            this.jvcUnbalancedSplitter.ValueModified = true;
            // 
            // JobValidatorOlmTab
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stcJobValidator);
            this.Name = "JobValidatorOlmTab";
            ((System.ComponentModel.ISupportInitialize)(this.stcJobValidator)).EndInit();
            this.stcJobValidator.ResumeLayout(false);
            this.superTabControlPanelOLM.ResumeLayout(false);
            this.tabIdentificationPanel.ResumeLayout(false);
            this.tableLayoutPanelOLM.ResumeLayout(false);
            this.tableLayoutPanelOLM.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.itemPanelEvent.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanelWavelength.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.itemPanel3.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.itemPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.itemPanelTestParam.ResumeLayout(false);
            this.tableLayoutPanelTestParameters.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.pnlLaunchTolerance.ResumeLayout(false);
            this.pnlLaunchTolerance.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.pnlReceiveTolerance.ResumeLayout(false);
            this.pnlReceiveTolerance.PerformLayout();
            this.itemPanel4.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tlpTestEquipmentInformation.ResumeLayout(false);
            this.tlpTestEquipmentInformationFields.ResumeLayout(false);
            this.tlpCalibrationDateField.ResumeLayout(false);
            this.tlpCalibrationDateField.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
