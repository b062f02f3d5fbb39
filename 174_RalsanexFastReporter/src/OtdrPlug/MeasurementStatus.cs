/*
 * Works out pass, warning, fail or unknown verdicts for OTDR measurements and for whole test
 * files. It compares span totals and each event-table row against threshold items.
 * FindMeasurementStatus is the entry point: it resets a measurement to Unknown, merges in the span
 * length, loss and ORL verdicts, then merges event-table verdicts from the directional or
 * bidirectional walkers. Those walkers send each event row, by event type, to loss, reflectance,
 * splitter and section-attenuation checks. Merging ranks Fail over Warning over Pass over Unknown.
 * The walkers share static state (current single trace, span bounds, distance unit), so
 * GetTraceStatus reads the trace stored by the event-status call made just before it.
 */
using Ralsanex.Otdr;
using System;
using Convert = System.Convert;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.SignalProcessing;
using ThresholdItemCollection = Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection;

namespace Ralsanex.FastReporter.OtdrPlug
{
    public static class MeasurementStatus
    {
        /// <summary>
        /// Shared settings that supply the rounding precisions, the span include flags and the
        /// switch that decides whether thresholds come from the file; created once when the type is
        /// initialised.
        /// </summary>
        private static readonly OtdrProperties OtdrProperties = OtdrProperties.CreateInstance();
        
        /// <summary>
        /// Model numbers that CheckOrlValid rejects for ORL, in addition to every model number
        /// below OTDR_MODEL24.
        /// </summary>
        private const int OTDR_MODEL24 = 24;
        private const int OTDR_MODEL30 = 30;
        private const int OTDR_MODEL37 = 37;
        private const int OTDR_MODEL44 = 44;
        private const int OTDR_MODEL55 = 55;
        private const int OTDR_MODEL103 = 103;
        private const int OTDR_MODEL107 = 107;
        private const int OTDR_MODEL108 = 108;
        private const int OTDR_MODEL112 = 112;
        private const int OTDR_MODEL136 = 136;
        /// <summary>
        /// Trace stored by GetEventStatusForA_BTrace, GetEventStatusForB_ATrace or
        /// FindStatusFromEventTable and read later by GetTraceStatus, so its value depends on which
        /// of those methods ran last.
        /// </summary>
        private static SinglePulseTrace singleTrace;
        /// <summary>
        /// Span bounds in the application distance unit, used to skip event rows outside the span.
        /// They start unbounded and are overwritten only when a trace has the matching span event.
        /// A trace without one therefore keeps the bound left by the previous call.
        /// </summary>
        private static double spanStartPosition = Double.NegativeInfinity;
        private static double spanEndPosition = Double.PositiveInfinity;
        /// <summary>
        /// Merges two verdicts. Any Fail gives Fail, otherwise any Warning gives Warning, Unknown
        /// only when both are Unknown, else Pass. Example: (Pass, Unknown) gives Pass and (Unknown,
        /// Warning) gives Warning.
        /// </summary>
        public static Verdict GetCumulativeStatus(Verdict summaryStatus, Verdict eventTableStatus)
        {
            Verdict status;
            if (summaryStatus == Verdict.Fail || eventTableStatus == Verdict.Fail)
                status = Verdict.Fail;
            else if (summaryStatus == Verdict.Warning || eventTableStatus == Verdict.Warning)
                status = Verdict.Warning;
            else if (summaryStatus == Verdict.Unknown && eventTableStatus == Verdict.Unknown)
                status = Verdict.Unknown;
            else
                status = Verdict.Pass;
            return status;
        }

        /// <summary>
        /// Folds the stored statuses of all measurements into the file's Status, ranking Fail over
        /// Warning over Pass over Unknown. It reads whatever the measurements hold at the time of
        /// the call, and an empty measurement list leaves Unknown.
        /// </summary>
        public static void SetStatusOfFile(ITestFile testFile)
        {
            Verdict status = Verdict.Unknown;
            // The running status starts at Unknown and each case below may only raise it, never
            // lower it.
            foreach (IMeasurement measurement in testFile.Measurements)
            {
                switch (measurement.Status)
                {
                    case Verdict.Fail:
                        status = Verdict.Fail;
                        break;
                    case Verdict.Warning:
                    {
                        if (status != Verdict.Fail)
                        {
                            status = Verdict.Warning;
                        }
                        break;
                    }
                    case Verdict.Pass:
                    {
                        switch (status)
                        {
                            // This continue applies to the foreach, not the switch: once the file
                            // is Fail or Warning, a passing measurement is skipped and cannot
                            // lower it.
                            case Verdict.Fail:   
                            case Verdict.Warning:
                                continue;
                        }

                        status = Verdict.Pass;
                        break;
                    }
                    case Verdict.Unknown:
                    {
                        switch (status)
                        {
                            // Same skip for an unknown measurement. Below, Unknown also does not
                            // replace an earlier Pass, so one Pass and one Unknown give a Pass
                            // file.
                            case Verdict.Fail:
                            case Verdict.Warning:
                                continue;
                        }

                        if (status != Verdict.Pass)
                        {
                            status = Verdict.Unknown;
                        }
                        break;
                    }
                }
            }
            // The display field is updated only when the file has window info; Status is set
            // regardless.
            testFile.Status = status;
            if (testFile.FileWindowInfo != null)
                testFile.FileWindowInfo.Status.Value = GetStatus(status);
        }

