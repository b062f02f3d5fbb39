/*
 * Assigns a pass, warning or fail verdict to one OTDR link event by comparing its measured loss
 * and reflectance with the threshold set of the measurement it came from. GetEventStatus takes
 * loss, reflectance and thresholds from either a bidirectional or a single-pulse trace. It then
 * sends single events to a splitter, connector or splice loss check and combined events to
 * SetMergedEventLoss. Reflectance verdicts are folded into the loss verdict through
 * GetEventTableStatus, and the result is written to the event's Status. The class has no fields of
 * its own apart from one shared static instance.
 */
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Umm;
using System;
using System.Linq;

namespace Ralsanex.Olm.UI.LinkView.LinearViewData
{
    public class OtdrEventOperations
    {
        /// <summary>
        /// The single shared instance returned by GetInstance. The class holds no other fields, so
        /// sharing it carries no data from one call to the next.
        /// </summary>
        private static readonly OtdrEventOperations Instance = new OtdrEventOperations();

        public static OtdrEventOperations GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Writes the verdict into otdrLinkElement.Status instead of returning it, and every path
        /// that skips evaluation leaves Unknown. Any measure that is not a BidirectionalTrace goes
        /// down the single-pulse branch.
        /// </summary>
        public void GetEventStatus(IMeasure measure, OtdrLinkEvent otdrLinkElement)
        {
            Status newStatusForEventProperty = Status.Unknown;
            // Events outside the span (flagged BeforeA or AfterB) and coupler elements are never
            // judged and keep Unknown.
            if ((otdrLinkElement.SpanInfo & SpanInfo.BeforeA) != SpanInfo.BeforeA &&
                (otdrLinkElement.SpanInfo & SpanInfo.AfterB) != SpanInfo.AfterB &&
                otdrLinkElement.Type != ElementType.OtdrCoupler)
            {
                BasicThreshold thresholds = null;
                double loss = 0.0;
                double reflectance = 0.0;
                bool isConnector = false;
                bool processEvent = false;
                if (measure is BidirectionalTrace bidirTrace)
                {
                    // An event at the span start or end is judged only when the trace opts in
                    // through IncludeSpanStart or IncludeSpanEnd, and both conditions must hold.
                    if ((((otdrLinkElement.SpanInfo & SpanInfo.PositionA) != SpanInfo.PositionA) || bidirTrace.IncludeSpanStart) &&
                        (((otdrLinkElement.SpanInfo & SpanInfo.PositionB) != SpanInfo.PositionB) || bidirTrace.IncludeSpanEnd))
                    {
                        processEvent = true;
                        thresholds = bidirTrace.Thresholds;
                        loss = (otdrLinkElement.OriginalLinkElement as BidirectionalPhysicalEvent).Loss;    // Loss of event measured from direction A as same in B of bidir. Measurement
                        reflectance = (otdrLinkElement.OriginalLinkElement as BidirectionalPhysicalEvent).Reflectance;  // Reflectance of event measured from direction A as same in B of bidir. Measurement
                        if (otdrLinkElement.OriginalLinkElement.Type == EventType.Connector)
                        {
                            isConnector = true;
                        }
                    }
                }
                else
                {    // Only SinglePulse available
                    SinglePulseTrace singleTrace = measure as SinglePulseTrace;
                    if (((otdrLinkElement.SpanInfo & SpanInfo.PositionA) != SpanInfo.PositionA) || singleTrace.IncludeSpanStart)
                    {
                        if (((otdrLinkElement.SpanInfo & SpanInfo.PositionB) != SpanInfo.PositionB) || singleTrace.IncludeSpanEnd)
                        {
                            processEvent = true;
                            thresholds = singleTrace.Thresholds;
                            // Single-pulse traces read loss and reflectance directly from the
                            // physical event, while the bidirectional branch reads the
                            // BidirectionalPhysicalEvent values.
                            loss = otdrLinkElement.OriginalLinkElement.Loss;
                            reflectance = otdrLinkElement.OriginalLinkElement.Reflectance;
                            if (otdrLinkElement.OriginalLinkElement.Type == EventType.Connector)
                            {
                                isConnector = true;
                            }
                        }
                    }
                }
                // Without thresholds the status stays Unknown. processEvent is false when the
                // span-start or span-end rule rejected the event.
                if (thresholds != null)
                {
                    if (processEvent)
                    {
                        // An event without sub-events is judged against one threshold chosen by
                        // its kind. Splitter status takes priority over connector type, and
                        // anything else falls to splice loss.
                        if ((otdrLinkElement.OriginalLinkElement.SubEvents.Count == 0))
                        {    // Single Event : Not combination of connectors ...
                            if ((otdrLinkElement.OriginalLinkElement.Status & Ralsanex.Otdr.EventStatus.Splitter) == Ralsanex.Otdr.EventStatus.Splitter)
                            {  // Splitter
                                if (thresholds.SplitterTypes.Count > 0)
                                {
                                    // Only the splitter threshold found for ratio 2 is consulted
                                    // here. If none exists, the loss verdict stays Unknown.
                                    SplitterThreshold threshold = thresholds.SplitterTypes.FindByRatio(2);
                                    // A NaN loss compares false everywhere and would read as Pass,
                                    // and positive infinity would read as Fail. Both are therefore
                                    // skipped and leave Unknown.
                                    if (threshold != null && threshold.Loss.Applicable && !Double.IsInfinity(loss) && !Double.IsNaN(loss))
                                    {
                                        newStatusForEventProperty = GetVerdictForGreaterThen(loss, threshold.Loss.Fail, threshold.Loss.Warning);
                                    }
                                }
                            }
                            else if (isConnector)
                            {     // Connector Loss
                                if (thresholds.ConnectorLoss.Applicable && !Double.IsInfinity(loss) && !Double.IsNaN(loss))
                                {
                                    newStatusForEventProperty = GetVerdictForGreaterThen(loss, thresholds.ConnectorLoss.Fail, thresholds.ConnectorLoss.Warning);
                                }
                            }
                            else if (thresholds.SpliceLoss.Applicable && thresholds.SpliceLoss.Applicable)
                            {               // Splice Loss
                                if (!Double.IsInfinity(loss) && !Double.IsNaN(loss))
                                {
                                    newStatusForEventProperty = GetVerdictForGreaterThen(loss, thresholds.SpliceLoss.Fail, thresholds.SpliceLoss.Warning);
                                }
                            }
                            // Reflectance - only on Connectors or Splitters
                            if ((isConnector || ((otdrLinkElement.OriginalLinkElement.Status & Ralsanex.Otdr.EventStatus.Splitter) == Ralsanex.Otdr.EventStatus.Splitter)) &&
                                (thresholds.Reflectance.Applicable && !(otdrLinkElement.OriginalLinkElement is BidirectionalPhysicalEvent)))
                            {
                                // Reflectance is judged only for connectors or splitters, and only
                                // for events that are not BidirectionalPhysicalEvent. It uses the
                                // greater-than rule, so a reading above the fail limit fails.
                                Status newStatusForEventReflectanceProperty = GetVerdictForGreaterThen(reflectance, thresholds.Reflectance.Fail, thresholds.Reflectance.Warning);
                                // Merges the reflectance verdict into the loss verdict. For
                                // example, loss Pass with reflectance Warning gives Warning, and
                                // an Unknown loss verdict takes the reflectance verdict.
                                GetEventTableStatus(newStatusForEventReflectanceProperty, ref newStatusForEventProperty);
                            }
                        }
                        else // Event combination
                        {
                            // Combined events are judged against the summed limits of their
                            // sub-events. Unlike the single-event path, the reflectance check
                            // below does not exclude bidirectional events.
                            newStatusForEventProperty = SetMergedEventLoss(otdrLinkElement, thresholds, loss);
                            if (isConnector || ((otdrLinkElement.OriginalLinkElement.Status & Ralsanex.Otdr.EventStatus.Splitter) == Ralsanex.Otdr.EventStatus.Splitter))
                            {               // Reflectance - only on Connectors or Splitters
                                if (thresholds.Reflectance.Applicable)
                                {
                                    Status newStatusForEventReflectanceProperty = GetVerdictForGreaterThen(reflectance, thresholds.Reflectance.Fail, thresholds.Reflectance.Warning);
                                    GetEventTableStatus(newStatusForEventReflectanceProperty, ref newStatusForEventProperty);
                                }
                            }
                        }
                    }
                }
            }
            // Assigned on every path, so any earlier verdict on the element is overwritten, with
            // Unknown when nothing was judged.
            otdrLinkElement.Status = newStatusForEventProperty;
        }

