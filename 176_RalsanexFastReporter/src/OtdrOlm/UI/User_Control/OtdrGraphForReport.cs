/*
 * Draws OTDR traces from a measurement into a chart and hands back an image of it for a report.
 * DrawTrace draws either one given trace in black, or every reporting trace of an OLM measurement
 * in a color chosen by its index. Each trace updates the shared axis extents and is added as a
 * line series built from its raw samples. The first trace also gets numbered element tick marks,
 * link span markers and an injection-level band. The four extent fields are only ever widened and
 * never reset, so draws on the same instance accumulate, and GetChartImage should be called after
 * DrawTrace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.Olm;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Ralsanex.FastReporter.OtdrOlm.UI.User_Control
{
    public sealed class OtdrGraphForReport : UserControl
    {
        /// <summary>
        /// Taken from the application settings; every horizontal value, including margins,
        /// resolution and series scale, is converted into this unit.
        /// </summary>
        private readonly Unit distanceUnit;
        private readonly IMeasurementWindowServices measurementWindowServices;
        private readonly ISettings settings;
        private readonly IOtdrOlmProperties properties;
        private readonly IFileWindowServices fileWindowServices;
        private readonly IReportSettings reportSettings;
        private System.ComponentModel.IContainer components;
        private Ralsanex.Otdr.Windows.Forms.Graph.Graph graph;

        /// <summary>
        /// Series are appended as traces are drawn, so the last item is always the series added
        /// most recently.
        /// </summary>
        private SeriesCollection SeriesCollection
        {
            get
            {
                return graph.Series;
            }
        }

        /// <summary>
        /// Running axis extents shared by all traces drawn on this instance. NaN means nothing has
        /// been recorded yet.
        /// </summary>
        private double graphXAxisMinValue = double.NaN;
        private double graphXAxisMaxValue = double.NaN;
        private double graphYAxisMinValue = double.NaN;
        private double graphYAxisMaxValue = double.NaN;

        public OtdrGraphForReport(IApplicationSetting applicationSetting, IMeasurementWindowServices measurementWindowServices,
            ISettings settings, IOtdrOlmProperties properties, IFileWindowServices fileWindowServices, IReportSettings reportSettings)
        {
            // Must run first: the designer sets scroll, zoom, grid, tick and margin values that
            // the lines below then overwrite.
            InitializeComponent();
            this.graph.Axes.Left.Grid.Color = Color.FromArgb(208, 235, 255);
            this.graph.Axes.Bottom.Grid.Color = Color.FromArgb(208, 235, 255);
            this.graph.Axes.Bottom.Ticks.Color = Color.Black;
            this.graph.Axes.Left.Ticks.Color = Color.Black;
            this.graph.Axes.Left.Labels.CustomSize = 32;
            this.distanceUnit = applicationSetting.DistanceUnit;
            this.graph.Chart.Panel.MarginTop = 2.5;
            this.graph.Chart.Panel.MarginLeft = 2.0;
            this.graph.Chart.Panel.MarginRight = 2.0;
            this.graph.Chart.Panel.MarginBottom = 2.0;

            graph.AllowScrollOutside = false;
            graph.AllowZoomSmallerThanFullScale = true;

            this.measurementWindowServices = measurementWindowServices;
            this.settings = settings;
            this.properties = properties;
            this.fileWindowServices = fileWindowServices;
            this.reportSettings = reportSettings;
        }

        public Image GetChartImage()
        {
            return OtdrGraphUtilities.GetChartImage(graph);
        }

        public void DrawTrace(IMeasurement measurement, SinglePulseTrace singlePulseTrace = null)
        {
            ((TChart)graph).AfterDraw += Graph_AfterDraw;
            // The chart is forced to a fixed report size here, replacing the 800 by 600 set in
            // InitializeComponent.
            graph.Width = 750;
            graph.Height = 271;
            int measurementCount = 0;
            Color color = Color.Black;

            // An explicit trace takes precedence and is drawn alone with index 0. A measurement
            // that is not an OlmMeasurement, with no trace given, draws nothing, but the axes and
            // legend below are still configured.
            if (singlePulseTrace != null)
            {
                DrawOtdrGraph(singlePulseTrace, measurement, measurementCount, color);
            }
            else if (measurement.MeasurementReaderObject is OlmMeasurement olmMeasurement)
            {
                foreach (SinglePulseTrace trace in olmMeasurement.ReportingTraces)
                {
                    color = GetTraceColor(measurementCount);
                    DrawOtdrGraph(trace, measurement, measurementCount, color);
                    measurementCount++;
                }
            }
            // Only the multi-trace path counts as multicolor; a single explicit trace hides the
            // legend.
            PerformGraphOperations(singlePulseTrace == null);
        }

        private void PerformGraphOperations(bool multiColor)
        {
            OtdrGraphUtilities.SetAxis(graph, distanceUnit);

            if (multiColor)
            {
                OtdrGraphUtilities.SetGraphPropertiesForMulticolor(graph);
            }
            else
            {
                this.graph.Legend.Visible = false;
            }
        }

        private void DrawOtdrGraph(SinglePulseTrace singlePulseTrace, IMeasurement measurement, int measurementCount, Color traceColor)
        {
            DrawSingleTrace(singlePulseTrace, traceColor);
            // DrawSingleTrace has just appended the series, so the last entry is this trace.
            FastLineCustom traceGraphData = (FastLineCustom)SeriesCollection[SeriesCollection.Count - 1];
            // Wavelength is held in meters, so scaling by 10^9 gives nanometers; for example,
            // 1.55e-6 becomes "1550".
            string pulse = (singlePulseTrace.Wavelength * Math.Pow(10, 9)).ToString(CultureInfo.CurrentCulture);
            traceGraphData.Title = pulse + " nm";
            traceGraphData.ShowInLegend = true;
            // Only the first trace gets event ticks, spans and the injection band, so extra
            // wavelengths do not repeat them.
            if (measurementCount == 0)
            {
                GetEventMarks(measurement, traceGraphData, out double spanStart, out double spanEnd);
                OtdrGraphUtilities.DrawSpans(traceGraphData, spanStart, spanEnd);
                DrawInjectLevel(singlePulseTrace);
            }
        }

        private void DrawInjectLevel(SinglePulseTrace singlePulseTrace)
        {
            Ralsanex.Otdr.SignalProcessing.TraceMeasurements traceMeasurement = new Ralsanex.Otdr.SignalProcessing.TraceMeasurements
            {
                Trace = singlePulseTrace
            };
            if (traceMeasurement.Trace == null)
            {
                return;
            }
            // NaN or infinite bounds mean no usable band, so nothing is set and the band keeps its
            // defaults.
            double injectionMaxLevel = traceMeasurement.GetMaximumExpectedInjectionLevel();
            double injectionMinLevel = traceMeasurement.GetMinimumExpectedInjectionLevel();
            if (double.IsNaN(injectionMaxLevel) || double.IsNaN(injectionMinLevel) ||
                double.IsInfinity(injectionMaxLevel) || double.IsInfinity(injectionMinLevel))
            {
                return;
            }

            FastLineCustom traceGraphData = (FastLineCustom)SeriesCollection[SeriesCollection.Count - 1];
            traceGraphData.InjectionLevel.Color = Color.Lime;
            traceGraphData.InjectionLevel.MaxValue = injectionMaxLevel;
            traceGraphData.InjectionLevel.MinValue = injectionMinLevel;
            traceGraphData.InjectionLevel.Width = 10;
            // Left.Maximum was set by DrawSingleTrace to the running maximum plus 2 dB. The band
            // is shown when that top exceeds at least one of the two levels.
            traceGraphData.InjectionLevel.Visible = this.graph.Axes.Left.Maximum > injectionMaxLevel
                || injectionMinLevel < this.graph.Axes.Left.Maximum;
        }

        private DataTable GetElementTable(IMeasurement measurement)
        {
            // The merge-table builder takes a list, so the single measurement is wrapped in one.
            List<IMeasurement> measurements = new List<IMeasurement>() { measurement };
            return OtdrOlmElementTable.GetInstance()
                .GetMergeTable(true, true, measurementWindowServices.SelectedMeasurements,
                measurements, settings, measurementWindowServices, properties, fileWindowServices.RefrenceFile, reportSettings);
        }

        /// <summary>
        /// Accepts only cells in columns whose name contains "Element" that hold an ElementDetails
        /// which is not a group element; the out value is null whenever it returns false.
        /// </summary>
        private static bool IsNonGroupElementColumn(DataRow row, DataColumn column, out ElementDetails elementDetails)
        {
            elementDetails = null;
            if (!column.ColumnName.Contains("Element"))
            {
                return false;
            }
            ElementDetails currentDetails = row[column] as ElementDetails;
            if (currentDetails == null || currentDetails.IsGroupElement)
            {
                return false;
            }
            elementDetails = currentDetails;
            return true;
        }

        /// <summary>
        /// Numbering starts at the link-start element and then counts every following element until
        /// CheckLinkEnd resets it. Elements before the start keep number 0, which AddTickMark shows
        /// as an empty label.
        /// </summary>
        private static void CheckLinkStart(ElementDetails elementDetails, double position, ref int elementNumber, ref double spanStart)
        {
            if (elementNumber != 0 || elementDetails.IsLinkStartElement)
            {
                elementNumber++;
                if (elementDetails.IsLinkStartElement)
                {
                    spanStart = position;
                }
            }
        }

        /// <summary>
        /// Runs after the tick is added, so the link-end element keeps its own number before the
        /// counter returns to 0.
        /// </summary>
        private static void CheckLinkEnd(ElementDetails elementDetails, double position, ref int elementNumber, ref double spanEnd)
        {
            if (elementDetails.IsLinkEndElement)
            {
                elementNumber = 0;
                spanEnd = position;
            }
        }

        private static void AddTickMark(int elementNumber, double position, FastLineCustom fastLine)
        {
            // For example, with elements A, start B, C, end D and E, the labels are "", "1", "2",
            // "3", "".
            string elementLabel = elementNumber > 0 ? elementNumber.ToString() : string.Empty;
            TickMark tickMark = new TickMark(position, elementLabel, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);
            fastLine.TickMarks.Add(tickMark);
        }

        private void GetEventMarks(IMeasurement measurement, FastLineCustom fastLine, out double spanStart, out double spanEnd)
        {
            // -1 is what DrawSpans receives when there is no matching row or no link start or end
            // element.
            spanStart = spanEnd = -1;
            // Cleared first so that marks from an earlier call on this series are not kept.
            fastLine.TickMarks.Clear();
            DataTable elementTable = GetElementTable(measurement);
            DataRow dataRow = OtdrGraphUtilities.GetMeasurementRow(elementTable, measurement);
            if (dataRow == null)
            {
                return;
            }
            int elementNumber = 0;
            // Columns are visited in table order, so that order decides the numbering.
            foreach (DataColumn column in elementTable.Columns)
            {
                if (IsNonGroupElementColumn(dataRow, column, out ElementDetails elementDetails))
                {
                    double position = System.Convert.ToDouble(elementDetails.Position);
                    CheckLinkStart(elementDetails, position, ref elementNumber, ref spanStart);
                    AddTickMark(elementNumber, position, fastLine);
                    CheckLinkEnd(elementDetails, position, ref elementNumber, ref spanEnd);
                }
            }
        }

        private void DrawSingleTrace(SinglePulseTrace singlePulseTrace, Color traceColor)
        {
            CreateGraphForReport(singlePulseTrace, traceColor);
            // The vertical axis always starts at 0 and only the running maximum is used, with 2 dB
            // of headroom. The horizontal axis spans the union of all traces drawn so far.
            graph.Axes.Left.SetMinMax(0.0, graphYAxisMaxValue + 2.0);
            graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);
        }

        private double GetMarginX(SinglePulseTrace singlePulseTrace, double distanceUnitFactor)
        {
            // Fallback margin, used when the span length gives none.
            double traceLength = OtdrGraphUtilities.GetTraceLength(singlePulseTrace, singlePulseTrace.Samples, distanceUnit);
            double spanLengthMargin;

            // The middle branch is reached only when SpansLength is zero, so it yields 0 and the
            // trace-length fallback applies. For example, a SpansLength of 10000 with a factor of
            // 1000 gives a margin of 0.25.
            if (double.IsNaN(singlePulseTrace.SpansLength))
            {
                spanLengthMargin = 0;
            }
            else if (!(!double.IsNaN(singlePulseTrace.SpansLength) && singlePulseTrace.SpansLength != 0))
            {
                // Divided by distanceUnitFactor for giving the value in relevant unit.
                spanLengthMargin = singlePulseTrace.SpansLength * 0.025 / distanceUnitFactor;
            }
            else
            {
                spanLengthMargin = singlePulseTrace.SpansLength * 0.025 / distanceUnitFactor;
            }
            // traceLength is multiplied by 0.025 for getting 2.5 % of the length of the trace/section(for spanLengthMargin).
            if (spanLengthMargin == 0)
            {
                spanLengthMargin = traceLength * 0.025;
            }
            return spanLengthMargin;
        }

        private double GetMinValue(SinglePulseTrace singlePulseTrace, double resolution, double distanceUnitFactor)
        {
            double minValueX;
            if (singlePulseTrace.EventTable.SpanStartEvent != null)
            {
                // Moves the axis start left of zero by the distance before the first point; for
                // example, first point 100, resolution 2 and factor 1000 give -0.2.
                minValueX = -OtdrGraphUtilities.GetFirstPoint(singlePulseTrace) * resolution / distanceUnitFactor;
            }
            else
            {
                minValueX = 0;
            }
            return minValueX;
        }

        private void CreateGraphForReport(SinglePulseTrace singlePulseTrace, Color traceColor)
        {
            double[] rawData = singlePulseTrace.Samples;
            // Distance between adjacent samples, taken from the trace's own index-to-position
            // conversion.
            double resolution = singlePulseTrace.ConvertSampleIndexToPosition(1) - singlePulseTrace.ConvertSampleIndexToPosition(0);
            // Bins the samples into roughly 721 display points; 30000 samples give bins of 41 and
            // 732 points. Traces shorter than 721 samples use bins of 1.
            int rawDataPartCount = rawData.Length / 721;
            if (rawDataPartCount == 0)
            {
                rawDataPartCount = 1;
            }
            // The binned data is used only to find the vertical extents; the series itself is
            // built from the raw samples in GenerateGraph.
            double[] displayData = GetSamplesWithoutNoise(rawData, rawDataPartCount);
            double distanceUnitFactor = OtdrBaseFileProcessing.TransformValueToMeters(1, distanceUnit);
            double marginX = GetMarginX(singlePulseTrace, distanceUnitFactor);

            double minValueX = GetMinValue(singlePulseTrace, resolution, distanceUnitFactor);

            // The right edge is the sample count after the first point, converted to distance,
            // plus the margin.
            double xMaxValue = (rawData.Length - OtdrGraphUtilities.GetFirstPoint(singlePulseTrace)) * resolution / distanceUnitFactor + marginX;

            double minYValue = GetMin(displayData);
            // The margin is applied on both sides, so the trace does not touch either horizontal
            // edge.
            SetMinimumForXAxis(minValueX - marginX);
            SetMinimumForYAxis(minYValue);

            double maxYValue = OtdrGraphUtilities.GetMax(displayData);
            SetMaximumForXAxis(xMaxValue);
            SetMaximumForYAxis(maxYValue);
            GenerateGraph(singlePulseTrace, traceColor);
        }

        private void GenerateGraph(SinglePulseTrace singlePulseTrace, Color color)
        {
            FastLineCustom traceGraphData = new FastLineCustom();
            // The series receives its own copy of the raw samples.
            ushort[] rawData = new ushort[singlePulseTrace.RawSamples.Length];
            singlePulseTrace.RawSamples.CopyTo(rawData, 0);
            // Only the first fiber characteristic is used. Helix is the percentage of fiber length
            // left after the helix factor.
            double helix = 100 - singlePulseTrace.PhysicalFiberCharacteristics[0].HelixFactor;
            // Speed of light times sampling period over twice the refractive index, scaled by
            // helix/100, gives the one-way distance per sample in meters.
            double distanceScale = 2.99792458e8 * singlePulseTrace.SamplingPeriod * helix / (200 * singlePulseTrace.PhysicalFiberCharacteristics[0].Ior);
            double offset = singlePulseTrace.ConvertSampleIndexToPosition(0);
            // Points are stepped by the rounded sample factor, and never by less than 1.
            int step = Math.Max(1, (int)Math.Round(singlePulseTrace.RawSamplesFactor));
            //Set flat noise as false.
            traceGraphData.FlatNoise = false;
            traceGraphData.Add(rawData,
            Ralsanex.Kernos.Convert.ToUnit(distanceScale, Unit.m, distanceUnit),
            Ralsanex.Kernos.Convert.ToUnit(offset, Unit.m, distanceUnit),
            step);

            graph.Graphics3D.SmoothingMode = SmoothingMode.None;
            traceGraphData.Color = color;
            SeriesCollection.Add(traceGraphData);
            SeriesCollection[SeriesCollection.Count - 1].Color = color;
        }

        private void SetMaximumForYAxis(double maxYValue)
        {
            // NaN means this is the first value. Otherwise the larger value is kept; a NaN
            // argument fails the comparison and is ignored.
            if (double.IsNaN(graphYAxisMaxValue))
            {
                graphYAxisMaxValue = maxYValue;
            }
            else if (graphYAxisMaxValue < maxYValue)
            {
                graphYAxisMaxValue = maxYValue;
            }
        }

        private void SetMaximumForXAxis(double maxValue)
        {
            if (double.IsNaN(graphXAxisMaxValue))
            {
                graphXAxisMaxValue = maxValue;
            }
            else if (graphXAxisMaxValue < maxValue)
            {
                graphXAxisMaxValue = maxValue;
            }
        }

        private void SetMinimumForYAxis(double minYValue)
        {
            if (double.IsNaN(graphYAxisMinValue))
            {
                graphYAxisMinValue = minYValue;
            }
            else if (graphYAxisMinValue > minYValue)
            {
                graphYAxisMinValue = minYValue;
            }
        }

        private void SetMinimumForXAxis(double minValue)
        {
            if (double.IsNaN(graphXAxisMinValue))
            {
                graphXAxisMinValue = minValue;
            }
            else if (graphXAxisMinValue > minValue)
            {
                graphXAxisMinValue = minValue;
            }
        }

        private static double GetMin(double[] samples)
        {
            // Returns double.MaxValue for an empty array.
            double minValue = double.MaxValue;
            foreach (double displayedSample in samples)
            {
                if (displayedSample < minValue)
                {
                    minValue = displayedSample;
                }
            }
            return minValue;
        }

        /// <summary>
        /// Averages each block of range samples. A block becomes 0 once more than half of it is
        /// zero samples, so sparse noise does not pull it toward zero.
        /// </summary>
        private static double[] GetSamplesWithoutNoise(double[] samples, int range)
        {
			if (range == 0)
			{
				range = 1;
			}
            // Rounds up, so a final partial block still gets an entry.
            double[] temp = new double[(samples.Length + range - 1) / range];
            for (int k = 0; k < temp.Length; k++)
            {
                double valueSum = 0;
                int numberOfPointsPerRange = 0;
                int zeroSampleCount = 0;
                for (; numberOfPointsPerRange < range; numberOfPointsPerRange++)
                {
                    // Final partial block: the sum is scaled to a full block so that dividing by
                    // range gives the mean of the points read. For example, 10 samples with range
                    // 4 make the last block the sum of 2 points divided by 2.
                    if (range * k + numberOfPointsPerRange == samples.Length)
                    {
                        if (zeroSampleCount > numberOfPointsPerRange / 2)
                        {
                            valueSum = 0;
                            break;
                        }
                        valueSum = valueSum / numberOfPointsPerRange * range;
                        break;
                    }

                    // Checked before each read. For the block [0,0,0,5] with range 4, the fourth
                    // step sees 3 zeros and returns 0.
                    if (zeroSampleCount > range / 2)
                    {
                        valueSum = 0;
                        break;
                    }

                    double sample = samples[range * k + numberOfPointsPerRange];

                    if (sample == 0)
                        zeroSampleCount++;
                    else
                        valueSum += sample;
                }
                if (zeroSampleCount > range / 2)
                {
                    valueSum = 0;
                }
                // Zeros count in the divisor, so [2,0,4,6] averages to 12/4 = 3.
                temp[k] = valueSum / range;
            }
            return temp;
        }

        private static Color GetTraceColor(int measurementCount)
        {
            Color color;
            // The first three traces get distinct colors; every later trace is silver.
            switch (measurementCount)
            {
                case 0:
                    color = Color.Black;
                    break;

                case 1:
                    color = Color.Red;
                    break;

                case 2:
                    color = Color.Green;
                    break;

                default:
                    color = Color.Silver;
                    break;
            }
            return color;
        }

        private void Graph_AfterDraw(object sender, Graphics3D g)
        {
            if (!this.graph.Legend.Visible)
            {
                return;
            }
            // Runs after the chart has drawn. Painting the legend again at its own bounds, with
            // custom positioning on only for this call, puts it on top of the traces.
            Legend legend = this.graph.Legend;
            legend.CustomPosition = true;
            legend.Paint(graph.Graphics3D, ((TextShape)legend).ShapeBounds);
            legend.CustomPosition = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer defaults. Axes are not automatic, so their ranges come only from SetMinMax, and
        /// the legend starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.graph = new Ralsanex.Otdr.Windows.Forms.Graph.Graph();
            this.SuspendLayout();
            // 
            // graph
            // 
            this.graph.AllowScrollOutside = true;
            this.graph.AllowZoomSmallerThanFullScale = false;
            this.graph.Aspect.Chart3DPercent = 0;
            this.graph.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.graph.Aspect.View3D = false;
            this.graph.Aspect.ZOffset = 0D;
            this.graph.Axes.Bottom.Automatic = false;
            this.graph.Axes.Bottom.AutomaticMaximum = false;
            this.graph.Axes.Bottom.AutomaticMinimum = false;
            this.graph.Axes.Bottom.AxisPen.Visible = false;
            this.graph.Axes.Bottom.Grid.Color = Color.FromArgb(224, 224, 224);
            this.graph.Axes.Bottom.Grid.Style = DashStyle.Solid;
            this.graph.Axes.Bottom.Labels.ValueFormat = "#,##0.##########";
            this.graph.Axes.Bottom.Maximum = 0D;
            this.graph.Axes.Bottom.Minimum = 0D;
            this.graph.Axes.Bottom.MinorTicks.Visible = false;
            this.graph.Axes.Bottom.Ticks.Color = Color.FromArgb(224, 224, 224);
            this.graph.Axes.DepthTop.Labels.OnAxis = false;
            this.graph.Axes.Left.Automatic = false;
            this.graph.Axes.Left.AutomaticMaximum = false;
            this.graph.Axes.Left.AutomaticMinimum = false;
            this.graph.Axes.Left.Grid.Color = Color.FromArgb(224, 224, 224);
            this.graph.Axes.Left.Grid.Style = DashStyle.Solid;
            this.graph.Axes.Left.Labels.Font.Shadow.Brush.Color = Color.FromArgb(0, 0, 0);
            this.graph.Axes.Left.Labels.ValueFormat = "#,##0.##########";
            this.graph.Axes.Left.Maximum = 0D;
            this.graph.Axes.Left.Minimum = 0D;
            this.graph.Axes.Left.MinorTicks.Visible = false;
            this.graph.Axes.Left.Ticks.Color = Color.FromArgb(224, 224, 224);
            this.graph.Axes.Left.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.graph.Axes.Left.TicksInner.Visible = true;
            this.graph.Axes.Right.AxisPen.Visible = false;
            this.graph.Axes.Right.Grid.Style = DashStyle.Solid;
            this.graph.Axes.Right.Visible = false;
            this.graph.Axes.Top.Visible = false;
            this.graph.BackColor = Color.Transparent;
            this.graph.Cursor = Cursors.Default;
            this.graph.Cursor = null;
            this.graph.Dock = DockStyle.Fill;
            this.graph.Header.Visible = false;
            this.graph.Legend.Visible = false;
            this.graph.Legend.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            this.graph.Legend.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            this.graph.Legend.Brush.Gradient.SigmaFocus = 0F;
            this.graph.Legend.Brush.Gradient.SigmaScale = 0F;
            this.graph.Legend.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            this.graph.Legend.Font.Name = "Arial";
            this.graph.Legend.Font.Shadow.Brush.Color = Color.FromArgb(0, 169, 169, 169);
            this.graph.Legend.Font.Shadow.Brush.Gradient.Transparency = 100;
            this.graph.Legend.HorizMargin = 2;
            this.graph.Legend.ResizeChart = false;
            this.graph.Legend.TopLeftPos = 0;
            this.graph.Location = new Point(0, 0);
            this.graph.MarkerMoving = false;
            this.graph.Name = "graph";
            this.graph.Panel.Bevel.Outer = BevelStyles.None;
            this.graph.Panel.Brush.Color = Color.White;
            this.graph.Panel.Brush.Gradient.Visible = false;
            this.graph.Panel.MarginBottom = 0D;
            this.graph.Panel.MarginLeft = 0D;
            this.graph.Panel.MarginRight = 0D;
            this.graph.Panel.MarginTop = 0D;
            this.graph.Panning.Allow = ScrollModes.None;
            this.graph.Panning.MouseButton = MouseButtons.Left;
            this.graph.RefreshDisplayRangeOnSeriesEvents = true;
            this.graph.Size = new Size(800, 600);
            this.graph.TabIndex = 2;
            this.graph.Walls.Back.Brush.Visible = false;
            this.graph.Walls.Back.Transparent = true;
            // 
            // OtdrGraphForReport
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.graph);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OtdrGraphForReport";
            this.Size = new Size(800, 600);
            this.ResumeLayout(false);
        }
    }
}
