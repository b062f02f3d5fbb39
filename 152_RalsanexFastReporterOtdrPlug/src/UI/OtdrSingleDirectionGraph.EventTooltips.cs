/*
 * Builds the hover tooltips for OTDR events on the graph and hides them again. DisplayEventTooltip
 * takes either a PhysicalEvent, which may carry sub-events, or a BidirectionalPhysicalEvent. It
 * converts the position to the distance unit set in the application settings and rounds loss and
 * reflectance with the precisions in otdrProperties. It then passes the values to one of three
 * text builders, and ShowToolTipForEvent places the result at the mouse location.
 * DisplaySubEventToolTip follows the same path for one sub-event, and HideAllToolTips clears every
 * tooltip the graph uses.
 */
using Ralsanex.FastReporter;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Commands;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.UI.InfoControls;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Otdr.BaseDataTypes;
using Ralsanex.Otdr.Windows.Forms;
using Ralsanex.FastReporter.Otdr;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Exceptions;
using SkiaSharp;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    /// It represents the Otdr graph
    /// </summary>
    internal partial class OtdrSingleDirectionGraph : UserControl, IEditFeatures, IGraphFeatureService, IOtdrGraph, IGraph
    {
        #region Constants

        /// <summary>
        /// Static colours shared by every instance of the graph; warningBackColor is computed once
        /// at type initialization by lightening Yellow through ControlPaint.LightLight.
        /// </summary>
        private static Color passBackColor = Color.FromArgb(181, 241, 152);
        private static Color failBackColor = Color.FromArgb(173, 15, 15);
        private static Color warningBackColor = ControlPaint.LightLight(Color.Yellow);
        private static Color backColor = Color.FromArgb(255, 255, 255);
        private static Color unknownBackcolor = Color.FromArgb(230, 230, 241);
        private static Color lettersColor = Color.FromArgb(0x29, 0x5a, 0x8c);
        private static Color lettersBlackColor = Color.Black;

        #endregion Constants

        /// <summary>
        /// Numeric fields start as NaN and strings as empty, so any value not set below (for
        /// example reflectance on a non-reflective event, or everything if the event is neither
        /// handled type) reaches the text builders as NaN or empty.
        /// </summary>
        private void DisplayEventTooltip(MouseEventArgs e, Event mouseOverOtdrEvent)
        {
            // Declare variable used to store value to be displayed in the tooltip
            double eventPosition = double.NaN;
            double eventLoss = double.NaN;
            double eventReflectance = double.NaN;
            double mergedLoss = double.NaN;
            double mergedReflectance = double.NaN;
            OtdrEnums.EventTypeName eventTypeName;
            SubEvent mergedEvent;
            string eventName = string.Empty;
            string mergedEventName = string.Empty;
            string eventType = string.Empty;
            bool isReflective = false;
            bool isMerged = false;
            bool isMergedTypeEvent = false;
            bool isEndOfFiber = false;

            PhysicalEvent sevent = mouseOverOtdrEvent as PhysicalEvent;
            if (sevent != null)
            {
                // Position is converted from meters to the configured distance unit, then
                // formatted with the distance precision so it matches what is shown elsewhere.
                eventPosition = Utilities.FormatNumber(OtdrBaseFileProcessing.TransformValueByMeters(mouseOverOtdrEvent.Position,
                    ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit), otdrProperties.DistanceAndLengthPrecisionValue);
                eventTypeName = OtdrBaseFileProcessing.GetEventName(sevent.Status, sevent.Type, true);
                // Bit 0x0010 of the event Status sets isEndOfFiber, which the text builders
                // receive.
                isEndOfFiber = (((int)sevent.Status & 0x0010) == 0x0010);

                // Any sub-event makes the event merged; the tooltip then describes the event group
                // rather than a single event.
                if (sevent.SubEvents.Count != 0)
                {
                    isMerged = true;
                    double mergedEventPosition = double.NaN;

                    // When Status bit 0x0008 is set, the merged name comes from the main event
                    // type name; otherwise the multilingual merged name is built from the whole
                    // event.
                    if (((int)sevent.Status & 0x0008) == 0x0008)
                    {
                        mergedEventName = OtdrBaseFileProcessing.GetEventNameString(eventTypeName);
                    }
                    else
                    {
                        mergedEventName = OtdrBaseFileProcessing.GetMultilingualMergedEventName(sevent, true);
                    }
     
                    // Only the first sub-event is compared; the Count check above guarantees index
                    // 0 exists.
                    mergedEvent = sevent.SubEvents[0];
                    mergedEventPosition = Utilities.FormatNumber(OtdrBaseFileProcessing.TransformValueByMeters(mergedEvent.Position,
                        ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit), otdrProperties.DistanceAndLengthPrecisionValue);
                    // Both positions are formatted with the same precision, so equality is judged
                    // on displayed values. For example, 1.2344 and 1.2341 at precision 3 both show
                    // as 1.234. This branch also requires the MergeDetails column setting.
                    if (ServiceRepository.GetService<ColumnsVisible>().MergeDetails && eventPosition == mergedEventPosition)
                    {
                        isMergedTypeEvent = true;
                        // Values are crossed over on purpose: the main event's loss goes into
                        // mergedLoss and the sub-event's loss into eventLoss, so the sub-event
                        // fills the "event" fields of the merged-type tooltip.
                        mergedLoss = Utilities.FormatNumber(sevent.Loss, otdrProperties.LossPrecisionValue);
                        eventLoss = Utilities.FormatNumber(mergedEvent.Loss, otdrProperties.LossPrecisionValue);

                        OtdrEnums.EventTypeName mergedEventTypeName = OtdrBaseFileProcessing.GetEventName(mergedEvent.Status, mergedEvent.Type, true);
                        eventName = OtdrBaseFileProcessing.GetEventNameString(mergedEventTypeName);

                        // Reflectance is judged from the sub-event's type here, not the main
                        // event's, and both reflectances are filled only in that case.
                        isReflective = OtdrBaseFileProcessing.IsReflectiveEvent(mergedEventTypeName);
                        if (isReflective)
                        {
                            mergedReflectance = Utilities.FormatNumber((sevent.Reflectance), otdrProperties.ReflectancePrecisionValue);
                            eventReflectance = Utilities.FormatNumber((mergedEvent.Reflectance), otdrProperties.ReflectancePrecisionValue);
                        }
                    }
                    else // Multi-event type
                    {
                        // Here MergeDetails is off or the first sub-event sits at another
                        // position. The tooltip shows the main event under the merged name with
                        // its own loss and reflectance.
                        eventName = mergedEventName;
                        isReflective = OtdrBaseFileProcessing.IsReflectiveEvent(eventTypeName);
                        if (isReflective)
                            eventReflectance = Utilities.FormatNumber((sevent.Reflectance), otdrProperties.ReflectancePrecisionValue);
                        eventLoss = Utilities.FormatNumber((sevent.Loss), otdrProperties.LossPrecisionValue);

                    }
                }
                else
                {
                    // A plain event with no sub-events uses its own type name, loss and, if
                    // reflective, reflectance.
                    eventName = OtdrBaseFileProcessing.GetEventNameString(eventTypeName);

                    isReflective = OtdrBaseFileProcessing.IsReflectiveEvent(eventTypeName);
                    if (isReflective)
                        eventReflectance = Utilities.FormatNumber((sevent.Reflectance), otdrProperties.ReflectancePrecisionValue);

                    eventLoss = Utilities.FormatNumber((sevent.Loss), otdrProperties.LossPrecisionValue);
                }
            }
            else
            {
                BidirectionalPhysicalEvent biSevent = mouseOverOtdrEvent as BidirectionalPhysicalEvent;
                if (biSevent != null)
                {
                    // For a bidirectional event, name, type and position come from the combined
                    // event, while loss and reflectance come from one direction below.
                    eventPosition = OtdrBaseFileProcessing.TransformValueByMeters(biSevent.Position, ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit);
                    eventTypeName = OtdrBaseFileProcessing.GetEventName(biSevent.Status, biSevent.Type, true);

                    eventName = OtdrBaseFileProcessing.GetEventNameString(eventTypeName);

                    isReflective = OtdrBaseFileProcessing.IsReflectiveEvent(eventTypeName);
                    {
                        // The main measurement's trace direction picks which directional event
                        // supplies the figures: EventAB for AB, EventBA for any other direction.
                        if (MeasurementManagementModel.CreateInstance().MainMeasurement.TraceDirection == MeasurementDirection.AB)
                        {
                            PhysicalEvent physicalEvent = biSevent.EventAB as PhysicalEvent;
                            if (isReflective)
                                eventReflectance = Utilities.FormatNumber((physicalEvent.Reflectance), otdrProperties.ReflectancePrecisionValue);
                            eventLoss = Utilities.FormatNumber((physicalEvent.Loss), otdrProperties.LossPrecisionValue);
                        }
                        else
                        {
                            PhysicalEvent physicalEvent = biSevent.EventBA as PhysicalEvent;
                            if (isReflective)
                                eventReflectance = Utilities.FormatNumber((physicalEvent.Reflectance), otdrProperties.ReflectancePrecisionValue);
                            eventLoss = Utilities.FormatNumber((physicalEvent.Loss), otdrProperties.LossPrecisionValue);
                        }
                    }
                    // The end-of-fiber bit is read from the combined bidirectional status, not
                    // from the directional event.
                    isEndOfFiber = (((int)biSevent.Status & 0x0010) == 0x0010);
                }
            }

            // The user comment comes from the base Event, so it is available for every event type
            // handled above.
            string comment = mouseOverOtdrEvent.Comment;
            if (isMerged)
            {
                // The merged-type builder needs both sets of values. The main-event builder takes
                // only the merged name and the main event's figures, and unmerged events use the
                // plain builder.
                if (isMergedTypeEvent)
                    eventType = GenerateTextForToolTipEventofMergedType(eventPosition, eventLoss, eventReflectance, eventName, isReflective, comment, mergedEventName,
                                                                        mergedReflectance, mergedLoss, isEndOfFiber, false);
                else
                    eventType = GenerateToolTipTextforMergedMainEvent(eventPosition, mergedEventName, eventReflectance, eventLoss, isEndOfFiber, isReflective, comment);
            }
            else
                eventType = GenerateTextForToolTipForEvent(eventPosition, eventLoss, eventReflectance, eventName, isReflective, comment, isEndOfFiber);

            ShowToolTipForEvent(eventType, e.Location);
        }

        /// <summary>
        /// Shows a tooltip for one sub-event using the plain event builder. Comment stays empty and
        /// isEndOfFiber stays false because neither is read from the sub-event.
        /// </summary>
        private void DisplaySubEventToolTip(MouseEventArgs e, SubEvent subEvent)
        {
            // Declare variable used to store value to be displayed in the tooltip
            double eventPosition = double.NaN;
            double eventLoss = double.NaN;
            double eventReflectance = double.NaN;
            string mergedEventName = string.Empty;
            string comment = string.Empty;
            bool isReflective = false;
            bool isEndOfFiber = false;

            // Formatting matches DisplayEventTooltip so a sub-event's figures line up with those
            // shown for its parent.
            eventPosition = Utilities.FormatNumber(OtdrBaseFileProcessing.TransformValueByMeters(subEvent.Position, ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit),
                     otdrProperties.DistanceAndLengthPrecisionValue);
            OtdrEnums.EventTypeName eventTypeName = OtdrBaseFileProcessing.GetEventName(subEvent.Status, subEvent.Type, true);
            mergedEventName = OtdrBaseFileProcessing.GetEventNameString(eventTypeName);
            isReflective = OtdrBaseFileProcessing.IsReflectiveEvent(eventTypeName);
            if (isReflective)
                eventReflectance = Utilities.FormatNumber((subEvent.Reflectance), otdrProperties.ReflectancePrecisionValue);
            eventLoss = Utilities.FormatNumber((subEvent.Loss), otdrProperties.LossPrecisionValue);
            
            string eventToolTip = GenerateTextForToolTipForEvent(eventPosition, eventLoss, eventReflectance, mergedEventName, isReflective, comment, isEndOfFiber);
            ShowToolTipForEvent(eventToolTip, e.Location);
        }

        /// <summary>
        /// Clears the marker, event, trace and marker-modification tooltips together, so no tooltip
        /// is left over when the graph state changes.
        /// </summary>
        private void HideAllToolTips()
        {
            HideMarkersToolTip();
            HideEventToolTip();
            toolTipForTrace.Hide(graph);
            mousePosition.X--;
            toolTipForEventMarkerModification.Hide(graph);
        }
    }

}