        /// <summary>
        /// Computes a measurement's verdict from scratch. Status is reset to Unknown and then
        /// raised through SetStatus and SetMeasurementStatus, which only escalate it. The one
        /// explicit demotion is the Span ORL rule at the end of the single-direction branch.
        /// Bidirectional readers also get their details-table pass/fail columns filled.
        /// </summary>
        public static void FindMeasurementStatus(IMeasurement measurement)
        {
            Measure measure = (Measure) measurement.MeasurementReaderObject;
            measurement.Status = Verdict.Unknown;
            if (measure is SinglePulseTrace pulseTrace)
            {
                // This local shadows the static singleTrace, so this check leaves the shared trace
                // unchanged.
                Trace singleTrace = (SinglePulseTrace) measurement.MeasurementReaderObject;
                // A single-pulse trace with no event table, or an empty one, stops here with
                // Unknown and skips every span and threshold check.
                if (singleTrace.EventTable == null || singleTrace.EventTable.Count == 0)
                {
                    measurement.MeasurementWindowInfo.Status.Value = GetStatus(Verdict.Unknown);
                    return;
                }

            }

            // Display reset to Unknown; each later SetMeasurementStatus call rewrites it from
            // measurement.Status.
            measurement.MeasurementWindowInfo.Status.Value = GetStatus(Verdict.Unknown);
            if (measure is BidirectionalTrace)
            {
                Verdict bidirectionalTraceStatus = Verdict.Unknown;
                // Span checks run only when at least one threshold item is applied. With
                // thresholds present but none applied, the span part stays Unknown.
                if (measurement.MeasurementThresholds != null && measurement.MeasurementThresholds.Count > 0)
                {
                    // IsApply.Value is unboxed to bool, so each item must hold a boxed bool there.
                    if (!measurement.MeasurementThresholds.Any(thresholdItem => (bool)thresholdItem.IsApply.Value))
                    {
                        measurement.MeasurementWindowInfo.Status.Value = GetStatus(Verdict.Unknown);
                    }
                    else
                    {
                        // Span length and loss verdicts are read from summary fields that already
                        // hold them. SetStatus ignores Unknown, so a field without a verdict
                        // leaves the status as it is.
                        SetStatus(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Verdict, measurement);
                        SetStatus(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Verdict, measurement);
                        FindSpanOrlVerdict(measurement);
                    }

                    // Fills the pass/fail column of each details table.
                    foreach (DataTable detailsTable in measurement.MeasurementResultData)
                    {
                        string tableName = detailsTable.TableName;
                        switch (tableName)
                        {
                            case "Measurement Details Table":
                                foreach (DataRow row in detailsTable.Rows)
                                {
                                    // The combined table gets measurement.Status as it stands
                                    // after the span checks.
                                    row[Resource.EventTable_Pass_FailColumn] = measurement.Status;
                                }
                                break;
                            case "Trace A To B Measurement Details Table":
                            {
                                foreach (DataRow row in detailsTable.Rows)
                                {
                                    // GetTraceStatus is evaluated once per row, and each call
                                    // rewrites the shared trace and span bounds.
                                    row[Resource.EventTable_Pass_FailColumn] = GetTraceStatus(measurement, MeasurementDirection.AB);
                                }
                                break;
                            }
                            case "Trace B To A Measurement Details Table":
                            {
                                foreach (DataRow row in detailsTable.Rows)
                                {
                                    row[Resource.EventTable_Pass_FailColumn] = GetTraceStatus(measurement, MeasurementDirection.BA);
                                }
                                break;
                            }
                        }
                    }
                }
                // This step sits outside the thresholds block, so it runs even when the
                // measurement has no thresholds. It rewrites the same pass/fail columns, and its
                // bidirectional event verdict is then merged into the measurement.
                if (measure is BidirectionalTrace)
                {
                    bidirectionalTraceStatus = FindStatusForBiDirectionalFile(measurement);
                }
                SetMeasurementStatus(bidirectionalTraceStatus, measurement);
            }
            else
            {
                // Single-pulse and any other non-bidirectional traces.
                Verdict status = Verdict.Unknown;
                if (measurement.MeasurementThresholds != null && measurement.MeasurementThresholds.Count > 0)
                {
                    if (!measurement.MeasurementThresholds.Any(thresholdItem => (bool)thresholdItem.IsApply.Value))
                    {
                        measurement.MeasurementWindowInfo.Status.Value = GetStatus(Verdict.Unknown);
                    }
                    else
                    {
                        SetStatus(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Verdict, measurement);
                        SetStatus(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Verdict, measurement);
                        FindSpanOrlVerdict(measurement);
                    }

                    // Only single-pulse traces get an event-table verdict. Other kinds pass
                    // Unknown, which SetMeasurementStatus does not merge.
                    if (measure is SinglePulseTrace)
                    {
                        status = measurement.MeasurementThresholds.Count > 0 ? FindStatusFromEventTable(measurement) : Verdict.Unknown;
                    }
                }

                SetMeasurementStatus(status, measurement);
                // The guard returns for null thresholds, any status other than Pass, an unapplied
                // Span ORL threshold, or a Span ORL field that has a verdict. Otherwise the ORL
                // threshold is applied but produced no verdict, and the Pass is demoted so an
                // unchecked ORL cannot let the measurement pass.
                if (measurement.MeasurementThresholds is null || measurement.Status != Verdict.Pass ||
                    !(bool)measurement.MeasurementThresholds[Resource.SpanORL].IsApply.Value ||
                    measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].Verdict !=
                    Verdict.Unknown) return;

                measurement.Status = Verdict.Unknown;
                measurement.MeasurementWindowInfo.Status.Value = GetStatus(Verdict.Unknown);
            }
        }

        /// <summary>
        /// Verdict for one direction of a bidirectional measurement. It is that direction's
        /// event-table verdict merged with the span length, loss and ORL verdicts of that
        /// direction's trace, checked against that direction's threshold collection. Readers that
        /// are not bidirectional give Unknown.
        /// </summary>
        public static Verdict GetTraceStatus(IMeasurement measurement, MeasurementDirection direction)
        {
            Verdict status = Verdict.Unknown;
            SinglePulseTrace trace = null;

            if (!(measurement.MeasurementReaderObject is BidirectionalTrace bidirectionalTrace)) return Verdict.Unknown;

            ThresholdItemCollection collections = null;
            switch (direction)
            {
                // Each event-status call also stores its trace in the static singleTrace and may
                // overwrite the span bounds, which the later null check depends on.
                case MeasurementDirection.AB:
                    trace = (SinglePulseTrace)bidirectionalTrace.TraceAB;
                    status = GetEventStatusForA_BTrace(measurement);
                    collections = OtdrThresholdOperations.GetMeasurementThresholdAb(measurement);
                    break;
                case MeasurementDirection.BA:
                    trace = (SinglePulseTrace)bidirectionalTrace.TraceBA;
                    status = GetEventStatusForB_ATrace(measurement);
                    collections = OtdrThresholdOperations.GetMeasurementThresholdBa(measurement);
                    break;
            }
            // Without a direction threshold collection, only the event-table verdict is returned.
            if (collections == null || collections.Count <= 0) return status;

            TraceMeasurements traceMeasurements = new TraceMeasurements {Trace = singleTrace};
            // The include-span flags come from the shared settings only when thresholds are not
            // taken from the file.
            if (!OtdrProperties.UseCalculationThresholdsFromFile)
            {
                traceMeasurements.IncludeSpanStart = OtdrProperties.IncludeSpanStartValues;
                traceMeasurements.IncludeSpanEnd = OtdrProperties.IncludeSpanEndValues;
            }
            // This checks the static singleTrace, not the local trace; when it is null the span
            // checks are skipped and the event verdict stands.
            if (singleTrace == null) return status;
            // The span checks use the local trace chosen by direction. Each result is merged in
            // turn; for example event Pass, length Warning, loss Pass and ORL Pass give Warning.
            var spansLengthStatus = GetOtdrSpanLengthStatus(trace, collections[Resource.SpanLength]);
            status = GetCumulativeStatus(status, spansLengthStatus);
            var spanLossStatus = GetOtdrSpanLossStatus(trace, collections[Resource.SpanLoss]);
            status = GetCumulativeStatus(status, spanLossStatus);
            var orlStatus = GetOtdrSpanOrlStatus(trace, collections[Resource.SpanORL]);
            status = GetCumulativeStatus(status, orlStatus);
            // Same ORL demotion as in FindMeasurementStatus: a Pass with an applied ORL threshold
            // whose check gave Unknown becomes Unknown.
            if (status == Verdict.Pass && (bool)collections[Resource.SpanORL].IsApply.Value && orlStatus == Verdict.Unknown)
            {
                status = Verdict.Unknown;
            }

            return status;
        }

        /// <summary>
        /// Distance unit for converting positions and span lengths. It is read when the type is
        /// initialised and refreshed by each event-status walker before that walker converts span
        /// positions.
        /// </summary>
        private static Unit applicationUnit = ServiceRepository.ReportSettings.DistanceUnit;

        /// <summary>
        /// Returns Unknown without a threshold. Otherwise the span length is converted to
        /// applicationUnit and rounded half away from zero to the distance precision before
        /// comparison; for example 1234.5 at precision 0 becomes 1235.
        /// </summary>
        private static Verdict GetOtdrSpanLengthStatus(SinglePulseTrace singlePulseTrace, ThresholdItem threshold)
        {
            if (threshold == null) return Verdict.Unknown;

            double spanLength = OtdrBaseFileProcessing.TransformValueByMeters(singlePulseTrace.SpansLength, applicationUnit);
            spanLength = Math.Round(spanLength, OtdrProperties.DistanceAndLengthPrecisionValue, MidpointRounding.AwayFromZero);
            return threshold.GetVerdict(spanLength);
        }

