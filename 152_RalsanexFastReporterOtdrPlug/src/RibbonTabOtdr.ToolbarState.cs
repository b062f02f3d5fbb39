/*
 * Keeps the OTDR ribbon's buttons, bars and checkboxes in step with the current selection and with
 * the persisted plug settings. Most methods first sort the selected measurements into AXS,
 * non-AXS, or a mix of both, and use a mixed selection to shut off tools. ViewEnableState switches
 * between graph view and linear (fiber) view. It writes that choice into OtdrPlugSettings, re-runs
 * the affected button click handlers so the display matches, and saves the settings. The other
 * methods each refresh one group of controls (zoom, event buttons, y spacing, show/hide details,
 * tools panel) from the settings and from the file and measurement window services.
 */
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrPlug.Classes.Loopback;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Class to create Ribbon Tab Page for OTDR Plug
    /// </summary>    
    public partial class RibbonTabOtdr : UserControl
    {
        #region Toolbar Items State
        /// <summary>
        /// Enable/Disable Tool bar
        /// </summary>
        private void ViewEnableState(object sender)
        {
            // Only measurementWindowService is null-guarded here; a null service or selection
            // makes both flags false, so none of the AXS restrictions below apply.
            bool isAxsMeasurementSelected = measurementWindowService?.SelectedMeasurements?.Any(measurement => measurement is AxsMeasurement) == true;
            bool notAxsMeasurementSelected = measurementWindowService?.SelectedMeasurements?.Any(measurement => !(measurement is AxsMeasurement)) == true;
            // A mixed selection holds at least one AXS and at least one non-AXS measurement; e.g.
            // one AXS plus one OTDR measurement gives true, two AXS measurements give false.
            bool isAxsWithOtherMeasurement = isAxsMeasurementSelected && notAxsMeasurementSelected;
            // Multi-wavelength defaults to true for any non-mixed selection and false for a mixed
            // one; only a single selected AXS measurement can override it from its custom
            // properties.
            bool isMultiWavelength = !isAxsWithOtherMeasurement;
            // Exactly one measurement is selected and it is AXS; with two AXS measurements
            // selected, the default above is kept.
            if (measurementWindowService?.SelectedMeasurements?.Count == 1 && isAxsMeasurementSelected && !isAxsWithOtherMeasurement)
                measurementWindowService?.SelectedMeasurements[0].CustomProperties.TryGet("IsMultiWavelength", out isMultiWavelength);

            // These three tools are disabled as soon as any AXS measurement is in the selection,
            // mixed or not.
            ribBtnOTDRDisplayVirtualBDR.Enabled = !isAxsMeasurementSelected;
            ribBtnOTDROutsideSpans.Enabled = !isAxsMeasurementSelected;
            ribBtnOTDRMarkers.Enabled = !isAxsMeasurementSelected;

            // sender must be a ButtonItem with a non-null Tag; a tag other than these two strings
            // skips both view branches, and only the re-apply and save steps at the end run.
            if (((ButtonItem)sender).Tag.Equals("Graphic View"))
            {
                // Checked is read as the caller left it: checked means graph view, unchecked falls
                // back to linear view, so one of the two views is always chosen.
                if (ribBtnOTDRGraphicView.Checked)
                {
                    // FiberView and GraphView are written as opposites, and the two buttons'
                    // Checked states mirror them, so neither the settings nor the ribbon show both
                    // views or neither.
                    OtdrFileProcessing.OtdrPlugSettings.FiberView = false;
                    ribBtnOTDRLinearView.Checked = false;
                    OtdrFileProcessing.OtdrPlugSettings.GraphView = true;
                    ribBtnOTDRGraphicView.Checked = true;
                    // Section length and cable view belong to the linear view only.
                    ribBtnOTDRSectionLength.Enabled = false;
                    ribBtnOTDRDisplayCableView.Enabled = false;
                    ribBtnOTDRInvertBAAxis.Enabled = !isAxsMeasurementSelected;
                    // The handlers below are called with null arguments and only while
                    // OtdrBaseFileProcessing.SelectedMeasurements is non-empty.
                    if (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Count > 0)
                    {
                        // Re-running the invert-axis handler re-applies its current state to the
                        // graph now shown.
                        ribBtnOTDRInvertBAAxis_Click(null, null);
                        ribBarZoom.Enabled = true;
                        // The marker bar follows the Markers button, so it stays disabled in graph
                        // view while markers are off.
                        ribBarMarker.Enabled = ribBtnOTDRMarkers.Checked;
                        ribBtnOTDRModifyEventMarker.Enabled = true;
                        ribBtnOTDRAddEventWithMarkerA.Enabled = true;
                        ribBtnOTDRAddEventWithAllMarker.Enabled = true;
                    }
                    // Y spacing uses the AXS flags and multi-wavelength value from above, and is
                    // set even when nothing is selected.
                    EnableDisableRibBarYSpacing(isAxsMeasurementSelected, isAxsWithOtherMeasurement, isMultiWavelength);
                }
                else
                {
                    OtdrFileProcessing.OtdrPlugSettings.FiberView = true;
                    ribBtnOTDRLinearView.Checked = true;
                    OtdrFileProcessing.OtdrPlugSettings.GraphView = false;
                    ribBtnOTDRGraphicView.Checked = false;
                    ribBtnOTDRSectionLength.Enabled = true;
                    // Section length is re-applied for one or more selected measurements.
                    if (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Count > 0)
                    {
                        ribBtnOTDRSectionLength_Click(null, null);
                    }
                    // Cable view needs at least two measurements: with 2 selected it is enabled
                    // and applied, with 1 it is disabled.
                    if (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Count > 1)
                    {
                        ribBtnOTDRDisplayCableView.Enabled = true;
                        ribBtnOTDRDisplayCableView_Click(null, null);
                    }
                    else
                    {
                        ribBtnOTDRDisplayCableView.Enabled = false;
                    }
                    // Every graph-only tool is turned off in linear view, whatever the selection.
                    ribBtnOTDRInvertBAAxis.Enabled = false;
                    ribBarZoom.Enabled = false;
                    ribBarYSpacing.Enabled = false;
                    ribBarMarker.Enabled = false;
                    ribBtnOTDRModifyEventMarker.Enabled = false;
                    ribBtnOTDRAddEventWithMarkerA.Enabled = false;
                    ribBtnOTDRAddEventWithAllMarker.Enabled = false;
                }
            }
            else if (((ButtonItem)sender).Tag.Equals("Linear View"))
            {
                // This branch mirrors the Graphic View branch, driven by the Linear View button's
                // Checked state instead.
                if (ribBtnOTDRLinearView.Checked)
                {
                    OtdrFileProcessing.OtdrPlugSettings.FiberView = true;
                    ribBtnOTDRLinearView.Checked = true;
                    OtdrFileProcessing.OtdrPlugSettings.GraphView = false;
                    ribBtnOTDRGraphicView.Checked = false;
                    ribBtnOTDRSectionLength.Enabled = true;
                    // Any() here matches the Count > 0 test used in the Graphic View branch.
                    if (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Any())
                    {
                        ribBtnOTDRSectionLength_Click(null, null);
                    }
                    if (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Count > 1)
                    {
                        ribBtnOTDRDisplayCableView.Enabled = true;
                        ribBtnOTDRDisplayCableView_Click(null, null);
                    }
                    else
                    {
                        ribBtnOTDRDisplayCableView.Enabled = false;
                    }
                    ribBtnOTDRInvertBAAxis.Enabled = false;
                    ribBarZoom.Enabled = false;
                    ribBarYSpacing.Enabled = false;
                    ribBarMarker.Enabled = false;
                    ribBtnOTDRModifyEventMarker.Enabled = false;
                    ribBtnOTDRAddEventWithMarkerA.Enabled = false;
                    ribBtnOTDRAddEventWithAllMarker.Enabled = false;
                }
                else
                {
                    OtdrFileProcessing.OtdrPlugSettings.FiberView = false;
                    ribBtnOTDRLinearView.Checked = false;
                    OtdrFileProcessing.OtdrPlugSettings.GraphView = true;
                    ribBtnOTDRGraphicView.Checked = true;
                    ribBtnOTDRSectionLength.Enabled = false;
                    ribBtnOTDRDisplayCableView.Enabled = false;
                    // As in the Graphic View branch, invert-axis stays disabled when an AXS
                    // measurement is selected.
                    ribBtnOTDRInvertBAAxis.Enabled = !isAxsMeasurementSelected;
                    if (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Any())
                    {
                        ribBtnOTDRInvertBAAxis_Click(null, null);
                        ribBarZoom.Enabled = true;
                        ribBarMarker.Enabled = ribBtnOTDRMarkers.Checked;
                        ribBtnOTDRModifyEventMarker.Enabled = true;
                        ribBtnOTDRAddEventWithMarkerA.Enabled = true;
                        ribBtnOTDRAddEventWithAllMarker.Enabled = true;
                    }
                    EnableDisableRibBarYSpacing(isAxsMeasurementSelected, isAxsWithOtherMeasurement, isMultiWavelength);
                }
            }
            // The outside-spans and markers handlers run after every view change that has a
            // selection, whichever view was chosen.
            if (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Any())
            {
                ribBtnOTDROutsideSpans_Click(null, null);
                ribBtnOTDRMarkers_Click(null, null);
            }
            // Persists the FiberView/GraphView choice written above; the save also happens when no
            // view branch ran.
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }

        /// <summary>
        /// Enable/Disable menu and toolbar
        /// </summary>
        private void EnableDisableMenuBarToolbar()
        {
            // Zoom is refreshed first, then the event buttons; both read the settings and the main
            // measurement, not the selection.
            EnableDisableZoomMenuItem();
            EnableDisableMeasurementWindowMenuItems();
        }

        /// <summary>
        /// Enable/Disable zoom menu item
        /// </summary>
        private void EnableDisableZoomMenuItem()
        {
            // Zoom is available in graph view only, as ViewEnableState also sets it.
            ribBarZoom.Enabled = OtdrFileProcessing.OtdrPlugSettings.GraphView;
        }

        /// <summary>
        /// Enable/Disable measurement window menus
        /// </summary>
        private void EnableDisableMeasurementWindowMenuItems()
        {
            // The add-event buttons need graph view, an "OTDR" main measurement and markers on;
            // failing any one disables both. The main measurement comes from
            // MeasurementManagementModel, not from the selection.
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView && MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement.MeasurementType == "OTDR" && OtdrFileProcessing.OtdrPlugSettings.Markers && OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                ribBtnOTDRAddEventWithAllMarker.Enabled = true;
                ribBtnOTDRAddEventWithMarkerA.Enabled = true;
            }
            else
            {
                ribBtnOTDRAddEventWithAllMarker.Enabled = false;
                ribBtnOTDRAddEventWithMarkerA.Enabled = false;
            }
        }

        /// <summary>
        /// Check Enable or disable ribBarYSpacing ToolBar
        /// </summary>
        private void EnableDisableYSpacingToolBar()
        {
            // Same classification as ViewEnableState, but multi-wavelength is passed as simply
            // "not mixed", without reading an AXS measurement's IsMultiWavelength property.
            bool isAxsMeasurementSelected = measurementWindowService?.SelectedMeasurements?.Any(measurement => measurement is AxsMeasurement) == true;
            bool notAxsMeasurementSelected = measurementWindowService?.SelectedMeasurements?.Any(measurement => !(measurement is AxsMeasurement)) == true;
            bool isAxsWithOtherMeasurement = isAxsMeasurementSelected && notAxsMeasurementSelected;
            EnableDisableRibBarYSpacing(isAxsMeasurementSelected, isAxsWithOtherMeasurement, !isAxsWithOtherMeasurement);
        }

        /// <summary>
        /// Check Unchek other zoom button method
        /// </summary>
        /// <param name="sender"></param>
        internal void CheckUncheckOtherZoomButtons(object sender)
        {
            // The four buttons act as a radio group: all are cleared, then only the sender is
            // checked; a null sender leaves all four unchecked.
            ribBtnOTDRZoomEventSplice.Checked = false;
            ribBtnOTDRZoomEventReflectance.Checked = false;
            ribBtnOTDRZoom4Markers.Checked = false;
            ribBtnOTDRManualZoomfromFile.Checked = false;
            if (sender != null)
            {
                ((ButtonItem)sender).Checked = true;
            }
        }

        /// <summary>
        /// Display relevant Zoom button
        /// </summary>
        /// <param name="sender"></param>
        private void CheckUncheckZoomButtons(object sender)
        {
            // A second radio group for the four zoom modes; unlike the method above, sender must
            // not be null here.
            ribBtnOTDRZoom100.Checked = false;
            ribBtnOTDRZoomHorizontal.Checked = false;
            ribBtnOTDRZoomVertical.Checked = false;
            ribBtnOTDRZoomVerticalHorizontal.Checked = false;
            ((ButtonItem)sender).Checked = true;
        }
        #endregion Toolbar Items State

        #region Show/Hide Details
        /// <summary>
        /// Enable/Disable Event Table Show/Hide details option
        /// </summary>
        private void EnableDisableEventTableShowHideDetailsOption()
        {
            // The service is fetched from ServiceRepository on first use, so the code below reads
            // it without null checks.
            if (measurementWindowService == null)
            {
                measurementWindowService = ServiceRepository.MeasurementWindowServices;
            }

            // Same AXS classification as above; a mixed selection refuses the details option.
            bool isAxsMeasurementSelected = measurementWindowService.SelectedMeasurements.Any(measurement => measurement is AxsMeasurement);
            bool notAxsMeasurementSelected = measurementWindowService.SelectedMeasurements.Any(measurement => !(measurement is AxsMeasurement));
            bool isAxsWithOtherMeasurement = isAxsMeasurementSelected && notAxsMeasurementSelected;

            // The details bar is enabled only when something is selected, isOnlyOtdrOrBdrType
            // accepts the selected type, and the selection is not mixed.
            if (measurementWindowService.SelectedMeasurements.Count > 0 && OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(measurementWindowService.SelectedType) && !isAxsWithOtherMeasurement)
            {
                this.ribbonBar1.Enabled = ribBtnShowHideDetails.Enabled = true;
                // Each checkbox is loaded from its persisted setting, so the bar shows the
                // settings each time it is enabled.
                this.chbShowHideEvents.Checked = OtdrFileProcessing.OtdrPlugSettings.Event;
                this.chbQuickEventChange.Checked = OtdrFileProcessing.OtdrPlugSettings.QuickEventChange;
                this.chbShowHideSections.Checked = OtdrFileProcessing.OtdrPlugSettings.Section;
                this.chbShowHideBidirDetails.Checked = OtdrFileProcessing.OtdrPlugSettings.BiDirectionalDetails;
                this.chbShowHideFailedEvents.Checked = OtdrFileProcessing.OtdrPlugSettings.ViewFailEvents;
                this.chbShowHideFiberStatistics.Checked = OtdrFileProcessing.OtdrPlugSettings.FiberStatistics;
                this.chbShowHideAttenuationColumn.Checked = OtdrFileProcessing.OtdrPlugSettings.AttenuationColumn;
                this.chbShowHideDirection.Checked = OtdrFileProcessing.OtdrPlugSettings.ShowDirectionColumn;
                this.chbShowHideEventStatistics.Checked = OtdrFileProcessing.OtdrPlugSettings.Statistics;
                // The image and text checkboxes come from one setting and are always opposite;
                // e.g. DisplayEventTypeAsText true checks text and clears image.
                this.chbShowHideEventTypeAsImage.Checked = !OtdrFileProcessing.OtdrPlugSettings.DisplayEventTypeAsText;
                this.chbShowHideEventTypeAsText.Checked = OtdrFileProcessing.OtdrPlugSettings.DisplayEventTypeAsText;
                this.chbShowHideFiberId.Checked = OtdrFileProcessing.OtdrPlugSettings.ShowFiberIDColumn;
                this.chbShowHideBtoAPositionfromB.Checked = OtdrFileProcessing.OtdrPlugSettings.BToAPositionFromB;
                this.chbShowHideLossColumn.Checked = OtdrFileProcessing.OtdrPlugSettings.EventLossColumn;
                this.chbShowHideMergeDetails.Checked = OtdrFileProcessing.OtdrPlugSettings.MergeDetails;
                this.chbShowHideMacrobends.Checked = OtdrFileProcessing.OtdrPlugSettings.Macrobends;
                this.chbShowHidePassFailStatus.Checked = OtdrFileProcessing.OtdrPlugSettings.ShowPassFailStatusColumn;
                this.chbShowHidePositionColumn.Checked = OtdrFileProcessing.OtdrPlugSettings.EventPositionColumn;
                this.chbShowHideReflectanceColumn.Checked = OtdrFileProcessing.OtdrPlugSettings.ReflectanceColumn;
                this.chbShowHideRelativeTOReference.Checked = OtdrFileProcessing.OtdrPlugSettings.ValuesRelativeToReferences;
                this.chbShowHideSectionLossColumn.Checked = OtdrFileProcessing.OtdrPlugSettings.SectionLossColumn;
                this.chbShowHideSpanStartEndEvents.Checked = OtdrFileProcessing.OtdrPlugSettings.ShowSpanImages;
                this.chbShowHideWavelength.Checked = OtdrFileProcessing.OtdrPlugSettings.ShowWavelengthColumn;
                this.chbShwoHideSectionlengthCoulmn.Checked = OtdrFileProcessing.OtdrPlugSettings.SectionLenghColumn;

            }
            else
            {
                // Only the bar and its button are disabled; checkbox states stay as they were.
                this.ribbonBar1.Enabled = ribBtnShowHideDetails.Enabled = false;
            }
        }
        #endregion Show/Hide Details

        #region Methods
        /// <summary>
        /// Enable or Disable tool Panel items
        /// </summary>
        internal void EnableDisableToolsPanel()
        {
            // measurementWindowService is used without a null check, so it must already be set, as
            // EnableDisableEventTableShowHideDetailsOption does.
            bool isAxsMeasurementSelected = measurementWindowService.SelectedMeasurements.Any(measurement => measurement is AxsMeasurement);
            bool notAxsMeasurementSelected = measurementWindowService.SelectedMeasurements.Any(measurement => !(measurement is AxsMeasurement));
            bool isAxsWithOtherMeasurement = isAxsMeasurementSelected && notAxsMeasurementSelected;

            // The template and bidirectional tools need at least one opened measurement and a
            // non-mixed selection. The type check below reads the selected type from
            // ServiceRepository rather than from the field.
            if (measurementWindowService.OpenedMeasurements.Count > 0 && !isAxsWithOtherMeasurement)
            {
                if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType))
                {
                    // Each button has its own rule: one reads the reference file, the other the
                    // selected files and measurements.
                    ribBtnApplyReferenceAsTemplate.Enabled = GetReferenceState();
                    ribBtnCreateBidirectionalFiles.Enabled = GetCreateBidirState();
                }
                else
                {
                    ribBtnApplyReferenceAsTemplate.Enabled = false;
                    ribBtnCreateBidirectionalFiles.Enabled = false;
                }
            }
            else
            {
                ribBtnCreateBidirectionalFiles.Enabled = false;
                ribBtnApplyReferenceAsTemplate.Enabled = false;
            }
            // The loopback buttons skip the opened-measurement and type checks; they depend only
            // on a non-mixed selection and on LoopbackUtilities.
            ribBtnLoopbackUnidirectionalFile.Enabled = !isAxsWithOtherMeasurement && LoopbackUtilities.IsCreateUnidirectionalAllowed();
            ribBtnLoopbackBidirectionalFile.Enabled = !isAxsWithOtherMeasurement && LoopbackUtilities.IsCreateBidirectionalAllowed();
            // The application report is enabled only when the selected type is "OTDR"; "BDR" alone
            // does not qualify.
            bool reportStatus = ServiceRepository.MeasurementWindowServices.SelectedType == "OTDR" && !isAxsWithOtherMeasurement;
            ribBtnOTDRApplicationReport.Enabled = reportStatus;
            // The same report status is passed through AxsFileValidation before it updates the
            // online report button in PlugServices.
            ServiceRepository.GetService<PlugServices>().UpdateOnlineReportButtonStatus(AxsFileValidation.IsAxsMeasurementSelectedWithOtherMeasurement(reportStatus));
        }

        /// <summary>
        /// Decides whether bidirectional files can be created from the current file and measurement
        /// selection. For example, two selected "OTDR" files give true, a selected job file with
        /// three "OTDR" measurements selected gives true, and one OTDR file alone gives false.
        /// </summary>
        private static bool GetCreateBidirState()
        {
            //more then one otdr file selected
            if (ServiceRepository.FilesWindowServices.SelectedFiles.Count(f => f.FileType == "OTDR") > 1)
            {
                return true;
            }
            //measurement and file are same and have more then one measurement
            if (ServiceRepository.FilesWindowServices.SelectedFiles.Any(f => f is BaseJobFile))
            {
                // With a job file among the selected files, the selected measurements decide: more
                // than one of type "OTDR" returns true.
                if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count(m => m.MeasurementType == "OTDR") > 1)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True only when a reference file is set and its FileType is "OTDR" or "BDR"; a null
        /// reference file returns false before FileType is read.
        /// </summary>
        private static bool GetReferenceState()
        {
            return ServiceRepository.FilesWindowServices.RefrenceFile != null &&
                  (ServiceRepository.FilesWindowServices.RefrenceFile.FileType == "OTDR" ||
                   ServiceRepository.FilesWindowServices.RefrenceFile.FileType == "BDR");
        }

        /// <summary>
        /// Enable Disable Event Bar Items
        /// </summary>
        private void EnableDisableEventBarItems()
        {
            // The event bar's item state is handed entirely to measurementModel.
            measurementModel.SetToolbarItemsState();
        }
    }
    #endregion Methods
}