        // Check for total loss in case of combined connectors ...
        private Status SetMergedEventLoss(OtdrLinkEvent otdrLinkElement, BasicThreshold objBasicThreshold, double loss)
        {
            // Walks the sub-events and adds up the fail and warning limits of each connector,
            // splice or merged sub-event. A splitter sub-event uses the splitter threshold for the
            // parent event's SplitterRatio instead. Example: two connectors with fail 0.75 and
            // warning 0.5 each give limits of 1.5 and 1.0, so a total loss of 1.2 yields Warning.
            Status newStatusForEventProperty = Status.Unknown;
            double sumFail = 0;
            double sumWarning = 0;
            // Holds the last applicable ThresholdValue seen. It is reused below to carry the
            // summed limits and stays null when no sub-event contributed.
            ThresholdValue connectorLoss = null;
            // Set when any counted sub-event has a limit that is not applicable. The sum would
            // then be incomplete, so the verdict stays Unknown.
            bool isFound = false;
            PhysicalEvent physicalEvent = otdrLinkElement.OriginalLinkElement;
            foreach (SubEvent subEvent in physicalEvent.SubEvents)
            {
                SplitterThreshold splitThreshold = null;
                if ((subEvent.Status & EventStatus.Splitter) == EventStatus.Splitter)
                {
                    splitThreshold = objBasicThreshold.GetSplitter(physicalEvent.SplitterRatio, false, string.Empty);
                }
                // Sub-events of other types add nothing to the sums and do not set isFound.
                if (subEvent.Type == EventType.Connector)
                {
                    ThresholdValue localLoss;
                    if (splitThreshold != null)
                    {
                        localLoss = splitThreshold.Loss;
                    }
                    else
                    {
                        localLoss = objBasicThreshold.GetConnectorLoss(null, subEvent.Status);
                    }
                    if (localLoss.Applicable)
                    {
                        connectorLoss = localLoss;
                        sumFail += localLoss.Fail;
                        sumWarning += localLoss.Warning;
                    }
                    else
                    {
                        isFound = true;
                    }
                }
                else if (subEvent.Type == EventType.Splice || subEvent.Type == EventType.Merged)
                {   // On Splice
                    ThresholdValue localLoss;
                    if (splitThreshold != null)
                    {
                        localLoss = splitThreshold.Loss;
                    }
                    else
                    {
                        localLoss = objBasicThreshold.GetSpliceLoss(null);
                    }
                    if (localLoss.Applicable)
                    {
                        connectorLoss = localLoss;
                        sumFail += localLoss.Fail;
                        sumWarning += localLoss.Warning;
                    }
                    else
                    {
                        isFound = true;
                    }
                }
            }
            // No verdict is produced when no sub-event was counted or when one of them lacked an
            // applicable limit.
            if (connectorLoss != null && !isFound)
            {
                ThresholdValue originalThresholdConnector = objBasicThreshold.ConnectorLoss;
                double originalFailConnectorThreshold = connectorLoss.Fail;
                double originalWarningConnectorThreshold = connectorLoss.Warning;
                bool originalApplicableConnectorThreshold = connectorLoss.Applicable;
                try  // Set fictitious connector value
                {
                    // The shared threshold object is overwritten with the sums and installed as
                    // the threshold set's ConnectorLoss while the verdict is computed. This
                    // changes objects owned by the measurement, so every field touched here must
                    // be restored.
                    connectorLoss.Applicable = true;
                    objBasicThreshold.ConnectorLoss = connectorLoss;
                    connectorLoss.Fail = sumFail;
                    connectorLoss.Warning = sumWarning;
                    newStatusForEventProperty = GetVerdictForGreaterThen(loss, connectorLoss.Fail, connectorLoss.Warning);
                }
                finally
                {
                    // Restores the limits, the Applicable flag and the ConnectorLoss reference
                    // even if the comparison throws. Later events judged against the same
                    // threshold set therefore see the original values.
                    connectorLoss.Fail = originalFailConnectorThreshold;
                    connectorLoss.Warning = originalWarningConnectorThreshold;
                    connectorLoss.Applicable = originalApplicableConnectorThreshold;
                    objBasicThreshold.ConnectorLoss = originalThresholdConnector;
                }
            }
            return newStatusForEventProperty;
        }
        /// <summary>
        /// GetVerdictForGreaterThen
        /// This method returns status pass / warning / fail.
        /// This method calculates status with evaluation of (value &gt; thresholdValue(fail)).
        /// If the evaluation succeeds it means the status is fail.
        /// Else, it recalculates the status with evaluation (value &gt; thresholdValue(warning)).
        /// If the evalauation succeeds it means the status is warning, else pass.
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="parsedFailValue">Fail value for which above method to be called</param>
        /// <param name="parsedWarningValue">Warning value for which above method to be called</param>
        /// <returns>verdict pass / warning / fail</returns>
        private Status GetVerdictForGreaterThen(double value, double parsedFailValue, double parsedWarningValue)
        {
            // Comparisons are strict: a loss of 0.75 with fail 0.75 and warning 0.5 gives Warning,
            // not Fail. A NaN limit compares false and cannot trigger its verdict.
            Status newStatus;
            if (value > parsedFailValue)
            {
                newStatus = Status.Fail;
            }
            else if (value > parsedWarningValue)
            {
                newStatus = Status.Warning;
            }
            else
            {
                newStatus = Status.Pass;
            }
            return newStatus;
        }