        /// <summary>
        /// Returns Unknown without a threshold. Span loss is rounded half away from zero to the
        /// loss precision, so 0.125 at two digits becomes 0.13.
        /// </summary>
        private static Verdict GetOtdrSpanLossStatus(SinglePulseTrace singlePulseTrace, ThresholdItem threshold)
        {
            if (threshold == null) return Verdict.Unknown;

            double spanLoss = singlePulseTrace.SpansLoss;
            spanLoss = Math.Round(spanLoss, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero);
            return threshold.GetVerdict(spanLoss);
        }

        /// <summary>
        /// Returns Unknown without a threshold or when CheckOrlValid rejects the model. A
        /// non-negative ORL goes through the threshold. A negative ORL passes only if the threshold
        /// is applied and its magnitude is below the fail value; otherwise it stays Unknown.
        /// Example with fail value 35: -30 passes, -40 stays Unknown.
        /// </summary>
        private static Verdict GetOtdrSpanOrlStatus(SinglePulseTrace singlePulseTrace, ThresholdItem threshold)
        {
            if (threshold == null) return Verdict.Unknown;

            double spanOrl = singlePulseTrace.SpansOrl;
            spanOrl = Math.Round(spanOrl, OtdrProperties.OrlPrecisionValue, MidpointRounding.AwayFromZero);
            bool isOrlValid = true;
            // Only unit A is inspected, and only as Module7000Information; any other unit type
            // keeps isOrlValid true.
            if (singlePulseTrace.UnitA is Module7000Information module7000Information)
            {
                isOrlValid = CheckOrlValid(module7000Information.ModelNumber);
            }

            if (!isOrlValid) return Verdict.Unknown;
            Verdict decider = Verdict.Unknown;
            if (spanOrl >= 0)
                decider = threshold.GetVerdict(spanOrl);
            else if (Math.Abs(spanOrl) < Convert.ToDouble(threshold.FailValue.Value) && (bool)threshold.IsApply.Value)
                decider = Verdict.Pass;
            return decider;
        }

        /// <summary>
        /// Adds the Span ORL verdict. The Regular calculation way recomputes it from thresholds
        /// through GetOrlThresholdVerdict; any other way uses the verdict already stored on the
        /// field. Both paths go through SetStatus, so an Unknown result adds nothing.
        /// </summary>
        private static void FindSpanOrlVerdict(IMeasurement measurement)
        {
            if (measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"]
                    .VerdictCalculationWay == VerdictCalculation.Regular)
            {
                var status = OtdrBaseFileProcessing.GetOrlThresholdVerdict(measurement);
                SetStatus(status, measurement);
            }
            else
                SetStatus(
                    measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"]
                        .Verdict, measurement);
        }

        /// <summary>
        /// Rejects every model number below 24 and the nine listed ones. For example 23 and 30 are
        /// rejected, while 24 and 31 are accepted.
        /// </summary>
        private static bool CheckOrlValid(int modelNumber)
        {
            bool isOrlValid = true;
            if (modelNumber < OTDR_MODEL24 || modelNumber == OTDR_MODEL30 || modelNumber == OTDR_MODEL37 ||
                modelNumber == OTDR_MODEL44 || modelNumber == OTDR_MODEL55 || modelNumber == OTDR_MODEL103 ||
                modelNumber == OTDR_MODEL107 || modelNumber == OTDR_MODEL108 || modelNumber == OTDR_MODEL112 ||
                modelNumber == OTDR_MODEL136)
            {
                isOrlValid = false;
            }

            return isOrlValid;
        }

        /// <summary>
        /// For a bidirectional measurement, writes the A to B verdict into the A to B details rows
        /// and the B to A verdict into the B to A rows. The combined details rows get the current
        /// measurement status merged with the bidirectional event verdict. Only that bidirectional
        /// event verdict is returned; the directional verdicts go into rows but are not merged into
        /// measurement.Status here.
        /// </summary>
        private static Verdict FindStatusForBiDirectionalFile(IMeasurement measurement)
        {
            DataRowCollection rows = measurement.MeasurementResultData["Trace A To B Measurement Details Table"].Rows;

            // A to B runs before B to A, and each call overwrites the shared singleTrace and span
            // bounds.
            Verdict aToBIndividualStatus = GetTraceStatus(measurement, MeasurementDirection.AB);
            foreach (DataRow row in rows)
            {
                row[Resource.EventTable_Pass_FailColumn] = aToBIndividualStatus ;
            }

            Verdict bToAIndividualStatus = GetTraceStatus(measurement, MeasurementDirection.BA);
            foreach (DataRow row in measurement.MeasurementResultData["Trace B To A Measurement Details Table"].Rows)
            {
                row[Resource.EventTable_Pass_FailColumn] = bToAIndividualStatus;
            }

            Verdict bidirStatus = GetBidirectionalEventStatus(measurement);
            foreach (DataRow row in measurement.MeasurementResultData["Measurement Details Table"].Rows)
            {
                // The merge uses measurement.Status as set by the span checks, which does not yet
                // include bidirStatus.
                row[Resource.EventTable_Pass_FailColumn] =
                    GetCumulativeStatus(measurement.Status, bidirStatus);
            }
            return bidirStatus;
        }

        /// <summary>
        /// Event-table verdict for the A to B trace. The A to B trace is stored in singleTrace
        /// before the guard, so it is set even when the result is an early Unknown.
        /// </summary>
        public static Verdict GetEventStatusForA_BTrace(IMeasurement measurement)
        {
            singleTrace = (SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB;

            // The include-span flags come from the test file's A to B measurement, or from this
            // measurement if the file has none.
            OtdrMeasurement measurementAB = (OtdrMeasurement)measurement.TestFile.Measurements.Find(measure =>
                measure.Direction == MeasurementDirection.AB);
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurementAB ?? measurement, out var includeSpanStart, out var includeSpanEnd,
                false, true);

            ThresholdItemCollection collections = OtdrThresholdOperations.GetMeasurementThresholdAb(measurement);
            applicationUnit = ServiceRepository.ReportSettings.DistanceUnit;
            Verdict status = Verdict.Unknown;
            // Returns Unknown when there is no collection, when it is empty, or when none of
            // reflectance, splice loss, section attenuation and connector loss is applied.
            if (collections == null || collections.Count <= 0
                   || (!(bool)collections[Resource.ReflectanceThreshold].IsApply.Value && !(bool)collections[Resource.UniDirSpliceLoss].IsApply.Value &&
                       !(bool)collections[Resource.FiberSectionAttenuation].IsApply.Value && !(bool)collections[Resource.UniDirConnectorLoss].IsApply.Value))
                return Verdict.Unknown;

            // Span bounds are converted to applicationUnit and rounded to four decimals before
            // being compared with row positions. A missing span event leaves the previous bound in
            // force.
            if (singleTrace.EventTable != null && singleTrace.EventTable.SpanStartEvent != null)
            {
                spanStartPosition =
                    Math.Round(OtdrBaseFileProcessing.TransformValueByMeters(singleTrace.EventTable.SpanStartEvent.Position, applicationUnit), 4);
            }
            
            if (singleTrace.EventTable != null && singleTrace.EventTable.SpanEndEvent != null)
            {
                spanEndPosition = Math.Round(OtdrBaseFileProcessing.TransformValueByMeters(
                    singleTrace.EventTable.SpanEndEvent.Position, applicationUnit), 4);
            }
            
            DataTable subEventsTable = measurement.MeasurementResultData["Trace A To B Measurement Sub Events Table"];
            DataTable sections = measurement.MeasurementResultData["Trace A To B Measurement Sections Table"];
            int measId = Convert.ToInt32(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue);
            foreach (DataRow eventsRow in measurement.MeasurementResultData["Trace A To B Measurement Events Table"].Rows)
            {
                int eventId = Convert.ToInt32(eventsRow["Event ID"]);
                // DataTable filter that picks this measurement's rows for one event; measId 3 and
                // event 7 give "MeasurementID=3 and [Event ID]=7".
                string filter = "MeasurementID=" + measId + " and [Event ID]=" + eventId;
                DataRow[] subEventRows = null;
                // Without a sub-events table, subEventRows stays null and the checks treat the
                // event as unmerged.
                if (subEventsTable != null)
                    subEventRows = subEventsTable.Select(filter);
                DataRow[] sectionRows = sections.Select(filter);
                // Rows outside the span are skipped. The bounds are inclusive, so an event exactly
                // at the span end is still evaluated.
                if ((double)eventsRow[Resource.Position] < spanStartPosition ||
                    (double)eventsRow[Resource.Position] > spanEndPosition) continue;

                // If the span start is excluded and Status has bit 0x40, or the span end is
                // excluded and it has bit 0x80, the row adds only its section attenuation. Its own
                // loss and reflectance are not checked.
                if ((!includeSpanStart && ((int)(EventStatus)eventsRow["Status"] & (0x40)) == 0x40) ||
                    (!includeSpanEnd && ((int)(EventStatus)eventsRow["Status"] & (0x80)) == 0x80))
                {
                    // This variant has no span-end position test and reads the first section row
                    // directly, so at least one row is required.
                    if (sectionRows.Length != 0)
                        status = GetEventSectionAttenuationStatus(sectionRows, measurement, status, "Trace A To B Measurement Sections Table");
                }
                else
                {
                    // Section attenuation is merged first, then the type-specific event checks,
                    // each taking the running status.
                    status = EventSectionAttenuationStatus(sectionRows, measurement, eventsRow, status, "Trace A To B Measurement Sections Table");
                    status = GetEventStatus(measurement, eventsRow, status, subEventRows, "Trace A To B Measurement Events Table",
                        "Trace A To B Measurement Sub Events Table", MeasurementDirection.AB);
                }
            }

            return status;
        }

