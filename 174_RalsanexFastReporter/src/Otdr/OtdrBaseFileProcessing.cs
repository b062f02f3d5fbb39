/*
 * Supplies static helpers that turn OTDR and bidirectional (BDR) measurements into report and grid
 * values. They build channel and event names, find span start and span end positions and Event IDs
 * in the measurement's DataTables, and give pass/fail verdicts by checking rounded loss,
 * reflectance or attenuation against a ThresholdItemCollection. They also fill the measurement
 * window's optional columns, format acquisition dates and times from the report settings, and
 * convert thresholds in both directions between a file's BasicThreshold and
 * ThresholdItemCollection. Shared static state includes the OtdrProperties instance, which
 * supplies every precision and span-inclusion setting, the SelectedMeasurements list and the
 * cached time zone. BuildOtherColumnsForMeasurementWindow adds the optional fields that
 * UpdateMeasurementWindowOptionalColumnsValue later writes by key, so it must run first.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using static Ralsanex.FastReporter.OtdrPlug.OtdrEnums;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr.Threshold;
using SubEventCollection = System.Collections.Generic.List<Ralsanex.Otdr.SubEvent>;

namespace Ralsanex.FastReporter.Otdr
{
    /// <summary>
    /// Every member is static, so the fields below are shared by all callers in the process and
    /// keep their values between calls until something reassigns them.
    /// </summary>
    public static class OtdrBaseFileProcessing
    {
        #region Static Variables and Constructor

        /// <summary>
        /// GetTestSettingsRangeValues reads this instance's SpliceLoss and Reflectance as the
        /// current values that go next to the static minimum and maximum limits of
        /// EventDetectionThresholds.
        /// </summary>
        public static readonly Ralsanex.Otdr.EventDetectionThresholds EventDetectionValues = new Ralsanex.Otdr.EventDetectionThresholds();
        /// <summary>
        /// Created once through CreateInstance and read everywhere below for the loss, reflectance,
        /// attenuation, distance and ORL precisions, the default span-inclusion flags and the
        /// UseCalculationThresholdsFromFile switch.
        /// </summary>
        private static readonly Ralsanex.FastReporter.OtdrPlug.OtdrProperties OtdrProperties = Ralsanex.FastReporter.OtdrPlug.OtdrProperties.CreateInstance();
        /// <summary>
        /// Captured when the type initializes. GetTime takes the GMT offset from it, and
        /// GetLocalTimeFormatForOtdrFile replaces it when the current zone's StandardName has
        /// changed, so a new zone takes effect from the next GetTime call onward.
        /// </summary>
        private static System.TimeZone localZone = TimeZone.CurrentTimeZone;
        /// <summary>
        /// These four are translated names that GetPassFailStatusForMergedEvent compares against
        /// each sub-event's translated name. GetEventNameString maps PossibleEcho and
        /// ReflectiveFault to the same resource, so PossibleEcho and Reflective hold identical
        /// text.
        /// </summary>
        private static readonly string LaunchLevel = GetEventNameString(EventTypeName.LaunchLevelReflective);
        private static readonly string PossibleEcho = GetEventNameString(EventTypeName.PossibleEcho);
        private static readonly string Echo = GetEventNameString(EventTypeName.Echo);
        private static readonly string Reflective = GetEventNameString(EventTypeName.ReflectiveFault);

        #endregion

        #region Application related

        public static double EventMatchingTolerance { get; set; }

        /// <summary>
        /// GetSortedMeasurements returns null while this is null but otherwise sorts its own
        /// argument. UpdateMeasurementWindowForOptionalColumns iterates this list, so it must be
        /// assigned before that call.
        /// </summary>
        public static List<IMeasurement> SelectedMeasurements;

        #endregion

        #region Application related

        /// <summary>
        /// Uses the measurement's stored wavelength as it is, followed by a space and the enum name
        /// of Unit.nm; for example, 1550 gives "1550 nm".
        /// </summary>
        public static string GetChannelName(Ralsanex.FastReporter.OtdrPlug.Interfaces.IExtendedMeasurement measurement)
        {
            return measurement.MeasurementWavelength.ToString() + " " + Unit.nm;
        }

        public static string GetChannelName(BidirectionalTrace trace)
        {

            // The trace wavelength is treated as meters and converted to nanometres with no
            // rounding, so the text uses the default double formatting of the converted value.
            return TransformValueByMeters(trace.Wavelength, Unit.nm).ToString() + " " + Unit.nm;
        }
        /// <summary>
        /// The result is the direction-matched list, sorted by fiber ID, with the reference
        /// measurement moved to the front when one is set. The method returns null when
        /// SelectedMeasurements is null or when matching yields null.
        /// </summary>
        public static List<IMeasurement> GetSortedMeasurements(List<IMeasurement> measurements)
        {
            // Get the object to cross check the Reference Measurement
            IMeasurementManagementModel oMeasurementManagementModel = ServiceRepository.FastReporterHaService.GetService<IMeasurementManagementModel>();
            List<IMeasurement> returnValue = null;

            // Return if no Measurements were selected
            if (SelectedMeasurements == null)
            {
                return returnValue;
            }

            // BidirCreationService decides how the measurements are grouped by direction; the null
            // check below covers its returning nothing.
            returnValue = BidirCreationService.MatchMeasurementsByDirection(measurements);


            // Return if there are no measurements to sort
            if (returnValue == null)
            {
                return returnValue;
            }

            // Sort based on Fiber IDs
            returnValue.Sort(new MeasurementSortByFiberId());

            // If there is no reference measurement then stop here
            if (ServiceRepository.FilesSelectionService.RefrenceFile == null || oMeasurementManagementModel.ReferenceMeasurement == null)
            {
                return returnValue;
            }

            // Bring the reference measurement as the first measurement
            foreach (IMeasurement measurement in returnValue.Where(measurement => measurement.TestFile.FileName
                                                                              == ServiceRepository.FilesSelectionService.RefrenceFile.FileName).Where(
                    measurement => measurement.TestFile.FileName == oMeasurementManagementModel.ReferenceMeasurement.TestFile.FileName
                                && measurement.MeasurementWindowInfo.MeasurementId.Value.ToString() == oMeasurementManagementModel.ReferenceMeasurement.MeasurementWindowInfo.MeasurementId.Value.ToString()))
            {
                returnValue.Remove(measurement);
                returnValue.Insert(0, measurement);
                break;
            }

            return returnValue;
        }

        /// <summary>
        /// Delegates to the sub-event overload using the merged event's SubEvents.
        /// </summary>
        public static string GetMultilingualMergedEventName(PhysicalEvent mergedGroupEvent, bool inMultilingualTranslation)
        {
            SubEventCollection subevents = mergedGroupEvent.SubEvents;
            return GetMultilingualMergedEventName(inMultilingualTranslation, subevents);
        }

        public static string GetMultilingualMergedEventName(DataRow dataRow, bool inMultilingualTranslation)
        {
            // The "Event_Object" cell must hold a PhysicalEvent; any other object makes this cast
            // throw.
            SubEventCollection subevents = ((PhysicalEvent)dataRow["Event_Object"]).SubEvents;
            return GetMultilingualMergedEventName(inMultilingualTranslation, subevents);
        }

        /// <summary>
        /// Builds the label as the merged prefix, then the first sub-event's name after a space,
        /// then each later distinct name after "; ". For sub-events named A, B, A the result is
        /// "Merged A; B". With no sub-events, only the prefix is returned.
        /// </summary>
        public static string GetMultilingualMergedEventName(bool inMultilingualTranslation, SubEventCollection subEvents)
        {
            string mergedName = inMultilingualTranslation ? Resource.Merged : "Merged";
            int index = 0;
            // Holds the names already used, one slot per sub-event. Slots for skipped duplicates
            // stay null, and that null never equals a real name in the Any check.
            string[] temp = new string[subEvents.Count];
            foreach (SubEvent subevent in subEvents)
            {
                string mergeEventTypeString;
                EventTypeName mergedTypeEventName;
                if (inMultilingualTranslation)
                {

                    // Both branches take the name from the translated resource table. The flag
                    // only decides which "event" wording is stripped and whether the prefix is
                    // translated.
                    mergedTypeEventName = GetEventName(subevent.Status, subevent.Type, true);
                    mergeEventTypeString = GetEventNameString(mergedTypeEventName);

                    mergeEventTypeString = mergeEventTypeString.Replace(Resource.Event, string.Empty).Trim();
                    mergeEventTypeString = mergeEventTypeString.Replace(Resource.EventToReplace, string.Empty).Trim();
                }
                else
                {
                    mergedTypeEventName = GetEventName(subevent.Status, subevent.Type, true);
                    mergeEventTypeString = GetEventNameString(mergedTypeEventName);
                    mergeEventTypeString = mergeEventTypeString.Replace("Event", string.Empty).Trim();
                }
                // The first name is never checked for duplicates because nothing has been recorded
                // yet; later names are compared by exact text after Trim.
                if (index > 0)
                {
                    if (!temp.Any(name => name == mergeEventTypeString))
                    {
                        mergedName = mergedName + "; " + mergeEventTypeString;
                        temp[index] = mergeEventTypeString;
                    }
                }
                else
                {
                    mergedName = mergedName + " " + mergeEventTypeString;
                    temp[index] = mergeEventTypeString;
                }
                index++;
            }

            return mergedName;
        }

        /// <summary>
        /// Joins ITU channel, frequency and wavelength with dashes, leaving a piece empty when its
        /// source text is empty. For example, channel "34" with frequency "193.400" and no
        /// wavelength gives "34-193.400 THz-".
        /// </summary>
        public static string GetDwdmChannelName(IExtendedMeasurement measurement)
        {
            string freq = GetRealFrequencyWithUnit(measurement);
            string wavelength = GetRealWavelengthWithUnit(measurement);
            return measurement.ItuChannel + "-" + freq + "-" + wavelength;
        }

        /// <summary>
        /// Returns the trace length after the span start, in the report distance unit. Sample
        /// spacing is the distance between positions of samples 0 and 1, and the count runs from
        /// the first point to the last sample. For example, 10000 samples, span start at index 200,
        /// 0.5 m spacing and km units give 9800 × 0.5 / 1000 = 4.9.
        /// </summary>
        public static double GetMaxValue(SinglePulseTrace markerTrace)
        {
            double sampleInfo = markerTrace.ConvertSampleIndexToPosition(1) - markerTrace.ConvertSampleIndexToPosition(0);
            double conversionFactor = TransformValueToMeters(1, ServiceRepository.ReportSettings.DistanceUnit);
            return (markerTrace.Samples.Length - GetFirstPoint(markerTrace)) * sampleInfo / conversionFactor;
        }

        /// <summary>
        /// The span start event's CursorAIndex is used as the first sample; when the event table
        /// has no span start, the count starts at sample 0.
        /// </summary>
        public static int GetFirstPoint(SinglePulseTrace singleTrace)
        {
            int firstpoint = 0;
            if (singleTrace.EventTable.SpanStartEvent != null)
            {
                firstpoint = singleTrace.EventTable.SpanStartEvent.CursorAIndex;
            }
            return firstpoint;
        }

        /// <summary>
        /// Matches only these four exact, case-sensitive texts, so a variant such as "OTDR, BDR"
        /// with a space returns false.
        /// </summary>
        public static bool isOnlyOtdrOrBdrType(string selectedType)
        {
            bool bConsider;
            if (selectedType == "BDR" || selectedType == "OTDR" || selectedType == "OTDR,BDR" || selectedType == "BDR,OTDR")
            {
                bConsider = true;
            }
            else
            {
                bConsider = false;
            }
            return bConsider;
        }

        /// <summary>
        /// The trace must be a SinglePulseTrace, because GetRealFrequency and GetRealWavelength
        /// cast it directly. For example, 193.4e12 Hz, 1.55012e-6 m and channel "C34" give
        /// "C34-193.400 THz-1550.12 nm", with decimal separators from the current culture.
        /// </summary>
        public static string GetDwdmChannelName(Trace trace)
        {
            string freq = GetRealFrequency(trace);
            freq = string.IsNullOrEmpty(freq) ? string.Empty : freq + " " + Unit.THz;
            string wavelength = GetRealWavelength(trace);
            wavelength = string.IsNullOrEmpty(wavelength) ? string.Empty : wavelength + " " + Unit.nm;
            string itu = (trace as SinglePulseTrace)?.ChannelName + "-" + freq + "-" + wavelength;
            return itu;
        }
        /// <summary>
        /// Scans the measurement's event table and writes the minimum and maximum splice loss,
        /// connector loss and connector reflectance into the six optional PlugSpecificFields. Rows
        /// for the span start and span end events are skipped unless their inclusion flag is set.
        /// </summary>
        internal static void UpdateMeasurementWindowOptionalColumnsValue(IMeasurement measurement)
        {
            bool isSpanStart, isSpanEnd;
            // With isBdr true, a bidirectional measurement takes its flags from the
            // BidirectionalTrace, and a plain OTDR measurement from its single trace. File values
            // replace the OtdrProperties defaults only when UseCalculationThresholdsFromFile is
            // set.
            GetSpanStartEndValues(measurement, out isSpanStart, out isSpanEnd, true, false);

            // Positive infinity marks "no value yet". GetMinMax replaces it on the first parsed
            // value, and AppendUnit turns any infinity left over into an empty cell.
            double minSpliceLoss = double.PositiveInfinity;
            double maxSpliceLoss = double.PositiveInfinity;
            double minConnLoss = double.PositiveInfinity;
            double maxConnLoss = double.PositiveInfinity;
            double minConnRefl = double.PositiveInfinity;
            double maxConnRefl = double.PositiveInfinity;

            // Only the exact type "OTDR" uses the single-direction table; every other type,
            // including "BDR", reads the bidirectional table.
            DataTable dataTable = measurement.MeasurementType == "OTDR"
                ? measurement.MeasurementResultData["Measurement Events Table"]
                : measurement.MeasurementResultData["Bidirectional Measurement Events Table"];

            int spanStartIndex = -1;
            int spanEndIndex = -1;
            // For OTDR this finds the Event IDs flagged as span start and end. For other types it
            // sets 1 and the row count, so the first and last rows count as the span ends.
            GetSpanStartAndSpanEndPosition(ref spanStartIndex, ref spanEndIndex, measurement);
            if (dataTable != null)
            {
                for (int index = 0; index < dataTable.Rows.Count; index++)
                {
                    bool isReflective = false;

                    DataRow row = dataTable.Rows[index];
                    object eventObj = row["Event_Object"];
                    int eventId = (int)row["Event ID"];
                    // A row is kept unless it is the span start with start excluded, or the span
                    // end with end excluded. For example, with span IDs 1 and 6, start excluded
                    // and end included, event 1 is skipped and event 6 is counted.
                    if ((eventId != spanStartIndex || isSpanStart) && (eventId != spanEndIndex || isSpanEnd))
                    {
                        EventType eventType;
                        // The event object is tried as a BidirectionalPhysicalEvent first and
                        // otherwise cast to PhysicalEvent; an object of any other type makes that
                        // cast throw.
                        var physical = eventObj as BidirectionalPhysicalEvent;
                        if (physical != null)
                        {
                            eventType = physical.Type;
                        }
                        else
                        {
                            eventType = ((PhysicalEvent)eventObj).Type;
                        }
                        // Only EventType.Reflection counts as a connector. Every other type goes
                        // into the splice statistics and never into reflectance.
                        if (eventType == EventType.Reflection)
                        {
                            isReflective = true;
                        }

                        string tempLoss, tempRefl;
                        // OTDR rows carry loss under Resource.Loss, while bidirectional rows use
                        // "Avg. Loss"; both read reflectance from Resource.Reflectance.
                        if (measurement.MeasurementType == "OTDR")
                        {
                            tempLoss = System.Convert.ToString(row[Resource.Loss]);
                            tempRefl = System.Convert.ToString(row[Resource.Reflectance]);
                        }
                        else
                        {
                            tempLoss = System.Convert.ToString(row["Avg. Loss"]);
                            tempRefl = System.Convert.ToString(row[Resource.Reflectance]);
                        }

                        if (isReflective)
                        {
                            GetMinMax(ref minConnLoss, ref maxConnLoss, tempLoss);
                            GetMinMax(ref minConnRefl, ref maxConnRefl, tempRefl);
                        }
                        else
                        {
                            GetMinMax(ref minSpliceLoss, ref maxSpliceLoss, tempLoss);
                        }
                    }
                }
            }
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MinSpliceLoss"].Value = AppendUnit(minSpliceLoss, Resource.Loss);
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MaxSpliceLoss"].Value = AppendUnit(maxSpliceLoss, Resource.Loss);
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MinConnectorLoss"].Value = AppendUnit(minConnLoss, Resource.Loss);
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MaxConnectorLoss"].Value = AppendUnit(maxConnLoss, Resource.Loss);
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MinConnectorReflectance"].Value = AppendUnit(minConnRefl, Resource.Reflectance);
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MaxConnectorReflectance"].Value = AppendUnit(maxConnRefl, Resource.Reflectance);
        }

        /// <summary>
        /// For "BDR", the first entry of the bidirectional event table gives the position. Any
        /// other type is cast to SinglePulseTrace and uses its span start event, or NaN when there
        /// is none. The value then goes through Utilities.FormatNumber with argument 6.
        /// </summary>
        public static double GetSpanStartEventPosition(IMeasurement measurement)
        {
            double spanStartPosition = double.NaN;

            if (measurement.MeasurementType == "BDR")
            {
                spanStartPosition = ((BidirectionalTrace)measurement.MeasurementReaderObject).EventTable[0].Position;
            }
            else
            {
                PhysicalEvent spanStart = ((SinglePulseTrace)measurement.MeasurementReaderObject).EventTable.SpanStartEvent;
                if (spanStart != null)
                {
                    spanStartPosition = spanStart.Position;
                }
            }

            spanStartPosition = Ralsanex.FastReporter.Common.Utilities.FormatNumber(spanStartPosition, 6);
            return spanStartPosition;
        }
        /// <summary>
        /// BDR measurements resolve the end per direction; all other types use the single trace's
        /// span end or its spans length. The result then goes through Utilities.FormatNumber with
        /// argument 6, as the start position does.
        /// </summary>
        public static double GetSpanEndEventPosition(IMeasurement measurement, MeasurementDirection dir)
        {
            double spanEndPosition = double.NaN;

            if (measurement.MeasurementType == "BDR")
            {
                spanEndPosition = SetSpanEndPositionForBdrMeasurement(measurement, dir, spanEndPosition);
            }
            else
            {
                spanEndPosition = SetSpanEndPositionForOtdrMeasurement(measurement);
            }

            spanEndPosition = Ralsanex.FastReporter.Common.Utilities.FormatNumber(spanEndPosition, 6);
            return spanEndPosition;
        }

        private static double SetSpanEndPositionForOtdrMeasurement(IMeasurement measurement)
        {
            // Falls back to SpansLength when no span end event exists. A NaN result becomes
            // positive infinity, so this path never returns NaN.
            double positionValue = ((SinglePulseTrace)measurement.MeasurementReaderObject).EventTable.SpanEndEvent?.Position
                                   ?? ((SinglePulseTrace)measurement.MeasurementReaderObject).SpansLength;

            if (double.IsNaN(positionValue))
            {
                positionValue = double.PositiveInfinity;
            }

            return positionValue;
        }

        /// <summary>
        /// AB and BA read the span end of TraceAB or TraceBA. Any other direction, such as Bidir,
        /// scans the bidirectional event table backward for the last PhysicalEvent. If nothing is
        /// found, the caller's starting value, NaN from GetSpanEndEventPosition, is returned.
        /// </summary>
        private static double SetSpanEndPositionForBdrMeasurement(IMeasurement measurement, MeasurementDirection dir, double spanEndPosition)
        {
            switch (dir)
            {
                case MeasurementDirection.AB:
                    PhysicalEvent spanAb = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.EventTable.SpanEndEvent;
                    if (spanAb != null)
                    {
                        spanEndPosition = spanAb.Position;
                    }
                    break;
                case MeasurementDirection.BA:
                    PhysicalEvent spanBa = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.EventTable.SpanEndEvent;
                    if (spanBa != null)
                    {
                        spanEndPosition = spanBa.Position;
                    }
                    break;
                default:
                    for (int index = ((BidirectionalTrace)measurement.MeasurementReaderObject).EventTable.Count - 1; index >= 0; index--)
                    {
                        if (((BidirectionalTrace)measurement.MeasurementReaderObject).EventTable[index] is PhysicalEvent)
                        {
                            spanEndPosition = ((BidirectionalTrace)measurement.MeasurementReaderObject).EventTable[index].Position;
                            break;
                        }
                    }
                    break;
            }

            return spanEndPosition;
        }
        /// <summary>
        /// Takes the single trace itself, or the AB trace of a bidirectional one, and reads
        /// FiberCode from its UnitA when that is a ModuleInformation. Otherwise the code stays
        /// FiberCode.Unknown.
        /// </summary>
        public static string GetFiberCodeString(Measure measure)
        {
            FiberCode fibercode = FiberCode.Unknown;

            SinglePulseTrace sptrace = null;
            ModuleInformation moduleInformation = null;

            var spTrace = measure as SinglePulseTrace;
            if (spTrace != null)
            {
                sptrace = spTrace;
            }
            else
            {
                var trace = measure as BidirectionalTrace;
                if (trace != null)
                {
                    sptrace = trace.TraceAB as SinglePulseTrace;
                }
            }

            if (sptrace != null)
            {
                moduleInformation = sptrace.UnitA as ModuleInformation;
            }

            if (moduleInformation != null)
            {
                fibercode = moduleInformation.FiberCode;
            }

            // Each recognized code maps to a fixed text; Unknown and any code not listed fall
            // through to an empty string.
            if (fibercode == FiberCode.G652)
            {
                return "9 micron singlemode";
            }
            else if (fibercode == FiberCode.G653)
            {
                return "50 micron singlemode";
            }
            else if (fibercode == FiberCode.G654)
            {
                return "62.5 micron singlemode";
            }
            else if (fibercode == FiberCode.mm50XXX)
            {
                return "100 micron singlemode";
            }
            else if (fibercode == FiberCode.totalwave)
            {
                return "125 micron singlemode";
            }
            else if (fibercode == FiberCode.totalwave)
            {
                return "5 micron singlemode";
            }

            return string.Empty;
        }

        /// <summary>
        /// Gives a verdict for a fiber section's attenuation, or Unknown when no thresholds exist
        /// or the section is shorter than the minimum fiber section length.
        /// </summary>
        public static Verdict GetPassFailStatusForSection(IMeasurement selMeasure, double wavelength, double attenuation, double length, MeasurementDirection direction)
        {
            Verdict value = Verdict.Unknown;
            wavelength = Math.Round(wavelength, 0);
            ThresholdItemCollection tempthresholds = null;
            if (selMeasure != null && selMeasure.MeasurementThresholds != null)
            {
                tempthresholds = selMeasure.MeasurementThresholds;
                // For a bidirectional measurement, AB and BA swap in the per-direction collections
                // from OtdrThresholdOperations; any other direction keeps the measurement's own
                // collection.
                if (selMeasure.Direction == MeasurementDirection.Bidir)
                {
                    if (direction == MeasurementDirection.AB)
                    {
                        tempthresholds = OtdrThresholdOperations.GetMeasurementThresholdAb(selMeasure);
                    }
                    else if (direction == MeasurementDirection.BA)
                    {
                        tempthresholds = OtdrThresholdOperations.GetMeasurementThresholdBa(selMeasure);
                    }
                }
            }
            if (tempthresholds != null && length >= System.Convert.ToDouble(tempthresholds[Resource.MinimumFiberSectionLength].FailValue.DisplayValue))
            {
                // Rounding is half away from zero at the attenuation precision. For example, at
                // precision 2, 0.125 becomes 0.13 and not the banker's 0.12.
                double result = Math.Round(attenuation, OtdrProperties.AttenuationPrecisionValue, MidpointRounding.AwayFromZero);
                value = tempthresholds[Resource.FiberSectionAttenuation].GetVerdict(result);
            }
            return value;
        }

        /// <summary>
        /// Callers must pass the untranslated event names from
        /// GetEventNameStringWithOutMultiLingual. The reflective set resolves to "Launch Level",
        /// "Reflective" and "Echo", and splitters are matched by the literal "Spliter".
        /// </summary>
        public static Verdict GetPassFailStatus(IMeasurement selMeasure, double wavelength, bool isPhysicalEvent, string eventType, bool isLossValue, double currentValue, bool isBdr = false)
        {
            string launchLevel = GetEventNameStringWithOutMultiLingual(EventTypeName.LaunchLevelReflective);
            string postitivFault = GetEventNameStringWithOutMultiLingual(EventTypeName.ReflectiveFault);
            string echo = GetEventNameStringWithOutMultiLingual(EventTypeName.Echo);
            string echoReflect = GetEventNameStringWithOutMultiLingual(EventTypeName.ReflectiveFault);

            Verdict value = Verdict.Unknown;
            wavelength = Math.Round(wavelength, 0);
            var isReflectiveEvent = (eventType == launchLevel) || (eventType == postitivFault) || (eventType == echo) || (eventType == echoReflect);

            ThresholdItemCollection tempthresholds = null;
            // A null measurement or a null threshold collection leaves the verdict Unknown.
            if (selMeasure != null && selMeasure.MeasurementThresholds != null)
            {
                tempthresholds = selMeasure.MeasurementThresholds;
            }

            if (tempthresholds != null)
            {
                double result;
                if (isPhysicalEvent)
                {
                    // Splitter loss and reflectance have their own thresholds; isBdr plays no part
                    // here.
                    if (eventType == "Spliter")
                    {
                        if (isLossValue)
                        {
                            result = Math.Round(currentValue, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero);
                            value = tempthresholds[Resource.SplitterLoss].GetVerdict(result);
                        }
                        else
                        {
                            result = Math.Round(currentValue, OtdrProperties.ReflectancePrecisionValue, MidpointRounding.AwayFromZero);
                            value = tempthresholds[Resource.ReflectanceThreshold].GetVerdict(result);
                        }
                    }
                    else if (isReflectiveEvent)
                    {
                        // For reflective events, loss uses the bidirectional or single-direction
                        // connector threshold chosen by isBdr, and reflectance uses the shared
                        // reflectance threshold. For example, -45.678 at precision 1 is checked as
                        // -45.7.
                        if (isLossValue)
                        {
                            result = Math.Round(currentValue, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero);
                            value = isBdr ? tempthresholds[Resource.BidirConnectorLoss].GetVerdict(result) : tempthresholds[Resource.UniDirConnectorLoss].GetVerdict(result);
                        }
                        else
                        {
                            result = Math.Round(currentValue, OtdrProperties.ReflectancePrecisionValue, MidpointRounding.AwayFromZero);
                            value = tempthresholds[Resource.ReflectanceThreshold].GetVerdict(result);
                        }
                    }
                    else
                    {
                        // Any other physical event is judged as a splice on loss, whatever
                        // isLossValue says.
                        result = Math.Round(currentValue, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero);
                        value = isBdr ? tempthresholds[Resource.BidirSpliceLoss].GetVerdict(result) : tempthresholds[Resource.UniDirSpliceLoss].GetVerdict(result);
                    }
                }
                else
                {
                    // Values that are not physical events are judged as fiber section attenuation
                    // at the attenuation precision.
                    result = Math.Round(currentValue, OtdrProperties.AttenuationPrecisionValue, MidpointRounding.AwayFromZero);
                    value = tempthresholds[Resource.FiberSectionAttenuation].GetVerdict(result);
                }
            }
            return value;
        }

        /// <summary>
        /// True only for ReflectiveFault, MergedReflective, Echo and PossibleEcho. Both launch
        /// level kinds return false.
        /// </summary>
        public static bool IsReflectiveEvent(EventTypeName eventType)
        {
            bool isReflectiveEvent;
            if (eventType == EventTypeName.ReflectiveFault || eventType == EventTypeName.MergedReflective ||
                eventType == EventTypeName.Echo || eventType == EventTypeName.PossibleEcho)
            {
                isReflectiveEvent = true;
            }
            else
            {
                isReflectiveEvent = false;
            }
            return isReflectiveEvent;
        }

        /// <summary>
        /// Returns the maximum splice loss with the span start and end events left out, formatted
        /// at the loss precision. A measure that is neither trace type yields NaN's text in the
        /// current culture.
        /// </summary>
        public static string GetMaxSpliceLossWithSpans(Measure trace)
        {
            double maxSpliceLoss = double.NaN;

            bool isSpanStart;
            bool isSpanEnd;

            var singleTrace = trace as SinglePulseTrace;
            if (singleTrace != null)
            {
                isSpanStart = singleTrace.IncludeSpanStart;
                isSpanEnd = singleTrace.IncludeSpanEnd;

                // Clears the trace's own inclusion flags so MaximumSpliceLoss skips the span ends,
                // then writes the saved flags back, leaving the trace's settings as they were.
                singleTrace.IncludeSpanStart = false;
                singleTrace.IncludeSpanEnd = false;
                maxSpliceLoss = singleTrace.MaximumSpliceLoss;

                singleTrace.IncludeSpanStart = isSpanStart;
                singleTrace.IncludeSpanEnd = isSpanEnd;
            }
            else
            {
                var bidirTrace = trace as BidirectionalTrace;
                if (bidirTrace != null)
                {
                    isSpanStart = bidirTrace.IncludeSpanStart;
                    isSpanEnd = bidirTrace.IncludeSpanEnd;

                    // For the bidirectional case, the exclusion is set on a separate
                    // BidirectionalTraceMeasurements object wrapping the trace, not on the trace
                    // itself.
                    var bidirectionalTraceMeasurements = new BidirectionalTraceMeasurements
                                                             {
                                                                 Trace = bidirTrace,
                                                                 IncludeSpanStart = false,
                                                                 IncludeSpanEnd = false
                                                             };
                    maxSpliceLoss = bidirectionalTraceMeasurements.MaximumSpliceLoss;
                    bidirTrace.IncludeSpanStart = isSpanStart;
                    bidirTrace.IncludeSpanEnd = isSpanEnd;
                }
            }

            return maxSpliceLoss.ToString("F" + OtdrProperties.LossPrecisionValue);
        }

        /// <summary>
        /// Counts the rows from GetRequiredRowsForLossAndReflectance whose normalized type equals
        /// eventType. Passing NonReflectiveFault or ReflectiveFault counts those groups; passing
        /// Unknown counts every row outside both groups.
        /// </summary>
        public static int GetEventCountByType(IMeasurement measurement, MeasurementDirection measDir, EventTypeName eventType)
        {
            int count = 0;
            List<DataRow> requiredRows = GetRequiredRowsForLossAndReflectance(measurement, measDir);

            foreach (DataRow row in requiredRows)
            {
                if (IsEventTypeReflectiveOrNonReflective((EventTypeName)row["Event Type"]) == eventType)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Folds detailed types into two groups: launch level non-reflective, positive and
        /// non-reflective go to NonReflectiveFault, and reflective launch level, echoes and
        /// reflective go to ReflectiveFault. Every other type, such as splitter, coupler or merged,
        /// maps to Unknown.
        /// </summary>
        public static EventTypeName IsEventTypeReflectiveOrNonReflective(EventTypeName eventTypeName)
        {
            var returnValue = EventTypeName.Unknown;
            switch (eventTypeName)
            {
                case EventTypeName.LaunchLevelNonReflective:
                case EventTypeName.PositiveFault:
                case EventTypeName.NonReflectiveFault:
                    returnValue = EventTypeName.NonReflectiveFault;
                    break;

                case EventTypeName.LaunchLevelReflective:
                case EventTypeName.PossibleEcho:
                case EventTypeName.Echo:

                case EventTypeName.ReflectiveFault:
                    returnValue = EventTypeName.ReflectiveFault;
                    break;

                default:
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the event rows between the span ends, treating Event ID n as row index n-1. If
        /// either span ID is not found it returns an empty list, because a -1 ID drives an index
        /// below zero.
        /// </summary>
        private static List<DataRow> GetRequiredRowsForLossAndReflectance(IMeasurement measurement, MeasurementDirection measDir)
        {
            bool isSpanStart, isSpanEnd;
            GetSpanStartEndValues(measurement, out isSpanStart, out isSpanEnd, true, false);

            int startId = -1;
            int endId = -1;
            GetSpanStartAndSpanEndPosition(ref startId, ref endId, measurement, measDir);
            int eventStartId, eventEndId;
            List<DataRow> requiredRows = new List<DataRow>();

            // The four cases widen or narrow the span by its end rows. For example, with start 1
            // and end 6, both included gives rows 0–5, and neither gives rows 1–4, which are
            // events 2 to 5.
            if (isSpanStart & isSpanEnd)
            {
                eventStartId = startId - 1;
                eventEndId = endId - 1;
            }
            else if (!isSpanStart & isSpanEnd)
            {
                eventStartId = startId;
                eventEndId = endId - 1;
            }
            else if (isSpanStart)
            {
                eventStartId = startId - 1;
                eventEndId = endId - 2;
            }
            else
            {
                eventStartId = startId;
                eventEndId = endId - 2;
            }

            if (eventStartId >= 0 && eventEndId >= 0)
            {
                for (int index = eventStartId; index <= eventEndId; index++)
                {
                    // The table is chosen for each row: OTDR uses its single table, and other
                    // types use the A-to-B, B-to-A or bidirectional table according to measDir.
                    if (measurement.MeasurementType == "OTDR")
                    {
                        requiredRows.Add(measurement.MeasurementResultData["Measurement Events Table"].Rows[index]);
                    }
                    else if (measDir == MeasurementDirection.AB)
                    {
                        requiredRows.Add(measurement.MeasurementResultData["Trace A To B Measurement Events Table"].Rows[index]);
                    }
                    else if (measDir == MeasurementDirection.BA)
                    {
                        requiredRows.Add(measurement.MeasurementResultData["Trace B To A Measurement Events Table"].Rows[index]);
                    }
                    else
                    {
                        requiredRows.Add(measurement.MeasurementResultData["Bidirectional Measurement Events Table"].Rows[index]);
                    }
                }
            }

            return requiredRows;
        }

        /// <summary>
        /// The result is a first line "(wavelength)" followed by the "; "-separated identifiers,
        /// one per line, joined with "\r\n". For example, "A; B" gives "(&lt;wavelength&gt;)", a
        /// newline, then "A\r\nB".
        /// </summary>
        public static StringBuilder GetFinalIdentifierPerMeasurement(IMeasurement measurement)
        {
            List<string> tempIdentifierList = new List<string>(measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue.Split(new[] { "; " }, StringSplitOptions.None));
            StringBuilder finalIdentifier = new StringBuilder(string.Empty);

            BuildFinalIdentifier(measurement, finalIdentifier);

            foreach (string subIdentifier in tempIdentifierList)
            {
                finalIdentifier.Append(subIdentifier);
                // A newline goes after each identifier whose first occurrence is not in the last
                // list position.
                if (tempIdentifierList.IndexOf(subIdentifier) != tempIdentifierList.Count - 1)
                {
                    finalIdentifier.Append("\r\n");
                }
            }

            return finalIdentifier;
        }

        private static void BuildFinalIdentifier(IMeasurement measurement, StringBuilder finalIdentifier)
        {
            // Reads the Summary data, TestParameter group, "Wavelength" display value; AppendLine
            // ends the line with Environment.NewLine.
            finalIdentifier.AppendLine("(" + measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Wavelength"].DisplayValue + ")");
        }

        /// <summary>
        /// The ref arguments are only written when a match is found, so callers seed them with -1
        /// to detect a missing span end.
        /// </summary>
        public static void GetSpanStartAndSpanEndPosition(ref int spanStartIndex, ref int spanEndIndex, IMeasurement measurement)
        {
            DataTable eventTable;
            if (measurement.MeasurementType == "OTDR")
            {
                eventTable = measurement.MeasurementResultData["Measurement Events Table"];
                foreach (DataRow row in eventTable.Rows)
                {
                    // The Span_Type text is parsed as EventStatus flags and tested bitwise. If
                    // several rows carry a flag, the last row scanned wins.
                    EventStatus status = (EventStatus)Enum.Parse(typeof(EventStatus), row[Resource.Span_Type].ToString());
                    if ((status & EventStatus.SpanStart) == EventStatus.SpanStart)
                    {
                        spanStartIndex = (int)row["Event ID"];
                    }
                    if ((status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                    {
                        spanEndIndex = (int)row["Event ID"];
                    }
                }
            }
            else
            {
                // Bidirectional tables have no span flags here: the span is taken as Event ID 1
                // through the row count.
                eventTable = measurement.MeasurementResultData["Bidirectional Measurement Events Table"];
                spanStartIndex = 1;
                spanEndIndex = eventTable.Rows.Count;
            }
        }

        /// <summary>
        /// Precedence is launch level, then coupler (only when checkCoupler is set), then splitter,
        /// then the event type. For example, status LaunchLevel|Splitter with type Reflection gives
        /// LaunchLevelReflective, and CouplerPort with checkCoupler false and NegativeSplice gives
        /// NonReflectiveFault.
        /// </summary>
        public static EventTypeName GetEventName(EventStatus eventStatus, EventType eventType, bool checkCoupler)
        {
            if ((eventStatus & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
            {
                if (eventType == EventType.Reflection)
                {
                    return EventTypeName.LaunchLevelReflective;
                }
                return EventTypeName.LaunchLevelNonReflective;
            }
            if (checkCoupler && ((eventStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort))
            {
                return EventTypeName.Coupler;
            }
            if ((eventStatus & EventStatus.Splitter) == EventStatus.Splitter)
            {
                return EventTypeName.Splitter;
            }
            switch (eventType)
            {
                case EventType.PositiveSplice:
                    return EventTypeName.PositiveFault;
                case EventType.NegativeSplice:
                    return EventTypeName.NonReflectiveFault;
                case EventType.Reflection:
                    // PossibleEcho is tested before Echo, so a reflection carrying both flags is
                    // reported as a possible echo.
                    if ((eventStatus & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
                    {
                        return EventTypeName.PossibleEcho;
                    }
                    else if ((eventStatus & EventStatus.Echo) == EventStatus.Echo)
                    {
                        return EventTypeName.Echo;
                    }
                    else
                    {
                        return EventTypeName.ReflectiveFault;
                    }
                case EventType.EndOfAnalysis:
                    return EventTypeName.EndOfAnalysis;
                case EventType.ContinuousFiber:
                    return EventTypeName.ContinuousFiber;
                default:
                    return EventTypeName.Unknown;
            }
        }
        /// <summary>
        /// Returns translated resource text. Several types share one text: both launch levels,
        /// non-reflective with merged non-reflective, and possible echo with reflective and merged
        /// reflective. Unknown and unlisted types give an empty string.
        /// </summary>
        public static string GetEventNameString(EventTypeName type)
        {
            string name;
            switch (type)
            {
                case EventTypeName.LaunchLevelReflective:
                case EventTypeName.LaunchLevelNonReflective:
                    name = Resource.LaunchLevel;
                    break;
                case EventTypeName.PositiveFault:
                    name = Resource.PositiveFault;
                    break;
                case EventTypeName.NonReflectiveFault:
                case EventTypeName.MergedNonReflective:
                    name = Resource.NonReflectiveFault;
                    break;
                case EventTypeName.PossibleEcho:
                case EventTypeName.ReflectiveFault:
                case EventTypeName.MergedReflective:
                    name = Resource.ReflectiveFault;
                    break;
                case EventTypeName.Merged:
                    name = Resource.Merged;
                    break;
                case EventTypeName.Echo:
                    name = Resource.Echo;
                    break;
                case EventTypeName.EndOfAnalysis:
                    name = Resource.EndOfAnalysis;
                    break;
                case EventTypeName.ContinuousFiber:
                    name = Resource.ContinuousFiber;
                    break;
                case EventTypeName.Coupler:
                    name = Resource.Coupler;
                    break;
                case EventTypeName.Splitter:
                    name = Resource.Splitter;
                    break;
                case EventTypeName.Unknown:
                    name = string.Empty;
                    break;
                default:
                    name = string.Empty;
                    break;
            }
            return name;
        }

        /// <summary>
        /// Builds one combined threshold for a merged event by summing the fail and warning limits
        /// of each contributing sub-event's category. The merged event's loss is checked against
        /// that sum, and for reflectance the largest sub-event reflectance is checked against the
        /// reflectance threshold.
        /// </summary>
        public static Verdict GetPassFailStatusForMergedEvent(ThresholdItemCollection thresholds, double wavelength, Ralsanex.Otdr.PhysicalEvent mergedEvent, bool isLossValue = false, bool isBdr = false)
        {
            Verdict value = Verdict.Unknown;
            wavelength = Math.Round(wavelength, 0);
            double currentReflenctance = Double.NaN;
            bool isReflectiveEventExists = false;
            bool isNonReflectiveEventExists = false;
            bool isSpliterEventExists = false;
            bool isApplyEventExists = false;
            ThresholdItem iThresholdItem = null;
            // With null or empty thresholds, the verdict stays Unknown.
            if (thresholds != null && thresholds.Count > 0)
            {
                // The first contributing sub-event's item is taken through Clone, and each later
                // contribution is added to that item's FailValue and WarningValue.
                foreach (SubEvent subEvent in mergedEvent.SubEvents)
                {
                    // Sub-event names are the translated ones, so they are compared with the
                    // translated static names and with Resource.Splitter.
                    string strEventType = GetEventNameString(GetEventName(subEvent.Status, subEvent.Type, true));
                    // A splitter sets both the splitter and the reflective flags and always
                    // contributes splitter loss, whatever its IsApply. For example, two splitters
                    // with fail 3.5 and warning 3.0 sum to fail 7.0 and warning 6.0.
                    if (strEventType == Resource.Splitter)
                    {
                        isSpliterEventExists = true;
                        isReflectiveEventExists = true;
                        if (iThresholdItem == null)
                        {
                            iThresholdItem = thresholds[Resource.SplitterLoss].Clone();
                        }
                        else
                        {
                            iThresholdItem.FailValue.Value = (double)iThresholdItem.FailValue.Value + (double)thresholds[Resource.SplitterLoss].FailValue.Value;
                            iThresholdItem.WarningValue.Value = (double)iThresholdItem.WarningValue.Value + (double)thresholds[Resource.SplitterLoss].WarningValue.Value;
                        }
                    }
                    else if (strEventType == LaunchLevel ||
                             strEventType == PossibleEcho ||
                             strEventType == Echo ||
                             strEventType == Reflective)
                    {
                        isReflectiveEventExists = true;

                        if (isBdr)
                        {
                            if ((bool)thresholds[Resource.BidirConnectorLoss].IsApply.Value)
                            {
                                if (iThresholdItem == null)
                                {
                                    iThresholdItem = thresholds[Resource.BidirConnectorLoss].Clone();
                                }
                                else
                                {
                                    iThresholdItem.FailValue.Value = (double)iThresholdItem.FailValue.Value + (double)thresholds[Resource.BidirConnectorLoss].FailValue.Value;
                                    iThresholdItem.WarningValue.Value = (double)iThresholdItem.WarningValue.Value + (double)thresholds[Resource.BidirConnectorLoss].WarningValue.Value;
                                }
                            }
                        }
                        else if ((bool)thresholds[Resource.UniDirConnectorLoss].IsApply.Value)
                        {
                            if (iThresholdItem == null)
                            {
                                iThresholdItem = thresholds[Resource.UniDirConnectorLoss].Clone();
                            }
                            else
                            {
                                iThresholdItem.FailValue.Value = (double)iThresholdItem.FailValue.Value + (double)thresholds[Resource.UniDirConnectorLoss].FailValue.Value;
                                iThresholdItem.WarningValue.Value = (double)iThresholdItem.WarningValue.Value + (double)thresholds[Resource.UniDirConnectorLoss].WarningValue.Value;
                            }
                        }
                    }
                    else
                    {
                        isNonReflectiveEventExists = true;
                        if (isBdr)
                        {
                            if ((bool)thresholds[Resource.BidirSpliceLoss].IsApply.Value)
                            {
                                if (iThresholdItem == null)
                                {
                                    iThresholdItem = thresholds[Resource.BidirSpliceLoss].Clone();
                                }
                                else
                                {
                                    iThresholdItem.FailValue.Value = (double)iThresholdItem.FailValue.Value + (double)thresholds[Resource.BidirSpliceLoss].FailValue.Value;
                                    iThresholdItem.WarningValue.Value = (double)iThresholdItem.WarningValue.Value + (double)thresholds[Resource.BidirSpliceLoss].WarningValue.Value;
                                }
                            }
                        }
                        else if ((bool)thresholds[Resource.UniDirSpliceLoss].IsApply.Value)
                        {
                            if (iThresholdItem == null)
                            {
                                iThresholdItem = thresholds[Resource.UniDirSpliceLoss].Clone();
                            }
                            else
                            {
                                iThresholdItem.FailValue.Value = (double)iThresholdItem.FailValue.Value + (double)thresholds[Resource.UniDirSpliceLoss].FailValue.Value;
                                iThresholdItem.WarningValue.Value = (double)iThresholdItem.WarningValue.Value + (double)thresholds[Resource.UniDirSpliceLoss].WarningValue.Value;
                            }
                        }
                    }

                    // Reflectance keeps the maximum over the sub-events. The NaN start is detected
                    // by comparing text, so the first real value seeds it, and any later NaN loses
                    // every greater-than test.
                    if (!isLossValue)
                    {
                        if (currentReflenctance.ToString() == double.NaN.ToString())
                        {
                            currentReflenctance = subEvent.Reflectance;
                        }
                        else if (subEvent.Reflectance > currentReflenctance)
                        {
                            currentReflenctance = subEvent.Reflectance;
                        }
                    }
                }

                // Records whether the splice-loss threshold for the chosen direction applies; the
                // loss verdict consults it further down.
                bool isCheckThresholdApply;
                if (isBdr)
                {
                    isCheckThresholdApply = (bool)thresholds[Resource.BidirSpliceLoss].IsApply.Value;
                }
                else
                {
                    isCheckThresholdApply = (bool)thresholds[Resource.UniDirSpliceLoss].IsApply.Value;
                }

                // A merged event flagged as a coupler port is never judged and returns Unknown.
                if ((mergedEvent.Status & EventStatus.CouplerPort) == EventStatus.CouplerPort)
                {
                    isApplyEventExists = false;
                }
                else if (isLossValue)
                {
                    if (isReflectiveEventExists && (bool)thresholds[isBdr ? Resource.BidirConnectorLoss : Resource.UniDirConnectorLoss].IsApply.Value)
                    {
                        isApplyEventExists = true;
                    }

                    if (isApplyEventExists && isSpliterEventExists && (bool)thresholds[Resource.SplitterLoss].IsApply.Value)
                    {
                        isApplyEventExists = true;
                    }

                    if (isApplyEventExists && isNonReflectiveEventExists && isCheckThresholdApply)
                    {
                        isApplyEventExists = true;
                    }
                }
                else
                {
                    // For reflectance, a verdict needs a reflective or splitter sub-event and an
                    // applied reflectance threshold.
                    if (isReflectiveEventExists && (bool)thresholds[Resource.ReflectanceThreshold].IsApply.Value)
                    {
                        isApplyEventExists = true;
                    }
                }

                if (isApplyEventExists)
                {
                    if (isLossValue)
                    {
                        // The merged event's total loss is rounded half away from zero at the loss
                        // precision and checked against the summed item.
                        value = iThresholdItem.GetVerdict(Math.Round(mergedEvent.Loss, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero));
                        // A Fail verdict always stands. Any other verdict is reset to Unknown when
                        // splice loss applies but connector loss does not for the chosen
                        // direction.
                        if (value != Verdict.Fail)
                        {
                            if (isCheckThresholdApply)
                            {
                                if (isBdr)
                                {
                                    if (!(bool)thresholds[Resource.BidirConnectorLoss].IsApply.Value)
                                    {
                                        value = Verdict.Unknown;
                                    }
                                }
                                else
                                {
                                    if (!(bool)thresholds[Resource.UniDirConnectorLoss].IsApply.Value)
                                    {
                                        value = Verdict.Unknown;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if ((bool)thresholds[Resource.ReflectanceThreshold].IsApply.Value)
                        {
                            value = thresholds[Resource.ReflectanceThreshold].GetVerdict(Math.Round(currentReflenctance, OtdrProperties.ReflectancePrecisionValue, MidpointRounding.AwayFromZero));
                        }
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Gives fixed English names for the string comparisons in GetPassFailStatus and
        /// GetPassFailStatusForEvent. PossibleEcho and ReflectiveFault both give "Reflective", all
        /// merged kinds give "Merged Events", and the splitter spelling "Spliter" must stay in step
        /// with the literal used in GetPassFailStatus.
        /// </summary>
        internal static string GetEventNameStringWithOutMultiLingual(EventTypeName eventTypeName)
        {
            string name;
            switch (eventTypeName)
            {
                case EventTypeName.LaunchLevelReflective:
                    name = "Launch Level";
                    break;
                case EventTypeName.LaunchLevelNonReflective:
                    name = "Launch Level";
                    break;
                case EventTypeName.PositiveFault:
                    name = "Positive";
                    break;
                case EventTypeName.NonReflectiveFault:
                    name = "Non-Reflective";
                    break;
                case EventTypeName.PossibleEcho:
                    name = "Reflective";
                    break;
                case EventTypeName.Echo:
                    name = "Echo";
                    break;
                case EventTypeName.ReflectiveFault:
                    name = "Reflective";
                    break;
                case EventTypeName.EndOfAnalysis:
                    name = "End of Analysis";
                    break;
                case EventTypeName.ContinuousFiber:
                    name = "Continuous Fiber";
                    break;
                case EventTypeName.Coupler:
                    name = "Coupler";
                    break;
                case EventTypeName.Splitter:
                    name = "Spliter";
                    break;
                case EventTypeName.Merged:
                case EventTypeName.MergedReflective:
                case EventTypeName.MergedNonReflective:
                    name = "Merged Events";
                    break;
                case EventTypeName.Unknown:
                    name = string.Empty;
                    break;
                default:
                    name = string.Empty;
                    break;
            }
            return name;
        }

        /// <summary>
        /// Works like GetPassFailStatus, but picks thresholds per direction and chooses
        /// bidirectional or single-direction limits from the directions rather than a flag. Event
        /// names must be the untranslated ones, and anything neither splitter nor reflective is
        /// judged as splice loss.
        /// </summary>
        public static Verdict GetPassFailStatusForEvent(IMeasurement selMeasure, double wavelength, string eventType, bool isLossValue, double currentValue, MeasurementDirection direction)
        {
            string launchLevel = GetEventNameStringWithOutMultiLingual(EventTypeName.LaunchLevelReflective);
            string postitivFault = GetEventNameStringWithOutMultiLingual(EventTypeName.ReflectiveFault);
            string echo = GetEventNameStringWithOutMultiLingual(EventTypeName.Echo);
            string echoReflect = GetEventNameStringWithOutMultiLingual(EventTypeName.ReflectiveFault);
            string spliter = GetEventNameStringWithOutMultiLingual(EventTypeName.Splitter);

            Verdict value = Verdict.Unknown;
            wavelength = Math.Round(wavelength, 0);
            var isReflectiveEvent = (eventType == launchLevel) || (eventType == postitivFault) || (eventType == echo) || (eventType == echoReflect);

            var thresholds = GetThresholdItemCollection(selMeasure, direction);

            if (thresholds != null)
            {
                if (eventType == spliter)
                {
                    value = GetStatusForSplitterEvents(isLossValue, currentValue, thresholds);
                }
                else if (isReflectiveEvent)
                {
                    value = GetStatusForReflectiveEvents(selMeasure, isLossValue, currentValue, direction, thresholds);
                }
                else
                {
                    value = GetStatusForNonReflectiveEvents(selMeasure, currentValue, direction, thresholds);
                }
            }
            return value;
        }

        /// <summary>
        /// For a bidirectional measurement, AB and BA get per-direction collections from
        /// OtdrThresholdOperations. Otherwise, or for other directions, the measurement's own
        /// collection is used; null means no verdict.
        /// </summary>
        private static ThresholdItemCollection GetThresholdItemCollection(IMeasurement selMeasure, MeasurementDirection direction)
        {
            ThresholdItemCollection tempthresholds = null;
            if (selMeasure != null && selMeasure.MeasurementThresholds != null)
            {
                tempthresholds = selMeasure.MeasurementThresholds;
                if (selMeasure.Direction == MeasurementDirection.Bidir)
                {
                    if (direction == MeasurementDirection.AB)
                    {
                        tempthresholds = OtdrThresholdOperations.GetMeasurementThresholdAb(selMeasure);
                    }
                    else if (direction == MeasurementDirection.BA)
                    {
                        tempthresholds = OtdrThresholdOperations.GetMeasurementThresholdBa(selMeasure);
                    }
                }
            }
            return tempthresholds;
        }

        /// <summary>
        /// If any selected measurement is an AxsMeasurement, no measurement's columns are updated.
        /// SelectedMeasurements must be non-null, because LINQ's Any throws on null.
        /// </summary>
        public static void UpdateMeasurementWindowForOptionalColumns()
        {
            if (SelectedMeasurements.Any(measurement => measurement is AxsMeasurement))
            {
                return;
            }

            foreach (IMeasurement measurement in SelectedMeasurements)
            {
                UpdateMeasurementWindowOptionalColumnsValue(measurement);
            }
        }

        /// <summary>
        /// Bidirectional splice limits are used only when the measurement is bidirectional and the
        /// requested direction is Bidir. An AB or BA request uses the single-direction item from
        /// its per-direction collection.
        /// </summary>
        private static Verdict GetStatusForNonReflectiveEvents(IMeasurement selMeasure, double currentValue, MeasurementDirection direction, ThresholdItemCollection thresholds)
        {
            Verdict value;
            double result = Math.Round(currentValue, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero);

            if ((selMeasure.Direction == MeasurementDirection.Bidir)
                && (direction == MeasurementDirection.Bidir || direction == MeasurementDirection.Bidir))
            {
                value = thresholds[Resource.BidirSpliceLoss].GetVerdict(result);
            }
            else
            {
                value = thresholds[Resource.UniDirSpliceLoss].GetVerdict(result);
            }
            return value;
        }

        /// <summary>
        /// Loss follows the same bidirectional-or-single-direction choice as splices. Reflectance
        /// always uses the shared reflectance threshold at the reflectance precision.
        /// </summary>
        private static Verdict GetStatusForReflectiveEvents(IMeasurement selMeasure, bool isLossValue, double currentValue, MeasurementDirection direction, ThresholdItemCollection thresholds)
        {
            double result;
            Verdict value;

            if (isLossValue)
            {
                result = Math.Round(currentValue, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero);
                if ((selMeasure.Direction == MeasurementDirection.Bidir)
                    && (direction == MeasurementDirection.Bidir || direction == MeasurementDirection.Bidir))
                {
                    value = thresholds[Resource.BidirConnectorLoss].GetVerdict(result);
                }
                else
                {
                    value = thresholds[Resource.UniDirConnectorLoss].GetVerdict(result);
                }
            }
            else
            {
                result = Math.Round(currentValue, OtdrProperties.ReflectancePrecisionValue, MidpointRounding.AwayFromZero);
                value = thresholds[Resource.ReflectanceThreshold].GetVerdict(result);
            }

            return value;
        }

        /// <summary>
        /// Splitters use the splitter loss item for loss and the shared reflectance item otherwise,
        /// with no direction choice.
        /// </summary>
        private static Verdict GetStatusForSplitterEvents(bool isLossValue, double currentValue, ThresholdItemCollection thresholds)
        {
            double result;
            Verdict value;
            if (isLossValue)
            {
                result = Math.Round(currentValue, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero);
                value = thresholds[Resource.SplitterLoss].GetVerdict(result);
            }
            else
            {
                result = Math.Round(currentValue, OtdrProperties.ReflectancePrecisionValue, MidpointRounding.AwayFromZero);
                value = thresholds[Resource.ReflectanceThreshold].GetVerdict(result);
            }
            return value;
        }

        /// <summary>
        /// Starts from the OtdrProperties defaults and replaces them with the trace's own flags
        /// only when UseCalculationThresholdsFromFile is set and a measurement is given.
        /// Measurement types other than the two cases below keep the defaults.
        /// </summary>
        public static void GetSpanStartEndValues(IMeasurement measurement, out bool includeSpanStartValue, out bool includeSpanEndValue, bool isBdr, bool traceAb = false)
        {
            includeSpanStartValue = OtdrProperties.IncludeSpanStartValues;
            includeSpanEndValue = OtdrProperties.IncludeSpanEndValues;

            if (!OtdrProperties.UseCalculationThresholdsFromFile)
            {
                return;
            }

            if (measurement == null)
            {
                return;
            }

            switch (measurement)
            {
                case OtdrMeasurement singleMeasurement:
                {
                    if (measurement.MeasurementReaderObject is SinglePulseTrace trace)
                    {
                        includeSpanStartValue = trace.IncludeSpanStart;
                        includeSpanEndValue = trace.IncludeSpanEnd;
                    }
                    break;
                }

                case BidirectionalMeasurement bidirMeasurement:
                {
                    // isBdr reads the averaged BidirectionalTrace. Otherwise traceAb picks TraceAB
                    // or TraceBA, and that pick is cast directly to SinglePulseTrace.
                    if (isBdr)
                    {
                        if (measurement.MeasurementReaderObject is BidirectionalTrace bidirTrace)
                        {
                            includeSpanStartValue = bidirTrace.IncludeSpanStart;
                            includeSpanEndValue = bidirTrace.IncludeSpanEnd;
                        }
                    }
                    else
                    {
                        SinglePulseTrace trace;
                        if (traceAb)
                        {
                            trace = (SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB;
                        }
                        else
                        {
                            trace = (SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA;
                        }

                        if (trace != null)
                        {
                            includeSpanStartValue = trace.IncludeSpanStart;
                            includeSpanEndValue = trace.IncludeSpanEnd;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Joins Identifiers2 and Identifiers3 with "; ", skipping empty values and a third
        /// identical to the second. For example, "A" and "B" give "A; B", and "A" and "A" give "A".
        /// </summary>
        public static string GetLocations(IMeasurement measurement)
        {
            string result = string.Empty;
            string tempIdentifier2 = measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers].Fields["Identifiers2"].DisplayValue;
            string tempIdentifier3 = measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers].Fields["Identifiers3"].DisplayValue;
            List<string> tempCollection = new List<string>();
            if (!string.IsNullOrEmpty(tempIdentifier2))
            {
                tempCollection.Add(tempIdentifier2);
            }
            if (!string.IsNullOrEmpty(tempIdentifier3) && !tempCollection.Contains(tempIdentifier3))
            {
                tempCollection.Add(tempIdentifier3);
            }
            foreach (string tempnewIdetifier in tempCollection)
            {
                result += tempnewIdetifier + "; ";
            }
            // Trim treats "; " as a set of characters, so it also removes leading and trailing
            // semicolons or spaces that belong to the identifiers themselves.
            result = result.Trim("; ".ToCharArray());
            return result;
        }

        public static StringBuilder GetTime(DateTime datetime, string fileType, string window)
        {
            StringBuilder time = new StringBuilder();
            IReportSettings reportSettings = ServiceRepository.ReportSettings;
            // ToLocalTime treats an Unspecified DateTime as UTC and leaves a Local one unchanged.
            var localDateTime = datetime.ToLocalTime();
            // The GMT offset is the one in force at the acquisition time, e.g. +02:00 in summer
            // for a UTC+1 zone with daylight saving.
            string temp = localZone.GetUtcOffset(localDateTime).ToString();
            // Only these three file types produce text; any other type returns an empty builder.
            if (fileType == "OTDR" || fileType == "BDR" || fileType == "JOB")
            {
                GetTimeFormatForOtdrFile(window, out time, reportSettings, localDateTime, temp);
            }
            return time;
        }

        private static void GetTimeFormatForOtdrFile(string window, out StringBuilder time, IReportSettings iReportSettings, DateTime localDateTime, string temp)
        {
            time = new StringBuilder();
            // Time formats other than the two handled leave the builder empty.
            switch (iReportSettings.TimeFormat)
            {
                case TimeFormat.LocalTime:
                    {
                        GetLocalTimeFormatForOtdrFile(window, time, iReportSettings, localDateTime, temp);
                        break;
                    }
                case TimeFormat.UniversalTime:
                    {
                        GetUniversalTimeFormatForOtdrFile(window, time, iReportSettings, localDateTime);
                        break;
                    }
            }
        }

        /// <summary>
        /// With the time difference shown, this writes the window's time text and then "
        /// (GMT±hh:mm)"; an unknown window name gets only that suffix. Without it, an unknown
        /// window gives nothing.
        /// </summary>
        private static void GetLocalTimeFormatForOtdrFile(string window, StringBuilder time, IReportSettings iReportSettings, DateTime localDateTime, string temp)
        {
            if (iReportSettings.ShowTimeDifference)
            {
                // Refreshes the cached zone when the system zone has changed; the offset text for
                // this call was already computed in GetTime.
                if (localZone.StandardName != TimeZone.CurrentTimeZone.StandardName)
                {
                    localZone = TimeZone.CurrentTimeZone;
                }

                switch (window)
                {
                    case "FILEWINDOW":
                        {
                            // Appending the DateTime itself uses its default ToString, the current
                            // culture's short date and long time, while the identification window
                            // shows the long time only.
                            time.Append(localDateTime);
                            break;
                        }

                    case "MEASUREMENTWINDOW":
                        {
                            time.Append(localDateTime);
                            break;
                        }

                    case "IDENTIFICATIONWINDOW":
                        {
                            time.Append(localDateTime.ToLongTimeString());
                            break;
                        }
                }
                time.Append(" ");
                time.Append("(");
                time.Append("GMT");
                // TimeSpan text such as "02:00:00" has no sign, so "+" is added and five
                // characters are kept, giving "+02:00". "-05:00:00" already carries its sign and
                // keeps six, giving "-05:00".
                if (!temp.Contains("-"))
                {
                    time.Append("+");
                    time.Append(temp.Substring(0, 5));
                }
                else
                {
                    time.Append(temp.Substring(0, 6));
                }
                time.Append(")");
            }
            else
            {
                if (window == "FILEWINDOW" || window == "MEASUREMENTWINDOW")
                {
                    time.Append(localDateTime);
                    return;
                }

                if (window == "IDENTIFICATIONWINDOW")
                {
                    time.Append(localDateTime.ToLongTimeString());
                }
            }
        }

        /// <summary>
        /// Mirrors the local formatter but converts the value to UTC and uses the fixed suffix "
        /// (UTC)" instead of a computed offset.
        /// </summary>
        private static void GetUniversalTimeFormatForOtdrFile(string window, StringBuilder time, IReportSettings iReportSettings, DateTime localDateTime)
        {
            if (iReportSettings.ShowTimeDifference)
            {
                switch (window)
                {
                    case "FILEWINDOW":
                        {
                            time.Append(localDateTime.ToUniversalTime());
                            break;
                        }

                    case "MEASUREMENTWINDOW":
                        {
                            time.Append(localDateTime.ToUniversalTime());
                            break;
                        }

                    case "IDENTIFICATIONWINDOW":
                        {
                            time.Append(localDateTime.ToUniversalTime().ToLongTimeString());
                            break;
                        }
                }
                time.Append(" ");
                time.Append("(");
                time.Append("UTC");
                time.Append(")");
            }
            else
            {
                if (window == "FILEWINDOW" || window == "MEASUREMENTWINDOW")
                {
                    time.Append(localDateTime.ToUniversalTime());
                    return;
                }

                if (window == "IDENTIFICATIONWINDOW")
                {
                    time.Append(localDateTime.ToUniversalTime().ToLongTimeString());
                }
            }
        }


        /// <summary>
        /// Builds text from the TimeSpan's Hours, Minutes and Seconds components, dropping zero
        /// parts and the trailing space, and returns "Real" when all are zero. For example,
        /// 00:05:30 gives "5 min 30 s" and 01:05:00 gives "1 hour 5 min".
        /// </summary>
        public static string GetTimeFormat(TimeSpan seconds)
        {
            string timestr;
            int hours = 0;
            int minutes = seconds.Minutes;

            if (minutes > 0)
            {
                hours = seconds.Hours;
            }

            int secs = seconds.Seconds % 60;

            if (hours > 0)
            {
                timestr = hours.ToString() + " hour ";
                if (minutes > 0)
                {
                    timestr = timestr + minutes.ToString() + " min ";
                }
                if (secs > 0)
                {
                    timestr = timestr + secs.ToString() + " s ";
                }
            }
            else if (minutes > 0)
            {
                timestr = minutes.ToString() + " min ";
                if (secs > 0)
                {
                    timestr = timestr + secs.ToString() + " s ";
                }
            }
            else if (secs > 0)
            {
                timestr = secs.ToString() + " s ";
            }
            else
            {
                timestr = "Real";
            }

            return timestr.TrimEnd(new char[] { ' ' });
        }

        /// <summary>
        /// Copies a ThresholdItemCollection into the BasicThreshold form a trace stores. Items are
        /// matched by name, and items with other names are ignored.
        /// </summary>
        public static void WriteThresholdsIntoBasicThreshold(ThresholdItemCollection objThresholdItemCollection, BasicThreshold objBasicThreshold, bool isBdrTrace)
        {
            if (objThresholdItemCollection.Count > 0)
            {
                //Get the Wavelength 
                if (objThresholdItemCollection[0].WaveLength.HasValue)
                {
                    objBasicThreshold.Wavelength = objThresholdItemCollection[0].WaveLength.Value;
                    // NominalWavelength comes from int.Parse of the wavelength's text, so the
                    // wavelength must format as a whole number.
                    objBasicThreshold.NominalWavelength = int.Parse(objThresholdItemCollection[0].WaveLength.Value.ToString());
                }
            }

            foreach (ThresholdItem objThresholdItem in objThresholdItemCollection)
            {
                // Each item's values go through text and back with the current culture.
                Ralsanex.Kernos.Threshold.ThresholdValue objThreholdValue = new ThresholdValue
                {
                    Applicable = bool.Parse(objThresholdItem.IsApply.Value.ToString()),
                    Fail = double.Parse(objThresholdItem.FailValue.Value.ToString()),
                    Warning = double.Parse(objThresholdItem.WarningValue.Value.ToString())
                };

                // Single-direction splice and connector items are written only for non-BDR traces
                // and the bidirectional ones only for BDR traces, so the item from the other mode
                // never overwrites the shared fields.
                if (objThresholdItem.Name.Equals(Resource.UniDirSpliceLoss) && !isBdrTrace)
                {
                    objBasicThreshold.SpliceLoss = objThreholdValue;
                }
                else if (objThresholdItem.Name.Equals(Resource.UniDirConnectorLoss) && !isBdrTrace)
                {
                    objBasicThreshold.ConnectorLoss = objThreholdValue;
                }
                else if (objThresholdItem.Name.Equals(Resource.BidirSpliceLoss) & isBdrTrace)
                {
                    objBasicThreshold.SpliceLoss = objThreholdValue;
                }
                else if (objThresholdItem.Name.Equals(Resource.BidirConnectorLoss) & isBdrTrace)
                {
                    objBasicThreshold.ConnectorLoss = objThreholdValue;
                }
                else if (objThresholdItem.Name.Equals(Resource.SplitterLoss))
                {
                    // Splitter loss is stored on the splitter type with ratio 2, which is created
                    // if missing; ReadSplitterThreshold reads the same ratio back.
                    SplitterThreshold objSplitterThershold = objBasicThreshold.SplitterTypes.FindByRatio(2);
                    if (objSplitterThershold == null)
                    {
                        objSplitterThershold = new SplitterThreshold { Ratio = 2 };
                        objBasicThreshold.SplitterTypes.Add(objSplitterThershold);
                    }
                    objSplitterThershold.Loss = objThreholdValue;
                }
                else if (objThresholdItem.Name.Equals(Resource.ReflectanceThreshold))
                {
                    objBasicThreshold.Reflectance = objThreholdValue;
                }
                else if (objThresholdItem.Name.Equals(Resource.FiberSectionAttenuation))
                {
                    // This division undoes the ×1000 that CreateThreshold applies to attenuation.
                    // For example, a grid value of 0.35 is stored as 0.00035.
                    objThreholdValue.Fail = objThreholdValue.Fail / 1000;
                    objThreholdValue.Warning = objThreholdValue.Warning / 1000;
                    objBasicThreshold.FiberSectionAttenuation = objThreholdValue;
                }
                else if (objThresholdItem.Name == Resource.MinimumFiberSectionLength)
                {
                    // Only the fail value is kept for the minimum section length, as a plain
                    // number.
                    objBasicThreshold.MinimumFiberSectionLength = objThreholdValue.Fail;
                }
                else if (objThresholdItem.Name.Equals(Resource.SpanLoss))
                {
                    objBasicThreshold.SpanLoss = objThreholdValue;
                }
                else if (objThresholdItem.Name.Equals(Resource.SpanLength))
                {
                    objBasicThreshold.SpanLength = objThreholdValue;
                }
                else if (objThresholdItem.Name.Equals(Resource.SpanORL))
                {
                    objBasicThreshold.SpanOrl = objThreholdValue;
                }
            }
        }

        /// <summary>
        /// Updates the running minimum and maximum with one cell's text after removing "&gt;". Text
        /// that fails to parse in the current culture, and infinite values, are ignored. For
        /// example, "0.12", "&gt;0.50" and "abc" give minimum 0.12 and maximum 0.50.
        /// </summary>
        private static void GetMinMax(ref double minValue, ref double maxValue, String value)
        {

            double val;
            if (double.TryParse(value.Replace(">", string.Empty), out val) && !double.IsInfinity(val))
            {
                // Infinity or NaN in a running value means nothing has been recorded yet, so the
                // first valid value sets both.
                if (double.IsInfinity(minValue) || double.IsNaN(minValue))
                {
                    minValue = val;
                }
                else if (minValue > val)
                {
                    minValue = val;
                }

                if (double.IsInfinity(maxValue) || double.IsNaN(maxValue))
                {
                    maxValue = val;
                }
                else if (maxValue < val)
                {
                    maxValue = val;
                }
            }
        }

        /// <summary>
        /// Finite values are formatted and given " dB", reflectance included. Positive infinity,
        /// meaning no data, becomes an empty string, and NaN or negative infinity are formatted
        /// without the unit.
        /// </summary>
        private static string AppendUnit(double value, string subHeader)
        {
            string result = string.Empty;
            if (!double.IsNaN(value) && !double.IsInfinity(value))
            {
                result = FormatValue(value, subHeader) + " dB";
            }
            else if (value != double.PositiveInfinity)
            {
                result = FormatValue(value, subHeader);
            }

            return result;
        }

        /// <summary>
        /// The value must be non-null. Its text has "&gt;" removed and is parsed in the current
        /// culture; a parse failure leaves 0, which is then printed at the chosen precision.
        /// </summary>
        public static string FormatValue(object value, string subHeader)
        {
            if (value.ToString() == string.Empty)
            {
                return value.ToString();
            }

            double doubleVal;
            int precision = 0;
            double.TryParse(value.ToString().Replace(">", string.Empty), out doubleVal);

            // Precision comes from an exact sub-header match, or from a contained header name when
            // merged details are shown in columns; a header matching nothing uses 0 decimals. For
            // example, ">0.25" under Resource.Loss with loss precision 3 gives "0.250".
            if (subHeader == Resource.Loss || (subHeader.Contains(Resource.Loss) && ServiceRepository.GetService<IColumnsVisibility>().MergeDetails))
            {
                precision = OtdrProperties.LossPrecisionValue;
            }
            else if (subHeader == Resource.Reflectance || (subHeader.Contains(Resource.Reflectance) && ServiceRepository.GetService<IColumnsVisibility>().MergeDetails))
            {
                precision = OtdrProperties.ReflectancePrecisionValue;
            }
            else if (subHeader == Resource.Attenuation)
            {
                precision = OtdrProperties.AttenuationPrecisionValue;
            }
            else if (subHeader == Resource.Position || (subHeader.Contains(Resource.PositionTitle) && ServiceRepository.GetService<IColumnsVisibility>().MergeDetails))
            {
                precision = OtdrProperties.DistanceAndLengthPrecisionValue;
            }
            else if (subHeader == Resource.Length)
            {
                precision = OtdrProperties.DistanceAndLengthPrecisionValue;
            }

            return doubleVal.ToString("F" + precision);
        }

        internal static IMeasurement GetAbMeasurementFromBdrFile(ITestFile file)
        {
            // Returns the first measurement with direction AB, or null when the file has none; the
            // BDR and average helpers below follow the same rule for their own direction.
            return file.Measurements.Find(measure => measure.Direction == MeasurementDirection.AB);
        }

        public static IMeasurement GetAverageMeasurementFromBdrFile(ITestFile file)
        {
            return file.Measurements.Find(measure => measure.Direction == MeasurementDirection.Bidir);
        }

        public static IMeasurement GetBdrAverageMeasurementFromBdrFileSelectedMeasurement(IMeasurement measurement)
        {
            return measurement.TestFile.Measurements.Find(measure => measure.Direction == MeasurementDirection.Bidir);

        }
        /// <summary>
        /// The date format follows the report's TimeFormat. Any other setting returns today's date
        /// instead of the argument.
        /// </summary>
        public static string GetDate(DateTime dateTime)
        {
            return GetDateFormatForDateFile(dateTime);
        }

        private static string GetDateFormatForDateFile(DateTime dateTime)
        {
            string date;
            switch (ServiceRepository.ReportSettings.TimeFormat)
            {
                case TimeFormat.LocalTime:
                    {
                        date = GetLocalDateFormatForOtdrFile(dateTime);
                        break;
                    }
                case TimeFormat.UniversalTime:
                    {
                        date = GetUniversalDateFormatForOtdrFile(dateTime);
                        break;
                    }
                default:
                    {
                        date = DateTime.Today.ToShortDateString();
                        break;
                    }
            }
            return date;
        }

        private static string GetUniversalDateFormatForOtdrFile(DateTime dateTime)
        {
            DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
            dateTime = dateTime.ToLocalTime();
            // The value goes to local time and back to UTC before printing, so an Unspecified or
            // Utc input shows its UTC short date.
            return dateTime.ToUniversalTime().ToShortDateString();
        }

        /// <summary>
        /// Converts the pulse to distance and rounds half away from zero to one decimal for pulses
        /// up to 5.0001 or from 1000 to below 5000, and to none otherwise. For example, 5 gives
        /// 0.5102 → 0.5, 10 gives 1.0204 → 1, and 2000 gives 204.08 → 204.1.
        /// </summary>
        public static double ConvertPulseToDistance(double pulse)
        {
            int decimalPoint;
            if (pulse < 1000)
            {
                decimalPoint = pulse <= 5.0001 ? 1 : 0;
            }
            else
            {
                decimalPoint = pulse < 5000 ? 1 : 0;
            }
            return Math.Round(ConvertTimeToDistance(pulse), decimalPoint, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Returns Pass only when the absolute Span ORL from the summary is below the parsed fail
        /// value, the item applies and the ORL is finite. Every other case returns Unknown, never
        /// Fail; for example, ORL 40.5 against 45 passes.
        /// </summary>
        public static Verdict GetOrlThresholdVerdict(IMeasurement measurement)
        {
            ThresholdItem orlItem = measurement.MeasurementThresholds[Resource.SpanORL];
            Verdict orlVerdict = Verdict.Unknown;
            double thresholdValue;
            double maxOrlValue = TrimValues(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue);
            // If the fail text does not parse, the threshold becomes 0 and no ORL can pass.
            double.TryParse(orlItem.FailValue.DisplayValue, out thresholdValue);
            if (Math.Abs(maxOrlValue) < thresholdValue && (bool)orlItem.IsApply.Value && !double.IsInfinity(maxOrlValue))
            {
                orlVerdict = Verdict.Pass;
            }
            return orlVerdict;
        }

        /// <summary>
        /// Turns a display value into a number: a "&lt;" prefix makes it negative and "&gt;" is
        /// dropped. For example, "&lt;40" gives -40 and "&gt;40" gives 40; text that still fails to
        /// parse gives 0.
        /// </summary>
        public static double TrimValues(string value)
        {
            double outVal;
            bool modified = false;
            if (value.Contains("<"))
            {
                value = value.Trim(new char[] { '<' });
                modified = true;
            }
            value = value.Trim(new char[] { '>' });
            if (modified)
            {
                value = "-" + value;
            }
            double.TryParse(value, out outVal);
            return outVal;
        }

        /// <summary>
        /// Returns 18 values in a fixed order, with the position as the only key: IOR minimum,
        /// maximum and current; RBS minimum, maximum and current; helix factor minimum, maximum and
        /// current; splice loss and reflectance limits with the current detection values; then
        /// end-of-fiber minimum, maximum and value.
        /// </summary>
        public static List<double> GetTestSettingsRangeValues(Trace trace)
        {
            List<double> rangeValues = new List<double>();

            PhysicalFiberCharacteristics fiber = trace.PhysicalFiberCharacteristics[0];
            FiberCode fibercode;
            // The current IOR, RBS and helix factor come from this newly constructed instance, not
            // from the trace's fiber characteristics.
            PhysicalFiberCharacteristics physicalFiberCharacteristics = new PhysicalFiberCharacteristics();
            // UnitA is cast directly to ModuleInformation; its fiber code is used only when the
            // trace has no fiber characteristics entry.
            ModuleInformation moduleInformation = (ModuleInformation)((Measure)trace).UnitA;
            if (fiber != null)
            {
                fibercode = fiber.FiberCode;
            }
            else
            {
                fibercode = moduleInformation.FiberCode;
            }
            Module7000Information module7000Information = moduleInformation as Module7000Information;
            // Module7000Information units with ModelNumber below 155 get the fixed IOR limits 1.3
            // and 1.7 instead of the static ones.
            if (module7000Information != null && module7000Information.ModelNumber < 155)
            {
                rangeValues.Add(1.3);
                rangeValues.Add(1.7);
            }
            else
            {
                rangeValues.Add(PhysicalFiberCharacteristics.MinimumIor);
                rangeValues.Add(PhysicalFiberCharacteristics.MaximumIor);
            }

            rangeValues.Add(physicalFiberCharacteristics.Ior);

            // G654 fiber takes its RBS range from G653 characteristics at the trace wavelength;
            // every other code uses its own.
            if (fibercode == FiberCode.G654)
            {
                rangeValues.Add(new PhysicalFiberCharacteristics(((SinglePulseTrace)trace).Wavelength, FiberCode.G653).GetMinimumRbs(((SinglePulseTrace)trace).Wavelength));
                rangeValues.Add(new PhysicalFiberCharacteristics(((SinglePulseTrace)trace).Wavelength, FiberCode.G653).GetMaximumRbs(((SinglePulseTrace)trace).Wavelength));
            }
            else
            {
                rangeValues.Add(new PhysicalFiberCharacteristics(((SinglePulseTrace)trace).Wavelength, fibercode).GetMinimumRbs(((SinglePulseTrace)trace).Wavelength));
                rangeValues.Add(new PhysicalFiberCharacteristics(((SinglePulseTrace)trace).Wavelength, fibercode).GetMaximumRbs(((SinglePulseTrace)trace).Wavelength));
            }
            rangeValues.Add(physicalFiberCharacteristics.Rbs);
            rangeValues.Add(PhysicalFiberCharacteristics.MinimumHelixFactor);
            rangeValues.Add(PhysicalFiberCharacteristics.MaximumHelixFactor);
            rangeValues.Add(physicalFiberCharacteristics.HelixFactor);
            rangeValues.Add(EventDetectionThresholds.MinimumSpliceLoss);
            rangeValues.Add(EventDetectionThresholds.MaximumSpliceLoss);
            rangeValues.Add(EventDetectionValues.SpliceLoss);
            rangeValues.Add(EventDetectionThresholds.MinimumReflectance);
            rangeValues.Add(EventDetectionThresholds.MaximumReflectance);
            rangeValues.Add(EventDetectionValues.Reflectance);

            GetEndOfFiberRangeValues(trace, rangeValues, fibercode);
            return rangeValues;
        }

        /// <summary>
        /// Appends the end-of-fiber limits and the value for this trace: 15.0 for break traces,
        /// otherwise 5.0 for G652 and 3.0 for any other code.
        /// </summary>
        private static void GetEndOfFiberRangeValues(Trace trace, List<double> rangeValues, FiberCode fiberCode)
        {
            rangeValues.Add(EventDetectionThresholds.MinimumEndOfFiber);
            rangeValues.Add(EventDetectionThresholds.MaximumEndOfFiber);
            if (((SinglePulseTrace)trace).TraceType == OtdrTraceType.BreakStart || ((SinglePulseTrace)trace).TraceType == OtdrTraceType.BreakContinue)
            {
                rangeValues.Add(15.0);
            }
            else
            {
                rangeValues.Add(fiberCode == FiberCode.G652 ? 5.0 : 3.0);
            }
        }

        private static double ConvertTimeToDistance(double time)
        {
            // For example, 10 gives 10 × 0.3 / 2.94 ≈ 1.0204.
            return time * 0.3 / 2.94;
        }

        private static string GetLocalDateFormatForOtdrFile(DateTime dateTime)
        {
            // ToLocalTime treats an Unspecified value as UTC before the short date is taken.
            return dateTime.ToLocalTime().ToShortDateString();
        }
        /// <summary>
        /// Orders nulls first, then shorter strings first, then equal lengths by string.CompareTo,
        /// which is culture-sensitive. For example, "B" sorts before "AA". The signature fits
        /// Comparison&lt;string&gt;.
        /// </summary>
        public static int CompareByLength(string x, string y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            int retValComp = x.Length.CompareTo(y.Length);
            if (retValComp != 0)
            {
                return retValComp;
            }

            return x.CompareTo(y);
        }

        internal static IMeasurement GetBaMeasurementFromBdrFile(ITestFile file)
        {
            return file.Measurements.Find(measure => measure.Direction == MeasurementDirection.BA);
        }

        /// <summary>
        /// Only an OtdrFile whose reader object gives a model name containing the marker text,
        /// compared in lowercase, returns true; every other file returns false.
        /// </summary>
        public static bool IsiOlmGeneratedSorFile(ITestFile testFile)
        {
            bool isiOlmGeneratedSorFile = false;
            OtdrFile testOtdrFile = testFile as OtdrFile;
            if (testOtdrFile != null)
            {
                OpticalData objOpticalData = testOtdrFile.DataReaderObject as OpticalData;

                if (GetModelName(objOpticalData).ToLower().Contains("iOLM".ToLower()))
                {
                    isiOlmGeneratedSorFile = true;
                }
            }
            return isiOlmGeneratedSorFile;
        }

        /// <summary>
        /// Reads the first measure only, using its AB trace when it is bidirectional; with no
        /// optical data or no measures, the result is empty.
        /// </summary>
        public static string GetModelName(OpticalData objOpticalData)
        {
            string modelName = string.Empty;
            if (objOpticalData != null && objOpticalData.Measures.Count > 0 && objOpticalData.Measures[0] != null)
            {
                var bidirectionalTrace = objOpticalData.Measures[0] as BidirectionalTrace;
                if (bidirectionalTrace != null)
                {
                    modelName = GetModelName(bidirectionalTrace.TraceAB as SinglePulseTrace);
                }
                else
                {
                    modelName = GetModelName(objOpticalData.Measures[0] as SinglePulseTrace);
                }
            }
            return modelName;
        }

        /// <summary>
        /// Prefers UnitA's model name and falls back to UnitB's; when neither has one, the result
        /// is empty.
        /// </summary>
        public static string GetModelName(SinglePulseTrace trace)
        {
            string modelName = string.Empty;
            if (((Ralsanex.Kernos.Optical.Measure)trace).UnitA != null && (((Measure)trace).UnitA).ModelName != null)
            {
                modelName = ((Measure)trace).UnitA.ModelName;
            }
            else if ((trace).UnitB != null && ((Measure)trace).UnitB.ModelName != null)
            {
                modelName = ((Measure)trace).UnitB.ModelName;
            }
            return modelName;
        }
        /// <summary>
        /// Adds an "Events_Count" column holding the span event count computed for direction Bidir.
        /// </summary>
        internal static void BuildEventCountColumnForMeasurementWindow(IMeasurement meas)
        {
            int eventCount = GetEventCountForMeasurement(meas, MeasurementDirection.Bidir);
            Field f = new Field("Events_Count", Ralsanex.FastReporter.Common.Properties.Resources.NumberOfEvents, eventCount.ToString());
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(f);
        }

        /// <summary>
        /// Builds a new collection in fixed order: single-direction and bidirectional splice,
        /// single-direction and bidirectional connector, splitter, reflectance, attenuation,
        /// minimum section length, span loss, span length and span ORL. A null BasicThreshold gives
        /// an empty collection.
        /// </summary>
        public static ThresholdItemCollection ReadThresholdsFromFile
            (BasicThreshold objBasicThreshold, bool includeUnidirSpliceLoss, bool updateThresholdDefaults, ThresholdItemCollection initialThresholds)
        {
            ThresholdItemCollection thresholdCollection = new ThresholdItemCollection();

            if (objBasicThreshold != null)
            {
                ReadSpliceLossThreshold(objBasicThreshold, includeUnidirSpliceLoss, updateThresholdDefaults, initialThresholds, thresholdCollection);

                ReadConnectorLossThreshold(objBasicThreshold, includeUnidirSpliceLoss, updateThresholdDefaults, initialThresholds, thresholdCollection);

                ReadSplitterThreshold(objBasicThreshold, updateThresholdDefaults, initialThresholds, thresholdCollection);

                ReadReflectanceThreshold(objBasicThreshold, updateThresholdDefaults, initialThresholds, thresholdCollection);

                ReadFiberSectionAttenuationThreshold(objBasicThreshold, updateThresholdDefaults, initialThresholds, thresholdCollection);

                ReadFiberSectionLengthThreshold(objBasicThreshold, thresholdCollection);

                ReadSpanLossThreshold(objBasicThreshold, updateThresholdDefaults, initialThresholds, thresholdCollection);

                ReadSpanLengthThreshold(objBasicThreshold, updateThresholdDefaults, initialThresholds, thresholdCollection);

                ReadSpanOrlThreshold(objBasicThreshold, updateThresholdDefaults, initialThresholds, thresholdCollection);
            }

            return thresholdCollection;
        }

        /// <summary>
        /// Takes the DefaultValue parts of the matching item in initialThresholds, or returns null
        /// when there is none, so callers fall back to OtdrConstants. initialThresholds itself must
        /// be non-null.
        /// </summary>
        private static ThresholdItemDefaultValue GetThresholdItemsDefaultValue(string thresholdItemName, ThresholdItemCollection initialThresholds)
        {
            var initialspanlossitem = initialThresholds[thresholdItemName];
            ThresholdItemDefaultValue defaultValue = null;
            if (initialspanlossitem != null)
            {
                defaultValue = new ThresholdItemDefaultValue((bool)initialspanlossitem.IsApply.DefaultValue,
                    initialspanlossitem.FailValue.DefaultValue, initialspanlossitem.WarningValue.DefaultValue);
            }

            return defaultValue;
        }

        private static void ReadSpanOrlThreshold(BasicThreshold objBasicThreshold, bool updateThresholdDefaults, ThresholdItemCollection initialThresholds,
            ThresholdItemCollection thresholdCollection)
        {
            ThresholdItemDefaultValue defaultValue = GetThresholdItemsDefaultValue(Resource.SpanORL, initialThresholds);
            if (defaultValue == null)
            {
                defaultValue = OtdrConstants.DefaultSpanOrl;
            }
            // Span ORL uses LessThen, unlike the loss items' GreaterThen, together with the ORL
            // precision.
            ThresholdItem item = CreateThreshold(objBasicThreshold.SpanOrl, objBasicThreshold.NominalWavelength, Resource.SpanORL, "dB",
                                    OtdrProperties.OrlPrecisionValue, ValueRange.SpanOrlRange, defaultValue, true, ThresholdComparator.LessThen, updateThresholdDefaults);
            thresholdCollection.Add(item);

        }

        private static void ReadSpanLengthThreshold(BasicThreshold objBasicThreshold, bool updateThresholdDefaults, ThresholdItemCollection initialThresholds,
            ThresholdItemCollection thresholdCollection)
        {
            ThresholdItemDefaultValue defaultValue = GetThresholdItemsDefaultValue(Resource.SpanLength, initialThresholds);
            if (defaultValue == null)
            {
                // The constant default is in km and is converted to the report distance unit here.
                // When it has no warning value, defaultValue stays null.
                if (OtdrConstants.DefaultSpanLength.WarningValue.HasValue)
                {
                    defaultValue = new ThresholdItemDefaultValue(OtdrConstants.DefaultSpanLength.IsApply, 
                        Ralsanex.Kernos.Convert.ToUnit(OtdrConstants.DefaultSpanLength.FailValue, (int)Unit.km, (int)ServiceRepository.ReportSettings.DistanceUnit),
                        Ralsanex.Kernos.Convert.ToUnit(OtdrConstants.DefaultSpanLength.WarningValue.Value, (int)Unit.km, (int)ServiceRepository.ReportSettings.DistanceUnit));
                }
            }
            ThresholdItem item = CreateThresholdSpanLength(objBasicThreshold.SpanLength, objBasicThreshold.NominalWavelength, Resource.SpanLength, 
                ServiceRepository.ReportSettings.DistanceUnit, OtdrProperties.DistanceAndLengthPrecisionValue, ValueRange.SpanLengthRange, defaultValue, 
                true, ThresholdComparator.LessThen, updateThresholdDefaults);
             thresholdCollection.Add(item);
        }

        private static void ReadSpanLossThreshold(BasicThreshold objBasicThreshold, bool updateThresholdDefaults, ThresholdItemCollection initialThresholds,
            ThresholdItemCollection thresholdCollection)
        {
            ThresholdItemDefaultValue defaultValue = GetThresholdItemsDefaultValue(Resource.SpanLoss, initialThresholds);
            if (defaultValue == null)
            {
                defaultValue = OtdrConstants.DefaultSpanLoss;
            }
            ThresholdItem item = CreateThreshold(objBasicThreshold.SpanLoss, objBasicThreshold.NominalWavelength, Resource.SpanLoss, "dB",
                                   OtdrProperties.LossPrecisionValue, ValueRange.SpanLossRange, defaultValue, true, ThresholdComparator.GreaterThen, updateThresholdDefaults);
            thresholdCollection.Add(item);
        }

        private static void ReadFiberSectionLengthThreshold(BasicThreshold objBasicThreshold, ThresholdItemCollection thresholdCollection)
        {
            // The minimum section length takes its applicability from the attenuation threshold,
            // and is kept out of the grid.
            var item = CreateThresholdSectionLength(objBasicThreshold.MinimumFiberSectionLength, objBasicThreshold.FiberSectionAttenuation.Applicable, objBasicThreshold.NominalWavelength, Resource.MinimumFiberSectionLength,
                ServiceRepository.ReportSettings.DistanceUnit, OtdrProperties.DistanceAndLengthPrecisionValue, ValueRange.MinimumFiberSectionLengthRange, ThresholdComparator.LessThen);
            item.DisplayInGrid = false;
            thresholdCollection.Add(item);
        }

        private static void ReadFiberSectionAttenuationThreshold(BasicThreshold objBasicThreshold, bool updateThresholdDefaults, ThresholdItemCollection initialThresholds,
            ThresholdItemCollection thresholdCollection)
        {
            ThresholdItemDefaultValue defaultValue = GetThresholdItemsDefaultValue(Resource.FiberSectionAttenuation, initialThresholds);
            if (defaultValue == null)
            {
                defaultValue = OtdrConstants.DefaultFiberAttenuation;
            }
            ThresholdItem item = CreateThreshold(objBasicThreshold.FiberSectionAttenuation, objBasicThreshold.NominalWavelength, Resource.FiberSectionAttenuation,
                "dB/km", OtdrProperties.AttenuationPrecisionValue, ValueRange.FiberSectionAttenuationRange, defaultValue, true, ThresholdComparator.GreaterThen, updateThresholdDefaults);
            thresholdCollection.Add(item);
        }

        private static void ReadReflectanceThreshold(BasicThreshold objBasicThreshold, bool updateThresholdDefaults, ThresholdItemCollection initialThresholds,
            ThresholdItemCollection thresholdCollection)
        {
            ThresholdItemDefaultValue defaultValue = GetThresholdItemsDefaultValue(Resource.ReflectanceThreshold, initialThresholds);
            if (defaultValue == null)
            {
                defaultValue = OtdrConstants.DefaultRefl;
            }
            ThresholdItem item = CreateThreshold(objBasicThreshold.Reflectance, objBasicThreshold.NominalWavelength, Resource.ReflectanceThreshold, "dB",
                OtdrProperties.ReflectancePrecisionValue, ValueRange.ReflectanceRange, defaultValue, true, ThresholdComparator.GreaterThen, updateThresholdDefaults);
            thresholdCollection.Add(item);
        }

        private static void ReadSplitterThreshold(BasicThreshold objBasicThreshold, bool updateThresholdDefaults, ThresholdItemCollection initialThresholds,
            ThresholdItemCollection thresholdCollection)
        {
            ThresholdItemDefaultValue defaultValue = GetThresholdItemsDefaultValue(Resource.SplitterLoss, initialThresholds);
            if (defaultValue == null)
            {
                defaultValue = OtdrConstants.DefaultSplitterLoss;
            }
            // Uses the loss of the ratio-2 splitter entry, or builds one from the defaults with
            // NaN standing in for a missing warning.
            var splitterItem = objBasicThreshold.SplitterTypes.FindByRatio(2)?.Loss ?? new ThresholdValue
                                                        { Applicable = defaultValue.IsApply, Fail = defaultValue.FailValue, Warning = defaultValue.WarningValue ?? double.NaN };
            ThresholdItem item = CreateThreshold(splitterItem, objBasicThreshold.NominalWavelength, Resource.SplitterLoss,
                "dB", OtdrProperties.LossPrecisionValue, ValueRange.SplitterLossRange, defaultValue, true, ThresholdComparator.GreaterThen, updateThresholdDefaults);
            thresholdCollection.Add(item);
        }

        /// <summary>
        /// The file's single connector value goes to the single-direction item when
        /// includeUnidirSpliceLoss is set, and to the bidirectional one otherwise. The other item
        /// gets null and applyDefault false, so it ends with NaN limits and is not applied.
        /// </summary>
        private static void ReadConnectorLossThreshold(BasicThreshold objBasicThreshold, bool includeUnidirSpliceLoss,
            bool updateThresholdDefaults, ThresholdItemCollection initialThresholds, ThresholdItemCollection thresholdCollection)
        {
            ThresholdValue uniDirConnLoss = null;
            ThresholdValue biDirConnLoss = null;
            // Both connector items share the single-direction connector default.
            ThresholdItemDefaultValue defaultValue = GetThresholdItemsDefaultValue(Resource.UniDirConnectorLoss, initialThresholds);

            if (includeUnidirSpliceLoss)
            {
                uniDirConnLoss = objBasicThreshold.ConnectorLoss;
            }
            else
            {
                biDirConnLoss = objBasicThreshold.ConnectorLoss;
            }

            if (defaultValue == null)
            {
                defaultValue = OtdrConstants.DefaultConnectorLoss;
            }

            ThresholdItem item = CreateThreshold(uniDirConnLoss, objBasicThreshold.NominalWavelength, Resource.UniDirConnectorLoss, "dB",
                OtdrProperties.LossPrecisionValue, ValueRange.ConnectorLossRange, defaultValue, includeUnidirSpliceLoss, ThresholdComparator.GreaterThen, updateThresholdDefaults);
            thresholdCollection.Add(item);

            item = CreateThreshold(biDirConnLoss, objBasicThreshold.NominalWavelength, Resource.BidirConnectorLoss, "dB",
               OtdrProperties.LossPrecisionValue, ValueRange.ConnectorLossRange, defaultValue, !includeUnidirSpliceLoss, ThresholdComparator.GreaterThen, updateThresholdDefaults);
            thresholdCollection.Add(item);
        }

        /// <summary>
        /// Splice loss follows the same split as connector loss: one item gets the file value and
        /// the other is created empty and not applied. Both use the single-direction splice
        /// default.
        /// </summary>
        private static void ReadSpliceLossThreshold(BasicThreshold objBasicThreshold, bool includeUnidirSpliceLoss, bool updateThresholdDefaults, ThresholdItemCollection initialThresholds,
            ThresholdItemCollection thresholdCollection)
        {
            ThresholdValue uniDirspliceLossItem = null;
            ThresholdValue biDirspliceLossItem = null;
            if (includeUnidirSpliceLoss)
            {
                uniDirspliceLossItem = objBasicThreshold.SpliceLoss;
            }
            else
            {
                biDirspliceLossItem = objBasicThreshold.SpliceLoss;
            }

            ThresholdItemDefaultValue defaultValue = GetThresholdItemsDefaultValue(Resource.UniDirSpliceLoss, initialThresholds);

            if (defaultValue == null)
            {
                defaultValue = OtdrConstants.DefaultSpliceLoss;
            }

            ThresholdItem spliceLossThreshold = CreateThreshold(uniDirspliceLossItem, objBasicThreshold.NominalWavelength, Resource.UniDirSpliceLoss,
                "dB", OtdrProperties.LossPrecisionValue, ValueRange.SpliceLossRange, defaultValue, includeUnidirSpliceLoss, ThresholdComparator.GreaterThen, updateThresholdDefaults);
            thresholdCollection.Add(spliceLossThreshold);

            spliceLossThreshold = CreateThreshold(biDirspliceLossItem, objBasicThreshold.NominalWavelength, Resource.BidirSpliceLoss,
                "dB", OtdrProperties.LossPrecisionValue, ValueRange.SpliceLossRange, defaultValue, !includeUnidirSpliceLoss, ThresholdComparator.GreaterThen, updateThresholdDefaults);
            thresholdCollection.Add(spliceLossThreshold);
        }

        /// <summary>
        /// Builds the same eleven items as ReadThresholdsFromFile entirely from OtdrConstants. The
        /// single-direction connector is always given defaults, while both splice items and the
        /// bidirectional connector follow includeUnidirSpliceLoss.
        /// </summary>
        public static ThresholdItemCollection CreateDefaultThresholdCollection(bool includeUnidirSpliceLoss, double wavelength)
        {

            ThresholdItemCollection thresholdCollection = new ThresholdItemCollection();

            ThresholdItem item = CreateThreshold(null, wavelength, Resource.UniDirSpliceLoss, "dB",
                OtdrProperties.LossPrecisionValue, ValueRange.SpliceLossRange, OtdrConstants.DefaultSpliceLoss, includeUnidirSpliceLoss, ThresholdComparator.GreaterThen, true);
            thresholdCollection.Add(item);

            item = CreateThreshold(null, wavelength, Resource.BidirSpliceLoss, "dB",
                OtdrProperties.LossPrecisionValue, ValueRange.SpliceLossRange, OtdrConstants.DefaultSpliceLoss, !includeUnidirSpliceLoss, ThresholdComparator.GreaterThen, true);
            thresholdCollection.Add(item);

            item = CreateThreshold(null, wavelength, Resource.UniDirConnectorLoss, "dB",
                OtdrProperties.LossPrecisionValue, ValueRange.ConnectorLossRange, OtdrConstants.DefaultConnectorLoss, true, ThresholdComparator.GreaterThen, true);
            thresholdCollection.Add(item);

            item = CreateThreshold(null, wavelength, Resource.BidirConnectorLoss, "dB",
                OtdrProperties.LossPrecisionValue, ValueRange.ConnectorLossRange, OtdrConstants.DefaultConnectorLoss, !includeUnidirSpliceLoss, ThresholdComparator.GreaterThen, true);
            thresholdCollection.Add(item);

            item = CreateThreshold(null, wavelength, Resource.ReflectanceThreshold, "dB",
                OtdrProperties.ReflectancePrecisionValue, ValueRange.ReflectanceRange, OtdrConstants.DefaultRefl, true, ThresholdComparator.GreaterThen, true);
            thresholdCollection.Add(item);

            item = CreateThreshold(null, wavelength, Resource.FiberSectionAttenuation, "dB/km",
                OtdrProperties.AttenuationPrecisionValue, ValueRange.FiberSectionAttenuationRange, OtdrConstants.DefaultFiberAttenuation, true, ThresholdComparator.GreaterThen, true);
            thresholdCollection.Add(item);

            // The minimum section length is built here with the span-length helper and range, and
            // is shown in the grid, unlike the file-read version.
            item = CreateThresholdSpanLength(null, wavelength, Resource.MinimumFiberSectionLength, ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit,
                OtdrProperties.DistanceAndLengthPrecisionValue, ValueRange.SpanLengthRange, OtdrConstants.DefaultFiberSectionLength, true, ThresholdComparator.LessThen, true);
            item.DisplayInGrid = true;
            thresholdCollection.Add(item);

            item = CreateThreshold(null, wavelength, Resource.SpanLoss, "dB",
                OtdrProperties.LossPrecisionValue, ValueRange.SpanLossRange, OtdrConstants.DefaultSpanLoss, true, ThresholdComparator.GreaterThen, true);
            thresholdCollection.Add(item);

            item = CreateThresholdSpanLength(null, wavelength, Resource.SpanLength, ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit,
                OtdrProperties.DistanceAndLengthPrecisionValue, ValueRange.SpanLengthRange, OtdrConstants.DefaultSpanLength, true, ThresholdComparator.LessThen, true);
            thresholdCollection.Add(item);

            item = CreateThreshold(null, wavelength, Resource.SpanORL, "dB",
                OtdrProperties.OrlPrecisionValue, ValueRange.SpanOrlRange, OtdrConstants.DefaultSpanOrl, true, ThresholdComparator.LessThen, true);
            thresholdCollection.Add(item);

            return thresholdCollection;
        }

        /// <summary>
        /// Replaces only the detection thresholds that are exactly 0 with fixed defaults and keeps
        /// nonzero values.
        /// </summary>
        internal static void SetDefaultValuesToEventDetectionThresholds(SinglePulseTrace iSinglePulseTrace)
        {
            if (iSinglePulseTrace.EventDetectionThresholds.SpliceLoss == 0)
            {
                // use hard-coded default of 0.02 db
                iSinglePulseTrace.EventDetectionThresholds.SpliceLoss = 0.02;
            }
            if (iSinglePulseTrace.EventDetectionThresholds.EndOfFiberWDM == 0)
            {
                iSinglePulseTrace.EventDetectionThresholds.EndOfFiberWDM = 15.0;
            }
            if (iSinglePulseTrace.EventDetectionThresholds.Reflectance == 0)
            {
                iSinglePulseTrace.EventDetectionThresholds.Reflectance = -72.0;
            }
            if (iSinglePulseTrace.EventDetectionThresholds.EndOfFiber == 0)
            {
                iSinglePulseTrace.EventDetectionThresholds.EndOfFiber = 5.0;
            }
            if (iSinglePulseTrace.EventDetectionThresholds.EndOfFiberWDM == 0)
            {
                iSinglePulseTrace.EventDetectionThresholds.EndOfFiberWDM = 15.0;
            }
        }

        /// <summary>
        /// Runs link analysis on the measurement first, then records the analysis version using the
        /// product name and version registry path.
        /// </summary>
        public static void ReanalyzeAxsMeasurement(OlmMeasurement olmMeasurement)
        {
            LinkAnalysis objLinkAnalysis = new LinkAnalysis(olmMeasurement);
            objLinkAnalysis.Analyse();

            OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasurement,
                ServiceRepository.FeatureController.ProductName,
                ServiceRepository.FeatureController.ApplicationVersionRegPath);

        }

        /// <summary>
        /// Produces an item with current values and "new" default-side values. Current values come
        /// from the file threshold, infinite limits becoming NaN and attenuation multiplied by
        /// 1000; otherwise from defaultValue when applyDefault is set; otherwise NaN and not
        /// applied. For example, a stored 0.00035 shows as 0.35.
        /// </summary>
        private static ThresholdItem CreateThreshold(
            ThresholdValue threshold,
            double wavelength,
            string caption,
            string unit,
            int precision,
            Range range,
            ThresholdItemDefaultValue defaultValue,
            bool applyDefault,
            ThresholdComparator comparator,
            bool updateThresholdDefault)
        {
            bool isApply = false;
            double failValue = Double.NaN;
            double warningValue = Double.NaN;

            bool newisApply = false;
            double newFailValue = Double.NaN;
            double newWarningValue = Double.NaN;


            if (threshold != null)
            {
                if (!double.IsInfinity(threshold.Fail))
                {
                    if (caption == Resource.FiberSectionAttenuation)
                    {
                        failValue = threshold.Fail * 1000;
                    }
                    else
                    {
                        failValue = threshold.Fail;
                    }
                }

                if (!double.IsInfinity(threshold.Warning))
                {
                    if (caption == Resource.FiberSectionAttenuation)
                    {
                        warningValue = threshold.Warning * 1000;
                    }
                    else
                    {
                        warningValue = threshold.Warning;
                    }
                }
                isApply = threshold.Applicable;
            }
            else
            {
                if (applyDefault)
                {
                    if (caption == Resource.FiberSectionAttenuation)
                    {
                        failValue = defaultValue.FailValue * 1000;
                        if (defaultValue.WarningValue.HasValue)
                        {
                            warningValue = defaultValue.WarningValue.Value * 1000;
                        }
                    }
                    else
                    {
                        failValue = defaultValue.FailValue;
                        if (defaultValue.WarningValue.HasValue)
                        {
                            warningValue = defaultValue.WarningValue.Value;
                        }
                    }

                    isApply = defaultValue.IsApply;
                }
            }

            // The default-side values copy the current ones only when a file threshold exists and
            // updateThresholdDefault is set. Otherwise they take defaultValue's fields as given,
            // or stay NaN and false when applyDefault is false.
            if (threshold != null & updateThresholdDefault)
            {
                newisApply = isApply;
                newFailValue = failValue;
                newWarningValue = warningValue;
            }
            else
            {
                if (applyDefault)
                {
                    newisApply = defaultValue.IsApply;
                    newFailValue = defaultValue.FailValue;
                    if (defaultValue.WarningValue.HasValue)
                    {
                        newWarningValue = defaultValue.WarningValue.Value;
                    }
                }
            }

            // Fail and warning become RangeFields bounded by the range's limits, with the
            // precision narrowed to ushort.
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, unit,
                (ushort)precision, range.MinimumFailValue, range.MaximumFailValue, newFailValue);
            RangeField warnRange = new RangeField(string.Empty, string.Empty, warningValue, unit,
                (ushort)precision, range.MinimumWarningValue, range.MaximumWarningValue, newWarningValue);
            Field applyField = new Field(string.Empty, isApply, newisApply);
            return new ThresholdItem(caption, string.Empty, applyField, failRange, warnRange, wavelength, comparator, ThresholdType.Basic, false, string.Empty);
        }

        /// <summary>
        /// Return calibration date as string
        /// </summary>
        /// <param name="measurement">Measurement Object</param>
        /// <param name="dir">Measurement directon</param>
        public static string GetCalibrationDateString(IMeasurement measurement, MeasurementDirection dir)
        {
            // AB reads "Calibration date A" from the LocationA group, and BA reads "Calibration
            // date B" from LocationB. Any other direction returns an empty string, and dates are
            // parsed and printed in the current culture.
            string calibrationDateString = string.Empty;
            switch (dir)
            {
                case MeasurementDirection.AB:
                    if (!string.IsNullOrEmpty(measurement.MeasurementData[Common.Properties.Resources.Identification]?
                                                  .GroupsList[Common.Properties.Resources.LocationA]?.Fields["Calibration date A"].Value.ToString()))
                    {
                        DateTime calibrationDate = System.Convert.ToDateTime(measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Calibration date A"].Value);
                        calibrationDateString = calibrationDate.ToShortDateString();
                    }

                    break;
                case MeasurementDirection.BA:
                    if (!string.IsNullOrEmpty(measurement.MeasurementData[Common.Properties.Resources.Identification]?.GroupsList[Common.Properties.Resources.LocationB]?.Fields["Calibration date B"]?.Value.ToString()))
                    {
                        calibrationDateString =
                            System.Convert.ToDateTime(
                                measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationB].Fields["Calibration date B"].Value).ToShortDateString();
                    }

                    break;
            }

            return calibrationDateString;
        }

        public static string GetCalibrationDateString(IMeasurement measurement)
        {
            // Uses the measurement's own direction, so a Bidir measurement gets an empty string.
            return GetCalibrationDateString(measurement, measurement.Direction);
        }

        /// <summary>
        /// traceDirection is both the MeasurementData key and the selector: text containing "A To
        /// B" or "B To A" picks the location group by its resource name. Anything else returns an
        /// empty string.
        /// </summary>
        public static string GetCalibrationDateString(IMeasurement measurement, string traceDirection)
        {
            string calibrationDateString = string.Empty;


            if (traceDirection.Contains("A To B"))
            {
                if (!string.IsNullOrEmpty(measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("LocationA")].Fields["Calibration date A"].Value.ToString()))
                {
                    DateTime calibrationDate = System.Convert.ToDateTime(measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("LocationA")].Fields["Calibration date A"].Value);
                    calibrationDateString = calibrationDate.ToShortDateString();
                }
            }
            else if (traceDirection.Contains("B To A"))
            {
                if (!string.IsNullOrEmpty(measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("LocationB")].Fields["Calibration date B"].Value.ToString()))
                {
                    calibrationDateString = System.Convert.ToDateTime(measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("LocationB")].Fields["Calibration date B"].Value).ToShortDateString();
                }
            }

            return calibrationDateString;
        }

        /// <summary>
        /// File values are converted from meters, and the range limits from km, into the target
        /// unit. For example, with unit km, a file fail of 50000 m shows as 50.
        /// </summary>
        private static ThresholdItem CreateThresholdSpanLength(ThresholdValue threshold, double wavelength, string caption,
            Unit unit, int precision, OtdrPlug.Range range, ThresholdItemDefaultValue defaultValue, bool applyDefault, ThresholdComparator comparator, bool updateThresholdDefault)
        {
            bool isApply = false;
            double failValue = Double.NaN;
            double warningValue = Double.NaN;

            bool newisApply;
            double newFailValue;
            double newWarningValue = Double.NaN;

            if (threshold != null)
            {
                failValue = Ralsanex.Kernos.Convert.ToUnit(threshold.Fail, (int)Unit.m, (int)unit);
                warningValue = Ralsanex.Kernos.Convert.ToUnit(threshold.Warning, (int)Unit.m, (int)unit);
                isApply = threshold.Applicable;
            }
            else
            {
                if (applyDefault)
                {
                    failValue = Ralsanex.Kernos.Convert.ToUnit(defaultValue.FailValue, (int)Unit.m, (int)unit);
                    if (defaultValue.WarningValue.HasValue)
                    {
                        warningValue = Ralsanex.Kernos.Convert.ToUnit(defaultValue.WarningValue.Value, (int)Unit.m, (int)unit);
                    }
                    isApply = defaultValue.IsApply;
                }
            }

            if (threshold != null & updateThresholdDefault)
            {
                newisApply = isApply;
                newFailValue = failValue;
                newWarningValue = warningValue;
            }
            else
            {
                newisApply = defaultValue.IsApply;
                newFailValue = defaultValue.FailValue;
                if (defaultValue.WarningValue.HasValue)
                {
                    newWarningValue = defaultValue.WarningValue.Value;
                }
            }

            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, unit.ToString(),
                (ushort)precision, Ralsanex.Kernos.Convert.ToUnit(range.MinimumFailValue, (int)Unit.km, (int)unit), Ralsanex.Kernos.Convert.ToUnit(range.MaximumFailValue, (int)Unit.km, (int)unit), newFailValue);
            RangeField warnRange = new RangeField(string.Empty, string.Empty, warningValue, unit.ToString(),
                (ushort)precision, Ralsanex.Kernos.Convert.ToUnit(range.MinimumWarningValue, (int)Unit.km, (int)unit), Ralsanex.Kernos.Convert.ToUnit(range.MaximumWarningValue, (int)Unit.km, (int)unit), newWarningValue);

            Field applyField = new Field(string.Empty, isApply, newisApply);

            return new ThresholdItem(caption, string.Empty, applyField, failRange, warnRange, wavelength, comparator, ThresholdType.Basic, false, string.Empty);
        }

        /// <summary>
        /// Treats value as km and uses it for both fail and warning. The default-side values are 0
        /// and not applied.
        /// </summary>
        private static ThresholdItem CreateThresholdSectionLength(double value, bool isApplicable, double wavelength, string caption,
            Unit unit, int precision, OtdrPlug.Range range, ThresholdComparator comparator)
        {
            double failValue = Ralsanex.Kernos.Convert.ToUnit(value, (int)Unit.km, (int)unit);
            double warningValue = Ralsanex.Kernos.Convert.ToUnit(value, (int)Unit.km, (int)unit);
            bool applyDefault = isApplicable;
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue,
                unit.ToString(), (ushort)precision, Ralsanex.Kernos.Convert.ToUnit(range.MinimumFailValue, (int)Unit.km, (int)unit),
                Ralsanex.Kernos.Convert.ToUnit(range.MaximumFailValue, (int)Unit.km, (int)unit), 0);

            RangeField warnRange = new RangeField(string.Empty, string.Empty, warningValue, unit.ToString(),
                (ushort)precision, Ralsanex.Kernos.Convert.ToUnit(range.MinimumWarningValue, (int)Unit.km, (int)unit),
                Ralsanex.Kernos.Convert.ToUnit(range.MaximumWarningValue, (int)Unit.km, (int)unit), 0);

            Field applyField = new Field(string.Empty, applyDefault, false);
            return new ThresholdItem(caption, string.Empty, applyField, failRange, warnRange, wavelength, comparator, ThresholdType.Basic, false, string.Empty);
        }

        /// <summary>
        /// Counts events from span start to span end inclusive. For example, IDs 2 and 7 give 6.
        /// With only a start, the count runs to the last row; with no start, or a non-positive
        /// result, it returns 0.
        /// </summary>
        public static int GetEventCountForMeasurement(IMeasurement measurement, MeasurementDirection measDir)
        {
            int startId = -1;
            int endId = -1;
            GetSpanStartAndSpanEndPosition(ref startId, ref endId, measurement, measDir);

            // The table used for the row count is chosen by the measurement's direction, not by
            // measDir.
            string resultTable = measurement.Direction == MeasurementDirection.Bidir ? "Bidirectional Measurement Events Table" : "Measurement Events Table";
            int totalEvents = measurement.MeasurementResultData[resultTable].Rows.Count;

            int eventCount = -1;

            if (endId != -1 && startId != -1)
            {
                eventCount = endId - startId + 1;
            }
            else if (startId != -1)
            {
                eventCount = totalEvents - startId + 1;
            }

            if (eventCount <= 0)
            {
                return 0;
            }
            return eventCount;
        }

        /// <summary>
        /// Extends the three-argument version: for non-OTDR types, AB and BA scan the per-direction
        /// trace table for span flags, and any other direction takes 1 and the bidirectional row
        /// count.
        /// </summary>
        public static void GetSpanStartAndSpanEndPosition(ref int spanStartIndex, ref int spanEndIndex, IMeasurement measurement, MeasurementDirection measDir)
        {
            DataTable eventTable;
            if (measurement.MeasurementType == "OTDR")
            {
                eventTable = measurement.MeasurementResultData["Measurement Events Table"];
                foreach (DataRow row in eventTable.Rows)
                {
                    EventStatus status = (EventStatus)Enum.Parse(typeof(EventStatus), row[Resource.Span_Type].ToString());
                    if ((status & EventStatus.SpanStart) == EventStatus.SpanStart)
                    {
                        spanStartIndex = (int)row["Event ID"];
                    }
                    if ((status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                    {
                        spanEndIndex = (int)row["Event ID"];
                    }
                }
            }
            else if (measDir == MeasurementDirection.AB || measDir == MeasurementDirection.BA)
            {
                string tableName = "Trace A To B Measurement Events Table";
                if (measDir == MeasurementDirection.BA)
                {
                    tableName = "Trace B To A Measurement Events Table";
                }
                eventTable = measurement.MeasurementResultData[tableName];
                foreach (DataRow row in eventTable.Rows)
                {
                    EventStatus status = (EventStatus)Enum.Parse(typeof(EventStatus), row[Resource.Span_Type].ToString());
                    if ((status & EventStatus.SpanStart) == EventStatus.SpanStart)
                    {
                        spanStartIndex = (int)row["Event ID"];
                    }
                    if ((status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                    {
                        spanEndIndex = (int)row["Event ID"];
                    }
                }
            }
            else
            {
                eventTable = measurement.MeasurementResultData["Bidirectional Measurement Events Table"];
                spanStartIndex = 1;
                spanEndIndex = eventTable.Rows.Count;
            }
        }

        /// <summary>
        /// Adds the six empty optional columns whose keys
        /// UpdateMeasurementWindowOptionalColumnsValue later fills.
        /// </summary>
        internal static void BuildOtherColumnsForMeasurementWindow(IMeasurement meas)
        {
            Field f = new Field("MinSpliceLoss", Ralsanex.FastReporter.Common.Properties.Resources.MinSpliceLoss, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(f);

            f = new Field("MaxSpliceLoss", Ralsanex.FastReporter.Common.Properties.Resources.MaxSpliceLoss, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(f);

            f = new Field("MinConnectorLoss", Ralsanex.FastReporter.Common.Properties.Resources.MinConnectorLoss, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(f);

            f = new Field("MaxConnectorLoss", Ralsanex.FastReporter.Common.Properties.Resources.MaxConnectorLoss, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(f);

            f = new Field("MinConnectorReflectance", Ralsanex.FastReporter.Common.Properties.Resources.MinConnectorReflectance, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(f);

            f = new Field("MaxConnectorReflectance", Ralsanex.FastReporter.Common.Properties.Resources.MaxConnectorReflectance, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(f);
        }

        public static string GetRealWavelength(Trace trace)
        {
            // Converts the exact wavelength from meters to nanometres with two decimals, for
            // example 1.55012e-6 to "1550.12".
            return Ralsanex.Kernos.Convert.ToUnit(((SinglePulseTrace)trace).ExactWavelength, Unit.m, Unit.nm).ToString("F2");
        }

        /// <summary>
        /// Appends " nm" unless the stored text is empty, in which case it stays empty.
        /// </summary>
        private static string GetRealWavelengthWithUnit(IExtendedMeasurement measurement)
        {
            string wavelength = measurement.RealWavelength;
            wavelength = string.IsNullOrEmpty(wavelength) ? string.Empty : wavelength + " " + Unit.nm;
            return wavelength;
        }

        public static string GetRealFrequency(Trace trace)
        {
            // Converts the exact frequency from hertz to terahertz with three decimals, for
            // example 193.4e12 to "193.400".
            return Ralsanex.Kernos.Convert.ToUnit(((SinglePulseTrace)trace).ExactFrequency, Unit.Hz, Unit.THz).ToString("F3");
        }

        private static string GetRealFrequencyWithUnit(IExtendedMeasurement measurement)
        {
            string freq = measurement.Frequency;
            freq = string.IsNullOrEmpty(freq) ? string.Empty : freq + " " + Unit.THz;
            return freq;
        }

        /// <summary>
        /// Converts a value in meters to the given unit.
        /// </summary>
        public static double TransformValueByMeters(double currentValue, Unit unit)
        {
            return Ralsanex.Kernos.Convert.ToUnit(currentValue, (int)Unit.m, (int)unit);
        }

        /// <summary>
        /// Converts a value in the given unit to meters; for example, 1 km gives the 1000 used by
        /// GetMaxValue.
        /// </summary>
        public static double TransformValueToMeters(double currentValue, Unit unit)
        {
            return Ralsanex.Kernos.Convert.ToUnit(currentValue, (int)unit, (int)Unit.m);
        }

        public static Unit GetEnumUnit(string unit)
        {
            // Matching is done on the lowercased text, so "KM" maps to km; any unrecognized text
            // also falls back to km.
            switch (unit.ToLower())
            {
                case "km":
                    return Unit.km;
                case "m":
                    return Unit.m;
                case "mi":
                    return Unit.mi;
                case "ft":
                    return Unit.ft;
                case "Kft":
                case "kft":
                    return Unit.kft;
                default:
                    return Unit.km;
            }
        }

        internal static List<BaseLinkElement> GetElementByType(Measure olmMeasurement, LinkElementType elementType)
        {
            return GetElementByType(GetLinkElementCollection(olmMeasurement), elementType);
        }

        /// <summary>
        /// Collects visible elements of the given type that have no custom name. When an element
        /// has sub-elements, only the sub-elements are checked and the parent itself is never
        /// added.
        /// </summary>
        private static List<BaseLinkElement> GetElementByType(LinkElementCollection elementCollection, LinkElementType elementType)
        {
            List<BaseLinkElement> linkElements = new List<BaseLinkElement>();
            foreach (LinkElement linkElement in elementCollection)
            {
                if (linkElement.Hidden)
                {
                    continue;
                }

                if (linkElement.SubLinkElements.Count > 0)
                {
                    foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                    {
                        if (!subLinkElement.Hidden &&
                            subLinkElement.Type == elementType &&
                            string.IsNullOrEmpty(subLinkElement.CustomElementName))
                        {
                            linkElements.Add(subLinkElement);
                        }
                    }
                }
                else
                {
                    if (linkElement.Type == elementType &&
                        string.IsNullOrEmpty(linkElement.CustomElementName))
                    {
                        linkElements.Add(linkElement);
                    }
                }
            }
            return linkElements;
        }

        /// <summary>
        /// Returns LinkElements for single or bidirectional OLM measurements, and null for any
        /// other measure.
        /// </summary>
        public static LinkElementCollection GetLinkElementCollection(Measure olmMeasurement)
        {
            LinkElementCollection linkElementCollection = null;

            switch (olmMeasurement)
            {
                case OlmMeasurement measurement:
                    linkElementCollection = measurement.LinkElements;
                    break;
                case OlmBidirectionalMeasurement _:
                    linkElementCollection = ((OlmBidirectionalMeasurement)olmMeasurement).LinkElements;
                    break;
            }
            return linkElementCollection;
        }

        #endregion
    }
}
