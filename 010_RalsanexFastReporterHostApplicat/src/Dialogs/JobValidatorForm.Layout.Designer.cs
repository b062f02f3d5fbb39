using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;

namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    internal sealed partial class JobValidatorForm : BaseForm
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobValidatorForm));
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable superTabPanelColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable superTabPanelItemColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.stcJobValidator = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabGeneralPanel = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.itemPanel2 = new DevComponents.DotNetBar.ItemPanel();
            this.txtValidatorProjectname = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.Properties = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.lblValidatorProjectname = new DevComponents.DotNetBar.LabelItem();
            this.controlContainerItem20 = new DevComponents.DotNetBar.ControlContainerItem();
            this.lblName = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.chkReadOnly = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemPanel3 = new DevComponents.DotNetBar.ItemPanel();
            this.txtRefFileOTDR = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnOTDROpen = new DevComponents.DotNetBar.ButtonX();
            this.btnOTDRClear = new DevComponents.DotNetBar.ButtonX();
            this.txtRefFileiOLM = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btniOLMOpen = new DevComponents.DotNetBar.ButtonX();
            this.btniOLMClear = new DevComponents.DotNetBar.ButtonX();
            this.txtRefFileFIP = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnFIPOpen = new DevComponents.DotNetBar.ButtonX();
            this.btnFIPClear = new DevComponents.DotNetBar.ButtonX();
            this.lblFip500NotSupported = new System.Windows.Forms.Label();
            this.btnDefault_MeasurementSelection = new DevComponents.DotNetBar.ButtonX();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.chkOTDR = new DevComponents.DotNetBar.CheckBoxItem();
            this.lblReferenceOTDR = new DevComponents.DotNetBar.LabelItem();
            this.controlContainerItem12 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem5 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem6 = new DevComponents.DotNetBar.ControlContainerItem();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.chkOLM = new DevComponents.DotNetBar.CheckBoxItem();
            this.lblReferenceiOLM = new DevComponents.DotNetBar.LabelItem();
            this.controlContainerItem17 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem7 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem8 = new DevComponents.DotNetBar.ControlContainerItem();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer8 = new DevComponents.DotNetBar.ItemContainer();
            this.chkFIP = new DevComponents.DotNetBar.CheckBoxItem();
            this.lblReferenceFIP = new DevComponents.DotNetBar.LabelItem();
            this.controlContainerItem3 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.itemContainer9 = new DevComponents.DotNetBar.ItemContainer();
            this.controlContainerItem9 = new DevComponents.DotNetBar.ControlContainerItem();
            this.itemPanel5 = new DevComponents.DotNetBar.ItemPanel();
            this.labelItem7 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer11 = new DevComponents.DotNetBar.ItemContainer();
            this.chkDuplicateMeasurement = new DevComponents.DotNetBar.CheckBoxItem();
            this.stiGeneral = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabIdentificationPanel = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.itemPanel8 = new DevComponents.DotNetBar.ItemPanel();
            this.checkBoxCustomIdentifiers = new System.Windows.Forms.CheckBox();
            this.btndefaultCustomIdentifiers = new DevComponents.DotNetBar.ButtonX();
            this.customAutoIdentiferGrid = new Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid.CustomAutoIdentifierGrid();
            this.itemPanel9 = new DevComponents.DotNetBar.ItemPanel();
            this.groupPanelFilenamePreview = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblSampleFileName = new DevComponents.DotNetBar.LabelX();
            this.btnDefaultFileNaming = new DevComponents.DotNetBar.ButtonX();
            this.chkBoxFileNaming = new System.Windows.Forms.CheckBox();
            this.grpBoxFileNaming = new System.Windows.Forms.GroupBox();
            this.btnFileNamingDown = new DevComponents.DotNetBar.ButtonX();
            this.btnFileNamingUp = new DevComponents.DotNetBar.ButtonX();
            this.listViewDocumentation = new System.Windows.Forms.ListView();
            this.pnlUseSeparator = new System.Windows.Forms.Panel();
            this.cmbBoxSeparator = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblSeparatorCharator = new System.Windows.Forms.Label();
            this.pnlCustomField = new System.Windows.Forms.Panel();
            this.txtCustomField = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblCustomField = new System.Windows.Forms.Label();
            this.pnlWavelengthSeparator = new System.Windows.Forms.Panel();
            this.chKWavelengthSeparator = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.chkBoxGeneralIdentification = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.jvcJobID = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.jvcCompany = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.jvcOperatorB = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.jvcCustomer = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.jvcOperatorA = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.btnDefaultGeneralIdentification = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.jbCommentsComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.jvCommentBox = new Ralsanex.FastReporter.Common.UI.Controls.CustomDropDown.CustomDropDown();
            this.jvCommentsCheckBox = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.stiIdentification = new DevComponents.DotNetBar.SuperTabItem();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            this.textBoxItem6 = new DevComponents.DotNetBar.TextBoxItem();
            this.itemContainer26 = new DevComponents.DotNetBar.ItemContainer();
            this.btnSave = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.controlContainerItem13 = new DevComponents.DotNetBar.ControlContainerItem();
            this.labelItem36 = new DevComponents.DotNetBar.LabelItem();
            this.comboBoxItem11 = new DevComponents.DotNetBar.ComboBoxItem();
            this.checkBoxItem22 = new DevComponents.DotNetBar.CheckBoxItem();
            this.labelItem52 = new DevComponents.DotNetBar.LabelItem();
            this.controlContainerItem16 = new DevComponents.DotNetBar.ControlContainerItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.button3 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.controlContainerItem14 = new DevComponents.DotNetBar.ControlContainerItem();
            this.itemContainer32 = new DevComponents.DotNetBar.ItemContainer();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.controlContainerItem15 = new DevComponents.DotNetBar.ControlContainerItem();
            this.btnSaveAs = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.stcJobValidator)).BeginInit();
            this.stcJobValidator.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.tabGeneralPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.itemPanel2.SuspendLayout();
            this.itemPanel3.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.tabIdentificationPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.itemPanel8.SuspendLayout();
            this.itemPanel9.SuspendLayout();
            this.groupPanelFilenamePreview.SuspendLayout();
            this.grpBoxFileNaming.SuspendLayout();
            this.pnlUseSeparator.SuspendLayout();
            this.pnlCustomField.SuspendLayout();
            this.pnlWavelengthSeparator.SuspendLayout();
            this.itemPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "TextAlign");
            this.imageList1.Images.SetKeyName(1, "Print");
            this.imageList1.Images.SetKeyName(2, "Help");
            this.imageList1.Images.SetKeyName(3, "TabStyle");
            this.imageList1.Images.SetKeyName(4, "TabAlign");
            this.imageList1.Images.SetKeyName(5, "TabSize");
            this.imageList1.Images.SetKeyName(6, "TextAlign");
            this.imageList1.Images.SetKeyName(7, "Color");
            this.imageList1.Images.SetKeyName(8, "BaseItem");
            this.imageList1.Images.SetKeyName(9, "Preferences");
            this.imageList1.Images.SetKeyName(10, "Preferences");
            this.imageList1.Images.SetKeyName(11, "User Customize");
            this.imageList1.Images.SetKeyName(12, "UserBlue2.png");
            // 
            // stcJobValidator
            // 
            this.stcJobValidator.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            // 
            // 
            // 
            this.stcJobValidator.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.stcJobValidator.ControlBox.MenuBox.Name = "";
            this.stcJobValidator.ControlBox.MenuBox.Visible = false;
            this.stcJobValidator.ControlBox.Name = "";
            this.stcJobValidator.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcJobValidator.ControlBox.MenuBox,
            this.stcJobValidator.ControlBox.CloseBox});
            this.stcJobValidator.Controls.Add(this.superTabControlPanel1);
            this.stcJobValidator.Controls.Add(this.superTabControlPanel2);
            this.stcJobValidator.ForeColor = System.Drawing.Color.Black;
            this.stcJobValidator.ImageList = this.imageList1;
            resources.ApplyResources(this.stcJobValidator, "stcJobValidator");
            this.stcJobValidator.Name = "stcJobValidator";
            this.stcJobValidator.ReorderTabsEnabled = false;
            this.stcJobValidator.SelectedTabIndex = 0;
            this.stcJobValidator.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.stcJobValidator.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiGeneral,
            this.stiIdentification});
            this.stcJobValidator.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.superTabControlPanel1.Controls.Add(this.tabGeneralPanel);
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            superTabPanelItemColorTable1.InnerBorder = System.Drawing.Color.White;
            superTabPanelColorTable1.Default = superTabPanelItemColorTable1;
            this.superTabControlPanel1.PanelColor = superTabPanelColorTable1;
            this.superTabControlPanel1.TabItem = this.stiGeneral;
            // 
            // tabGeneralPanel
            // 
            this.tabGeneralPanel.BackColor = System.Drawing.Color.DodgerBlue;
            // 
            // 
            // 
            this.tabGeneralPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tabGeneralPanel.ContainerControlProcessDialogKey = true;
            this.tabGeneralPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabGeneralPanel, "tabGeneralPanel");
            this.tabGeneralPanel.DragDropSupport = true;
            this.tabGeneralPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.tabGeneralPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tabGeneralPanel.Name = "tabGeneralPanel";
            this.tabGeneralPanel.ReserveLeftSpace = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.itemPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.itemPanel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.itemPanel5, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblFip500NotSupported
            // 
            resources.ApplyResources(this.lblFip500NotSupported, "lblFip500NotSupported");
            this.lblFip500NotSupported.ForeColor = System.Drawing.Color.Red;
            this.lblFip500NotSupported.Name = "lblFip500NotSupported";
            // 
            // itemPanel2
            // 
            // 
            // 
            // 
            this.itemPanel2.BackgroundStyle.Class = "ItemPanel";
            this.itemPanel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel2.ContainerControlProcessDialogKey = true;
            this.itemPanel2.Controls.Add(this.txtValidatorProjectname);
            resources.ApplyResources(this.itemPanel2, "itemPanel2");
            this.itemPanel2.DragDropSupport = true;
            this.itemPanel2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.Properties,
            this.itemContainer1,
            this.itemContainer2});
            this.itemPanel2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel2.Name = "itemPanel2";
            this.itemPanel2.ReserveLeftSpace = false;
            // 
            // txtValidatorProjectname
            // 
            this.txtValidatorProjectname.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtValidatorProjectname.Border.Class = "TextBoxBorder";
            this.txtValidatorProjectname.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtValidatorProjectname.DisabledBackColor = System.Drawing.Color.White;
            this.txtValidatorProjectname.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtValidatorProjectname, "txtValidatorProjectname");
            this.txtValidatorProjectname.Name = "txtValidatorProjectname";
            this.txtValidatorProjectname.PreventEnterBeep = true;
            this.txtValidatorProjectname.TextChanged += new System.EventHandler(this.txtValidatorProjectName_TextChanged);
            this.txtValidatorProjectname.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValidatorProjectName_KeyPress);
            this.txtValidatorProjectname.MouseHover += new System.EventHandler(this.txtValidatorProjectName_MouseHover);
            this.txtValidatorProjectname.Validating += new System.ComponentModel.CancelEventHandler(this.txtValidatorProjectName_Validating);
            // 
            // Properties
            // 
            this.Properties.BackColor = System.Drawing.Color.Silver;
            this.Properties.FontBold = true;
            this.Properties.Height = 17;
            this.Properties.Name = "Properties";
            this.Properties.PaddingLeft = 5;
            resources.ApplyResources(this.Properties, "Properties");
            this.Properties.Width = 100;
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.BackgroundStyle.MarginBottom = 5;
            this.itemContainer1.BackgroundStyle.MarginLeft = 10;
            this.itemContainer1.BackgroundStyle.MarginTop = 10;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblValidatorProjectname,
            this.controlContainerItem20,
            this.lblName});
            // 
            // 
            // 
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // lblValidatorProjectname
            // 
            this.lblValidatorProjectname.Name = "lblValidatorProjectname";
            resources.ApplyResources(this.lblValidatorProjectname, "lblValidatorProjectname");
            // 
            // controlContainerItem20
            // 
            this.controlContainerItem20.AllowItemResize = false;
            this.controlContainerItem20.Control = this.txtValidatorProjectname;
            this.controlContainerItem20.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem20.Name = "controlContainerItem20";
            // 
            // lblName
            // 
            this.lblName.BorderType = DevComponents.DotNetBar.eBorderType.DoubleLine;
            this.lblName.Name = "lblName";
            // 
            // itemContainer2
            // 
            // 
            // 
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.BackgroundStyle.MarginLeft = 10;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.chkReadOnly});
            // 
            // 
            // 
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chkReadOnly
            // 
            this.chkReadOnly.Name = "chkReadOnly";
            resources.ApplyResources(this.chkReadOnly, "chkReadOnly");
            this.chkReadOnly.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chkReadOnly_CheckedChanged);
            // 
            // itemPanel3
            // 
            // 
            // 
            // 
            this.itemPanel3.BackgroundStyle.Class = "ItemPanel";
            this.itemPanel3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel3.ContainerControlProcessDialogKey = true;
            this.itemPanel3.Controls.Add(this.txtRefFileOTDR);
            this.itemPanel3.Controls.Add(this.btnOTDROpen);
            this.itemPanel3.Controls.Add(this.btnOTDRClear);
            this.itemPanel3.Controls.Add(this.txtRefFileiOLM);
            this.itemPanel3.Controls.Add(this.btniOLMOpen);
            this.itemPanel3.Controls.Add(this.btniOLMClear);
            this.itemPanel3.Controls.Add(this.txtRefFileFIP);
            this.itemPanel3.Controls.Add(this.btnFIPOpen);
            this.itemPanel3.Controls.Add(this.btnFIPClear);
            this.itemPanel3.Controls.Add(this.lblFip500NotSupported);
            this.itemPanel3.Controls.Add(this.btnDefault_MeasurementSelection);
            resources.ApplyResources(this.itemPanel3, "itemPanel3");
            this.itemPanel3.DragDropSupport = true;
            this.itemPanel3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.itemContainer5,
            this.itemContainer3,
            this.itemContainer7,
            this.itemContainer9});
            this.itemPanel3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel3.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel3.Name = "itemPanel3";
            this.itemPanel3.ReserveLeftSpace = false;
            // 
            // txtRefFileOTDR
            // 
            this.txtRefFileOTDR.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtRefFileOTDR.Border.Class = "TextBoxBorder";
            this.txtRefFileOTDR.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtRefFileOTDR.DisabledBackColor = System.Drawing.Color.White;
            this.txtRefFileOTDR.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtRefFileOTDR, "txtRefFileOTDR");
            this.txtRefFileOTDR.Name = "txtRefFileOTDR";
            this.txtRefFileOTDR.PreventEnterBeep = true;
            this.txtRefFileOTDR.ReadOnly = true;
            // 
            // btnOTDROpen
            // 
            resources.ApplyResources(this.btnOTDROpen, "btnOTDROpen");
            this.btnOTDROpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOTDROpen.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnOTDROpen.Name = "btnOTDROpen";
            this.btnOTDROpen.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnOTDROpen.Click += new System.EventHandler(this.btnOTDROpen_Click);
            // 
            // btnOTDRClear
            // 
            this.btnOTDRClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOTDRClear.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnOTDRClear, "btnOTDRClear");
            this.btnOTDRClear.Name = "btnOTDRClear";
            this.btnOTDRClear.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnOTDRClear.Click += new System.EventHandler(this.btnOTDRClear_Click);
            // 
            // txtRefFileiOLM
            // 
            this.txtRefFileiOLM.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtRefFileiOLM.Border.Class = "TextBoxBorder";
            this.txtRefFileiOLM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtRefFileiOLM.DisabledBackColor = System.Drawing.Color.White;
            this.txtRefFileiOLM.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtRefFileiOLM, "txtRefFileiOLM");
            this.txtRefFileiOLM.Name = "txtRefFileiOLM";
            this.txtRefFileiOLM.PreventEnterBeep = true;
            this.txtRefFileiOLM.ReadOnly = true;
            // 
            // btniOLMOpen
            // 
            resources.ApplyResources(this.btniOLMOpen, "btniOLMOpen");
            this.btniOLMOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btniOLMOpen.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btniOLMOpen.Name = "btniOLMOpen";
            this.btniOLMOpen.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btniOLMOpen.Click += new System.EventHandler(this.btnOlmOpen_Click);
            // 
            // btniOLMClear
            // 
            this.btniOLMClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btniOLMClear.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btniOLMClear, "btniOLMClear");
            this.btniOLMClear.Name = "btniOLMClear";
            this.btniOLMClear.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btniOLMClear.Click += new System.EventHandler(this.btnOlmClear_Click);
            // 
            // txtRefFileFIP
            // 
            this.txtRefFileFIP.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtRefFileFIP.Border.Class = "TextBoxBorder";
            this.txtRefFileFIP.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtRefFileFIP.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtRefFileFIP, "txtRefFileFIP");
            this.txtRefFileFIP.ForeColor = System.Drawing.Color.Black;
            this.txtRefFileFIP.Name = "txtRefFileFIP";
            this.txtRefFileFIP.PreventEnterBeep = true;
            this.txtRefFileFIP.ReadOnly = true;
            // 
            // btnFIPOpen
            // 
            resources.ApplyResources(this.btnFIPOpen, "btnFIPOpen");
            this.btnFIPOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFIPOpen.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnFIPOpen.Name = "btnFIPOpen";
            this.btnFIPOpen.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnFIPOpen.Click += new System.EventHandler(this.btnFIPOpen_Click);
            // 
            // btnFIPClear
            // 
            this.btnFIPClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFIPClear.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnFIPClear, "btnFIPClear");
            this.btnFIPClear.Name = "btnFIPClear";
            this.btnFIPClear.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnFIPClear.Click += new System.EventHandler(this.btnFIPClear_Click);
            // 
            // btnDefault_MeasurementSelection
            // 
            this.btnDefault_MeasurementSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDefault_MeasurementSelection.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnDefault_MeasurementSelection, "btnDefault_MeasurementSelection");
            this.btnDefault_MeasurementSelection.Name = "btnDefault_MeasurementSelection";
            this.btnDefault_MeasurementSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnDefault_MeasurementSelection.Click += new System.EventHandler(this.btnDefault_MeasurementSelection_Click);
            // 
            // labelItem2
            // 
            this.labelItem2.BackColor = System.Drawing.Color.Silver;
            this.labelItem2.FontBold = true;
            this.labelItem2.Height = 17;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.PaddingLeft = 5;
            resources.ApplyResources(this.labelItem2, "labelItem2");
            this.labelItem2.Width = 10;
            // 
            // itemContainer5
            // 
            // 
            // 
            // 
            this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.BackgroundStyle.MarginLeft = 10;
            this.itemContainer5.BackgroundStyle.MarginTop = 5;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer6,
            this.lblReferenceOTDR,
            this.controlContainerItem12,
            this.controlContainerItem5,
            this.controlContainerItem6});
            // 
            // 
            // 
            this.itemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer6
            // 
            // 
            // 
            // 
            this.itemContainer6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer6.BackgroundStyle.MarginRight = 20;
            this.itemContainer6.FixedSize = new System.Drawing.Size(50, 0);
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.chkOTDR});
            // 
            // 
            // 
            this.itemContainer6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer6.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // chkOTDR
            // 
            this.chkOTDR.Name = "chkOTDR";
            resources.ApplyResources(this.chkOTDR, "chkOTDR");
            this.chkOTDR.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chkOTDR_CheckedChanged);
            this.chkOTDR.Click += new System.EventHandler(this.chkOTDR_Click);
            // 
            // lblReferenceOTDR
            // 
            this.lblReferenceOTDR.Name = "lblReferenceOTDR";
            resources.ApplyResources(this.lblReferenceOTDR, "lblReferenceOTDR");
            // 
            // controlContainerItem12
            // 
            this.controlContainerItem12.AllowItemResize = false;
            this.controlContainerItem12.Control = this.txtRefFileOTDR;
            this.controlContainerItem12.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem12.Name = "controlContainerItem12";
            // 
            // controlContainerItem5
            // 
            this.controlContainerItem5.AllowItemResize = false;
            this.controlContainerItem5.Control = this.btnOTDROpen;
            this.controlContainerItem5.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem5.Name = "controlContainerItem5";
            // 
            // controlContainerItem6
            // 
            this.controlContainerItem6.AllowItemResize = false;
            this.controlContainerItem6.Control = this.btnOTDRClear;
            this.controlContainerItem6.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem6.Name = "controlContainerItem6";
            // 
            // itemContainer3
            // 
            // 
            // 
            // 
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.BackgroundStyle.MarginLeft = 10;
            this.itemContainer3.BackgroundStyle.MarginTop = 5;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer4,
            this.lblReferenceiOLM,
            this.controlContainerItem17,
            this.controlContainerItem7,
            this.controlContainerItem8});
            // 
            // 
            // 
            this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer4
            // 
            // 
            // 
            // 
            this.itemContainer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.BackgroundStyle.MarginRight = 20;
            this.itemContainer4.FixedSize = new System.Drawing.Size(50, 0);
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.chkOLM});
            // 
            // 
            // 
            this.itemContainer4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // chkOLM
            // 
            this.chkOLM.Name = "chkOLM";
            resources.ApplyResources(this.chkOLM, "chkOLM");
            this.chkOLM.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chkOLM_CheckedChanged);
            this.chkOLM.Click += new System.EventHandler(this.chkOLM_Click);
            // 
            // lblReferenceiOLM
            // 
            this.lblReferenceiOLM.Name = "lblReferenceiOLM";
            resources.ApplyResources(this.lblReferenceiOLM, "lblReferenceiOLM");
            // 
            // controlContainerItem17
            // 
            this.controlContainerItem17.AllowItemResize = false;
            this.controlContainerItem17.Control = this.txtRefFileiOLM;
            this.controlContainerItem17.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem17.Name = "controlContainerItem17";
            // 
            // controlContainerItem7
            // 
            this.controlContainerItem7.AllowItemResize = false;
            this.controlContainerItem7.Control = this.btniOLMOpen;
            this.controlContainerItem7.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem7.Name = "controlContainerItem7";
            // 
            // controlContainerItem8
            // 
            this.controlContainerItem8.AllowItemResize = false;
            this.controlContainerItem8.Control = this.btniOLMClear;
            this.controlContainerItem8.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem8.Name = "controlContainerItem8";
            // 
            // itemContainer7
            // 
            // 
            // 
            // 
            this.itemContainer7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer7.BackgroundStyle.MarginLeft = 10;
            this.itemContainer7.BackgroundStyle.MarginTop = 5;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer8,
            this.lblReferenceFIP,
            this.controlContainerItem3,
            this.controlContainerItem2,
            this.controlContainerItem1});
            // 
            // 
            // 
            this.itemContainer7.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer8
            // 
            // 
            // 
            // 
            this.itemContainer8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer8.BackgroundStyle.MarginRight = 20;
            this.itemContainer8.FixedSize = new System.Drawing.Size(50, 0);
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.chkFIP});
            // 
            // 
            // 
            this.itemContainer8.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer8.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // chkFIP
            // 
            this.chkFIP.Name = "chkFIP";
            resources.ApplyResources(this.chkFIP, "chkFIP");
            this.chkFIP.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chkFIP_CheckedChanged);
            this.chkFIP.Click += new System.EventHandler(this.chkFIP_Click);
            // 
            // lblReferenceFIP
            // 
            this.lblReferenceFIP.Name = "lblReferenceFIP";
            resources.ApplyResources(this.lblReferenceFIP, "lblReferenceFIP");
            // 
            // controlContainerItem3
            // 
            this.controlContainerItem3.AllowItemResize = false;
            this.controlContainerItem3.Control = this.txtRefFileFIP;
            this.controlContainerItem3.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem3.Name = "controlContainerItem3";
            // 
            // controlContainerItem2
            // 
            this.controlContainerItem2.AllowItemResize = false;
            this.controlContainerItem2.Control = this.btnFIPOpen;
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "controlContainerItem2";
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.Control = this.btnFIPClear;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // itemContainer9
            // 
            // 
            // 
            // 
            this.itemContainer9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer9.BackgroundStyle.MarginRight = 22;
            this.itemContainer9.BackgroundStyle.MarginTop = 5;
            this.itemContainer9.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem9});
            // 
            // 
            // 
            this.itemContainer9.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // controlContainerItem9
            // 
            this.controlContainerItem9.AllowItemResize = false;
            this.controlContainerItem9.Control = this.btnDefault_MeasurementSelection;
            this.controlContainerItem9.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem9.Name = "controlContainerItem9";
            // 
            // itemPanel5
            // 
            // 
            // 
            // 
            this.itemPanel5.BackgroundStyle.Class = "ItemPanel";
            this.itemPanel5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel5.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.itemPanel5, "itemPanel5");
            this.itemPanel5.DragDropSupport = true;
            this.itemPanel5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem7,
            this.itemContainer11});
            this.itemPanel5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel5.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel5.Name = "itemPanel5";
            this.itemPanel5.ReserveLeftSpace = false;
            // 
            // labelItem7
            // 
            this.labelItem7.BackColor = System.Drawing.Color.Silver;
            this.labelItem7.FontBold = true;
            this.labelItem7.Height = 17;
            this.labelItem7.Name = "labelItem7";
            this.labelItem7.PaddingLeft = 5;
            resources.ApplyResources(this.labelItem7, "labelItem7");
            this.labelItem7.Width = 10;
            // 
            // itemContainer11
            // 
            // 
            // 
            // 
            this.itemContainer11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer11.BackgroundStyle.MarginLeft = 10;
            this.itemContainer11.BackgroundStyle.MarginTop = 10;
            this.itemContainer11.Name = "itemContainer11";
            this.itemContainer11.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.chkDuplicateMeasurement});
            // 
            // 
            // 
            this.itemContainer11.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chkDuplicateMeasurement
            // 
            this.chkDuplicateMeasurement.Name = "chkDuplicateMeasurement";
            resources.ApplyResources(this.chkDuplicateMeasurement, "chkDuplicateMeasurement");
            this.chkDuplicateMeasurement.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chkDuplicateMeasurement_CheckedChanged);
            // 
            // stiGeneral
            // 
            this.stiGeneral.AttachedControl = this.superTabControlPanel1;
            this.stiGeneral.GlobalItem = false;
            this.stiGeneral.Name = "stiGeneral";
            resources.ApplyResources(this.stiGeneral, "stiGeneral");
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.tabIdentificationPanel);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.stiIdentification;
            // 
            // tabIdentificationPanel
            // 
            this.tabIdentificationPanel.BackColor = System.Drawing.Color.DodgerBlue;
            // 
            // 
            // 
            this.tabIdentificationPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tabIdentificationPanel.ContainerControlProcessDialogKey = true;
            this.tabIdentificationPanel.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.tabIdentificationPanel, "tabIdentificationPanel");
            this.tabIdentificationPanel.DragDropSupport = true;
            this.tabIdentificationPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.tabIdentificationPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tabIdentificationPanel.Name = "tabIdentificationPanel";
            this.tabIdentificationPanel.ReserveLeftSpace = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.itemPanel8, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.itemPanel9, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.itemPanel1, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // itemPanel8
            // 
            // 
            // 
            // 
            this.itemPanel8.BackgroundStyle.Class = "ItemPanel";
            this.itemPanel8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel8.ContainerControlProcessDialogKey = true;
            this.itemPanel8.Controls.Add(this.checkBoxCustomIdentifiers);
            this.itemPanel8.Controls.Add(this.btndefaultCustomIdentifiers);
            this.itemPanel8.Controls.Add(this.customAutoIdentiferGrid);
            resources.ApplyResources(this.itemPanel8, "itemPanel8");
            this.itemPanel8.DragDropSupport = true;
            this.itemPanel8.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel8.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel8.Name = "itemPanel8";
            this.itemPanel8.ReserveLeftSpace = false;
            // 
            // checkBoxCustomIdentifiers
            // 
            this.checkBoxCustomIdentifiers.BackColor = System.Drawing.Color.Silver;
            this.checkBoxCustomIdentifiers.Checked = true;
            this.checkBoxCustomIdentifiers.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxCustomIdentifiers, "checkBoxCustomIdentifiers");
            this.checkBoxCustomIdentifiers.Name = "checkBoxCustomIdentifiers";
            this.checkBoxCustomIdentifiers.UseVisualStyleBackColor = false;
            this.checkBoxCustomIdentifiers.CheckedChanged += new System.EventHandler(this.checkBoxCustomIdentifiers_CheckedChanged);
            // 
            // btndefaultCustomIdentifiers
            // 
            this.btndefaultCustomIdentifiers.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btndefaultCustomIdentifiers.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btndefaultCustomIdentifiers, "btndefaultCustomIdentifiers");
            this.btndefaultCustomIdentifiers.Name = "btndefaultCustomIdentifiers";
            this.btndefaultCustomIdentifiers.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btndefaultCustomIdentifiers.Click += new System.EventHandler(this.btnDefaultCustomIdentifier_Click);
            // 
            // customAutoIdentiferGrid
            // 
            this.customAutoIdentiferGrid.AllowedMeasurementEdit = 2; // a bidirectional pair
            this.customAutoIdentiferGrid.CustomIdentifiersList = new string[] {
        "None",
        "OLT",
        "ONT",
        "FDH",
        "Drop Terminal",
        "Splitter",
        "Fiber ID",
        "Cable ID",
        "Location"};
            this.customAutoIdentiferGrid.EditNotAllowedMessage = null;
            this.customAutoIdentiferGrid.FilesCount = 0;
            resources.ApplyResources(this.customAutoIdentiferGrid, "customAutoIdentiferGrid");
            this.customAutoIdentiferGrid.Name = "customAutoIdentiferGrid";
            this.customAutoIdentiferGrid.ShowNotAllowedMessage = true;
            this.customAutoIdentiferGrid.FieldEdited += new Ralsanex.FastReporter.Common.UI.Controls.UpdatedFieldsEventHandler(this.customAutoIdentifierGrid_FieldEdited);
            // 
            // itemPanel9
            // 
            // 
            // 
            // 
            this.itemPanel9.BackgroundStyle.Class = "ItemPanel";
            this.itemPanel9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel9.ContainerControlProcessDialogKey = true;
            this.itemPanel9.Controls.Add(this.groupPanelFilenamePreview);
            this.itemPanel9.Controls.Add(this.btnDefaultFileNaming);
            this.itemPanel9.Controls.Add(this.chkBoxFileNaming);
            this.itemPanel9.Controls.Add(this.grpBoxFileNaming);
            resources.ApplyResources(this.itemPanel9, "itemPanel9");
            this.itemPanel9.DragDropSupport = true;
            this.itemPanel9.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel9.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel9.Name = "itemPanel9";
            this.itemPanel9.ReserveLeftSpace = false;
            // 
            // groupPanelFilenamePreview
            // 
            this.groupPanelFilenamePreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.groupPanelFilenamePreview.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelFilenamePreview.Style.BackColorGradientAngle = 90;
            this.groupPanelFilenamePreview.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelFilenamePreview.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelFilenamePreview.Style.BorderBottomWidth = 1;
            this.groupPanelFilenamePreview.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelFilenamePreview.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelFilenamePreview.Style.BorderLeftWidth = 1;
            this.groupPanelFilenamePreview.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelFilenamePreview.Style.BorderRightWidth = 1;
            this.groupPanelFilenamePreview.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelFilenamePreview.Style.BorderTopWidth = 1;
            this.groupPanelFilenamePreview.Style.CornerDiameter = 4;
            this.groupPanelFilenamePreview.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelFilenamePreview.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelFilenamePreview.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelFilenamePreview.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelFilenamePreview.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelFilenamePreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelFilenamePreview.Controls.Add(this.lblSampleFileName);
            this.groupPanelFilenamePreview.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.groupPanelFilenamePreview, "groupPanelFilenamePreview");
            this.groupPanelFilenamePreview.Name = "groupPanelFilenamePreview";
            this.groupPanelFilenamePreview.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelFilenamePreview.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelFilenamePreview.TitleImagePosition = DevComponents.DotNetBar.eTitleImagePosition.Right;
            // 
            // lblSampleFileName
            // 
            resources.ApplyResources(this.lblSampleFileName, "lblSampleFileName");
            // 
            // 
            // 
            this.lblSampleFileName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSampleFileName.Name = "lblSampleFileName";
            this.lblSampleFileName.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblSampleFileName.WordWrap = true;
            this.lblSampleFileName.MouseHover += new System.EventHandler(this.lblSampleFileName_MouseHover);
            // 
            // btnDefaultFileNaming
            // 
            this.btnDefaultFileNaming.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDefaultFileNaming.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnDefaultFileNaming, "btnDefaultFileNaming");
            this.btnDefaultFileNaming.Name = "btnDefaultFileNaming";
            this.btnDefaultFileNaming.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnDefaultFileNaming.Click += new System.EventHandler(this.btnDefaultFileNaming_Click);
            // 
            // chkBoxFileNaming
            // 
            this.chkBoxFileNaming.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.chkBoxFileNaming, "chkBoxFileNaming");
            this.chkBoxFileNaming.Name = "chkBoxFileNaming";
            this.chkBoxFileNaming.UseVisualStyleBackColor = false;
            this.chkBoxFileNaming.CheckedChanged += new System.EventHandler(this.chkBoxFileNaming_CheckedChanged);
            // 
            // grpBoxFileNaming
            // 
            this.grpBoxFileNaming.Controls.Add(this.btnFileNamingDown);
            this.grpBoxFileNaming.Controls.Add(this.btnFileNamingUp);
            this.grpBoxFileNaming.Controls.Add(this.listViewDocumentation);
            this.grpBoxFileNaming.Controls.Add(this.pnlUseSeparator);
            this.grpBoxFileNaming.Controls.Add(this.pnlCustomField);
            this.grpBoxFileNaming.Controls.Add(this.pnlWavelengthSeparator);
            resources.ApplyResources(this.grpBoxFileNaming, "grpBoxFileNaming");
            this.grpBoxFileNaming.Name = "grpBoxFileNaming";
            this.grpBoxFileNaming.TabStop = false;
            // 
            // btnFileNamingDown
            // 
            this.btnFileNamingDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFileNamingDown.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnFileNamingDown, "btnFileNamingDown");
            this.btnFileNamingDown.Name = "btnFileNamingDown";
            this.btnFileNamingDown.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnFileNamingDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnFileNamingUp
            // 
            this.btnFileNamingUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFileNamingUp.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnFileNamingUp, "btnFileNamingUp");
            this.btnFileNamingUp.Name = "btnFileNamingUp";
            this.btnFileNamingUp.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnFileNamingUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // listViewDocumentation
            // 
            this.listViewDocumentation.AutoArrange = false;
            this.listViewDocumentation.CheckBoxes = true;
            resources.ApplyResources(this.listViewDocumentation, "listViewDocumentation");
            this.listViewDocumentation.FullRowSelect = true;
            this.listViewDocumentation.HideSelection = false;
            this.listViewDocumentation.Name = "listViewDocumentation";
            this.listViewDocumentation.ShowItemToolTips = true;
            this.listViewDocumentation.UseCompatibleStateImageBehavior = false;
            this.listViewDocumentation.View = System.Windows.Forms.View.SmallIcon;
            this.listViewDocumentation.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewDocumentation_ItemChecked);
            // 
            // pnlUseSeparator
            // 
            this.pnlUseSeparator.Controls.Add(this.cmbBoxSeparator);
            this.pnlUseSeparator.Controls.Add(this.lblSeparatorCharator);
            resources.ApplyResources(this.pnlUseSeparator, "pnlUseSeparator");
            this.pnlUseSeparator.Name = "pnlUseSeparator";
            // 
            // cmbBoxSeparator
            // 
            this.cmbBoxSeparator.DisplayMember = "Text";
            this.cmbBoxSeparator.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBoxSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxSeparator.ForeColor = System.Drawing.Color.Black;
            this.cmbBoxSeparator.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBoxSeparator, "cmbBoxSeparator");
            this.cmbBoxSeparator.Name = "cmbBoxSeparator";
            this.cmbBoxSeparator.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.cmbBoxSeparator.SelectedIndexChanged += new System.EventHandler(this.cmbBoxSeparator_SelectedIndexChanged);
            // 
            // lblSeparatorCharator
            // 
            resources.ApplyResources(this.lblSeparatorCharator, "lblSeparatorCharator");
            this.lblSeparatorCharator.Name = "lblSeparatorCharator";
            // 
            // pnlCustomField
            // 
            this.pnlCustomField.Controls.Add(this.txtCustomField);
            this.pnlCustomField.Controls.Add(this.lblCustomField);
            resources.ApplyResources(this.pnlCustomField, "pnlCustomField");
            this.pnlCustomField.Name = "pnlCustomField";
            // 
            // txtCustomField
            // 
            this.txtCustomField.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtCustomField.Border.Class = "TextBoxBorder";
            this.txtCustomField.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCustomField.DisabledBackColor = System.Drawing.Color.White;
            this.txtCustomField.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtCustomField, "txtCustomField");
            this.txtCustomField.Name = "txtCustomField";
            this.txtCustomField.PreventEnterBeep = true;
            this.txtCustomField.TextChanged += new System.EventHandler(this.txtCustomField_TextChanged);
            this.txtCustomField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCustomField_KeyPress);
            // 
            // lblCustomField
            // 
            resources.ApplyResources(this.lblCustomField, "lblCustomField");
            this.lblCustomField.Name = "lblCustomField";
            // 
            // pnlWavelengthSeparator
            // 
            this.pnlWavelengthSeparator.Controls.Add(this.chKWavelengthSeparator);
            resources.ApplyResources(this.pnlWavelengthSeparator, "pnlWavelengthSeparator");
            this.pnlWavelengthSeparator.Name = "pnlWavelengthSeparator";
            // 
            // chKWavelengthSeparator
            // 
            // 
            // 
            // 
            this.chKWavelengthSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chKWavelengthSeparator, "chKWavelengthSeparator");
            this.chKWavelengthSeparator.Name = "chKWavelengthSeparator";
            this.chKWavelengthSeparator.CheckedChanged += new System.EventHandler(this.chKWavelengthSeparator_CheckedChanged);
            // 
            // itemPanel1
            // 
            // 
            // 
            // 
            this.itemPanel1.BackgroundStyle.Class = "ItemPanel";
            this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel1.ContainerControlProcessDialogKey = true;
            this.itemPanel1.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.itemPanel1, "itemPanel1");
            this.itemPanel1.DragDropSupport = true;
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.ReserveLeftSpace = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.chkBoxGeneralIdentification, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // chkBoxGeneralIdentification
            // 
            this.chkBoxGeneralIdentification.BackColor = System.Drawing.Color.Silver;
            this.chkBoxGeneralIdentification.Checked = true;
            this.chkBoxGeneralIdentification.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkBoxGeneralIdentification, "chkBoxGeneralIdentification");
            this.chkBoxGeneralIdentification.Name = "chkBoxGeneralIdentification";
            this.chkBoxGeneralIdentification.UseVisualStyleBackColor = false;
            this.chkBoxGeneralIdentification.CheckedChanged += new System.EventHandler(this.chkBoxGeneralIdentification_CheckedChanged);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.jvcJobID, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.jvcCompany, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.jvcOperatorB, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.jvcCustomer, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.jvcOperatorA, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.btnDefaultGeneralIdentification, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // jvcJobID
            // 
            resources.ApplyResources(this.jvcJobID, "jvcJobID");
            this.jvcJobID.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.jvcJobID.CheckBoxControlChecked = true;
            this.jvcJobID.CheckBoxLabelControlSize = new System.Drawing.Size(100, 23);
            this.jvcJobID.CheckBoxLabelControlText = "Job ID:";
            this.jvcJobID.CheckBoxLabelControlVisible = true;
            this.jvcJobID.ComboBoxApplyValidation = false;
            this.jvcJobID.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("jvcJobID.ComboBoxJobDataSource")));
            this.jvcJobID.ComboBoxJobDisplayMember = "";
            this.jvcJobID.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.jvcJobID.ComboBoxJobMaxLength = 0;
            this.jvcJobID.ComboBoxJobSelectedItem = null;
            this.jvcJobID.ComboBoxJobValueMember = "";
            this.jvcJobID.ComboBoxMaxValue = 0;
            this.jvcJobID.ComboBoxMinValue = 0;
            this.jvcJobID.ComboBoxMultipleValueVisible = true;
            this.jvcJobID.ComboBoxText = "";
            this.jvcJobID.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.jvcJobID.ComboTextBoxJobSize = new System.Drawing.Size(180, 23);
            this.jvcJobID.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("jvcJobID.ComboTextBoxJobValues")));
            this.jvcJobID.ComboTextBoxJobVisible = true;
            this.jvcJobID.DistanceAndLengthPrecisionValue = null;
            this.jvcJobID.IsComboboxEnableByCheckbox = true;
            this.jvcJobID.IsComboBoxEnabled = true;
            this.jvcJobID.IsReadOnly = false;
            this.jvcJobID.KeyCharInvalid = null;
            this.jvcJobID.LabelRequiredFieldText = "";
            this.jvcJobID.LabelRequiredFieldVisible = true;
            this.jvcJobID.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.jvcJobID.LabelUnitControlText = "km";
            this.jvcJobID.LabelUnitControlVisible = false;
            this.jvcJobID.Name = "jvcJobID";
            this.jvcJobID.SupportSemiColon = false;
            this.jvcJobID.ValidateKeyPressEvent = true;
            this.jvcJobID.ValueModified = true;
            this.jvcJobID.CheckedChanged += new System.EventHandler(this.genIdentificationField_Clicked);
            this.jvcJobID.Validated += new System.EventHandler(this.jvcJobID_Validated);
            // 
            // jvcCompany
            // 
            resources.ApplyResources(this.jvcCompany, "jvcCompany");
            this.jvcCompany.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.jvcCompany.CheckBoxControlChecked = true;
            this.jvcCompany.CheckBoxLabelControlSize = new System.Drawing.Size(100, 23);
            this.jvcCompany.CheckBoxLabelControlText = "Company:";
            this.jvcCompany.CheckBoxLabelControlVisible = true;
            this.jvcCompany.ComboBoxApplyValidation = false;
            this.jvcCompany.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("jvcCompany.ComboBoxJobDataSource")));
            this.jvcCompany.ComboBoxJobDisplayMember = "";
            this.jvcCompany.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.jvcCompany.ComboBoxJobMaxLength = 0;
            this.jvcCompany.ComboBoxJobSelectedItem = null;
            this.jvcCompany.ComboBoxJobValueMember = "";
            this.jvcCompany.ComboBoxMaxValue = 0;
            this.jvcCompany.ComboBoxMinValue = 0;
            this.jvcCompany.ComboBoxMultipleValueVisible = true;
            this.jvcCompany.ComboBoxText = "";
            this.jvcCompany.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.jvcCompany.ComboTextBoxJobSize = new System.Drawing.Size(180, 23);
            this.jvcCompany.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("jvcCompany.ComboTextBoxJobValues")));
            this.jvcCompany.ComboTextBoxJobVisible = true;
            this.jvcCompany.DistanceAndLengthPrecisionValue = null;
            this.jvcCompany.IsComboboxEnableByCheckbox = true;
            this.jvcCompany.IsComboBoxEnabled = true;
            this.jvcCompany.IsReadOnly = false;
            this.jvcCompany.KeyCharInvalid = null;
            this.jvcCompany.LabelRequiredFieldText = "";
            this.jvcCompany.LabelRequiredFieldVisible = true;
            this.jvcCompany.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.jvcCompany.LabelUnitControlText = "km";
            this.jvcCompany.LabelUnitControlVisible = false;
            this.jvcCompany.Name = "jvcCompany";
            this.jvcCompany.SupportSemiColon = false;
            this.jvcCompany.ValidateKeyPressEvent = true;
            this.jvcCompany.ValueModified = true;
            this.jvcCompany.CheckedChanged += new System.EventHandler(this.genIdentificationField_Clicked);
            this.jvcCompany.Validated += new System.EventHandler(this.jvcCompany_Validated);
            // 
            // jvcOperatorB
            // 
            resources.ApplyResources(this.jvcOperatorB, "jvcOperatorB");
            this.jvcOperatorB.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.jvcOperatorB.CheckBoxControlChecked = true;
            this.jvcOperatorB.CheckBoxLabelControlSize = new System.Drawing.Size(100, 23);
            this.jvcOperatorB.CheckBoxLabelControlText = "Operator B:";
            this.jvcOperatorB.CheckBoxLabelControlVisible = true;
            this.jvcOperatorB.ComboBoxApplyValidation = false;
            this.jvcOperatorB.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("jvcOperatorB.ComboBoxJobDataSource")));
            this.jvcOperatorB.ComboBoxJobDisplayMember = "";
            this.jvcOperatorB.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.jvcOperatorB.ComboBoxJobMaxLength = 0;
            this.jvcOperatorB.ComboBoxJobSelectedItem = null;
            this.jvcOperatorB.ComboBoxJobValueMember = "";
            this.jvcOperatorB.ComboBoxMaxValue = 0;
            this.jvcOperatorB.ComboBoxMinValue = 0;
            this.jvcOperatorB.ComboBoxMultipleValueVisible = true;
            this.jvcOperatorB.ComboBoxText = "";
            this.jvcOperatorB.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.jvcOperatorB.ComboTextBoxJobSize = new System.Drawing.Size(180, 23);
            this.jvcOperatorB.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("jvcOperatorB.ComboTextBoxJobValues")));
            this.jvcOperatorB.ComboTextBoxJobVisible = true;
            this.jvcOperatorB.DistanceAndLengthPrecisionValue = null;
            this.jvcOperatorB.IsComboboxEnableByCheckbox = true;
            this.jvcOperatorB.IsComboBoxEnabled = true;
            this.jvcOperatorB.IsReadOnly = false;
            this.jvcOperatorB.KeyCharInvalid = null;
            this.jvcOperatorB.LabelRequiredFieldText = "";
            this.jvcOperatorB.LabelRequiredFieldVisible = true;
            this.jvcOperatorB.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.jvcOperatorB.LabelUnitControlText = "km";
            this.jvcOperatorB.LabelUnitControlVisible = false;
            this.jvcOperatorB.Name = "jvcOperatorB";
            this.jvcOperatorB.SupportSemiColon = false;
            this.jvcOperatorB.ValidateKeyPressEvent = true;
            this.jvcOperatorB.ValueModified = true;
            this.jvcOperatorB.CheckedChanged += new System.EventHandler(this.genIdentificationField_Clicked);
            this.jvcOperatorB.Validated += new System.EventHandler(this.jvcOperatorB_Validated);
            // 
            // jvcCustomer
            // 
            resources.ApplyResources(this.jvcCustomer, "jvcCustomer");
            this.jvcCustomer.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.jvcCustomer.CheckBoxControlChecked = true;
            this.jvcCustomer.CheckBoxLabelControlSize = new System.Drawing.Size(100, 23);
            this.jvcCustomer.CheckBoxLabelControlText = "Customer:";
            this.jvcCustomer.CheckBoxLabelControlVisible = true;
            this.jvcCustomer.ComboBoxApplyValidation = false;
            this.jvcCustomer.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("jvcCustomer.ComboBoxJobDataSource")));
            this.jvcCustomer.ComboBoxJobDisplayMember = "";
            this.jvcCustomer.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.jvcCustomer.ComboBoxJobMaxLength = 0;
            this.jvcCustomer.ComboBoxJobSelectedItem = null;
            this.jvcCustomer.ComboBoxJobValueMember = "";
            this.jvcCustomer.ComboBoxMaxValue = 0;
            this.jvcCustomer.ComboBoxMinValue = 0;
            this.jvcCustomer.ComboBoxMultipleValueVisible = true;
            this.jvcCustomer.ComboBoxText = "";
            this.jvcCustomer.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.jvcCustomer.ComboTextBoxJobSize = new System.Drawing.Size(180, 23);
            this.jvcCustomer.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("jvcCustomer.ComboTextBoxJobValues")));
            this.jvcCustomer.ComboTextBoxJobVisible = true;
            this.jvcCustomer.DistanceAndLengthPrecisionValue = null;
            this.jvcCustomer.IsComboboxEnableByCheckbox = true;
            this.jvcCustomer.IsComboBoxEnabled = true;
            this.jvcCustomer.IsReadOnly = false;
            this.jvcCustomer.KeyCharInvalid = null;
            this.jvcCustomer.LabelRequiredFieldText = "";
            this.jvcCustomer.LabelRequiredFieldVisible = true;
            this.jvcCustomer.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.jvcCustomer.LabelUnitControlText = "km";
            this.jvcCustomer.LabelUnitControlVisible = false;
            this.jvcCustomer.Name = "jvcCustomer";
            this.jvcCustomer.SupportSemiColon = false;
            this.jvcCustomer.ValidateKeyPressEvent = true;
            this.jvcCustomer.ValueModified = true;
            this.jvcCustomer.CheckedChanged += new System.EventHandler(this.genIdentificationField_Clicked);
            this.jvcCustomer.Validated += new System.EventHandler(this.jvcCustomer_Validated);
            // 
            // jvcOperatorA
            // 
            resources.ApplyResources(this.jvcOperatorA, "jvcOperatorA");
            this.jvcOperatorA.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.jvcOperatorA.CheckBoxControlChecked = true;
            this.jvcOperatorA.CheckBoxLabelControlSize = new System.Drawing.Size(100, 23);
            this.jvcOperatorA.CheckBoxLabelControlText = "Operator A:";
            this.jvcOperatorA.CheckBoxLabelControlVisible = true;
            this.jvcOperatorA.ComboBoxApplyValidation = false;
            this.jvcOperatorA.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("jvcOperatorA.ComboBoxJobDataSource")));
            this.jvcOperatorA.ComboBoxJobDisplayMember = "";
            this.jvcOperatorA.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.jvcOperatorA.ComboBoxJobMaxLength = 0;
            this.jvcOperatorA.ComboBoxJobSelectedItem = null;
            this.jvcOperatorA.ComboBoxJobValueMember = "";
            this.jvcOperatorA.ComboBoxMaxValue = 0;
            this.jvcOperatorA.ComboBoxMinValue = 0;
            this.jvcOperatorA.ComboBoxMultipleValueVisible = true;
            this.jvcOperatorA.ComboBoxText = "";
            this.jvcOperatorA.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.jvcOperatorA.ComboTextBoxJobSize = new System.Drawing.Size(180, 23);
            this.jvcOperatorA.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("jvcOperatorA.ComboTextBoxJobValues")));
            this.jvcOperatorA.ComboTextBoxJobVisible = true;
            this.jvcOperatorA.DistanceAndLengthPrecisionValue = null;
            this.jvcOperatorA.IsComboboxEnableByCheckbox = true;
            this.jvcOperatorA.IsComboBoxEnabled = true;
            this.jvcOperatorA.IsReadOnly = false;
            this.jvcOperatorA.KeyCharInvalid = null;
            this.jvcOperatorA.LabelRequiredFieldText = "";
            this.jvcOperatorA.LabelRequiredFieldVisible = true;
            this.jvcOperatorA.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.jvcOperatorA.LabelUnitControlText = "km";
            this.jvcOperatorA.LabelUnitControlVisible = false;
            this.jvcOperatorA.Name = "jvcOperatorA";
            this.jvcOperatorA.SupportSemiColon = false;
            this.jvcOperatorA.ValidateKeyPressEvent = true;
            this.jvcOperatorA.ValueModified = true;
            this.jvcOperatorA.CheckedChanged += new System.EventHandler(this.genIdentificationField_Clicked);
            this.jvcOperatorA.Validated += new System.EventHandler(this.jvcOperatorA_Validated);
            // 
            // btnDefaultGeneralIdentification
            // 
            this.btnDefaultGeneralIdentification.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDefaultGeneralIdentification.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnDefaultGeneralIdentification, "btnDefaultGeneralIdentification");
            this.btnDefaultGeneralIdentification.Name = "btnDefaultGeneralIdentification";
            this.btnDefaultGeneralIdentification.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnDefaultGeneralIdentification.Click += new System.EventHandler(this.btnDefaultGeneralIdentification_Click);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.jbCommentsComboBox, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.jvCommentBox, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.jvCommentsCheckBox, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel4.SetRowSpan(this.tableLayoutPanel5, 4);
            // 
            // jbCommentsComboBox
            // 
            resources.ApplyResources(this.jbCommentsComboBox, "jbCommentsComboBox");
            this.jbCommentsComboBox.DisplayMember = "Text";
            this.jbCommentsComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.jbCommentsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.jbCommentsComboBox.ForeColor = System.Drawing.Color.Black;
            this.jbCommentsComboBox.FormattingEnabled = true;
            this.jbCommentsComboBox.Items.AddRange(new object[] {
            this.comboItem7,
            this.comboItem6});
            this.jbCommentsComboBox.Name = "jbCommentsComboBox";
            this.jbCommentsComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.jbCommentsComboBox.SelectedIndexChanged += new System.EventHandler(this.jbCommentsComboBox_SelectedIndexChanged);
            this.jbCommentsComboBox.Validated += new System.EventHandler(this.jbCommentsComboBox_Validated);
            // 
            // comboItem7
            // 
            resources.ApplyResources(this.comboItem7, "comboItem7");
            // 
            // comboItem6
            // 
            resources.ApplyResources(this.comboItem6, "comboItem6");
            // 
            // jvCommentBox
            // 
            this.jvCommentBox.ComboBoxValues = ((System.Collections.Generic.List<string>)(resources.GetObject("jvCommentBox.ComboBoxValues")));
            this.jvCommentBox.DisplayText = null;
            resources.ApplyResources(this.jvCommentBox, "jvCommentBox");
            this.jvCommentBox.Name = "jvCommentBox";
            this.tableLayoutPanel5.SetRowSpan(this.jvCommentBox, 4);
            this.jvCommentBox.Validated += new System.EventHandler(this.jvCommentBox_Validated);
            // 
            // jvCommentsCheckBox
            // 
            this.jvCommentsCheckBox.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.jvCommentsCheckBox.CheckBoxControlChecked = true;
            this.jvCommentsCheckBox.CheckBoxLabelControlSize = new System.Drawing.Size(100, 23);
            this.jvCommentsCheckBox.CheckBoxLabelControlText = "Comments:";
            this.jvCommentsCheckBox.CheckBoxLabelControlVisible = true;
            this.jvCommentsCheckBox.ComboBoxApplyValidation = false;
            this.jvCommentsCheckBox.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("jvCommentsCheckBox.ComboBoxJobDataSource")));
            this.jvCommentsCheckBox.ComboBoxJobDisplayMember = "";
            this.jvCommentsCheckBox.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.jvCommentsCheckBox.ComboBoxJobMaxLength = 10;
            this.jvCommentsCheckBox.ComboBoxJobSelectedItem = null;
            this.jvCommentsCheckBox.ComboBoxJobValueMember = "";
            this.jvCommentsCheckBox.ComboBoxMaxValue = null;
            this.jvCommentsCheckBox.ComboBoxMinValue = null;
            this.jvCommentsCheckBox.ComboBoxMultipleValueVisible = true;
            this.jvCommentsCheckBox.ComboBoxText = "";
            this.jvCommentsCheckBox.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.jvCommentsCheckBox.ComboTextBoxJobSize = new System.Drawing.Size(125, 23);
            this.jvCommentsCheckBox.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("jvCommentsCheckBox.ComboTextBoxJobValues")));
            this.jvCommentsCheckBox.ComboTextBoxJobVisible = false;
            this.jvCommentsCheckBox.DistanceAndLengthPrecisionValue = null;
            this.jvCommentsCheckBox.IsComboboxEnableByCheckbox = true;
            this.jvCommentsCheckBox.IsComboBoxEnabled = true;
            this.jvCommentsCheckBox.IsReadOnly = false;
            this.jvCommentsCheckBox.KeyCharInvalid = null;
            this.jvCommentsCheckBox.LabelRequiredFieldText = "";
            this.jvCommentsCheckBox.LabelRequiredFieldVisible = false;
            this.jvCommentsCheckBox.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.jvCommentsCheckBox.LabelUnitControlText = "";
            this.jvCommentsCheckBox.LabelUnitControlVisible = true;
            resources.ApplyResources(this.jvCommentsCheckBox, "jvCommentsCheckBox");
            this.jvCommentsCheckBox.Name = "jvCommentsCheckBox";
            this.jvCommentsCheckBox.SupportSemiColon = false;
            this.jvCommentsCheckBox.ValidateKeyPressEvent = true;
            this.jvCommentsCheckBox.ValueModified = true;
            this.jvCommentsCheckBox.CheckedChanged += new System.EventHandler(this.genIdentificationField_Clicked);
            // 
            // stiIdentification
            // 
            this.stiIdentification.AttachedControl = this.superTabControlPanel2;
            this.stiIdentification.GlobalItem = false;
            this.stiIdentification.Name = "stiIdentification";
            resources.ApplyResources(this.stiIdentification, "stiIdentification");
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
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(230)))), ((int)(((byte)(247)))));
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(168)))), ((int)(((byte)(228)))));
            this.elementStyle2.BackColorGradientAngle = 90;
            this.elementStyle2.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderBottomWidth = 1;
            this.elementStyle2.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle2.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderLeftWidth = 1;
            this.elementStyle2.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderRightWidth = 1;
            this.elementStyle2.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderTopWidth = 1;
            this.elementStyle2.CornerDiameter = 4;
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Description = "Blue";
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 1;
            this.elementStyle2.PaddingLeft = 1;
            this.elementStyle2.PaddingRight = 1;
            this.elementStyle2.PaddingTop = 1;
            this.elementStyle2.TextColor = System.Drawing.Color.Black;
            // 
            // elementStyle3
            // 
            this.elementStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(230)))), ((int)(((byte)(247)))));
            this.elementStyle3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(168)))), ((int)(((byte)(228)))));
            this.elementStyle3.BackColorGradientAngle = 90;
            this.elementStyle3.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderBottomWidth = 1;
            this.elementStyle3.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle3.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderLeftWidth = 1;
            this.elementStyle3.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderRightWidth = 1;
            this.elementStyle3.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderTopWidth = 1;
            this.elementStyle3.CornerDiameter = 4;
            this.elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle3.Description = "Blue";
            this.elementStyle3.Name = "elementStyle3";
            this.elementStyle3.PaddingBottom = 1;
            this.elementStyle3.PaddingLeft = 1;
            this.elementStyle3.PaddingRight = 1;
            this.elementStyle3.PaddingTop = 1;
            this.elementStyle3.TextColor = System.Drawing.Color.Black;
            // 
            // textBoxItem6
            // 
            this.textBoxItem6.Name = "textBoxItem6";
            resources.ApplyResources(this.textBoxItem6, "textBoxItem6");
            this.textBoxItem6.TextBoxWidth = 200;
            this.textBoxItem6.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // itemContainer26
            // 
            // 
            // 
            // 
            this.itemContainer26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer26.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer26.Name = "itemContainer26";
            // 
            // 
            // 
            this.itemContainer26.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnSave
            // 
            this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSave.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // controlContainerItem13
            // 
            this.controlContainerItem13.AllowItemResize = false;
            this.controlContainerItem13.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem13.Name = "controlContainerItem13";
            // 
            // labelItem36
            // 
            this.labelItem36.FontBold = true;
            this.labelItem36.Name = "labelItem36";
            resources.ApplyResources(this.labelItem36, "labelItem36");
            // 
            // comboBoxItem11
            // 
            this.comboBoxItem11.ComboWidth = 150;
            this.comboBoxItem11.DropDownHeight = 106;
            this.comboBoxItem11.DropDownWidth = 150;
            this.comboBoxItem11.ItemHeight = 16;
            this.comboBoxItem11.Name = "comboBoxItem11";
            resources.ApplyResources(this.comboBoxItem11, "comboBoxItem11");
            // 
            // checkBoxItem22
            // 
            this.checkBoxItem22.Name = "checkBoxItem22";
            // 
            // labelItem52
            // 
            this.labelItem52.Name = "labelItem52";
            resources.ApplyResources(this.labelItem52, "labelItem52");
            this.labelItem52.Width = 30;
            // 
            // controlContainerItem16
            // 
            this.controlContainerItem16.AllowItemResize = false;
            this.controlContainerItem16.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem16.Name = "controlContainerItem16";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.textBox1);
            this.panel3.Controls.Add(this.label6);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.comboBox1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            // 
            // listView1
            // 
            this.listView1.AutoArrange = false;
            this.listView1.CheckBoxes = true;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.SmallIcon;
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel3);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // controlContainerItem14
            // 
            this.controlContainerItem14.AllowItemResize = true;
            this.controlContainerItem14.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem14.Name = "controlContainerItem14";
            // 
            // itemContainer32
            // 
            // 
            // 
            // 
            this.itemContainer32.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer32.Name = "itemContainer32";
            // 
            // 
            // 
            this.itemContainer32.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // superTooltip1
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // controlContainerItem15
            // 
            this.controlContainerItem15.AllowItemResize = true;
            this.controlContainerItem15.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem15.Name = "controlContainerItem15";
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSaveAs.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // JobValidatorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.stcJobValidator);
            this.Name = "JobValidatorForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JobValidatorForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.stcJobValidator)).EndInit();
            this.stcJobValidator.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.tabGeneralPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.itemPanel2.ResumeLayout(false);
            this.itemPanel3.ResumeLayout(false);
            this.itemPanel3.PerformLayout();
            this.superTabControlPanel2.ResumeLayout(false);
            this.tabIdentificationPanel.ResumeLayout(false);
            this.tabIdentificationPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.itemPanel8.ResumeLayout(false);
            this.itemPanel9.ResumeLayout(false);
            this.groupPanelFilenamePreview.ResumeLayout(false);
            this.groupPanelFilenamePreview.PerformLayout();
            this.grpBoxFileNaming.ResumeLayout(false);
            this.pnlUseSeparator.ResumeLayout(false);
            this.pnlUseSeparator.PerformLayout();
            this.pnlCustomField.ResumeLayout(false);
            this.pnlCustomField.PerformLayout();
            this.pnlWavelengthSeparator.ResumeLayout(false);
            this.itemPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
