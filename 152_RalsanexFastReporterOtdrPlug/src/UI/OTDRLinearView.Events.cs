using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.Loopback;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Umm;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    partial class OtdrLinearView
    {
        #region Events

        /// <summary>
        /// Handles the Click event of the smartTemplate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void smartTemplate_Click(object sender, EventArgs e)
        {
            OtdrFileProcessing.ApplySmartTemplate();
        }

        /// <summary>
        /// Handles the Click event of the propertiesToolStripMenuItem1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void propertiesItem_Click(object sender, EventArgs e)
        {
            // In trial mode with more than one measurement, only the activation dialog is shown.
            if ((ServiceRepository.FeatureController.Mode == ApplicationMode.TrialMode) && ((ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)))
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            // The zone is saved for the redraw that follows.
            selectionZone = LinkFiberView.SelectionZone;
            this.measurementManagement.ShowProperties();
        }

        /// <summary>
        /// Handles the Click event of the addEventItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void addEventItem_Click(object sender, EventArgs e)
        {
            // Adding is refused under match-by-number unless the zone is Fiber. The test reads the
            // zone saved by the last handler; the next line refreshes it from the view.
            if (OtdrProperties.CreateInstance().EventMatchingMethod == MatchingType.ByNumber || selectionZone == SelectionZone.FiberSection)
            {
                this.selectionZone = LinkFiberView.SelectionZone;
                List<IMeasurement> measurementList = new List<IMeasurement>();

                // Let's iterate through each measurement and check whether the SelectedEvent is present in that measurement or not
                foreach (IMeasurement measurement in Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements)
                {
                    Measure measure = measurement.MeasurementReaderObject as Measure;
                    // In the cable zone, every selected measurement that is present in the view's
                    // pairs is offered. In the fiber zone, only the first single-pulse measurement
                    // of the selection is offered.
                    if (this.selectionZone == SelectionZone.CableSection)
                    {
                        foreach (MeasurementPair measurementPair in LinkFiberView.TargetMultiMeasurement.MeasurementPairs)
                        {
                            if (measure.Equals(measurementPair.PrimaryMeasurement))
                            {
                                measurementList.Add(measurement);
                            }
                        }
                    }
                    else
                    {
                        if (measure is SinglePulseTrace)
                        {
                            measurementList.Add(measurement);
                            break;
                        }
                    }
                }

                // Modal, owned by the main form.
                AddEventOnFiberSection newEvent = new AddEventOnFiberSection(measurementList);
                newEvent.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            }
            else
            {
                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Resource.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Handles the Click event of the addToOtherMeasurementsToolStripMenuItem1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void addToOtherItem_Click(object sender, EventArgs e)
        {
            if ((ServiceRepository.FeatureController.Mode == ApplicationMode.TrialMode) && ((ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)))
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            selectionZone = LinkFiberView.SelectionZone;
            this.measurementManagement.AddToOtherMeasurements();
        }

        /// <summary>
        /// Handles the Click event of the spanEndItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void spanEndItem_Click(object sender, EventArgs e)
        {
            this.SetSpanEnd();
        }

        /// <summary>
        /// Handles the Click event of the spanStartItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void spanStartItem_Click(object sender, EventArgs e)
        {
            this.SetSpanStart();
        }

        /// <summary>
        /// Handles the Click event of the changeEventItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void changeEventItem_Click(object sender, EventArgs e)
        {
            if ((ServiceRepository.FeatureController.Mode == ApplicationMode.TrialMode) && ((ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)))
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            selectionZone = LinkFiberView.SelectionZone;

            int measureIndex, eventIndex;

            this.GetMeasureAndEventIndex(out measureIndex, out eventIndex);
            this.measurementManagement.ShowProperties();

            IEvent selectedEvent = this.GetSelectedElement(measureIndex, eventIndex);

            LinkFiberView.SelectElement(selectedEvent);
            SetSelectedEvents(selectedEvent);
        }

        /// <summary>
        ///  Deletes the selected event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void deleteEventItem_Click(object sender, EventArgs e)
        {
            this.DeleteEvent();
        }

        /// <summary>
        /// Check if the "Add to others measurement" should be visible.
        /// </summary>
        /// <param name="selectedMeasurementsEvents">Selected Measurement </param>
        /// <returns>If Option should be visible then true else False</returns>
        private bool AllowAddToMeasurement(IEvent selectedMeasurementsEvents)
        {
            // Decides whether Add to other measurements is offered. As a side effect it rebuilds
            // MeasurementToAddEvents and EventToAdd, and each call starts a new list.
            bool allowAddToMeasurement = false;
            this.measurementManagement.MeasurementToAddEvents = new List<MeasurementTrace>();

            MeasurementTrace otdrMeasurement = null;
            Event physicalEvent = selectedMeasurementsEvents.OriginalLinkElement;
            ElementList nodeElementList = selectedMeasurementsEvents.CableElementDetails.Node.Value;

            // Only relevant when the node does not hold one element per selected measurement.
            // Example: 3 measurements and a node with 2 elements leave one measurement without the
            // event.
            if (nodeElementList.Count != ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count)
            {
                // To check if count of event in selected node = Count of Loaded otdrMeasurement.
                foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                {
                    //// If this is not, then this must be different measurement. This mean that node does not have event in any of the selected file/measurements
                    //// Get the Trace of file
                    OtdrLinkEvent presentOtdrLinkEvent = CheckifPresent(measurement, nodeElementList);
                    // This measurement has no element at the node, so it may receive the event.
                    if (presentOtdrLinkEvent == null)
                    {
                        // This mean That Node does not have this event and it is eligible to be given here.
                        if (OtdrFileProcessing.AllowAddToOtherMeasurements)
                        {
                            // Availability depends only on the global setting. The traces are
                            // collected even when it is off.
                            allowAddToMeasurement = true;
                        }

                        if (measurement is OtdrMeasurement)
                        {
                            // If the measurement does not have the selected event, then we need to get two kind of information
                            // (1) The MeasurementTrace that needs to be displayed upon selecting "AddToOtherMeasurements" and
                            // (2) The Physical event that - that trace(OtdrMeasurement) does not have.
                            if (measurement.TestFile.FileType == "OTDR")
                            {
                                this.AddEventToMeasurelist(physicalEvent, measurement, out otdrMeasurement, measurement.Direction);
                            }
                            else
                            {
                                IMeasurement tempMeasurement = null;
                                foreach (IMeasurement mea in measurement.TestFile.Measurements)
                                {
                                    // Exact, case-sensitive comparison of the type string.
                                    if (mea.MeasurementType == "BDR")
                                    {
                                        tempMeasurement = mea;
                                        break;
                                    }
                                }

                                // Other file types are added only when their file has a BDR
                                // measurement that is not itself selected.
                                if (tempMeasurement != null && !ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(tempMeasurement))
                                {
                                    this.AddEventToMeasurelist(physicalEvent, measurement, out otdrMeasurement, measurement.Direction);
                                }
                            }
                        }
                        else if (measurement is BidirectionalMeasurement)
                        {
                            // In case of bidirectional measurement, need to add both AB and BA traces to AddToOtherMeasurements
                            this.AddEventToMeasurelist(physicalEvent, measurement, out otdrMeasurement, MeasurementDirection.AB);
                            this.AddEventToMeasurelist(physicalEvent, measurement, out otdrMeasurement, MeasurementDirection.BA);
                        }
                    }
                    else
                    {
                        if (measurement is BidirectionalMeasurement)
                        {
                            // This means that we already found this event in the given Bidirectional file but we selected the event in wrong direction, i.e. event selected on BA
                            // trace, but actually present in AB trace of BidirectionalTrace, vice versa
                            BidirectionalPhysicalEvent bdrevent = presentOtdrLinkEvent.OriginalLinkElement as BidirectionalPhysicalEvent;
                            if (bdrevent != null)
                            {
                                // Each direction is checked on its own single trace, and a side
                                // that lacks the event is added.
                                this.IsEventPresentinABandBATrace(physicalEvent, measurement, bdrevent, MeasurementDirection.AB);
                                this.IsEventPresentinABandBATrace(physicalEvent, measurement, bdrevent, MeasurementDirection.BA);
                            }
                        }
                    }
                }
            }

            return allowAddToMeasurement;
        }

        /// <summary>
        /// To add physical events to measurementm, to be used by AddToOtherMeasurements and AddEvent
        /// </summary>
        /// <param name="physicalEvent">Event to be added</param>
        /// <param name="measurement">Measurement selected to check the event</param>
        /// <param name="measurementNotHavingSelectedEvent">Measurement in which selected event to be added</param>
        /// <param name="direction">In case of bidirectional measurement, AB and BA directions</param>
        private void AddEventToMeasurelist(Event physicalEvent, IMeasurement measurement, out MeasurementTrace measurementNotHavingSelectedEvent, MeasurementDirection direction)
        {
            Event physEvent = null;
            measurementNotHavingSelectedEvent = GetMeasurementsToAddEvent(out physEvent, measurement, physicalEvent, direction);
            // Contains relies on MeasurementTrace equality. EventToAdd keeps the event of the last
            // trace added.
            if (physicalEvent != null && !this.measurementManagement.MeasurementToAddEvents.Contains(measurementNotHavingSelectedEvent))
            {
                this.measurementManagement.MeasurementToAddEvents.Add(measurementNotHavingSelectedEvent);
                this.measurementManagement.EventToAdd = physEvent;
            }
        }

        /// <summary>
        /// Check whether the given event is present or not in the selected node.
        /// </summary>
        /// <param name="measurement">The Measurement.</param>
        /// <param name="nodeElementList">The Node.</param>
        /// <returns>If Present the Information otherwise Null.</returns>
        private OtdrLinkEvent CheckifPresent(IMeasurement measurement, ElementList nodeElementList)
        {
            // Returns the first element of the node whose primary measurement equals the
            // measurement's reader object. Null if there is none or it is not an OtdrLinkEvent.
            OtdrLinkEvent presentOtdrLinkEvent = null;

            foreach (IBaseElement element in nodeElementList)
            {
                Measure finalMeasure = (Measure)measurement.MeasurementReaderObject;
                if (element.MeasurementPair.PrimaryMeasurement.Equals(finalMeasure))
                {
                    presentOtdrLinkEvent = element as OtdrLinkEvent;
                    break;
                }
            }

            return presentOtdrLinkEvent;
        }

        /// <summary>
        /// Determines whether [is checked].
        /// </summary>
        /// <param name="physicalEvent">The selected event.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="bdrEvent">The BidirectionalEvent.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>If True, then present if there, and if event is added then return true.</returns>
        private bool IsEventPresentinABandBATrace(Event physicalEvent, IMeasurement measurement, BidirectionalPhysicalEvent bdrEvent, MeasurementDirection direction)
        {
            bool isEventAdded = false;
            MeasurementTrace otdrMeasurement;

            // Let's check whether this event is present in the underlying trace
            PhysicalEvent phyEvent = bdrEvent.EventAB as PhysicalEvent;

            IMeasurement reverseMeasurement = null;

            // The direction picks both the file's measurement and the matching side of the
            // bidirectional event.
            if (direction == MeasurementDirection.AB)
            {
                reverseMeasurement = measurement.TestFile.Measurements.Find(mea => mea.Direction == MeasurementDirection.AB);
                phyEvent = bdrEvent.EventAB as PhysicalEvent;
            }
            else
            {
                reverseMeasurement = measurement.TestFile.Measurements.Find(mea => mea.Direction == MeasurementDirection.BA);
                phyEvent = bdrEvent.EventBA as PhysicalEvent;
            }

            SinglePulseTrace reverseTrace = null;
            // A file without a measurement in this direction passes a null trace.
            if (reverseMeasurement != null)
            {
                reverseTrace = (SinglePulseTrace)reverseMeasurement.MeasurementReaderObject;
            }

            // A null result is read as absent, and the trace is added.
            if (BidirectionalAnalysis.IsPhysicalEventPresentOnTrace(reverseTrace, phyEvent) == null)
            {
                isEventAdded = true;
                Event psevent = null;
                otdrMeasurement = GetMeasurementsToAddEvent(out psevent, reverseMeasurement, physicalEvent, direction);
                if (physicalEvent != null && !this.measurementManagement.MeasurementToAddEvents.Contains(otdrMeasurement))
                {
                    this.measurementManagement.MeasurementToAddEvents.Add(otdrMeasurement);
                    this.measurementManagement.EventToAdd = psevent;
                }
            }

            return isEventAdded;
        }

        /// <summary>
        /// Gets the measurements to add event.
        /// </summary>
        /// <param name="singlePhysicalEvent">singlePhysicalEvent is used for single physicalEvent.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="phyEvent">The phyEvent.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>MeasurementTrace type return.</returns>
        private static MeasurementTrace GetMeasurementsToAddEvent(out Event singlePhysicalEvent, IMeasurement measurement, Event phyEvent, MeasurementDirection direction)
        {
            // A bidirectional event is reduced to its AB side for every direction; single events
            // pass through unchanged.
            BidirectionalPhysicalEvent bdrEvent = phyEvent as BidirectionalPhysicalEvent;
            if (bdrEvent != null)
            {
                singlePhysicalEvent = bdrEvent.EventAB;
            }
            else
            {
                singlePhysicalEvent = phyEvent;
            }

            return new MeasurementTrace(measurement, direction, OtdrFileProcessing.GetWavelengthForMeasurement(measurement));
        }

        /// <summary>
        /// This method is used for CAble View selection, enabling or disabling the context menu.
        /// </summary>
        /// <param name="selectedEvent">This event is pass for getting info about selected event.</param>
        private void EnableDisableContextMenuForEvent(IEvent selectedEvent)
        {
            // Common state for an element selection is set first: no Add Event or Properties in
            // the menu, and Change enabled. Span, delete and add-to-other depend on the zone and
            // trace type below.
            this.SmartTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;
            this.AddEventItem.Visible = false;
            this.AddEventItem.Enabled = false;
            this.ChangeEventItem.Visible = true;
            this.ChangeEventItem.Enabled = true;
            this.PropertiesItem.Visible = false;
            this.PropertiesItem.Enabled = false;
            PlugServices.OtdrRibbon.ribBtnOTDRAddEvent.Enabled = false;
            PlugServices.OtdrRibbon.ribBtnOTDRChangeEventType.Enabled = true;
            PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = true;
            PlugServices.OtdrRibbon.ribBtnOTDRAutoTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;

            if (selectedEvent != null)
            {
                this.SpanStartItem.Visible = true;
                this.SpanStartItem.Enabled = true;
                this.SpanEndItem.Enabled = true;
                this.SpanEndItem.Visible = true;
                this.DeleteEventItem.Visible = true;
                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = true;
                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = true;
                PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = true;

                // The Linear view will be selected if user click on the Linear view.
                ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                // In the cable zone, delete is allowed and add-to-other is hidden.
                if (LinkFiberView.SelectionZone == SelectionZone.CableSection)
                {
                    this.AddToOtherItem.Visible = false;
                    this.DeleteEventItem.Enabled = true;
                    editableType = EditableFeatureType.View | EditableFeatureType.Delete;
                    PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = false;
                    PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = true;

                    // The Linear view will be selected if user click on the Linear view.
                    ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                }
                else
                {
                    this.AddToOtherItem.Visible = true;
                    // Each call rebuilds MeasurementToAddEvents, so the list left behind comes
                    // from the second call.
                    this.AddToOtherItem.Enabled = this.AllowAddToMeasurement(selectedEvent);
                    PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = this.AllowAddToMeasurement(selectedEvent);
                    // On a bidirectional trace in the fiber zone, neither delete nor span changes
                    // are allowed. This matches the delete-key rule in
                    // linkFiberView_LinkViewDeleteKeyPressed.
                    if (selectedEvent.MeasurementPair.PrimaryMeasurement is BidirectionalTrace)
                    {
                        this.DeleteEventItem.Enabled = false;
                        editableType = EditableFeatureType.View;
                        this.SpanStartItem.Enabled = false;
                        this.SpanEndItem.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = false;

                        // The Linear view will be selected if user click on the Linear view.
                        ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                    }
                    else
                    {
                        this.DeleteEventItem.Enabled = true;
                        editableType = EditableFeatureType.View | EditableFeatureType.Delete;
                        PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = true;
                    }
                }
            }

            // The Linear view will be selected if user click on the Linear view.
            ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
        }

        /// <summary>
        /// Perform Validity check and decides whether to show or hide various context menu option present in the context menu.
        /// </summary>
        /// <param name="selectedEvent">Current selected event.</param>
        /// <param name="previousEvent">Previous event.</param>
        /// <param name="isValidSection">Check for the when cable node in both the event list is same.</param>
        private void EnableDisableContextMenuforSection(IEvent selectedEvent, IEvent previousEvent, bool isValidSection)
        {
            // Sections cannot be changed, deleted or added to other measurements. Properties is
            // offered only for a valid section.
            this.ChangeEventItem.Visible = false;
            this.ChangeEventItem.Enabled = false;
            PlugServices.OtdrRibbon.ribBtnOTDRChangeEventType.Enabled = false;
            if (isValidSection)
            {
                this.PropertiesItem.Visible = true;
                this.PropertiesItem.Enabled = true;
                PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = true;
            }
            else
            {
                this.PropertiesItem.Visible = true;
                this.PropertiesItem.Enabled = false;
                PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = false;
            }

            this.DeleteEventItem.Visible = false;
            this.DeleteEventItem.Enabled = false;
            this.AddToOtherItem.Visible = false;
            this.AddToOtherItem.Enabled = false;
            PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = false;

            // The Linear view will be selected if user click on the Linear view.
            ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
            PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = false;
            if (selectedEvent != null)
            {
                this.SpanStartItem.Visible = false;
                this.SpanStartItem.Enabled = false;
                this.SpanEndItem.Visible = false;
                this.SpanEndItem.Enabled = false;
                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                // Add Event is shown but disabled for a bidirectional trace in the fiber zone.
                if (selectedEvent.MeasurementPair.PrimaryMeasurement is BidirectionalTrace && LinkFiberView.SelectionZone == SelectionZone.FiberSection)
                {
                    this.AddEventItem.Visible = true;
                    this.AddEventItem.Enabled = false;
                    PlugServices.OtdrRibbon.ribBtnOTDRAddEvent.Enabled = false;
                }
                else
                {
                    this.AddEventItem.Visible = true;
                    // When the start node's ElementNumber is -1, the end node decides instead. A
                    // start node with cable span end, or an end node with span start, gets no Add
                    // Event, and neither do two nodes that are both at -1.
                    if (previousEvent.CableElementDetails.Node.Value.ElementNumber != -1)
                    {
                        if (previousEvent.CableElementDetails.Node.Value.HasCableSpanEnd || previousEvent.CableElementDetails.Node.Value.HasCableSpanStartSpanEnd)
                        {
                            this.AddEventItem.Enabled = false;
                            PlugServices.OtdrRibbon.ribBtnOTDRAddEvent.Enabled = false;
                        }
                        else
                        {
                            this.AddEventItem.Enabled = true;
                            PlugServices.OtdrRibbon.ribBtnOTDRAddEvent.Enabled = true;
                        }
                    }
                    else
                    {
                        if (selectedEvent.CableElementDetails.Node.Value.ElementNumber != -1)
                        {
                            if (selectedEvent.CableElementDetails.Node.Value.HasCableSpanStart || selectedEvent.CableElementDetails.Node.Value.HasCableSpanStartSpanEnd)
                            {
                                this.AddEventItem.Enabled = false;
                                PlugServices.OtdrRibbon.ribBtnOTDRAddEvent.Enabled = false;
                            }
                            else
                            {
                                this.AddEventItem.Enabled = true;
                                PlugServices.OtdrRibbon.ribBtnOTDRAddEvent.Enabled = true;
                            }
                        }
                        else
                        {
                            this.AddEventItem.Enabled = false;
                            PlugServices.OtdrRibbon.ribBtnOTDRAddEvent.Enabled = false;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
