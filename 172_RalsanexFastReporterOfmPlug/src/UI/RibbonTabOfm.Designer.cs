namespace Ralsanex.FastReporter.OfmPlug.UI
{
	internal sealed partial class RibbonTabOfm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonTabOfm));
			this.ribbon1 = new DevComponents.DotNetBar.RibbonControl();
			this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
			this.ofmRibbonTab = new DevComponents.DotNetBar.RibbonTabItem();
			this.btnChangeElementForOFM = new DevComponents.DotNetBar.ButtonItem();
			this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
			this.measurementItemContainerOfm = new DevComponents.DotNetBar.ItemContainer();
			this.ribbonPanelMeasurementOfm = new DevComponents.DotNetBar.RibbonBar();
			this.btnDisplayOptionsOfm = new DevComponents.DotNetBar.ButtonItem();
			this.displayOptionsItemContainerOfm = new DevComponents.DotNetBar.ItemContainer();
			this.displayOptionsItemContainer1Ofm = new DevComponents.DotNetBar.ItemContainer();
			this.ribbonPanelElementTable = new DevComponents.DotNetBar.RibbonBar();
			this.btnElementOfm = new DevComponents.DotNetBar.CheckBoxItem();
			this.btnPositionOfm = new DevComponents.DotNetBar.CheckBoxItem();
			this.btnElementLossOfm = new DevComponents.DotNetBar.CheckBoxItem();
			this.btnReflectanceOfm = new DevComponents.DotNetBar.CheckBoxItem();
			this.btnGroupDetailsOfm = new DevComponents.DotNetBar.CheckBoxItem();
			this.displayOptionElementOptionsContainer = new DevComponents.DotNetBar.ItemContainer();
			this.displayOptionsHeaderOptionsContainer = new DevComponents.DotNetBar.ItemContainer();
			this.labelItemElementOptions = new DevComponents.DotNetBar.LabelItem();
			this.labelItemHeaderOptions = new DevComponents.DotNetBar.LabelItem();
			this.btnHeaderIdentifiersOfm = new DevComponents.DotNetBar.CheckBoxItem();
			this.btnHeaderDirectionOfm = new DevComponents.DotNetBar.CheckBoxItem();
			this.btnHeaderPFStatusOfm = new DevComponents.DotNetBar.CheckBoxItem();
			this.btnHeaderWavelengthOfm = new DevComponents.DotNetBar.CheckBoxItem();
			this.btnHeaderResultsOfm = new DevComponents.DotNetBar.CheckBoxItem();
			this.ribbon1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ribbon1
			// 
			this.ribbon1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.ribbon1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbon1.Controls.Add(this.ribbonPanel1);
			this.ribbon1.ForeColor = System.Drawing.Color.Black;
			this.ribbon1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.ofmRibbonTab});
			this.ribbon1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
			resources.ApplyResources(this.ribbon1, "ribbon1");
			this.ribbon1.Name = "ribbon1";
			this.ribbon1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ribbon1.SystemText.MaximizeRibbonText = resources.GetString("ribbon1.SystemText.MaximizeRibbonText");
			this.ribbon1.SystemText.MinimizeRibbonText = resources.GetString("ribbon1.SystemText.MinimizeRibbonText");
			this.ribbon1.SystemText.QatAddItemText = resources.GetString("ribbon1.SystemText.QatAddItemText");
			this.ribbon1.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbon1.SystemText.QatCustomizeMenuLabel");
			this.ribbon1.SystemText.QatCustomizeText = resources.GetString("ribbon1.SystemText.QatCustomizeText");
			this.ribbon1.SystemText.QatDialogAddButton = resources.GetString("ribbon1.SystemText.QatDialogAddButton");
			this.ribbon1.SystemText.QatDialogCancelButton = resources.GetString("ribbon1.SystemText.QatDialogCancelButton");
			this.ribbon1.SystemText.QatDialogCaption = resources.GetString("ribbon1.SystemText.QatDialogCaption");
			this.ribbon1.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbon1.SystemText.QatDialogCategoriesLabel");
			this.ribbon1.SystemText.QatDialogOkButton = resources.GetString("ribbon1.SystemText.QatDialogOkButton");
			this.ribbon1.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbon1.SystemText.QatDialogPlacementCheckbox");
			this.ribbon1.SystemText.QatDialogRemoveButton = resources.GetString("ribbon1.SystemText.QatDialogRemoveButton");
			this.ribbon1.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbon1.SystemText.QatPlaceAboveRibbonText");
			this.ribbon1.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbon1.SystemText.QatPlaceBelowRibbonText");
			this.ribbon1.SystemText.QatRemoveItemText = resources.GetString("ribbon1.SystemText.QatRemoveItemText");
			this.ribbon1.TabGroupHeight = 14;
			// 
			// ribbonPanel1
			// 
			this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ribbonPanel1.Controls.Add(this.ribbonPanelMeasurementOfm);
			this.ribbonPanel1.Controls.Add(this.ribbonPanelElementTable);
			resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
			this.ribbonPanel1.Name = "ribbonPanel1";
			this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// ribbonPanelMeasurementOfm
			// 
			this.ribbonPanelMeasurementOfm.AutoOverflowEnabled = true;
			this.ribbonPanelMeasurementOfm.AutoSizeIncludesTitle = true;
			this.ribbonPanelMeasurementOfm.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonPanelMeasurementOfm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonPanelMeasurementOfm.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.ribbonPanelMeasurementOfm, "ribbonPanelMeasurementOfm");
			this.ribbonPanelMeasurementOfm.DragDropSupport = true;
			this.ribbonPanelMeasurementOfm.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
			this.ribbonPanelMeasurementOfm.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			this.ribbonPanelMeasurementOfm.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.measurementItemContainerOfm});
			this.ribbonPanelMeasurementOfm.ItemSpacing = 2;
			this.ribbonPanelMeasurementOfm.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.ribbonPanelMeasurementOfm.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.ribbonPanelMeasurementOfm.Name = "ribbonPanelMeasurementOfm";
			this.ribbonPanelMeasurementOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.Measurement;
			this.ribbonPanelMeasurementOfm.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// labelItemElementOptions
			// 
			this.labelItemElementOptions.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
			this.labelItemElementOptions.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.labelItemElementOptions.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.labelItemElementOptions.CanCustomize = false;
			this.labelItemElementOptions.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
			this.labelItemElementOptions.Name = "labelItemElementOptions";
			this.labelItemElementOptions.PaddingBottom = 1;
			this.labelItemElementOptions.PaddingLeft = 10;
			this.labelItemElementOptions.PaddingTop = 1;
			this.labelItemElementOptions.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.ElementOptionsLabel;
			this.labelItemElementOptions.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
			resources.ApplyResources(this.labelItemElementOptions, "labelItemElementOptions");
			// 
			// labelItemHeaderOptions
			// 
			this.labelItemHeaderOptions.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
			this.labelItemHeaderOptions.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.labelItemHeaderOptions.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.labelItemHeaderOptions.CanCustomize = false;
			this.labelItemHeaderOptions.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
			this.labelItemHeaderOptions.Name = "labelItemHeaderOptions";
			this.labelItemHeaderOptions.PaddingBottom = 1;
			this.labelItemHeaderOptions.PaddingLeft = 10;
			this.labelItemHeaderOptions.PaddingTop = 1;
			this.labelItemHeaderOptions.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.HeaderOptionsLabel;
			this.labelItemHeaderOptions.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
			resources.ApplyResources(this.labelItemHeaderOptions, "labelItemHeaderOptions");
			// 
			// btnElementOfm
			// 
			this.btnElementOfm.AutoCollapseOnClick = false;
			this.btnElementOfm.CanCustomize = false;
			this.btnElementOfm.Name = "btnElementOfm";
			this.btnElementOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.Element;
			resources.ApplyResources(this.btnElementOfm, "btnElementOfm");
			this.btnElementOfm.Click += new System.EventHandler(this.BtnElement_Click);
			// 
			// btnGroupDetailsOfm
			// 
			this.btnGroupDetailsOfm.AutoCollapseOnClick = false;
			this.btnGroupDetailsOfm.CanCustomize = false;
			this.btnGroupDetailsOfm.Name = "btnGroupDetailsOfm";
			resources.ApplyResources(this.btnGroupDetailsOfm, "btnGroupDetailsOfm");
			this.btnGroupDetailsOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.GroupDetails;
			this.btnGroupDetailsOfm.Click += new System.EventHandler(this.BtnGroupDetails_Click);
			// 
			// btnPositionOfm
			// 
			this.btnPositionOfm.AutoCollapseOnClick = false;
			this.btnPositionOfm.CanCustomize = false;
			this.btnPositionOfm.Name = "btnPositionOfm";
			this.btnPositionOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.Position;
			resources.ApplyResources(this.btnPositionOfm, "btnPositionOfm");
			this.btnPositionOfm.Click += new System.EventHandler(this.BtnPosition_Click);
			// 
			// btnElementLossOfm
			// 
			this.btnElementLossOfm.AutoCollapseOnClick = false;
			this.btnElementLossOfm.CanCustomize = false;
			this.btnElementLossOfm.Name = "btnElementLossOfm";
			this.btnElementLossOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.ElementLoss;
			resources.ApplyResources(this.btnElementLossOfm, "btnElementLossOfm");
			this.btnElementLossOfm.Click += new System.EventHandler(this.BtnElementLoss_Click);
			// 
			// btnReflectanceOfm
			// 
			this.btnReflectanceOfm.AutoCollapseOnClick = false;
			this.btnReflectanceOfm.CanCustomize = false;
			this.btnReflectanceOfm.Name = "btnReflectanceOfm";
			this.btnReflectanceOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.Reflectance;
			resources.ApplyResources(this.btnReflectanceOfm, "btnReflectanceOfm");
			this.btnReflectanceOfm.Click += new System.EventHandler(this.BtnReflectance_Click);
			// 
			// btnHeaderIdentifiersOfm
			// 
			this.btnHeaderIdentifiersOfm.AutoCollapseOnClick = false;
			this.btnHeaderIdentifiersOfm.CanCustomize = false;
			this.btnHeaderIdentifiersOfm.Name = "btnHeaderIdentifiersOfm";
			this.btnHeaderIdentifiersOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.Identifiers;
			resources.ApplyResources(this.btnHeaderIdentifiersOfm, "btnHeaderIdentifiersOfm");
			this.btnHeaderIdentifiersOfm.Click += new System.EventHandler(this.BtnHeaderIdentifiers_Click);
			// 
			// btnHeaderDirectionOfm
			// 
			this.btnHeaderDirectionOfm.AutoCollapseOnClick = false;
			this.btnHeaderDirectionOfm.CanCustomize = false;
			this.btnHeaderDirectionOfm.Name = "btnHeaderDirectionOfm";
			this.btnHeaderDirectionOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.Direction;
			resources.ApplyResources(this.btnHeaderDirectionOfm, "btnHeaderDirectionOfm");
			this.btnHeaderDirectionOfm.Click += new System.EventHandler(this.BtnHeaderDirection_Click);
			// 
			// btnHeaderPFStatusOfm
			// 
			this.btnHeaderPFStatusOfm.AutoCollapseOnClick = false;
			this.btnHeaderPFStatusOfm.CanCustomize = false;
			this.btnHeaderPFStatusOfm.Name = "btnHeaderPFStatusOfm";
			resources.ApplyResources(this.btnHeaderPFStatusOfm, "btnHeaderPFStatusOfm");
			this.btnHeaderPFStatusOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.PassFailStatusString;
			this.btnHeaderPFStatusOfm.Click += new System.EventHandler(this.BtnHeaderPFStatus_Click);
			// 
			// btnHeaderWavelengthOfm
			// 
			this.btnHeaderWavelengthOfm.AutoCollapseOnClick = false;
			this.btnHeaderWavelengthOfm.CanCustomize = false;
			this.btnHeaderWavelengthOfm.Name = "btnHeaderWavelengthOfm";
			this.btnHeaderWavelengthOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.Wavelength;
			resources.ApplyResources(this.btnHeaderWavelengthOfm, "btnHeaderWavelengthOfm");
			this.btnHeaderWavelengthOfm.Click += new System.EventHandler(this.BtnHeaderWavelength_Click);
			// 
			// btnHeaderResultsOfm
			// 
			this.btnHeaderResultsOfm.AutoCollapseOnClick = false;
			this.btnHeaderResultsOfm.CanCustomize = false;
			this.btnHeaderResultsOfm.Name = "btnHeaderResultsOfm";
			this.btnHeaderResultsOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.Results;
			resources.ApplyResources(this.btnHeaderResultsOfm, "btnHeaderResultsOfm");
			this.btnHeaderResultsOfm.Click += new System.EventHandler(this.BtnHeaderResults_Click);
			// 
			// ribbonPanelElementTable
			// 
			this.ribbonPanelElementTable.AutoOverflowEnabled = true;
			this.ribbonPanelElementTable.AutoSizeIncludesTitle = true;
			this.ribbonPanelElementTable.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonPanelElementTable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonPanelElementTable.ContainerControlProcessDialogKey = true;
			this.ribbonPanelElementTable.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.ElementTableRibbonPanel;
			resources.ApplyResources(this.ribbonPanelElementTable, "ribbonPanelElementTable");
			this.ribbonPanelElementTable.DragDropSupport = true;
			this.ribbonPanelElementTable.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
			this.ribbonPanelElementTable.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.displayOptionsItemContainer1Ofm});
			this.ribbonPanelElementTable.ItemSpacing = 10;
			this.ribbonPanelElementTable.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.ribbonPanelElementTable.Name = "ribbonPanelElementTable";
			this.ribbonPanelElementTable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ribbonPanelElementTable.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonPanelElementTable.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonPanelElementTable.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// ofmRibbonTab
			// 
			this.ofmRibbonTab.CanCustomize = false;
			this.ofmRibbonTab.Checked = true;
			this.ofmRibbonTab.Name = "ofmRibbonTab";
			this.ofmRibbonTab.Panel = this.ribbonPanel1;
			resources.ApplyResources(this.ofmRibbonTab, "ofmRibbonTab");
			// 
			// btnChangeElementForOFM
			// 
			this.btnChangeElementForOFM.Size = new System.Drawing.Size(400, 100);
			this.btnChangeElementForOFM.Image = global::Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.btnChangeElement;
			this.btnChangeElementForOFM.Name = "btnChangeElementForOFM";
			this.btnChangeElementForOFM.CanCustomize = true;
			this.btnChangeElementForOFM.Category = resources.GetString("Category_OFMTab");
			this.btnChangeElementForOFM.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.ChangeElementType;
			this.superTooltip1.SetSuperTooltip(this.btnChangeElementForOFM, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnChangeElementForOFM.SuperTooltip"), resources.GetString("btnChangeElementForOFM.SuperTooltip1"), resources.GetString("btnChangeElementForOFM.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnChangeElementForOFM.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnChangeElementForOFM.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnChangeElementForOFM.SuperTooltip5")))));
			this.btnChangeElementForOFM.Click += new System.EventHandler(this.BtnChangeElementForOFM_Click);
			// 
			// displayOptionsItemContainer1Ofm
			// 
			this.displayOptionsItemContainer1Ofm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.displayOptionsItemContainer1Ofm.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
			this.displayOptionsItemContainer1Ofm.ItemSpacing = 5;
			this.displayOptionsItemContainer1Ofm.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.displayOptionsItemContainer1Ofm.Name = "displayOptionsItemContainer1Ofm";
			this.displayOptionsItemContainer1Ofm.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnDisplayOptionsOfm});
			this.displayOptionsItemContainer1Ofm.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.displayOptionsItemContainer1Ofm.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// btnDisplayOptionsOfm
			// 
			this.btnDisplayOptionsOfm.AutoCollapseOnClick = false;
			this.btnDisplayOptionsOfm.AutoExpandOnClick = true;
			this.btnDisplayOptionsOfm.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnDisplayOptionsOfm.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnDisplayOptionsOfm.Name = "btnDisplayOptionsOfm";
			this.btnDisplayOptionsOfm.CanCustomize = true;
			this.btnDisplayOptionsOfm.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.DisplayOptionsText;
			this.btnDisplayOptionsOfm.Category = resources.GetString("Category_OFMTab");
			resources.ApplyResources(this.btnDisplayOptionsOfm, "btnDisplayOptionsOfm");
			this.btnDisplayOptionsOfm.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.displayOptionsItemContainerOfm});
			this.btnDisplayOptionsOfm.PopupShowing += new System.EventHandler(this.BtnDisplayOptionsOFM_PopupShowing);
			// 
			// displayOptionsItemContainerOfm
			// 
			this.displayOptionsItemContainerOfm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.displayOptionsItemContainerOfm.FixedSize = new System.Drawing.Size(310, 148);
			this.displayOptionsItemContainerOfm.Name = "displayOptionsItemContainerOfm";
			this.displayOptionsItemContainerOfm.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.displayOptionElementOptionsContainer,
			this.displayOptionsHeaderOptionsContainer});
			// 
			// displayOptionElementOptionsContainer
			// 
			this.displayOptionElementOptionsContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.displayOptionElementOptionsContainer.FixedSize = new System.Drawing.Size(130, 148);
			this.displayOptionElementOptionsContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.displayOptionElementOptionsContainer.Name = "displayOptionElementOptionsContainer";
			this.displayOptionElementOptionsContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.labelItemElementOptions,
			this.btnElementOfm,
			this.btnGroupDetailsOfm,
			this.btnPositionOfm,
			this.btnElementLossOfm,
			this.btnReflectanceOfm});
			// 
			// displayOptionsHeaderOptionsContainer
			// 
			this.displayOptionsHeaderOptionsContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.displayOptionsHeaderOptionsContainer.FixedSize = new System.Drawing.Size(180, 148);
			this.displayOptionsHeaderOptionsContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.displayOptionsHeaderOptionsContainer.Name = "displayOptionsHeaderOptionsContainer";
			this.displayOptionsHeaderOptionsContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.labelItemHeaderOptions,
			this.btnHeaderIdentifiersOfm,
			this.btnHeaderDirectionOfm,
			this.btnHeaderPFStatusOfm,
			this.btnHeaderWavelengthOfm,
			this.btnHeaderResultsOfm});
			// 
			// measurementItemContainerOfm
			// 
			this.measurementItemContainerOfm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.measurementItemContainerOfm.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
			this.measurementItemContainerOfm.Name = "measurementItemContainerOfm";
			this.measurementItemContainerOfm.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnChangeElementForOFM});
			this.measurementItemContainerOfm.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.measurementItemContainerOfm.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// RibbonTabOfm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ribbon1);
			this.Name = "RibbonTabOfm";
			this.ribbon1.ResumeLayout(false);
			this.ribbon1.PerformLayout();
			this.ResumeLayout(false);
		}

		private DevComponents.DotNetBar.RibbonControl ribbon1;
		public DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
		private DevComponents.DotNetBar.RibbonTabItem ofmRibbonTab;
		private DevComponents.DotNetBar.ButtonItem btnChangeElementForOFM;
		private DevComponents.DotNetBar.SuperTooltip superTooltip1;
		private DevComponents.DotNetBar.ItemContainer measurementItemContainerOfm;
		private DevComponents.DotNetBar.RibbonBar ribbonPanelMeasurementOfm;
		private DevComponents.DotNetBar.ButtonItem btnDisplayOptionsOfm;
		private DevComponents.DotNetBar.ItemContainer displayOptionsItemContainerOfm;
		private DevComponents.DotNetBar.ItemContainer displayOptionsItemContainer1Ofm;
		private DevComponents.DotNetBar.RibbonBar ribbonPanelElementTable;
		private DevComponents.DotNetBar.CheckBoxItem btnElementOfm;
		private DevComponents.DotNetBar.CheckBoxItem btnPositionOfm;
		private DevComponents.DotNetBar.CheckBoxItem btnElementLossOfm;
		private DevComponents.DotNetBar.CheckBoxItem btnReflectanceOfm;
		private DevComponents.DotNetBar.CheckBoxItem btnGroupDetailsOfm;
		private DevComponents.DotNetBar.ItemContainer displayOptionElementOptionsContainer;
		private DevComponents.DotNetBar.ItemContainer displayOptionsHeaderOptionsContainer;
		private DevComponents.DotNetBar.LabelItem labelItemElementOptions;
		private DevComponents.DotNetBar.LabelItem labelItemHeaderOptions;
		private DevComponents.DotNetBar.CheckBoxItem btnHeaderIdentifiersOfm;
		private DevComponents.DotNetBar.CheckBoxItem btnHeaderDirectionOfm;
		private DevComponents.DotNetBar.CheckBoxItem btnHeaderPFStatusOfm;
		private DevComponents.DotNetBar.CheckBoxItem btnHeaderWavelengthOfm;
		private DevComponents.DotNetBar.CheckBoxItem btnHeaderResultsOfm;
	}
}
