// The main window's layout (MainForm.Designer.cs is not in the tree): it creates the controls MainForm*.cs declare,
// puts the ribbon, the file menu, the quick access toolbar, the dock bars and the status strip together, and
// subscribes the handlers MainForm*.cs hold.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.Instrument.Classes;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.HostApplication
{
    internal partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblEcUsername = new Label();
            this.lblEcUsername.Name = "lblEcUsername";
            this.pictureBox1 = new PictureBox();
            this.pictureBox1.Name = "pictureBox1";
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.checkIn1ToolStripMenuItem = new ToolStripMenuItem();
            this.checkIn1ToolStripMenuItem.Name = "checkIn1ToolStripMenuItem";
            this.download1FileToolStripMenuItem = new ToolStripMenuItem();
            this.download1FileToolStripMenuItem.Name = "download1FileToolStripMenuItem";
            this.checkOut1ToolStripMenuItem = new ToolStripMenuItem();
            this.checkOut1ToolStripMenuItem.Name = "checkOut1ToolStripMenuItem";
            this.discardcheckOut1ToolStripMenuItem = new ToolStripMenuItem();
            this.discardcheckOut1ToolStripMenuItem.Name = "discardcheckOut1ToolStripMenuItem";
            this.makeACopy1ToolStripMenuItem = new ToolStripMenuItem();
            this.makeACopy1ToolStripMenuItem.Name = "makeACopy1ToolStripMenuItem";
            this.ribbonFastReporter = new RibbonControl();
            this.ribbonFastReporter.Name = "ribbonFastReporter";
            this.ribbonPanelHome = new RibbonPanel();
            this.ribbonPanelHome.Name = "ribbonPanelHome";
            this.clipboardPanel = new RibbonBar();
            this.clipboardPanel.Name = "clipboardPanel";
            this.fileMenuItem = new ApplicationButton();
            this.fileMenuItem.Name = "fileMenuItem";
            this.homeTab = new RibbonTabItem();
            this.homeTab.Name = "homeTab";
            this.ribBtnQuickOpenProject = new ButtonItem();
            this.ribBtnQuickOpenProject.Name = "ribBtnQuickOpenProject";
            this.qatCustomizeItem1 = new QatCustomizeItem();
            this.qatCustomizeItem1.Name = "qatCustomizeItem1";
            this.styleManager1 = new StyleManager();
            this.ribBtnNew = new ButtonItem();
            this.ribBtnNew.Name = "ribBtnNew";
            this.ribBtnNewProject = new ButtonItem();
            this.ribBtnNewProject.Name = "ribBtnNewProject";
            this.ribBtnNewConfiguration = new ButtonItem();
            this.ribBtnNewConfiguration.Name = "ribBtnNewConfiguration";
            this.ribBtnOpen = new ButtonItem();
            this.ribBtnOpen.Name = "ribBtnOpen";
            this.ribBtnOpenProject = new ButtonItem();
            this.ribBtnOpenProject.Name = "ribBtnOpenProject";
            this.ribBtnOpenFile = new ButtonItem();
            this.ribBtnOpenFile.Name = "ribBtnOpenFile";
            this.ribBtnOpenSampleFiles = new ButtonItem();
            this.ribBtnOpenSampleFiles.Name = "ribBtnOpenSampleFiles";
            this.ribBtnClose = new ButtonItem();
            this.ribBtnClose.Name = "ribBtnClose";
            this.ribBtnCloseSelectedFile = new ButtonItem();
            this.ribBtnCloseSelectedFile.Name = "ribBtnCloseSelectedFile";
            this.ribBtnCloseAllFiles = new ButtonItem();
            this.ribBtnCloseAllFiles.Name = "ribBtnCloseAllFiles";
            this.ribBtnSave = new ButtonItem();
            this.ribBtnSave.Name = "ribBtnSave";
            this.ribBtnSaveProject = new ButtonItem();
            this.ribBtnSaveProject.Name = "ribBtnSaveProject";
            this.ribBtnSaveSelectedFiles = new ButtonItem();
            this.ribBtnSaveSelectedFiles.Name = "ribBtnSaveSelectedFiles";
            this.ribBtnSaveAll = new ButtonItem();
            this.ribBtnSaveAll.Name = "ribBtnSaveAll";
            this.ribBtnSaveAs = new ButtonItem();
            this.ribBtnSaveAs.Name = "ribBtnSaveAs";
            this.ribBtnSaveAsProjectAs = new ButtonItem();
            this.ribBtnSaveAsProjectAs.Name = "ribBtnSaveAsProjectAs";
            this.ribBtnSaveAsProjectAsTemplate = new ButtonItem();
            this.ribBtnSaveAsProjectAsTemplate.Name = "ribBtnSaveAsProjectAsTemplate";
            this.ribBtnSaveAsSaveSelectedFileAs = new ButtonItem();
            this.ribBtnSaveAsSaveSelectedFileAs.Name = "ribBtnSaveAsSaveSelectedFileAs";
            this.rbnBtnExport = new ButtonItem();
            this.rbnBtnExport.Name = "rbnBtnExport";
            this.rbnBtnExportFCProjectSettings = new ButtonItem();
            this.rbnBtnExportFCProjectSettings.Name = "rbnBtnExportFCProjectSettings";
            this.rbnBtnExportToJson = new ButtonItem();
            this.rbnBtnExportToJson.Name = "rbnBtnExportToJson";
            this.rbnBtnImport = new ButtonItem();
            this.rbnBtnImport.Name = "rbnBtnImport";
            this.ribBtnSetReferenceFile = new ButtonItem();
            this.ribBtnSetReferenceFile.Name = "ribBtnSetReferenceFile";
            this.ribBtnPrint = new ButtonItem();
            this.ribBtnPrint.Name = "ribBtnPrint";
            this.ribBtnPrintItem = new ButtonItem();
            this.ribBtnPrintItem.Name = "ribBtnPrintItem";
            this.ribBtnPrintPreview = new ButtonItem();
            this.ribBtnPrintPreview.Name = "ribBtnPrintPreview";
            this.ribBtnOption = new ButtonItem();
            this.ribBtnOption.Name = "ribBtnOption";
            this.ribBtnSupport = new ButtonItem();
            this.ribBtnSupport.Name = "ribBtnSupport";
            this.ribLblSupportActivation = new LabelItem();
            this.ribLblSupportActivation.Name = "ribLblSupportActivation";
            this.ribBtnSupportActivateTrail = new ButtonItem();
            this.ribBtnSupportActivateTrail.Name = "ribBtnSupportActivateTrail";
            this.ribBtnSupportRenewTrail = new ButtonItem();
            this.ribBtnSupportRenewTrail.Name = "ribBtnSupportRenewTrail";
            this.ribLblSupportProductInfo = new LabelItem();
            this.ribLblSupportProductInfo.Name = "ribLblSupportProductInfo";
            this.ribBtnSupportFR = new ButtonItem();
            this.ribBtnSupportFR.Name = "ribBtnSupportFR";
            this.ribBtnSupportHelp = new ButtonItem();
            this.ribBtnSupportHelp.Name = "ribBtnSupportHelp";
            this.ribBtnSupportCheckForUpdate = new ButtonItem();
            this.ribBtnSupportCheckForUpdate.Name = "ribBtnSupportCheckForUpdate";
            this.ribBtnSupportTechnicalSupport = new ButtonItem();
            this.ribBtnSupportTechnicalSupport.Name = "ribBtnSupportTechnicalSupport";
            this.ribBtnSupportAnalyticsData = new ButtonItem();
            this.ribBtnSupportAnalyticsData.Name = "ribBtnSupportAnalyticsData";
            this.ribBtnExit = new ButtonItem();
            this.ribBtnExit.Name = "ribBtnExit";
            this.panel1 = new Panel();
            this.panel1.Name = "panel1";
            this.label4 = new Label();
            this.label4.Name = "label4";
            this.label5 = new Label();
            this.label5.Name = "label5";
            this.label6 = new Label();
            this.label6.Name = "label6";
            this.dataGridView1 = new DataGridView();
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView2 = new DataGridView();
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView3 = new DataGridView();
            this.dataGridView3.Name = "dataGridView3";
            this.itemContainerClipboard = new ItemContainer();
            this.itemContainerClipboard.Name = "itemContainerClipboard";
            this.ribBtnCut = new ButtonItem();
            this.ribBtnCut.Name = "ribBtnCut";
            this.ribBtnFindAndReplace = new ButtonItem();
            this.ribBtnFindAndReplace.Name = "ribBtnFindAndReplace";
            this.ribBtnCopy = new ButtonItem();
            this.ribBtnCopy.Name = "ribBtnCopy";
            this.ribBtnPaste = new ButtonItem();
            this.ribBtnPaste.Name = "ribBtnPaste";
            this.SelectionContainer = new ItemContainer();
            this.SelectionContainer.Name = "SelectionContainer";
            this.ribBtnDelete = new ButtonItem();
            this.ribBtnDelete.Name = "ribBtnDelete";
            this.ribBtnSelection = new ButtonItem();
            this.ribBtnSelection.Name = "ribBtnSelection";
            this.ribBtnSelectAll = new ButtonItem();
            this.ribBtnSelectAll.Name = "ribBtnSelectAll";
            this.ribBtnInvertSelected = new ButtonItem();
            this.ribBtnInvertSelected.Name = "ribBtnInvertSelected";
            this.ribBtnSamePassFailStatus = new ButtonItem();
            this.ribBtnSamePassFailStatus.Name = "ribBtnSamePassFailStatus";
            this.ribBtnSameIdentifiers = new ButtonItem();
            this.ribBtnSameIdentifiers.Name = "ribBtnSameIdentifiers";
            this.ribBtnSameType = new ButtonItem();
            this.ribBtnSameType.Name = "ribBtnSameType";
            this.ribBtnSameDate = new ButtonItem();
            this.ribBtnSameDate.Name = "ribBtnSameDate";
            this.directionPanel = new RibbonBar();
            this.directionPanel.Name = "directionPanel";
            this.ribBtnDirectionAB = new ButtonItem();
            this.ribBtnDirectionAB.Name = "ribBtnDirectionAB";
            this.ribBtnDirectionBA = new ButtonItem();
            this.ribBtnDirectionBA.Name = "ribBtnDirectionBA";
            this.viewPanel = new RibbonBar();
            this.viewPanel.Name = "viewPanel";
            this.windowsContainer1 = new ItemContainer();
            this.windowsContainer1.Name = "windowsContainer1";
            this.chkBoxResultWindow = new CheckBoxItem();
            this.chkBoxResultWindow.Name = "chkBoxResultWindow";
            this.chkBoxMeasurements = new CheckBoxItem();
            this.chkBoxMeasurements.Name = "chkBoxMeasurements";
            this.chkBoxFilesWindow = new CheckBoxItem();
            this.chkBoxFilesWindow.Name = "chkBoxFilesWindow";
            this.windowsContainer2 = new ItemContainer();
            this.windowsContainer2.Name = "windowsContainer2";
            this.chkBoxMatchedFilesWindow = new CheckBoxItem();
            this.chkBoxMatchedFilesWindow.Name = "chkBoxMatchedFilesWindow";
            this.chkBoxIdentifiersWindow = new CheckBoxItem();
            this.chkBoxIdentifiersWindow.Name = "chkBoxIdentifiersWindow";
            this.chkBoxElvoNixBrowser = new CheckBoxItem();
            this.chkBoxElvoNixBrowser.Name = "chkBoxElvoNixBrowser";
            this.itemContainer3 = new ItemContainer();
            this.itemContainer3.Name = "itemContainer3";
            this.measurementPanel = new RibbonBar();
            this.measurementPanel.Name = "measurementPanel";
            this.itemContainerLabel = new ItemContainer();
            this.itemContainerLabel.Name = "itemContainerLabel";
            this.labelItem1 = new LabelItem();
            this.labelItem1.Name = "labelItem1";
            this.labelItem2 = new LabelItem();
            this.labelItem2.Name = "labelItem2";
            this.itemContainerMeasurement = new ItemContainer();
            this.itemContainerMeasurement.Name = "itemContainerMeasurement";
            this.toolsPanel = new RibbonBar();
            this.toolsPanel.Name = "toolsPanel";
            this.itemContainerTools = new ItemContainer();
            this.itemContainerTools.Name = "itemContainerTools";
            this.ribBtnAutoDocumentation = new ButtonItem();
            this.ribBtnAutoDocumentation.Name = "ribBtnAutoDocumentation";
            this.ribBtnDuplicateMeasurementTool = new ButtonItem();
            this.ribBtnDuplicateMeasurementTool.Name = "ribBtnDuplicateMeasurementTool";
            this.sortPanel = new RibbonBar();
            this.sortPanel.Name = "sortPanel";
            this.ribBTnApplySortToOtherWindows = new ButtonItem();
            this.ribBTnApplySortToOtherWindows.Name = "ribBTnApplySortToOtherWindows";
            this.ribBtnApplyMeasurementSort = new ButtonItem();
            this.ribBtnApplyMeasurementSort.Name = "ribBtnApplyMeasurementSort";
            this.ribBtnApplyFilesSort = new ButtonItem();
            this.ribBtnApplyFilesSort.Name = "ribBtnApplyFilesSort";
            this.cmbMainMeasurement = new ComboBoxItem();
            this.cmbMainMeasurement.Name = "cmbMainMeasurement";
            // The OTDR and probe plug-ins find the two measurement lists by these tags (OtdrConstants, ProbeConstants).
            this.cmbMainMeasurement.Tag = "toolStripMainMeasurement";
            this.ribBtnQuickOpenFiles = new ButtonItem();
            this.ribBtnQuickOpenFiles.Name = "ribBtnQuickOpenFiles";
            this.ribBtnQuickSaveAll = new ButtonItem();
            this.ribBtnQuickSaveAll.Name = "ribBtnQuickSaveAll";
            this.ribBtnQuickCloseFiles = new ButtonItem();
            this.ribBtnQuickCloseFiles.Name = "ribBtnQuickCloseFiles";
            this.ribBtnUp = new ButtonItem();
            this.ribBtnUp.Name = "ribBtnUp";
            this.ribBtnQuickSave = new ButtonItem();
            this.ribBtnQuickSave.Name = "ribBtnQuickSave";
            this.ribBtnQuickUndo = new ButtonItem();
            this.ribBtnQuickUndo.Name = "ribBtnQuickUndo";
            this.ribBtnQuickRedo = new ButtonItem();
            this.ribBtnQuickRedo.Name = "ribBtnQuickRedo";
            this.toolStripContainer = new ToolStripContainer();
            this.toolStripContainer.Name = "toolStripContainer";
            this.itemContainer10 = new ItemContainer();
            this.itemContainer10.Name = "itemContainer10";
            this.ribSettingPanel = new RibbonBar();
            this.ribSettingPanel.Name = "ribSettingPanel";
            this.ribBtnSettings = new ButtonItem();
            this.ribBtnSettings.Name = "ribBtnSettings";
            this.ribBtnOpenRecentFiles = new ButtonItem();
            this.ribBtnOpenRecentFiles.Name = "ribBtnOpenRecentFiles";
            this.cmbReferenceMeasurement = new ComboBoxItem();
            this.cmbReferenceMeasurement.Name = "cmbReferenceMeasurement";
            this.cmbReferenceMeasurement.Tag = "toolStripMeasurementRef";
            this.ribBtnOpenRecentProjects = new ButtonItem();
            this.ribBtnOpenRecentProjects.Name = "ribBtnOpenRecentProjects";
            this.ribBtnOpenRecentLocation = new ButtonItem();
            this.ribBtnOpenRecentLocation.Name = "ribBtnOpenRecentLocation";
            this.labelItem3 = new LabelItem();
            this.labelItem3.Name = "labelItem3";
            this.ribGalleryConFileList = new GalleryContainer();
            this.ribGalleryConFileList.Name = "ribGalleryConFileList";
            this.labelItem4 = new LabelItem();
            this.labelItem4.Name = "labelItem4";
            this.ribGalleryConProjectList = new GalleryContainer();
            this.ribGalleryConProjectList.Name = "ribGalleryConProjectList";
            this.labelItem5 = new LabelItem();
            this.labelItem5.Name = "labelItem5";
            this.ribGalleryConLocationList = new GalleryContainer();
            this.ribGalleryConLocationList.Name = "ribGalleryConLocationList";
            this.superTooltip1 = new SuperTooltip();
            this.dockSite4 = new DockSite();
            this.dockSite4.Name = "dockSite4";
            this.dockSite1 = new DockSite();
            this.dockSite1.Name = "dockSite1";
            this.dockSite2 = new DockSite();
            this.dockSite2.Name = "dockSite2";
            this.dockSite3 = new DockSite();
            this.dockSite3.Name = "dockSite3";
            this.dockSite5 = new DockSite();
            this.dockSite5.Name = "dockSite5";
            this.dockSite6 = new DockSite();
            this.dockSite6.Name = "dockSite6";
            this.dockSite7 = new DockSite();
            this.dockSite7.Name = "dockSite7";
            this.dockSite8 = new DockSite();
            this.dockSite8.Name = "dockSite8";
            this.barResult = new Bar();
            this.barResult.Name = "barResult";
            this.dockContainerItemResult = new DockContainerItem();
            this.dockContainerItemResult.Name = "dockContainerItemResult";
            this.barRight = new Bar();
            this.barRight.Name = "barRight";
            this.dockContainerItemFileWindow = new DockContainerItem();
            this.dockContainerItemFileWindow.Name = "dockContainerItemFileWindow";
            this.dockContainerItemMeasurement = new DockContainerItem();
            this.dockContainerItemMeasurement.Name = "dockContainerItemMeasurement";
            this.dockContainerItemIdentifier = new DockContainerItem();
            this.dockContainerItemIdentifier.Name = "dockContainerItemIdentifier";
            this.dockContainerItemMatchedFile = new DockContainerItem();
            this.dockContainerItemMatchedFile.Name = "dockContainerItemMatchedFile";
            this.panelDockContainerResult = new PanelDockContainer();
            this.panelDockContainerResult.Name = "panelDockContainerResult";
            this.panelDockContainerMatchedFile = new PanelDockContainer();
            this.panelDockContainerMatchedFile.Name = "panelDockContainerMatchedFile";
            this.panelDockContainerFileWindow = new PanelDockContainer();
            this.panelDockContainerFileWindow.Name = "panelDockContainerFileWindow";
            this.panelDockContainerMeasurement = new PanelDockContainer();
            this.panelDockContainerMeasurement.Name = "panelDockContainerMeasurement";
            this.panelDockContainerIdentifier = new PanelDockContainer();
            this.panelDockContainerIdentifier.Name = "panelDockContainerIdentifier";
            this.dockContainerItem1 = new DockContainerItem();
            this.dockContainerItem1.Name = "dockContainerItem1";
            this.dockSite9 = new DockSite();
            this.dockSite9.Name = "dockSite9";
            this.barMain = new Bar();
            this.barMain.Name = "barMain";
            this.dockContainerItem2 = new DockContainerItem();
            this.dockContainerItem2.Name = "dockContainerItem2";
            this.panelDockContainerMain = new PanelDockContainer();
            this.panelDockContainerMain.Name = "panelDockContainerMain";
            this.panel2 = new Panel();
            this.panel2.Name = "panel2";
            this.m_statusStrip = new StatusStrip();
            this.m_statusStrip.Name = "m_statusStrip";
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.dotNetBarManager1 = new DotNetBarManager(this.components);
            this.imageList1 = new ImageList(this.components);
            this.barLeft = new Bar();
            this.barLeft.Name = "barLeft";
            this.panelDockContainerElvoNix = new PanelDockContainer();
            this.panelDockContainerElvoNix.Name = "panelDockContainerElvoNix";
            this.dockContainerItemElvoNix = new DockContainerItem();
            this.dockContainerItemElvoNix.Name = "dockContainerItemElvoNix";
            this.panelDockContainer1 = new PanelDockContainer();
            this.panelDockContainer1.Name = "panelDockContainer1";
            this.itemContainerDeletePaste = new ItemContainer();
            this.itemContainerDeletePaste.Name = "itemContainerDeletePaste";
            this.ribbonBarGraphics = new RibbonBar();
            this.ribbonBarGraphics.Name = "ribbonBarGraphics";
            this.btnGraphics = new ButtonItem();
            this.btnGraphics.Name = "btnGraphics";
            this.fileBasicOperatnPanel = new RibbonBar();
            this.fileBasicOperatnPanel.Name = "fileBasicOperatnPanel";
            this.btnOpenUserFile = new ButtonItem();
            this.btnOpenUserFile.Name = "btnOpenUserFile";
            this.btnSaveFile = new ButtonItem();
            this.btnSaveFile.Name = "btnSaveFile";
            this.ribBtnSupportUSBDongle = new ButtonItem();
            this.ribBtnSupportUSBDongle.Name = "ribBtnSupportUSBDongle";
            this.btnGraphicsTooltipInfo = new SuperTooltipInfo();
            this.selectMeasurementPanel = new RibbonBar();
            this.selectMeasurementPanel.Name = "selectMeasurementPanel";
            this.itemContainerFindInContainer = new ItemContainer();
            this.itemContainerFindInContainer.Name = "itemContainerFindInContainer";
            this.labelItemFindIn = new LabelItem();
            this.labelItemFindIn.Name = "labelItemFindIn";
            this.cmbFindIn = new ComboBoxItem();
            this.cmbFindIn.Name = "cmbFindIn";
            this.itemContainerFindWhatContainer = new ItemContainer();
            this.itemContainerFindWhatContainer.Name = "itemContainerFindWhatContainer";
            this.labelItemFindWhat = new LabelItem();
            this.labelItemFindWhat.Name = "labelItemFindWhat";
            this.textBoxFindWhat = new TextBoxItem();
            this.textBoxFindWhat.Name = "textBoxFindWhat";
            this.itemContainerFindButtonsContainer = new ItemContainer();
            this.itemContainerFindButtonsContainer.Name = "itemContainerFindButtonsContainer";
            this.ribBtnFindOptions = new ButtonItem();
            this.ribBtnFindOptions.Name = "ribBtnFindOptions";
            this.ribBtnFindSelect = new ButtonItem();
            this.ribBtnFindSelect.Name = "ribBtnFindSelect";
            this.ribBtnQuickOpenProject.Text = "Open Project";
            this.ribBtnNew.Text = "New";
            this.ribBtnNewProject.Text = "New Project";
            this.ribBtnNewConfiguration.Text = "New Configuration";
            this.ribBtnOpen.Text = "Open";
            this.ribBtnOpenProject.Text = "Open Project";
            this.ribBtnOpenFile.Text = "Open File";
            this.ribBtnOpenSampleFiles.Text = "Open Sample Files";
            this.ribBtnClose.Text = "Close";
            this.ribBtnCloseSelectedFile.Text = "Close Selected File";
            this.ribBtnCloseAllFiles.Text = "Close All Files";
            this.ribBtnSave.Text = "Save";
            this.ribBtnSaveProject.Text = "Save Project";
            this.ribBtnSaveSelectedFiles.Text = "Save Selected Files";
            this.ribBtnSaveAll.Text = "Save All";
            this.ribBtnSaveAs.Text = "Save As";
            this.ribBtnSaveAsProjectAs.Text = "Save Project As";
            this.ribBtnSaveAsProjectAsTemplate.Text = "Save Project As Template";
            this.ribBtnSaveAsSaveSelectedFileAs.Text = "Save Selected File As";
            this.rbnBtnExport.Text = "Export";
            this.rbnBtnExportFCProjectSettings.Text = "Export FCProject Settings";
            this.rbnBtnExportToJson.Text = "Export To Json";
            this.rbnBtnImport.Text = "Import";
            this.ribBtnSetReferenceFile.Text = Properties.Resources.SetAsReferenceFile;
            this.ribBtnPrint.Text = "Print";
            this.ribBtnPrintItem.Text = "Print";
            this.ribBtnPrintPreview.Text = "Print Preview";
            this.ribBtnOption.Text = "Option";
            this.ribBtnSupport.Text = "Support";
            this.ribBtnSupportActivateTrail.Text = "Activate Trial";
            this.ribBtnSupportRenewTrail.Text = "Renew Trial";
            this.ribBtnSupportFR.Text = "About FastReporter";
            this.ribBtnSupportHelp.Text = "Help";
            this.ribBtnSupportCheckForUpdate.Text = "Check for Updates";
            this.ribBtnSupportTechnicalSupport.Text = "Technical Support";
            this.ribBtnSupportAnalyticsData.Text = "Analytics Data";
            this.ribBtnExit.Text = "Exit";
            this.ribBtnCut.Text = "Cut";
            this.ribBtnFindAndReplace.Text = "Find And Replace";
            this.ribBtnCopy.Text = "Copy";
            this.ribBtnPaste.Text = "Paste";
            this.ribBtnDelete.Text = "Delete";
            this.ribBtnSelection.Text = "Selection";
            this.ribBtnSelectAll.Text = "Select All";
            this.ribBtnInvertSelected.Text = "Invert Selected";
            this.ribBtnSamePassFailStatus.Text = "Same Pass Fail Status";
            this.ribBtnSameIdentifiers.Text = "Same Identifiers";
            this.ribBtnSameType.Text = "Same Type";
            this.ribBtnSameDate.Text = "Same Date";
            this.ribBtnDirectionAB.Text = "Direction AB";
            this.ribBtnDirectionBA.Text = "Direction BA";
            this.chkBoxResultWindow.Text = "Result Window";
            this.chkBoxMeasurements.Text = "Measurements";
            this.chkBoxFilesWindow.Text = "Files Window";
            this.chkBoxMatchedFilesWindow.Text = "Matched Files Window";
            this.chkBoxIdentifiersWindow.Text = "Identifiers Window";
            this.chkBoxElvoNixBrowser.Text = "Elvo Nix Browser";
            this.ribBtnAutoDocumentation.Text = "Auto Documentation";
            this.ribBtnDuplicateMeasurementTool.Text = "Duplicate Measurement Tool";
            this.ribBTnApplySortToOtherWindows.Text = "Apply Sort To Other Windows";
            this.ribBtnApplyMeasurementSort.Text = "Apply Measurement Sort";
            this.ribBtnApplyFilesSort.Text = "Apply Files Sort";
            this.ribBtnQuickOpenFiles.Text = "Open Files";
            this.ribBtnQuickSaveAll.Text = "Save All";
            this.ribBtnQuickCloseFiles.Text = "Close Files";
            this.ribBtnUp.Text = "Up";
            this.ribBtnQuickSave.Text = "Save";
            this.ribBtnQuickUndo.Text = "Undo";
            this.ribBtnQuickRedo.Text = "Redo";
            this.ribBtnSettings.Text = "Settings";
            this.ribBtnOpenRecentFiles.Text = "Open Recent Files";
            this.ribBtnOpenRecentProjects.Text = "Open Recent Projects";
            this.ribBtnOpenRecentLocation.Text = "Open Recent Location";
            this.btnGraphics.Text = "Graphics";
            this.btnOpenUserFile.Text = "Open User File";
            this.btnSaveFile.Text = "Save File";
            this.ribBtnSupportUSBDongle.Text = "Install USB Dongle Driver";
            this.ribBtnFindOptions.Text = "Options";
            this.ribBtnFindSelect.Text = "Select";
            this.ribBtnNew.SubItems.AddRange(new BaseItem[] { this.ribBtnNewProject, this.ribBtnNewConfiguration });
            this.ribBtnOpen.SubItems.AddRange(new BaseItem[] { this.ribBtnOpenProject, this.ribBtnOpenFile, this.ribBtnOpenSampleFiles });
            this.ribBtnClose.SubItems.AddRange(new BaseItem[] { this.ribBtnCloseSelectedFile, this.ribBtnCloseAllFiles });
            this.ribBtnSave.SubItems.AddRange(new BaseItem[] { this.ribBtnSaveProject, this.ribBtnSaveSelectedFiles, this.ribBtnSaveAll });
            this.ribBtnSaveAs.SubItems.AddRange(new BaseItem[] { this.ribBtnSaveAsProjectAs, this.ribBtnSaveAsProjectAsTemplate, this.ribBtnSaveAsSaveSelectedFileAs });
            this.rbnBtnExport.SubItems.AddRange(new BaseItem[] { this.rbnBtnExportFCProjectSettings, this.rbnBtnExportToJson });
            this.ribBtnPrint.SubItems.AddRange(new BaseItem[] { this.ribBtnPrintItem, this.ribBtnPrintPreview });
            this.ribBtnSupport.SubItems.AddRange(new BaseItem[] { this.ribLblSupportActivation, this.ribBtnSupportActivateTrail, this.ribBtnSupportRenewTrail, this.ribBtnSupportUSBDongle, this.ribLblSupportProductInfo, this.ribBtnSupportFR, this.ribBtnSupportHelp, this.ribBtnSupportCheckForUpdate, this.ribBtnSupportTechnicalSupport, this.ribBtnSupportAnalyticsData });
            this.ribBtnOpenRecentFiles.SubItems.AddRange(new BaseItem[] { this.labelItem3, this.ribGalleryConFileList });
            this.ribBtnOpenRecentProjects.SubItems.AddRange(new BaseItem[] { this.labelItem4, this.ribGalleryConProjectList });
            this.ribBtnOpenRecentLocation.SubItems.AddRange(new BaseItem[] { this.labelItem5, this.ribGalleryConLocationList });
            this.fileMenuItem.SubItems.AddRange(new BaseItem[] { this.ribBtnNew, this.ribBtnOpen, this.ribBtnOpenRecentFiles, this.ribBtnOpenRecentProjects, this.ribBtnOpenRecentLocation, this.ribBtnClose, this.ribBtnSave, this.ribBtnSaveAs, this.rbnBtnImport, this.rbnBtnExport, this.ribBtnSetReferenceFile, this.ribBtnPrint, this.ribBtnOption, this.ribBtnSupport, this.ribBtnExit });
            this.ribBtnSelection.SubItems.AddRange(new BaseItem[] { this.ribBtnSelectAll, this.ribBtnInvertSelected, this.ribBtnSamePassFailStatus, this.ribBtnSameIdentifiers, this.ribBtnSameType, this.ribBtnSameDate });
            this.itemContainerClipboard.SubItems.AddRange(new BaseItem[] { this.ribBtnCut, this.ribBtnCopy });
            this.itemContainerDeletePaste.SubItems.AddRange(new BaseItem[] { this.ribBtnPaste, this.ribBtnDelete });
            this.SelectionContainer.SubItems.AddRange(new BaseItem[] { this.ribBtnSelection, this.ribBtnFindAndReplace });
            this.clipboardPanel.Items.AddRange(new BaseItem[] { this.itemContainerClipboard, this.itemContainerDeletePaste, this.SelectionContainer });
            this.fileBasicOperatnPanel.Items.AddRange(new BaseItem[] { this.btnOpenUserFile, this.btnSaveFile });
            this.directionPanel.Items.AddRange(new BaseItem[] { this.ribBtnDirectionAB, this.ribBtnDirectionBA });
            this.windowsContainer1.SubItems.AddRange(new BaseItem[] { this.chkBoxResultWindow, this.chkBoxMeasurements, this.chkBoxFilesWindow });
            this.windowsContainer2.SubItems.AddRange(new BaseItem[] { this.chkBoxMatchedFilesWindow, this.chkBoxIdentifiersWindow, this.chkBoxElvoNixBrowser });
            this.itemContainer3.SubItems.AddRange(new BaseItem[] { this.windowsContainer1, this.windowsContainer2 });
            this.viewPanel.Items.AddRange(new BaseItem[] { this.itemContainer3 });
            this.itemContainerLabel.SubItems.AddRange(new BaseItem[] { this.labelItem1, this.labelItem2 });
            this.itemContainerMeasurement.SubItems.AddRange(new BaseItem[] { this.cmbMainMeasurement, this.cmbReferenceMeasurement });
            this.itemContainer10.SubItems.AddRange(new BaseItem[] { this.itemContainerLabel, this.itemContainerMeasurement });
            this.measurementPanel.Items.AddRange(new BaseItem[] { this.itemContainer10 });
            this.itemContainerTools.SubItems.AddRange(new BaseItem[] { this.ribBtnAutoDocumentation, this.ribBtnDuplicateMeasurementTool });
            this.toolsPanel.Items.AddRange(new BaseItem[] { this.itemContainerTools });
            this.sortPanel.Items.AddRange(new BaseItem[] { this.ribBTnApplySortToOtherWindows, this.ribBtnApplyMeasurementSort, this.ribBtnApplyFilesSort });
            this.ribSettingPanel.Items.AddRange(new BaseItem[] { this.ribBtnSettings });
            this.ribbonBarGraphics.Items.AddRange(new BaseItem[] { this.btnGraphics });
            this.itemContainerFindInContainer.SubItems.AddRange(new BaseItem[] { this.labelItemFindIn, this.cmbFindIn });
            this.itemContainerFindWhatContainer.SubItems.AddRange(new BaseItem[] { this.labelItemFindWhat, this.textBoxFindWhat });
            this.itemContainerFindButtonsContainer.SubItems.AddRange(new BaseItem[] { this.ribBtnFindSelect, this.ribBtnFindOptions });
            this.selectMeasurementPanel.Items.AddRange(new BaseItem[] { this.itemContainerFindInContainer, this.itemContainerFindWhatContainer, this.itemContainerFindButtonsContainer });
            this.labelItem1.Text = "Main";
            this.labelItem2.Text = "Reference";
            this.labelItemFindIn.Text = "Find in";
            this.labelItemFindWhat.Text = "Find what";
            this.labelItem3.Text = "Recent files";
            this.labelItem4.Text = "Recent projects";
            this.labelItem5.Text = "Recent locations";
            this.ribLblSupportActivation.Text = "Activation";
            this.ribLblSupportProductInfo.Text = "Product Information";
            this.fileMenuItem.Text = "File";
            this.homeTab.Text = "Home";
            this.homeTab.Panel = this.ribbonPanelHome;
            this.clipboardPanel.Text = "Clipboard";
            this.clipboardPanel.Dock = DockStyle.Left;
            this.fileBasicOperatnPanel.Text = "File";
            this.fileBasicOperatnPanel.Dock = DockStyle.Left;
            this.directionPanel.Text = "Direction";
            this.directionPanel.Dock = DockStyle.Left;
            this.viewPanel.Text = "View";
            this.viewPanel.Dock = DockStyle.Left;
            this.measurementPanel.Text = "Measurement";
            this.measurementPanel.Dock = DockStyle.Left;
            this.toolsPanel.Text = "Tools";
            this.toolsPanel.Dock = DockStyle.Left;
            this.sortPanel.Text = "Sort";
            this.sortPanel.Dock = DockStyle.Left;
            this.ribSettingPanel.Text = "Settings";
            this.ribSettingPanel.Dock = DockStyle.Left;
            this.ribbonBarGraphics.Text = "Graphics";
            this.ribbonBarGraphics.Dock = DockStyle.Left;
            this.selectMeasurementPanel.Text = "Find";
            this.selectMeasurementPanel.Dock = DockStyle.Left;
            this.ribbonPanelHome.Controls.AddRange(new Control[] { this.selectMeasurementPanel, this.ribbonBarGraphics, this.ribSettingPanel, this.sortPanel, this.toolsPanel, this.measurementPanel, this.viewPanel, this.directionPanel, this.fileBasicOperatnPanel, this.clipboardPanel });
            this.ribbonFastReporter.Items.AddRange(new BaseItem[] { this.fileMenuItem, this.homeTab, this.ribBtnUp });
            this.ribbonFastReporter.QuickToolbarItems.AddRange(new BaseItem[] { this.ribBtnQuickOpenProject, this.ribBtnQuickOpenFiles, this.ribBtnQuickSave, this.ribBtnQuickSaveAll, this.ribBtnQuickCloseFiles, this.ribBtnQuickUndo, this.ribBtnQuickRedo, this.qatCustomizeItem1 });
            this.ribbonFastReporter.Controls.Add(this.ribbonPanelHome);
            this.ribbonFastReporter.Dock = DockStyle.Top;
            this.dockContainerItemResult.Text = "Results";
            this.dockContainerItemResult.Control = this.panelDockContainerResult;
            this.panelDockContainerResult.DockContainerItem = this.dockContainerItemResult;
            this.barResult.Controls.Add(this.panelDockContainerResult);
            this.barResult.Items.Add(this.dockContainerItemResult);
            this.dockContainerItemFileWindow.Text = "Files";
            this.dockContainerItemFileWindow.Control = this.panelDockContainerFileWindow;
            this.panelDockContainerFileWindow.DockContainerItem = this.dockContainerItemFileWindow;
            this.barRight.Controls.Add(this.panelDockContainerFileWindow);
            this.barRight.Items.Add(this.dockContainerItemFileWindow);
            this.dockContainerItemMeasurement.Text = "Measurements";
            this.dockContainerItemMeasurement.Control = this.panelDockContainerMeasurement;
            this.panelDockContainerMeasurement.DockContainerItem = this.dockContainerItemMeasurement;
            this.barRight.Controls.Add(this.panelDockContainerMeasurement);
            this.barRight.Items.Add(this.dockContainerItemMeasurement);
            this.dockContainerItemIdentifier.Text = "Identifiers";
            this.dockContainerItemIdentifier.Control = this.panelDockContainerIdentifier;
            this.panelDockContainerIdentifier.DockContainerItem = this.dockContainerItemIdentifier;
            this.barRight.Controls.Add(this.panelDockContainerIdentifier);
            this.barRight.Items.Add(this.dockContainerItemIdentifier);
            this.dockContainerItemMatchedFile.Text = "Matched files";
            this.dockContainerItemMatchedFile.Control = this.panelDockContainerMatchedFile;
            this.panelDockContainerMatchedFile.DockContainerItem = this.dockContainerItemMatchedFile;
            this.barRight.Controls.Add(this.panelDockContainerMatchedFile);
            this.barRight.Items.Add(this.dockContainerItemMatchedFile);
            this.dockContainerItem2.Text = "Main";
            this.dockContainerItem2.Control = this.panelDockContainerMain;
            this.panelDockContainerMain.DockContainerItem = this.dockContainerItem2;
            this.barMain.Controls.Add(this.panelDockContainerMain);
            this.barMain.Items.Add(this.dockContainerItem2);
            this.dockContainerItem1.Text = "Graph";
            this.dockContainerItem1.Control = this.panelDockContainer1;
            this.panelDockContainer1.DockContainerItem = this.dockContainerItem1;
            this.barMain.Controls.Add(this.panelDockContainer1);
            this.barMain.Items.Add(this.dockContainerItem1);
            this.dockContainerItemElvoNix.Text = "EC browser";
            this.dockContainerItemElvoNix.Control = this.panelDockContainerElvoNix;
            this.panelDockContainerElvoNix.DockContainerItem = this.dockContainerItemElvoNix;
            this.barLeft.Controls.Add(this.panelDockContainerElvoNix);
            this.barLeft.Items.Add(this.dockContainerItemElvoNix);
            this.barResult.Text = "Result";
            this.barRight.Text = "Right";
            this.barMain.Text = "Main";
            this.barLeft.Text = "Left";
            this.dockSite1.Dock = DockStyle.Left;
            this.dockSite1.Width = 520;
            this.dockSite2.Dock = DockStyle.Right;
            this.dockSite2.Width = 320;
            this.dockSite3.Dock = DockStyle.Bottom;
            this.dockSite3.Height = 220;
            this.dockSite4.Dock = DockStyle.Fill;
            this.dockSite5.Dock = DockStyle.Top;
            this.dockSite5.Height = 0;
            this.dockSite6.Dock = DockStyle.Top;
            this.dockSite6.Height = 0;
            this.dockSite7.Dock = DockStyle.Top;
            this.dockSite7.Height = 0;
            this.dockSite8.Dock = DockStyle.Top;
            this.dockSite8.Height = 0;
            this.dockSite9.Dock = DockStyle.Top;
            this.dockSite9.Height = 0;
            this.barLeft.Dock = DockStyle.Fill;
            this.dockSite1.Controls.Add(this.barLeft);
            this.barRight.Dock = DockStyle.Fill;
            this.dockSite2.Controls.Add(this.barRight);
            this.barResult.Dock = DockStyle.Fill;
            this.dockSite3.Controls.Add(this.barResult);
            this.barMain.Dock = DockStyle.Fill;
            this.dockSite4.Controls.Add(this.barMain);
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.BottomDockSite = this.dockSite3;
            this.dotNetBarManager1.FillDockSite = this.dockSite4;
            this.dotNetBarManager1.Bars.AddRange(new[] { this.barLeft, this.barRight, this.barResult, this.barMain });
            this.m_statusStrip.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripStatusLabel2 });
            this.ecContextMenu = new ContextMenuStrip(this.components);
            this.ecContextMenu.Items.AddRange(new ToolStripItem[] { this.checkIn1ToolStripMenuItem, this.download1FileToolStripMenuItem, this.checkOut1ToolStripMenuItem, this.discardcheckOut1ToolStripMenuItem, this.makeACopy1ToolStripMenuItem, this.toolStripSeparator9 });
            this.checkIn1ToolStripMenuItem.Text = "Check in";
            this.download1FileToolStripMenuItem.Text = "Download";
            this.checkOut1ToolStripMenuItem.Text = "Check out";
            this.discardcheckOut1ToolStripMenuItem.Text = "Discard check out";
            this.makeACopy1ToolStripMenuItem.Text = "Make a copy";
            this.lblEcUsername.AutoSize = true;
            this.lblEcUsername.Visible = false;
            this.pictureBox1.Visible = false;
            this.pictureBox1.Size = new Size(16, 16);
            this.panel1.Visible = false;
            this.panel2.Visible = false;
            this.dataGridView1.Visible = false;
            this.dataGridView2.Visible = false;
            this.dataGridView3.Visible = false;
            this.panel1.Controls.AddRange(new Control[] { this.label4, this.label5, this.label6, this.dataGridView1, this.dataGridView2, this.dataGridView3 });
            this.toolStripContainer.Dock = DockStyle.Top;
            this.toolStripContainer.Height = 0;
            this.m_statusStrip.Dock = DockStyle.Bottom;
            this.Controls.AddRange(new Control[] { this.dockSite4, this.dockSite2, this.dockSite1, this.dockSite3, this.dockSite5, this.dockSite6, this.dockSite7, this.dockSite8, this.dockSite9, this.toolStripContainer, this.ribbonFastReporter, this.m_statusStrip, this.panel1, this.panel2, this.lblEcUsername, this.pictureBox1 });
            this.Deactivate += this.MainForm_Deactivate;
            this.FormClosing += this.MainForm_FormClosing;
            this.KeyDown += this.MainForm_KeyDown;
            this.Load += this.MainForm_Load;
            this.SizeChanged += this.MainForm_SizeChanged;
            this.barLeft.DockTabClosed += this.barLeft_DockTabClosed;
            this.barResult.DockTabClosed += this.barResult_DockTabClosed;
            this.ribBtnCopy.Click += this.btnCopy_Click;
            this.ribBtnCut.Click += this.btnCut_Click;
            this.ribBtnPaste.Click += this.btnPaste_Click;
            this.checkIn1ToolStripMenuItem.Click += this.checkIn1ToolStripMenuItem_Click;
            this.checkOut1ToolStripMenuItem.Click += this.checkOut1ToolStripMenuItem_Click;
            this.chkBoxFilesWindow.CheckedChanged += this.chkBoxFilesWindow_CheckBoxCheckChanged;
            this.chkBoxMatchedFilesWindow.CheckedChanged += this.chkBoxMatchedFilesWindow_CheckBoxCheckChanged;
            // The Identifiers window box has no handler of its own: it shows or hides the window as the matched files
            // window's menu item does.
            this.chkBoxIdentifiersWindow.CheckedChanged += (sender, e) => FastReporterServices.FastReporterHaServices.CreateInstance()
                .GetService<UIConroller.ViewController>().ShowIdentifiersViewWindow(this.chkBoxIdentifiersWindow.CheckState);
            this.chkBoxMeasurements.CheckedChanged += this.chkBoxMeasurements_CheckBoxCheckChanged;
            this.chkBoxResultWindow.CheckedChanged += this.chkBoxResultWindow_CheckBoxCheckChanged;
            this.dotNetBarManager1.BarClosing += this.dotNetBarManager1_BarClosing;
            this.dotNetBarManager1.DockTabClosed += this.dotNetBarManager1_DockTabClosed;
            this.download1FileToolStripMenuItem.Click += this.download1FileToolStripMenuItem_Click;
            this.fileMenuItem.PopupOpen += this.fileMenuItem_PopupOpen;
            this.makeACopy1ToolStripMenuItem.Click += this.makeACopy1ToolStripMenuItem_Click;
            this.rbnBtnExportFCProjectSettings.Click += this.rbnBtnExportFCProjectSettings_Click;
            this.rbnBtnExportToJson.Click += this.rbnBtnExportToJson_Click;
            this.rbnBtnImport.Click += this.rbnBtnImportProject_Click;
            this.ribBtnCloseAllFiles.Click += this.ribBtnCloseAllFiles_Click;
            this.ribBtnCloseSelectedFile.Click += this.ribBtnCloseSelectedFile_Click;
            this.ribBtnDirectionAB.Click += this.ribBtnDirectionAB_Click;
            this.ribBtnDirectionBA.Click += this.ribBtnDirectionBA_Click;
            this.ribBtnExit.Click += this.ribBtnExit_Click;
            this.ribBtnNewConfiguration.Click += this.ribBtnNewConfiguration_Click;
            this.ribBtnNewProject.Click += this.ribBtnNewProject_Click;
            this.ribBtnOpenFile.Click += this.ribBtnOpenFile_Click;
            this.ribBtnOpenProject.Click += this.ribBtnOpenProject_Click;
            this.ribBtnOpenSampleFiles.Click += this.ribBtnOpenSampleFiles_Click;
            this.btnOpenUserFile.Click += this.ribBtnOpenSampleFiles_Click;
            this.ribBtnOpen.MouseHover += this.ribBtnOpen_MouseHover;
            this.ribBtnOption.Click += this.ribBtnOption_Click;
            this.ribBtnPrintItem.Click += this.ribBtnPrintItem_Click;
            this.ribBtnPrintPreview.Click += this.ribBtnPrintPreview_Click;
            this.ribBtnQuickOpenFiles.Click += this.ribBtnQuickOpenFiles_Click;
            this.ribBtnQuickOpenProject.Click += this.ribBtnQuickOpenProject_Click;
            this.ribBtnQuickRedo.Click += this.ribBtnQuickRedo_Click;
            this.ribBtnQuickSaveAll.Click += this.ribBtnQuickSaveAll_Click;
            this.ribBtnQuickSave.Click += this.ribBtnQuickSave_Click;
            this.ribBtnQuickUndo.Click += this.ribBtnQuickUndo_Click;
            this.ribBtnSaveAll.Click += this.ribBtnSaveAll_Click;
            this.ribBtnSaveAsProjectAsTemplate.Click += this.ribBtnSaveAsProjectAsTemplate_Click;
            this.ribBtnSaveAsProjectAs.Click += this.ribBtnSaveAsProjectAs_Click;
            this.ribBtnSaveAsSaveSelectedFileAs.Click += this.ribBtnSaveAsSaveSelectedFileAs_Click;
            this.ribBtnSaveProject.Click += this.ribBtnSaveProject_Click;
            this.ribBtnSaveSelectedFiles.Click += this.ribBtnSaveSelectedFiles_Click;
            this.btnSaveFile.Click += this.ribBtnSaveSelectedFiles_Click;
            this.ribBtnSelection.PopupShowing += this.ribBtnSelection_PopupShowing;
            this.ribBtnSelectAll.Click += (s, e) => fastReporterHaService.GetService<MeasurementsWindow>().SetAllRowsSelected();
            this.ribBtnInvertSelected.Click += (s, e) => fastReporterHaService.GetService<MeasurementsWindow>().SetInvertSelection();
            this.ribBtnSamePassFailStatus.Click += (s, e) => fastReporterHaService.GetService<UIConroller.ViewController>().MeasurementSelection("Same Pass/Fail Status");
            this.ribBtnSameIdentifiers.Click += (s, e) => fastReporterHaService.GetService<UIConroller.ViewController>().MeasurementSelection("Same Fiber");
            this.ribBtnSameType.Click += (s, e) => fastReporterHaService.GetService<UIConroller.ViewController>().MeasurementSelection("Same Type");
            this.ribBtnSameDate.Click += (s, e) => fastReporterHaService.GetService<UIConroller.ViewController>().MeasurementSelection("Same Date");
            this.ribBtnSetReferenceFile.Click += this.ribBtnSetReferenceFile_Click;
            this.ribBtnSupportActivateTrail.Click += this.ribBtnSupportActivateTrail_Click;
            this.ribBtnSupportAnalyticsData.Click += this.ribBtnSupportAnalyticsData_Click;
            this.ribBtnSupportCheckForUpdate.Click += this.ribBtnSupportCheckForUpdate_Click;
            this.ribBtnSupportFR.Click += this.ribBtnSupportFR_Click;
            this.ribBtnSupportHelp.Click += this.ribBtnSupportHelp_Click;
            this.ribBtnSupportRenewTrail.Click += this.ribBtnSupportRenewTrail_Click;
            this.ribBtnSupportTechnicalSupport.Click += this.ribBtnSupportTechnicalSupport_Click;
            this.ribBtnSupport.Click += this.ribBtnSupport_Click;
            this.ribBtnSupport.PopupOpen += this.ribBtnSupport_PopupOpen;
            this.ribBtnUp.Click += this.ribBtnUp_Click;
            this.ribbonFastReporter.ExpandedChanged += this.ribbonFastReporter_ExpandedChanged;
            this.chkBoxElvoNixBrowser.CheckedChanged += this.chkBoxElvoNixBrowser_CheckBoxCheckChanged;
            this.ribBtnFindAndReplace.Click += (s, e) => { using (var finder = new UI.Dialogs.InformationFinderForm()) finder.ShowDialog(this); };
            this.ribBtnAutoDocumentation.Click += (s, e) => fastReporterHaService.GetService<UIConroller.ViewController>().ShowAutoDocumentationForm();
            this.ribBtnDuplicateMeasurementTool.Click += (s, e) => fastReporterHaService.GetService<UIConroller.ViewController>().LaunchDuplicateMeasurementsTool();
            this.KeyPreview = true;
            this.ClientSize = new Size(1024, 720);
            this.Name = "MainForm";
        }
    }

    internal partial class MainForm
    {
        /// <summary>Set once the constructor has built the form.</summary>
        internal bool IsControlInitialize { get; private set; }

        /// <summary>Closing a project offers Cancel.</summary>
        internal bool SupportCancel { get; private set; }

        /// <summary>The TestFlow accounts of the user: -1 offline, 0 none.</summary>
        internal int TestFlowAccountCount { get; set; }

        internal RibbonControl RibbonControl => ribbonFastReporter;

        /// <summary>The author (user id) of each TestFlow job opened, by job id.</summary>
        internal Dictionary<Guid, string> JobWithAuthor { get; private set; }

        private void AddInstrumentRibbonTab()
        {
            instrumentRibbonTab = instrumentRibbon.GetRibbonTab();
            instrumentRibbonTab.Checked = false;
            ribbonFastReporter.Items.InsertRange(ribbonFastReporter.Items.Count - 1, new BaseItem[] { instrumentRibbonTab });
            ribbonFastReporter.Controls.Add(instrumentRibbon.ribbonPanel1);
            // Each button of the tab opens the connected instruments dialog for its operation.
            instrumentRibbon.btnSynchronize.Click += (s, e) => ShowConnectedInstrumentDialog(InstrumentOperation.Synchronize, false);
            instrumentRibbon.btnUpdate.Click += (s, e) => ShowConnectedInstrumentDialog(InstrumentOperation.Update, false);
            instrumentRibbon.btnPassFailCriteria.Click += (s, e) => ShowConnectedInstrumentDialog(InstrumentOperation.PassFailCriteria, false);
            instrumentRibbon.btnSupportPackage.Click += (s, e) => ShowConnectedInstrumentDialog(InstrumentOperation.Packages, false);
            instrumentRibbon.btnPushJob.Click += (s, e) => ShowConnectedInstrumentDialog(InstrumentOperation.PushJob, false);
        }

        private void AddReportTab()
        {
            RibbonTabItem reportRibbonTab = ReportTab.GetRibbonTab();
            reportRibbonTab.Checked = false;
            ribbonFastReporter.Items.InsertRange(ribbonFastReporter.Items.Count - 1, new BaseItem[] { reportRibbonTab });
            ribbonFastReporter.Controls.Add(ReportTab.ribbonPanel1);
        }

        /// <summary>The signed-in user's name, last on the quick access toolbar.</summary>
        private void AddUserNameLabel()
        {
            if (!ribbonFastReporter.QuickToolbarItems.Contains(LblUserName))
            {
                ribbonFastReporter.QuickToolbarItems.Add(LblUserName);
            }
        }

        private void RemoveUserNameLabel()
        {
            if (ribbonFastReporter.QuickToolbarItems.Contains(LblUserName))
            {
                ribbonFastReporter.QuickToolbarItems.Remove(LblUserName);
            }
        }

        /// <summary>The home tab's commands that work on files are enabled while files are open.</summary>
        private void EnableDisableHomeMenu()
        {
            bool filesOpen = fastReporterHaService.GetService<FilesWindow>().OpenedFileList.Count > 0;
            foreach (BaseItem item in new BaseItem[] { ribBtnCut, ribBtnCopy, ribBtnPaste, ribBtnDelete, ribBtnSelection, ribBtnFindAndReplace,
                         ribBtnDirectionAB, ribBtnDirectionBA, ribBtnAutoDocumentation, ribBtnDuplicateMeasurementTool,
                         ribBTnApplySortToOtherWindows, ribBtnApplyMeasurementSort, ribBtnApplyFilesSort, ribBtnFindSelect })
            {
                item.Enabled = filesOpen;
            }
        }

        /// <summary>The view check boxes follow the dock windows shown.</summary>
        internal void SetCheckBoxAndDockStatus()
        {
            chkBoxFilesWindow.Checked = dockContainerItemFileWindow.Visible && barRight.Visible;
            chkBoxMeasurements.Checked = dockContainerItemMeasurement.Visible && barRight.Visible;
            chkBoxIdentifiersWindow.Checked = dockContainerItemIdentifier.Visible && barRight.Visible;
            chkBoxMatchedFilesWindow.Checked = dockContainerItemMatchedFile.Visible && barRight.Visible;
            chkBoxResultWindow.Checked = barResult.Visible;
            chkBoxElvoNixBrowser.Checked = barLeft.Visible && dockContainerItemElvoNix.Visible;
        }

        internal void EnableDisableReportMenu(bool enable)
        {
            ReportTab.UpdateReportTab();
            ReportTab.SetStarterPanelEnable(enable);
        }

        /// <summary>The dialog of the instruments connected to the network, for the operation asked.</summary>
        private void ShowConnectedInstrumentDialog(InstrumentOperation instrumentOperation, bool scanAnyUsb)
        {
            using (var dialog = new Instrument.UI.ConnectedInstrument(instrumentOperation, fastReporterHaService.GetService<FeatureController>(),
                       iApplicationSetting, fastReporterHaService.GetService<ITelemetryClient>(), scanAnyUsb))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Enables a home tab command (by its caption) or the direction panel; for the direction panel,
        /// <paramref name="checkedItem"/> ("AB", "BA" or empty) is the direction shown checked.
        /// </summary>
        internal void EnableDisableMenu(string menuName, bool status, string checkedItem)
        {
            switch (menuName)
            {
                case "DirectionPanel":
                    directionPanel.Enabled = status;
                    ribBtnDirectionAB.Checked = checkedItem == "AB";
                    ribBtnDirectionBA.Checked = checkedItem == "BA";
                    return;
                case "MeasurementPanel":
                    measurementPanel.Enabled = status;
                    return;
                case "Clipboard":
                    clipboardPanel.Enabled = status;
                    return;
            }
            BaseItem item = MenuItemByCaption(menuName);
            if (item != null)
            {
                item.Enabled = status;
            }
        }

        /// <summary>Job files choose no direction: the direction panel is off and nothing is checked.</summary>
        internal void DisableDirectionPanel()
        {
            EnableDisableMenu("DirectionPanel", false, string.Empty);
        }

        /// <summary>A plug-in's online report button goes on the report tab.</summary>
        internal void AddGenerateReportButton(ButtonItem button)
        {
            ReportTab.AddGenerateOnlineReportButton(button);
        }

        /// <summary>The copy of a command on the quick access toolbar shows the command's image.</summary>
        internal void UpdateQatButtonImage(ButtonItem control)
        {
            foreach (BaseItem item in ribbonFastReporter.QuickToolbarItems)
            {
                if (item is ButtonItem button && button != control && button.Name == control.Name)
                {
                    button.Image = control.Image;
                }
            }
        }

        private BaseItem MenuItemByCaption(string caption)
        {
            switch (caption)
            {
                case "Cut": return ribBtnCut;
                case "Copy": return ribBtnCopy;
                case "Paste": return ribBtnPaste;
                case "Delete": return ribBtnDelete;
                case "Replace": return ribBtnFindAndReplace;
                case "Select All": return ribBtnSelectAll;
                case "Invert Selected": return ribBtnInvertSelected;
                case "Same Date": return ribBtnSameDate;
                case "Same Identifiers": return ribBtnSameIdentifiers;
                case "Same Pass Fail Status": return ribBtnSamePassFailStatus;
                case "Same Type": return ribBtnSameType;
                case "Auto Documentation": return ribBtnAutoDocumentation;
                case "Duplicate Measurement Tool": return ribBtnDuplicateMeasurementTool;
                case "Apply Sort to other Windows": return ribBTnApplySortToOtherWindows;
                case "Apply Sort to Measurement Windows": return ribBtnApplyMeasurementSort;
                case "Apply Sort to file Windows": return ribBtnApplyFilesSort;
                case "Select Measurement By Keyword": return ribBtnFindSelect;
                default: return null;
            }
        }

        /// <summary>The cloud vault browser window is shown while its view check box is ticked.</summary>
        private void chkBoxElvoNixBrowser_CheckBoxCheckChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.ViewECBrowserWindow1 = chkBoxElvoNixBrowser.Checked;
            fastReporterHaService.GetService<UIConroller.ViewController>().ShowEcBrowserWindow(chkBoxElvoNixBrowser.CheckState);
        }

        /// <summary>Lays the ribbon out again and repaints the window after its panels changed.</summary>
        private void Redraw()
        {
            ribbonFastReporter.RecalcLayout();
            Refresh();
        }

        private void homeTab_Click(object sender, EventArgs e)
        {
            EnableDisableHomeMenu();
        }
    }
}
