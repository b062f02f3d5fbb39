/*
 * Keeps the OTDR ribbon's bars and buttons in step with the current measurement selection and the
 * saved plug settings, and passes button clicks on to the processing and view services.
 * SetDefaultSetting first classifies the selection as AXS, other, mixed or single multi-wavelength
 * AXS. It then resets everything to a disabled baseline and re-enables items for the graph or
 * linear view, then for the selection, marker and file state. RibbonBar_EnabledChanged copies a
 * bar's Enabled value down to all of its items, so the order of bar and item writes decides the
 * final state. Most click handlers stop early for AXS selections or for Basic mode with several
 * measurements before delegating.
 */
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.Interface;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OtdrPlug.Linkstack;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.FastReporter.Properties;
using Ralsanex.FastReporter.Utils;
using Ralsanex.Otdr;
using System;
using System.Linq;
using System.Windows.Forms;
using Resource = Ralsanex.FastReporter.Otdr.Properties.Resource;
namespace Ralsanex.FastReporter.OtdrPlug
{
    public partial class RibbonTabOtdr : UserControl
    {
        internal void SetDefaultSetting()
        {
            // True when at least one selected measurement is an AxsMeasurement; a null service or
            // null list falls through to false.
            var isAxsMeasurement = ServiceRepository.MeasurementWindowServices?.SelectedMeasurements?.Any(measurement => measurement is AxsMeasurement) ?? false;
            var isOtdrMeasurement = ServiceRepository.MeasurementWindowServices?.SelectedMeasurements?.Any(measurement => measurement is not AxsMeasurement) ?? false;
            // Example: one AXS trace plus one non-AXS trace makes both flags true, so the
            // selection is mixed and the measurement, event and zoom bars stay disabled below.
            var isMixed = isAxsMeasurement && isOtdrMeasurement;
            var isMultiWavelengthAxs = false;

            // The multi-wavelength flag is read only for exactly one selected AXS measurement; in
            // every other case it stays false.
            if (isAxsMeasurement && !isMixed && ServiceRepository.MeasurementWindowServices?.SelectedMeasurements?.Count == 1)
            {
                // The flag is used later only by EnableDisableRibBarYSpacing, where it lets a
                // single AXS trace get the Y spacing bar.
                ServiceRepository.MeasurementWindowServices?.SelectedMeasurements[0].CustomProperties.TryGet("IsMultiWavelength", out isMultiWavelengthAxs);
            }

            // Captured before the reset, because the reset disables the zoom bar and that change is
            // pushed to every zoom item by RibbonBar_EnabledChanged, undo zoom included.
            var undoZoomEnabled = ribBtnOTDRZoomUndoZoom.Enabled;

            // Every bar starts disabled here and is re-enabled only by later steps, so a bar that
            // no later step enables stays off.
            SetRibbonButtonDefaultState(isAxsMeasurement);

            // The graph view button was just restored from the GraphView setting by the reset, so
            // this picks the view that the settings hold.
            if (ribBtnOTDRGraphicView.Checked)
            {
                SetRibbonButtonStateForGraphicViewChecked(isAxsMeasurement, isMixed, undoZoomEnabled, isMultiWavelengthAxs);
            }
            else
            {
                SetRibbonButtonStateForGraphicViewUnchecked(isAxsMeasurement);
            }

            // These three toggles are restored from settings whatever the view; only their Enabled
            // state depends on the selection.
            ribBtnOTDRDisplayVirtualBDR.Checked = OtdrFileProcessing.OtdrPlugSettings.DisplayVirtualBDR;
            ribBtnOTDROutsideSpans.Checked = OtdrFileProcessing.OtdrPlugSettings.OutsideSpan;
            ribBtnOTDRMarkers.Checked = OtdrFileProcessing.OtdrPlugSettings.Markers;

            // This checks OtdrBaseFileProcessing.SelectedMeasurements rather than the service list
            // used above. An empty or mixed selection leaves both bars disabled.
            if (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Count > 0 && !isMixed)
            {
                ribBarMeasurment.Enabled = true;

                // Set after the bar is enabled, so this button follows the smart template rule
                // rather than the bar's state.
                ribBtnOTDRAutoTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;

                ribBarEvent.Enabled = true;
                // Add event starts disabled. EnableDisableEventBarItems then decides the state of
                // the other event bar items.
                ribBtnOTDRAddEvent.Enabled = false;
                EnableDisableEventBarItems();
            }

            EnableDisableEventTableShowHideDetailsOption();
            EnableDisableToolsPanel();

            // A false result overrides any earlier enabling of the marker bar and the two
            // marker-based add event buttons.
            if (!OtdrFileProcessing.DisplayMarker())
            {
                ribBtnOTDRAddEventWithMarkerA.Enabled = false;
                ribBtnOTDRAddEventWithAllMarker.Enabled = false;
                ribBarMarker.Enabled = false;
            }

            // Unidirectional export is only offered when the files window selection type is
            // exactly "BDR".
            if (ServiceRepository.FilesWindowServices.SelectedType == "BDR")
            {
                ribBtnExportUnidirFiles.Enabled = true;
            }

            // SOR export is on by default, which undoes the false set in
            // SetRibbonButtonDefaultState.
            var allowEnableSorExport = true;
            // Export is blocked if any selected AXS or OTDR file is not of type "BDR" and has no
            // "SorType" custom property. With no opened files the check is skipped and export
            // stays enabled.
            if (ServiceRepository.FilesWindowServices.OpenedFileList.Count > 0 && ServiceRepository.FilesWindowServices.SelectedFiles.Any(file => (file is AxsTestFile || file is OtdrFile) && file.FileType != "BDR" && !file.CustomProperties.TryGet("SorType", out string sorType)))
            {
                allowEnableSorExport = false;
            }

            ribBtnExportSORFile.Enabled = allowEnableSorExport;
        }

