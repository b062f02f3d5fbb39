/*
 * Builds the display strings for OTDR summary tables: span length, loss and ORL with their
 * pass/fail status; per-event type, number, loss, reflectance and cumulative loss; fiber-section
 * values; cursor-marker readings; macrobend results; bidirectional span figures; a blob file-type
 * code; and a PON name. Most values pass through OtdrFormatter.CurrentFormatter and then
 * Services.FormatValue, so the output follows whichever formatter is current at call time. Status
 * methods check ThresholdValid, call the matching ThresholdsValidator method, and map its
 * MeasureState through GetStatus. When the formatter prefixes a value with '<' or '>', the sign is
 * removed and the out comment carries "lt" or "gt" instead. The class keeps no state of its own,
 * and UpdateMacrobendResults stores its result in the caller's ref arguments.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Mxp.Module.Otdr.Summary
{
    internal static class ResultsData
    {
        // Summary tables computations
        internal static string GetTraceStatus(SinglePulseTrace trace, ThresholdsValidator thresholdsValidator)
        {
            // Passing 0d makes the NaN check in ThresholdValid always succeed, so only a null
            // validator leads to MeasureState.None and then to the Unknown status.
            MeasureState state = ThresholdValid(thresholdsValidator, 0d) ? thresholdsValidator.Validate(trace) : MeasureState.None;
            return GetStatus(state);
        }

        internal static string GetSpanLength(double spanLength)
        {
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(spanLength));
        }

        /// <summary>
        /// A NaN span length or a null validator skips validation and yields the status for
        /// MeasureState.None.
        /// </summary>
        internal static string GetSpanLengthStatus(double spanLength, ThresholdsValidator thresholdsValidator)
        {
            MeasureState state = ThresholdValid(thresholdsValidator, spanLength) ? thresholdsValidator.ValidateSpanLength(spanLength) : MeasureState.None;
            return GetStatus(state);
        }

        internal static string GetSpanLoss(double spanLoss)
        {
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(spanLoss));
        }

        /// <summary>
        /// underEstimated is forwarded unchanged to ValidateSpanLoss. The validator decides how it
        /// affects the result.
        /// </summary>
        internal static string GetSpanLossStatus(double spanLoss, bool underEstimated, ThresholdsValidator thresholdsValidator)
        {
            MeasureState state = ThresholdValid(thresholdsValidator, spanLoss) ? thresholdsValidator.ValidateSpanLoss(spanLoss, underEstimated) : MeasureState.None;
            return GetStatus(state);
        }

        internal static string GetSpanOrl(double spanOrl, out string comment)
        {
            comment = string.Empty;

            // The formatter can prefix the ORL with '<'. The sign is removed here, and the out
            // comment is set to "lt", so the caller gets the bare number and still knows it was a
            // "less than" value.
            String spanOrlValue = OtdrFormatter.CurrentFormatter.FormatOrl(spanOrl);
            if (spanOrlValue.StartsWith("<"))
            {
                spanOrlValue = spanOrlValue.Remove(0, 1); //display right text
                comment = "lt"; // for comment's generation
            }
            return Services.FormatValue(spanOrlValue);
        }

        internal static string GetSpanOrlStatus(double spanOrl, ThresholdsValidator thresholdsValidator)
        {
            MeasureState state = ThresholdValid(thresholdsValidator, spanOrl) ? thresholdsValidator.ValidateSpanOrl(spanOrl) : MeasureState.None;
            return GetStatus(state);
        }

        internal static string GetAverageLoss(double averageLoss)
        {
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatAverageLoss(averageLoss));
        }

        internal static string GetAverageSpliceLoss(double averageSpliceLoss)
        {
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(averageSpliceLoss));
        }

        internal static string GetMaxSpliceLoss(double maxSpliceLoss)
        {
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(maxSpliceLoss));
        }

        internal static string GetInjectionLevel(double injectionLevel)
        {
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatInjectionLevel(injectionLevel));
        }

        /// <summary>
        /// Converts the boolean from HasComments into the common summary's status string. An empty
        /// event sequence therefore reports the false state.
        /// </summary>
        internal static string HasCommentString(IEnumerable<Event> events)
        {
            return Services.GetStatus(HasComments(events));
        }

        /// <summary>
        /// Stops at the first event whose Comment is neither null nor empty. Events with an empty
        /// Comment count as having no comment.
        /// </summary>
        private static bool HasComments(IEnumerable<Event> events)
        {
            foreach (var e in events)
            {
                if (!string.IsNullOrEmpty(e.Comment))
                    return true;
            }
            return false;
        }

        //Events Summary - Results Grid
        internal static string GetEventTypePhysical(PhysicalEvent physicalEvent)
        {
            // The checks run in priority order: coupler port, merged (two or more sub-events),
            // launch level, and only then the event type. For example, a merged reflection that is
            // also flagged as a coupler port reads "Coupler Port".
            if (physicalEvent == null)
                return string.Empty;

            // HasLaunchLevelProblem is masked out before any flag test, so the flag tests below
            // ignore that bit.
            EventStatus status = physicalEvent.Status & ~EventStatus.HasLaunchLevelProblem; // remove EventStatus.Detectable
            if ((status & EventStatus.CouplerPort) == EventStatus.CouplerPort)
                return "Coupler Port";
            if (physicalEvent.SubEvents != null && physicalEvent.SubEvents.Count >= 2)
                return "Merged Events";
            if ((status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                return "Launch Level";

            switch (physicalEvent.Type)
            {
                // Within a reflection, Echo outranks Splitter, which outranks PossibleEcho. A
                // reflection flagged as both Echo and Splitter therefore reads "Echo".
                case EventType.Reflection:
                    if ((status & EventStatus.Echo) == EventStatus.Echo)
                        return "Echo";
                    if ((status & EventStatus.Splitter) == EventStatus.Splitter)
                        return "Splitter";
                    if ((status & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
                        return "Reflective (Possible Echo)";
                    return "Reflective";

                case EventType.NegativeSplice:
                    if ((status & EventStatus.Splitter) == EventStatus.Splitter)
                        return "Splitter";
                    return "Non-Reflective";

                case EventType.PositiveSplice:
                    if ((status & EventStatus.Splitter) == EventStatus.Splitter)
                        return "Splitter";
                    return "Positive";

                case EventType.EndOfAnalysis:
                    return "End of Analysis";

                case EventType.ContinuousFiber:
                    return "Continuous Fiber";

                // Any type not listed, including Unknown, yields an empty string rather than a
                // label.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Numbers physical events from 1 in event-table order and returns the number of the first
        /// one at evt's position. Rows that are not PhysicalEvent, rows with a negative position,
        /// and Unknown-type events are skipped and use up no number. For example, physical events
        /// at 0, 1250.4 and 3000 give an evt at 1250.4 the number "2". An evt that lies beyond
        /// SpansLength, or matches no row, returns an empty string.
        /// </summary>
        internal static string GetEventNumber(SinglePulseTrace trace, PhysicalEvent evt)
        {
            if (trace == null || trace.EventTable == null || evt == null)
                return string.Empty;

            int number = 1;
            foreach (var e in trace.EventTable)
            {
                var tempEvent = e as PhysicalEvent;
                // The evt-position checks do not depend on the loop row. When they fail, no row
                // qualifies, the counter never advances, and the method ends with an empty string.
                if (tempEvent != null
                    && evt.Position >= 0.0
                    && tempEvent.Position >= 0.0
                    && Math.Round(evt.Position, 6) <= Math.Round(trace.SpansLength, 6)
                    && tempEvent.Type != EventType.Unknown)
                {
                    // Both positions are first rounded to six decimals, so two positions that
                    // agree to six decimals compare as equal.
                    if (Math.Abs(Math.Round(tempEvent.Position, 6) - Math.Round(evt.Position, 6)) < 0.000001e-12) // Attention : avoid round error
                        return number.ToString(CultureInfo.InvariantCulture);
                    number++;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Works like GetEventNumber over BidirectionalPhysicalEvent rows. The span limit comes
        /// from the private GetBidirSpanLength: the position of the first SpanEnd event, or else
        /// that of the last physical event.
        /// </summary>
        internal static string GetBidirEventNumber(BidirectionalTrace bidirTrace, BidirectionalPhysicalEvent bidirEvt)
        {
            if (bidirTrace == null || bidirTrace.EventTable == null || bidirEvt == null)
                return string.Empty;

            int number = 1;
            foreach (var e in bidirTrace.EventTable)
            {
                var tempEvent = e as BidirectionalPhysicalEvent;
                if (tempEvent != null
                    && bidirEvt.Position >= 0.0
                    && tempEvent.Position >= 0.0
                    && Math.Round(bidirEvt.Position, 6) <= Math.Round(GetBidirSpanLength(bidirTrace), 6)
                    && tempEvent.Type != EventType.Unknown)
                {
                    if (Math.Abs(Math.Round(tempEvent.Position, 6) - Math.Round(bidirEvt.Position, 6)) < 0.000001e-12) // Attention : avoid round error
                    {
                        // An end-of-analysis event gets "×" instead of a number unless it is the
                        // first numbered event. For example, when it is the fourth counted event
                        // it shows "×", not "4".
                        if (bidirEvt.Type == EventType.EndOfAnalysis && number > 1)
                            return "×";
                        return number.ToString(CultureInfo.InvariantCulture);
                    }
                    number++;
                }
            }
            return string.Empty;
        }

        //Events Summary - Modified Events Grid
        internal static string GetEventTypeModified(PhysicalEvent physicalEvent)
        {
            // Both flag getters return the literal strings "True" or "False", and a null event
            // reads "False".
            if (physicalEvent != null && physicalEvent.Changed)
                return "True";
            return "False";
        }

        internal static string GetEventTypeAdded(PhysicalEvent physicalEvent)
        {
            if (physicalEvent != null && (physicalEvent.Status & EventStatus.Added) != 0)
                return "True";
            return "False";
        }

        /// <summary>
        /// Sums losses from the start of the event table up to and including the row at indexEvent.
        /// Every row counts toward the index, whether it is a physical event, a fiber section or
        /// any other Event. It returns an empty string unless that row lies inside a span, meaning
        /// at or after a SpanStart event and not past the SpanEnd event that closes it.
        /// </summary>
        internal static string GetEventCumulativeLoss(SinglePulseTrace trace, int indexEvent)
        {
            if (trace == null || trace.EventTable == null)
                return string.Empty;

            // first is true from a SpanStart row until the row after a SpanEnd row. It decides at
            // the end whether the target row is inside the span.
            bool first = false;
            int currEvtIdx = 0;
            double sumLoss = 0.0;
            // calcul des pertes cumulées
            foreach (var e in trace.EventTable)
            {
                double evtLoss = Double.NaN;
                EventStatus evtStatus = EventStatus.None;
                // Only physical events carry a status. Fiber sections keep EventStatus.None, so
                // they never open or close a span and their valid loss is always added.
                if (e is PhysicalEvent)
                {
                    evtLoss = (e as PhysicalEvent).Loss;
                    evtStatus = (e as PhysicalEvent).Status;
                }
                else if (e is FiberSection)
                {
                    evtLoss = (e as FiberSection).Loss;
                }

                if ((evtStatus & EventStatus.SpanStart) == EventStatus.SpanStart)
                    first = true;

                // A row is added when its position is non-negative and its loss is not NaN, and
                // either it is neither span start nor span end, or it is a span end with
                // IncludeSpanEnd set, or a span start with IncludeSpanStart set. For example, rows
                // [SpanStart 0.5, section 0.2, splice 0.1, SpanEnd 0.3] with IncludeSpanStart
                // false give index 2 a total of 0.3.
                if (e.Position >= 0.0 && !Double.IsNaN(evtLoss)
                    && ((evtStatus & EventStatus.SpanEnd) != EventStatus.SpanEnd && (evtStatus & EventStatus.SpanStart) != EventStatus.SpanStart // Attention: bit OR
                        || (((evtStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd) && trace.IncludeSpanEnd) || (((evtStatus & EventStatus.SpanStart) == EventStatus.SpanStart) && trace.IncludeSpanStart)))
                    sumLoss += evtLoss;

                // The break happens before the SpanEnd check below, so the SpanEnd row itself
                // still shows a value. Continuing the example, index 3 with IncludeSpanEnd set
                // reads 0.6, while any later index reads empty.
                if (currEvtIdx == indexEvent)
                    break;

                if ((evtStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                    first = false;

                currEvtIdx++;
            }
            if (!first)
                return string.Empty;
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(sumLoss));
        }

        // Attention : la perte cumulée n'est a priori pas définie en bidir
        public static string GetBidirCumulativeLoss(BidirectionalTrace bidirTrace, int indexEvent)
        {
            if (bidirTrace == null || bidirTrace.EventTable == null)
                return string.Empty;

            bool first = false;
            int currEvtIdx = 0;
            double sumLoss = 0.0;
            // calcul des pertes cumulées
            foreach (var e in bidirTrace.EventTable)
            {
                double evtLoss = Double.NaN;
                EventStatus evtStatus = EventStatus.None;
                if (e is BidirectionalPhysicalEvent)
                {
                    evtLoss = (e as BidirectionalPhysicalEvent).Loss;
                    evtStatus = (e as BidirectionalPhysicalEvent).Status;
                }
                else if (e is BidirectionalFiberSection)
                {
                    evtLoss = (e as BidirectionalFiberSection).Loss;
                }

                if ((evtStatus & EventStatus.SpanStart) == EventStatus.SpanStart)
                    first = true;

                // Uses the same inclusion rule as the single-pulse version: span boundary rows
                // count only when their Include flag is set.
                if (e.Position >= 0.0 && !Double.IsNaN(evtLoss)
                    && ((evtStatus & EventStatus.SpanEnd) != EventStatus.SpanEnd && (evtStatus & EventStatus.SpanStart) != EventStatus.SpanStart // Attention: bit OR
                        || (((evtStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd) && bidirTrace.IncludeSpanEnd) || (((evtStatus & EventStatus.SpanStart) == EventStatus.SpanStart) && bidirTrace.IncludeSpanStart)))
                    sumLoss += evtLoss;

                if (currEvtIdx == indexEvent)
                    break;

                if ((evtStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                    first = false;

                currEvtIdx++;
            }
            if (!first)
                return string.Empty;
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(sumLoss));
        }

        /// <summary>
        /// Returns the formatter output directly, without Services.FormatValue, unlike most getters
        /// here. GetEventLength does the same.
        /// </summary>
        internal static string GetEventLocation(Event evt)
        {
            return OtdrFormatter.CurrentFormatter.FormatDistance(evt.Position);
        }

        /// <summary>
        /// Passes the event status to the formatter together with the loss. A '&gt;' prefix is
        /// removed, and the out comment is set to "gt".
        /// </summary>
        internal static string GetEventLoss(PhysicalEvent physicalEvent, out string comment)
        {
            comment = string.Empty;

            String eventLossValue = OtdrFormatter.CurrentFormatter.FormatLoss(physicalEvent.Loss, physicalEvent.Status);
            if (eventLossValue.StartsWith(">"))
            {
                eventLossValue = eventLossValue.Remove(0, 1); //display right text
                comment = "gt"; // for comment's generation
            }
            return Services.FormatValue(eventLossValue);
        }

        internal static string GetEventLossStatus(SinglePulseTrace trace, PhysicalEvent physicalEvent, ThresholdsValidator thresholdsValidator)
        {
            // A status is computed only for a non-null event with a non-NaN loss that lies in the
            // active span range checked by ValidateThresoldActive. Otherwise the status for
            // MeasureState.None is returned.
            if (physicalEvent != null && ThresholdValid(thresholdsValidator, physicalEvent.Loss) && ValidateThresoldActive(physicalEvent, trace))
                return GetStatus(thresholdsValidator.ValidateLoss(physicalEvent));
            return Services.GetStatus(MeasureState.None);
        }

        /// <summary>
        /// Shows a reflectance only for reflective-like events: those flagged LaunchLevel, Echo,
        /// Splitter or PossibleEcho, of type Reflection, or merged events with at least two
        /// sub-events, one of which is a Reflection. A plain non-reflective splice returns an empty
        /// string.
        /// </summary>
        internal static string GetEventReflectance(PhysicalEvent physicalEvent, out string comment)
        {
            bool isReflective = false;
            comment = string.Empty;
            EventStatus status = physicalEvent.Status & ~EventStatus.HasLaunchLevelProblem;  // remove EventStatus.Detectable

            // For merged events the sub-event types are checked, so a merged event whose own type
            // is not Reflection still shows a reflectance when one of its sub-events is a
            // reflection.
            if (physicalEvent.SubEvents != null && physicalEvent.SubEvents.Count >= 2)
                foreach (var sub in physicalEvent.SubEvents)
                    if ((status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel
                        || (status & EventStatus.Echo) == EventStatus.Echo
                        || (status & EventStatus.Splitter) == EventStatus.Splitter
                        || (status & EventStatus.PossibleEcho) == EventStatus.PossibleEcho
                        || sub.Type == EventType.Reflection)
                        isReflective = true;

            if (isReflective
                || (status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel
                || (status & EventStatus.Echo) == EventStatus.Echo
                || (status & EventStatus.Splitter) == EventStatus.Splitter
                || (status & EventStatus.PossibleEcho) == EventStatus.PossibleEcho
                || physicalEvent.Type == EventType.Reflection)
            {
                // The unmasked Status is handed to the formatter, while the masked copy above is
                // used only to choose whether a value is shown.
                String eventReflectanceValue = OtdrFormatter.CurrentFormatter.FormatReflectance(physicalEvent.Reflectance, physicalEvent.Status);
                if (eventReflectanceValue.StartsWith(">"))
                {
                    eventReflectanceValue = eventReflectanceValue.Remove(0, 1); //display right text
                    comment = "gt"; // for comment's generation
                }
                return Services.FormatValue(eventReflectanceValue);
            }
            return string.Empty;
        }

        internal static string GetEventReflectanceStatus(SinglePulseTrace trace, PhysicalEvent physicalEvent, ThresholdsValidator thresholdsValidator)
        {
            // Uses the same gate as the loss status, but tests the reflectance for NaN and passes
            // the event status to ValidateReflectance.
            if (physicalEvent != null && ThresholdValid(thresholdsValidator, physicalEvent.Reflectance) && ValidateThresoldActive(physicalEvent, trace))
                return GetStatus(thresholdsValidator.ValidateReflectance(physicalEvent.Reflectance, physicalEvent.Status));
            return Services.GetStatus(MeasureState.None);
        }

        internal static string GetEventAttenuationStatus(SinglePulseTrace trace, FiberSection section, ThresholdsValidator thresholdsValidator)
        {
            // For fiber sections the active range is [0, SpansLength). A section starting exactly
            // at the span length is not validated.
            if (section != null && ThresholdValid(thresholdsValidator, section.Attenuation) && ValidateThresoldActive(section, trace))
                return GetStatus(thresholdsValidator.ValidateAttenuation(section.Attenuation));
            return Services.GetStatus(MeasureState.None);
        }

        internal static string GetEventLength(Event evt)
        {
            return OtdrFormatter.CurrentFormatter.FormatDistance(evt.Length);
        }

        //Fiber Sections Summary - Results Grid
        internal static string GetEventLoss(FiberSection section)
        {
            String eventLossValue = OtdrFormatter.CurrentFormatter.FormatLoss(section.Loss);
            if (eventLossValue.StartsWith(">"))
                eventLossValue = eventLossValue.Remove(0, 1); //display right text
            return Services.FormatValue(eventLossValue);
        }

        internal static string GetEventAttenuation(FiberSection section)
        {
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatAttenuation(section.Attenuation));
        }

        // Utilitaires

        /// <summary>
        /// Hands the thresholds validator's Good and Out (either joined with Marginal within the error of the limit)
        /// on to the common summary as Pass and Fail; any other state, None where no limit applies, reads Unknown.
        /// </summary>
        private static string GetStatus(MeasureState state)
        {
            switch (state)
            {
                case MeasureState.Good:
                // Cases match the whole flag value, so only these exact combinations are remapped.
                // Any other combination is handed on unchanged.
                case MeasureState.Good | MeasureState.Marginal:
                    return Services.GetStatus(MeasureState.Pass);
                case MeasureState.Out:
                case MeasureState.Out | MeasureState.Marginal:
                    return Services.GetStatus(MeasureState.Fail);
                default:
                    return Services.GetStatus(state);
            }
        }

        /// <summary>
        /// Shared gate for every status getter: a validator must be present and the measured value
        /// must not be NaN.
        /// </summary>
        private static bool ThresholdValid(ThresholdsValidator thresholdsValidator, double value)
        {
            return thresholdsValidator != null && !Double.IsNaN(value);
        }

        /// <summary>
        /// A physical event is validated when it lies strictly between 0 and SpansLength, or sits
        /// at 0 (within 1e-13) with IncludeSpanStart set, or at SpansLength with IncludeSpanEnd
        /// set. For example, with SpansLength 5000, an event at 5000 is checked only when
        /// IncludeSpanEnd is true. Types other than physical events and fiber sections are never
        /// validated.
        /// </summary>
        private static bool ValidateThresoldActive(Event evt, SinglePulseTrace trace)
        {
            if (evt is PhysicalEvent)
                return (evt.Position > 0.0 || (Math.Abs(evt.Position - 0.0) < 1e-13 && trace.IncludeSpanStart))
                    && (evt.Position < trace.SpansLength || (Math.Abs(evt.Position - trace.SpansLength) < 1e-13 && trace.IncludeSpanEnd));
            if (evt is FiberSection)
                return evt.Position >= 0.0 && evt.Position < trace.SpansLength;
            return false;
        }

        // Markers Summary - Results Grid
        internal static string GetSubCursorAPosition(SoftwareContext context)
        {
            if (context == null)
                return string.Empty;
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(context.SubCursorA));
        }

        internal static string GetSubCursorBPosition(SoftwareContext context)
        {
            if (context == null)
                return string.Empty;
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(context.SubCursorB));
        }

        internal static string GetCursorAPosition(SoftwareContext context)
        {
            if (context == null)
                return string.Empty;
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(context.CursorA));
        }

        internal static string GetCursorBPosition(SoftwareContext context)
        {
            if (context == null)
                return string.Empty;
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(context.CursorB));
        }

        /// <summary>
        /// The value getters read the trace sample at the cursor position. They return an empty
        /// string when the trace has no software context.
        /// </summary>
        internal static string GetSubCursorAValue(SinglePulseTrace trace)
        {
            if (trace.SoftwareContext == null)
                return string.Empty;
            return Services.FormatValue(GetCursorValueFormatted(trace, trace.SoftwareContext.SubCursorA));
        }

        internal static string GetSubCursorBValue(SinglePulseTrace trace)
        {
            if (trace.SoftwareContext == null)
                return string.Empty;
            return Services.FormatValue(GetCursorValueFormatted(trace, trace.SoftwareContext.SubCursorB));
        }

        internal static string GetCursorAValue(SinglePulseTrace trace)
        {
            if (trace.SoftwareContext == null)
                return string.Empty;
            return Services.FormatValue(GetCursorValueFormatted(trace, trace.SoftwareContext.CursorA));
        }

        internal static string GetCursorBValue(SinglePulseTrace trace)
        {
            if (trace.SoftwareContext == null)
                return string.Empty;
            return Services.FormatValue(GetCursorValueFormatted(trace, trace.SoftwareContext.CursorB));
        }

        /// <summary>
        /// Like every marker getter below, this checks the trace and software context through
        /// TraceMeasurementsValid. Any exception thrown during computation or formatting becomes an
        /// empty string.
        /// </summary>
        internal static string GetMarkerLsaAttenuation(TraceMeasurements traceMeasurements)
        {
            try
            {
                if (TraceMeasurementsValid(traceMeasurements))
                {
                    // The attenuation is computed between main cursors A and B only; the
                    // sub-cursors are not used.
                    var attenuation = traceMeasurements.ComputeAttenuation(traceMeasurements.Trace.SoftwareContext.CursorA, traceMeasurements.Trace.SoftwareContext.CursorB);
                    return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatAttenuation(attenuation));
                }
                return string.Empty;
            }
            catch (Exception) { return string.Empty; }
        }

        /// <summary>
        /// Computes the average loss as (sample at A − sample at B) / (B − A), from raw trace
        /// samples. For example, samples of 10 at position 1000 and 9.5 at position 3000 give 0.5 /
        /// 2000. It returns an empty string when the trace is not single-pulse or the two cursors
        /// coincide.
        /// </summary>
        internal static string GetMarkerAverageLoss(TraceMeasurements traceMeasurements)
        {
            try
            {
                if (TraceMeasurementsValid(traceMeasurements))
                {
                    var trace = (traceMeasurements.Trace as SinglePulseTrace);
                    if (trace != null)
                    {
                        var xDiff = traceMeasurements.Trace.SoftwareContext.CursorB - traceMeasurements.Trace.SoftwareContext.CursorA;
                        var yDiff = GetCursorValue(trace, traceMeasurements.Trace.SoftwareContext.CursorA) - GetCursorValue(trace, traceMeasurements.Trace.SoftwareContext.CursorB);
                        // xDiff.Equals(0) compares against a boxed int, not a double.
                        // Double.Equals returns false for any object that is not a double, so this
                        // test never reports equality.
                        if (!xDiff.Equals(0))
                        {
                            var averageLoss = yDiff / xDiff;
                            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatAttenuation(averageLoss));
                        }
                    }
                }
                return string.Empty;
            }
            catch (Exception) { return string.Empty; }
        }

        internal static string GetMarkerLsaLoss(TraceMeasurements traceMeasurements, out string comment)
        {
            comment = string.Empty;
            try
            {
                if (TraceMeasurementsValid(traceMeasurements))
                {
                    // Computes the section loss between cursors A and B. A '>' prefix is moved
                    // into the "gt" comment.
                    var loss = traceMeasurements.ComputeSectionLoss(traceMeasurements.Trace.SoftwareContext.CursorA,
                        traceMeasurements.Trace.SoftwareContext.CursorB);
                    String lsaLoss = OtdrFormatter.CurrentFormatter.FormatLoss(loss);
                    if (lsaLoss.StartsWith(">"))
                    {
                        lsaLoss = lsaLoss.Remove(0, 1); //display right text
                        comment = "gt"; // for comment's generation
                    }

                    return Services.FormatValue(lsaLoss);
                }
                return string.Empty;
            }
            catch (Exception) { return string.Empty; }
        }

        internal static string GetMarkerPointsEventLoss(TraceMeasurements traceMeasurements, out string comment)
        {
            comment = string.Empty;
            try
            {
                if (TraceMeasurementsValid(traceMeasurements))
                {
                    // The four cursors are passed in position order, sub-cursor A, cursor A,
                    // cursor B, sub-cursor B, which is the argument order ComputeSpliceLoss
                    // receives them in.
                    var evtLoss = traceMeasurements.ComputeSpliceLoss(traceMeasurements.Trace.SoftwareContext.SubCursorA,
                                                                     traceMeasurements.Trace.SoftwareContext.CursorA,
                                                                     traceMeasurements.Trace.SoftwareContext.CursorB,
                                                                     traceMeasurements.Trace.SoftwareContext.SubCursorB);
                    String evtLossValue = OtdrFormatter.CurrentFormatter.FormatLoss(evtLoss);
                    if (evtLossValue.StartsWith(">"))
                    {
                        evtLossValue = evtLossValue.Remove(0, 1); //display right text
                        comment = "gt"; // for comment's generation
                    }

                    return Services.FormatValue(evtLossValue);
                }
                return string.Empty;
            }
            catch (Exception) { return string.Empty; }
        }

        internal static string GetMarkerLsaOrl(TraceMeasurements traceMeasurements, out string comment)
        {
            comment = string.Empty;
            try
            {
                if (TraceMeasurementsValid(traceMeasurements))
                {
                    // As with the span ORL, a '<' prefix is removed and reported as "lt" rather
                    // than "gt".
                    var orl = traceMeasurements.ComputeOrl(traceMeasurements.Trace.SoftwareContext.CursorA, traceMeasurements.Trace.SoftwareContext.CursorB);
                    String lsaOrl = OtdrFormatter.CurrentFormatter.FormatOrl(orl);
                    if (lsaOrl.StartsWith("<"))
                    {
                        lsaOrl = lsaOrl.Remove(0, 1); //display right text
                        comment = "lt"; // for comment's generation
                    }

                    return Services.FormatValue(lsaOrl);
                }
                return string.Empty;
            }
            catch (Exception) { return string.Empty; }
        }

        internal static string GetMarkerMaxReflectance(TraceMeasurements traceMeasurements, out string comment)
        {
            comment = string.Empty;
            try
            {
                if (TraceMeasurementsValid(traceMeasurements))
                {
                    bool isReflective;
                    // Only sub-cursor A and cursors A and B feed the peak search. The isReflective
                    // result it returns is passed on to the formatter.
                    var reflectance = traceMeasurements.ComputeReflectancePeak(traceMeasurements.Trace.SoftwareContext.SubCursorA,
                                                           traceMeasurements.Trace.SoftwareContext.CursorA,
                                                           traceMeasurements.Trace.SoftwareContext.CursorB,
                                                           out isReflective);

                    String maxReflectance = OtdrFormatter.CurrentFormatter.FormatReflectance(reflectance, isReflective);
                    if (maxReflectance.StartsWith(">"))
                    {
                        maxReflectance = maxReflectance.Remove(0, 1); //display right text
                        comment = "gt"; // for comment's generation
                    }

                    return Services.FormatValue(maxReflectance);
                }
                return string.Empty;
            }
            catch (Exception) { return string.Empty; }
        }

        /// <summary>
        /// Checks for nulls only. It does not check that the trace is single-pulse or that the
        /// cursors are set.
        /// </summary>
        private static bool TraceMeasurementsValid(TraceMeasurements traceMeasurements)
        {
            return (traceMeasurements != null && traceMeasurements.Trace != null && traceMeasurements.Trace.SoftwareContext != null);
        }

        /// <summary>
        /// Converts a cursor position to a sample index, clamps it into the sample array, and
        /// formats that sample with FormatLoss.
        /// </summary>
        private static string GetCursorValueFormatted(SinglePulseTrace trace, double value)
        {
            var index = trace.ConvertPositionToSampleIndex(value);
            ValidateTraceSampleIndex(trace.Samples, ref index);
            if (index >= trace.Samples.Length)
                return string.Empty;
            return OtdrFormatter.CurrentFormatter.FormatLoss(trace.Samples[index]);
        }

        /// <summary>
        /// Same lookup as GetCursorValueFormatted, but returns the raw sample so
        /// GetMarkerAverageLoss can do arithmetic with it. NaN stands for "no sample".
        /// </summary>
        private static double GetCursorValue(SinglePulseTrace trace, double value)
        {
            var index = trace.ConvertPositionToSampleIndex(value);
            ValidateTraceSampleIndex(trace.Samples, ref index);
            if (index >= trace.Samples.Length)
                return Double.NaN;
            return trace.Samples[index];
        }

        /// <summary>
        /// Clamps index into [0, samples.Length − 1], so a cursor before the trace start reads the
        /// first sample and one past the end reads the last sample.
        /// </summary>
        private static void ValidateTraceSampleIndex(double[] samples, ref int index)
        {
            if (index < 0)
                index = 0;
            if (index >= samples.Length)
                index = samples.Length - 1;
        }

        // Macrobendings Summary - Results Grid
        internal static string GetPositionResult(MacroBendingEvent macroBendingEvent)
        {
            if (macroBendingEvent == null)
                return string.Empty;
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(macroBendingEvent.Position));
        }

        internal static string GetDeltaLossResult(MacroBendingEvent macroBendingEvent)
        {
            if (macroBendingEvent == null)
                return string.Empty;
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(macroBendingEvent.Loss));
        }

        /// <summary>
        /// Fills the ref collection and message once: the work runs only while the collection is
        /// null and the message is still None. After any outcome, including a caught exception,
        /// later calls leave both untouched. Exceptions other than the two caught types propagate
        /// to the caller.
        /// </summary>
        internal static void UpdateMacrobendResults(OtdrData otdrData, SinglePulseTrace trace, ref MacroBendingEventCollection macroBendingEventCollection, ref EMacrobendMessage macroBendMessage)
        {
            if (macroBendingEventCollection == null && macroBendMessage == EMacrobendMessage.None)
            {
                // Because && binds tighter than ||, the final clause means a
                // PhysicalCouponTraveller trace with coupler detection allowed. Detection is also
                // marked inactive when it is disabled, when there is only one single-pulse trace,
                // or when the trace is an AxisTraveler.
                if (!trace.EventDetectionThresholds.MacrobendDetection || otdrData.SinglePulseTraces.Count == 1
                    || trace.TraceType == OtdrTraceType.AxisTraveler
                    || trace.TraceType == OtdrTraceType.PhysicalCouponTraveller && trace.CouplerDetectionAllowed)
                {
                    macroBendMessage = EMacrobendMessage.MacrobendNotActive;
                    return;
                }
                try
                {
                    // All single-pulse traces are handed to MacroBending together. A null or empty
                    // result reads as "no macrobend detected", not as an error.
                    macroBendingEventCollection = MacroBending.GetMacroBendList(otdrData.SinglePulseTraces);
                    if (macroBendingEventCollection == null || macroBendingEventCollection.Count == 0)
                        macroBendMessage = EMacrobendMessage.NoMacrobendDetected;
                    else
                        macroBendMessage = EMacrobendMessage.MacrobendDetected;
                }
                catch (IncompatiblePulsesException)
                {
                    macroBendMessage = EMacrobendMessage.MacrobendIncompatiblePulses;
                }
                catch (MultimodeTraceNotAllowedException)
                {
                    macroBendMessage = EMacrobendMessage.MacrobendTraceNotAllowed;
                }
            }
        }

        // Bidirectional

        internal static double ComputeBidirSpanLength(IEnumerable<Event> events)
        {
            if (events == null)
                return Double.NaN;
            foreach (var e in events)
            {
                if (e is BidirectionalPhysicalEvent)
                {
                    var evt = e as BidirectionalPhysicalEvent;
                    if ((evt.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                        return evt.Position;
                }
            }
            return Double.NaN;
        }

        internal static string GetBidirSpanLength(double spanLength)
        {
            if (Double.IsNaN(spanLength))
                return string.Empty;
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(spanLength));
        }

        /// <summary>
        /// Adds the non-NaN losses of physical events and fiber sections positioned within [0,
        /// spanLength], stopping after the first SpanEnd event, whose loss is included. With a NaN
        /// spanLength nothing qualifies and "0" is formatted. The out sum holds whatever was added
        /// before any exception.
        /// </summary>
        internal static string GetBidirSpanLoss(EventCollection events, double spanLength, out double spanLoss)
        {
            spanLoss = 0.0;
            try
            {
                if (events == null)
                    return string.Empty;
                foreach (var e in events)
                {
                    if (e.Position >= 0.0 && e.Position <= spanLength)
                    {
                        if (e is BidirectionalPhysicalEvent)
                        {
                            var bidirEvt = e as BidirectionalPhysicalEvent;
                            if (!Double.IsNaN(bidirEvt.Loss))
                                spanLoss += bidirEvt.Loss;
                            if ((bidirEvt.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                                break;
                        }
                        else if (e is BidirectionalFiberSection)
                        {
                            var bidirSection = e as BidirectionalFiberSection;
                            if (!Double.IsNaN(bidirSection.Loss))
                                spanLoss += bidirSection.Loss;
                        }
                    }
                }
                return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(spanLoss));
            }
            catch (Exception) { return string.Empty; }
        }

        /// <summary>
        /// Divides the loss by the span length converted from metres to kilometres. For example, 5
        /// over 25000 m gives 0.2. A NaN length passes the zero check, but the division yields NaN,
        /// so the result is empty.
        /// </summary>
        internal static string GetBidirAverageLoss(double spanLength, double spanLoss)
        {
            if (spanLength != 0)
            {
                double averageLoss = spanLoss / Kernos.Convert.ToUnit(spanLength, Unit.m, Unit.km);
                if (!Double.IsNaN(averageLoss))
                    return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(averageLoss));
            }
            return string.Empty;
        }

        internal static string GetBidirAverageSpliceLoss(EventCollection events, double spanLength)
        {
            if (events != null)
                return ComputeBidirAverageSpliceLoss(events, spanLength);
            return string.Empty;
        }

        /// <summary>
        /// Averages the losses of bidirectional splices within [0, spanLength]. For example, losses
        /// 0.1 and 0.3 give 0.2. With no qualifying splice the result is an empty string rather
        /// than zero.
        /// </summary>
        private static string ComputeBidirAverageSpliceLoss(IEnumerable<Event> events, double spanLength)
        {
            double averageSpliceLoss = 0.0;
            int spliceNumber = 0;
            foreach (var e in events)
            {
                if (!EventIsNotSplice(e, spanLength))
                {
                    var bidirEvt = e as BidirectionalPhysicalEvent;
                    if (bidirEvt != null)
                    {
                        spliceNumber++;
                        if (!Double.IsNaN(bidirEvt.Loss))
                            averageSpliceLoss += bidirEvt.Loss;
                    }
                }
            }
            if (spliceNumber > 0)
            {
                averageSpliceLoss = averageSpliceLoss / spliceNumber;
                if (!Double.IsNaN(averageSpliceLoss))
                    return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(averageSpliceLoss));
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns false, meaning "is a splice", only for a bidirectional physical event of
        /// positive or negative splice type that lies within [0, spanLength] and has a non-NaN
        /// loss. All other events count as not a splice, so the average and maximum never see a NaN
        /// loss or an out-of-span splice.
        /// </summary>
        private static bool EventIsNotSplice(Event evt, double spanLength)
        {
            if (evt is BidirectionalPhysicalEvent)
            {
                var bidirEvt = evt as BidirectionalPhysicalEvent;
                if (bidirEvt.Type == EventType.NegativeSplice || bidirEvt.Type == EventType.PositiveSplice)
                    if (bidirEvt.Position >= 0.0 && bidirEvt.Position <= spanLength)
                        return Double.IsNaN(bidirEvt.Loss);
                return true;
            }
            return true;
        }

        internal static string GetBidirMaxSpliceLoss(EventCollection events, double spanLength)
        {
            if (events != null)
                return ComputeBidirMaxSpliceLoss(events, spanLength);
            return string.Empty;
        }

        /// <summary>
        /// Starts from Double.MinValue and uses maxDefined to tell "no qualifying splice", which
        /// returns an empty string, apart from a real maximum. This way, negative losses can still
        /// be reported as the maximum.
        /// </summary>
        private static string ComputeBidirMaxSpliceLoss(IEnumerable<Event> events, double spanLength)
        {
            double maxSpliceLoss = Double.MinValue;
            bool maxDefined = false;
            foreach (var e in events)
            {
                if (!EventIsNotSplice(e, spanLength))
                {
                    var bidirEvt = e as BidirectionalPhysicalEvent;
                    if (bidirEvt != null)
                    {
                        if (!Double.IsNaN(bidirEvt.Loss) && bidirEvt.Loss > maxSpliceLoss)
                        {
                            maxDefined = true;
                            maxSpliceLoss = bidirEvt.Loss;
                        }
                    }
                }
            }
            if (!maxDefined)
                return string.Empty;
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(maxSpliceLoss));
        }

        /// <summary>
        /// Unlike ComputeBidirSpanLength, this falls back to the position of the last physical
        /// event when no SpanEnd is found, and to 0 when there are no physical events.
        /// GetBidirEventNumber depends on this fallback for its span limit.
        /// </summary>
        private static double GetBidirSpanLength(BidirectionalTrace bidirTrace)
        {
            double length = 0; // We assume that the trace is sorted (Eventtable)

            foreach (var e in bidirTrace.EventTable)
            {
                var bidirEvt = e as BidirectionalPhysicalEvent;
                if (bidirEvt != null)
                {
                    if ((bidirEvt.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                        return bidirEvt.Position;

                    length = bidirEvt.Position;
                }
            }

            return length;
        }

        //DataFileExport
        //Blob
        internal static string GetBlobFileType(string extension)
        {
            // The match ignores case, so ".SOR" and ".sor" give the same code. Any extension other
            // than these two yields "101".
            switch (extension.ToLower())
            {
                case (".bdr"): return "110";
                case (".sor"): return "109";
            }
            return "101";
        }

        // PMMeter
        public static string GetPonName(PMMeasure pmMeasure)
        {
            if (!IsMeasurePon(pmMeasure))
                return string.Empty;
            var pmMeasureFirst = pmMeasure.Measures.FirstOrDefault();
            return pmMeasureFirst.GetPonStandardText();
        }

        /// <summary>
        /// A measure counts as PON when its first entry reports a non-empty PON standard text.
        /// GetPonName relies on this check before reading that text again.
        /// </summary>
        public static bool IsMeasurePon(PMMeasure pmMeasure)
        {
            var pmMeasureFirst = pmMeasure.Measures.FirstOrDefault();
            return !string.IsNullOrEmpty(pmMeasureFirst.GetPonStandardText());
        }
    }
}
