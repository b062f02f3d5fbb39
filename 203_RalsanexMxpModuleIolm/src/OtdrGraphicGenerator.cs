/*
 * Renders the first measurement of an OlmData as an OTDR-style chart image, with one coloured line
 * per measured wavelength. CreateSimulatedTraces builds a preconfigured 800x180 graph and hands it
 * to DrawAllSimulatedTraces. That method converts the measurement to OTDR traces, matches each
 * sorted wavelength to a trace by whole nanometre, and draws each match through DrawTrace and
 * GenerateTrace. Along the way, ref parameters carry the running X and Y limits. Once all traces
 * are in, it sets the axis limits, the legend, the injection-level band on the first series and
 * the axis titles. Spans and numbered event tick marks are drawn only for the trace in the first
 * wavelength slot.
 */
namespace Ralsanex.Mxp.Module.Iolm
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Linq;
    using Ralsanex.Kernos;
    using Ralsanex.Olm;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.SignalProcessing;
    using Ralsanex.Otdr.Windows.Forms.Graph;
    using Ralsanex.Mxp.Module.Common.Summary;
    using Steema.TeeChart;
    /// <summary>
    /// Class used to generate the OTDR graphics
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Legacy code.")]
    internal static class OtdrGraphicGenerator
    {
        /// <summary>
        /// Create simulated trace from OLM data
        /// </summary>
        /// <param name="olmdata">OLM data used to generated simulated traces</param>
        /// <param name="displayUnit">Unit used to display traces</param>
        /// <param name="pulses">Return a list of pulses used to generate send traces</param>
        /// <returns>The generated Graph</returns>
        [SuppressMessage("Microsoft.Security", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Using block defines the scope.")]
        internal static Image CreateSimulatedTraces(OlmData olmdata, Ralsanex.Kernos.Unit displayUnit, List<double> pulses)
        {
            // The graph is disposed when the using block ends. By then g.Bitmap has already been
            // read, or null has been chosen because nothing could be drawn.
            using (Ralsanex.Otdr.Windows.Forms.Graph.Graph g = InitializesGraph())
            {
                // GraphicAfterDraw repaints the legend after each chart draw. It is hooked up
                // before any series are added.
                g.AfterDraw += GraphicAfterDraw;
                // On success the pulses list has been filled by DrawAllSimulatedTraces with each
                // distinct pulse of the drawn traces.
                return DrawAllSimulatedTraces(olmdata, g, displayUnit, pulses) ? g.Bitmap : null;
            }
        }

        /// <summary>
        /// Initializes the graph.
        /// </summary>
        /// <returns>An Initialized Graph</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Legacy method.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Legacy method.")]
        private static Ralsanex.Otdr.Windows.Forms.Graph.Graph InitializesGraph()
        {
            // The fixed 800x180 size sets the pixel size the chart is laid out in when the bitmap
            // is taken.
            Ralsanex.Otdr.Windows.Forms.Graph.Graph g = new Ralsanex.Otdr.Windows.Forms.Graph.Graph()
            {
                Size = new Size(800, 180),
                Location = new Point(0, 0),
                Name = "OTDR Graph",
                AllowScrollOutside = true
            };

            // The cursor is removed and the graph fills its container. Automatic refresh of the
            // display range on series events is turned off because DrawAllSimulatedTraces sets
            // every axis range itself with SetMinMax after adding the series.
            g.BackColor = Color.Transparent;
            g.DisplayedCursor = null;
            g.Dock = System.Windows.Forms.DockStyle.Fill;
            g.RefreshDisplayRangeOnSeriesEvents = false;

            // This draws a flat 2D chart with a bold Tahoma 8 font and an opaque, non-gradient
            // back wall.
            g.Chart.Aspect.View3D = false;
            g.Chart.Graphics3D.Font.DrawingFont = new Font("Tahoma", 8.0f, FontStyle.Bold);
            g.Chart.Walls.Back.Gradient.Visible = false;
            g.Chart.Walls.Back.Transparency = 0;
            g.Chart.Walls.Back.Transparent = false;
            g.Axes.DepthTop.Labels.OnAxis = false;

            // The right axis keeps a solid grid but hides its axis line. Offsets of 1 pixel at
            // both ends keep the plotted line off the frame.
            g.Axes.Right.Grid.Style = DashStyle.Solid;
            g.Axes.Right.AxisPen.Width = 1;
            g.Axes.Right.AxisPen.Visible = false;
            g.Axes.Right.MinimumOffset = 1;
            g.Axes.Right.MaximumOffset = 1;

            // The left (dB) axis gets light blue solid grid lines, small Tahoma 7 labels in a
            // fixed 30-unit label width, and 4 minor ticks between major ones, drawn inside and
            // outside.
            g.Axes.Left.Grid.Color = Color.FromArgb(208, 235, 255);
            g.Axes.Left.Grid.Style = DashStyle.Solid;
            g.Axes.Left.Labels.CustomSize = 30;
            g.Axes.Left.Labels.Font.Name = "Tahoma";
            g.Axes.Left.Labels.Font.Size = 7;
            g.Axes.Left.MinorTickCount = 4;
            g.Axes.Left.MinorTicks.Visible = true;
            g.Axes.Left.Ticks.Color = Color.Black;
            g.Axes.Left.Ticks.Length = 3;
            g.Axes.Left.TicksInner.Color = Color.FromArgb(0, 0, 0);
            g.Axes.Left.TicksInner.Visible = true;
            g.Axes.Left.AxisPen.Width = 1;
            g.Axes.Left.MaximumOffset = 1;
            g.Axes.Left.MinimumOffset = 1;

            // The bottom (distance) axis mirrors the left axis styling, with slightly shorter
            // ticks.
            g.Axes.Bottom.Grid.Color = Color.FromArgb(208, 235, 255);
            g.Axes.Bottom.Grid.Style = DashStyle.Solid;
            g.Axes.Bottom.Labels.Font.Name = "Tahoma";
            g.Axes.Bottom.Labels.Font.Size = 7;
            g.Axes.Bottom.MinorTickCount = 4;
            g.Axes.Bottom.MinorTicks.Visible = true;
            g.Axes.Bottom.Ticks.Color = Color.Black;
            g.Axes.Bottom.Ticks.Length = 2;
            g.Axes.Bottom.TicksInner.Color = Color.FromArgb(0, 0, 0);
            g.Axes.Bottom.AxisPen.Width = 1;
            g.Axes.Bottom.MinimumOffset = 1;
            g.Axes.Bottom.MaximumOffset = 1;
            g.Axes.Top.AxisPen.Width = 1;

            // Markers are configured but left inactive, so no marker is shown on the generated
            // image. Panning is disabled for both scroll modes and mouse buttons.
            g.Markers.KeepSelectedWhileInActive = true;
            g.Markers.Active = false;
            g.Markers.ShowMarkersTextInBold = false;
            g.Markers.SubMarkerA.SizeHorizontal = 0;
            g.Markers.SubMarkerA.SizeVertical = 100;
            g.Markers.SubMarkerA.Text = "a";
            g.Markers.SubMarkerB.Text = "b";
            g.Markers.SubMarkerB.SizeHorizontal = 0;
            g.Markers.SubMarkerB.SizeVertical = 100;

            g.Panning.Allow = ScrollModes.None;
            g.Panning.MouseButton = System.Windows.Forms.MouseButtons.None;

            // Panel margins are small, so the plot uses nearly the whole bitmap. The left margin
            // is the narrowest, at 0.5.
            g.Chart.Panel.MarginTop = 2;
            g.Chart.Panel.MarginLeft = 0.5;
            g.Chart.Panel.MarginRight = 2;
            g.Chart.Panel.MarginBottom = 2;

            // The graphic title reuses the left axis title font object, then sets it to black at
            // size 9.
            g.GraphicTitle.Active = true;
            g.GraphicTitle.Shape.Font = g.Chart.Axes.Left.Title.Font;
            g.GraphicTitle.Shape.Font.Color = Color.Black;
            g.GraphicTitle.Shape.Font.Size = 9;

            g.Markers.TextColor = Color.Black;

            g.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            g.Panel.Brush.Color = Color.White;
            g.Panel.Pen.Color = Color.Black;
            // This runs while the graph still has no series. The real ranges come later from
            // SetMinMax.
            g.SeriesUtilities.RefreshDisplayRange();
            g.Walls.Back.Pen.Color = Color.FromArgb(196, 196, 196);
            g.Walls.Back.Brush.Color = Color.White;
            g.Walls.Back.Visible = true;
            g.Walls.Left.Visible = true;
            g.Walls.Right.Visible = true;
            g.Walls.Bottom.Visible = true;
            // Labels show at most 3 decimals on the dB axis and 4 on the distance axis, and both
            // axes adjust their value format automatically within those limits.
            g.SetAxisMaximumDecimals(g.Axes.Left, 3);
            g.SetAxisMaximumDecimals(g.Axes.Bottom, 4);
            g.SetAxisAutoAdjustValueFormat(g.Axes.Bottom, true);
            g.SetAxisAutoAdjustValueFormat(g.Axes.Left, true);
            g.Graphics3D.SmoothingMode = SmoothingMode.None;
            return g;
        }

        /// <summary>
        /// Adds all available traces on the specified graph, trace displacement is disabled.
        /// </summary>
        /// <param name="measurement">OLM data</param>
        /// <param name="graph">graph instance containing the series</param>
        /// <param name="displayUnit">The display unit.</param>
        /// <param name="pulses">filled with the pulse's which are used to generate the otdr traces</param>
        /// <returns>True if traces are added, false otherwise.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Legacy method.")]
        public static bool DrawAllSimulatedTraces(OlmData measurement, Ralsanex.Otdr.Windows.Forms.Graph.Graph graph, Ralsanex.Kernos.Unit displayUnit, List<double> pulses)
        {
            // The error text from GetOtdrData is not used here. A null result or a conversion with
            // no single-pulse traces simply yields false.
            string error;
            OtdrData otdrData = GetOtdrData(measurement, out error);
            int traceIndex = 0;
            if (otdrData == null || otdrData.SinglePulseTraces.Count == 0)
            {
                return false;
            }

            // Only the first OLM measurement is used, both here and inside GetOtdrData.
            var olmMeasurement = measurement.OlmMeasures[0];
            if (olmMeasurement.WavelengthsUsed == null)
            {
                return false;
            }

            // Positions are per-trace running limits passed by ref into DrawTrace, where NaN means
            // no value yet. The Value variables start at the opposite extremes so the first real
            // limit replaces them through Math.Min or Math.Max.
            double minXPosition = double.NaN;
            double maxXPosition = double.NaN;
            double minXValue = double.MaxValue;
            double maxXValue = double.MinValue;
            double minYPosition = double.NaN;
            double maxYPosition = double.NaN;
            double minYValue = double.MaxValue;
            double maxYValue = double.MinValue;
            // The array is cloned so that sorting below does not reorder the measurement's own
            // WavelengthsUsed array.
            double[] wavelengths = olmMeasurement.WavelengthsUsed.Clone() as double[];
            if (wavelengths == null)
            {
                return false;
            }

            // For a Following trace type, only the wavelength of the first OTDR parameter is
            // drawn, whatever WavelengthsUsed lists.
            if (olmMeasurement.OtdrTraceType == OtdrTraceType.Following)
            {
                wavelengths = new double[] { olmMeasurement.OtdrParameters[0].Wavelength };
            }

            // Wavelengths are sorted ascending, so trace colours and the choice of the trace that
            // gets spans and event marks follow wavelength order rather than measurement order.
            Array.Sort(wavelengths);

            foreach (double wavelength in wavelengths)
            {
                bool isTraceAssociated = false;
                int traceIndexToDisplay = 0;
                // This finds the first single-pulse trace whose wavelength rounds to the same
                // whole nanometre. Later traces at the same wavelength are ignored.
                for (int i = 0; i < otdrData.SinglePulseTraces.Count; i++)
                {
                    // Comparing rounded nanometres lets values that differ by floating-point noise
                    // match. For example, 1.5500000001e-6 and 1.55e-6 both give 1550.
                    if (ConvertWavelengthToNm(wavelength).Equals(ConvertWavelengthToNm(otdrData.SinglePulseTraces[i].Wavelength)))
                    {
                        isTraceAssociated = true;
                        traceIndexToDisplay = i;
                        break;
                    }
                }

                if (isTraceAssociated)
                {
                    // Each pulse value is recorded once, even when several wavelengths were
                    // measured with the same pulse.
                    if (!pulses.Contains(otdrData.SinglePulseTraces[traceIndexToDisplay].Pulse))
                    {
                        pulses.Add(otdrData.SinglePulseTraces[traceIndexToDisplay].Pulse);
                    }

                    // The ref limits keep accumulating over all drawn traces. DrawTrace may also
                    // overwrite maxXPosition with the span end plus margin.
                    DrawTrace(graph, displayUnit, otdrData.SinglePulseTraces[traceIndexToDisplay], traceIndex, ref minXPosition, ref maxXPosition, ref minYPosition, ref maxYPosition);
                    // NaN positions, from a trace that was skipped because it had no samples,
                    // leave the running values unchanged.
                    minXValue = double.IsNaN(minXPosition) ? minXValue : Math.Min(minXValue, minXPosition);
                    minYValue = double.IsNaN(minYPosition) ? minYValue : Math.Min(minYValue, minYPosition);
                    maxXValue = double.IsNaN(maxXPosition) ? maxXValue : Math.Max(maxXValue, maxXPosition);
                    maxYValue = double.IsNaN(maxYPosition) ? maxYValue : Math.Max(maxYValue, maxYPosition);
                }

                // The index advances for every wavelength, matched or not, so a wavelength keeps
                // its colour slot. For example, with sorted wavelengths 1310, 1550 and 1625 nm and
                // no 1550 trace, 1310 is black and 1625 is green. If the first wavelength has no
                // trace, no trace gets spans or event marks.
                traceIndex++;
            }

            // Series can still be missing here when no wavelength matched or every matched trace
            // had null samples.
            if (graph.Series.Count == 0)
            {
                return false;
            }

            // Injection levels come from the first single-pulse trace of the OTDR data, which need
            // not be the first trace drawn.
            TraceMeasurements traceMeasurements = GetInjectionLevel(otdrData.SinglePulseTraces[0]);
            // The Y maximum is raised, if needed, so the expected injection band drawn by
            // DrawInjectLevel fits on the chart.
            maxYValue = Math.Max(maxYValue, traceMeasurements.GetMaximumExpectedInjectionLevel());

            // Both vertical axes start at 0 dB and end 2 dB above the highest sample or injection
            // level. Both horizontal axes share the accumulated X range.
            graph.Axes.Left.SetMinMax(0, maxYValue + 2);
            graph.Axes.Right.SetMinMax(0, maxYValue + 2);
            graph.Axes.Bottom.SetMinMax(minXValue, maxXValue);
            graph.Axes.Top.SetMinMax(minXValue, maxXValue);
            // The legend depends on the final series count, so it is set after all traces are
            // added. The injection level is attached to series 0.
            SetLegendAttributes(graph);
            DrawInjectLevel(graph, traceMeasurements);
            SetAxis(graph, displayUnit);
            return true;
        }

        /// <summary>
        /// Gets the otdr data.
        /// </summary>
        /// <param name="olmData">The OLM data.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns>The Otdr data.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Legacy method.")]
        private static OtdrData GetOtdrData(OlmData olmData, out string errorMessage)
        {
            // The error message is set to empty on every path, including the failure paths that
            // return null.
            errorMessage = string.Empty;
            if (olmData == null)
            {
                return null;
            }

            // A measurement without an OLM result has nothing to convert.
            if (!olmData.HasOlmResult)
            {
                return null;
            }

            OtdrData otdrData;
            // Only the first measurement is converted, matching the one DrawAllSimulatedTraces
            // reads.
            OlmMeasurement tempOlmMeasurement = olmData.OlmMeasures[0];
            try
            {
                // An ArgumentException from the conversion is turned into a null result. Other
                // exception types propagate to the caller.
                otdrData = tempOlmMeasurement.ConvertToOtdrData(true);
            }
            catch (ArgumentException)
            {
                return null;
            }

            return otdrData;
        }

        /// <summary>
        /// Gets the color used for the graph's traces.
        /// </summary>
        /// <returns>A color</returns>
        private static Color GetTracesColor(int indexTrace)
        {
            // Colours follow the trace's slot in the sorted wavelength list: 0 black, 1 red, 2
            // green, 3 blue. Slot 4 and above, or a negative slot, all share gray.
            switch (indexTrace)
            {
                case 0:
                    return Color.Black;
                case 1:
                    return Color.Red;
                case 2:
                    return Color.Green;
                case 3:
                    return Color.Blue;
                default:
                    return Color.Gray;
            }
        }

        /// <summary>
        /// Converts wavelength to nm.
        /// </summary>
        /// <param name="wavelengthToConvert">Wavelength to convert.</param>
        /// <returns>Converted wavelength</returns>
        private static int ConvertWavelengthToNm(double wavelengthToConvert)
        {
            // The wavelength is taken to be in metres and is rounded to the nearest whole
            // nanometre. For example, 1.55e-6 gives 1550.
            return (int)Math.Round(wavelengthToConvert * 1e9);
        }

        /// <summary>
        /// Draw a trace.
        /// </summary>
        /// <param name="graph">Graph where to display the trace</param>
        /// <param name="displayUnit">Display unit</param>
        /// <param name="singleTrace">Trace to display</param>
        /// <param name="indexTrace">Trace index</param>
        /// <param name="minX">Minimum value for X</param>
        /// <param name="maxX">Maximum value for X</param>
        /// <param name="minY">Minimum value for Y</param>
        /// <param name="maxY">Maximum value for Y</param>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Legacy code.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Object are already checked.")]
        private static void DrawTrace(Ralsanex.Otdr.Windows.Forms.Graph.Graph graph, Ralsanex.Kernos.Unit displayUnit, SinglePulseTrace singleTrace, int indexTrace, ref double minX, ref double maxX, ref double minY, ref double maxY)
        {
            // A trace without samples adds no series and leaves the ref limits untouched. The
            // caller's NaN checks rely on that.
            if (singleTrace.Samples == null)
            {
                return;
            }

            double marginX;
            // GenerateTrace adds exactly one series to the graph, so the last series is the one
            // for this trace.
            GenerateTrace(graph, singleTrace, GetTracesColor(indexTrace), displayUnit, ref minX, ref maxX, ref minY, ref maxY, out marginX);
            FastLineCustom series = (FastLineCustom)graph.Series[graph.Series.Count - 1];
            // Spans and event tick marks are only drawn on the trace in the first sorted
            // wavelength slot, so they are not repeated on every line.
            if (indexTrace == 0)
            {
                DrawSpans(singleTrace.EventTable, series, displayUnit);
                GetEventMarks(singleTrace.EventTable, series, displayUnit);
            }

            // When a span end exists, the X maximum is replaced by the series X value nearest the
            // span end, in display units, plus the trace margin. This cuts the view at the span
            // end and replaces any larger maximum gathered from earlier traces.
            if (singleTrace.EventTable.SpanEndEvent != null)
            {
                maxX = series.NearestXValueLinear(Kernos.Convert.ToUnit(((Event)singleTrace.EventTable.SpanEndEvent).Position, Kernos.Unit.m, displayUnit)) + marginX;
            }
        }

        /// <summary>
        /// Generates the trace.
        /// </summary>
        /// <param name="graph">Chart where the trace will be added.</param>
        /// <param name="singleTrace">Trace wich will be added to the chart</param>
        /// <param name="traceColor">Color of the trace</param>
        /// <param name="displayUnit">Unit used to display the trace.</param>
        /// <param name="minX">Minimum X value for display.</param>
        /// <param name="maxX">Maximum X value for display.</param>
        /// <param name="minY">Minimum Y value for display.</param>
        /// <param name="maxY">Maximum Y value for display.</param>
        /// <param name="marginX">The X value margin.</param>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Legacy code.")]
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Legacy code.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Legacy method.")]
        private static void GenerateTrace(Steema.TeeChart.TChart graph, SinglePulseTrace singleTrace, Color traceColor, Ralsanex.Kernos.Unit displayUnit, ref double minX, ref double maxX, ref double minY, ref double maxY, out double marginX)
        {
            // traceLength is the full sample count times the spacing in metres, converted to the
            // display unit.
            double traceLength = GetTraceLength(singleTrace, displayUnit, singleTrace.Samples);
            // The sample spacing in metres is taken from the distance between sample positions 0
            // and 1.
            double xStep = singleTrace.ConvertSampleIndexToPosition(1) - singleTrace.ConvertSampleIndexToPosition(0);
            // The block size reduces long traces to roughly 721 to 1442 plotted points. For
            // example, 30000 samples give a range of 41, and FixNoise then returns 732 points.
            // Traces shorter than 1442 samples get a range of 0, which is raised to 1, so they are
            // plotted point for point.
            int range = singleTrace.Samples.Length / 721;
            if (range == 0)
            {
                range = 1;
            }

            double[] samples = FixNoise(singleTrace.Samples, range);
            // This is the number of metres in one display unit, for example 1000 for km. Dividing
            // a metre value by it converts to the display unit.
            double xToMeters = Ralsanex.Kernos.Convert.ToUnit(1, displayUnit, Unit.m);
            // The X margin is 2.5% of the spans length when that length is known and non-zero. For
            // example, 20000 m shown in km gives 0.5 km. With a zero spans length, the margin is
            // 2.5% of the last sample position. With NaN, it is 2.5% of sample count times
            // spacing.
            if (!double.IsNaN(singleTrace.SpansLength))
            {
                if (Math.Abs(singleTrace.SpansLength - 0d) < 1e-13)
                {
                    marginX = Kernos.Convert.ToUnit(singleTrace.ConvertSampleIndexToPosition(singleTrace.Samples.Length - 1), Kernos.Unit.m, displayUnit) * 0.025;
                }
                else
                {
                    marginX = Kernos.Convert.ToUnit(singleTrace.SpansLength, Kernos.Unit.m, displayUnit) * 0.025;
                }
            }
            else
            {
                double traceMaxXPosition = singleTrace.Samples.Length * xStep;
                marginX = Kernos.Convert.ToUnit(traceMaxXPosition, Kernos.Unit.m, displayUnit) * 0.025;
            }

            // The series starts at the launch level event position, converted to display units, or
            // at 0 when GetMinPosition finds no launch level event.
            double position = GetMinPosition(singleTrace) / xToMeters;
            // With a span start event the view begins at 0 minus the margin. Without one, it
            // begins at the launch level position minus the margin.
            double minTempX = singleTrace.EventTable.SpanStartEvent == null
                                  ? position
                                  : 0;

            double traceMinX = -marginX + minTempX;
            double traceMaxX = traceLength + marginX + position;
            // If decimation left no samples, the Y limits stay at MaxValue and MinValue and are
            // merged as such.
            double traceMinY = double.MaxValue;
            double traceMaxY = double.MinValue;
            if (samples != null && samples.Length > 0)
            {
                traceMinY = samples.Min();
                traceMaxY = samples.Max();
            }

            // NaN in a ref limit means no trace has set it yet, so the trace's own limit is taken.
            // Otherwise the wider of the two is kept.
            minX = double.IsNaN(minX) ? traceMinX : Math.Min(traceMinX, minX);
            minY = double.IsNaN(minY) ? traceMinY : Math.Min(traceMinY, minY);
            maxX = double.IsNaN(maxX) ? traceMaxX : Math.Max(traceMaxX, maxX);
            maxY = double.IsNaN(maxY) ? traceMaxY : Math.Max(traceMaxY, maxY);
            // Each decimated point covers range raw samples, so the plotted X step is the raw
            // spacing times range, in display units.
            double displayXStep = xStep * range / xToMeters;
            // The series title becomes the legend text: the formatted wavelength, formatted with
            // the invariant culture, followed by the nm unit name.
            string wavelengthName = Services.GetFormattedWavelength(singleTrace.Wavelength).ToString(CultureInfo.InvariantCulture) + " " + Ralsanex.Kernos.Unit.nm.ToString();
            GenerateSerie(graph, samples, traceColor, displayXStep, position, wavelengthName);
        }

        /// <summary>
        /// Gets the event marks.
        /// </summary>
        /// <param name="eventTable">The event table.</param>
        /// <param name="fastLine">The fast line.</param>
        /// <param name="displayUnit">Display unit.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Object are already checked.")]
        private static void GetEventMarks(EventCollection eventTable, Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom fastLine, Ralsanex.Kernos.Unit displayUnit)
        {
            // Numbering starts at 1 and advances for every labelled event, including reflections
            // shown as "X". Events after a reflection therefore skip its number.
            int eventNumber = 1;
            // Without a span end event the limit stays 0, but the second alternative of the test
            // below still labels every event at a non-negative position.
            double spanEndPosition = 0;
            if (eventTable.SpanEndEvent != null)
            {
                spanEndPosition = ((Event)eventTable.SpanEndEvent).Position;
            }

            // Only PhysicalEvent items of the table get tick marks, and each one gets exactly one
            // mark, labelled or blank.
            foreach (var physicalEvent in eventTable.OfType<PhysicalEvent>())
            {
                TickMark t;
                // An event is labelled when it is a negative-position group with a sub event at a
                // non-negative peak, or when its position is non-negative and either lies at or
                // before the span end or no span end exists. For example, with the span end at
                // 5000 m, a reflection at 1200 m gets "X", an event at 3000 m gets "2" plus its
                // suffix, and one at 6000 m gets a blank mark.
                if (IsGroupWithSubEventInsideSpans(physicalEvent) || physicalEvent.Position >= 0 && ((0 <= physicalEvent.Position && spanEndPosition >= physicalEvent.Position)
                    || (0 <= physicalEvent.Position && eventTable.SpanEndEvent == null) || (eventTable.SpanStartEvent == null && spanEndPosition >= physicalEvent.Position)))
                {
                    // Reflections are labelled "X" instead of a number.
                    if (physicalEvent.Type == EventType.Reflection)
                    {
                        t = new TickMark(Ralsanex.Kernos.Convert.ToUnit(physicalEvent.Position, Unit.m, displayUnit), "X", fastLine.Chart, fastLine.TickMarks.AssociatedSeries) { TextColor = Color.Black };
                    }
                    else
                    {
                        // The label is the event number followed by "*" when GetEventTypeSuffix
                        // flags the event.
                        t = new TickMark(Ralsanex.Kernos.Convert.ToUnit(physicalEvent.Position, Unit.m, displayUnit), eventNumber.ToString(CultureInfo.InvariantCulture) + GetEventTypeSuffix(physicalEvent), fastLine.Chart, fastLine.TickMarks.AssociatedSeries) { TextColor = Color.Black };
                    }

                    eventNumber++;
                }
                else
                {
                    // Events outside the labelled range still get a tick mark at their position,
                    // but with no text.
                    t = new TickMark(Ralsanex.Kernos.Convert.ToUnit(physicalEvent.Position, Unit.m, displayUnit), string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);
                }

                fastLine.TickMarks.Add(t);
                // Sub events are processed for every physical event, labelled or not.
                GetSubEventMarks(physicalEvent.SubEvents, fastLine, displayUnit);
            }
        }

        /// <summary>
        /// Determines whether a group event has a sub event inside the spans.
        /// </summary>
        /// <param name="evt">The event.</param>
        /// <returns>
        ///   <c>true</c> if a group event has a sub event inside the spans; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsGroupWithSubEventInsideSpans(PhysicalEvent evt)
        {
            // Only events placed before the origin can qualify. An event at a non-negative
            // position is handled by the position test in GetEventMarks instead.
            if (evt.Position >= 0)
            {
                return false;
            }

            if (evt.SubEvents.Count == 0)
            {
                return false;
            }

            // One sub event with a peak at or past 0 is enough to make the group count as inside
            // the spans.
            foreach (SubEvent subEvent in evt.SubEvents)
            {
                if (subEvent.PeakPosition >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the event type suffix.
        /// </summary>
        /// <param name="physicalEvent">The physical event.</param>
        /// <returns>The event type suffix</returns>
        private static string GetEventTypeSuffix(PhysicalEvent physicalEvent)
        {
            // A launch-level problem flag marks the event with "*" whatever its Changed value.
            if ((physicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
            {
                return "*";
            }

            // An unflagged event gets no suffix only when Changed equals false. In every other
            // case it gets "*".
            if (physicalEvent.Changed == false)
            {
                return string.Empty;
            }

            return "*";
        }

        /// <summary>
        /// Gets the sub event marks.
        /// </summary>
        /// <param name="subEventTable">The sub event table.</param>
        /// <param name="fastLine">The fast line.</param>
        /// <param name="displayUnit">Display unit.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Object are already checked.")]
        private static void GetSubEventMarks(IEnumerable<SubEvent> subEventTable, Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom fastLine, Ralsanex.Kernos.Unit displayUnit)
        {
            // Only sub events whose position is within 1e-13 of zero get a mark, and the mark is
            // blank and added to the same series.
            foreach (
                TickMark t in
                    subEventTable.Where(
                        subEvent => Math.Abs(subEvent.Position - 0) < 1e-13).Select(
                            subEvent =>
                                (new TickMark(
                                     Ralsanex.Kernos.Convert.ToUnit(subEvent.Position, Unit.m, displayUnit),
                                     string.Empty,
                                     fastLine.Chart,
                                     fastLine.TickMarks.AssociatedSeries))))
            {
                fastLine.TickMarks.Add(t);
            }
        }

        /// <summary>
        /// Draws the inject level.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="traceMeasurements">The trace measurements.</param>
        private static void DrawInjectLevel(Steema.TeeChart.TChart chart, TraceMeasurements traceMeasurements)
        {
            // Series 0 is the first trace drawn, the one for the lowest wavelength that had a
            // trace. DrawAllSimulatedTraces only calls this after checking that at least one
            // series exists.
            FastLineCustom series = (FastLineCustom)chart.Series[0];
            // The band is lime, 10 wide, and spans from the minimum to the maximum expected
            // injection level of the trace measurements.
            series.InjectionLevel.Color = Color.Lime;
            series.InjectionLevel.Width = 10;
            series.InjectionLevel.Visible = true;
            series.InjectionLevel.MinValue = traceMeasurements.GetMinimumExpectedInjectionLevel();
            series.InjectionLevel.MaxValue = traceMeasurements.GetMaximumExpectedInjectionLevel();
        }

        /// <summary>
        /// Gets the injection level.
        /// </summary>
        /// <param name="trace">The trace.</param>
        /// <returns>The injection level</returns>
        private static TraceMeasurements GetInjectionLevel(SinglePulseTrace trace)
        {
            // A new TraceMeasurements is built from the trace on each call. Its expected injection
            // levels set both the band and the Y axis top.
            return new TraceMeasurements(trace);
        }

        /// <summary>
        /// Generate a graph serie for display.
        /// </summary>
        /// <param name="chart">Chart where to display the serie</param>
        /// <param name="samples">Samples to add to the serie</param>
        /// <param name="color">Serie's color</param>
        /// <param name="xStep">X value step</param>
        /// <param name="xPoint">X start point</param>
        /// <param name="title">the series title</param>
        private static void GenerateSerie(Steema.TeeChart.TChart chart, IEnumerable<double> samples, Color color, double xStep, double xPoint, string title)
        {
            FastLineCustom series = new FastLineCustom();
            series.LinePen.Width = 1;

            // NaN and infinite samples are skipped, but the X position still advances for them, so
            // later points stay at their true distances instead of shifting left.
            foreach (double value in samples)
            {
                if (!double.IsNaN(value) && !double.IsInfinity(value))
                {
                    series.Add(xPoint, value);
                }

                xPoint += xStep;
            }

            // The series colour is set before and again after the series joins the chart. Both
            // assignments use the same value.
            series.FlatNoise = true;
            series.AutoRepaint = false;
            series.ShowInLegend = true;
            series.Color = color;
            series.Title = title;

            chart.Series.Add(series);
            chart.Series[chart.Series.Count - 1].Color = color;
        }

        /// <summary>
        /// Draws the spans.
        /// </summary>
        /// <param name="eventTable">The event table.</param>
        /// <param name="fastLine">The fast line.</param>
        /// <param name="displayUnit">The display unit.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Object are already checked.")]
        private static void DrawSpans(EventCollection eventTable, Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom fastLine, Ralsanex.Kernos.Unit displayUnit)
        {
            // Span markers are red. The start is pinned at 0 whenever a span start event exists,
            // whatever that event's position.
            fastLine.Spans.Color = Color.Red;
            fastLine.Spans.Visible = true;
            if (eventTable.SpanStartEvent != null)
            {
                fastLine.Spans.SpanStartPosition = 0;
                fastLine.Spans.SpanStartActive = true;
            }

            // Without a span end event only the start marker, if any, is shown.
            if (eventTable.SpanEndEvent == null)
            {
                return;
            }

            // The span end position is converted from metres to the display unit so it lines up
            // with the X values of the series.
            fastLine.Spans.SpanEndPosition = Kernos.Convert.ToUnit(((Event)eventTable.SpanEndEvent).Position, Kernos.Unit.m, displayUnit);
            fastLine.Spans.SpanEndActive = true;
        }

        /// <summary>
        /// Sets the axis of graph.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="displayUnit">The display unit.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Object are already checked.")]
        private static void SetAxis(Ralsanex.Otdr.Windows.Forms.Graph.Graph graph, Ralsanex.Kernos.Unit displayUnit)
        {
            // The bottom axis title shows the display unit name, and the left axis is switched to
            // manual with a dB title.
            SetBottomAxis(graph.BottomAxisTitle, displayUnit);
            SetLeftAxis(graph.Chart.Axes.Left);
        }

        /// <summary>
        /// Sets the bottom axis of graph
        /// </summary>
        /// <param name="bottomAxisTitle">The bottom axis title.</param>
        /// <param name="displayUnit">The display unit.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Object are already checked.")]
        private static void SetBottomAxis(Ralsanex.Otdr.Windows.Forms.Graph.AnnotationCustom bottomAxisTitle, Ralsanex.Kernos.Unit displayUnit)
        {
            bottomAxisTitle.Text = displayUnit.ToString();
            bottomAxisTitle.Active = true;
        }

        /// <summary>
        /// Sets the left axis of graph.
        /// </summary>
        /// <param name="leftAxes">The left axis.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Object are already checked.")]
        private static void SetLeftAxis(Steema.TeeChart.Axis leftAxes)
        {
            // Turning off automatic scaling keeps the 0 to max+2 dB range set by
            // DrawAllSimulatedTraces. Labels step by 0.02 dB.
            leftAxes.Automatic = false;
            leftAxes.Increment = 0.02;
            leftAxes.Title = new AxisTitle { Text = Kernos.Unit.dB.ToString() };
        }

        /// <summary>
        /// Gets the trace length.
        /// </summary>
        /// <param name="trace">The trace.</param>
        /// <param name="displayUnit">The display unit.</param>
        /// <param name="samples">The trace samples</param>
        /// <returns>the trace's length</returns>
        private static double GetTraceLength(SinglePulseTrace trace, Ralsanex.Kernos.Unit displayUnit, ICollection<double> samples)
        {
            // The result is the sample count times the spacing in metres, in the display unit. For
            // example, 10000 samples at 0.5 m shown in km give 5.
            double xStep = trace.ConvertSampleIndexToPosition(1) - trace.ConvertSampleIndexToPosition(0);
            double xToMeters = Kernos.Convert.ToUnit(1, displayUnit, Unit.m);
            return samples.Count * xStep / xToMeters;
        }

        /// <summary>
        /// Fixes the noise.
        /// </summary>
        /// <param name="samples">The samples.</param>
        /// <param name="range">The average range.</param>
        /// <returns>Processed samples</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Object are already checked.")]
        private static double[] FixNoise(IList<double> samples, int range)
        {
            // A zero block size is treated as 1, which returns the samples one to one, apart from
            // the zero handling below.
            if (range == 0)
            {
                range = 1;
            }

            // There is one output point per block, rounding up, so a final partial block still
            // yields a point. For example, 10 samples with a range of 4 give 3 points.
            double[] ret = new double[(samples.Count + range - 1) / range];
            for (int i = 0; i < ret.Length; i++)
            {
                double sum = 0;
                int zerocount = 0;
                for (int j = 0; j < range; j++)
                {
                    // The sample count can only be reached inside a block after at least one
                    // sample has been read, because each block starts before the end. So j is at
                    // least 1 here and the division below is by a non-zero count.
                    if ((range * i) + j == samples.Count)
                    {
                        // In a partial last block, the block becomes 0 when more than half of its
                        // j real samples are zero. Otherwise the sum is scaled so that the later
                        // division by range gives sum divided by j. For example, 2, 4 and 6 in a
                        // block of 4 give 12 / 3 * 4 = 16, then 16 / 4 = 4.
                        if (zerocount > j / 2)
                        {
                            sum = 0;
                            break;
                        }
                        else
                        {
                            sum = sum / j * range;
                            break;
                        }
                    }
                    else
                    {
                        // The zero count is checked before each sample is read. Once more than
                        // half a block has been read as zeros, the whole block becomes 0. For
                        // example, 0, 0, 0, 5 with a range of 4 reaches 3 > 2 at the fourth sample
                        // and yields 0.
                        if (zerocount > range / 2)
                        {
                            sum = 0;
                            break;
                        }
                        else
                        {
                            double tmp = samples[(range * i) + j];
                            // Values within 1e-13 of zero are counted instead of summed. In a full
                            // block they still count in the divisor, so 2, 0, 4, 6 averages to 12
                            // / 4 = 3.
                            if (Math.Abs(tmp - 0) < 1e-13)
                            {
                                zerocount++;
                            }
                            else
                            {
                                sum += tmp;
                            }
                        }
                    }
                }

                ret[i] = sum / range;
            }

            return ret;
        }

        /// <summary>
        /// Gets the minimum Position of the specified trace when span start
        /// is defined.
        /// </summary>
        /// <param name="singleTrace">The single trace.</param>
        /// <returns>The minimum Position</returns>
        private static double GetMinPosition(Trace singleTrace)
        {
            // The launch level event position is in metres. Without an event table, with an empty
            // one, or without a launch level event, the result is 0.
            double position = 0;
            if (singleTrace.EventTable != null && singleTrace.EventTable.Count > 0 && singleTrace.EventTable.LaunchLevelEvent != null)
            {
                position = ((Event)singleTrace.EventTable.LaunchLevelEvent).Position;
            }

            return position;
        }

        /// <summary>
        /// Sets the legend attributes.
        /// </summary>
        /// <param name="graph">The graph.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Object are already checked.")]
        private static void SetLegendAttributes(Ralsanex.Otdr.Windows.Forms.Graph.Graph graph)
        {
            // A legend is only worth showing when more than one wavelength was drawn. Its entries
            // are the series titles set in GenerateTrace.
            if (graph.Series.Count > 1)
            {
                graph.Legend.Visible = true;
                // The legend is drawn over the plot area instead of shrinking the chart, with no
                // dividing lines or shadow, in Arial, at the top-left position.
                graph.Legend.ResizeChart = false;
                graph.Legend.DividingLines.Visible = false;
                graph.Legend.Shadow.Visible = false;
                graph.Legend.Font.Name = "Arial";
                graph.Legend.HorizMargin = 2;
                graph.Legend.TopLeftPos = 0;
            }
            else
            {
                graph.Legend.Visible = false;
            }
        }

        /// <summary>
        /// Function call after graphic finish's to be draw.
        /// </summary>
        /// <param name="sender">The caller sender.</param>
        /// <param name="g">The g.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Object are already checked.")]
        [SuppressMessage("Microsoft.Design", "CA1801:DetectPotentiallyUnusedParameters", Justification = "Legacy method.")]
        private static void GraphicAfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            // The legend is only repainted when the sender is an OTDR Graph whose legend is
            // visible.
            Ralsanex.Otdr.Windows.Forms.Graph.Graph graph = sender as Ralsanex.Otdr.Windows.Forms.Graph.Graph;
            if (graph != null && graph.Legend.Visible)
            {
                var legend = graph.Legend;
                // The legend is painted again at its current bounds with custom positioning
                // switched on only for this paint, then restored so the next layout pass places it
                // normally.
                legend.CustomPosition = true;
                legend.Paint(graph.Graphics3D, legend.ShapeBounds);
                legend.CustomPosition = false;
            }
        }
    }
}