        /// <summary>
        /// Restores the two view toggles from settings and disables the bars and the view-specific
        /// buttons, which the callers then re-enable. Virtual BDR and Markers are unavailable for
        /// AXS selections; Outside Spans is always enabled.
        /// </summary>
        private void SetRibbonButtonDefaultState(bool isAxsMeasurement)
        {
            ribBtnOTDRLinearView.Checked = OtdrFileProcessing.OtdrPlugSettings.FiberView;
            ribBtnOTDRGraphicView.Checked = OtdrFileProcessing.OtdrPlugSettings.GraphView;

            ribBarMarker.Enabled = false;
            ribBarZoom.Enabled = false;
            ribBarYSpacing.Enabled = false;
            ribBarMeasurment.Enabled = false;
            ribBarEvent.Enabled = false;

            ribBtnOTDRSectionLength.Enabled = false;
            ribBtnOTDRDisplayCableView.Enabled = false;
            ribBtnOTDRInvertBAAxis.Enabled = false;
            ribBtnExportUnidirFiles.Enabled = false;
            ribBtnExportSORFile.Enabled = false;

            ribBtnOTDRDisplayVirtualBDR.Enabled = !isAxsMeasurement;
            ribBtnOTDROutsideSpans.Enabled = true;
            ribBtnOTDRMarkers.Enabled = !isAxsMeasurement;
        }

        /// <summary>
        /// Linear view: writes FiberView and GraphView back to settings so that the settings and
        /// the buttons agree. Section length is offered in this view only.
        /// </summary>
        private void SetRibbonButtonStateForGraphicViewUnchecked(bool isAxsMeasurement)
        {
            OtdrFileProcessing.OtdrPlugSettings.FiberView = true;
            ribBtnOTDRLinearView.Checked = true;
            OtdrFileProcessing.OtdrPlugSettings.GraphView = false;
            ribBtnOTDRGraphicView.Checked = false;

            ribBtnOTDRSectionLength.Enabled = true;
            ribBtnOTDRSectionLength.Checked = OtdrFileProcessing.OtdrPlugSettings.ViewSectionLength;

            // Cable view needs a non-AXS selection of more than one measurement; with one
            // measurement it stays disabled from the baseline.
            if (!isAxsMeasurement && OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Count > 1)
            {
                ribBtnOTDRDisplayCableView.Enabled = true;
                ribBtnOTDRDisplayCableView.Checked = OtdrFileProcessing.OtdrPlugSettings.DisplayCablePartSection;
            }
        }