        /// <summary>
        /// Section attenuation check without the span-end test. It reads the first section row, and
        /// callers pass a non-empty array. A section shorter than the minimum-length fail value
        /// leaves the status unchanged, as does a NaN length, since the negated comparison is then
        /// true.
        /// </summary>
        private static Verdict GetEventSectionAttenuationStatus(
            DataRow[] sectionRows, IMeasurement measurement, Verdict eventTableStatus, string traceTable)
        {
            ResultDataColumn selectedColumn = (ResultDataColumn)measurement.MeasurementResultData[traceTable].Columns[Resource.Attenuation];
            ResultDataColumn lengthColumn = (ResultDataColumn)measurement.MeasurementResultData[traceTable].Columns[Resource.Length];
            double sectionLength = (double)sectionRows[0][Resource.Length];
            double minSectionLengthThreshold = Convert.ToDouble(lengthColumn.ThresholdItems[Resource.MinimumFiberSectionLength].FailValue.DisplayValue);
            if (!(sectionLength >= minSectionLengthThreshold)) return eventTableStatus;

            if (selectedColumn.ThresholdItems == null) return eventTableStatus;
            
            // Math.Round here uses its default to-even midpoint rule, unlike the loss checks:
            // 0.125 at two digits gives 0.12, not 0.13.
            double sectionAttenuation = Math.Round((double)sectionRows[0][Resource.Attenuation],
                OtdrProperties.AttenuationPrecisionValue);
            GetEventTableStatus(
                selectedColumn.ThresholdItems[Resource.FiberSectionAttenuation].GetVerdict(sectionAttenuation),
                ref eventTableStatus);
            return eventTableStatus;
        }

        /// <summary>
        /// Event-table verdict for the B to A trace, with the same side effects as the A to B
        /// version. The guard tests the measurement thresholds for null and emptiness, and the B
        /// to A collection for null, before reading that collection.
        /// </summary>
        public static Verdict GetEventStatusForB_ATrace(IMeasurement measurement)
        {
            OtdrMeasurement measurementBA = (OtdrMeasurement)measurement.TestFile.Measurements.Find(measure =>
                measure.Direction == MeasurementDirection.BA);
            // Flags come from the test file's B to A measurement, with the last argument false
            // where the A to B walker passes true.
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurementBA ?? measurement, out var includeSpanStart,
                out var includeSpanEnd, false, false);
            ThresholdItemCollection collections = OtdrThresholdOperations.GetMeasurementThresholdBa(measurement);
            applicationUnit = ServiceRepository.ReportSettings.DistanceUnit;
            Verdict status = Verdict.Unknown;
            if (measurement.MeasurementThresholds == null || measurement.MeasurementThresholds.Count <= 0 || collections == null ||
                (!(bool)collections[Resource.ReflectanceThreshold].IsApply.Value
                 && !(bool)collections[Resource.UniDirSpliceLoss].IsApply.Value 
                 && !(bool)collections[Resource.FiberSectionAttenuation].IsApply.Value
                 && !(bool)collections[Resource.UniDirConnectorLoss].IsApply.Value))
                return status;
            // Unlike the A to B walker, singleTrace is stored only after the guard, so an early
            // Unknown leaves the trace from an earlier call in place.
            singleTrace = (SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA;
            // Same four-decimal span bounds as A to B; a missing span event keeps the previous
            // bound.
            if (singleTrace.EventTable != null && singleTrace.EventTable.SpanStartEvent != null)
            {
                spanStartPosition =
                    Math.Round(OtdrBaseFileProcessing.TransformValueByMeters(singleTrace.EventTable.SpanStartEvent.Position, applicationUnit), 4);
            }

            if (singleTrace.EventTable != null && singleTrace.EventTable.SpanEndEvent != null)
            {
                spanEndPosition = Math.Round(OtdrBaseFileProcessing.TransformValueByMeters(
                    singleTrace.EventTable.SpanEndEvent.Position, applicationUnit), 4);
            }

            DataTable subEventsTable = measurement.MeasurementResultData["Trace B To A Measurement Sub Events Table"];
            DataTable sections = measurement.MeasurementResultData["Trace B To A Measurement Sections Table"];
            int measId = Convert.ToInt32(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue);
            foreach (DataRow eventsRow in measurement.MeasurementResultData["Trace B To A Measurement Events Table"].Rows)
            {
                int eventId = Convert.ToInt32(eventsRow["Event ID"]);
                // Same per-event filter as in the A to B walker, applied to the B to A tables.
                string filter = "MeasurementID=" + measId + " and [Event ID]=" + eventId;
                DataRow[] subEventRows = null;
                if (subEventsTable != null)
                    subEventRows = subEventsTable.Select(filter);
                DataRow[] sectionRows = sections.Select(filter);
                if ((double)eventsRow[Resource.Position] < spanStartPosition ||
                    (double)eventsRow[Resource.Position] > spanEndPosition) continue;
                // Status is parsed from its string form rather than unboxed. If parsing fails,
                // eventStatus is zero, neither bit is set, and the row gets the full checks.
                Enum.TryParse(eventsRow["Status"].ToString(), out EventStatus eventStatus);

                if ((!includeSpanStart && ((int)eventStatus & (0x40)) == 0x40) ||
                    (!includeSpanEnd && ((int)eventStatus & (0x80)) == 0x80))
                {
                    // Flagged rows add only section attenuation, without the span-end test, and
                    // only when section rows exist.
                    if (sectionRows.Length != 0)
                        status = GetEventSectionAttenuationStatus(sectionRows, measurement, status, "Trace B To A Measurement Sections Table");
                }
                else
                {
                    status = EventSectionAttenuationStatus(sectionRows, measurement, eventsRow, status, "Trace B To A Measurement Sections Table");
                    // MeasurementDirection.AB is passed here, and GetEventStatus handles it like
                    // any direction other than Bidir, so the unidirectional loss checks are used.
                    status = GetEventStatus(measurement, eventsRow, status, subEventRows, "Trace B To A Measurement Events Table",
                        "Trace B To A Measurement Sub Events Table", MeasurementDirection.AB);
                }
            }

            return status;
        }