        /// <summary>
        /// This method will update the event with new status. In case of event is already in failed status,
        /// it stays failed.
        /// </summary>
        /// <param name="currentStatus">Status of the event that should be updated</param>
        /// <param name="cumulativeStatus">Cumulative status which will update the event status</param>
        private void GetEventTableStatus(Status currentStatus, ref Status cumulativeStatus)
        {
            // The ranking applied is Fail over Warning, Warning over Pass, and Pass over Unknown.
            // Any pairing not listed, such as one involving NotSpecified, leaves cumulativeStatus
            // unchanged.
            if (currentStatus == Status.Fail || cumulativeStatus == Status.Fail)   // As fail has higher priority, fail state will be cumulative state
            {
                cumulativeStatus = Status.Fail;
            }
            else if (currentStatus == Status.Pass && cumulativeStatus == Status.Pass)
            {
                cumulativeStatus = Status.Pass;
            }
            else if (currentStatus == Status.Warning && cumulativeStatus == Status.Warning)
            {
                cumulativeStatus = Status.Warning;
            }
            else if (currentStatus == Status.Unknown && cumulativeStatus == Status.Unknown)
            {
                cumulativeStatus = Status.Unknown;
            }
            else if (currentStatus == Status.Unknown && cumulativeStatus == Status.Pass)
            {
                cumulativeStatus = Status.Pass;
            }
            else if (currentStatus == Status.Pass && cumulativeStatus == Status.Unknown)
            {
                cumulativeStatus = Status.Pass;
            }
            else if (currentStatus == Status.Warning && cumulativeStatus == Status.Pass)
            {
                cumulativeStatus = Status.Warning;
            }
            else if (currentStatus == Status.Pass && cumulativeStatus == Status.Warning)
            {
                cumulativeStatus = Status.Warning;
            }
            else if (currentStatus == Status.Warning && cumulativeStatus == Status.Unknown)
            {
                cumulativeStatus = Status.Warning;
            }
            else if (currentStatus == Status.Unknown && cumulativeStatus == Status.Warning)
            {
                cumulativeStatus = Status.Warning;
            }
        }
    }
}