        /// <summary>
        /// Graph view: mirrors the linear case, writing the settings and then enabling the
        /// graph-only controls.
        /// </summary>
        private void SetRibbonButtonStateForGraphicViewChecked(bool isAxsMeasurement, bool isMixed, bool undoZoomEnabled, bool isMultiWavelengthAxs)
        {
            OtdrFileProcessing.OtdrPlugSettings.FiberView = false;
            ribBtnOTDRLinearView.Checked = false;
            OtdrFileProcessing.OtdrPlugSettings.GraphView = true;
            ribBtnOTDRGraphicView.Checked = true;

            // Invert B-to-A axis is enabled only for non-AXS selections, but its Checked state is
            // always restored from settings.
            ribBtnOTDRInvertBAAxis.Enabled = !isAxsMeasurement;
            ribBtnOTDRInvertBAAxis.Checked = OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis;

            if (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Count > 0 && !isMixed)
            {
                // Enabling the zoom bar pushes Enabled to every zoom item, so the saved undo zoom
                // state has to be written after this line, not before.
                ribBarZoom.Enabled = true;
                ribBtnOTDRZoomUndoZoom.Enabled = undoZoomEnabled;

                // The marker bar and its measurement checkboxes are set up only while the Markers
                // toggle is checked.
                if (ribBtnOTDRMarkers.Checked)
                {
                    ribBarMarker.Enabled = true;
                    SetMarkerDefaultValue();
                }
            }

            EnableDisableRibBarYSpacing(isAxsMeasurement, isMixed, isMultiWavelengthAxs);
        }

        /// <summary>
        /// Only ever enables the Y spacing bar; the disabled baseline comes from
        /// SetRibbonButtonDefaultState.
        /// </summary>
        private void EnableDisableRibBarYSpacing(bool isAxsMeasurement, bool isMixed, bool isMultiWavelengthAxs)
        {
            // && binds tighter than ||, so there are two independent cases. Example: one AXS trace
            // with IsMultiWavelength true fails the first clause (count 1) but passes the second,
            // so the bar is enabled.
            if (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Count > 1 && !isMixed
                || isAxsMeasurement && isMultiWavelengthAxs)
            {
                ribBarYSpacing.Enabled = true;
            }
        }


