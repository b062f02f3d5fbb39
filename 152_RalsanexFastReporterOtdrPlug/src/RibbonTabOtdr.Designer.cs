using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.UI;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using DevComponents.DotNetBar.SuperGrid.Style;
using C1.Win.C1FlexGrid;


namespace Ralsanex.FastReporter.OtdrPlug
{
    public partial class RibbonTabOtdr : UserControl
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonTabOtdr));
            this.qatCustomizeItem1 = new DevComponents.DotNetBar.QatCustomizeItem();
            this.ribbonTabItem1 = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribBarSetting = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer15 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnOTDRSettings = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar9 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnImportExport = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnImportSOR200File = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnExportSORFile = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnExportUnidirFiles = new DevComponents.DotNetBar.ButtonItem();
            this.ribBarToolsGroup = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer16 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnApplyReferenceAsTemplate = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnCreateBidirectionalFiles = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRApplicationReport = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer34 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnLoopbackUnidirectionalFile = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnLoopbackBidirectionalFile = new DevComponents.DotNetBar.ButtonItem();
            this.ribBarMarker = new DevComponents.DotNetBar.RibbonBar();
            this.markersItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.markersItemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnOTDRMarkerFromFile = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnBringAllMarkers = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnLockAll = new DevComponents.DotNetBar.ButtonItem();
            this.markersItemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnLock_aA = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnLockBA = new DevComponents.DotNetBar.ButtonItem();
            this.btnMeasurement = new DevComponents.DotNetBar.ButtonItem();
            this.chb4PointEventLoss = new DevComponents.DotNetBar.CheckBoxItem();
            this.chbABLSALoss = new DevComponents.DotNetBar.CheckBoxItem();
            this.chb2POintSectionAttenuation = new DevComponents.DotNetBar.CheckBoxItem();
            this.chbABLSAAttenutation = new DevComponents.DotNetBar.CheckBoxItem();
            this.chb3PointReflectance = new DevComponents.DotNetBar.CheckBoxItem();
            this.chb3PointmaxReflectance = new DevComponents.DotNetBar.CheckBoxItem();
            this.chbABORL = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribBarYSpacing = new DevComponents.DotNetBar.RibbonBar();
            this.YSpacingItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnActivateYSpacing = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnIncreaseSpacing = new DevComponents.DotNetBar.ButtonItem();
            this.YSpacingItemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnDecreaseSpacing = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnRemoveSpacing = new DevComponents.DotNetBar.ButtonItem();
            this.ribBarZoom = new DevComponents.DotNetBar.RibbonBar();
            this.zoomItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnOTDRZoom100 = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRZoomHorizontal = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRZoomVertical = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRZoomVerticalHorizontal = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRZoomUndoZoom = new DevComponents.DotNetBar.ButtonItem();
            this.zoomItemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnOTDRManualZoomfromFile = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRZoomEventSplice = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRZoomEventReflectance = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRZoom4Markers = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDREventFromFile = new DevComponents.DotNetBar.ButtonItem();
            this.ribBarEvent = new DevComponents.DotNetBar.RibbonBar();
            this.eventItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnOTDRSetSpanStart = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRSetSpanEnd = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRAddEvent = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRDeleteEvent = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRChangeEventType = new DevComponents.DotNetBar.ButtonItem();
            this.eventItemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnOTDRProperties = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRModifyEventMarker = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRAddEventWithMarkerA = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRAddEventWithAllMarker = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRAddToOtherMeasurment = new DevComponents.DotNetBar.ButtonItem();
            this.ribBarShowHideDetails = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer19 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnShowHideDetails = new DevComponents.DotNetBar.ButtonItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.pnlShowHideEvent = new DevComponents.DotNetBar.PanelEx();
            this.chbShowHideRelativeTOReference = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideFailedEvents = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpShowHideSections = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbShwoHideSectionlengthCoulmn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideAttenuationColumn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideSectionLossColumn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideBidirDetails = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideSections = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideEvents = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpShowHideEvents = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbShowHideBtoAPositionfromB = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideEventTypeAsImage = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideEventTypeAsText = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.line3 = new DevComponents.DotNetBar.Controls.Line();
            this.chbShowHideSpanStartEndEvents = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideMacrobends = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.line2 = new DevComponents.DotNetBar.Controls.Line();
            this.chbShowHideMergeDetails = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHidePositionColumn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideReflectanceColumn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideLossColumn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbQuickEventChange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.line1 = new DevComponents.DotNetBar.Controls.Line();
            this.grpShowHideStatistics = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbShowHideFiberStatistics = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideEventStatistics = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpShowHideHeaders = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbShowHideDirection = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideWavelength = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHidePassFailStatus = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowHideFiberId = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ribBarMeasurment = new DevComponents.DotNetBar.RibbonBar();
            this.otdrMeasurementItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.otdrMeasurementItemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnOTDRAnalyze = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRAutoTemplate = new DevComponents.DotNetBar.ButtonItem();
            this.otdrMeasurementItemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnOTDRIORByDistance = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRSpanByDistance = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.otdrViewItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnOTDRGraphicView = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRLinearView = new DevComponents.DotNetBar.ButtonItem();
            this.otdrViewItemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnGraphOptions = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnOTDRDisplayVirtualBDR = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribBtnOTDRDisplayCableView = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribBtnOTDRSectionLength = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribBtnOTDROutsideSpans = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribBtnOTDRMarkers = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribBtnOTDRInvertBAAxis = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribTabOTDR = new DevComponents.DotNetBar.RibbonTabItem();
            this.qatCustomizeItem2 = new DevComponents.DotNetBar.QatCustomizeItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.buttonItem34 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonControl1.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.pnlShowHideEvent.SuspendLayout();
            this.grpShowHideSections.SuspendLayout();
            this.grpShowHideEvents.SuspendLayout();
            this.grpShowHideStatistics.SuspendLayout();
            this.grpShowHideHeaders.SuspendLayout();
            this.SuspendLayout();
            // 
            // qatCustomizeItem1
            // 
            this.qatCustomizeItem1.Name = "qatCustomizeItem1";
            // 
            // ribbonTabItem1
            // 
            this.ribbonTabItem1.Name = "ribbonTabItem1";
            resources.ApplyResources(this.ribbonTabItem1, "ribbonTabItem1");
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.ribbonControl1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonControl1.Controls.Add(this.ribbonPanel1);
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.ForeColor = System.Drawing.Color.Black;
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribTabOTDR});
            this.ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.qatCustomizeItem2});
            this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonControl1.SystemText.MaximizeRibbonText = resources.GetString("ribbonControl1.SystemText.MaximizeRibbonText");
            this.ribbonControl1.SystemText.MinimizeRibbonText = resources.GetString("ribbonControl1.SystemText.MinimizeRibbonText");
            this.ribbonControl1.SystemText.QatAddItemText = resources.GetString("ribbonControl1.SystemText.QatAddItemText");
            this.ribbonControl1.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonControl1.SystemText.QatCustomizeMenuLabel");
            this.ribbonControl1.SystemText.QatCustomizeText = resources.GetString("ribbonControl1.SystemText.QatCustomizeText");
            this.ribbonControl1.SystemText.QatDialogAddButton = resources.GetString("ribbonControl1.SystemText.QatDialogAddButton");
            this.ribbonControl1.SystemText.QatDialogCancelButton = resources.GetString("ribbonControl1.SystemText.QatDialogCancelButton");
            this.ribbonControl1.SystemText.QatDialogCaption = resources.GetString("ribbonControl1.SystemText.QatDialogCaption");
            this.ribbonControl1.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbonControl1.SystemText.QatDialogCategoriesLabel");
            this.ribbonControl1.SystemText.QatDialogOkButton = resources.GetString("ribbonControl1.SystemText.QatDialogOkButton");
            this.ribbonControl1.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbonControl1.SystemText.QatDialogPlacementCheckbox");
            this.ribbonControl1.SystemText.QatDialogRemoveButton = resources.GetString("ribbonControl1.SystemText.QatDialogRemoveButton");
            this.ribbonControl1.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbonControl1.SystemText.QatPlaceAboveRibbonText");
            this.ribbonControl1.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbonControl1.SystemText.QatPlaceBelowRibbonText");
            this.ribbonControl1.SystemText.QatRemoveItemText = resources.GetString("ribbonControl1.SystemText.QatRemoveItemText");
            this.ribbonControl1.TabGroupHeight = 14;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel1.Controls.Add(this.ribBarSetting);
            this.ribbonPanel1.Controls.Add(this.ribbonBar9);
            this.ribbonPanel1.Controls.Add(this.ribBarToolsGroup);
            this.ribbonPanel1.Controls.Add(this.ribBarMarker);
            this.ribbonPanel1.Controls.Add(this.ribBarYSpacing);
            this.ribbonPanel1.Controls.Add(this.ribBarZoom);
            this.ribbonPanel1.Controls.Add(this.ribBarEvent);
            this.ribbonPanel1.Controls.Add(this.ribBarShowHideDetails);
            this.ribbonPanel1.Controls.Add(this.ribBarMeasurment);
            this.ribbonPanel1.Controls.Add(this.ribbonBar1);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            // 
            // 
            // 
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.Click += new System.EventHandler(this.ribbonPanel1_Click);
            // 
            // ribBarSetting
            // 
            this.ribBarSetting.AutoOverflowEnabled = true;
            this.ribBarSetting.AutoSizeIncludesTitle = true;
            // 
            // 
            // 
            this.ribBarSetting.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribBarSetting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarSetting.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribBarSetting, "ribBarSetting");
            this.ribBarSetting.DragDropSupport = true;
            this.ribBarSetting.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribBarSetting.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer15});
            this.ribBarSetting.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribBarSetting.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribBarSetting.Name = "ribBarSetting";
            this.ribBarSetting.OverflowButtonImage = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Settings;
            this.ribBarSetting.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribBarSetting.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarSetting.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarSetting.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribBarSetting.Click += new System.EventHandler(this.ribBarSetting_Click);
            // 
            // itemContainer15
            // 
            // 
            // 
            // 
            this.itemContainer15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer15.Name = "itemContainer15";
            this.itemContainer15.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnOTDRSettings});
            // 
            // 
            // 
            this.itemContainer15.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribBtnOTDRSettings
            // 
            this.ribBtnOTDRSettings.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Settings;
            this.ribBtnOTDRSettings.Name = "ribBtnOTDRSettings";
            this.ribBtnOTDRSettings.Stretch = true;
            this.ribBtnOTDRSettings.CanCustomize = true;
            this.ribBtnOTDRSettings.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRSettings.Text = resources.GetString("ribBtnOTDRSettings.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRSettings, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRSettings.SuperTooltip"), resources.GetString("ribBtnOTDRSettings.SuperTooltip1"), resources.GetString("ribBtnOTDRSettings.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRSettings.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRSettings.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRSettings.SuperTooltip5")))));
            this.ribBtnOTDRSettings.Click += new System.EventHandler(this.ribBtnOTDRSettings_Click);
            // 
            // ribbonBar9
            // 
            this.ribbonBar9.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar9.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar9.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar9, "ribbonBar9");
            this.ribbonBar9.DragDropSupport = true;
            this.ribbonBar9.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBar9.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2});
            this.ribbonBar9.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar9.Name = "ribbonBar9";
            this.ribbonBar9.OverflowButtonImage = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ExportImport;
            this.ribbonBar9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar9.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar9.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar9.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonBar9.Click += new System.EventHandler(this.ribbonBar9_Click);
            // 
            // itemContainer2
            // 
            // 
            // 
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.BackgroundStyle.PaddingLeft = 2;
            this.itemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnImportExport});
            // 
            // 
            // 
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribBtnImportExport
            // 
            this.ribBtnImportExport.AutoCollapseOnClick = false;
            this.ribBtnImportExport.AutoExpandOnClick = true;
            this.ribBtnImportExport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribBtnImportExport.CanCustomize = false;
            this.ribBtnImportExport.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ExportImport;
            this.ribBtnImportExport.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribBtnImportExport.Name = "ribBtnImportExport";
            resources.ApplyResources(this.ribBtnImportExport, "ribBtnImportExport");
            this.ribBtnImportExport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnImportSOR200File,
            this.ribBtnExportUnidirFiles,
            this.ribBtnExportSORFile});
            this.ribBtnImportExport.SubItemsExpandWidth = 15;
            // 
            // ribBtnImportSOR200File
            // 
            this.ribBtnImportSOR200File.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribBtnImportSOR200File.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Ribbon_Import_32___Small1;
            this.ribBtnImportSOR200File.Name = "ribBtnImportSOR200File";
            this.ribBtnImportSOR200File.PopupSide = DevComponents.DotNetBar.ePopupSide.Right;
            this.ribBtnImportSOR200File.CanCustomize = true;
            this.ribBtnImportSOR200File.Category = resources.GetString("Category_OTDRTab");
            this.superTooltip1.SetSuperTooltip(this.ribBtnImportSOR200File, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnImportSOR200File.SuperTooltip"), resources.GetString("ribBtnImportSOR200File.SuperTooltip1"), resources.GetString("ribBtnImportSOR200File.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnImportSOR200File.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnImportSOR200File.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnImportSOR200File.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnImportSOR200File, "ribBtnImportSOR200File");
            this.ribBtnImportSOR200File.Click += new System.EventHandler(this.ribBtnImportSOR200File_Click);
            // 
            // ribBtnExportUnidirFiles
            // 
            this.ribBtnExportUnidirFiles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribBtnExportUnidirFiles.Enabled = false;
            this.ribBtnExportUnidirFiles.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Export_Otdr_Unidir_File;
            this.ribBtnExportUnidirFiles.Name = "ribBtnExportUnidirFiles";
            this.ribBtnExportUnidirFiles.PopupSide = DevComponents.DotNetBar.ePopupSide.Right;
            this.ribBtnExportUnidirFiles.CanCustomize = true;
            this.ribBtnExportUnidirFiles.Category = resources.GetString("Category_OTDRTab");
            this.superTooltip1.SetSuperTooltip(this.ribBtnExportUnidirFiles, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnExportUnidirFiles.SuperTooltip"), resources.GetString("ribBtnExportUnidirFiles.SuperTooltip1"), resources.GetString("ribBtnExportUnidirFiles.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnExportUnidirFiles.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnExportUnidirFiles.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnExportUnidirFiles.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnExportUnidirFiles, "ribBtnExportUnidirFiles");
            this.ribBtnExportUnidirFiles.Click += new System.EventHandler(this.ribBtnExportUniDirFiles_Click);
            // 
            // ribBtnExportSORFile
            // 
            this.ribBtnExportSORFile.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribBtnExportSORFile.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Ribbon_Export_32___Small1;
            this.ribBtnExportSORFile.Name = "ribBtnExportSORFile";
            this.ribBtnExportSORFile.PopupSide = DevComponents.DotNetBar.ePopupSide.Right;
            this.ribBtnExportSORFile.CanCustomize = true;
            this.ribBtnExportSORFile.Category = resources.GetString("Category_OTDRTab");
            this.superTooltip1.SetSuperTooltip(this.ribBtnExportSORFile, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnExportSORFile.SuperTooltip"), resources.GetString("ribBtnExportSORFile.SuperTooltip1"), resources.GetString("ribBtnExportSORFile.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnExportSORFile.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnExportSORFile.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnExportSORFile.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnExportSORFile, "ribBtnExportSORFile");
            this.ribBtnExportSORFile.Click += new System.EventHandler(this.ribBtnExportSORFile_Click);
            // 
            // ribBarToolsGroup
            // 
            this.ribBarToolsGroup.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribBarToolsGroup.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribBarToolsGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarToolsGroup.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribBarToolsGroup, "ribBarToolsGroup");
            this.ribBarToolsGroup.DragDropSupport = true;
            this.ribBarToolsGroup.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribBarToolsGroup.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer16,
            this.itemContainer34});
            this.ribBarToolsGroup.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribBarToolsGroup.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribBarToolsGroup.Name = "ribBarToolsGroup";
            this.ribBarToolsGroup.OverflowButtonImage = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Tool_25;
            this.ribBarToolsGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribBarToolsGroup.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarToolsGroup.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarToolsGroup.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribBarToolsGroup.Click += new System.EventHandler(this.ribBarToolsGroup_Click);
            // 
            // itemContainer16
            // 
            // 
            // 
            // 
            this.itemContainer16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer16.BackgroundStyle.PaddingRight = 10;
            this.itemContainer16.Name = "itemContainer16";
            this.itemContainer16.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnApplyReferenceAsTemplate,
            this.ribBtnCreateBidirectionalFiles,
            this.ribBtnOTDRApplicationReport});
            // 
            // 
            // 
            this.itemContainer16.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribBtnApplyReferenceAsTemplate
            // 
            this.ribBtnApplyReferenceAsTemplate.Enabled = false;
            this.ribBtnApplyReferenceAsTemplate.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.reference_as_template;
            this.ribBtnApplyReferenceAsTemplate.Name = "ribBtnApplyReferenceAsTemplate";
            this.ribBtnApplyReferenceAsTemplate.CanCustomize = true;
            this.ribBtnApplyReferenceAsTemplate.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnApplyReferenceAsTemplate.Text = resources.GetString("ribBtnApplyReferenceAsTemplate.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnApplyReferenceAsTemplate, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnApplyReferenceAsTemplate.SuperTooltip"), resources.GetString("ribBtnApplyReferenceAsTemplate.SuperTooltip1"), resources.GetString("ribBtnApplyReferenceAsTemplate.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnApplyReferenceAsTemplate.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnApplyReferenceAsTemplate.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnApplyReferenceAsTemplate.SuperTooltip5")))));
            this.ribBtnApplyReferenceAsTemplate.Click += new System.EventHandler(this.ribBtnApplyReferenceAsTemplate_Click);
            // 
            // ribBtnCreateBidirectionalFiles
            // 
            this.ribBtnCreateBidirectionalFiles.AutoCheckOnClick = true;
            this.ribBtnCreateBidirectionalFiles.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Bidir;
            this.ribBtnCreateBidirectionalFiles.Name = "ribBtnCreateBidirectionalFiles";
            this.ribBtnCreateBidirectionalFiles.CanCustomize = true;
            this.ribBtnCreateBidirectionalFiles.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnCreateBidirectionalFiles.Text = resources.GetString("ribBtnCreateBidirectionalFiles.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnCreateBidirectionalFiles, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnCreateBidirectionalFiles.SuperTooltip"), resources.GetString("ribBtnCreateBidirectionalFiles.SuperTooltip1"), resources.GetString("ribBtnCreateBidirectionalFiles.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnCreateBidirectionalFiles.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnCreateBidirectionalFiles.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnCreateBidirectionalFiles.SuperTooltip5")))));
            this.ribBtnCreateBidirectionalFiles.Click += new System.EventHandler(this.ribBtnCreateBidirectionalFiles_Click);
            // 
            // ribBtnOTDRApplicationReport
            // 
            this.ribBtnOTDRApplicationReport.Enabled = false;
            this.ribBtnOTDRApplicationReport.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.OTDRReport;
            this.ribBtnOTDRApplicationReport.Name = "ribBtnOTDRApplicationReport";
            this.ribBtnOTDRApplicationReport.CanCustomize = true;
            this.ribBtnOTDRApplicationReport.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRApplicationReport.Text = resources.GetString("ribBtnOTDRApplicationReport.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRApplicationReport, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRApplicationReport.SuperTooltip"), resources.GetString("ribBtnOTDRApplicationReport.SuperTooltip1"), resources.GetString("ribBtnOTDRApplicationReport.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRApplicationReport.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRApplicationReport.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRApplicationReport.SuperTooltip5")))));
            this.ribBtnOTDRApplicationReport.Click += new System.EventHandler(this.ribBtnOTDRApplicationReport_Click);
            // 
            // itemContainer34
            // 
            // 
            // 
            // 
            this.itemContainer34.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer34.Name = "itemContainer34";
            this.itemContainer34.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnLoopbackUnidirectionalFile,
            this.ribBtnLoopbackBidirectionalFile});
            // 
            // 
            // 
            this.itemContainer34.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribBtnLoopbackUnidirectionalFile
            // 
            this.ribBtnLoopbackUnidirectionalFile.Enabled = false;
            this.ribBtnLoopbackUnidirectionalFile.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.LoopbackUnidir;
            this.ribBtnLoopbackUnidirectionalFile.Name = "ribBtnLoopbackUnidirectionalFile";
            this.ribBtnLoopbackUnidirectionalFile.CanCustomize = true;
            this.ribBtnLoopbackUnidirectionalFile.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnLoopbackUnidirectionalFile.Text = resources.GetString("ribBtnLoopbackUnidirectionalFile.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnLoopbackUnidirectionalFile, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnLoopbackUnidirectionalFile.SuperTooltip"), resources.GetString("ribBtnLoopbackUnidirectionalFile.SuperTooltip1"), resources.GetString("ribBtnLoopbackUnidirectionalFile.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnLoopbackUnidirectionalFile.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnLoopbackUnidirectionalFile.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnLoopbackUnidirectionalFile.SuperTooltip5")))));
            this.ribBtnLoopbackUnidirectionalFile.Click += new System.EventHandler(this.ribBtnLoopbackUnidirectionalFile_Click);
            // 
            // ribBtnLoopbackBidirectionalFile
            // 
            this.ribBtnLoopbackBidirectionalFile.Enabled = false;
            this.ribBtnLoopbackBidirectionalFile.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.LoopbackBidir;
            this.ribBtnLoopbackBidirectionalFile.Name = "ribBtnLoopbackBidirectionalFile";
            this.ribBtnLoopbackBidirectionalFile.CanCustomize = true;
            this.ribBtnLoopbackBidirectionalFile.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnLoopbackBidirectionalFile.Text = resources.GetString("ribBtnLoopbackBidirectionalFile.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnLoopbackBidirectionalFile, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnLoopbackBidirectionalFile.SuperTooltip"), resources.GetString("ribBtnLoopbackBidirectionalFile.SuperTooltip1"), resources.GetString("ribBtnLoopbackBidirectionalFile.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnLoopbackBidirectionalFile.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnLoopbackBidirectionalFile.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnLoopbackBidirectionalFile.SuperTooltip5")))));
            this.ribBtnLoopbackBidirectionalFile.Click += new System.EventHandler(this.ribBtnLoopbackBidirectionalFile_Click);
            // 
            // ribBarMarker
            // 
            this.ribBarMarker.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribBarMarker.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribBarMarker.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarMarker.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribBarMarker, "ribBarMarker");
            this.ribBarMarker.DragDropSupport = true;
            this.ribBarMarker.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribBarMarker.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.markersItemContainer1});
            this.ribBarMarker.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribBarMarker.Name = "ribBarMarker";
            this.ribBarMarker.OverflowButtonImage = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.BringMarkers_Normal;
            this.ribBarMarker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribBarMarker.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarMarker.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarMarker.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribBarMarker.Click += new System.EventHandler(this.ribBarMarker_Click);
            this.ribBarMarker.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            // 
            // markersItemContainer1
            // 
            // 
            // 
            // 
            this.markersItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.markersItemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.markersItemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.markersItemContainer1.Name = "markersItemContainer1";
            this.markersItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.markersItemContainer2,
            this.markersItemContainer3});
            // 
            // 
            // 
            this.markersItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.markersItemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // markersItemContainer2
            // 
            // 
            // 
            // 
            this.markersItemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.markersItemContainer2.Name = "markersItemContainer2";
            this.markersItemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnOTDRMarkerFromFile,
            this.ribBtnBringAllMarkers,
            this.ribBtnLockAll});
            // 
            // 
            // 
            this.markersItemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribBtnOTDRMarkerFromFile
            // 
            this.ribBtnOTDRMarkerFromFile.Enabled = false;
            this.ribBtnOTDRMarkerFromFile.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ButtonMarkerFromFile;
            this.ribBtnOTDRMarkerFromFile.Name = "ribBtnOTDRMarkerFromFile";
            this.ribBtnOTDRMarkerFromFile.CanCustomize = true;
            this.ribBtnOTDRMarkerFromFile.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRMarkerFromFile.Text = resources.GetString("ribBtnOTDRMarkerFromFile.Text");
            this.ribBtnOTDRMarkerFromFile.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRMarkerFromFile, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRMarkerFromFile.SuperTooltip"), resources.GetString("ribBtnOTDRMarkerFromFile.SuperTooltip1"), resources.GetString("ribBtnOTDRMarkerFromFile.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRMarkerFromFile.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRMarkerFromFile.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRMarkerFromFile.SuperTooltip5")))));
            this.ribBtnOTDRMarkerFromFile.Click += new System.EventHandler(this.ribBtnOTDRMarkerFromFile_Click);
            // 
            // ribBtnBringAllMarkers
            // 
            this.ribBtnBringAllMarkers.Enabled = false;
            this.ribBtnBringAllMarkers.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.BringMarkers_Normal;
            this.ribBtnBringAllMarkers.Name = "ribBtnBringAllMarkers";
            this.ribBtnBringAllMarkers.CanCustomize = true;
            this.ribBtnBringAllMarkers.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnBringAllMarkers.Text = resources.GetString("ribBtnBringAllMarkers.Text");
            this.ribBtnBringAllMarkers.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnBringAllMarkers, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnBringAllMarkers.SuperTooltip"), resources.GetString("ribBtnBringAllMarkers.SuperTooltip1"), resources.GetString("ribBtnBringAllMarkers.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnBringAllMarkers.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnBringAllMarkers.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnBringAllMarkers.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnBringAllMarkers, "ribBtnBringAllMarkers");
            this.ribBtnBringAllMarkers.Click += new System.EventHandler(this.ribBtnBringAllMarkers_Click);
            // 
            // ribBtnLockAll
            // 
            this.ribBtnLockAll.AutoCheckOnClick = true;
            this.ribBtnLockAll.Enabled = false;
            this.ribBtnLockAll.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Lock;
            this.ribBtnLockAll.Name = "ribBtnLockAll";
            this.ribBtnLockAll.CanCustomize = true;
            this.ribBtnLockAll.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnLockAll.Text = resources.GetString("ribBtnLockAll.Text");
            this.ribBtnLockAll.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnLockAll, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnLockAll.SuperTooltip"), resources.GetString("ribBtnLockAll.SuperTooltip1"), resources.GetString("ribBtnLockAll.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnLockAll.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnLockAll.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnLockAll.SuperTooltip5")))));
            this.ribBtnLockAll.Click += new System.EventHandler(this.ribBtnLockAll_Click);
            // 
            // markersItemContainer3
            // 
            // 
            // 
            // 
            this.markersItemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.markersItemContainer3.Name = "markersItemContainer3";
            this.markersItemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnLock_aA,
            this.ribBtnLockBA,
            this.btnMeasurement});
            // 
            // 
            // 
            this.markersItemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribBtnLock_aA
            // 
            this.ribBtnLock_aA.AutoCheckOnClick = true;
            this.ribBtnLock_aA.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Lock_aA;
            this.ribBtnLock_aA.Name = "ribBtnLock_aA";
            this.ribBtnLock_aA.CanCustomize = true;
            this.ribBtnLock_aA.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnLock_aA.Text = resources.GetString("ribBtnLock_aA.Text");
            this.ribBtnLock_aA.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnLock_aA, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnLock_aA.SuperTooltip"), resources.GetString("ribBtnLock_aA.SuperTooltip1"), resources.GetString("ribBtnLock_aA.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnLock_aA.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnLock_aA.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnLock_aA.SuperTooltip5")))));
            this.ribBtnLock_aA.Click += new System.EventHandler(this.ribBtnLock_aA_Click);
            // 
            // ribBtnLockBA
            // 
            this.ribBtnLockBA.AutoCheckOnClick = true;
            this.ribBtnLockBA.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Lock_Bb;
            this.ribBtnLockBA.Name = "ribBtnLockBA";
            this.ribBtnLockBA.CanCustomize = true;
            this.ribBtnLockBA.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnLockBA.Text = resources.GetString("ribBtnLockBA.Text");
            this.ribBtnLockBA.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnLockBA, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnLockBA.SuperTooltip"), resources.GetString("ribBtnLockBA.SuperTooltip1"), resources.GetString("ribBtnLockBA.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnLockBA.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnLockBA.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnLockBA.SuperTooltip5")))));
            this.ribBtnLockBA.Click += new System.EventHandler(this.ribBtnLockBA_Click);
            // 
            // btnMeasurement
            // 
            this.btnMeasurement.AutoCollapseOnClick = false;
            this.btnMeasurement.AutoExpandOnClick = true;
            resources.ApplyResources(this.btnMeasurement, "btnMeasurement");
            this.btnMeasurement.CanCustomize = true;
            this.btnMeasurement.Category = resources.GetString("Category_OTDRTab");
            this.btnMeasurement.Enabled = false;
            this.btnMeasurement.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Measurements;
            this.btnMeasurement.Name = "btnMeasurement";
            this.btnMeasurement.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.chb4PointEventLoss,
            this.chbABLSALoss,
            this.chb2POintSectionAttenuation,
            this.chbABLSAAttenutation,
            this.chb3PointReflectance,
            this.chb3PointmaxReflectance,
            this.chbABORL});
            this.superTooltip1.SetSuperTooltip(this.btnMeasurement, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnMeasurement.SuperTooltip"), resources.GetString("btnMeasurement.SuperTooltip1"), resources.GetString("btnMeasurement.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnMeasurement.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnMeasurement.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnMeasurement.SuperTooltip5")))));
            // 
            // chb4PointEventLoss
            // 
            this.chb4PointEventLoss.CanCustomize = false;
            this.chb4PointEventLoss.Name = "chb4PointEventLoss";
            resources.ApplyResources(this.chb4PointEventLoss, "chb4PointEventLoss");
            this.chb4PointEventLoss.Click += new System.EventHandler(this.chb4PointEventLoss_Click);
            // 
            // chbABLSALoss
            // 
            this.chbABLSALoss.CanCustomize = false;
            this.chbABLSALoss.Name = "chbABLSALoss";
            resources.ApplyResources(this.chbABLSALoss, "chbABLSALoss");
            this.chbABLSALoss.Click += new System.EventHandler(this.chbAbLsaLoss_Click);
            // 
            // chb2POintSectionAttenuation
            // 
            this.chb2POintSectionAttenuation.CanCustomize = false;
            this.chb2POintSectionAttenuation.Name = "chb2POintSectionAttenuation";
            resources.ApplyResources(this.chb2POintSectionAttenuation, "chb2POintSectionAttenuation");
            this.chb2POintSectionAttenuation.Click += new System.EventHandler(this.chb2PointSectionAttenuation_Click);
            // 
            // chbABLSAAttenutation
            // 
            this.chbABLSAAttenutation.CanCustomize = false;
            this.chbABLSAAttenutation.Name = "chbABLSAAttenutation";
            resources.ApplyResources(this.chbABLSAAttenutation, "chbABLSAAttenutation");
            this.chbABLSAAttenutation.Click += new System.EventHandler(this.chbAbLsaAttenuation_Click);
            // 
            // chb3PointReflectance
            // 
            this.chb3PointReflectance.CanCustomize = false;
            this.chb3PointReflectance.Name = "chb3PointReflectance";
            resources.ApplyResources(this.chb3PointReflectance, "chb3PointReflectance");
            this.chb3PointReflectance.Click += new System.EventHandler(this.chb3PointReflectance_Click);
            // 
            // chb3PointmaxReflectance
            // 
            this.chb3PointmaxReflectance.CanCustomize = false;
            this.chb3PointmaxReflectance.Name = "chb3PointmaxReflectance";
            resources.ApplyResources(this.chb3PointmaxReflectance, "chb3PointmaxReflectance");
            this.chb3PointmaxReflectance.Click += new System.EventHandler(this.chb3PointMaxReflectance_Click);
            // 
            // chbABORL
            // 
            this.chbABORL.CanCustomize = false;
            this.chbABORL.Name = "chbABORL";
            resources.ApplyResources(this.chbABORL, "chbABORL");
            this.chbABORL.Click += new System.EventHandler(this.chbAbOrl_Click);
            // 
            // ribBarYSpacing
            // 
            this.ribBarYSpacing.AutoOverflowEnabled = false;
            this.ribBarYSpacing.AutoSizeIncludesTitle = true;
            // 
            // 
            // 
            this.ribBarYSpacing.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribBarYSpacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarYSpacing.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribBarYSpacing, "ribBarYSpacing");
            this.ribBarYSpacing.DragDropSupport = true;
            this.ribBarYSpacing.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribBarYSpacing.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.YSpacingItemContainer1,
            this.YSpacingItemContainer2});
            this.ribBarYSpacing.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribBarYSpacing.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribBarYSpacing.Name = "ribBarYSpacing";
            this.ribBarYSpacing.OverflowButtonImage = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.YSpaceRed_48;
            this.ribBarYSpacing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribBarYSpacing.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarYSpacing.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarYSpacing.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribBarYSpacing.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.ribBarYSpacing.Click += new System.EventHandler(this.ribBarYSpacing_Click);
            // 
            // YSpacingItemContainer1
            // 
            // 
            // 
            // 
            this.YSpacingItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.YSpacingItemContainer1.Name = "YSpacingItemContainer1";
            this.YSpacingItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnActivateYSpacing,
            this.ribBtnIncreaseSpacing});
            // 
            // 
            // 
            this.YSpacingItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribBtnActivateYSpacing
            // 
            this.ribBtnActivateYSpacing.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.YSpaceBlack;
            this.ribBtnActivateYSpacing.Name = "ribBtnActivateYSpacing";
            this.ribBtnActivateYSpacing.CanCustomize = true;
            this.ribBtnActivateYSpacing.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnActivateYSpacing.Text = resources.GetString("ribBtnActivateYSpacing.Text");
            this.ribBtnActivateYSpacing.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnActivateYSpacing, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnActivateYSpacing.SuperTooltip"), resources.GetString("ribBtnActivateYSpacing.SuperTooltip1"), resources.GetString("ribBtnActivateYSpacing.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnActivateYSpacing.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnActivateYSpacing.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnActivateYSpacing.SuperTooltip5")))));
            this.ribBtnActivateYSpacing.Click += new System.EventHandler(this.ribBtnActivateYSpacing_Click);
            // 
            // ribBtnIncreaseSpacing
            // 
            this.ribBtnIncreaseSpacing.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Increase_YSpacing_Image;
            this.ribBtnIncreaseSpacing.Name = "ribBtnIncreaseSpacing";
            this.ribBtnIncreaseSpacing.CanCustomize = true;
            this.ribBtnIncreaseSpacing.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnIncreaseSpacing.Text = resources.GetString("ribBtnIncreaseSpacing.Text");
            this.ribBtnIncreaseSpacing.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnIncreaseSpacing, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnIncreaseSpacing.SuperTooltip"), resources.GetString("ribBtnIncreaseSpacing.SuperTooltip1"), resources.GetString("ribBtnIncreaseSpacing.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnIncreaseSpacing.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnIncreaseSpacing.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnIncreaseSpacing.SuperTooltip5")))));
            this.ribBtnIncreaseSpacing.Click += new System.EventHandler(this.ribBtnIncreaseSpacing_Click);
            // 
            // YSpacingItemContainer2
            // 
            // 
            // 
            // 
            this.YSpacingItemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.YSpacingItemContainer2.Name = "YSpacingItemContainer2";
            this.YSpacingItemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnDecreaseSpacing,
            this.ribBtnRemoveSpacing});
            // 
            // 
            // 
            this.YSpacingItemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribBtnDecreaseSpacing
            // 
            this.ribBtnDecreaseSpacing.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Decrease_YSpacing_Image;
            this.ribBtnDecreaseSpacing.Name = "ribBtnDecreaseSpacing";
            this.ribBtnDecreaseSpacing.CanCustomize = true;
            this.ribBtnDecreaseSpacing.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnDecreaseSpacing.Text = resources.GetString("ribBtnDecreaseSpacing.Text");
            this.ribBtnDecreaseSpacing.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnDecreaseSpacing, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnDecreaseSpacing.SuperTooltip"), resources.GetString("ribBtnDecreaseSpacing.SuperTooltip1"), resources.GetString("ribBtnDecreaseSpacing.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnDecreaseSpacing.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnDecreaseSpacing.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnDecreaseSpacing.SuperTooltip5")))));
            this.ribBtnDecreaseSpacing.Click += new System.EventHandler(this.ribBtnDecreaseSpacing_Click);
            // 
            // ribBtnRemoveSpacing
            // 
            this.ribBtnRemoveSpacing.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Remove_YSpacing_Image;
            this.ribBtnRemoveSpacing.Name = "ribBtnRemoveSpacing";
            this.ribBtnRemoveSpacing.CanCustomize = true;
            this.ribBtnRemoveSpacing.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnRemoveSpacing.Text = resources.GetString("ribBtnRemoveSpacing.Text");
            this.ribBtnRemoveSpacing.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnRemoveSpacing, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnRemoveSpacing.SuperTooltip"), resources.GetString("ribBtnRemoveSpacing.SuperTooltip1"), resources.GetString("ribBtnRemoveSpacing.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnRemoveSpacing.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnRemoveSpacing.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnRemoveSpacing.SuperTooltip5")))));
            this.ribBtnRemoveSpacing.Click += new System.EventHandler(this.ribBtnRemoveSpacing_Click);
            // 
            // ribBarZoom
            // 
            this.ribBarZoom.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribBarZoom.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribBarZoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarZoom.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribBarZoom, "ribBarZoom");
            this.ribBarZoom.DragDropSupport = true;
            this.ribBarZoom.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribBarZoom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.zoomItemContainer1,
            this.zoomItemContainer2});
            this.ribBarZoom.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribBarZoom.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribBarZoom.Name = "ribBarZoom";
            this.ribBarZoom.OverflowButtonImage = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Zoom;
            this.ribBarZoom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribBarZoom.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarZoom.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarZoom.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribBarZoom.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.ribBarZoom.Click += new System.EventHandler(this.ribBarZoom_Click);
            // 
            // zoomItemContainer1
            // 
            // 
            // 
            // 
            this.zoomItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.zoomItemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.zoomItemContainer1.Name = "zoomItemContainer1";
            this.zoomItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnOTDRZoom100,
            this.ribBtnOTDRZoomHorizontal,
            this.ribBtnOTDRZoomVertical,
            this.ribBtnOTDRZoomVerticalHorizontal,
            this.ribBtnOTDRZoomUndoZoom});
            // 
            // 
            // 
            this.zoomItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.zoomItemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribBtnOTDRZoom100
            // 
            this.ribBtnOTDRZoom100.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ZoomNormal_15;
            this.ribBtnOTDRZoom100.Name = "ribBtnOTDRZoom100";
            this.ribBtnOTDRZoom100.Tag = "ButtonZoom100";
            this.ribBtnOTDRZoom100.CanCustomize = true;
            this.ribBtnOTDRZoom100.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRZoom100.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRZoom100, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRZoom100.SuperTooltip"), resources.GetString("ribBtnOTDRZoom100.SuperTooltip1"), resources.GetString("ribBtnOTDRZoom100.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoom100.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoom100.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRZoom100.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDRZoom100, "ribBtnOTDRZoom100");
            this.ribBtnOTDRZoom100.Click += new System.EventHandler(this.RibBtnOTDRZoom100_Click);
            // 
            // ribBtnOTDRZoomHorizontal
            // 
            this.ribBtnOTDRZoomHorizontal.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Horizontal_15;
            this.ribBtnOTDRZoomHorizontal.Name = "ribBtnOTDRZoomHorizontal";
            this.ribBtnOTDRZoomHorizontal.Tag = "ButtonHorizontalZoom";
            this.ribBtnOTDRZoomHorizontal.CanCustomize = true;
            this.ribBtnOTDRZoomHorizontal.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRZoomHorizontal.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRZoomHorizontal, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRZoomHorizontal.SuperTooltip"), resources.GetString("ribBtnOTDRZoomHorizontal.SuperTooltip1"), resources.GetString("ribBtnOTDRZoomHorizontal.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomHorizontal.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomHorizontal.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRZoomHorizontal.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDRZoomHorizontal, "ribBtnOTDRZoomHorizontal");
            this.ribBtnOTDRZoomHorizontal.Click += new System.EventHandler(this.RibBtnOTDRZoomHorizontal_Click);
            // 
            // ribBtnOTDRZoomVertical
            // 
            this.ribBtnOTDRZoomVertical.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Vertical_15;
            this.ribBtnOTDRZoomVertical.Name = "ribBtnOTDRZoomVertical";
            this.ribBtnOTDRZoomVertical.Tag = "ButtonVerticalZoom";
            this.ribBtnOTDRZoomVertical.CanCustomize = true;
            this.ribBtnOTDRZoomVertical.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRZoomVertical.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRZoomVertical, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRZoomVertical.SuperTooltip"), resources.GetString("ribBtnOTDRZoomVertical.SuperTooltip1"), resources.GetString("ribBtnOTDRZoomVertical.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomVertical.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomVertical.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRZoomVertical.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDRZoomVertical, "ribBtnOTDRZoomVertical");
            this.ribBtnOTDRZoomVertical.Click += new System.EventHandler(this.RibBtnOTDRZoomVertical_Click);
            // 
            // ribBtnOTDRZoomVerticalHorizontal
            // 
            this.ribBtnOTDRZoomVerticalHorizontal.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.HorizontalVertical_15;
            this.ribBtnOTDRZoomVerticalHorizontal.Name = "ribBtnOTDRZoomVerticalHorizontal";
            this.ribBtnOTDRZoomVerticalHorizontal.Tag = "ButtonHorizontalVerticalZoom";
            this.ribBtnOTDRZoomVerticalHorizontal.CanCustomize = true;
            this.ribBtnOTDRZoomVerticalHorizontal.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRZoomVerticalHorizontal.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRZoomVerticalHorizontal, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRZoomVerticalHorizontal.SuperTooltip"), resources.GetString("ribBtnOTDRZoomVerticalHorizontal.SuperTooltip1"), resources.GetString("ribBtnOTDRZoomVerticalHorizontal.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomVerticalHorizontal.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomVerticalHorizontal.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRZoomVerticalHorizontal.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDRZoomVerticalHorizontal, "ribBtnOTDRZoomVerticalHorizontal");
            this.ribBtnOTDRZoomVerticalHorizontal.Click += new System.EventHandler(this.RibBtnOTDRZoomVerticalHorizontal_Click);
            // 
            // ribBtnOTDRZoomUndoZoom
            // 
            this.ribBtnOTDRZoomUndoZoom.Enabled = false;
            this.ribBtnOTDRZoomUndoZoom.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Previous_zoom_15;
            this.ribBtnOTDRZoomUndoZoom.Name = "ribBtnOTDRZoomUndoZoom";
            this.ribBtnOTDRZoomUndoZoom.Tag = "ButtonUndoZoom";
            this.ribBtnOTDRZoomUndoZoom.CanCustomize = true;
            this.ribBtnOTDRZoomUndoZoom.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRZoomUndoZoom.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRZoomUndoZoom, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRZoomUndoZoom.SuperTooltip"), resources.GetString("ribBtnOTDRZoomUndoZoom.SuperTooltip1"), resources.GetString("ribBtnOTDRZoomUndoZoom.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomUndoZoom.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomUndoZoom.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRZoomUndoZoom.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDRZoomUndoZoom, "ribBtnOTDRZoomUndoZoom");
            this.ribBtnOTDRZoomUndoZoom.Click += new System.EventHandler(this.RibBtnOTDRZoomUndoZoom_Click);
            // 
            // zoomItemContainer2
            // 
            // 
            // 
            // 
            this.zoomItemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.zoomItemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.zoomItemContainer2.Name = "zoomItemContainer2";
            this.zoomItemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnOTDRManualZoomfromFile,
            this.ribBtnOTDRZoomEventSplice,
            this.ribBtnOTDRZoomEventReflectance,
            this.ribBtnOTDRZoom4Markers,
            this.ribBtnOTDREventFromFile});
            // 
            // 
            // 
            this.zoomItemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.zoomItemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribBtnOTDRManualZoomfromFile
            // 
            this.ribBtnOTDRManualZoomfromFile.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ButtonZoomFromFile_Image;
            this.ribBtnOTDRManualZoomfromFile.Name = "ribBtnOTDRManualZoomfromFile";
            this.ribBtnOTDRManualZoomfromFile.Tag = "ButtonFromFile";
            this.ribBtnOTDRManualZoomfromFile.CanCustomize = true;
            this.ribBtnOTDRManualZoomfromFile.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRManualZoomfromFile.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRManualZoomfromFile, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRManualZoomfromFile.SuperTooltip"), resources.GetString("ribBtnOTDRManualZoomfromFile.SuperTooltip1"), resources.GetString("ribBtnOTDRManualZoomfromFile.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRManualZoomfromFile.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRManualZoomfromFile.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRManualZoomfromFile.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDRManualZoomfromFile, "ribBtnOTDRManualZoomfromFile");
            this.ribBtnOTDRManualZoomfromFile.Click += new System.EventHandler(this.RibBtnOTDRManualZoomFromFile_Click);
            // 
            // ribBtnOTDRZoomEventSplice
            // 
            this.ribBtnOTDRZoomEventSplice.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ZoomOnEventSplice;
            this.ribBtnOTDRZoomEventSplice.Name = "ribBtnOTDRZoomEventSplice";
            this.ribBtnOTDRZoomEventSplice.Tag = "ButtonA1";
            this.ribBtnOTDRZoomEventSplice.CanCustomize = true;
            this.ribBtnOTDRZoomEventSplice.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRZoomEventSplice.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRZoomEventSplice, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRZoomEventSplice.SuperTooltip"), resources.GetString("ribBtnOTDRZoomEventSplice.SuperTooltip1"), resources.GetString("ribBtnOTDRZoomEventSplice.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomEventSplice.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomEventSplice.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRZoomEventSplice.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDRZoomEventSplice, "ribBtnOTDRZoomEventSplice");
            this.ribBtnOTDRZoomEventSplice.Click += new System.EventHandler(this.RibBtnOTDRZoomEventSplice_Click);
            // 
            // ribBtnOTDRZoomEventReflectance
            // 
            this.ribBtnOTDRZoomEventReflectance.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ZoomOnEventReflectance;
            this.ribBtnOTDRZoomEventReflectance.Name = "ribBtnOTDRZoomEventReflectance";
            this.ribBtnOTDRZoomEventReflectance.Tag = "ButtonA2";
            this.ribBtnOTDRZoomEventReflectance.CanCustomize = true;
            this.ribBtnOTDRZoomEventReflectance.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRZoomEventReflectance.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRZoomEventReflectance, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRZoomEventReflectance.SuperTooltip"), resources.GetString("ribBtnOTDRZoomEventReflectance.SuperTooltip1"), resources.GetString("ribBtnOTDRZoomEventReflectance.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomEventReflectance.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoomEventReflectance.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRZoomEventReflectance.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDRZoomEventReflectance, "ribBtnOTDRZoomEventReflectance");
            this.ribBtnOTDRZoomEventReflectance.Click += new System.EventHandler(this.RibBtnOTDRZoomEventReflectance_Click);
            // 
            // ribBtnOTDRZoom4Markers
            // 
            this.ribBtnOTDRZoom4Markers.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.All_4_marker;
            this.ribBtnOTDRZoom4Markers.Name = "ribBtnOTDRZoom4Markers";
            this.ribBtnOTDRZoom4Markers.Tag = "Button4Markers";
            this.ribBtnOTDRZoom4Markers.CanCustomize = true;
            this.ribBtnOTDRZoom4Markers.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRZoom4Markers.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRZoom4Markers, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRZoom4Markers.SuperTooltip"), resources.GetString("ribBtnOTDRZoom4Markers.SuperTooltip1"), resources.GetString("ribBtnOTDRZoom4Markers.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoom4Markers.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRZoom4Markers.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRZoom4Markers.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDRZoom4Markers, "ribBtnOTDRZoom4Markers");
            this.ribBtnOTDRZoom4Markers.Click += new System.EventHandler(this.RibBtnOTDRZoom4Markers_Click);
            // 
            // ribBtnOTDREventFromFile
            // 
            this.ribBtnOTDREventFromFile.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ButtonSelectEventFromFile_Image;
            this.ribBtnOTDREventFromFile.Name = "ribBtnOTDREventFromFile";
            this.ribBtnOTDREventFromFile.Tag = "ButtonSelectEventFromFile";
            this.ribBtnOTDREventFromFile.CanCustomize = true;
            this.ribBtnOTDREventFromFile.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDREventFromFile.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDREventFromFile, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDREventFromFile.SuperTooltip"), resources.GetString("ribBtnOTDREventFromFile.SuperTooltip1"), resources.GetString("ribBtnOTDREventFromFile.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDREventFromFile.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDREventFromFile.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDREventFromFile.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDREventFromFile, "ribBtnOTDREventFromFile");
            this.ribBtnOTDREventFromFile.Click += new System.EventHandler(this.RibBtnOTDREventFromFile_Click);
            // 
            // ribBarEvent
            // 
            this.ribBarEvent.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribBarEvent.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribBarEvent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarEvent.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribBarEvent, "ribBarEvent");
            this.ribBarEvent.DragDropSupport = true;
            this.ribBarEvent.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribBarEvent.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.eventItemContainer1,
            this.eventItemContainer2});
            this.ribBarEvent.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribBarEvent.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribBarEvent.Name = "ribBarEvent";
            this.ribBarEvent.OverflowButtonImage = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Ribbon_event;
            this.ribBarEvent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribBarEvent.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarEvent.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarEvent.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribBarEvent.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.ribBarEvent.Click += new System.EventHandler(this.ribBarEvent_Click);
            // 
            // eventItemContainer1
            // 
            // 
            // 
            // 
            this.eventItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.eventItemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.eventItemContainer1.Name = "eventItemContainer1";
            this.eventItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnOTDRSetSpanStart,
            this.ribBtnOTDRSetSpanEnd,
            this.ribBtnOTDRAddEvent,
            this.ribBtnOTDRDeleteEvent,
            this.ribBtnOTDRChangeEventType});
            // 
            // 
            // 
            this.eventItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.eventItemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribBtnOTDRSetSpanStart
            // 
            this.ribBtnOTDRSetSpanStart.Enabled = false;
            this.ribBtnOTDRSetSpanStart.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.SpanStart_16;
            this.ribBtnOTDRSetSpanStart.Name = "ribBtnOTDRSetSpanStart";
            this.ribBtnOTDRSetSpanStart.CanCustomize = true;
            this.ribBtnOTDRSetSpanStart.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRSetSpanStart.Text = resources.GetString("ribBtnOTDRSetSpanStart.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRSetSpanStart, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRSetSpanStart.SuperTooltip"), resources.GetString("ribBtnOTDRSetSpanStart.SuperTooltip1"), resources.GetString("ribBtnOTDRSetSpanStart.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRSetSpanStart.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRSetSpanStart.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRSetSpanStart.SuperTooltip5")))));
            this.ribBtnOTDRSetSpanStart.Click += new System.EventHandler(this.ribBtnOTDRSetSpanStart_Click);
            // 
            // ribBtnOTDRSetSpanEnd
            // 
            this.ribBtnOTDRSetSpanEnd.Enabled = false;
            this.ribBtnOTDRSetSpanEnd.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.SpanEnd_16;
            this.ribBtnOTDRSetSpanEnd.Name = "ribBtnOTDRSetSpanEnd";
            this.ribBtnOTDRSetSpanEnd.CanCustomize = true;
            this.ribBtnOTDRSetSpanEnd.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRSetSpanEnd.Text = resources.GetString("ribBtnOTDRSetSpanEnd.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRSetSpanEnd, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRSetSpanEnd.SuperTooltip"), resources.GetString("ribBtnOTDRSetSpanEnd.SuperTooltip1"), resources.GetString("ribBtnOTDRSetSpanEnd.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRSetSpanEnd.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRSetSpanEnd.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRSetSpanEnd.SuperTooltip5")))));
            this.ribBtnOTDRSetSpanEnd.Click += new System.EventHandler(this.ribBtnOTDRSetSpanEnd_Click);
            // 
            // ribBtnOTDRAddEvent
            // 
            this.ribBtnOTDRAddEvent.Enabled = false;
            this.ribBtnOTDRAddEvent.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.add;
            this.ribBtnOTDRAddEvent.Name = "ribBtnOTDRAddEvent";
            this.ribBtnOTDRAddEvent.CanCustomize = true;
            this.ribBtnOTDRAddEvent.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRAddEvent.Text = resources.GetString("ribBtnOTDRAddEvent.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRAddEvent, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRAddEvent.SuperTooltip"), resources.GetString("ribBtnOTDRAddEvent.SuperTooltip1"), resources.GetString("ribBtnOTDRAddEvent.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAddEvent.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAddEvent.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRAddEvent.SuperTooltip5")))));
            this.ribBtnOTDRAddEvent.Click += new System.EventHandler(this.ribBtnOTDRAddEvent_Click);
            // 
            // ribBtnOTDRDeleteEvent
            // 
            this.ribBtnOTDRDeleteEvent.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Delete;
            this.ribBtnOTDRDeleteEvent.Name = "ribBtnOTDRDeleteEvent";
            this.ribBtnOTDRDeleteEvent.CanCustomize = true;
            this.ribBtnOTDRDeleteEvent.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRDeleteEvent.Text = resources.GetString("ribBtnOTDRDeleteEvent.Text");
            this.ribBtnOTDRDeleteEvent.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRDeleteEvent, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRDeleteEvent.SuperTooltip"), resources.GetString("ribBtnOTDRDeleteEvent.SuperTooltip1"), resources.GetString("ribBtnOTDRDeleteEvent.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRDeleteEvent.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRDeleteEvent.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRDeleteEvent.SuperTooltip5")))));
            this.ribBtnOTDRDeleteEvent.Click += new System.EventHandler(this.ribBtnOTDRDeleteEvent_Click);
            // 
            // ribBtnOTDRChangeEventType
            // 
            this.ribBtnOTDRChangeEventType.Enabled = false;
            this.ribBtnOTDRChangeEventType.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Ribbon_Change_Event_Type;
            this.ribBtnOTDRChangeEventType.Name = "ribBtnOTDRChangeEventType";
            this.ribBtnOTDRChangeEventType.CanCustomize = true;
            this.ribBtnOTDRChangeEventType.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRChangeEventType.Text = resources.GetString("ribBtnOTDRChangeEventType.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRChangeEventType, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRChangeEventType.SuperTooltip"), resources.GetString("ribBtnOTDRChangeEventType.SuperTooltip1"), resources.GetString("ribBtnOTDRChangeEventType.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRChangeEventType.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRChangeEventType.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRChangeEventType.SuperTooltip5")))));
            this.ribBtnOTDRChangeEventType.Click += new System.EventHandler(this.RibBtnOTDRChangeEventType_Click);
            // 
            // eventItemContainer2
            // 
            // 
            // 
            // 
            this.eventItemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.eventItemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.eventItemContainer2.Name = "eventItemContainer2";
            this.eventItemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnOTDRProperties,
            this.ribBtnOTDRModifyEventMarker,
            this.ribBtnOTDRAddEventWithMarkerA,
            this.ribBtnOTDRAddEventWithAllMarker,
            this.ribBtnOTDRAddToOtherMeasurment});
            // 
            // 
            // 
            this.eventItemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.eventItemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribBtnOTDRProperties
            // 
            this.ribBtnOTDRProperties.Enabled = false;
            this.ribBtnOTDRProperties.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ButtonEventProperties_Image;
            this.ribBtnOTDRProperties.Name = "ribBtnOTDRProperties";
            this.ribBtnOTDRProperties.CanCustomize = true;
            this.ribBtnOTDRProperties.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRProperties.Text = resources.GetString("ribBtnOTDRProperties.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRProperties, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRProperties.SuperTooltip"), resources.GetString("ribBtnOTDRProperties.SuperTooltip1"), resources.GetString("ribBtnOTDRProperties.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRProperties.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRProperties.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRProperties.SuperTooltip5")))));
            this.ribBtnOTDRProperties.Click += new System.EventHandler(this.RibBtnOTDRProperties_Click);
            // 
            // ribBtnOTDRModifyEventMarker
            // 
            this.ribBtnOTDRModifyEventMarker.Enabled = false;
            this.ribBtnOTDRModifyEventMarker.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ModifyMarkers;
            this.ribBtnOTDRModifyEventMarker.Name = "ribBtnOTDRModifyEventMarker";
            this.ribBtnOTDRModifyEventMarker.CanCustomize = true;
            this.ribBtnOTDRModifyEventMarker.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRModifyEventMarker.Text = resources.GetString("ribBtnOTDRModifyEventMarker.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRModifyEventMarker, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRModifyEventMarker.SuperTooltip"), resources.GetString("ribBtnOTDRModifyEventMarker.SuperTooltip1"), resources.GetString("ribBtnOTDRModifyEventMarker.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRModifyEventMarker.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRModifyEventMarker.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRModifyEventMarker.SuperTooltip5")))));
            this.ribBtnOTDRModifyEventMarker.Click += new System.EventHandler(this.ribBtnOTDRModifyEventMarker_Click);
            // 
            // ribBtnOTDRAddEventWithMarkerA
            // 
            this.ribBtnOTDRAddEventWithMarkerA.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.MarkerA;
            this.ribBtnOTDRAddEventWithMarkerA.Name = "ribBtnOTDRAddEventWithMarkerA";
            this.ribBtnOTDRAddEventWithMarkerA.CanCustomize = true;
            this.ribBtnOTDRAddEventWithMarkerA.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRAddEventWithMarkerA.Text = resources.GetString("ribBtnOTDRAddEventWithMarkerA.Text");
            this.ribBtnOTDRAddEventWithMarkerA.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRAddEventWithMarkerA, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRAddEventWithMarkerA.SuperTooltip"), resources.GetString("ribBtnOTDRAddEventWithMarkerA.SuperTooltip1"), resources.GetString("ribBtnOTDRAddEventWithMarkerA.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAddEventWithMarkerA.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAddEventWithMarkerA.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRAddEventWithMarkerA.SuperTooltip5")))));
            this.ribBtnOTDRAddEventWithMarkerA.Click += new System.EventHandler(this.ribBtnOTDRAddEventWithMarkerA_Click);
            // 
            // ribBtnOTDRAddEventWithAllMarker
            // 
            this.ribBtnOTDRAddEventWithAllMarker.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ButtonAllMarker_Image;
            this.ribBtnOTDRAddEventWithAllMarker.Name = "ribBtnOTDRAddEventWithAllMarker";
            this.ribBtnOTDRAddEventWithAllMarker.CanCustomize = true;
            this.ribBtnOTDRAddEventWithAllMarker.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRAddEventWithAllMarker.Text = resources.GetString("ribBtnOTDRAddEventWithAllMarker.Text");
            this.ribBtnOTDRAddEventWithAllMarker.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRAddEventWithAllMarker, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRAddEventWithAllMarker.SuperTooltip"), resources.GetString("ribBtnOTDRAddEventWithAllMarker.SuperTooltip1"), resources.GetString("ribBtnOTDRAddEventWithAllMarker.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAddEventWithAllMarker.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAddEventWithAllMarker.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRAddEventWithAllMarker.SuperTooltip5")))));
            this.ribBtnOTDRAddEventWithAllMarker.Click += new System.EventHandler(this.ribBtnOTDRAddEventWithAllMarker_Click);
            // 
            // ribBtnOTDRAddToOtherMeasurment
            // 
            this.ribBtnOTDRAddToOtherMeasurment.Enabled = false;
            this.ribBtnOTDRAddToOtherMeasurment.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ButtonAdd2Other_Image;
            this.ribBtnOTDRAddToOtherMeasurment.Name = "ribBtnOTDRAddToOtherMeasurment";
            this.ribBtnOTDRAddToOtherMeasurment.CanCustomize = true;
            this.ribBtnOTDRAddToOtherMeasurment.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRAddToOtherMeasurment.Text = resources.GetString("ribBtnOTDRAddToOtherMeasurment.Text");
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRAddToOtherMeasurment, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRAddToOtherMeasurment.SuperTooltip"), resources.GetString("ribBtnOTDRAddToOtherMeasurment.SuperTooltip1"), resources.GetString("ribBtnOTDRAddToOtherMeasurment.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAddToOtherMeasurment.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAddToOtherMeasurment.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRAddToOtherMeasurment.SuperTooltip5")))));
            this.ribBtnOTDRAddToOtherMeasurment.Click += new System.EventHandler(this.ribBtnOTDRAddToOtherMeasurement_Click);
            // 
            // ribBarShowHideDetails
            // 
            this.ribBarShowHideDetails.AutoOverflowEnabled = false;
            // 
            // 
            // 
            this.ribBarShowHideDetails.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribBarShowHideDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarShowHideDetails.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribBarShowHideDetails, "ribBarShowHideDetails");
            this.ribBarShowHideDetails.DragDropSupport = true;
            this.ribBarShowHideDetails.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribBarShowHideDetails.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer19});
            this.ribBarShowHideDetails.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribBarShowHideDetails.Name = "ribBarShowHideDetails";
            this.ribBarShowHideDetails.OverflowButtonImage = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ShowHide;
            this.ribBarShowHideDetails.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribBarShowHideDetails.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarShowHideDetails.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarShowHideDetails.Click += new System.EventHandler(this.ribBarShowHideDetails_Click);
            // 
            // itemContainer19
            // 
            // 
            // 
            // 
            this.itemContainer19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer19.BackgroundStyle.MarginBottom = -2;
            this.itemContainer19.Name = "itemContainer19";
            this.itemContainer19.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnShowHideDetails});
            // 
            // 
            // 
            this.itemContainer19.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer19.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribBtnShowHideDetails
            // 
            this.ribBtnShowHideDetails.AutoExpandOnClick = true;
            this.ribBtnShowHideDetails.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribBtnShowHideDetails.CanCustomize = false;
            this.ribBtnShowHideDetails.Enabled = false;
            this.ribBtnShowHideDetails.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ShowHide;
            this.ribBtnShowHideDetails.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribBtnShowHideDetails.Name = "ribBtnShowHideDetails";
            resources.ApplyResources(this.ribBtnShowHideDetails, "ribBtnShowHideDetails");
            this.ribBtnShowHideDetails.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem1});
            this.ribBtnShowHideDetails.SubItemsExpandWidth = 15;
            this.ribBtnShowHideDetails.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.ribBtnShowHideDetails_PopupOpen);
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = true;
            this.controlContainerItem1.CanCustomize = false;
            this.controlContainerItem1.Control = this.pnlShowHideEvent;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            resources.ApplyResources(this.controlContainerItem1, "controlContainerItem1");
            // 
            // pnlShowHideEvent
            // 
            this.pnlShowHideEvent.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlShowHideEvent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlShowHideEvent.Controls.Add(this.chbShowHideRelativeTOReference);
            this.pnlShowHideEvent.Controls.Add(this.chbShowHideFailedEvents);
            this.pnlShowHideEvent.Controls.Add(this.grpShowHideSections);
            this.pnlShowHideEvent.Controls.Add(this.chbShowHideBidirDetails);
            this.pnlShowHideEvent.Controls.Add(this.chbShowHideSections);
            this.pnlShowHideEvent.Controls.Add(this.chbShowHideEvents);
            this.pnlShowHideEvent.Controls.Add(this.chbQuickEventChange);
            this.pnlShowHideEvent.Controls.Add(this.grpShowHideEvents);
            this.pnlShowHideEvent.Controls.Add(this.line1);
            this.pnlShowHideEvent.Controls.Add(this.grpShowHideStatistics);
            this.pnlShowHideEvent.Controls.Add(this.grpShowHideHeaders);
            this.pnlShowHideEvent.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlShowHideEvent, "pnlShowHideEvent");
            this.pnlShowHideEvent.Name = "pnlShowHideEvent";
            this.pnlShowHideEvent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlShowHideEvent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlShowHideEvent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlShowHideEvent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlShowHideEvent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlShowHideEvent.Style.GradientAngle = 90;
            // 
            // chbShowHideRelativeTOReference
            // 
            resources.ApplyResources(this.chbShowHideRelativeTOReference, "chbShowHideRelativeTOReference");
            this.chbShowHideRelativeTOReference.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideRelativeTOReference.Name = "chbShowHideRelativeTOReference";
            this.chbShowHideRelativeTOReference.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideRelativeTOReference.CheckedChanged += new System.EventHandler(this.chbShowHideRelativeTOReference_CheckedChanged);
            // 
            // chbShowHideFailedEvents
            // 
            resources.ApplyResources(this.chbShowHideFailedEvents, "chbShowHideFailedEvents");
            this.chbShowHideFailedEvents.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideFailedEvents.Name = "chbShowHideFailedEvents";
            this.chbShowHideFailedEvents.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideFailedEvents.CheckedChanged += new System.EventHandler(this.chbShowHideFailedEvents_CheckedChanged);
            // 
            // grpShowHideSections
            // 
            this.grpShowHideSections.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.grpShowHideSections.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpShowHideSections.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpShowHideSections.Controls.Add(this.chbShwoHideSectionlengthCoulmn);
            this.grpShowHideSections.Controls.Add(this.chbShowHideAttenuationColumn);
            this.grpShowHideSections.Controls.Add(this.chbShowHideSectionLossColumn);
            this.grpShowHideSections.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpShowHideSections, "grpShowHideSections");
            this.grpShowHideSections.Name = "grpShowHideSections";
            // 
            // 
            // 
            this.grpShowHideSections.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.grpShowHideSections.Style.BackColorGradientAngle = 90;
            this.grpShowHideSections.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.grpShowHideSections.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideSections.Style.BorderBottomWidth = 1;
            this.grpShowHideSections.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.grpShowHideSections.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideSections.Style.BorderLeftWidth = 1;
            this.grpShowHideSections.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideSections.Style.BorderRightWidth = 1;
            this.grpShowHideSections.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideSections.Style.BorderTopWidth = 1;
            this.grpShowHideSections.Style.CornerDiameter = 4;
            this.grpShowHideSections.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpShowHideSections.Style.TextColor = System.Drawing.Color.Black;
            this.grpShowHideSections.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpShowHideSections.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbShwoHideSectionlengthCoulmn
            // 
            resources.ApplyResources(this.chbShwoHideSectionlengthCoulmn, "chbShwoHideSectionlengthCoulmn");
            this.chbShwoHideSectionlengthCoulmn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShwoHideSectionlengthCoulmn.Name = "chbShwoHideSectionlengthCoulmn";
            this.chbShwoHideSectionlengthCoulmn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShwoHideSectionlengthCoulmn.CheckedChanged += new System.EventHandler(this.chbShowHideSectionLengthColumn_CheckedChanged);
            // 
            // chbShowHideAttenuationColumn
            // 
            resources.ApplyResources(this.chbShowHideAttenuationColumn, "chbShowHideAttenuationColumn");
            this.chbShowHideAttenuationColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideAttenuationColumn.Name = "chbShowHideAttenuationColumn";
            this.chbShowHideAttenuationColumn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideAttenuationColumn.CheckedChanged += new System.EventHandler(this.chbShowHideAttenuationColumn_CheckedChanged);
            // 
            // chbShowHideSectionLossColumn
            // 
            resources.ApplyResources(this.chbShowHideSectionLossColumn, "chbShowHideSectionLossColumn");
            this.chbShowHideSectionLossColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideSectionLossColumn.Name = "chbShowHideSectionLossColumn";
            this.chbShowHideSectionLossColumn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideSectionLossColumn.CheckedChanged += new System.EventHandler(this.chbShowHideSectionLossColumn_CheckedChanged);
            // 
            // chbShowHideBidirDetails
            // 
            resources.ApplyResources(this.chbShowHideBidirDetails, "chbShowHideBidirDetails");
            this.chbShowHideBidirDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideBidirDetails.Name = "chbShowHideBidirDetails";
            this.chbShowHideBidirDetails.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideBidirDetails.CheckedChanged += new System.EventHandler(this.chbShowHideBidirDetails_CheckedChanged);
            // 
            // chbShowHideSections
            // 
            resources.ApplyResources(this.chbShowHideSections, "chbShowHideSections");
            this.chbShowHideSections.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideSections.Name = "chbShowHideSections";
            this.chbShowHideSections.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideSections.CheckedChanged += new System.EventHandler(this.chbShowHideSections_CheckedChanged);
            // 
            // chbShowHideEvents
            // 
            resources.ApplyResources(this.chbShowHideEvents, "chbShowHideEvents");
            this.chbShowHideEvents.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideEvents.Name = "chbShowHideEvents";
            this.chbShowHideEvents.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideEvents.CheckedChanged += new System.EventHandler(this.chbShowHideEvents_CheckedChanged);
            // 
            // grpShowHideEvents
            // 
            this.grpShowHideEvents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.grpShowHideEvents.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpShowHideEvents.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpShowHideEvents.Controls.Add(this.chbShowHideBtoAPositionfromB);
            this.grpShowHideEvents.Controls.Add(this.chbShowHideEventTypeAsImage);
            this.grpShowHideEvents.Controls.Add(this.chbShowHideEventTypeAsText);
            this.grpShowHideEvents.Controls.Add(this.line3);
            this.grpShowHideEvents.Controls.Add(this.chbShowHideSpanStartEndEvents);
            this.grpShowHideEvents.Controls.Add(this.chbShowHideMacrobends);
            this.grpShowHideEvents.Controls.Add(this.line2);
            this.grpShowHideEvents.Controls.Add(this.chbShowHideMergeDetails);
            this.grpShowHideEvents.Controls.Add(this.chbShowHidePositionColumn);
            this.grpShowHideEvents.Controls.Add(this.chbShowHideReflectanceColumn);
            this.grpShowHideEvents.Controls.Add(this.chbShowHideLossColumn);
            this.grpShowHideEvents.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpShowHideEvents, "grpShowHideEvents");
            this.grpShowHideEvents.Name = "grpShowHideEvents";
            // 
            // 
            // 
            this.grpShowHideEvents.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.grpShowHideEvents.Style.BackColorGradientAngle = 90;
            this.grpShowHideEvents.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.grpShowHideEvents.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideEvents.Style.BorderBottomWidth = 1;
            this.grpShowHideEvents.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.grpShowHideEvents.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideEvents.Style.BorderLeftWidth = 1;
            this.grpShowHideEvents.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideEvents.Style.BorderRightWidth = 1;
            this.grpShowHideEvents.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideEvents.Style.BorderTopWidth = 1;
            this.grpShowHideEvents.Style.CornerDiameter = 4;
            this.grpShowHideEvents.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpShowHideEvents.Style.TextColor = System.Drawing.Color.Black;
            this.grpShowHideEvents.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpShowHideEvents.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbShowHideBtoAPositionfromB
            // 
            resources.ApplyResources(this.chbShowHideBtoAPositionfromB, "chbShowHideBtoAPositionfromB");
            this.chbShowHideBtoAPositionfromB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideBtoAPositionfromB.Name = "chbShowHideBtoAPositionfromB";
            this.chbShowHideBtoAPositionfromB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideBtoAPositionfromB.CheckedChanged += new System.EventHandler(this.chbShowHideBtoAPositionFromB_CheckedChanged);
            // 
            // chbShowHideEventTypeAsImage
            // 
            resources.ApplyResources(this.chbShowHideEventTypeAsImage, "chbShowHideEventTypeAsImage");
            this.chbShowHideEventTypeAsImage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideEventTypeAsImage.Name = "chbShowHideEventTypeAsImage";
            this.chbShowHideEventTypeAsImage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideEventTypeAsImage.CheckedChanged += new System.EventHandler(this.chbShowHideEventTypeAsImage_CheckedChanged);
            // 
            // chbShowHideEventTypeAsText
            // 
            resources.ApplyResources(this.chbShowHideEventTypeAsText, "chbShowHideEventTypeAsText");
            this.chbShowHideEventTypeAsText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideEventTypeAsText.Name = "chbShowHideEventTypeAsText";
            this.chbShowHideEventTypeAsText.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideEventTypeAsText.CheckedChanged += new System.EventHandler(this.chbShowHideEventTypeAsText_CheckedChanged);
            // 
            // line3
            // 
            resources.ApplyResources(this.line3, "line3");
            this.line3.Name = "line3";
            // 
            // chbShowHideSpanStartEndEvents
            // 
            resources.ApplyResources(this.chbShowHideSpanStartEndEvents, "chbShowHideSpanStartEndEvents");
            this.chbShowHideSpanStartEndEvents.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideSpanStartEndEvents.Name = "chbShowHideSpanStartEndEvents";
            this.chbShowHideSpanStartEndEvents.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideSpanStartEndEvents.CheckedChanged += new System.EventHandler(this.chbShowHideSpanStartEndEvents_CheckedChanged);
            // 
            // chbShowHideMacrobends
            // 
            resources.ApplyResources(this.chbShowHideMacrobends, "chbShowHideMacrobends");
            this.chbShowHideMacrobends.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideMacrobends.Name = "chbShowHideMacrobends";
            this.chbShowHideMacrobends.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideMacrobends.CheckedChanged += new System.EventHandler(this.chbShowHideMacrobend_CheckedChanged);
            // 
            // line2
            // 
            resources.ApplyResources(this.line2, "line2");
            this.line2.Name = "line2";
            // 
            // chbShowHideMergeDetails
            // 
            resources.ApplyResources(this.chbShowHideMergeDetails, "chbShowHideMergeDetails");
            this.chbShowHideMergeDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideMergeDetails.Name = "chbShowHideMergeDetails";
            this.chbShowHideMergeDetails.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideMergeDetails.CheckedChanged += new System.EventHandler(this.chbShowHideMergeDetails_CheckedChanged);
            // 
            // chbShowHidePositionColumn
            // 
            resources.ApplyResources(this.chbShowHidePositionColumn, "chbShowHidePositionColumn");
            this.chbShowHidePositionColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHidePositionColumn.Name = "chbShowHidePositionColumn";
            this.chbShowHidePositionColumn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHidePositionColumn.CheckedChanged += new System.EventHandler(this.chbShowHidePositionColumn_CheckedChanged);
            // 
            // chbShowHideReflectanceColumn
            // 
            resources.ApplyResources(this.chbShowHideReflectanceColumn, "chbShowHideReflectanceColumn");
            this.chbShowHideReflectanceColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideReflectanceColumn.Name = "chbShowHideReflectanceColumn";
            this.chbShowHideReflectanceColumn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideReflectanceColumn.CheckedChanged += new System.EventHandler(this.chbShowHideReflectanceColumn_CheckedChanged);
            // 
            // chbShowHideLossColumn
            // 
            resources.ApplyResources(this.chbShowHideLossColumn, "chbShowHideLossColumn");
            this.chbShowHideLossColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideLossColumn.Name = "chbShowHideLossColumn";
            this.chbShowHideLossColumn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideLossColumn.CheckedChanged += new System.EventHandler(this.chbShowHideLossColumn_CheckedChanged);
            // 
            // chbQuickEventChange
            // 
            resources.ApplyResources(this.chbQuickEventChange, "chbQuickEventChange");
            this.chbQuickEventChange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbQuickEventChange.Name = "chbQuickEventChange";
            this.chbQuickEventChange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbQuickEventChange.CheckedChanged += new System.EventHandler(this.chbShowHideQuickEventChange_CheckedChanged);
            // 
            // line1
            // 
            resources.ApplyResources(this.line1, "line1");
            this.line1.Name = "line1";
            this.line1.VerticalLine = true;
            // 
            // grpShowHideStatistics
            // 
            this.grpShowHideStatistics.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.grpShowHideStatistics.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpShowHideStatistics.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpShowHideStatistics.Controls.Add(this.chbShowHideFiberStatistics);
            this.grpShowHideStatistics.Controls.Add(this.chbShowHideEventStatistics);
            this.grpShowHideStatistics.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpShowHideStatistics, "grpShowHideStatistics");
            this.grpShowHideStatistics.Name = "grpShowHideStatistics";
            // 
            // 
            // 
            this.grpShowHideStatistics.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.grpShowHideStatistics.Style.BackColorGradientAngle = 90;
            this.grpShowHideStatistics.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.grpShowHideStatistics.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideStatistics.Style.BorderBottomWidth = 1;
            this.grpShowHideStatistics.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.grpShowHideStatistics.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideStatistics.Style.BorderLeftWidth = 1;
            this.grpShowHideStatistics.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideStatistics.Style.BorderRightWidth = 1;
            this.grpShowHideStatistics.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideStatistics.Style.BorderTopWidth = 1;
            this.grpShowHideStatistics.Style.CornerDiameter = 4;
            this.grpShowHideStatistics.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpShowHideStatistics.Style.TextColor = System.Drawing.Color.Black;
            this.grpShowHideStatistics.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpShowHideStatistics.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbShowHideFiberStatistics
            // 
            resources.ApplyResources(this.chbShowHideFiberStatistics, "chbShowHideFiberStatistics");
            this.chbShowHideFiberStatistics.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideFiberStatistics.Name = "chbShowHideFiberStatistics";
            this.chbShowHideFiberStatistics.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideFiberStatistics.CheckedChanged += new System.EventHandler(this.chbShowHideFiberStatistics_CheckedChanged);
            // 
            // chbShowHideEventStatistics
            // 
            resources.ApplyResources(this.chbShowHideEventStatistics, "chbShowHideEventStatistics");
            this.chbShowHideEventStatistics.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideEventStatistics.Name = "chbShowHideEventStatistics";
            this.chbShowHideEventStatistics.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideEventStatistics.CheckedChanged += new System.EventHandler(this.chbShowHideEventStatistics_CheckedChanged);
            // 
            // grpShowHideHeaders
            // 
            this.grpShowHideHeaders.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.grpShowHideHeaders.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpShowHideHeaders.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpShowHideHeaders.Controls.Add(this.chbShowHideDirection);
            this.grpShowHideHeaders.Controls.Add(this.chbShowHideWavelength);
            this.grpShowHideHeaders.Controls.Add(this.chbShowHidePassFailStatus);
            this.grpShowHideHeaders.Controls.Add(this.chbShowHideFiberId);
            this.grpShowHideHeaders.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpShowHideHeaders, "grpShowHideHeaders");
            this.grpShowHideHeaders.Name = "grpShowHideHeaders";
            // 
            // 
            // 
            this.grpShowHideHeaders.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.grpShowHideHeaders.Style.BackColorGradientAngle = 90;
            this.grpShowHideHeaders.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.grpShowHideHeaders.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideHeaders.Style.BorderBottomWidth = 1;
            this.grpShowHideHeaders.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.grpShowHideHeaders.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideHeaders.Style.BorderLeftWidth = 1;
            this.grpShowHideHeaders.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideHeaders.Style.BorderRightWidth = 1;
            this.grpShowHideHeaders.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowHideHeaders.Style.BorderTopWidth = 1;
            this.grpShowHideHeaders.Style.CornerDiameter = 4;
            this.grpShowHideHeaders.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpShowHideHeaders.Style.TextColor = System.Drawing.Color.Black;
            this.grpShowHideHeaders.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpShowHideHeaders.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbShowHideDirection
            // 
            resources.ApplyResources(this.chbShowHideDirection, "chbShowHideDirection");
            this.chbShowHideDirection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideDirection.Name = "chbShowHideDirection";
            this.chbShowHideDirection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideDirection.CheckedChanged += new System.EventHandler(this.chbShowHideDirection_CheckedChanged);
            // 
            // chbShowHideWavelength
            // 
            resources.ApplyResources(this.chbShowHideWavelength, "chbShowHideWavelength");
            this.chbShowHideWavelength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideWavelength.Name = "chbShowHideWavelength";
            this.chbShowHideWavelength.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideWavelength.CheckedChanged += new System.EventHandler(this.chbShowHideWavelength_CheckedChanged);
            // 
            // chbShowHidePassFailStatus
            // 
            resources.ApplyResources(this.chbShowHidePassFailStatus, "chbShowHidePassFailStatus");
            this.chbShowHidePassFailStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHidePassFailStatus.Name = "chbShowHidePassFailStatus";
            this.chbShowHidePassFailStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHidePassFailStatus.CheckedChanged += new System.EventHandler(this.chbShowHidePassFailStatus_CheckedChanged);
            // 
            // chbShowHideFiberId
            // 
            resources.ApplyResources(this.chbShowHideFiberId, "chbShowHideFiberId");
            this.chbShowHideFiberId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbShowHideFiberId.Name = "chbShowHideFiberId";
            this.chbShowHideFiberId.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowHideFiberId.CheckedChanged += new System.EventHandler(this.chbShowHideFiberId_CheckedChanged);
            // 
            // ribBarMeasurment
            // 
            this.ribBarMeasurment.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribBarMeasurment.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribBarMeasurment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarMeasurment.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribBarMeasurment, "ribBarMeasurment");
            this.ribBarMeasurment.DragDropSupport = true;
            this.ribBarMeasurment.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribBarMeasurment.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.otdrMeasurementItemContainer1});
            this.ribBarMeasurment.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribBarMeasurment.MaximumOverflowTextLength = 30;
            this.ribBarMeasurment.Name = "ribBarMeasurment";
            this.ribBarMeasurment.OverflowButtonImage = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.MeasurementsWindow;
            this.ribBarMeasurment.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribBarMeasurment.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarMeasurment.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribBarMeasurment.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribBarMeasurment.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.ribBarMeasurment.Click += new System.EventHandler(this.ribBarMeasurement_Click);
            // 
            // otdrMeasurementItemContainer1
            // 
            // 
            // 
            // 
            this.otdrMeasurementItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.otdrMeasurementItemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.otdrMeasurementItemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.otdrMeasurementItemContainer1.MinimumSize = new System.Drawing.Size(79, 0);
            this.otdrMeasurementItemContainer1.Name = "otdrMeasurementItemContainer1";
            this.otdrMeasurementItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.otdrMeasurementItemContainer2,
            this.otdrMeasurementItemContainer3});
            // 
            // 
            // 
            this.otdrMeasurementItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.otdrMeasurementItemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // otdrMeasurementItemContainer2
            // 
            // 
            // 
            // 
            this.otdrMeasurementItemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.otdrMeasurementItemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.otdrMeasurementItemContainer2.Name = "otdrMeasurementItemContainer2";
            this.otdrMeasurementItemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnOTDRAnalyze,
            this.ribBtnOTDRAutoTemplate});
            // 
            // 
            // 
            this.otdrMeasurementItemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribBtnOTDRAnalyze
            // 
            this.ribBtnOTDRAnalyze.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.btniolmAnalyze;
            this.ribBtnOTDRAnalyze.Name = "ribBtnOTDRAnalyze";
            this.ribBtnOTDRAnalyze.CanCustomize = true;
            this.ribBtnOTDRAnalyze.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRAnalyze.Text = resources.GetString("ribBtnOTDRAnalyze.Text");
            this.ribBtnOTDRAnalyze.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRAnalyze, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRAnalyze.SuperTooltip"), resources.GetString("ribBtnOTDRAnalyze.SuperTooltip1"), resources.GetString("ribBtnOTDRAnalyze.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAnalyze.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAnalyze.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRAnalyze.SuperTooltip5")))));
            this.ribBtnOTDRAnalyze.Click += new System.EventHandler(this.ribBtnOTDRAnalyze_Click);
            // 
            // ribBtnOTDRAutoTemplate
            // 
            this.ribBtnOTDRAutoTemplate.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.template;
            this.ribBtnOTDRAutoTemplate.Name = "ribBtnOTDRAutoTemplate";
            this.ribBtnOTDRAutoTemplate.CanCustomize = true;
            this.ribBtnOTDRAutoTemplate.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRAutoTemplate.Text = resources.GetString("ribBtnOTDRAutoTemplate.Text");
            this.ribBtnOTDRAutoTemplate.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRAutoTemplate, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRAutoTemplate.SuperTooltip"), resources.GetString("ribBtnOTDRAutoTemplate.SuperTooltip1"), resources.GetString("ribBtnOTDRAutoTemplate.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAutoTemplate.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRAutoTemplate.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRAutoTemplate.SuperTooltip5")))));
            this.ribBtnOTDRAutoTemplate.Click += new System.EventHandler(this.ribBtnOTDRAutoTemplate_Click);
            // 
            // otdrMeasurementItemContainer3
            // 
            // 
            // 
            // 
            this.otdrMeasurementItemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.otdrMeasurementItemContainer3.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.otdrMeasurementItemContainer3.Name = "otdrMeasurementItemContainer3";
            this.otdrMeasurementItemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnOTDRIORByDistance,
            this.ribBtnOTDRSpanByDistance});
            // 
            // 
            // 
            this.otdrMeasurementItemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribBtnOTDRIORByDistance
            // 
            this.ribBtnOTDRIORByDistance.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.IOR_by_Distance;
            this.ribBtnOTDRIORByDistance.Name = "ribBtnOTDRIORByDistance";
            this.ribBtnOTDRIORByDistance.CanCustomize = true;
            this.ribBtnOTDRIORByDistance.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRIORByDistance.Text = resources.GetString("ribBtnOTDRIORByDistance.Text");
            this.ribBtnOTDRIORByDistance.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRIORByDistance, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRIORByDistance.SuperTooltip"), resources.GetString("ribBtnOTDRIORByDistance.SuperTooltip1"), resources.GetString("ribBtnOTDRIORByDistance.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRIORByDistance.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRIORByDistance.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRIORByDistance.SuperTooltip5")))));
            this.ribBtnOTDRIORByDistance.Click += new System.EventHandler(this.ribBtnOtdrIorByDistance_Click);
            // 
            // ribBtnOTDRSpanByDistance
            // 
            this.ribBtnOTDRSpanByDistance.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.span_distance;
            this.ribBtnOTDRSpanByDistance.Name = "ribBtnOTDRSpanByDistance";
            this.ribBtnOTDRSpanByDistance.CanCustomize = true;
            this.ribBtnOTDRSpanByDistance.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRSpanByDistance.Text = resources.GetString("ribBtnOTDRSpanByDistance.Text");
            this.ribBtnOTDRSpanByDistance.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRSpanByDistance, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRSpanByDistance.SuperTooltip"), resources.GetString("ribBtnOTDRSpanByDistance.SuperTooltip1"), resources.GetString("ribBtnOTDRSpanByDistance.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRSpanByDistance.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRSpanByDistance.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRSpanByDistance.SuperTooltip5")))));
            this.ribBtnOTDRSpanByDistance.Click += new System.EventHandler(this.ribBtnOTDRSpanByDistance_Click);
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar1, "ribbonBar1");
            this.ribbonBar1.DragDropSupport = true;
            this.ribbonBar1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.otdrViewItemContainer1,
            this.otdrViewItemContainer2});
            this.ribbonBar1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.OverflowButtonImage = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.View;
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.ribbonBar1.Click += new System.EventHandler(this.ribbonBar1_Click);
            // 
            // otdrViewItemContainer1
            // 
            // 
            // 
            // 
            this.otdrViewItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.otdrViewItemContainer1.BackgroundStyle.PaddingRight = 10;
            this.otdrViewItemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.otdrViewItemContainer1.ItemSpacing = 5;
            this.otdrViewItemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.otdrViewItemContainer1.Name = "otdrViewItemContainer1";
            this.otdrViewItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnOTDRGraphicView,
            this.ribBtnOTDRLinearView});
            // 
            // 
            // 
            this.otdrViewItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.otdrViewItemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribBtnOTDRGraphicView
            // 
            this.ribBtnOTDRGraphicView.AutoCheckOnClick = true;
            this.ribBtnOTDRGraphicView.OptionGroup = "otdrView";
            this.ribBtnOTDRGraphicView.Checked = true;
            this.ribBtnOTDRGraphicView.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ButtonGraphicView_Image;
            this.ribBtnOTDRGraphicView.Name = "ribBtnOTDRGraphicView";
            this.ribBtnOTDRGraphicView.Tag = "Graphic View";
            this.ribBtnOTDRGraphicView.CanCustomize = true;
            this.ribBtnOTDRGraphicView.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRGraphicView.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRGraphicView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRGraphicView.SuperTooltip"), resources.GetString("ribBtnOTDRGraphicView.SuperTooltip1"), resources.GetString("ribBtnOTDRGraphicView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRGraphicView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRGraphicView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRGraphicView.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDRGraphicView, "ribBtnOTDRGraphicView");
            this.ribBtnOTDRGraphicView.Click += new System.EventHandler(this.cableViewAndFiberView_Click);
            // 
            // ribBtnOTDRLinearView
            // 
            this.ribBtnOTDRLinearView.AutoCheckOnClick = true;
            this.ribBtnOTDRLinearView.OptionGroup = "otdrView";
            this.ribBtnOTDRLinearView.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.ButtonLinearViewEnabled_Image1;
            this.ribBtnOTDRLinearView.Name = "ribBtnOTDRLinearView";
            this.ribBtnOTDRLinearView.Tag = "Linear View";
            this.ribBtnOTDRLinearView.CanCustomize = true;
            this.ribBtnOTDRLinearView.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnOTDRLinearView.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribBtnOTDRLinearView, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnOTDRLinearView.SuperTooltip"), resources.GetString("ribBtnOTDRLinearView.SuperTooltip1"), resources.GetString("ribBtnOTDRLinearView.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRLinearView.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnOTDRLinearView.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnOTDRLinearView.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnOTDRLinearView, "ribBtnOTDRLinearView");
            this.ribBtnOTDRLinearView.Click += new System.EventHandler(this.cableViewAndFiberView_Click);
            // 
            // otdrViewItemContainer2
            // 
            // 
            // 
            // 
            this.otdrViewItemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.otdrViewItemContainer2.BackgroundStyle.PaddingLeft = 2;
            this.otdrViewItemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.otdrViewItemContainer2.Name = "otdrViewItemContainer2";
            this.otdrViewItemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnGraphOptions});
            // 
            // 
            // 
            this.otdrViewItemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.otdrViewItemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribBtnGraphOptions
            // 
            this.ribBtnGraphOptions.AutoCollapseOnClick = false;
            this.ribBtnGraphOptions.AutoExpandOnClick = true;
            this.ribBtnGraphOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            resources.ApplyResources(this.ribBtnGraphOptions, "ribBtnGraphOptions");
            this.ribBtnGraphOptions.Enabled = false;
            this.ribBtnGraphOptions.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Ribbon_VirtualBdr;
            this.ribBtnGraphOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribBtnGraphOptions.Name = "ribBtnGraphOptions";
            this.ribBtnGraphOptions.CanCustomize = true;
            this.ribBtnGraphOptions.Category = resources.GetString("Category_OTDRTab");
            this.ribBtnGraphOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnOTDRDisplayVirtualBDR,
            this.ribBtnOTDRDisplayCableView,
            this.ribBtnOTDRSectionLength,
            this.ribBtnOTDROutsideSpans,
            this.ribBtnOTDRMarkers,
            this.ribBtnOTDRInvertBAAxis});
            this.ribBtnGraphOptions.SubItemsExpandWidth = 15;
            // 
            // ribBtnOTDRDisplayVirtualBDR
            // 
            this.ribBtnOTDRDisplayVirtualBDR.AutoCollapseOnClick = false;
            this.ribBtnOTDRDisplayVirtualBDR.CanCustomize = false;
            this.ribBtnOTDRDisplayVirtualBDR.Name = "ribBtnOTDRDisplayVirtualBDR";
            resources.ApplyResources(this.ribBtnOTDRDisplayVirtualBDR, "ribBtnOTDRDisplayVirtualBDR");
            this.ribBtnOTDRDisplayVirtualBDR.Click += new System.EventHandler(this.ribBtnOTDRDisplayVirtualBDR_Click);
            // 
            // ribBtnOTDRDisplayCableView
            // 
            this.ribBtnOTDRDisplayCableView.AutoCollapseOnClick = false;
            this.ribBtnOTDRDisplayCableView.CanCustomize = false;
            this.ribBtnOTDRDisplayCableView.Name = "ribBtnOTDRDisplayCableView";
            resources.ApplyResources(this.ribBtnOTDRDisplayCableView, "ribBtnOTDRDisplayCableView");
            this.ribBtnOTDRDisplayCableView.Click += new System.EventHandler(this.ribBtnOTDRDisplayCableView_Click);
            // 
            // ribBtnOTDRSectionLength
            // 
            this.ribBtnOTDRSectionLength.AutoCollapseOnClick = false;
            this.ribBtnOTDRSectionLength.CanCustomize = false;
            this.ribBtnOTDRSectionLength.Name = "ribBtnOTDRSectionLength";
            resources.ApplyResources(this.ribBtnOTDRSectionLength, "ribBtnOTDRSectionLength");
            this.ribBtnOTDRSectionLength.Click += new System.EventHandler(this.ribBtnOTDRSectionLength_Click);
            // 
            // ribBtnOTDROutsideSpans
            // 
            this.ribBtnOTDROutsideSpans.AutoCollapseOnClick = false;
            this.ribBtnOTDROutsideSpans.BeginGroup = true;
            this.ribBtnOTDROutsideSpans.CanCustomize = false;
            this.ribBtnOTDROutsideSpans.Name = "ribBtnOTDROutsideSpans";
            resources.ApplyResources(this.ribBtnOTDROutsideSpans, "ribBtnOTDROutsideSpans");
            this.ribBtnOTDROutsideSpans.Click += new System.EventHandler(this.ribBtnOTDROutsideSpans_Click);
            // 
            // ribBtnOTDRMarkers
            // 
            this.ribBtnOTDRMarkers.AutoCollapseOnClick = false;
            this.ribBtnOTDRMarkers.CanCustomize = false;
            this.ribBtnOTDRMarkers.Checked = true;
            this.ribBtnOTDRMarkers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ribBtnOTDRMarkers.Name = "ribBtnOTDRMarkers";
            resources.ApplyResources(this.ribBtnOTDRMarkers, "ribBtnOTDRMarkers");
            this.ribBtnOTDRMarkers.Click += new System.EventHandler(this.ribBtnOTDRMarkers_Click);
            // 
            // ribBtnOTDRInvertBAAxis
            // 
            this.ribBtnOTDRInvertBAAxis.AutoCollapseOnClick = false;
            this.ribBtnOTDRInvertBAAxis.CanCustomize = false;
            this.ribBtnOTDRInvertBAAxis.Name = "ribBtnOTDRInvertBAAxis";
            resources.ApplyResources(this.ribBtnOTDRInvertBAAxis, "ribBtnOTDRInvertBAAxis");
            this.ribBtnOTDRInvertBAAxis.Click += new System.EventHandler(this.ribBtnOTDRInvertBAAxis_Click);
            // 
            // ribTabOTDR
            // 
            this.ribTabOTDR.Checked = true;
            this.ribTabOTDR.Name = "ribTabOTDR";
            this.ribTabOTDR.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.ribTabOTDR, "ribTabOTDR");
            // 
            // qatCustomizeItem2
            // 
            this.qatCustomizeItem2.Name = "qatCustomizeItem2";
            // 
            // superTooltip1
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // buttonItem34
            // 
            this.buttonItem34.AutoExpandOnClick = true;
            this.buttonItem34.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem34.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Ribbon_VirtualBdr;
            this.buttonItem34.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem34.Name = "buttonItem34";
            resources.ApplyResources(this.buttonItem34, "buttonItem34");
            this.buttonItem34.SubItemsExpandWidth = 15;
            // 
            // RibbonTabOtdr
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonControl1);
            this.Name = "RibbonTabOtdr";
            this.ribbonControl1.ResumeLayout(false);
            this.ribbonControl1.PerformLayout();
            this.ribbonPanel1.ResumeLayout(false);
            this.pnlShowHideEvent.ResumeLayout(false);
            this.pnlShowHideEvent.PerformLayout();
            this.grpShowHideSections.ResumeLayout(false);
            this.grpShowHideSections.PerformLayout();
            this.grpShowHideEvents.ResumeLayout(false);
            this.grpShowHideEvents.PerformLayout();
            this.grpShowHideStatistics.ResumeLayout(false);
            this.grpShowHideStatistics.PerformLayout();
            this.grpShowHideHeaders.ResumeLayout(false);
            this.grpShowHideHeaders.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