        /// <summary>
        /// Bidirectional event verdict from the bidirectional events table. Its guard checks the
        /// bidirectional splice and connector thresholds instead of the unidirectional ones.
        /// </summary>
        public static Verdict GetBidirectionalEventStatus(IMeasurement measurement)
        {
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out var includeSpanStart, out var includeSpanEnd, true, false);
            applicationUnit = ServiceRepository.ReportSettings.DistanceUnit;
            Verdict status = Verdict.Unknown;
            if (measurement.MeasurementThresholds == null || measurement.MeasurementThresholds.Count <= 0
                || (!(bool) measurement.MeasurementThresholds[Resource.ReflectanceThreshold].IsApply.Value
                    && !(bool) measurement.MeasurementThresholds[Resource.BidirSpliceLoss].IsApply.Value 
                    && !(bool) measurement.MeasurementThresholds[Resource.FiberSectionAttenuation].IsApply.Value
                    && !(bool) measurement.MeasurementThresholds[Resource.BidirConnectorLoss].IsApply.Value))
                return status;
            BidirectionalTrace bidirTrace = (BidirectionalTrace) measurement.MeasurementReaderObject;
            // Unlike the directional walkers, these bounds are not rounded to four decimals; a
            // missing span event still keeps the previous bound.
            if (bidirTrace.EventTable != null && bidirTrace.EventTable.SpanStartEvent != null)
            {
                spanStartPosition = OtdrBaseFileProcessing.TransformValueByMeters(bidirTrace.EventTable.SpanStartEvent.Position, applicationUnit);
            }

            if (bidirTrace.EventTable != null && bidirTrace.EventTable.SpanEndEvent != null)
            {
                spanEndPosition = OtdrBaseFileProcessing.TransformValueByMeters(bidirTrace.EventTable.SpanEndEvent.Position, applicationUnit);
            }