        /// <summary>
        /// Enables the marker bar only when both the Markers and graph view toggles are checked.
        /// Unchecking Markers also disables the three marker-based event buttons, which the bar
        /// cascade alone would not reach.
        /// </summary>
        internal void OtdrMarkerEnableDisable()
        {
            ribBarMarker.Enabled = false;
            if (ribBtnOTDRMarkers.Checked && ribBtnOTDRGraphicView.Checked)
            {
                ribBarMarker.Enabled = true;
            }

            if (!ribBtnOTDRMarkers.Checked)
            {
                ribBtnOTDRModifyEventMarker.Enabled = false;
                ribBtnOTDRAddEventWithMarkerA.Enabled = false;
                ribBtnOTDRAddEventWithAllMarker.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the seven marker measurement options from settings into their checkboxes. It is
        /// called only while the marker bar is being enabled in graph view.
        /// </summary>
        private void SetMarkerDefaultValue()
        {
            chb4PointEventLoss.Checked = OtdrFileProcessing.OtdrPlugSettings.Fourpt;
            chbABLSALoss.Checked = OtdrFileProcessing.OtdrPlugSettings.ABlsaloss;
            chb2POintSectionAttenuation.Checked = OtdrFileProcessing.OtdrPlugSettings.TwoptSectAtt;
            chbABORL.Checked = OtdrFileProcessing.OtdrPlugSettings.ABOrl;
            chb3PointmaxReflectance.Checked = OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl;
            chb3PointReflectance.Checked = OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl;
            chbABLSAAttenutation.Checked = OtdrFileProcessing.OtdrPlugSettings.ABlsaAtt;
        }

        /// <summary>
        /// Keeps at least one of the seven marker measurement checkboxes checked. The flag starts
        /// from the 4-point box, and any other checked box clears it.
        /// </summary>
        private void HandleAllMeasurementUnchecked(object sender)
        {
            bool isAllMeasurementUnchecked = !chb4PointEventLoss.Checked;
            if (chbABLSALoss.Checked)
            {
                isAllMeasurementUnchecked = false;
            }

            if (chb2POintSectionAttenuation.Checked)
            {
                isAllMeasurementUnchecked = false;
            }

            if (chbABORL.Checked)
            {
                isAllMeasurementUnchecked = false;
            }

            if (chb3PointmaxReflectance.Checked)
            {
                isAllMeasurementUnchecked = false;
            }

            if (chb3PointReflectance.Checked)
            {
                isAllMeasurementUnchecked = false;
            }

            if (chbABLSAAttenutation.Checked)
            {
                isAllMeasurementUnchecked = false;
            }

            // Example: only 2-point section attenuation is checked and the user unchecks it; all
            // seven are now false, so the sender is re-checked. A sender that is not a
            // CheckBoxItem is left as it is.
            if (isAllMeasurementUnchecked)
            {
                if (sender is CheckBoxItem checkBoxItem)
                {
                    checkBoxItem.Checked = true;
                }
            }
        }

        /// <summary>
        /// Walks the item tree depth first, setting each item before its own sub-items, so nested
        /// menus get the same state as their parent.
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
        /// In Basic mode, analysing more than one measurement shows the activation dialog instead.
        /// </summary>
        private void ribBtnOTDRAnalyze_Click(object sender, EventArgs e)
        {
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ModeType.Basic
                && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                ActivateFeaturesMessageDialog activateTrailMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                activateTrailMessageDialog.ShowMessage();
            }
            else
            {
                // Only an all-AXS selection goes to AXS analysis; a mixed selection goes to OTDR
                // analysis. List.TrueForAll returns true for an empty list, so an empty selection
                // takes the AXS path.
                if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.TrueForAll(measurement => measurement is AxsMeasurement))
                    OtdrFileProcessing.AnalyzeAxsMeasurements();
                else
                    OtdrFileProcessing.AnalyzeOtdrMeasurements();
            }
        }

        /// <summary>
        /// Does nothing for AXS selections. Otherwise it applies the smart template when
        /// AllowSmartTemplate is set, or shows an information message when it is not.
        /// </summary>
        private void ribBtnOTDRAutoTemplate_Click(object sender, EventArgs e)
        {
            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            if (OtdrFileProcessing.AllowSmartTemplate)
                OtdrFileProcessing.ApplySmartTemplate();
            else
                MessageBox.Show(Resource.Message_Auto_Template_Enable,
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ribBtnOtdrIorByDistance_Click(object sender, EventArgs e)
        {
            PlugServices.SetIoRbyDistanceOperation();
        }

        private void ribBtnOTDRSpanByDistance_Click(object sender, EventArgs e)
        {
            PlugServices.SetSpansByDistanceOperation();
        }

        /// <summary>
        /// Same Basic mode gate as Analyze; the argument true marks a span start.
        /// </summary>
        private void ribBtnOTDRSetSpanStart_Click(object sender, EventArgs e)
        {
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ModeType.Basic
                && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                ActivateFeaturesMessageDialog activateTrailMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                activateTrailMessageDialog.ShowMessage();
            }
            else
            {
                UI.SetSpanStartEndInformation.SetSpanStartSpanEndForOtdrTrcx(true);
            }
        }

        /// <summary>
        /// Same gate as Set Span Start; the argument false marks a span end.
        /// </summary>
        private void ribBtnOTDRSetSpanEnd_Click(object sender, EventArgs e)
        {
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ModeType.Basic
                && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                ActivateFeaturesMessageDialog activateTrailMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                activateTrailMessageDialog.ShowMessage();
            }
            else
            {
                UI.SetSpanStartEndInformation.SetSpanStartSpanEndForOtdrTrcx(false);
            }
        }

