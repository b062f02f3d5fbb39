/*
 * Turns the marker positions stored in an OTDR trace's software context into four readings
 * (markers A and B, sub-markers A and B), each a position along the fiber with the trace sample
 * level there. The constructor may first seed default positions, then converts each stored
 * position to a sample index and reads position and level through GetCursor and
 * GetFinalMarkerValues. GetFinalMarkerValues clamps the index into the sample array. Sub-marker A
 * is kept at or before marker A, and sub-marker B at or after marker B. Static setters write
 * positions back into the software context, and GetMinValue gives the left edge of the distance
 * axis in report units.
 */
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.FastReporter.OtdrPlug
{
    public sealed class OtdrMarkerSummaryInfo
    {
        /// <summary>
        /// Pairs a position on the trace with the sample level at that position. It is a mutable
        /// struct, so the properties below return copies, and changes made through them never reach
        /// the stored fields.
        /// </summary>
        internal struct Cursor
        {
            public double Position { get; set; }
            public double Value { get; set; }

            internal Cursor(double position, double value)
            {
                this.Position = position;
                this.Value = value;
            }
        }

        private readonly Cursor cursorA;
        internal Cursor CursorA { get { return this.cursorA; } }

        private readonly Cursor cursorB;
        internal Cursor CursorB { get { return this.cursorB; } }

        private readonly Cursor subCursorA;
        internal Cursor SubCursorA { get { return subCursorA; } }

        private readonly Cursor subCursorB;
        internal Cursor SubCursorB { get { return subCursorB; } }

        /// <summary>
        /// Read here only to pick the span start and end inclusion flags for the trace
        /// measurements.
        /// </summary>
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();

        /// <summary>
        /// If the trace has no software context, all four cursors stay at their default of position
        /// 0 and value 0. The trace argument must be a SinglePulseTrace or the casts throw.
        /// </summary>
        public OtdrMarkerSummaryInfo(Trace trace, bool isForUpdate = false)
        {
            SinglePulseTrace markerTraceOtdr = (SinglePulseTrace)trace;

            TraceMeasurements markerTraceMeasurements = new TraceMeasurements((SinglePulseTrace)trace);
            if (!otdrProperties.UseCalculationThresholdsFromFile)
            {
                markerTraceMeasurements.IncludeSpanEnd = otdrProperties.IncludeSpanEndValues;
                markerTraceMeasurements.IncludeSpanStart = otdrProperties.IncludeSpanStartValues;
            }

            int length = markerTraceOtdr.Samples.Length;

            var softwareContext = trace.SoftwareContext;
            if (softwareContext != null)
            {
                // Seeds markers only on a fresh trace: all four stored positions zero, not an
                // update, and a span end event present. The span end is converted to the
                // application distance unit and split into fifths, giving sub-marker A, marker A,
                // marker B and sub-marker B at 1/5, 2/5, 3/5 and 4/5. For example, a span end of
                // 10 units gives 2, 4, 6 and 8, each converted back to meters and written into the
                // context.
                if (trace.SoftwareContext.CursorA == 0 && trace.SoftwareContext.CursorB == 0
                    && trace.SoftwareContext.SubCursorA == 0 && trace.SoftwareContext.SubCursorB == 0
                    && !isForUpdate && trace.EventTable.SpanEndEvent != null)
                {
                    var spanEndPositionInNewDistanceUnit =
                        OtdrBaseFileProcessing.TransformValueByMeters(((Event)trace.EventTable.SpanEndEvent).Position,
                            ServiceRepository.ApplicationSetting.DistanceUnit) / 5;

                    trace.SoftwareContext.SubCursorA = OtdrBaseFileProcessing.TransformValueToMeters(spanEndPositionInNewDistanceUnit * 1, ServiceRepository.ApplicationSetting.DistanceUnit);
                    trace.SoftwareContext.CursorA = OtdrBaseFileProcessing.TransformValueToMeters(spanEndPositionInNewDistanceUnit * 2, ServiceRepository.ApplicationSetting.DistanceUnit);
                    trace.SoftwareContext.CursorB = OtdrBaseFileProcessing.TransformValueToMeters(spanEndPositionInNewDistanceUnit * 3, ServiceRepository.ApplicationSetting.DistanceUnit);
                    trace.SoftwareContext.SubCursorB = OtdrBaseFileProcessing.TransformValueToMeters(spanEndPositionInNewDistanceUnit * 4, ServiceRepository.ApplicationSetting.DistanceUnit);
                }


                double softContextCursorA = trace.SoftwareContext.CursorA;
                double softContextCursorB = trace.SoftwareContext.CursorB;

                int cursorAValueBySoftwareContext = markerTraceOtdr.ConvertPositionToSampleIndex(softContextCursorA);
                int cursorBValueBySoftwareContext = markerTraceOtdr.ConvertPositionToSampleIndex(softContextCursorB);
                // GetCursor does not check bounds, so it is called only when both indexes fall
                // inside the sample array.
                if (cursorAValueBySoftwareContext >= 0 && cursorAValueBySoftwareContext < length
                        && cursorBValueBySoftwareContext >= 0 && cursorBValueBySoftwareContext < length)
                {
                    cursorA = GetCursor(trace, cursorAValueBySoftwareContext);
                    cursorB = GetCursor(trace, cursorBValueBySoftwareContext);
                }

                // Runs in every case, so each cursor ends up with the clamped sample. The fields
                // are readonly, and passing them by ref is allowed only because this happens
                // inside the constructor.
                GetFinalMarkerValues(cursorAValueBySoftwareContext, ref cursorA, trace);
                GetFinalMarkerValues(cursorBValueBySoftwareContext, ref cursorB, trace);

                double softContextSubCursorA = trace.SoftwareContext.SubCursorA;
                // The comparison uses stored positions, before conversion to indexes. For example,
                // sub-marker A at 500 and marker A at 300 reads as 300. The stored context value
                // itself is left unchanged.
                if (softContextSubCursorA > softContextCursorA)
                {
                    softContextSubCursorA = softContextCursorA;
                }

                double softContextSubCursorB = trace.SoftwareContext.SubCursorB;
                // Mirrors the rule above: sub-marker B never reads before marker B.
                if (softContextCursorB > softContextSubCursorB)
                {
                    softContextSubCursorB = softContextCursorB;
                }

                int subCursorAValueBySoftwareContext = markerTraceOtdr.ConvertPositionToSampleIndex(softContextSubCursorA);
                int subCursorBValueBySoftwareContext = markerTraceOtdr.ConvertPositionToSampleIndex(softContextSubCursorB);
                if (subCursorAValueBySoftwareContext >= 0 && subCursorAValueBySoftwareContext < length
                    && subCursorBValueBySoftwareContext >= 0 && subCursorBValueBySoftwareContext < length)
                {
                    subCursorA = GetCursor(trace, subCursorAValueBySoftwareContext);
                    subCursorB = GetCursor(trace, subCursorBValueBySoftwareContext);
                }

                GetFinalMarkerValues(subCursorAValueBySoftwareContext, ref subCursorA, trace);
                GetFinalMarkerValues(subCursorBValueBySoftwareContext, ref subCursorB, trace);
            }
        }

        /// <summary>
        /// The index must already be within Samples, or the array access throws.
        /// </summary>
        private Cursor GetCursor(Measure trace, int index)
        {
            SinglePulseTrace otdrTrace = (SinglePulseTrace)trace;

            return new Cursor(otdrTrace.ConvertSampleIndexToPosition(index), otdrTrace.Samples[index]);
        }

        /// <summary>
        /// Clamps an out-of-range index to the nearest end of the trace, so index -3 becomes 0 and
        /// length+5 becomes length-1. It then overwrites both fields of the cursor passed by ref.
        /// </summary>
        private void GetFinalMarkerValues(int cursorIndex, ref Cursor markerCursor, Trace traceOtdr)
        {
            SinglePulseTrace tempMarkerTraceOtdr = (SinglePulseTrace)traceOtdr;
            if (cursorIndex > tempMarkerTraceOtdr.Samples.Length - 1)
            {
                cursorIndex = tempMarkerTraceOtdr.Samples.Length - 1;
            }

            if (cursorIndex < 0)
            {
                cursorIndex = 0;
            }

            markerCursor.Position = tempMarkerTraceOtdr.ConvertSampleIndexToPosition(cursorIndex);
            markerCursor.Value = tempMarkerTraceOtdr.Samples[cursorIndex];
        }

        /// <summary>
        /// Gives the distance of the trace's first point as a negative offset in report units, or 0
        /// when there is no span start event. The sample spacing in meters is the position
        /// difference between indexes 1 and 0. For example, if GetFirstPoint returns 40, the
        /// spacing is 0.5 m and one report unit is 1000 m, the result is -40·0.5/1000 = -0.02.
        /// </summary>
        public static double GetMinValue(SinglePulseTrace markerTrace)
        {
            double TraceSampleStepInMeters = markerTrace.ConvertSampleIndexToPosition(1) - markerTrace.ConvertSampleIndexToPosition(0);

            double reportSettingsDistanceStepInMeters = OtdrBaseFileProcessing.TransformValueToMeters(1, ServiceRepository.ReportSettings.DistanceUnit);
            if (markerTrace.EventTable.SpanStartEvent == null)
            {
                return 0;
            }
            else
            {
                return -OtdrBaseFileProcessing.GetFirstPoint(markerTrace) * TraceSampleStepInMeters / reportSettingsDistanceStepInMeters;
            }

        }

        /// <summary>
        /// Stores the position of marker A, creating a software context if the trace has none. It
        /// does no ordering check against the other markers; the constructor applies the sub-marker
        /// limits when reading.
        /// </summary>
        internal static void SetMarkerAValue(double dbl, SinglePulseTrace markerTrace)
        {
            if (markerTrace.SoftwareContext == null)
            {
                markerTrace.SoftwareContext = new SoftwareContext();
            }
            markerTrace.SoftwareContext.CursorA = 0;
            markerTrace.SoftwareContext.CursorA = dbl;
        }
        /// <summary>
        /// Same as the marker A setter, for sub-marker A.
        /// </summary>
        internal static void SetSubMarkerAValue(double dbl, SinglePulseTrace markerTrace)
        {
            if (markerTrace.SoftwareContext == null)
            {
                markerTrace.SoftwareContext = new SoftwareContext();
            }
            markerTrace.SoftwareContext.SubCursorA = 0;
            markerTrace.SoftwareContext.SubCursorA = dbl;
        }
        /// <summary>
        /// Same as the marker A setter, for marker B.
        /// </summary>
        internal static void SetMarkerBValue(double dbl, SinglePulseTrace markerTrace)
        {
            if (markerTrace.SoftwareContext == null)
            {
                markerTrace.SoftwareContext = new SoftwareContext();
            }
            markerTrace.SoftwareContext.CursorB = 0;
            markerTrace.SoftwareContext.CursorB = dbl;
        }
        /// <summary>
        /// Same as the marker A setter, for sub-marker B.
        /// </summary>
        internal static void SetSubMarkerBValue(double dbl, SinglePulseTrace markerTrace)
        {
            if (markerTrace.SoftwareContext == null)
            {
                markerTrace.SoftwareContext = new SoftwareContext();
            }
            markerTrace.SoftwareContext.SubCursorB = 0;
            markerTrace.SoftwareContext.SubCursorB = dbl;
        }
    }
}