            // There is no sub-events table here, so GetEventStatus gets null sub-event rows and
            // every check uses the event row's own values.
            DataTable sections = measurement.MeasurementResultData["Bidirectional Measurement Sections Table"];
            int measId = Convert.ToInt32(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue);
            foreach (DataRow eventsRow in measurement.MeasurementResultData["Bidirectional Measurement Events Table"].Rows)
            {
                int eventId = Convert.ToInt32(eventsRow["Event ID"]);
                string filter = "MeasurementID=" + measId + " and [Event ID]=" + eventId;
                DataRow[] sectionRows = sections.Select(filter);
                if ((double) eventsRow[Resource.Position] < spanStartPosition ||
                    (double) eventsRow[Resource.Position] > spanEndPosition) continue;
                if ((!includeSpanStart && ((int) (EventStatus) eventsRow["Status"] & (0x40)) == 0x40) ||
                    (!includeSpanEnd && ((int) (EventStatus) eventsRow["Status"] & (0x80)) == 0x80))
                {
                    // Flagged rows still get the span-end-tested section check. That method
                    // returns early on an empty array itself, so the Length guard only skips the
                    // column lookups.
                    if (sectionRows.Length != 0)
                        status = BidirEventSectionAttenuationStatus(sectionRows, measurement, eventsRow, status, "Bidirectional Measurement Sections Table");
                }
                else
                {
                    status = BidirEventSectionAttenuationStatus(sectionRows, measurement, eventsRow, status, "Bidirectional Measurement Sections Table");
                    // measurement.Direction is passed through, so the averaged-loss checks in
                    // GetEventStatus are used only when it is Bidir.
                    status = GetEventStatus(measurement, eventsRow, status, null, "Bidirectional Measurement Events Table", null, measurement.Direction);
                }

            }
            return status;
        }
        
        /// <summary>
        /// Event-table verdict for a single-pulse measurement. MeasurementThresholds is indexed
        /// without a null check; FindMeasurementStatus calls this only after confirming the
        /// collection is non-empty.
        /// </summary>
        public static Verdict FindStatusFromEventTable(IMeasurement measurement)
        {
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out var includeSpanStart, out var includeSpanEnd, true, false);
            applicationUnit = ServiceRepository.ReportSettings.DistanceUnit;
            Verdict status = Verdict.Unknown;
            if (!(bool)measurement.MeasurementThresholds[Resource.ReflectanceThreshold].IsApply.Value
                && !(bool)measurement.MeasurementThresholds[Resource.UniDirSpliceLoss].IsApply.Value
                && !(bool)measurement.MeasurementThresholds[Resource.FiberSectionAttenuation].IsApply.Value
                && !(bool)measurement.MeasurementThresholds[Resource.UniDirConnectorLoss].IsApply.Value)
                return status;
            // The cast requires a single-pulse reader object, and the trace becomes the shared
            // singleTrace.
            singleTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;
            // Span bounds are rounded to four decimals as in the directional walkers; a missing
            // span event keeps the previous bound.
            if (singleTrace.EventTable != null && singleTrace.EventTable.SpanStartEvent != null)
            {
                spanStartPosition =
                    Math.Round(OtdrBaseFileProcessing.TransformValueByMeters(singleTrace.EventTable.SpanStartEvent.Position, applicationUnit), 4);
            }

            if (singleTrace.EventTable != null && singleTrace.EventTable.SpanEndEvent != null)
            {
                spanEndPosition = Math.Round(OtdrBaseFileProcessing.TransformValueByMeters(
                    singleTrace.EventTable.SpanEndEvent.Position, applicationUnit), 4);
            }

            DataTable subEventsTable = measurement.MeasurementResultData["Measurement Sub Events Table"];
            DataTable sections = measurement.MeasurementResultData["Measurement Sections Table"];
            int measId = Convert.ToInt32(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue);
            foreach (DataRow eventsRow in measurement.MeasurementResultData["Measurement Events Table"].Rows)
            {
                int eventId = Convert.ToInt32(eventsRow["Event ID"]);
                string filter = "MeasurementID=" + measId + " and [Event ID]=" + eventId;
                DataRow[] subEventRows = null;
                if (subEventsTable != null)
                    subEventRows = subEventsTable.Select(filter);
                DataRow[] sectionRows = sections.Select(filter);
                // Inclusive span bounds, as in the other walkers.
                if ((double)eventsRow[Resource.Position] < spanStartPosition ||
                    (double)eventsRow[Resource.Position] > spanEndPosition) continue;
                if ((!includeSpanStart && ((int)(EventStatus)eventsRow["Status"] & (0x40)) == 0x40) ||
                    (!includeSpanEnd && ((int)(EventStatus)eventsRow["Status"] & (0x80)) == 0x80))
                {
                    // Among flagged rows, only those flagged for an excluded span start add
                    // section attenuation, here with the span-end test. A row flagged only for an
                    // excluded span end adds nothing.
                    if (!includeSpanStart && ((int)(EventStatus)eventsRow["Status"] & (0x40)) == 0x40 && sectionRows.Length != 0)
                        status = EventSectionAttenuationStatus(sectionRows, measurement, eventsRow, status, "Measurement Sections Table");
                }
                else
                {
                    status = EventSectionAttenuationStatus(sectionRows, measurement, eventsRow, status, "Measurement Sections Table");
                    status = GetEventStatus(measurement, eventsRow, status, subEventRows, "Measurement Events Table",
                        "Measurement Sub Events Table", measurement.Direction);
                }
            }

            return status;
        }

        /// <summary>
        /// Sends an event row to the checks for its type, each merging into the running status.
        /// Reflective kinds get connector loss (averaged when Bidir) and then reflectance.
        /// Splitters get splitter loss and then reflectance. Couplers merge Unknown, which never
        /// changes the status. Every other type gets splice loss.
        /// </summary>
        private static Verdict GetEventStatus(IMeasurement measurement, DataRow dataRow, Verdict eventTableStatus,
            DataRow[] subEventRows, string traceTable, string subEventTable, MeasurementDirection direction)
        {
            switch ((OtdrEnums.EventTypeName)dataRow["Event Type"])
            {
                case OtdrEnums.EventTypeName.LaunchLevelReflective:
                case OtdrEnums.EventTypeName.PossibleEcho:
                case OtdrEnums.EventTypeName.Echo:
                case OtdrEnums.EventTypeName.ReflectiveFault:
                    if (direction == MeasurementDirection.Bidir)
                    {
                        eventTableStatus = BidirReflectiveEventLossStatus(measurement, subEventRows, dataRow, eventTableStatus, traceTable);
                    }
                    else
                    {
                        eventTableStatus = ReflectiveEventLossStatus(measurement, subEventRows, dataRow, eventTableStatus, traceTable, subEventTable);
                    }
                    // Reflectance uses the unidirectional column check even for Bidir; with a null
                    // subEventTable only the event column's threshold applies.
                    eventTableStatus = EventReflectanceStatus(measurement, subEventRows, dataRow, eventTableStatus, traceTable, subEventTable);
                    break;
                case OtdrEnums.EventTypeName.Splitter:
                    eventTableStatus = EventSplitterLossStatus(measurement, subEventRows, dataRow, eventTableStatus, direction == MeasurementDirection.Bidir);
                    eventTableStatus = EventReflectanceStatus(measurement, subEventRows, dataRow, eventTableStatus, traceTable, subEventTable);
                    break;
                case OtdrEnums.EventTypeName.Coupler:
                    GetEventTableStatus(Verdict.Unknown, ref eventTableStatus);
                    break;
                default:
                    if (direction == MeasurementDirection.Bidir)
                    {
                        eventTableStatus = BidirEventSpliceLossStatus(measurement, subEventRows, dataRow, eventTableStatus, traceTable);
                    }
                    else
                    {
                        eventTableStatus = EventSpliceLossStatus(measurement, subEventRows, dataRow, eventTableStatus, traceTable, subEventTable);
                    }
                    break;
            }
            return eventTableStatus;
        }

        /// <summary>
        /// Splice loss for a unidirectional row. With sub-event rows, the event is checked as
        /// merged through GetPassFailStatusForMergedEvent at the wavelength of the first
        /// loss-column threshold. If that wavelength is null, nothing is merged.
        /// </summary>
        private static Verdict EventSpliceLossStatus(IMeasurement measurement, DataRow[] subEventRows, DataRow dataRow,
            Verdict eventTableStatus, string eventTableName, string subEventTableName)
        {
            ResultDataColumn eventLossColumn = (ResultDataColumn)measurement.MeasurementResultData[eventTableName].Columns[Resource.Loss];
            ResultDataColumn subEventLossColumn = null;
            if (subEventTableName != null)
            {
                subEventLossColumn = (ResultDataColumn)measurement.MeasurementResultData[subEventTableName].Columns[Resource.Loss];
            }
            
            if (subEventRows != null && subEventRows.Length != 0)
            {
                // A loss column without thresholds leaves the status as it is for merged events.
                if (eventLossColumn.ThresholdItems == null) return eventTableStatus;

                PhysicalEvent physEvent = (PhysicalEvent)dataRow["Event_Object"];
                if (eventLossColumn.ThresholdItems[0].WaveLength != null)
                {
                    GetEventTableStatus(OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(measurement.MeasurementThresholds, (double)eventLossColumn.ThresholdItems[0].WaveLength, physEvent, true, false), ref eventTableStatus);
                }
            }
            else
            {
                // Without sub-event rows, the UniDirSpliceLoss thresholds of the event column and,
                // if present, the sub-event column are both applied. Both use this row's loss,
                // rounded half away from zero to the event column's significant digits.
                if (eventLossColumn.ThresholdItems != null)
                {
                    GetEventTableStatus(
                        eventLossColumn.ThresholdItems[Resource.UniDirSpliceLoss].GetVerdict(
                            Math.Round((double)dataRow[Resource.Loss],
                                eventLossColumn.SignificantDigit, MidpointRounding.AwayFromZero)),
                        ref eventTableStatus);
                }

                if (subEventLossColumn?.ThresholdItems != null)
                {
                    GetEventTableStatus(
                        subEventLossColumn.ThresholdItems[Resource.UniDirSpliceLoss].GetVerdict(
                            Math.Round((double)dataRow[Resource.Loss],
                                eventLossColumn.SignificantDigit, MidpointRounding.AwayFromZero)),
                        ref eventTableStatus);
                }
            }
            return eventTableStatus;
        }

        /// <summary>
        /// Bidirectional splice loss: reads "Avg. Loss" and checks it against BidirSpliceLoss.
        /// There is no sub-event column, and merged events use the same null-wavelength skip as the
        /// unidirectional version.
        /// </summary>
        private static Verdict BidirEventSpliceLossStatus(IMeasurement measurement, DataRow[] subEventRows, DataRow dataRow,
            Verdict eventTableStatus, string eventTableName)
        {
            ResultDataColumn eventLossColumn = (ResultDataColumn)measurement.MeasurementResultData[eventTableName].Columns["Avg. Loss"];
            if (subEventRows != null && subEventRows.Length != 0)
            {
                if (eventLossColumn.ThresholdItems == null) return eventTableStatus;

                PhysicalEvent physEvent = (PhysicalEvent)dataRow["Event_Object"];
                if (eventLossColumn.ThresholdItems[0].WaveLength != null)
                {
                    GetEventTableStatus(OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(measurement.MeasurementThresholds, (double)eventLossColumn.ThresholdItems[0].WaveLength, physEvent, true, false), ref eventTableStatus);
                }
            }
            else
            {
                if (eventLossColumn.ThresholdItems != null)
                {
                    GetEventTableStatus(
                        eventLossColumn.ThresholdItems[Resource.BidirSpliceLoss].GetVerdict(
                            Math.Round((double)dataRow["Avg. Loss"],
                                eventLossColumn.SignificantDigit, MidpointRounding.AwayFromZero)),
                        ref eventTableStatus);
                }
            }

            return eventTableStatus;
        }

        /// <summary>
        /// Reflectance check. For merged events a null first-threshold wavelength is passed as NaN
        /// instead of being skipped. Otherwise the ReflectanceThreshold items of the event column
        /// and, if present, the sub-event column are applied to the row's reflectance.
        /// </summary>
        private static Verdict EventReflectanceStatus(IMeasurement measurement, DataRow[] subEventRows, DataRow dataRow,
            Verdict eventTableStatus, string traceTable, string subEventTable)
        {
            ResultDataColumn reflectanceColumn = (ResultDataColumn)measurement.MeasurementResultData[traceTable].Columns[Resource.Reflectance];
            ResultDataColumn subReflectanceColumn = null;
            if (subEventTable != null)
            {
                subReflectanceColumn = (ResultDataColumn)measurement.MeasurementResultData[subEventTable].Columns[Resource.Reflectance];
            }
            
            if (subEventRows != null && subEventRows.Length != 0)
            {
                if (reflectanceColumn.ThresholdItems == null) return eventTableStatus;

                PhysicalEvent physEvent = (PhysicalEvent)dataRow["Event_Object"];
                ThresholdItemCollection collections = measurement.MeasurementThresholds;
                GetEventTableStatus(
                    OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(collections,
                        (double)(reflectanceColumn.ThresholdItems[0].WaveLength == null
                            ? double.NaN
                            : reflectanceColumn.ThresholdItems[0].WaveLength), physEvent), ref eventTableStatus);
            }
            else
            {
                if (reflectanceColumn.ThresholdItems != null)
                {
                    GetEventTableStatus(
                        reflectanceColumn.ThresholdItems[Resource.ReflectanceThreshold].GetVerdict(
                            Math.Round((double)dataRow[Resource.Reflectance],
                                reflectanceColumn.SignificantDigit, MidpointRounding.AwayFromZero)),
                        ref eventTableStatus);
                }

                if (subReflectanceColumn?.ThresholdItems != null)
                {
                    GetEventTableStatus(
                        subReflectanceColumn.ThresholdItems[Resource.ReflectanceThreshold].GetVerdict(
                            Math.Round((double)dataRow[Resource.Reflectance],
                                reflectanceColumn.SignificantDigit, MidpointRounding.AwayFromZero)),
                        ref eventTableStatus);
                }
            }

            return eventTableStatus;
        }

        /// <summary>
        /// Connector loss for unidirectional reflective events. It mirrors the splice check with
        /// UniDirConnectorLoss thresholds, but merged events pass NaN for a null wavelength instead
        /// of skipping.
        /// </summary>
        private static Verdict ReflectiveEventLossStatus(IMeasurement measurement, DataRow[] subEventRows, DataRow dataRow, Verdict eventTableStatus, string traceTable, string subEventTable)
        {
            ResultDataColumn eventLossColumn = (ResultDataColumn)measurement.MeasurementResultData[traceTable].Columns[Resource.Loss];
            ResultDataColumn subEventLossColumn = null;
            if (subEventTable != null)
            {
                subEventLossColumn = (ResultDataColumn)measurement.MeasurementResultData[subEventTable].Columns[Resource.Loss];
            }
            if (subEventRows != null && subEventRows.Length != 0)
            {
                if (eventLossColumn.ThresholdItems == null) return eventTableStatus;

                PhysicalEvent physEvent = (PhysicalEvent)dataRow["Event_Object"];
                ThresholdItemCollection collections = measurement.MeasurementThresholds;
                GetEventTableStatus(
                    OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(collections,
                        (double)(eventLossColumn.ThresholdItems[0].WaveLength == null
                            ? double.NaN
                            : eventLossColumn.ThresholdItems[0].WaveLength), physEvent, true), ref eventTableStatus);
            }
            else
            {
                if (eventLossColumn.ThresholdItems != null)
                {
                    GetEventTableStatus(
                        eventLossColumn.ThresholdItems[Resource.UniDirConnectorLoss]
                            .GetVerdict(Math.Round((double)dataRow[Resource.Loss],
                                eventLossColumn.SignificantDigit, MidpointRounding.AwayFromZero)),
                        ref eventTableStatus);
                }

                if (subEventLossColumn?.ThresholdItems != null)
                {
                    GetEventTableStatus(
                        subEventLossColumn.ThresholdItems[Resource.UniDirConnectorLoss]
                            .GetVerdict(Math.Round((double)dataRow[Resource.Loss],
                                eventLossColumn.SignificantDigit, MidpointRounding.AwayFromZero)),
                        ref eventTableStatus);
                }
            }

            return eventTableStatus;
        }

        /// <summary>
        /// Bidirectional connector loss: "Avg. Loss" against BidirConnectorLoss, with NaN passed
        /// for a null wavelength on merged events.
        /// </summary>
        private static Verdict BidirReflectiveEventLossStatus(IMeasurement measurement, DataRow[] subEventRows, DataRow dataRow, Verdict eventTableStatus, string traceTable)
        {
            ResultDataColumn eventLossColumn = (ResultDataColumn)measurement.MeasurementResultData[traceTable].Columns["Avg. Loss"];
            if (subEventRows != null && subEventRows.Length != 0)
            {
                if (eventLossColumn.ThresholdItems == null) return eventTableStatus;

                PhysicalEvent physEvent = (PhysicalEvent)dataRow["Event_Object"];
                ThresholdItemCollection collections = measurement.MeasurementThresholds;
                GetEventTableStatus(
                    OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(collections,
                        (double)(eventLossColumn.ThresholdItems[0].WaveLength == null
                            ? double.NaN
                            : eventLossColumn.ThresholdItems[0].WaveLength), physEvent, true), ref eventTableStatus);
            }
            else
            {
                if (eventLossColumn.ThresholdItems != null)
                {
                    GetEventTableStatus(
                        eventLossColumn.ThresholdItems[Resource.BidirConnectorLoss]
                            .GetVerdict(Math.Round((double)dataRow["Avg. Loss"],
                                eventLossColumn.SignificantDigit, MidpointRounding.AwayFromZero)),
                        ref eventTableStatus);
                }
            }

            return eventTableStatus;
        }
        
        /// <summary>
        /// Splitter loss uses the measurement-level SplitterLoss threshold, not a column threshold.
        /// Without it the status is unchanged. Merged events use that threshold's wavelength, or
        /// NaN when it has none.
        /// </summary>
        private static Verdict EventSplitterLossStatus(IMeasurement measurement, DataRow[] subEventRows, DataRow dataRow, Verdict eventTableStatus, bool isBdr)
        {
            ThresholdItem lossThreshold = measurement.MeasurementThresholds[Resource.SplitterLoss];
            if (lossThreshold == null) return eventTableStatus;
            if (subEventRows != null && subEventRows.Length != 0)
            {
                PhysicalEvent physEvent = (PhysicalEvent)dataRow["Event_Object"];
                ThresholdItemCollection collections = measurement.MeasurementThresholds;
                GetEventTableStatus(
                    OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(collections,
                        lossThreshold.WaveLength ?? double.NaN, physEvent, true), ref eventTableStatus);
            }
            else
            {
                double loss;
                // Bidirectional rows read the averaged loss column, others the plain loss. The
                // value is rounded half away from zero to the shared loss precision, not the
                // column's digits.
                if (isBdr)
                {
                    loss = (double) dataRow["Avg. Loss"];
                }
                else
                {
                    loss = (double) dataRow[Resource.Loss];
                }

                GetEventTableStatus(
                    lossThreshold.GetVerdict(
                        Math.Round(loss,
                            OtdrProperties.LossPrecisionValue,
                            MidpointRounding.AwayFromZero)), ref eventTableStatus);
            }

            return eventTableStatus;
        }

        /// <summary>
        /// Section attenuation check with a span-end test. It returns the status unchanged for no
        /// section rows, a section shorter than the minimum length, or a column without thresholds.
        /// </summary>
        private static Verdict EventSectionAttenuationStatus(DataRow[] sectionRows, IMeasurement measurement, DataRow dataRow, Verdict eventTableStatus, string traceTable)
        {
            ResultDataColumn selectedColumn = (ResultDataColumn)measurement.MeasurementResultData[traceTable].Columns[Resource.Attenuation];
            ResultDataColumn lengthColumn = (ResultDataColumn)measurement.MeasurementResultData[traceTable].Columns[Resource.Length];
            if (sectionRows.Length == 0) return eventTableStatus;
            double sectionLength = (double)sectionRows[0][Resource.Length];
            double minSectionLengthThreshold = Convert.ToDouble(lengthColumn.ThresholdItems[Resource.MinimumFiberSectionLength].FailValue.DisplayValue);
            if (!(sectionLength >= minSectionLengthThreshold)) return eventTableStatus;
            if (selectedColumn.ThresholdItems == null) return eventTableStatus;
            
            PhysicalEvent physEvent = (PhysicalEvent)dataRow["Event_Object"];
            // The section length is added as is to the converted event position. An event at 1.2
            // with length 0.85 ends at 2.05, which is past a span end of 2.0, so that section is
            // skipped.
            double sectionEndPosition = Math.Round((OtdrBaseFileProcessing.TransformValueByMeters(physEvent.Position, applicationUnit) + sectionLength), 4);
            if (sectionEndPosition > Math.Round(spanEndPosition, 4)) return eventTableStatus;
            
            // Rounded with Math.Round's default to-even midpoint rule, like the other attenuation
            // checks.
            double sectionAttenuation = Math.Round((double)sectionRows[0][Resource.Attenuation],
                OtdrProperties.AttenuationPrecisionValue);
            GetEventTableStatus(
                selectedColumn.ThresholdItems[Resource.FiberSectionAttenuation].GetVerdict(sectionAttenuation),
                ref eventTableStatus);
            return eventTableStatus;
        }

        /// <summary>
        /// Bidirectional version of the span-end-tested section check. It reads "Avg.Att. Loss" for
        /// both the column thresholds and the row value.
        /// </summary>
        private static Verdict BidirEventSectionAttenuationStatus(DataRow[] sectionRows, IMeasurement measurement, DataRow dataRow, Verdict eventTableStatus, string traceTable)
        {
            ResultDataColumn selectedColumn = (ResultDataColumn)measurement.MeasurementResultData[traceTable].Columns["Avg.Att. Loss"];
            ResultDataColumn lengthColumn = (ResultDataColumn) measurement.MeasurementResultData[traceTable].Columns[Resource.Length];
            if (sectionRows.Length == 0) return eventTableStatus;
            double sectionLength = (double)sectionRows[0][Resource.Length];
            double minSectionLengthThreshold = Convert.ToDouble(lengthColumn.ThresholdItems[Resource.MinimumFiberSectionLength].FailValue.DisplayValue);
            if (!(sectionLength >= minSectionLengthThreshold)) return eventTableStatus;
            if (selectedColumn.ThresholdItems == null) return eventTableStatus;

            PhysicalEvent physEvent = (PhysicalEvent)dataRow["Event_Object"];
            double sectionEndPosition = Math.Round((OtdrBaseFileProcessing.TransformValueByMeters(physEvent.Position, applicationUnit) + sectionLength), 4);
            if (sectionEndPosition > Math.Round(spanEndPosition, 4)) return eventTableStatus;

            double sectionAttenuation = Math.Round((double)sectionRows[0]["Avg.Att. Loss"],
                OtdrProperties.AttenuationPrecisionValue);
            GetEventTableStatus(
                selectedColumn.ThresholdItems[Resource.FiberSectionAttenuation].GetVerdict(sectionAttenuation),
                ref eventTableStatus);
            return eventTableStatus;
        }

        /// <summary>
        /// Merges one verdict into the running status in place, ranking Fail over Warning over Pass
        /// over Unknown like GetCumulativeStatus. A running Warning plus Pass stays Warning, and a
        /// running Unknown plus Pass becomes Pass. Verdict values outside the four leave it
        /// unchanged.
        /// </summary>
        private static void GetEventTableStatus(Verdict verdict, ref Verdict eventTableStatus)
        {
            if (verdict == Verdict.Fail || eventTableStatus == Verdict.Fail)
            {
                eventTableStatus = Verdict.Fail;
                return;
            }

            switch (verdict)
            {
                case Verdict.Pass:
                    if (eventTableStatus == Verdict.Pass)
                    {
                        eventTableStatus = Verdict.Pass;
                        return;
                    }

                    if (eventTableStatus == Verdict.Unknown)
                    {
                        eventTableStatus = Verdict.Pass;
                        return;
                    }

                    if (eventTableStatus == Verdict.Warning)
                    {
                        eventTableStatus = Verdict.Warning;
                    }
                    break;
                case Verdict.Warning:
                    if (eventTableStatus == Verdict.Pass || eventTableStatus == Verdict.Unknown)
                    {
                        eventTableStatus = Verdict.Warning;
                    }

                    break;
                case Verdict.Unknown:
                    if (eventTableStatus == Verdict.Unknown)
                    {
                        eventTableStatus = Verdict.Unknown;
                        return;
                    }

                    if (eventTableStatus == Verdict.Pass)
                    {
                        eventTableStatus = Verdict.Pass;
                        return;
                    }

                    if (eventTableStatus == Verdict.Warning)
                    {
                        eventTableStatus = Verdict.Warning;
                    }

                    break;
            }
        }

        /// <summary>
        /// Forwards only Fail, Pass and Warning. Unknown is dropped without touching the status or
        /// its display.
        /// </summary>
        private static void SetStatus(Verdict status, IMeasurement measurement)
        {
            switch (status)
            {
                case Verdict.Fail:
                    SetMeasurementStatus(Verdict.Fail, measurement);
                    break;
                case Verdict.Pass:
                    SetMeasurementStatus(Verdict.Pass, measurement);
                    break;
                case Verdict.Warning:
                    SetMeasurementStatus(Verdict.Warning, measurement);
                    break;
            }
        }

        /// <summary>
        /// Raises measurement.Status. Fail always wins, Warning replaces anything but Fail, Pass
        /// replaces only Unknown or Pass, and Unknown changes nothing. For example, a current
        /// Warning stays Warning when Pass arrives.
        /// </summary>
        private static void SetMeasurementStatus(Verdict status, IMeasurement measurement)
        {
            if (status == Verdict.Fail)
            {
                measurement.Status=status; 
            }
            else
            {
                switch (status)
                {
                    case Verdict.Pass:
                    {
                        if (measurement.Status == Verdict.Unknown && measurement.Status != Verdict.Warning)
                        {
                            measurement.Status = status;
                        }
                        else
                        {
                            if (measurement.Status != Verdict.Fail && measurement.Status != Verdict.Warning)
                            {
                                measurement.Status = status;
                            }
                        }

                        break;
                    }
                    case Verdict.Warning:
                    {
                        if (measurement.Status == Verdict.Unknown)
                        {
                            measurement.Status = status;
                        }
                        else if (measurement.Status != Verdict.Fail)
                        {
                            measurement.Status = status;
                        }

                        break;
                    }
                }
            }
            // The display is refreshed from the resulting status on every call, including calls
            // with Unknown.
            measurement.MeasurementWindowInfo.Status.Value = GetStatus(measurement.Status);
        }

        /// <summary>
        /// Maps a verdict to its resource display string; any value outside the four shows the
        /// unknown text.
        /// </summary>
        private static string GetStatus(Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return Resources.StatusPass;
                case Verdict.Fail:
                    return Resources.StatusFail;
                case Verdict.Unknown:
                    return Resources.StatusUnknown;
                case Verdict.Warning:
                    return Resources.Warning;
                default:
                    return Resources.StatusUnknown;
            }
        }
    }
}