        private void ribBtnOTDRAddToOtherMeasurement_Click(object sender, EventArgs e)
        {
            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            PlugServices.MenuRibbonAddToOtherMeasurement();
        }

        /// <summary>
        /// The Basic mode check comes before the AXS check, so a blocked operation is reported even
        /// when the selection is AXS. The linear view handler is then called with null sender and
        /// args.
        /// </summary>
        private void ribBtnOTDRAddEvent_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
                return;

            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            OtdrLinearView.CreateInstance().addEventItem_Click(null, null);
        }

        private void RibBtnOTDRChangeEventType_Click(object sender, EventArgs e)
        {
            PlugServices.MenuEventProperties();
        }

        /// <summary>
        /// Works only in graph view and only when the current graph is an OtdrSingleDirectionGraph;
        /// any other graph type makes the cast null, and nothing happens.
        /// </summary>
        private void ribBtnOTDRModifyEventMarker_Click(object sender, EventArgs e)
        {
            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            if (OtdrFileProcessing.OtdrPlugSettings.GraphView == false)
            {
                return;
            }

            var graphPanel = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
            graphPanel?.ActivateMarkerModification();
        }

        private void ribBtnOTDRAddEventWithMarkerA_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
                return;

            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            OtdrFileProcessing.AddEventMarkerAItem_Click(sender, e);
        }

        private void ribBtnOTDRAddEventWithAllMarker_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
                return;

            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            OtdrFileProcessing.AddEventWithAllMarkerItem_Click(sender, e);
        }

        /// <summary>
        /// Graph view deletes through the measurement model behind the Basic mode gate. Linear view
        /// deletes from the linear view without that gate. Both paths stop for AXS selections.
        /// </summary>
        private void ribBtnOTDRDeleteEvent_Click(object sender, EventArgs e)
        {
            if (ribBtnOTDRGraphicView.Checked)
            {
                if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ModeType.Basic
                && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
                {
                    ActivateFeaturesMessageDialog activateTrailMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                    activateTrailMessageDialog.ShowMessage();
                }
                else
                {
                    if (AxsFileValidation.IsAxsMeasurementSelected())
                        return;
                    MeasurementManagementModel.CreateInstance().DeleteFromMeasurements(true, false);
                }
            }
            else
            {
                if (AxsFileValidation.IsAxsMeasurementSelected())
                    return;
                OtdrLinearView.CreateInstance().DeleteEvent();
            }
        }

        private void RibBtnOTDRProperties_Click(object sender, EventArgs e)
        {
            PlugServices.MenuEventProperties();
        }

        /// <summary>
        /// Shared handler for the view toggles. The smart template button is re-evaluated first
        /// because the bar cascade may have changed it.
        /// </summary>
        private void cableViewAndFiberView_Click(object sender, EventArgs e)
        {
            ribBtnOTDRAutoTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;

            // For OTDR or BDR-only selections the graph is cleared and the view state is updated.
            // Marker groups are rebuilt for non-AXS traces before UpdateGraph redraws the graph.
            if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType))
            {
                var graphFactory = OtdrGraphFactory.GetInstance();
                graphFactory.GetGraph(false)?.Clear();

                ViewEnableState(sender);

                if (MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement is not AxsMeasurement)
                {
                    OtdrMarkersTabPage.BuildMarkerGroups(MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement);
                }

                ServiceRepository.HaViewControllerService.UpdateGraph(false);

                // Marker positions and toolbar state are read back only after the redraw, and only
                // from a single-direction graph.
                if (graphFactory.GetGraph(false) is OtdrSingleDirectionGraph graph)
                {
                    graph.GetEventMarkerPosition();
                    MeasurementManagementModel.CreateInstance().SetToolbarItemsState();
                }

                EnableDisableMenuBarToolbar();
            }
            else
            {
                ViewEnableState(sender);
            }

            // These settings were updated through ViewEnableState above: graph view disables Add
            // Event, and fiber view disposes any marker modification.
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView == true)
            {
                ribBtnOTDRAddEvent.Enabled = false;
            }
            else if (OtdrFileProcessing.OtdrPlugSettings.FiberView == true)
            {
                MeasurementManagementModel.CreateInstance().DisposeModifyMarkers();
            }
        }

        /// <summary>
        /// The toggle is stored both in the plug settings and in the IOtdrPlugSetting service, then
        /// saved. The view is refreshed only for OTDR or BDR-only selections.
        /// </summary>
        private void ribBtnOTDRDisplayVirtualBDR_Click(object sender, EventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.DisplayVirtualBDR = ribBtnOTDRDisplayVirtualBDR.Checked;
            ServiceRepository.GetService<IOtdrPlugSetting>().DisplayVirtualBdr = ribBtnOTDRDisplayVirtualBDR.Checked;
            OtdrFileProcessing.OtdrPlugSettings.Save();
            if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType))
                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
        }

        /// <summary>
        /// Saves the cable view choice before the linear view redraws its cable part sections.
        /// </summary>
        private void ribBtnOTDRDisplayCableView_Click(object sender, EventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.DisplayCablePartSection = ribBtnOTDRDisplayCableView.Checked;
            OtdrFileProcessing.OtdrPlugSettings.Save();
            OtdrLinearView.GetOtdrGraphInstance().ShowCablePartSection();
        }

        /// <summary>
        /// Saves the setting, then updates both the OTDR linear view and the AXS fiber view, so
        /// either kind of trace reflects it.
        /// </summary>
        private void ribBtnOTDRSectionLength_Click(object sender, EventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.ViewSectionLength = ribBtnOTDRSectionLength.Checked;
            OtdrFileProcessing.OtdrPlugSettings.Save();
            OtdrLinearView.GetOtdrGraphInstance().ShowSectionLength();
            OtdrAxsFiberView.GetOtdrGraphInstance().UpdateShowSectionLength();
        }

        private void ribBtnOTDROutsideSpans_Click(object sender, EventArgs e)
        {
            OtdrFileProcessing.MenuOutsideSpanItem(ribBtnOTDROutsideSpans.Checked);
        }

        /// <summary>
        /// Internal so that it can be called from outside the ribbon. A false DisplayMarker result
        /// forces the marker bar off even when Markers and graph view are both checked.
        /// </summary>
        internal void ribBtnOTDRMarkers_Click(object sender, EventArgs e)
        {
            OtdrFileProcessing.MenuMarkersItem(ribBtnOTDRMarkers.Checked);
            OtdrMarkerEnableDisable();
            if (!OtdrFileProcessing.DisplayMarker())
            {
                ribBarMarker.Enabled = false;
            }
        }

        private void ribBtnOTDRInvertBAAxis_Click(object sender, EventArgs e)
        {
            OtdrFileProcessing.MenuInvertBToAAxis(ribBtnOTDRInvertBAAxis.Checked);
        }

        /// <summary>
        /// Undo zoom is disabled after the full-view zoom, which is also the state that
        /// SetDefaultSetting later carries over.
        /// </summary>
        private void RibBtnOTDRZoom100_Click(object sender, EventArgs e)
        {
            ServiceRepository.HaViewControllerService.zoom_Click(sender);
            ribBtnOTDRZoomUndoZoom.Enabled = false;
        }

        /// <summary>
        /// The zoom handlers pass their own button as sender; the view controller uses that one
        /// shared call for every zoom mode.
        /// </summary>
        private void RibBtnOTDRZoomHorizontal_Click(object sender, EventArgs e)
        {
            ServiceRepository.HaViewControllerService.zoom_Click(sender);
        }

        private void RibBtnOTDRZoomVertical_Click(object sender, EventArgs e)
        {
            ServiceRepository.HaViewControllerService.zoom_Click(sender);
        }

        private void RibBtnOTDRZoomVerticalHorizontal_Click(object sender, EventArgs e)
        {
            ServiceRepository.HaViewControllerService.zoom_Click(sender);
        }

        private void RibBtnOTDRZoomUndoZoom_Click(object sender, EventArgs e)
        {
            ServiceRepository.HaViewControllerService.zoom_Click(sender);
        }

        /// <summary>
        /// Toggle pattern: a checked button is unchecked. Otherwise it is checked and
        /// CheckUncheckOtherZoomButtons runs, but only when turning on. The controller is called in
        /// both cases, after Checked has been updated. A sender that is not a ButtonItem makes the
        /// cast throw.
        /// </summary>
        private void RibBtnOTDRZoomEventSplice_Click(object sender, EventArgs e)
        {
            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            if (((ButtonItem)sender).Checked)
            {
                ((ButtonItem)sender).Checked = false;
            }
            else
            {
                ((ButtonItem)sender).Checked = true;
                CheckUncheckOtherZoomButtons(sender);
            }
            ServiceRepository.HaViewControllerService.zoom_Click(sender);
        }

        /// <summary>
        /// Same toggle pattern as the event splice zoom.
        /// </summary>
        private void RibBtnOTDRZoomEventReflectance_Click(object sender, EventArgs e)
        {
            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            if (((ButtonItem)sender).Checked)
            {
                ((ButtonItem)sender).Checked = false;
            }
            else
            {
                ((ButtonItem)sender).Checked = true;
                CheckUncheckOtherZoomButtons(sender);
            }
            ServiceRepository.HaViewControllerService.zoom_Click(sender);
        }

        /// <summary>
        /// Same toggle pattern, for zooming on the four markers.
        /// </summary>
        private void RibBtnOTDRZoom4Markers_Click(object sender, EventArgs e)
        {
            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            if (((ButtonItem)sender).Checked)
            {
                ((ButtonItem)sender).Checked = false;
            }
            else
            {
                ((ButtonItem)sender).Checked = true;
                CheckUncheckOtherZoomButtons(sender);
            }
            ServiceRepository.HaViewControllerService.zoom_Click(sender);
        }

        /// <summary>
        /// Unlike the other from-file actions it has no toggle; it only forwards the click.
        /// </summary>
        private void RibBtnOTDREventFromFile_Click(object sender, EventArgs e)
        {
            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            ServiceRepository.HaViewControllerService.zoom_Click(sender);
        }

        /// <summary>
        /// Same toggle pattern as the other zoom-to-event buttons.
        /// </summary>
        private void RibBtnOTDRManualZoomFromFile_Click(object sender, EventArgs e)
        {
            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            if (((ButtonItem)sender).Checked)
            {
                ((ButtonItem)sender).Checked = false;
            }
            else
            {
                ((ButtonItem)sender).Checked = true;
                CheckUncheckOtherZoomButtons(sender);
            }
            ServiceRepository.HaViewControllerService.zoom_Click(sender);
        }

        /// <summary>
        /// Copies the bar's new Enabled value to every item and sub-item. Any individual item state
        /// set earlier is therefore lost whenever the bar toggles. A sender that is not a RibbonBar
        /// makes the cast throw.
        /// </summary>
        private void RibbonBar_EnabledChanged(object sender, EventArgs e)
        {
            RibbonBar ribbonBar = (RibbonBar)sender;
            var enabled = ribbonBar.Enabled;

            foreach (BaseItem item in ribbonBar.Items)
            {
                item.Enabled = enabled;
                SetEnableDisableSubItems(item, enabled);
            }
        }

        /// <summary>
        /// Only in graph view with a single-direction graph; otherwise, and for AXS selections, it
        /// does nothing.
        /// </summary>
        private void ribBtnBringAllMarkers_Click(object sender, EventArgs e)
        {
            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            if (OtdrFileProcessing.OtdrPlugSettings.GraphView == true)
            {
                OtdrSingleDirectionGraph graphPanel = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                graphPanel?.BringAllMarkersInCurrentView();
            }
        }

        /// <summary>
        /// Same guards as Bring All Markers, but it loads marker positions from the file instead.
        /// </summary>
        private void ribBtnOTDRMarkerFromFile_Click(object sender, EventArgs e)
        {
            if (AxsFileValidation.IsAxsMeasurementSelected())
                return;

            if (OtdrFileProcessing.OtdrPlugSettings.GraphView == true)
            {
                OtdrSingleDirectionGraph graphPanel = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                graphPanel?.GetMarkersFromFile();
            }
        }
    }
}
