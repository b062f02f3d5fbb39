/*
 * Builds and drives a ribbon tab of buttons, popups and check boxes for iOLM measurements, and
 * keeps their enabled and checked states in step with the current measurement and element
 * selection. The host gets the tab item from GetRibbonTab, which first runs ShowHideOptions to
 * recompute every enabled state from the selected measurements, the element table selection model
 * and the graph's context menu, and then sizes the icons. Action buttons hand off to static
 * helpers and plug services. Display toggles flip a value in Settings.Default, save it, refresh
 * the graph or element grid, and copy the value onto the matching context menu item. Enabling the
 * view, measurement or element-table bar cascades that state onto all of its nested items and runs
 * ShowHideOptions again, so panel states have to be set before the individual buttons.
 */
#pragma warning disable 618

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Rendering;

    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.UI;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.HostApplication;
    using Ralsanex.FastReporter.iOLM.Classes;
    using Ralsanex.FastReporter.LinkViewData;
    using Ralsanex.FastReporter.LinkViewData.Interfaces;
    using Ralsanex.FastReporter.OlmPlug;
    using Ralsanex.FastReporter.OlmPlug.Properties;
    using Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.FastReporter.OtdrOlm;
    using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
    using Ralsanex.FastReporter.OtdrOlm.Enums;
    using Ralsanex.FastReporter.OtdrPlug.UI;
    using Ralsanex.FastReporter.OLMPlug;
    using Ralsanex.FastReporter.OLMPlug.Classes;
    using Ralsanex.FastReporter.OLMPlug.Classes.UI.Pages;
    using Ralsanex.FastReporter.OLMPlug.Classes.UI;
    using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
    using Ralsanex.Olm.UI.LinkView.LinkViewData;

    /// <summary>
    /// A WinForms user control that owns the ribbon components and their event handlers. The host
    /// gets the tab item through GetRibbonTab. The panel behind that tab, ribbonPanel1, is also a
    /// public field.
    /// </summary>
    internal class RibbonTabOlm : UserControl
    {
        /// <summary>
        /// Olm module specific controls will be added in a group to the ribbon Tab in ribbon form
        /// </summary>
        internal RibbonTabOlm()
        {
            // InitializeComponent has to run first. It creates the item containers and gives them
            // designer sizes, such as 360x150 for displayOptionsItemContainer2, and the lines
            // below then overwrite those sizes.
            InitializeComponent();

            // A second resource manager reads the same resource set as InitializeComponent, but
            // through size keys that the designer code never applies. Because resource lookup
            // follows the current UI culture, the popup container sizes can differ per language.
            // If a key is missing, GetObject returns null and the cast to Size throws.
            var resources = new ComponentResourceManager(typeof(RibbonTabOlm));
            displayOptionsItemContainer4.FixedSize = (Size)resources.GetObject("DisplayOptionContainer4Size");
            displayOptionsItemContainer6.FixedSize = (Size)resources.GetObject("DisplayOptionContainer6Size");
            displayOptionsItemContainer2.FixedSize = (Size)resources.GetObject("displayOptionsItemContainer2Size");
            // This key ends in "Size1", unlike the keys on the neighbouring lines. It must be
            // written exactly as it appears in the resource file.
            displayOptionsItemContainer3.FixedSize = (Size)resources.GetObject("displayOptionsItemContainer3Size1");
            displayOptionsItemContainer5.FixedSize = (Size)resources.GetObject("DisplayOptionContainer5Size");
            displayOptionsItemContainer7.FixedSize = (Size) resources.GetObject("DisplayOptionContainer7Size");
        }

        /// <summary>
        /// True when at least one of the six element-table header check boxes reads as checked. The
        /// header click handlers use it to keep the table from losing its last header column. If
        /// all six read unchecked when the Click handler runs, the handler leaves the setting alone
        /// and re-checks the box that was clicked.
        /// </summary>
        private bool AllowToCheckElementTableHeader
        {
            get
            {
                // The count starts at 0 and each checked box adds one, so it ranges from 0 to 6.
                // For example, with Diagnostics and Wavelength checked the count is 2 and the
                // property returns true. With none checked it returns false.
                int count = 0;
                count = btnHeaderDiagnostics.Checked ? count + 1 : count;
                count = btnHeaderDirection.Checked ? count + 1 : count;
                count = btnHeaderIdentifiers.Checked ? count + 1 : count;
                count = btnHeaderPFStatus.Checked ? count + 1 : count;
                count = btnHeaderResults.Checked ? count + 1 : count;
                count = btnHeaderWavelength.Checked ? count + 1 : count;
                return count > 0;
            }
        }

        /// <summary>
        /// Returns Olm specific Ribbon Tab item
        /// </summary>
        /// <returns> Returns Olm Ribbon Tabpage </returns>
        internal RibbonTabItem GetRibbonTab()
        {
           // ShowHideOptions runs before the tab is handed out, so the check and enabled states
           // reflect the settings and the current selection at that moment. Each call returns the
           // same designer-created tab item, not a new one.
           this.ShowHideOptions();
           this.SetIcons();
            return this.iOLMRibbonTab;
        }

        /// <summary>
        /// Sets the Ribbon Menu Icons According to Screen Resolution
        /// </summary>
        private void SetIcons()
        {
            // The default icon size is 32x32. The size drops to 16x16 whenever the platform
            // detection service reports that the application is not on a physical PC.
            var imageSize = IconManager.IconSize.SIZE32x32;
            if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                imageSize = IconManager.IconSize.SIZE16x16;
            }

            // Each call passes a button, an image file name and the chosen size. The names are
            // passed exactly as written, spaces and spelling included, so renaming an image means
            // editing the string here.
            IconManager.UpdateImages(this.ribbonBtnCableView, "Cable View.png", imageSize);
            IconManager.UpdateImages(this.ribbonBtnFiberView, "Fiber View.png", imageSize);

            IconManager.UpdateImages(this.btnGraphOptions, "Graph Option.png", imageSize);
            IconManager.UpdateImages(this.btnDisplayOptions, "Display Options.png", imageSize);
            IconManager.UpdateImages(this.btnSetAsLinkStart, "Set as Link Start.png", imageSize);
            IconManager.UpdateImages(this.btnAnalyse, "Analys_iOLM_measur.png", imageSize);
            IconManager.UpdateImages(this.btnSetAsLinkEnd, "Set as Link End.png", imageSize);
            IconManager.UpdateImages(this.btnAutoTemplate, "Auto Template.png", imageSize);
            IconManager.UpdateImages(this.btnAddElement, "Add_Element.png", imageSize);
            IconManager.UpdateImages(this.btnAddToOtherMeasurement, "Add to other Measur.png", imageSize);
            IconManager.UpdateImages(this.btnDeleteElement, "Delete Element.png", imageSize);
            IconManager.UpdateImages(this.btnBidirElementDetails, "Bidir Element Details.png", imageSize);
            IconManager.UpdateImages(this.btnChangeElement, "Change Element Type.png", imageSize);
            IconManager.UpdateImages(this.btnProperties, "Element Properties.png", imageSize);
            IconManager.UpdateImages(this.btnGenOnlineReport, "Generate iOLM Application Report.png", imageSize);
            IconManager.UpdateImages(this.btnCreateBdrFiles, "Create Bidir Files.png", imageSize);
            IconManager.UpdateImages(this.btnCreateLoopbackUnidirFiles, "Create Loopback Unidirectional Files.png", imageSize);
            IconManager.UpdateImages(this.btnCreateLoopbackBidirFiles, "Create Loopback Bididirectional Files.png", imageSize);
            IconManager.UpdateImages(this.btnExportToSor, "Export to SOR ASCII.png", imageSize);

            IconManager.UpdateImages(this.btnApplyConfig, "Apply Configuration File.png", imageSize);
            IconManager.UpdateImages(this.btnCreateConfig, "Create Configuration File.png", imageSize);
            IconManager.UpdateImages(this.btnSettings, "Settings.png", imageSize);
            IconManager.UpdateImages(this.btnGroupLeft,"GroupLeft.png", imageSize);
            IconManager.UpdateImages(this.btnGroupRight,"GroupRight.png", imageSize);
            IconManager.UpdateImages(this.btnUnGroup,"Ungroup.png", imageSize);
            IconManager.UpdateImages(this.btnCsvExport, "CSV Export.png", imageSize);
            IconManager.UpdateImages(this.btnCsvImport, "CSV Import.png", imageSize);
        }

        #region Ribbon Tab Events

        /// <summary>
        /// This method will be called whenever user clicks on Settings button in the ribbon
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            // The click stops here when the basic-mode check fails, so the project properties
            // dialog is never opened.
            if (!BasicModeSettings.OperationAllowedInBasicMode(
                    ServiceRepository.FeatureController,
                    true))
            {
                return;
            }

            // A new dialog is created on every click and shown modally, owned by the main form
            // from the view controller service.
            var settings = new OlmProjectProperties();
            settings.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }

        private void ButtonApplyConfig_Click(object sender, EventArgs e)
        {
            // The pattern match runs the handler only when the plug's ViewControllerServices is
            // the concrete ViewControllerServices type. If it is null or another implementation,
            // the click does nothing.
            if (ServiceRepository.GetService<Classes.PlugServices>().ViewControllerServices is ViewControllerServices controllerServices)
            {
                controllerServices.ApplyConfigurationFile_Click(sender, e);
            }
        }

        private void BtnCreateBdrFiles_Click(object sender, EventArgs e)
        {
            // The ribbon's sender and event arguments are passed through unchanged.
            OlmFileProcessing.createBidirFile_Click(sender, e);
        }

        private void btnCreateLoopbackBidirFiles_Click(object sender, EventArgs e)
        {
            ServiceRepository.GetService<Classes.PlugServices>().CreateLoopBackBidirFile_Click();
        }

        private void btnGenOnlineReport_Click(object sender, EventArgs e)
        {
            StandardReport.GenerateReport();
        }

        /// <summary>
        /// Despite its name, this returns true when the iOLM panels should be disabled. That
        /// happens when no measurement is selected, or when the selection is not purely OLM/BDR
        /// according to IsOnlyOlmOrBdrType. For example, 0 selected gives true, and 2 selected that
        /// are both OLM or BDR gives false.
        /// </summary>
        private static bool ShowOrHideRibbonMenus()
        {
            var showDisabled = false;

            if (ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count > 0)
            {
                if (!OlmFileProcessing.IsOnlyOlmOrBdrType())
                {
                    showDisabled = true;
                }
            }
            else
            {
                showDisabled = true;
            }

            return showDisabled;
        }

        /// <summary>
        /// The central refresh, called by GetRibbonTab and by RibbonBar_EnabledChanged. It syncs
        /// the view toggles with the saved settings, sets panel-level enabled states, applies the
        /// per-tool rules, and then sets the element buttons from the element table selection and
        /// the graph's context menu. The later steps overwrite the defaults set by the earlier
        /// ones, so their order matters.
        /// </summary>
        internal void ShowHideOptions()
        {
            // The FTTx option is visible only when FtTx mode is enabled in OlmProperties. Its
            // check state comes from the saved setting either way.
            btnFTTxView.Visible = OlmProperties.CreateInstance().EnableFtTxMode;
            btnFTTxView.Checked = Settings.Default.FTTxView;
            this.ribbonBtnCableView.Checked = Settings.Default.CableView;
            this.ribbonBtnFiberView.Checked = Settings.Default.FiberView;

            // The false assignment is immediately replaced by the result of ShowOrHideRibbonMenus.
            bool showDisabled = false;
            showDisabled = ShowOrHideRibbonMenus();

            // Changing Enabled on these three bars raises RibbonBar_EnabledChanged, which copies
            // the value onto every nested item and, when the value is true, calls ShowHideOptions
            // again. The nested call finds the bars already at that value, so no further event
            // fires. The per-button rules below then narrow what the cascade enabled. If the order
            // were reversed, the cascade would overwrite those rules.
            this.ribbonPanelViewiOLM.Enabled = !showDisabled;
            this.ribbonPanelMeasurement.Enabled = !showDisabled;
            this.ribbonPanelElementTable.Enabled = !showDisabled;

            // These tool buttons start from the panel state as defaults. Both branches below
            // overwrite most of them. Apply Configuration keeps this value only in the branch
            // where FTTx cannot be created, and there it also requires no unbalanced splitter
            // measurement to be selected.
            this.btnApplyConfig.Enabled = !showDisabled;
            this.btnCreateBdrFiles.Enabled = !showDisabled;
            this.btnCreateLoopbackUnidirFiles.Enabled = !showDisabled;
            this.btnCreateLoopbackBidirFiles.Enabled = !showDisabled;

            // The chained assignment gives both buttons the same value. The SOR export button is
            // set again near the end of the method from IsOnlyOlmOrBdrType alone.
            btnGenOnlineReport.Enabled = btnExportToSor.Enabled = !showDisabled;

            // This model provides the element and section selection that every element-button
            // check below reads.
            var elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();

            // When CanCreateFtTx returns false, each tool button takes its state from its own
            // helper. When it returns true, the loopback, bidirectional and report buttons are all
            // disabled, and the plug service is told that the report button is off.
            if (!TargetMeasurementUtility.CanCreateFtTx(ServiceRepository.OlmSettings,
                                                        OlmProperties.CreateInstance()))
            {
                bool onlyOlmViewVisible = OlmFileProcessing.IsOnlyOlmOrBdrType();
                // In this branch the report and file-creation buttons ignore showDisabled. Each
                // takes its state only from its own helper's answer, and the report state is also
                // passed on to the plug service.
                btnGenOnlineReport.Enabled = onlyOlmViewVisible;
                ServiceRepository.GetService<Classes.PlugServices>().UpdateOnlineReportButtonStatus(onlyOlmViewVisible);
                btnApplyConfig.Enabled = !showDisabled && !OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected();
                btnCreateLoopbackUnidirFiles.Enabled = LoopbackUtilities.IsCreateUnidirectionalAllowed();
                btnCreateLoopbackBidirFiles.Enabled = LoopbackUtilities.IsCreateBidirectionalAllowed();
                btnCreateBdrFiles.Enabled = OlmFileProcessing.IsCreateBidirectionalAllowed();
            }
            else
            {
                btnCreateLoopbackUnidirFiles.Enabled = false;
                btnCreateLoopbackBidirFiles.Enabled = false;
                btnCreateBdrFiles.Enabled = false;
                btnGenOnlineReport.Enabled = false;
                ServiceRepository.GetService<Classes.PlugServices>().UpdateOnlineReportButtonStatus(false);

            }

            // The flag ends up true only when exactly one element is selected and that element is
            // an OlmBdrLinkElement. For example, two selected elements, or one plain element,
            // leave Bidir Element Details disabled.
            bool showDisabledContextMenusElement = false;
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null
                && elementSectionManagementModel.SelectionDetails.SelectedElementList.Count == 1
                && (elementSectionManagementModel.SelectionDetails.SelectedElementList[0] is OlmBdrLinkElement))
            {
                showDisabledContextMenusElement = true;
            }

            this.btnBidirElementDetails.Enabled = showDisabledContextMenusElement;
            // The Delete result is also sent to the host's Home tab, so the host's Delete control
            // follows this button. That call reads btnDeleteElement.Enabled, so it has to come
            // after this assignment.
            this.btnDeleteElement.Enabled = CanDeleteElement(elementSectionManagementModel);

            ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete,
                                                                                   btnDeleteElement.Enabled);
            // The same check runs twice: true selects the link-start test and false selects the
            // link-end test.
            this.btnSetAsLinkStart.Enabled = CanSetAsLinkStartEndElement(true, elementSectionManagementModel);
            this.btnSetAsLinkEnd.Enabled = CanSetAsLinkStartEndElement(false, elementSectionManagementModel);

            // CanAddElement sets btnAddElement directly instead of returning a value.
            CanAddElement(elementSectionManagementModel);
            bool canModify;
            bool enableProperties;
            // Change Element and Properties simply copy the Enabled state of the graph's context
            // menu items. They are only as current as that menu's own state.
            CanChangeElement(out canModify, out enableProperties);
            this.btnChangeElement.Enabled = canModify;
            this.btnProperties.Enabled = enableProperties;

            this.btnAutoTemplate.Enabled = OlmFileProcessing.EnableDisableSmartTemplateMenu();

            this.UpdateAddToOtherMeasurementsOption();
            this.btnExportToSor.Enabled = OlmFileProcessing.IsOnlyOlmOrBdrType();

            SetEnableDisableForImportExportCsv();
            SetEnableDisableForUnbalanceSplitterPanel();
        }

        /// <summary>
        /// Each of the three out values from the merge check goes straight to its button: left
        /// group, right group and ungroup.
        /// </summary>
        private void SetEnableDisableForUnbalanceSplitterPanel()
        {
            bool canGroupLeft;
            bool canGroupRight;
            bool canUnGroup;
            UnbalancedSplitterMergingOperations.CheckIfUnbalancedSplitterMergingPossible(out canGroupLeft,
                                                                                         out canGroupRight,
                                                                                         out canUnGroup);
            btnGroupLeft.Enabled = canGroupLeft;
            btnGroupRight.Enabled = canGroupRight;
            btnUnGroup.Enabled = canUnGroup;
        }

        private void SetEnableDisableForImportExportCsv()
        {
	        // CSV import and export are enabled only when exactly one measurement is selected and
	        // its MeasurementType equals the iOLM configuration type string from the common
	        // resources. With exactly one item, Any tests that item alone. Two selected
	        // configuration files leave both buttons disabled.
	        if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1 && 
                    ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any(
                        file => file.MeasurementType.Equals(Ralsanex.FastReporter.Common.Properties.Resources.MeasurementTypeIOLM_Config)))
	        {
		        btnCsvExport.Enabled = true;
		        btnCsvImport.Enabled = true;
				return;
	        }

            btnCsvExport.Enabled = false;
	        btnCsvImport.Enabled = false;
        }

        /// <summary>
        /// For an element selection, the first selected element's SpanInfo must contain all bits of
        /// at least one of CABLE_IN, CABLE_OUT or NO_CABLE, and then the button copies the graph's
        /// Add Element menu item. For a section selection it copies that menu item directly. Any
        /// other selection disables the button.
        /// </summary>
        private void CanAddElement(ElementSectionManagementModel elementSectionManagementModel)
        {
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null
                && elementSectionManagementModel.SelectionDetails.SelectionType == ElementTableSelectionType.Element)
            {
                // (x & F) == F tests that every bit of flag F is set in x. For example, a SpanInfo
                // that has CABLE_OUT together with other bits passes the second test.
                if (((elementSectionManagementModel.SelectionDetails.SelectedElementList[0].SpanInfo
                      & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.CABLE_IN) == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.CABLE_IN)
                    || ((elementSectionManagementModel.SelectionDetails.SelectedElementList[0].SpanInfo
                         & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.CABLE_OUT)
                        == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.CABLE_OUT)
                    || ((elementSectionManagementModel.SelectionDetails.SelectedElementList[0].SpanInfo
                         & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.NO_CABLE) == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.NO_CABLE))
                {
                    btnAddElement.Enabled = OlmCommonViewContextMenu.GetOlmGraphInstance().AddElementMenuItem.Enabled;
                }
                else
                {
                    btnAddElement.Enabled = false;
                }
            }
            else if (elementSectionManagementModel.SelectionDetails.SelectedSectionList != null
                     && elementSectionManagementModel.SelectionDetails.SelectionType == ElementTableSelectionType.Section)
            {
                btnAddElement.Enabled = OlmCommonViewContextMenu.GetOlmGraphInstance().AddElementMenuItem.Enabled;
            }
            else
            {
                this.btnAddElement.Enabled = false;
            }
        }

        private void UpdateAddToOtherMeasurementsOption()
        {
            this.btnAddToOtherMeasurement.Enabled =
                CanAddToOtherMeasurement(ElementSectionManagementModel.CreateInstance());
        }

        /// <summary>
        /// Returns false early when an unbalanced splitter measurement is selected, or when custom
        /// unbalanced splitters are unsupported and the first selected element is an
        /// UnbalancedSplitter. Otherwise it can return true only when every selected measurement is
        /// OLM, an Element selection holds at least one element, and the first element is neither
        /// launch splice. In fiber view the element needs a cable span flag. In cable view its node
        /// number must not be -1. In both views CheckForSameLocation must return false.
        /// </summary>
        private static bool CanAddToOtherMeasurement(ElementSectionManagementModel elementSectionManagementModel)
        {
            bool isSupported = false;
            if (OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected())
            {
                return false;
            }

            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null && !AddCustomElementForm.SupportCustomUnbalancedSplitter())
            {
                if (elementSectionManagementModel.SelectionDetails.SelectedElementList[0].Type.Equals(LinkViewData.LinkViewData.ElementType.UnbalancedSplitter))
                {
                    return false;
                }
            }

            // The counts must match. For example, 3 selected measurements of which 2 are OLM gives
            // 2 ≠ 3, so isSupported stays false.
            if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count == ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count)
            {
                if ((elementSectionManagementModel.SelectionDetails != null)
                    && (elementSectionManagementModel.SelectionDetails.SelectionType == ElementTableSelectionType.Element)
                    && (elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
                    && (elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0))
                {
                    IElement element = elementSectionManagementModel.SelectionDetails.SelectedElementList[0];
                    if (element == null)
                    {
                        element = elementSectionManagementModel.SelectionDetails.SelectedElementList[0];
                    }
                    if ((element != null) && (element.Type != LinkViewData.LinkViewData.ElementType.LaunchSpliceIn) && (element.Type != LinkViewData.LinkViewData.ElementType.LaunchSpliceOut))
                    {
                        // When CheckForSameLocation returns true, both view branches below leave
                        // isSupported false.
                        bool isMoreValue =
                            OlmCommonViewContextMenu.GetOlmGraphInstance().CheckForSameLocation(element);

                        if (!elementSectionManagementModel.IsCableViewOperation)
                        {
                            if (((element.SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.CABLE_IN)
                                 == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.CABLE_IN)
                                || ((element.SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.CABLE_OUT)
                                    == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.CABLE_OUT)
                                || ((element.SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.NO_CABLE)
                                    == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.NO_CABLE))
                            {
                                // Here isSupported is true only if at least one span flag matched
                                // and CheckForSameLocation returned false. Without a matching flag
                                // it stays false.
                                isSupported = !isMoreValue;
                            }
                        }
                        else
                        {
                            // Add from cable view Start/Stop element is not Possible, So need to do Addition From Fiber view.
                            if (!(element.CableElementDetails.Node.Value.ElementNumber == -1)
                                && !isMoreValue)
                            {
                                isSupported = true;
                            }
                        }
                    }
                }
            }

            return isSupported;
        }

        /// <summary>
        /// Both out values copy Enabled properties of items on the graph's context menu. Nothing is
        /// computed from the selection here.
        /// </summary>
        private static void CanChangeElement(out bool canModify, out bool enableProperties)
        {
            canModify = OlmCommonViewContextMenu.GetOlmGraphInstance().ChangeElementsTypeMenuItem.Enabled;
            enableProperties = OlmCommonViewContextMenu.GetOlmGraphInstance().ElementProperties.Enabled;
        }

        /// <summary>
        /// Starts from true. Returns false when SelectionDetails is null, the element list is null
        /// or empty, or the selection type is None. Otherwise every selected element must pass the
        /// graph's link-start or link-end check, and the first failure stops the loop. For example,
        /// with three elements where the second fails, the third is never checked and the result is
        /// false.
        /// </summary>
        private bool CanSetAsLinkStartEndElement(bool isLinkStart,
                                                 ElementSectionManagementModel elementSectionManagementModel)
        {
            var isEnabled = true;

            if ((elementSectionManagementModel.SelectionDetails != null)
                && (elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
                && (elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0))
            {
                if (elementSectionManagementModel.SelectionDetails.SelectionType
                    != ElementTableSelectionType.None)
                {
                    if (isLinkStart == true)
                    {
                        foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
                        {
                            if (!OlmCommonViewContextMenu.GetOlmGraphInstance().GetEnableDisableForLinkStart(element))
                            {
                                isEnabled = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
                        {
                            if (!OlmCommonViewContextMenu.GetOlmGraphInstance().GetEnableDisableForLinkEnd(element))
                            {
                                isEnabled = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    isEnabled = false;
                }
            }
            else
            {
                isEnabled = false;
            }

            return isEnabled;
        }

        /// <summary>
        /// Each element is checked on its own by DeleteMenuItemStatus, starting from false. The
        /// loop stops at the first element that gives false. A null or empty selection returns
        /// false.
        /// </summary>
        private static bool CanDeleteElement(ElementSectionManagementModel elementSectionManagementModel)
        {
            // False is what an empty or null selection returns. With elements present, the value
            // kept is the last check made, so it is true only when every element passed.
            var allowDeleted = false;

            var selectedElements = elementSectionManagementModel.SelectionDetails.SelectedElementList;
            if ((selectedElements != null) && (selectedElements.Count > 0))
            {
                foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
                {
                    allowDeleted = OlmCommonViewContextMenu.GetOlmGraphInstance().DeleteMenuItemStatus(false, element);
                    if (!allowDeleted)
                    {
                        break;
                    }
                }
            }

            return allowDeleted;
        }

        private void btnExportToSor_Click(object sender, EventArgs e)
        {
            // The export runs through the host view controller and acts on whatever the host has
            // selected.
            ServiceRepository.HaViewControllerService.ExportToOtdrsorFile();
        }

        private void btnCreateConfig_Click(object sender, EventArgs e)
        {
            // As with Apply Configuration, the handler does nothing unless the service is the
            // concrete ViewControllerServices.
            if (ServiceRepository.GetService<Classes.PlugServices>().ViewControllerServices is ViewControllerServices controllerServices)
            {
                controllerServices.NewConfigurationMenuItem_Click();
            }
        }

        private void btnAnalyze_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.AnalyzeItem_Click(sender, e);
        }

        private void btnProperties_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.ChangeElementType();
        }

        private void btnAutoTemplate_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.ApplySmartTemplate();
        }

        private void btnSetAsLinkStart_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.SetElementAsLinkStart();
        }

        private void btnSetAsLinkEnd_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.SetElementAsLinkEnd();
        }

        private void btnAddElement_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.AddElement();
        }

        private void btnDeleteElement_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.DeleteElement();
        }

        private void btnChangeElement_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.ChangeElementType();
        }

        private void btnAddToOtherMeasurement_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.AddtoOtherMeasurement();
        }

        private void btnBidirElementDetails_Click(object sender, EventArgs e)
        {
            // The dialog is shown modally, owned by the MainForm taken from the host service. A
            // new instance is created on each click.
            var denpenden = new BidirElementDetailsDialog();

            denpenden.ShowDialog(ServiceRepository.FastReporterHaService.GetService<MainForm>());
        }

        /// <summary>
        /// The click acts on the saved setting, not on the button's Checked state. If cable view is
        /// already on, clicking Cable View switches to fiber view, so the button works as a toggle
        /// between the two views.
        /// </summary>
        private void ribbonBtnCableView_Click(object sender, EventArgs e)
        {
            if (Settings.Default.CableView)
            {
                this.SetFiberView();
            }
            else
            {
                this.SetCableView();
            }
        }

        /// <summary>
        /// The current graph is cleared and its events unhooked before the flags change.
        /// UpdateGraph runs only after the settings, the ribbon buttons and the graph's context
        /// menu items all agree. The settings are saved last.
        /// </summary>
        private void SetFiberView()
        {
            UnRegisterGraphEvents();

            // Each chained assignment stores the setting and puts the same value on the button.
            // Setting one view flag true and the other false keeps them mutually exclusive.
            this.ribbonBtnFiberView.Checked =  Settings.Default.FiberView = true;
            this.ribbonBtnCableView.Checked = Settings.Default.CableView = false;

            OlmCommonViewContextMenu.GetOlmGraphInstance().CableView.Checked = false;
            OlmCommonViewContextMenu.GetOlmGraphInstance().FiberView.Checked = true;

            ServiceRepository.HaViewControllerService.UpdateGraph(false);
            Settings.Default.Save();
        }

        private void SetCableView()
        {
            UnRegisterGraphEvents();

            this.ribbonBtnFiberView.Checked = Settings.Default.FiberView = false;
            this.ribbonBtnCableView.Checked = Settings.Default.CableView = true;

            OlmCommonViewContextMenu.GetOlmGraphInstance().CableView.Checked = true;
            OlmCommonViewContextMenu.GetOlmGraphInstance().FiberView.Checked = false;

            ServiceRepository.HaViewControllerService.UpdateGraph(false);
            Settings.Default.Save();
        }

        /// <summary>
        /// The mirror of the Cable View handler: it also acts on the saved setting, so clicking
        /// Fiber View while fiber view is on switches to cable view.
        /// </summary>
        private void ribbonBtnFiberView_Click(object sender, EventArgs e)
        {
            if (Settings.Default.FiberView)
            {
                this.SetCableView();
            }
            else
            {
                this.SetFiberView();
            }
        }

        /// <summary>
        /// Returns quietly when the factory has no graph. Otherwise the graph is cleared, and its
        /// events are unregistered only if it implements IOlmGraph. The `as` cast yields null for
        /// other types, so that call is skipped.
        /// </summary>
        private static void UnRegisterGraphEvents()
        {
            var graph = OlmGraphFactory.GetInstance().GetGraph();

            if (graph == null)
            {
                return;
            }

            graph.Clear();
            (graph as IOlmGraph)?.UnregisterEvents();
        }

        private void btnDisplayVirBdr_Click(object sender, EventArgs e)
        {
            // The flag is flipped on the OlmProperties object, not in Settings.Default, and
            // nothing is saved here.
            OlmProperties.CreateInstance().DisplayVirtualBdr = !OlmProperties.CreateInstance().DisplayVirtualBdr;

            // The selected measurements are refreshed only when the selection is purely OLM or
            // BDR. Otherwise the new flag waits for a later redraw.
            if (OlmFileProcessing.IsOnlyOlmOrBdrType())
            {
                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            }
        }

        private void btnViewSectionLength_Click(object sender, EventArgs e)
        {
            // The requested state is the opposite of the saved setting. This handler saves nothing
            // itself; that is left to the graph method.
            OlmCommonViewContextMenu.GetOlmGraphInstance().UpdateSectionLengthDisplay(!Settings.Default.DisplayViewSectionLengthIcon);
        }

        private void btnShowElementBeforeA_Click(object sender, EventArgs e)
        {
            // The setting is flipped and saved before the graph's menu item is updated, so the
            // menu shows the stored value.
            Settings.Default.ShowElementsBeforeA = !Settings.Default.ShowElementsBeforeA;
            Settings.Default.Save();
            OlmCommonViewContextMenu.GetOlmGraphInstance().ShowElementsBeforeAMenuItem.Checked = Settings.Default.ShowElementsBeforeA;
        }

        private void btnShowElementBeforeB_Click(object sender, EventArgs e)
        {
            // Despite its name, btnShowElementBeforeB drives the ShowElementsAfterB setting and
            // the graph's ShowElementsAfterB menu item.
            Settings.Default.ShowElementsAfterB = !Settings.Default.ShowElementsAfterB;
            Settings.Default.Save();
            OlmCommonViewContextMenu.GetOlmGraphInstance().ShowElementsAfterBMenuItem.Checked = Settings.Default.ShowElementsAfterB;

        }

        /// <summary>
        /// Every time the graph options popup opens, its states are reloaded from properties and
        /// settings, so the popup shows values changed elsewhere since it was last shown. The
        /// section-length option is enabled only with more than one measurement selected: 1
        /// selected leaves it disabled, 2 enable it.
        /// </summary>
        private void btnGraphOptions_PopupShowing(object sender, EventArgs e)
        {
            btnDisplayVirBdr.Checked = OlmProperties.CreateInstance().DisplayVirtualBdr;
            btnViewSectionLength.Enabled = ServiceRepository.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count > 1;
            btnViewSectionLength.Checked = Settings.Default.DisplayViewSectionLengthIcon;
            btnShowElementBeforeA.Checked = Settings.Default.ShowElementsBeforeA;
            btnShowElementBeforeB.Checked = Settings.Default.ShowElementsAfterB;
            btnFTTxView.Visible = OlmProperties.CreateInstance().EnableFtTxMode;
            btnFTTxView.Checked = Settings.Default.FTTxView;
            OlmCommonViewContextMenu.GetOlmGraphInstance().ShowElementsBeforeAMenuItem.Checked = Settings.Default.ShowElementsBeforeA;
            OlmCommonViewContextMenu.GetOlmGraphInstance().ShowElementsAfterBMenuItem.Checked = Settings.Default.ShowElementsAfterB;
        }

        /// <summary>
        /// Every time the display options popup opens, each check box is reloaded from its saved
        /// setting. The Text and Icon boxes both derive from one string setting: "Text" checks the
        /// first, "Icon" the second, and any other value leaves both unchecked.
        /// </summary>
        private void btnDisplayOptions_PopupShowing(object sender, EventArgs e)
        {
            btnElement.Checked = Settings.Default.DisplayElements;
            btnPosition.Checked = Settings.Default.DisplayPosition;
            btnElementLoss.Checked = Settings.Default.DisplayElementLoss;
            btnReflectance.Checked = Settings.Default.DisplayRelfectance;
            btnDisplayElementAsText.Checked = Settings.Default.DisplayElementType == "Text";
            btnDisplayElementAsIcon.Checked = Settings.Default.DisplayElementType == "Icon";
            btnSection.Checked = Settings.Default.DisplaySections;
            btnSectionLoss.Checked = Settings.Default.DisplaySectionLoss;
            btnLength.Checked = Settings.Default.DisplayLength;
            btnAttenuation.Checked = Settings.Default.DisplayAttnuation;
            btnGroupDetails.Checked = Settings.Default.DisplayGroup;
            btnElementSectionStatictics.Checked = Settings.Default.DisplayElementOrSectionStatistics;
            btnFiberStatictics.Checked = Settings.Default.DisplayFiberStatistics;
            btnBidirDetails.Checked = Settings.Default.DisplayBidirDetails;
            btnViewFailedElements.Checked = Settings.Default.DisplayFailElements;
            btnHeaderDiagnostics.Checked = Settings.Default.ShowDiagnosticsColumn;
            btnHeaderIdentifiers.Checked = Settings.Default.ShowIdentifiersColumn;
            btnHeaderDirection.Checked = Settings.Default.ShowDirectionColumn;
            btnHeaderPFStatus.Checked = Settings.Default.ShowStatusColumn;
            btnHeaderWavelength.Checked = Settings.Default.ShowWavelengthColumn;
            btnHeaderResults.Checked = Settings.Default.ShowResultsColumn;
        }

        /// <summary>
        /// The display-option handlers share one pattern: flip the setting, save it, refresh the
        /// element grid, and copy the value onto the element table's context menu item. This one
        /// also reselects the current element or section before the grid update.
        /// </summary>
        private void btnElement_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplayElements = !Settings.Default.DisplayElements;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().ReselectElementOrSection();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().ElementColumnMenuItem.Checked = Settings.Default.DisplayElements;
        }

        private void btnPosition_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplayPosition = !Settings.Default.DisplayPosition;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().PositionColumnMenuItem.Checked = Settings.Default.DisplayPosition;
        }

        private void btnElementLoss_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplayElementLoss = !Settings.Default.DisplayElementLoss;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().ElementLossMenuItem.Checked = Settings.Default.DisplayElementLoss;
        }

        private void btnReflectance_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplayRelfectance = !Settings.Default.DisplayRelfectance;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().ReflectanceMenuItem.Checked = Settings.Default.DisplayRelfectance;
        }

        private void btnDisplayElementAsText_Click(object sender, EventArgs e)
        {
            // Any value other than "Text" becomes "Text", and "Text" becomes "Icon". All four
            // related items are then set from the stored result, so the text and icon entries stay
            // mutually exclusive. Clicking Text while it is already active therefore switches to
            // Icon.
            Settings.Default.DisplayElementType = Settings.Default.DisplayElementType == "Text" ? "Icon" : "Text";
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().DisplayElementTypeAsTextMenuItem.Checked = Settings.Default.DisplayElementType == "Text";
            ElementAndSectionGridMenuItems.GetInstance().DisplayElementTypeAsIconMenuItem.Checked = Settings.Default.DisplayElementType == "Icon";
            btnDisplayElementAsText.Checked = Settings.Default.DisplayElementType == "Text";
            btnDisplayElementAsIcon.Checked = Settings.Default.DisplayElementType == "Icon";
        }

        private void btnDisplayElementAsIcon_Click(object sender, EventArgs e)
        {
            // The mirror of the Text handler: any value other than "Icon" becomes "Icon", and
            // "Icon" becomes "Text". Both the menu items and the ribbon boxes are then updated.
            Settings.Default.DisplayElementType = Settings.Default.DisplayElementType == "Icon" ? "Text" : "Icon";
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().DisplayElementTypeAsTextMenuItem.Checked = Settings.Default.DisplayElementType == "Text";
            ElementAndSectionGridMenuItems.GetInstance().DisplayElementTypeAsIconMenuItem.Checked = Settings.Default.DisplayElementType == "Icon";
            btnDisplayElementAsText.Checked = Settings.Default.DisplayElementType == "Text";
            btnDisplayElementAsIcon.Checked = Settings.Default.DisplayElementType == "Icon";
        }

        private void btnSection_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplaySections = !Settings.Default.DisplaySections;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().SectionColumnMenuItem.Checked = Settings.Default.DisplaySections;
        }

        private void btnSectionLoss_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplaySectionLoss = !Settings.Default.DisplaySectionLoss;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().SectionLossMenuItem.Checked = Settings.Default.DisplaySectionLoss;
        }

        private void btnLength_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplayLength = !Settings.Default.DisplayLength;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().LengthColumnMenuItem.Checked = Settings.Default.DisplayLength;
        }

        private void btnAttenuation_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplayAttnuation = !Settings.Default.DisplayAttnuation;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().AttenuationMenuItem.Checked = Settings.Default.DisplayAttnuation;
        }

        private void btnGroupDetails_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplayGroup = !Settings.Default.DisplayGroup;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().GroupColumnMenuItem.Checked = Settings.Default.DisplayGroup;
        }

        private void btnElementSectionStatistics_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplayElementOrSectionStatistics = !Settings.Default.DisplayElementOrSectionStatistics;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().ElementSectionStatisticsColumnMenuItem.Checked = Settings.Default.DisplayElementOrSectionStatistics;
        }

        private void btnFiberStatistics_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplayFiberStatistics = !Settings.Default.DisplayFiberStatistics;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().FiberStatisticsColumnMenuItem.Checked = Settings.Default.DisplayFiberStatistics;
        }

        private void btnBidirDetails_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplayBidirDetails = !Settings.Default.DisplayBidirDetails;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().ViewBidirDetailsMenuItem.Checked = Settings.Default.DisplayBidirDetails;
        }

        private void btnViewFailedElements_Click(object sender, EventArgs e)
        {
            Settings.Default.DisplayFailElements = !Settings.Default.DisplayFailElements;
            Settings.Default.Save();
            ElementAndSectionGrid.GetInstance().UpdateGrid();
            ElementAndSectionGridMenuItems.GetInstance().ViewFailElementsMenuItem.Checked = Settings.Default.DisplayFailElements;
        }

        /// <summary>
        /// The six header handlers all follow this guard: the column setting changes only while at
        /// least one header box is still checked.
        /// </summary>
        private void btnHeaderDiagnostics_Click(object sender, EventArgs e)
        {
            if (AllowToCheckElementTableHeader)
            {
                Settings.Default.ShowDiagnosticsColumn = !Settings.Default.ShowDiagnosticsColumn;
                Settings.Default.Save();
                ElementAndSectionGrid.GetInstance().UpdateGrid();
                ElementAndSectionGridMenuItems.GetInstance().DiagnosticsColumnMenuItem.Checked = Settings.Default.ShowDiagnosticsColumn;
            }
            else
            {
                // When the click would leave no header checked, the box is set back to checked.
                // The setting is neither changed nor saved, so the last visible column cannot be
                // switched off from the ribbon.
                btnHeaderDiagnostics.Checked = true;
            }
        }

        private void btnHeaderIdentifiers_Click(object sender, EventArgs e)
        {
            if (AllowToCheckElementTableHeader)
            {
                Settings.Default.ShowIdentifiersColumn = !Settings.Default.ShowIdentifiersColumn;
                Settings.Default.Save();
                ElementAndSectionGrid.GetInstance().UpdateGrid();
                ElementAndSectionGridMenuItems.GetInstance().IdentifierColumnMenuItem.Checked = Settings.Default.ShowIdentifiersColumn;
            }
            else
            {
                btnHeaderIdentifiers.Checked = true;
            }
        }

        private void btnHeaderDirection_Click(object sender, EventArgs e)
        {
            if (AllowToCheckElementTableHeader)
            {
                Settings.Default.ShowDirectionColumn = !Settings.Default.ShowDirectionColumn;
                Settings.Default.Save();
                ElementAndSectionGrid.GetInstance().UpdateGrid();
                ElementAndSectionGridMenuItems.GetInstance().DirectionColumnMenuItem.Checked = Settings.Default.ShowDirectionColumn;
            }
            else
            {
                btnHeaderDirection.Checked = true;
            }
        }

        private void btnHeaderPFStatus_Click(object sender, EventArgs e)
        {
            if (AllowToCheckElementTableHeader)
            {
                Settings.Default.ShowStatusColumn = !Settings.Default.ShowStatusColumn;
                Settings.Default.Save();
                ElementAndSectionGrid.GetInstance().UpdateGrid();
                ElementAndSectionGridMenuItems.GetInstance().StatusColumnMenuItem.Checked = Settings.Default.ShowStatusColumn;
            }
            else
            {
                btnHeaderPFStatus.Checked = true;
            }
        }

        private void btnHeaderWavelength_Click(object sender, EventArgs e)
        {
            if (AllowToCheckElementTableHeader)
            {
                Settings.Default.ShowWavelengthColumn = !Settings.Default.ShowWavelengthColumn;
                Settings.Default.Save();
                ElementAndSectionGrid.GetInstance().UpdateGrid();
                ElementAndSectionGridMenuItems.GetInstance().WavelengthColumnMenuItem.Checked = Settings.Default.ShowWavelengthColumn;
            }
            else
            {
                btnHeaderWavelength.Checked = true;
            }
        }

        private void btnHeaderResults_Click(object sender, EventArgs e)
        {
            if (AllowToCheckElementTableHeader)
            {
                Settings.Default.ShowResultsColumn = !Settings.Default.ShowResultsColumn;
                Settings.Default.Save();
                ElementAndSectionGrid.GetInstance().UpdateGrid();
                ElementAndSectionGridMenuItems.GetInstance().ResultColumnMenuItem.Checked = Settings.Default.ShowResultsColumn;
            }
            else
            {
                btnHeaderResults.Checked = true;
            }
        }

        private void btnCreateLoopbackUniDirFiles_Click(object sender, EventArgs e)
        {
            ServiceRepository.GetService<Classes.PlugServices>().CreateLoopBackUniDirFile_Click();
        }

        private void btnFTTxView_Click(object sender, EventArgs e)
        {
            // The ribbon's check state is copied onto the graph's FTTx menu item before that item
            // is passed to UpdateFtTxSettings, so the graph reads the new value. Nothing is saved
            // here.
            OlmCommonViewContextMenu.GetOlmGraphInstance().FttxView.Checked = btnFTTxView.Checked;
            OlmCommonViewContextMenu.GetOlmGraphInstance().UpdateFtTxSettings(OlmCommonViewContextMenu.GetOlmGraphInstance().FttxView);
        }

        /// <summary>
        /// Recursive and depth-first over SubItems, so items nested several levels deep get the
        /// same state. For example, the display options check boxes sit two containers below their
        /// popup button. The recursion ends at items that have no sub items.
        /// </summary>
        private void SetEnableDisableSubItems(BaseItem item, bool enabled)
        {
            foreach (BaseItem subItem in item.SubItems)
            {
                subItem.Enabled = enabled;
                SetEnableDisableSubItems(subItem, enabled);
            }
        }

        /// <summary>
        /// The three unbalanced splitter handlers hand off to the merging operations. Whether they
        /// are enabled was set earlier from CheckIfUnbalancedSplitterMergingPossible.
        /// </summary>
        private void BtnUnGroup_Click(object sender, EventArgs e)
        {
            UnbalancedSplitterMergingOperations.UnGroupFromUnbalancedSplitter();
        }

        private void BtnGroupRight_Click(object sender, EventArgs e)
        {
            UnbalancedSplitterMergingOperations.GroupWithUnbalancedSplitterRight();
        }

        private void BtnGroupLeft_Click(object sender, EventArgs e)
        {
            UnbalancedSplitterMergingOperations.GroupWithUnbalancedSplitterLeft();
        }
        #endregion

        #region Validation of Ribbon Items

        /// <summary>
        /// On every click of any of the button in ribbon,control is handed over to active control.
        /// This causes entrycontrol lose focus. Since, there are lot of validations on lost focus
        /// there are unwanted events(specified lot of messages in debug window of visual studio) are fired.
        /// So, this is to ensure to call validating each time a buttons are clicked. This results in
        /// Validation always happening before losing focus.
        /// </summary>        
        private void ribbonPanel1_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelViewOlm_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelElementTable_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelMeasurement_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelTools_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelConfig_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelSettings_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }
	    #endregion

        /// <summary>
        /// Wired to the view, measurement and element table panels. It copies the panel's new
        /// Enabled value onto every item and, through SetEnableDisableSubItems, onto every nested
        /// sub item, then, once enabled, applies the per-button rules (ShowHideOptions) again.
        /// </summary>
        private void RibbonBar_EnabledChanged(object sender, EventArgs e)
        {
            // The sender is cast directly to RibbonBar, so this handler may only be attached to
            // RibbonBar controls. InitializeComponent attaches it to the view, measurement and
            // element-table bars.
            bool enabled = ((RibbonBar)sender).Enabled;
            foreach (BaseItem item in ((RibbonBar)sender).Items)
            {
                item.Enabled = enabled;
                SetEnableDisableSubItems(item, enabled);
            }

            // Mono raises this whenever a modal dialog disables and re-enables the main form: the buttons' own rules apply again
            // once it is enabled (while the dialog is up, its work may still be changing the measurement and its selection).
            if (enabled)
            {
                this.ShowHideOptions();
            }
        }

        /// <summary>
        /// Import and export are enabled only for a single selected iOLM configuration measurement;
        /// see SetEnableDisableForImportExportCsv.
        /// </summary>
        private void BtnCsvImport_Click(object sender, EventArgs e)
        {
	        EditableUnbalancedSplitter.ImportEditableUnbalancedSplitterCsv();
        }

        private void BtnCsvExport_Click(object sender, EventArgs e)
        {
	        EditableUnbalancedSplitter.ExportEditableUnbalancedSplitterCsv();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only when managed disposal is requested and the
            // container exists. base.Dispose then releases the control and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated. It builds the control tree: ribbon1 holds ribbonPanel1, which
        /// iOLMRibbonTab shows, and the panel holds seven RibbonBars whose ItemContainers hold the
        /// buttons. Display Options and Graph Options are popup buttons whose sub items are check
        /// boxes. Text, tooltips, images and layout come from the resources. Click, PopupShowing
        /// and EnabledChanged handlers are wired here. Layout is suspended while the tree is built
        /// and resumed at the end, and the constructor later replaces the FixedSize values set
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonTabOlm));
            this.ribbon1 = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonPanelSettings = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.btnSettings = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanelConfig = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer26 = new DevComponents.DotNetBar.ItemContainer();
            this.btnApplyConfig = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer25 = new DevComponents.DotNetBar.ItemContainer();
            this.btnCreateConfig = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanelTools = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonPanelUnbalancedSplitter = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer21 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainerUnbalanceSplitter1 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainerCsvImportExport = new DevComponents.DotNetBar.ItemContainer();
            this.btnCreateLoopbackBidirFiles = new DevComponents.DotNetBar.ButtonItem();
            this.btnGroupLeft = new DevComponents.DotNetBar.ButtonItem();
            this.btnGroupRight = new DevComponents.DotNetBar.ButtonItem();
            this.btnCsvExport = new DevComponents.DotNetBar.ButtonItem();
            this.btnCsvImport = new DevComponents.DotNetBar.ButtonItem();
            this.btnUnGroup = new DevComponents.DotNetBar.ButtonItem();
            this.btnCreateLoopbackUnidirFiles = new DevComponents.DotNetBar.ButtonItem();
            this.btnCreateBdrFiles = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer22 = new DevComponents.DotNetBar.ItemContainer();
            this.btnGenOnlineReport = new DevComponents.DotNetBar.ButtonItem();
            this.btnExportToSor = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer9 = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonPanelElementTable = new DevComponents.DotNetBar.RibbonBar();
            this.displayOptionsItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.btnDisplayOptions = new DevComponents.DotNetBar.ButtonItem();
            this.displayOptionsItemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.displayOptionsItemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.btnElement = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnPosition = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnElementLoss = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnReflectance = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnDisplayElementAsText = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnDisplayElementAsIcon = new DevComponents.DotNetBar.CheckBoxItem();
            this.displayOptionsItemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.btnHeaderDiagnostics = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnHeaderIdentifiers = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnHeaderDirection = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnHeaderPFStatus = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnHeaderWavelength = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnHeaderResults = new DevComponents.DotNetBar.CheckBoxItem();
            this.displayOptionsItemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.displayOptionsItemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.btnSection = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnSectionLoss = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnLength = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnAttenuation = new DevComponents.DotNetBar.CheckBoxItem();
            this.displayOptionsItemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem4 = new DevComponents.DotNetBar.LabelItem();
            this.btnElementSectionStatictics = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnFiberStatictics = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnBidirDetails = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnViewFailedElements = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnGroupDetails = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonPanelMeasurement = new DevComponents.DotNetBar.RibbonBar();
            this.measurementItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.btnSetAsLinkStart = new DevComponents.DotNetBar.ButtonItem();
            this.btnSetAsLinkEnd = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddElement = new DevComponents.DotNetBar.ButtonItem();
            this.btnChangeElement = new DevComponents.DotNetBar.ButtonItem();
            this.btnDeleteElement = new DevComponents.DotNetBar.ButtonItem();
            this.measurementItemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.btnAutoTemplate = new DevComponents.DotNetBar.ButtonItem();
            this.btnAnalyse = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddToOtherMeasurement = new DevComponents.DotNetBar.ButtonItem();
            this.btnBidirElementDetails = new DevComponents.DotNetBar.ButtonItem();
            this.btnProperties = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanelViewiOLM = new DevComponents.DotNetBar.RibbonBar();
            this.viewTypeItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonBtnCableView = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBtnFiberView = new DevComponents.DotNetBar.ButtonItem();
            this.graphOptionsItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.btnGraphOptions = new DevComponents.DotNetBar.ButtonItem();
            this.graphOptionsItemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.btnDisplayVirBdr = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnViewSectionLength = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnShowElementBeforeA = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnShowElementBeforeB = new DevComponents.DotNetBar.CheckBoxItem();
            this.btnFTTxView = new DevComponents.DotNetBar.CheckBoxItem();
            this.iOLMRibbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.ribbon1.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.SuspendLayout();

            this.ribbon1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ribbon1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbon1.Controls.Add(this.ribbonPanel1);
            resources.ApplyResources(this.ribbon1, "ribbon1");
            this.ribbon1.ForeColor = System.Drawing.Color.Black;
            this.ribbon1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.iOLMRibbonTab });
            this.ribbon1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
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

            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel1.Controls.Add(this.ribbonPanelSettings);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelConfig);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelTools);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelUnbalancedSplitter);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelElementTable);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelMeasurement);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelViewiOLM);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.Click += new System.EventHandler(this.ribbonPanel1_Click);

            this.ribbonPanelSettings.AutoOverflowEnabled = true;
            this.ribbonPanelSettings.AutoSizeIncludesTitle = true;
            this.ribbonPanelSettings.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelSettings.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelSettings, "ribbonPanelSettings");
            this.ribbonPanelSettings.DragDropSupport = true;
            this.ribbonPanelSettings.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelSettings.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.itemContainer5 });
            this.ribbonPanelSettings.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonPanelSettings.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.ribbonPanelSettings.Name = "ribbonPanelSettings";
            this.ribbonPanelSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelSettings.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelSettings.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelSettings.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelSettings.Click += new System.EventHandler(this.ribbonPanelSettings_Click);

            this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer5.ItemSpacing = 5;
            this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnSettings });
            this.itemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSettings.Image")));
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.SubItemsExpandWidth = 14;
            this.btnSettings.CanCustomize = true;
            this.btnSettings.Category = resources.GetString("Category_OLMTab");
            this.btnSettings.Text = resources.GetString("btnSettings.Text");
            this.superTooltip1.SetSuperTooltip(this.btnSettings, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSettings.SuperTooltip"), resources.GetString("btnSettings.SuperTooltip1"), resources.GetString("btnSettings.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSettings.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSettings.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSettings.SuperTooltip5")))));
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);

            this.ribbonPanelConfig.AutoOverflowEnabled = true;
            this.ribbonPanelConfig.AutoSizeIncludesTitle = true;
            this.ribbonPanelConfig.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelConfig.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelConfig, "ribbonPanelConfig");
            this.ribbonPanelConfig.DragDropSupport = true;
            this.ribbonPanelConfig.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelConfig.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.itemContainer26, this.itemContainer25 });
            this.ribbonPanelConfig.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.ribbonPanelConfig.Name = "ribbonPanelConfig";
            this.ribbonPanelConfig.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelConfig.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelConfig.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelConfig.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelConfig.Click += new System.EventHandler(this.ribbonPanelConfig_Click);

            this.itemContainer26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer26.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer26.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer26.Name = "itemContainer26";
            this.itemContainer26.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnApplyConfig });
            this.itemContainer26.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer26.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.btnApplyConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnApplyConfig.Image")));
            this.btnApplyConfig.Name = "btnApplyConfig";
            this.btnApplyConfig.CanCustomize = true;
            this.btnApplyConfig.Category = resources.GetString("Category_OLMTab");
            this.btnApplyConfig.Text = resources.GetString("btnApplyConfig.Text");
            this.superTooltip1.SetSuperTooltip(this.btnApplyConfig, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnApplyConfig.SuperTooltip"), resources.GetString("btnApplyConfig.SuperTooltip1"), resources.GetString("btnApplyConfig.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnApplyConfig.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnApplyConfig.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnApplyConfig.SuperTooltip5")))));
            this.btnApplyConfig.Click += new System.EventHandler(this.ButtonApplyConfig_Click);

            this.itemContainer25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer25.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer25.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer25.Name = "itemContainer25";
            this.itemContainer25.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnCreateConfig });
            this.itemContainer25.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer25.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.btnCreateConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateConfig.Image")));
            this.btnCreateConfig.Name = "btnCreateConfig";
            this.btnCreateConfig.CanCustomize = true;
            this.btnCreateConfig.Category = resources.GetString("Category_OLMTab");
            this.btnCreateConfig.Text = resources.GetString("btnCreateConfig.Text");
            this.superTooltip1.SetSuperTooltip(this.btnCreateConfig, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnCreateConfig.SuperTooltip"), resources.GetString("btnCreateConfig.SuperTooltip1"), resources.GetString("btnCreateConfig.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnCreateConfig.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnCreateConfig.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnCreateConfig.SuperTooltip5")))));
            this.btnCreateConfig.Click += new System.EventHandler(this.btnCreateConfig_Click);

            this.ribbonPanelTools.AutoOverflowEnabled = true;
            this.ribbonPanelTools.AutoSizeIncludesTitle = true;
            this.ribbonPanelTools.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelTools.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelTools.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelTools, "ribbonPanelTools");
            this.ribbonPanelTools.DragDropSupport = true;
            this.ribbonPanelTools.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelTools.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.itemContainer21, this.itemContainer22 });
            this.ribbonPanelTools.ItemSpacing = 2;
            this.ribbonPanelTools.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonPanelTools.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.ribbonPanelTools.Name = "ribbonPanelTools";
            this.ribbonPanelTools.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelTools.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelTools.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelTools.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelTools.Click += new System.EventHandler(this.ribbonPanelTools_Click);

            this.ribbonPanelUnbalancedSplitter.AutoOverflowEnabled = true;
            this.ribbonPanelUnbalancedSplitter.AutoSizeIncludesTitle = true;
            this.ribbonPanelUnbalancedSplitter.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelUnbalancedSplitter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelUnbalancedSplitter.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelUnbalancedSplitter, "ribbonPanelUnbalancedSplitter");
            this.ribbonPanelUnbalancedSplitter.DragDropSupport = true;
            this.ribbonPanelUnbalancedSplitter.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelUnbalancedSplitter.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.itemContainerUnbalanceSplitter1, this.itemContainerCsvImportExport });
            this.ribbonPanelUnbalancedSplitter.ItemSpacing = 2;
            this.ribbonPanelUnbalancedSplitter.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonPanelUnbalancedSplitter.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.ribbonPanelUnbalancedSplitter.Name = "ribbonPanelUnbalancedSplitter";
            this.ribbonPanelUnbalancedSplitter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelUnbalancedSplitter.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelUnbalancedSplitter.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelUnbalancedSplitter.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.itemContainer21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer21.BackgroundStyle.MarginRight = 10;
            this.itemContainer21.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer21.Name = "itemContainer21";
            this.itemContainer21.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnCreateLoopbackBidirFiles, this.btnCreateLoopbackUnidirFiles, this.btnCreateBdrFiles });
            this.itemContainer21.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer21.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.itemContainerUnbalanceSplitter1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerUnbalanceSplitter1.BackgroundStyle.MarginRight = 10;
            this.itemContainerUnbalanceSplitter1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerUnbalanceSplitter1.Name = "itemContainerUnbalanceSplitter1";
            this.itemContainerUnbalanceSplitter1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnGroupLeft, this.btnGroupRight, this.btnUnGroup });
            this.itemContainerUnbalanceSplitter1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerUnbalanceSplitter1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.itemContainerCsvImportExport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerCsvImportExport.BackgroundStyle.MarginRight = 10;
            this.itemContainerCsvImportExport.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerCsvImportExport.Name = "itemContainerCsvImportExport";
            this.itemContainerCsvImportExport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnCsvImport, this.btnCsvExport });
            this.itemContainerCsvImportExport.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerCsvImportExport.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.btnCreateLoopbackBidirFiles.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateLoopbackBidirFiles.Image")));
            this.btnCreateLoopbackBidirFiles.Name = "btnCreateLoopbackBidirFiles";
            this.btnCreateLoopbackBidirFiles.CanCustomize = true;
            this.btnCreateLoopbackBidirFiles.Category = resources.GetString("Category_OLMTab");
            this.btnCreateLoopbackBidirFiles.Text = resources.GetString("btnCreateLoopbackBidirFiles.Text");
            this.superTooltip1.SetSuperTooltip(this.btnCreateLoopbackBidirFiles, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnCreateLoopbackBidirFiles.SuperTooltip"), resources.GetString("btnCreateLoopbackBidirFiles.SuperTooltip1"), resources.GetString("btnCreateLoopbackBidirFiles.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnCreateLoopbackBidirFiles.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnCreateLoopbackBidirFiles.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnCreateLoopbackBidirFiles.SuperTooltip5")))));
            this.btnCreateLoopbackBidirFiles.Click += new System.EventHandler(this.btnCreateLoopbackBidirFiles_Click);

            this.btnGroupLeft.Name = "btnGroupLeft";
            this.btnGroupLeft.CanCustomize = true;
            this.btnGroupLeft.Category = resources.GetString("Category_OLMTab");
            this.btnGroupLeft.Text = resources.GetString("btnGroupLeft.Text");
            this.superTooltip1.SetSuperTooltip(this.btnGroupLeft, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnGroupLeft.SuperTooltip"), resources.GetString("btnGroupLeft.SuperTooltip1"), resources.GetString("btnGroupLeft.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnGroupLeft.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnGroupLeft.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnGroupLeft.SuperTooltip5")))));
            this.btnGroupLeft.Click += new System.EventHandler(this.BtnGroupLeft_Click);

            this.btnGroupRight.Name = "btnGroupRight";
            this.btnGroupRight.CanCustomize = true;
            this.btnGroupRight.Category = resources.GetString("Category_OLMTab");
            this.btnGroupRight.Text = resources.GetString("btnGroupRight.Text");
            this.superTooltip1.SetSuperTooltip(this.btnGroupRight, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnGroupRight.SuperTooltip"), resources.GetString("btnGroupRight.SuperTooltip1"), resources.GetString("btnGroupRight.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnGroupRight.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnGroupRight.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnGroupRight.SuperTooltip5")))));
            this.btnGroupRight.Click += new System.EventHandler(this.BtnGroupRight_Click);

            this.btnUnGroup.Name = "btnUnGroup";
            this.btnUnGroup.CanCustomize = true;
            this.btnUnGroup.Category = resources.GetString("Category_OLMTab");
            this.btnUnGroup.Text = resources.GetString("btnUnGroup.Text");
            this.superTooltip1.SetSuperTooltip(this.btnUnGroup, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnUnGroup.SuperTooltip"), resources.GetString("btnUnGroup.SuperTooltip1"), resources.GetString("btnUnGroup.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnUnGroup.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnUnGroup.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnUnGroup.SuperTooltip5")))));
            this.btnUnGroup.Click += new System.EventHandler(this.BtnUnGroup_Click);

            this.btnCsvImport.Name = "btnCsvImport";
            this.btnCsvImport.CanCustomize = true;
            this.btnCsvImport.Category = resources.GetString("Category_OLMTab");
            this.btnCsvImport.Text = resources.GetString("btnCsvImport.Text");
            this.superTooltip1.SetSuperTooltip(this.btnCsvImport, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnCsvImport.SuperTooltip"), resources.GetString("btnCsvImport.SuperTooltip1"), resources.GetString("btnCsvImport.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnCsvImport.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnCsvImport.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnCsvImport.SuperTooltip5")))));
            this.btnCsvImport.Click += new System.EventHandler(this.BtnCsvImport_Click);

            this.btnCsvExport.Name = "btnCsvExport";
            this.btnCsvExport.CanCustomize = true;
            this.btnCsvExport.Category = resources.GetString("Category_OLMTab");
            this.btnCsvExport.Text = resources.GetString("btnCsvExport.Text");
            this.superTooltip1.SetSuperTooltip(this.btnCsvExport, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnCsvExport.SuperTooltip"), resources.GetString("btnCsvExport.SuperTooltip1"), resources.GetString("btnCsvExport.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnCsvExport.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnCsvExport.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnCsvExport.SuperTooltip5")))));
            this.btnCsvExport.Click += new System.EventHandler(this.BtnCsvExport_Click);

            this.btnCreateLoopbackUnidirFiles.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateLoopbackUnidirFiles.Image")));
            this.btnCreateLoopbackUnidirFiles.Name = "btnCreateLoopbackUnidirFiles";
            this.btnCreateLoopbackUnidirFiles.CanCustomize = true;
            this.btnCreateLoopbackUnidirFiles.Category = resources.GetString("Category_OLMTab");
            this.btnCreateLoopbackUnidirFiles.Text = resources.GetString("btnCreateLoopbackUnidirFiles.Text");
            this.superTooltip1.SetSuperTooltip(this.btnCreateLoopbackUnidirFiles, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnCreateLoopbackUnidirFiles.SuperTooltip"), resources.GetString("btnCreateLoopbackUnidirFiles.SuperTooltip1"), resources.GetString("btnCreateLoopbackUnidirFiles.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnCreateLoopbackUnidirFiles.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnCreateLoopbackUnidirFiles.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnCreateLoopbackUnidirFiles.SuperTooltip5")))));
            this.btnCreateLoopbackUnidirFiles.Click += new System.EventHandler(this.btnCreateLoopbackUniDirFiles_Click);

            this.btnCreateBdrFiles.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateBdrFiles.Image")));
            this.btnCreateBdrFiles.Name = "btnCreateBdrFiles";
            this.btnCreateBdrFiles.CanCustomize = true;
            this.btnCreateBdrFiles.Category = resources.GetString("Category_OLMTab");
            this.btnCreateBdrFiles.Text = resources.GetString("btnCreateBdrFiles.Text");
            this.superTooltip1.SetSuperTooltip(this.btnCreateBdrFiles, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnCreateBdrFiles.SuperTooltip"), resources.GetString("btnCreateBdrFiles.SuperTooltip1"), resources.GetString("btnCreateBdrFiles.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnCreateBdrFiles.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnCreateBdrFiles.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnCreateBdrFiles.SuperTooltip5")))));
            this.btnCreateBdrFiles.Click += new System.EventHandler(this.BtnCreateBdrFiles_Click);

            this.itemContainer22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer22.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer22.Name = "itemContainer22";
            this.itemContainer22.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnGenOnlineReport, this.btnExportToSor, this.itemContainer9 });
            this.itemContainer22.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer22.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.btnGenOnlineReport.Image = ((System.Drawing.Image)(resources.GetObject("btnGenOnlineReport.Image")));
            this.btnGenOnlineReport.Name = "btnGenOnlineReport";
            this.btnGenOnlineReport.CanCustomize = true;
            this.btnGenOnlineReport.Category = resources.GetString("Category_OLMTab");
            this.btnGenOnlineReport.Text = resources.GetString("btnGenOnlineReport.Text");
            this.superTooltip1.SetSuperTooltip(this.btnGenOnlineReport, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnGenOnlineReport.SuperTooltip"), resources.GetString("btnGenOnlineReport.SuperTooltip1"), resources.GetString("btnGenOnlineReport.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnGenOnlineReport.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnGenOnlineReport.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnGenOnlineReport.SuperTooltip5")))));
            this.btnGenOnlineReport.Click += new System.EventHandler(this.btnGenOnlineReport_Click);

            this.btnExportToSor.Image = ((System.Drawing.Image)(resources.GetObject("btnExportToSor.Image")));
            this.btnExportToSor.Name = "btnExportToSor";
            this.btnExportToSor.CanCustomize = true;
            this.btnExportToSor.Category = resources.GetString("Category_OLMTab");
            this.btnExportToSor.Text = resources.GetString("btnExportToSor.Text");
            this.superTooltip1.SetSuperTooltip(this.btnExportToSor, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnExportToSor.SuperTooltip"), resources.GetString("btnExportToSor.SuperTooltip1"), resources.GetString("btnExportToSor.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnExportToSor.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnExportToSor.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnExportToSor.SuperTooltip5")))));
            this.btnExportToSor.Click += new System.EventHandler(this.btnExportToSor_Click);

            this.itemContainer9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer9.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.ribbonPanelElementTable.AutoOverflowEnabled = true;
            this.ribbonPanelElementTable.AutoSizeIncludesTitle = true;
            this.ribbonPanelElementTable.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelElementTable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelElementTable.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelElementTable, "ribbonPanelElementTable");
            this.ribbonPanelElementTable.DragDropSupport = true;
            this.ribbonPanelElementTable.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelElementTable.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.displayOptionsItemContainer1 });
            this.ribbonPanelElementTable.ItemSpacing = 10;
            this.ribbonPanelElementTable.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.ribbonPanelElementTable.Name = "ribbonPanelElementTable";
            this.ribbonPanelElementTable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelElementTable.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelElementTable.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelElementTable.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelElementTable.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.ribbonPanelElementTable.Click += new System.EventHandler(this.ribbonPanelElementTable_Click);

            this.displayOptionsItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.displayOptionsItemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.displayOptionsItemContainer1.ItemSpacing = 5;
            this.displayOptionsItemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.displayOptionsItemContainer1.Name = "displayOptionsItemContainer1";
            this.displayOptionsItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnDisplayOptions });
            this.displayOptionsItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.displayOptionsItemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.btnDisplayOptions.AutoCollapseOnClick = false;
            this.btnDisplayOptions.AutoExpandOnClick = true;
            this.btnDisplayOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDisplayOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDisplayOptions.Image")));
            this.btnDisplayOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnDisplayOptions.Name = "btnDisplayOptions";
            this.btnDisplayOptions.CanCustomize = true;
            this.btnDisplayOptions.Category = resources.GetString("Category_OLMTab");
            resources.ApplyResources(this.btnDisplayOptions, "btnDisplayOptions");
            this.btnDisplayOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.displayOptionsItemContainer2, this.displayOptionsItemContainer3 });
            this.btnDisplayOptions.PopupShowing += new System.EventHandler(this.btnDisplayOptions_PopupShowing);

            this.displayOptionsItemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.displayOptionsItemContainer2.FixedSize = new System.Drawing.Size(360, 150);
            this.displayOptionsItemContainer2.Name = "displayOptionsItemContainer2";
            this.displayOptionsItemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.displayOptionsItemContainer4, this.displayOptionsItemContainer5 });
            this.displayOptionsItemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.displayOptionsItemContainer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.displayOptionsItemContainer4.FixedSize = new System.Drawing.Size(180, 148);
            this.displayOptionsItemContainer4.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.displayOptionsItemContainer4.Name = "displayOptionsItemContainer4";
            this.displayOptionsItemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.labelItem1, this.btnElement, this.btnPosition, this.btnElementLoss, this.btnReflectance, this.btnDisplayElementAsText, this.btnDisplayElementAsIcon });
            this.displayOptionsItemContainer4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.labelItem1.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            this.labelItem1.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem1.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem1.CanCustomize = false;
            this.labelItem1.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.PaddingBottom = 1;
            this.labelItem1.PaddingLeft = 10;
            this.labelItem1.PaddingTop = 1;
            this.labelItem1.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
            resources.ApplyResources(this.labelItem1, "labelItem1");

            this.btnElement.AutoCollapseOnClick = false;
            this.btnElement.CanCustomize = false;
            this.btnElement.Name = "btnElement";
            resources.ApplyResources(this.btnElement, "btnElement");
            this.btnElement.Click += new System.EventHandler(this.btnElement_Click);

            this.btnPosition.AutoCollapseOnClick = false;
            this.btnPosition.CanCustomize = false;
            this.btnPosition.Name = "btnPosition";
            resources.ApplyResources(this.btnPosition, "btnPosition");
            this.btnPosition.Click += new System.EventHandler(this.btnPosition_Click);

            this.btnElementLoss.AutoCollapseOnClick = false;
            this.btnElementLoss.CanCustomize = false;
            this.btnElementLoss.Name = "btnElementLoss";
            resources.ApplyResources(this.btnElementLoss, "btnElementLoss");
            this.btnElementLoss.Click += new System.EventHandler(this.btnElementLoss_Click);

            this.btnReflectance.AutoCollapseOnClick = false;
            this.btnReflectance.CanCustomize = false;
            this.btnReflectance.Name = "btnReflectance";
            resources.ApplyResources(this.btnReflectance, "btnReflectance");
            this.btnReflectance.Click += new System.EventHandler(this.btnReflectance_Click);

            this.btnDisplayElementAsText.AutoCollapseOnClick = false;
            this.btnDisplayElementAsText.CanCustomize = false;
            this.btnDisplayElementAsText.Name = "btnDisplayElementAsText";
            resources.ApplyResources(this.btnDisplayElementAsText, "btnDisplayElementAsText");
            this.btnDisplayElementAsText.Click += new System.EventHandler(this.btnDisplayElementAsText_Click);

            this.btnDisplayElementAsIcon.AutoCollapseOnClick = false;
            this.btnDisplayElementAsIcon.CanCustomize = false;
            this.btnDisplayElementAsIcon.Name = "btnDisplayElementAsIcon";
            resources.ApplyResources(this.btnDisplayElementAsIcon, "btnDisplayElementAsIcon");
            this.btnDisplayElementAsIcon.Click += new System.EventHandler(this.btnDisplayElementAsIcon_Click);

            this.displayOptionsItemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.displayOptionsItemContainer5.FixedSize = new System.Drawing.Size(180, 148);
            this.displayOptionsItemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.displayOptionsItemContainer5.Name = "displayOptionsItemContainer5";
            this.displayOptionsItemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.labelItem3, this.btnHeaderDiagnostics, this.btnHeaderIdentifiers, this.btnHeaderDirection, this.btnHeaderPFStatus, this.btnHeaderWavelength, this.btnHeaderResults });
            this.displayOptionsItemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.labelItem3.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            this.labelItem3.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem3.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem3.CanCustomize = false;
            this.labelItem3.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.PaddingBottom = 1;
            this.labelItem3.PaddingLeft = 10;
            this.labelItem3.PaddingTop = 1;
            this.labelItem3.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
            resources.ApplyResources(this.labelItem3, "labelItem3");

            this.btnHeaderDiagnostics.AutoCollapseOnClick = false;
            this.btnHeaderDiagnostics.CanCustomize = false;
            this.btnHeaderDiagnostics.Name = "btnHeaderDiagnostics";
            resources.ApplyResources(this.btnHeaderDiagnostics, "btnHeaderDiagnostics");
            this.btnHeaderDiagnostics.Click += new System.EventHandler(this.btnHeaderDiagnostics_Click);

            this.btnHeaderIdentifiers.AutoCollapseOnClick = false;
            this.btnHeaderIdentifiers.CanCustomize = false;
            this.btnHeaderIdentifiers.Name = "btnHeaderIdentifiers";
            resources.ApplyResources(this.btnHeaderIdentifiers, "btnHeaderIdentifiers");
            this.btnHeaderIdentifiers.Click += new System.EventHandler(this.btnHeaderIdentifiers_Click);

            this.btnHeaderDirection.AutoCollapseOnClick = false;
            this.btnHeaderDirection.CanCustomize = false;
            this.btnHeaderDirection.Name = "btnHeaderDirection";
            resources.ApplyResources(this.btnHeaderDirection, "btnHeaderDirection");
            this.btnHeaderDirection.Click += new System.EventHandler(this.btnHeaderDirection_Click);

            this.btnHeaderPFStatus.AutoCollapseOnClick = false;
            this.btnHeaderPFStatus.CanCustomize = false;
            this.btnHeaderPFStatus.Name = "btnHeaderPFStatus";
            resources.ApplyResources(this.btnHeaderPFStatus, "btnHeaderPFStatus");
            this.btnHeaderPFStatus.Click += new System.EventHandler(this.btnHeaderPFStatus_Click);

            this.btnHeaderWavelength.AutoCollapseOnClick = false;
            this.btnHeaderWavelength.CanCustomize = false;
            this.btnHeaderWavelength.Name = "btnHeaderWavelength";
            resources.ApplyResources(this.btnHeaderWavelength, "btnHeaderWavelength");
            this.btnHeaderWavelength.Click += new System.EventHandler(this.btnHeaderWavelength_Click);

            this.btnHeaderResults.AutoCollapseOnClick = false;
            this.btnHeaderResults.CanCustomize = false;
            this.btnHeaderResults.Name = "btnHeaderResults";
            resources.ApplyResources(this.btnHeaderResults, "btnHeaderResults");
            this.btnHeaderResults.Click += new System.EventHandler(this.btnHeaderResults_Click);

            this.displayOptionsItemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.displayOptionsItemContainer3.FixedSize = new System.Drawing.Size(360, 132);
            this.displayOptionsItemContainer3.Name = "displayOptionsItemContainer3";
            this.displayOptionsItemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.displayOptionsItemContainer6, this.displayOptionsItemContainer7 });
            this.displayOptionsItemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.displayOptionsItemContainer6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.displayOptionsItemContainer6.FixedSize = new System.Drawing.Size(180, 128);
            this.displayOptionsItemContainer6.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.displayOptionsItemContainer6.Name = "displayOptionsItemContainer6";
            this.displayOptionsItemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.labelItem2, this.btnSection, this.btnSectionLoss, this.btnLength, this.btnAttenuation });
            this.displayOptionsItemContainer6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.labelItem2.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            this.labelItem2.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem2.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem2.CanCustomize = false;
            this.labelItem2.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.PaddingBottom = 1;
            this.labelItem2.PaddingLeft = 10;
            this.labelItem2.PaddingTop = 1;
            this.labelItem2.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
            resources.ApplyResources(this.labelItem2, "labelItem2");

            this.btnSection.AutoCollapseOnClick = false;
            this.btnSection.CanCustomize = false;
            this.btnSection.Name = "btnSection";
            resources.ApplyResources(this.btnSection, "btnSection");
            this.btnSection.Click += new System.EventHandler(this.btnSection_Click);

            this.btnSectionLoss.AutoCollapseOnClick = false;
            this.btnSectionLoss.CanCustomize = false;
            this.btnSectionLoss.Name = "btnSectionLoss";
            resources.ApplyResources(this.btnSectionLoss, "btnSectionLoss");
            this.btnSectionLoss.Click += new System.EventHandler(this.btnSectionLoss_Click);

            this.btnLength.AutoCollapseOnClick = false;
            this.btnLength.CanCustomize = false;
            this.btnLength.Name = "btnLength";
            resources.ApplyResources(this.btnLength, "btnLength");
            this.btnLength.Click += new System.EventHandler(this.btnLength_Click);

            this.btnAttenuation.AutoCollapseOnClick = false;
            this.btnAttenuation.CanCustomize = false;
            this.btnAttenuation.Name = "btnAttenuation";
            resources.ApplyResources(this.btnAttenuation, "btnAttenuation");
            this.btnAttenuation.Click += new System.EventHandler(this.btnAttenuation_Click);

            this.displayOptionsItemContainer7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.displayOptionsItemContainer7.FixedSize = new System.Drawing.Size(180, 128);
            this.displayOptionsItemContainer7.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.displayOptionsItemContainer7.Name = "displayOptionsItemContainer7";
            this.displayOptionsItemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.labelItem4, this.btnElementSectionStatictics, this.btnFiberStatictics, this.btnBidirDetails, this.btnViewFailedElements, this.btnGroupDetails });
            this.displayOptionsItemContainer7.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.labelItem4.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            this.labelItem4.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem4.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem4.CanCustomize = false;
            this.labelItem4.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            this.labelItem4.Name = "labelItem4";
            this.labelItem4.PaddingBottom = 1;
            this.labelItem4.PaddingLeft = 10;
            this.labelItem4.PaddingTop = 1;
            this.labelItem4.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
            resources.ApplyResources(this.labelItem4, "labelItem4");

            this.btnElementSectionStatictics.AutoCollapseOnClick = false;
            this.btnElementSectionStatictics.CanCustomize = false;
            this.btnElementSectionStatictics.Name = "btnElementSectionStatictics";
            resources.ApplyResources(this.btnElementSectionStatictics, "btnElementSectionStatictics");
            this.btnElementSectionStatictics.Click += new System.EventHandler(this.btnElementSectionStatistics_Click);

            this.btnFiberStatictics.AutoCollapseOnClick = false;
            this.btnFiberStatictics.CanCustomize = false;
            this.btnFiberStatictics.Name = "btnFiberStatictics";
            resources.ApplyResources(this.btnFiberStatictics, "btnFiberStatictics");
            this.btnFiberStatictics.Click += new System.EventHandler(this.btnFiberStatistics_Click);

            this.btnBidirDetails.AutoCollapseOnClick = false;
            this.btnBidirDetails.CanCustomize = false;
            this.btnBidirDetails.Name = "btnBidirDetails";
            resources.ApplyResources(this.btnBidirDetails, "btnBidirDetails");
            this.btnBidirDetails.Click += new System.EventHandler(this.btnBidirDetails_Click);

            this.btnViewFailedElements.AutoCollapseOnClick = false;
            this.btnViewFailedElements.CanCustomize = false;
            this.btnViewFailedElements.Name = "btnViewFailedElements";
            resources.ApplyResources(this.btnViewFailedElements, "btnViewFailedElements");
            this.btnViewFailedElements.Click += new System.EventHandler(this.btnViewFailedElements_Click);

            this.btnGroupDetails.AutoCollapseOnClick = false;
            this.btnGroupDetails.CanCustomize = false;
            this.btnGroupDetails.Name = "btnGroupDetails";
            resources.ApplyResources(this.btnGroupDetails, "btnGroupDetails");
            this.btnGroupDetails.Click += new System.EventHandler(this.btnGroupDetails_Click);

            this.ribbonPanelMeasurement.AutoOverflowEnabled = true;
            this.ribbonPanelMeasurement.AutoSizeIncludesTitle = true;
            this.ribbonPanelMeasurement.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelMeasurement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelMeasurement.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelMeasurement, "ribbonPanelMeasurement");
            this.ribbonPanelMeasurement.DragDropSupport = true;
            this.ribbonPanelMeasurement.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelMeasurement.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.measurementItemContainer1, this.measurementItemContainer2 });
            this.ribbonPanelMeasurement.ItemSpacing = 2;
            this.ribbonPanelMeasurement.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonPanelMeasurement.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.ribbonPanelMeasurement.Name = "ribbonPanelMeasurement";
            this.ribbonPanelMeasurement.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelMeasurement.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelMeasurement.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelMeasurement.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelMeasurement.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.ribbonPanelMeasurement.Click += new System.EventHandler(this.ribbonPanelMeasurement_Click);

            this.measurementItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.measurementItemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.measurementItemContainer1.Name = "measurementItemContainer1";
            this.measurementItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnSetAsLinkStart, this.btnSetAsLinkEnd, this.btnAddElement, this.btnChangeElement, this.btnDeleteElement });
            this.measurementItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.measurementItemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.btnSetAsLinkStart.Image = ((System.Drawing.Image)(resources.GetObject("btnSetAsLinkStart.Image")));
            this.btnSetAsLinkStart.Name = "btnSetAsLinkStart";
            this.btnSetAsLinkStart.CanCustomize = true;
            this.btnSetAsLinkStart.Category = resources.GetString("Category_OLMTab");
            this.btnSetAsLinkStart.Text = resources.GetString("btnSetAsLinkStart.Text");
            this.superTooltip1.SetSuperTooltip(this.btnSetAsLinkStart, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSetAsLinkStart.SuperTooltip"), resources.GetString("btnSetAsLinkStart.SuperTooltip1"), resources.GetString("btnSetAsLinkStart.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSetAsLinkStart.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSetAsLinkStart.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSetAsLinkStart.SuperTooltip5")))));
            this.btnSetAsLinkStart.Click += new System.EventHandler(this.btnSetAsLinkStart_Click);

            this.btnSetAsLinkEnd.Image = ((System.Drawing.Image)(resources.GetObject("btnSetAsLinkEnd.Image")));
            this.btnSetAsLinkEnd.Name = "btnSetAsLinkEnd";
            this.btnSetAsLinkEnd.CanCustomize = true;
            this.btnSetAsLinkEnd.Category = resources.GetString("Category_OLMTab");
            this.btnSetAsLinkEnd.Text = resources.GetString("btnSetAsLinkEnd.Text");
            this.superTooltip1.SetSuperTooltip(this.btnSetAsLinkEnd, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSetAsLinkEnd.SuperTooltip"), resources.GetString("btnSetAsLinkEnd.SuperTooltip1"), resources.GetString("btnSetAsLinkEnd.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSetAsLinkEnd.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSetAsLinkEnd.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSetAsLinkEnd.SuperTooltip5")))));
            this.btnSetAsLinkEnd.Click += new System.EventHandler(this.btnSetAsLinkEnd_Click);

            this.btnAddElement.Image = ((System.Drawing.Image)(resources.GetObject("btnAddElement.Image")));
            this.btnAddElement.Name = "btnAddElement";
            this.btnAddElement.CanCustomize = true;
            this.btnAddElement.Category = resources.GetString("Category_OLMTab");
            this.btnAddElement.Text = resources.GetString("btnAddElement.Text");
            this.superTooltip1.SetSuperTooltip(this.btnAddElement, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnAddElement.SuperTooltip"), resources.GetString("btnAddElement.SuperTooltip1"), resources.GetString("btnAddElement.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnAddElement.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnAddElement.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnAddElement.SuperTooltip5")))));
            this.btnAddElement.Click += new System.EventHandler(this.btnAddElement_Click);

            this.btnChangeElement.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeElement.Image")));
            this.btnChangeElement.Name = "btnChangeElement";
            this.btnChangeElement.CanCustomize = true;
            this.btnChangeElement.Category = resources.GetString("Category_OLMTab");
            this.btnChangeElement.Text = resources.GetString("btnChangeElement.Text");
            this.superTooltip1.SetSuperTooltip(this.btnChangeElement, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnChangeElement.SuperTooltip"), resources.GetString("btnChangeElement.SuperTooltip1"), resources.GetString("btnChangeElement.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnChangeElement.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnChangeElement.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnChangeElement.SuperTooltip5")))));
            this.btnChangeElement.Click += new System.EventHandler(this.btnChangeElement_Click);

            this.btnDeleteElement.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteElement.Image")));
            this.btnDeleteElement.Name = "btnDeleteElement";
            this.btnDeleteElement.CanCustomize = true;
            this.btnDeleteElement.Category = resources.GetString("Category_OLMTab");
            this.btnDeleteElement.Text = resources.GetString("btnDeleteElement.Text");
            this.superTooltip1.SetSuperTooltip(this.btnDeleteElement, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnDeleteElement.SuperTooltip"), resources.GetString("btnDeleteElement.SuperTooltip1"), resources.GetString("btnDeleteElement.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnDeleteElement.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnDeleteElement.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnDeleteElement.SuperTooltip5")))));
            this.btnDeleteElement.Click += new System.EventHandler(this.btnDeleteElement_Click);

            this.measurementItemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.measurementItemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.measurementItemContainer2.Name = "measurementItemContainer2";
            this.measurementItemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnAutoTemplate, this.btnAnalyse, this.btnAddToOtherMeasurement, this.btnBidirElementDetails, this.btnProperties });
            this.measurementItemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.measurementItemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.btnAutoTemplate.Image = ((System.Drawing.Image)(resources.GetObject("btnAutoTemplate.Image")));
            this.btnAutoTemplate.Name = "btnAutoTemplate";
            this.btnAutoTemplate.CanCustomize = true;
            this.btnAutoTemplate.Category = resources.GetString("Category_OLMTab");
            this.btnAutoTemplate.Text = resources.GetString("btnAutoTemplate.Text");
            this.superTooltip1.SetSuperTooltip(this.btnAutoTemplate, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnAutoTemplate.SuperTooltip"), resources.GetString("btnAutoTemplate.SuperTooltip1"), resources.GetString("btnAutoTemplate.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnAutoTemplate.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnAutoTemplate.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnAutoTemplate.SuperTooltip5")))));
            this.btnAutoTemplate.Click += new System.EventHandler(this.btnAutoTemplate_Click);

            this.btnAnalyse.Image = ((System.Drawing.Image)(resources.GetObject("btnAnalyse.Image")));
            this.btnAnalyse.Name = "btnAnalyse";
            this.btnAnalyse.CanCustomize = true;
            this.btnAnalyse.Category = resources.GetString("Category_OLMTab");
            this.btnAnalyse.Text = resources.GetString("btnAnalyse.Text");
            this.superTooltip1.SetSuperTooltip(this.btnAnalyse, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnAnalyse.SuperTooltip"), resources.GetString("btnAnalyse.SuperTooltip1"), resources.GetString("btnAnalyse.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnAnalyse.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnAnalyse.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnAnalyse.SuperTooltip5")))));
            this.btnAnalyse.Click += new System.EventHandler(this.btnAnalyze_Click);

            this.btnAddToOtherMeasurement.Image = ((System.Drawing.Image)(resources.GetObject("btnAddToOtherMeasurement.Image")));
            this.btnAddToOtherMeasurement.Name = "btnAddToOtherMeasurement";
            this.btnAddToOtherMeasurement.CanCustomize = true;
            this.btnAddToOtherMeasurement.Category = resources.GetString("Category_OLMTab");
            this.btnAddToOtherMeasurement.Text = resources.GetString("btnAddToOtherMeasurement.Text");
            this.superTooltip1.SetSuperTooltip(this.btnAddToOtherMeasurement, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnAddToOtherMeasurement.SuperTooltip"), resources.GetString("btnAddToOtherMeasurement.SuperTooltip1"), resources.GetString("btnAddToOtherMeasurement.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnAddToOtherMeasurement.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnAddToOtherMeasurement.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnAddToOtherMeasurement.SuperTooltip5")))));
            this.btnAddToOtherMeasurement.Click += new System.EventHandler(this.btnAddToOtherMeasurement_Click);

            this.btnBidirElementDetails.Image = ((System.Drawing.Image)(resources.GetObject("btnBidirElementDetails.Image")));
            this.btnBidirElementDetails.Name = "btnBidirElementDetails";
            this.btnBidirElementDetails.CanCustomize = true;
            this.btnBidirElementDetails.Category = resources.GetString("Category_OLMTab");
            this.btnBidirElementDetails.Text = resources.GetString("btnBidirElementDetails.Text");
            this.superTooltip1.SetSuperTooltip(this.btnBidirElementDetails, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnBidirElementDetails.SuperTooltip"), resources.GetString("btnBidirElementDetails.SuperTooltip1"), resources.GetString("btnBidirElementDetails.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnBidirElementDetails.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnBidirElementDetails.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnBidirElementDetails.SuperTooltip5")))));
            this.btnBidirElementDetails.Click += new System.EventHandler(this.btnBidirElementDetails_Click);

            this.btnProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnProperties.Image")));
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.CanCustomize = true;
            this.btnProperties.Category = resources.GetString("Category_OLMTab");
            this.btnProperties.Text = resources.GetString("btnProperties.Text");
            this.superTooltip1.SetSuperTooltip(this.btnProperties, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnProperties.SuperTooltip"), resources.GetString("btnProperties.SuperTooltip1"), resources.GetString("btnProperties.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnProperties.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnProperties.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnProperties.SuperTooltip5")))));
            this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);

            this.ribbonPanelViewiOLM.AutoOverflowEnabled = true;
            this.ribbonPanelViewiOLM.AutoSizeIncludesTitle = true;
            this.ribbonPanelViewiOLM.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelViewiOLM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelViewiOLM.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelViewiOLM, "ribbonPanelViewiOLM");
            this.ribbonPanelViewiOLM.DragDropSupport = true;
            this.ribbonPanelViewiOLM.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelViewiOLM.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.viewTypeItemContainer, this.graphOptionsItemContainer1 });
            this.ribbonPanelViewiOLM.ItemSpacing = 5;
            this.ribbonPanelViewiOLM.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.ribbonPanelViewiOLM.Name = "ribbonPanelViewiOLM";
            this.ribbonPanelViewiOLM.ResizeItemsToFit = false;
            this.ribbonPanelViewiOLM.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelViewiOLM.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelViewiOLM.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelViewiOLM.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelViewiOLM.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.ribbonPanelViewiOLM.Click += new System.EventHandler(this.ribbonPanelViewOlm_Click);

            this.viewTypeItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.viewTypeItemContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.viewTypeItemContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.viewTypeItemContainer.Name = "viewTypeItemContainer";
            this.viewTypeItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.ribbonBtnCableView, this.ribbonBtnFiberView });
            this.viewTypeItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.viewTypeItemContainer.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.ribbonBtnCableView.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.ribbonBtnCableView.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonBtnCableView.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnCableView.Image")));
            this.ribbonBtnCableView.Name = "ribbonBtnCableView";
            this.ribbonBtnCableView.CanCustomize = true;
            this.ribbonBtnCableView.Category = resources.GetString("Category_OLMTab");
            resources.ApplyResources(this.ribbonBtnCableView, "ribbonBtnCableView");
            this.ribbonBtnCableView.Click += new System.EventHandler(this.ribbonBtnCableView_Click);

            this.ribbonBtnFiberView.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.ribbonBtnFiberView.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonBtnFiberView.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnFiberView.Image")));
            this.ribbonBtnFiberView.Name = "ribbonBtnFiberView";
            this.ribbonBtnFiberView.CanCustomize = true;
            this.ribbonBtnFiberView.Category = resources.GetString("Category_OLMTab");
            resources.ApplyResources(this.ribbonBtnFiberView, "ribbonBtnFiberView");
            this.ribbonBtnFiberView.Click += new System.EventHandler(this.ribbonBtnFiberView_Click);

            this.graphOptionsItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.graphOptionsItemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.graphOptionsItemContainer1.Name = "graphOptionsItemContainer1";
            this.graphOptionsItemContainer1.ResizeItemsToFit = false;
            this.graphOptionsItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnGraphOptions });
            this.graphOptionsItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.graphOptionsItemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;

            this.btnGraphOptions.AutoExpandOnClick = true;
            this.btnGraphOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnGraphOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnGraphOptions.Image")));
            this.btnGraphOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnGraphOptions.Name = "btnGraphOptions";
            this.btnGraphOptions.CanCustomize = true;
            this.btnGraphOptions.Category = resources.GetString("Category_OLMTab");
            resources.ApplyResources(this.btnGraphOptions, "btnGraphOptions");
            this.btnGraphOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.graphOptionsItemContainer2 });
            this.btnGraphOptions.PopupShowing += new System.EventHandler(this.btnGraphOptions_PopupShowing);

            this.graphOptionsItemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.graphOptionsItemContainer2.BackgroundStyle.MarginBottom = 5;
            this.graphOptionsItemContainer2.BackgroundStyle.MarginRight = 5;
            this.graphOptionsItemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.graphOptionsItemContainer2.Name = "graphOptionsItemContainer2";
            this.graphOptionsItemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnDisplayVirBdr, this.btnViewSectionLength, this.btnShowElementBeforeA, this.btnShowElementBeforeB, this.btnFTTxView });
            this.graphOptionsItemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.btnDisplayVirBdr.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.btnDisplayVirBdr.AutoCollapseOnClick = false;
            this.btnDisplayVirBdr.CanCustomize = false;
            this.btnDisplayVirBdr.Name = "btnDisplayVirBdr";
            resources.ApplyResources(this.btnDisplayVirBdr, "btnDisplayVirBdr");
            this.btnDisplayVirBdr.Click += new System.EventHandler(this.btnDisplayVirBdr_Click);

            this.btnViewSectionLength.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.btnViewSectionLength.AutoCollapseOnClick = false;
            this.btnViewSectionLength.CanCustomize = false;
            this.btnViewSectionLength.Name = "btnViewSectionLength";
            resources.ApplyResources(this.btnViewSectionLength, "btnViewSectionLength");
            this.btnViewSectionLength.Click += new System.EventHandler(this.btnViewSectionLength_Click);

            this.btnShowElementBeforeA.AutoCollapseOnClick = false;
            this.btnShowElementBeforeA.CanCustomize = false;
            this.btnShowElementBeforeA.Name = "btnShowElementBeforeA";
            resources.ApplyResources(this.btnShowElementBeforeA, "btnShowElementBeforeA");
            this.btnShowElementBeforeA.Click += new System.EventHandler(this.btnShowElementBeforeA_Click);

            this.btnShowElementBeforeB.AutoCollapseOnClick = false;
            this.btnShowElementBeforeB.CanCustomize = false;
            this.btnShowElementBeforeB.Name = "btnShowElementBeforeB";
            resources.ApplyResources(this.btnShowElementBeforeB, "btnShowElementBeforeB");
            this.btnShowElementBeforeB.Click += new System.EventHandler(this.btnShowElementBeforeB_Click);

            this.btnFTTxView.CanCustomize = false;
            this.btnFTTxView.Name = "btnFTTxView";
            resources.ApplyResources(this.btnFTTxView, "btnFTTxView");
            this.btnFTTxView.Click += new System.EventHandler(this.btnFTTxView_Click);

            this.iOLMRibbonTab.CanCustomize = false;
            this.iOLMRibbonTab.Checked = true;
            this.iOLMRibbonTab.Name = "iOLMRibbonTab";
            this.iOLMRibbonTab.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.iOLMRibbonTab, "iOLMRibbonTab");

            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbon1);
            this.Name = "RibbonTabOlm";
            this.ribbon1.ResumeLayout(false);
            this.ribbon1.PerformLayout();
            this.ribbonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The designer component container. It is disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.RibbonControl ribbon1;
        /// <summary>
        /// Public, unlike the other fields. It is the panel that iOLMRibbonTab displays and that
        /// holds all seven bars.
        /// </summary>
        public DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        /// <summary>
        /// This bar, the element-table bar and the view bar raise RibbonBar_EnabledChanged, which
        /// cascades their enabled state and re-runs ShowHideOptions.
        /// </summary>
        private DevComponents.DotNetBar.RibbonBar ribbonPanelMeasurement;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelElementTable;
        private DevComponents.DotNetBar.ItemContainer displayOptionsItemContainer1;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelViewiOLM;
        private DevComponents.DotNetBar.ItemContainer viewTypeItemContainer;
        /// <summary>
        /// The cable and fiber view buttons form an exclusive pair, driven by the CableView and
        /// FiberView settings.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem ribbonBtnCableView;
        private DevComponents.DotNetBar.ButtonItem ribbonBtnFiberView;
        /// <summary>
        /// The tab item that GetRibbonTab returns to the host. Its Panel is ribbonPanel1.
        /// </summary>
        private DevComponents.DotNetBar.RibbonTabItem iOLMRibbonTab;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelTools;
        /// <summary>
        /// Holds the group left/right, ungroup and CSV import/export buttons. It has no
        /// EnabledChanged handler, so its buttons are enabled one by one.
        /// </summary>
        private DevComponents.DotNetBar.RibbonBar ribbonPanelUnbalancedSplitter;
        private DevComponents.DotNetBar.ButtonItem btnDisplayOptions;
        private DevComponents.DotNetBar.CheckBoxItem btnElementSectionStatictics;
        private DevComponents.DotNetBar.CheckBoxItem btnFiberStatictics;
        private DevComponents.DotNetBar.CheckBoxItem btnBidirDetails;
        private DevComponents.DotNetBar.CheckBoxItem btnViewFailedElements;
        private DevComponents.DotNetBar.CheckBoxItem btnGroupDetails;
        private DevComponents.DotNetBar.CheckBoxItem btnPosition;
        private DevComponents.DotNetBar.CheckBoxItem btnElementLoss;
        private DevComponents.DotNetBar.CheckBoxItem btnReflectance;
        /// <summary>
        /// This box and btnDisplayElementAsIcon both reflect the single DisplayElementType string
        /// setting.
        /// </summary>
        private DevComponents.DotNetBar.CheckBoxItem btnDisplayElementAsText;
        private DevComponents.DotNetBar.CheckBoxItem btnDisplayElementAsIcon;
        private DevComponents.DotNetBar.CheckBoxItem btnLength;
        private DevComponents.DotNetBar.CheckBoxItem btnAttenuation;
        /// <summary>
        /// The six header column boxes are counted by AllowToCheckElementTableHeader, which keeps
        /// at least one checked.
        /// </summary>
        private DevComponents.DotNetBar.CheckBoxItem btnHeaderDiagnostics;
        private DevComponents.DotNetBar.CheckBoxItem btnHeaderIdentifiers;
        private DevComponents.DotNetBar.CheckBoxItem btnHeaderDirection;
        private DevComponents.DotNetBar.CheckBoxItem btnHeaderPFStatus;
        private DevComponents.DotNetBar.CheckBoxItem btnHeaderWavelength;
        private DevComponents.DotNetBar.CheckBoxItem btnHeaderResults;
        private DevComponents.DotNetBar.ItemContainer measurementItemContainer1;
        private DevComponents.DotNetBar.ItemContainer measurementItemContainer2;
        private DevComponents.DotNetBar.ButtonItem btnSetAsLinkStart;
        private DevComponents.DotNetBar.ButtonItem btnSetAsLinkEnd;
        private DevComponents.DotNetBar.ButtonItem btnAddElement;
        private DevComponents.DotNetBar.ButtonItem btnDeleteElement;
        private DevComponents.DotNetBar.ButtonItem btnChangeElement;
        private DevComponents.DotNetBar.ButtonItem btnAddToOtherMeasurement;
        private DevComponents.DotNetBar.ButtonItem btnBidirElementDetails;
        private DevComponents.DotNetBar.ButtonItem btnAutoTemplate;
        private DevComponents.DotNetBar.ButtonItem btnCreateBdrFiles;
        private DevComponents.DotNetBar.ButtonItem btnCreateLoopbackUnidirFiles;
        private DevComponents.DotNetBar.ButtonItem btnCreateLoopbackBidirFiles;
        private DevComponents.DotNetBar.ButtonItem btnGroupLeft;
        private DevComponents.DotNetBar.ButtonItem btnGroupRight;
        private DevComponents.DotNetBar.ButtonItem btnUnGroup;
        private DevComponents.DotNetBar.ButtonItem btnCsvImport;
        private DevComponents.DotNetBar.ButtonItem btnCsvExport;
        private DevComponents.DotNetBar.ButtonItem btnGenOnlineReport;
        private DevComponents.DotNetBar.ButtonItem btnExportToSor;
        private DevComponents.DotNetBar.ButtonItem btnAnalyse;
        private DevComponents.DotNetBar.ButtonItem btnProperties;
        private DevComponents.DotNetBar.ItemContainer graphOptionsItemContainer1;
        private DevComponents.DotNetBar.ButtonItem btnGraphOptions;
        private DevComponents.DotNetBar.CheckBoxItem btnDisplayVirBdr;
        private DevComponents.DotNetBar.CheckBoxItem btnViewSectionLength;
        private DevComponents.DotNetBar.CheckBoxItem btnShowElementBeforeA;
        /// <summary>
        /// Its click toggles ShowElementsAfterB.
        /// </summary>
        private DevComponents.DotNetBar.CheckBoxItem btnShowElementBeforeB;
        private DevComponents.DotNetBar.CheckBoxItem btnElement;
        private DevComponents.DotNetBar.CheckBoxItem btnSection;
        private DevComponents.DotNetBar.CheckBoxItem btnSectionLoss;
        /// <summary>
        /// The FixedSize of this container and the other displayOptionsItemContainer fields (2
        /// through 7) is set in the designer and then replaced in the constructor from resource
        /// keys.
        /// </summary>
        private DevComponents.DotNetBar.ItemContainer displayOptionsItemContainer2;
        private DevComponents.DotNetBar.ItemContainer displayOptionsItemContainer4;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ItemContainer displayOptionsItemContainer5;
        private DevComponents.DotNetBar.LabelItem labelItem3;
        private DevComponents.DotNetBar.ItemContainer displayOptionsItemContainer3;
        private DevComponents.DotNetBar.ItemContainer displayOptionsItemContainer6;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.ItemContainer displayOptionsItemContainer7;
        private DevComponents.DotNetBar.LabelItem labelItem4;
        private DevComponents.DotNetBar.ItemContainer graphOptionsItemContainer2;
        /// <summary>
        /// Holds the rich tooltips that InitializeComponent assigns to the ribbon buttons from
        /// resource strings and images.
        /// </summary>
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.ItemContainer itemContainer21;
        private DevComponents.DotNetBar.ItemContainer itemContainerUnbalanceSplitter1;
        private DevComponents.DotNetBar.ItemContainer itemContainerCsvImportExport;
        /// <summary>
        /// Its visibility follows OlmProperties.EnableFtTxMode, and its check state follows the
        /// FTTxView setting.
        /// </summary>
        private DevComponents.DotNetBar.CheckBoxItem btnFTTxView;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelConfig;
        private DevComponents.DotNetBar.ButtonItem btnApplyConfig;
        private DevComponents.DotNetBar.ButtonItem btnCreateConfig;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelSettings;
        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private DevComponents.DotNetBar.ButtonItem btnSettings;
        private DevComponents.DotNetBar.ItemContainer itemContainer26;
        private DevComponents.DotNetBar.ItemContainer itemContainer25;
        private DevComponents.DotNetBar.ItemContainer itemContainer22;
        private DevComponents.DotNetBar.ItemContainer itemContainer9;
    }
}
