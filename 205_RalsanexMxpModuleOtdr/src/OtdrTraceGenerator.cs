using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Kernos;
using Ralsanex.Otdr.AcquisitionParameters;

namespace Ralsanex.Mxp.Module.Otdr
{
	/// <summary>
	/// This class is used to create an image from an SOR trace
	/// </summary>
	internal static class OtdrTraceGenerator
	{
		#region Internal methods
		/// <summary>
		/// Creates an image of the trace
		/// </summary>
		/// <param name="trace">trace to convert</param>
		/// <param name="color">Trace color</param>
		/// <param name="metadata">The metadata to be displayed on the trace.</param>
		/// <returns>The generation image</returns>
		internal static Image CreateTrace(SinglePulseTrace trace, Color color, OtdrMetadata metadata)
		{
			using (Graph graphic = InitializesGraph())
			{
				DrawTrace(graphic, metadata, trace, color);
				// Here the layers are painted onto the bitmap before the graph is disposed. The
				// bidirectional overload returns Bitmap without this step.
				return graphic.PaintLayers(graphic.Bitmap);
			}
		}

		/// <summary>
		/// Creates an image for the bidirectional trace
		/// </summary>
		/// <param name="bidirectionalTrace">the bidirectional trace of the physical fiber.</param>
		/// <param name="color">The color to be applied to the trace.</param>
		/// <param name="metadata">The metadata to be displayed on the trace.</param>
		internal static Image CreateTrace(BidirectionalTrace bidirectionalTrace, Color color, OtdrMetadata metadata)
		{
			using (Graph graphic = InitializesGraph())
			{
				DrawTrace(graphic, metadata, bidirectionalTrace, color);
				return graphic.Bitmap;
			}
		}
		#endregion

		#region Graph Methods
		/// <summary>
		/// Draws a single pulse trace on the graph.
		/// </summary>
		/// <param name="graph">Graph that holds the trace.</param>
		/// <param name="metadata">The metadata to be displayed on the trace.</param>
		/// <param name="trace">The trace that will be plotted in the graph.</param>
		/// <param name="color">The color to be applied to the trace.</param>
		private static void DrawTrace(Graph graph, OtdrMetadata metadata, SinglePulseTrace trace, Color color)
		{
			if (trace.Samples == null)
				return;

			double minX = double.NaN, maxX = double.NaN, minY = double.NaN, maxY = double.NaN;
			graph.TitlePastille.Visible = false;
			GenerateTrace(graph, trace, color, true, metadata, ref minX, ref maxX, ref minY, ref maxY);
			SetGraphTitle(graph, trace);

			// A trace that kept no zoom (NaN bounds) shows whole.
			if (metadata.TraceDisplayMode == ETraceDisplayMode.Complete || double.IsNaN(trace.SoftwareContext.ManualZoomXMin))
				SetGraphDisplayRange(graph, minX, maxX, 0, maxY + 2);
			else
				SetGraphDisplayRange(graph, Kernos.Convert.ToUnit(trace.SoftwareContext.ManualZoomXMin, (int)Unit.km, (int)Services.GetDistanceUnit(metadata.DistanceUnit)),
												 Kernos.Convert.ToUnit(trace.SoftwareContext.ManualZoomXMax, (int)Unit.km, (int)Services.GetDistanceUnit(metadata.DistanceUnit)),
												 trace.SoftwareContext.ManualZoomYMin,
												 trace.SoftwareContext.ManualZoomYMax);

			// GenerateTrace adds its series last, so the final series in the collection is the one
			// just created.
			FastLineCustom fastLine = (FastLineCustom)graph.Series[graph.Series.Count - 1];
			GetEventMarks(trace.EventTable, fastLine, Services.GetDistanceUnit(metadata.DistanceUnit), true);
			DrawSpans(trace.EventTable, fastLine, Services.GetDistanceUnit(metadata.DistanceUnit));
			DrawMarkers(graph, trace, metadata);
			DrawInjectLevel(graph, trace);
			SetAxisTitle(graph, Services.GetDistanceUnit(metadata.DistanceUnit));
		}

	    /// <summary>
		/// This method draw generate a graph and add traces.
		/// </summary>
		/// <param name="graph">Graph that holds the trace.</param>
		/// <param name="metadata">The metadata to be displayed on the trace.</param>
		/// <param name="trace">The trace that will be plotted in the graph.</param>
		/// <param name="color">The color to be applied to the trace.</param>
		private static void DrawTrace(Graph graph, OtdrMetadata metadata, BidirectionalTrace trace, Color color)
		{
			if (((SinglePulseTrace)trace.TraceAB).Samples == null || ((SinglePulseTrace)trace.TraceBA).Samples == null)
				return;

		    double minX = double.NaN , maxX = double.NaN , minY = double.NaN  , maxY = double.NaN;
			graph.TitlePastille.Visible = false;
			// BA is generated before AB. Each series has to be captured right after it is added,
			// while it is still the last entry. Because DrawInjectLevel reads Series[0], in the
			// bidirectional case that index would point at the BA series.
			GenerateTrace(graph, ((SinglePulseTrace)trace.TraceBA), color, false, metadata, ref minX, ref maxX, ref minY, ref maxY);
			FastLineCustom fastLineBA = (FastLineCustom)graph.Series[graph.Series.Count - 1];
			GenerateTrace(graph, ((SinglePulseTrace)trace.TraceAB), color, true, metadata, ref minX, ref maxX, ref minY, ref maxY);
			FastLineCustom fastLineAB = (FastLineCustom)graph.Series[graph.Series.Count - 1];
			SetGraphTitle(graph, ((SinglePulseTrace)trace.TraceAB));
			
			if (metadata.TraceDisplayMode == ETraceDisplayMode.Complete || double.IsNaN(trace.TraceAB.SoftwareContext.ManualZoomXMin))
				SetGraphDisplayRange(graph, minX, maxX, 0, maxY + 2);
			else
				SetGraphDisplayRange(graph, Kernos.Convert.ToUnit(trace.TraceAB.SoftwareContext.ManualZoomXMin, (int)Unit.km, (int)Services.GetDistanceUnit(metadata.DistanceUnit)),
												 Kernos.Convert.ToUnit(trace.TraceAB.SoftwareContext.ManualZoomXMax, (int)Unit.km, (int)Services.GetDistanceUnit(metadata.DistanceUnit)),
												 trace.TraceAB.SoftwareContext.ManualZoomYMin,
												 trace.TraceAB.SoftwareContext.ManualZoomYMax);

			GetEventMarks(trace.EventTable, fastLineAB, Services.GetDistanceUnit(metadata.DistanceUnit), true);
			GetEventMarks(trace.EventTable, fastLineBA, Services.GetDistanceUnit(metadata.DistanceUnit), false);
			DrawSpans(trace.EventTable, fastLineAB, Services.GetDistanceUnit(metadata.DistanceUnit));
			DrawMarkers(graph, ((SinglePulseTrace)trace.TraceAB), metadata);
			SetAxisTitle(graph, Services.GetDistanceUnit(metadata.DistanceUnit));
		}

		/// <summary>
		/// This method draw generate a graph and add traces
		/// </summary>
		/// <param name="chart">Graph that holds the trace.</param>
		/// <param name="minX">Minimum X value.</param>
		/// <param name="maxX">Maximum X value.</param>
		/// <param name="minY">Minimum Y value.</param>
		/// <param name="maxY">Maximum Y value.</param>
		/// <param name="singleTrace">The trace that will be plotted in the graph.</param>
		/// <param name="color">The color to be applied to the trace.</param>
		/// <param name="metadata">The metadata to be displayed on the trace.</param>
		/// <param name="traceAtoB">Indicates if it will draw a trace AtoB. </param>
		private static void GenerateTrace(Steema.TeeChart.TChart chart, SinglePulseTrace singleTrace, Color color, bool traceAtoB, OtdrMetadata metadata, ref double minX, ref double maxX, ref double minY, ref double maxY)
		{
			double traceLength = GetTraceLength(singleTrace, Services.GetDistanceUnit(metadata.DistanceUnit), singleTrace.Samples);
			double samplePoint = singleTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singleTrace.SamplingPeriod);
			// Decimation step: roughly one plotted point per 1024 raw samples, so 10240 samples
			// give a step of 10.
			int range = singleTrace.Samples.Length / 1024;

			if (metadata.TraceDisplayMode != ETraceDisplayMode.Complete && !double.IsNaN(singleTrace.SoftwareContext.ManualZoomXMin))
			{
				// In zoom mode the step is based only on the samples that fall inside the zoom
				// window, so a narrow window keeps more detail. The zoom limits are in kilometres
				// and the sample spacing is in metres.
				double pointsCalculate = (Kernos.Convert.ToUnit(singleTrace.SoftwareContext.ManualZoomXMax, (int)Unit.km, (int)Unit.m) - Kernos.Convert.ToUnit(singleTrace.SoftwareContext.ManualZoomXMin, (int)Unit.km, (int)Unit.m)) / samplePoint;
				double rate = singleTrace.Samples.Length / pointsCalculate;
				// This works out to (zoom width / sample spacing) / 1024. A zoom of 2 km with 1 m
				// sample spacing gives 2000 / 1024 = 1 after truncation.
				int calculateRange = (int)(singleTrace.Samples.Length / (1024 * rate));

				if (calculateRange < range)
					range = calculateRange;
			}

			// Traces shorter than 1024 samples, or a narrow zoom, give 0. FixNoise divides by the
			// step, so it has to be at least 1.
			if (range == 0)
				range = 1;

			Color color1 = Color.Black;

			// The B-to-A samples are reversed in place whatever the color, and
			// they are reversed back at the end of this method. Any early exit or exception
			// between the two reversals would leave the caller's array flipped.
			if (!traceAtoB)
				Array.Reverse(singleTrace.Samples);

			if (!color.IsEmpty)
				color1 = color;
			else
			{
				if (!traceAtoB)
				{
					color1 = Color.Blue;
				}
			}
			double[] samples = FixNoise(singleTrace.Samples, range);

			double unitConvert = Kernos.Convert.ToUnit(1, (int)Services.GetDistanceUnit(metadata.DistanceUnit), (int)Unit.m);
			double firstPoint, startPoint, endPoint;

			// The extra margin at each end is 2.5% of the span length when a non-zero span length
			// is present, otherwise 2.5% of the trace length. A 40 km span gives 1 km.
			if (!double.IsNaN(singleTrace.SpansLength) && Math.Abs(singleTrace.SpansLength - 0) >= 1e-13)
				endPoint = (singleTrace.SpansLength * (double)2.5 / 100) / unitConvert;
			else 
				endPoint = traceLength * (double)2.5 / 100;

			double auxPoint = double.NaN;
			double minPosition = GetMinPosition(singleTrace) / unitConvert;

			if (traceAtoB)
			{
				firstPoint = (singleTrace.EventTable.SpanStartEvent != null) ? minPosition : 0;
				startPoint = -endPoint + firstPoint;
			}
			else
			{
				// For the B-to-A trace the curve starts traceLength before the span end, so it
				// lines up end-to-end with the A-to-B trace in the same display unit.
				auxPoint = (GetLastPoint(singleTrace) / unitConvert) - traceLength;

				if (singleTrace.SpansLength <= 0)
					firstPoint = auxPoint;
				else
					firstPoint = auxPoint + traceLength - (GetLastPoint(singleTrace) / unitConvert);

				// The left edge for B-to-A also takes in the part of the reversed trace that
				// extends before the A-to-B origin.
				startPoint = -endPoint - (traceLength - (GetLastPoint(singleTrace) / unitConvert));
			}

			double endPointTrace = traceLength + endPoint + minPosition;

			double minValueY = samples.Min();
			double maxValueY = samples.Max();

			// minX, maxX, minY and maxY start as NaN and are widened with each call, so in the
			// bidirectional case the second trace extends the bounds of the first rather than
			// replacing them.
			if (double.IsNaN(minX))
				minX = startPoint;
			else
				minX = Math.Min(startPoint, minX);

			if (double.IsNaN(minY))
				minY = minValueY;
			else
				minY = Math.Min(minValueY, minY);

			if (double.IsNaN(maxX))
				maxX = endPointTrace;
			else
				maxX = Math.Max(endPointTrace, maxX);

			if (double.IsNaN(maxY))
				maxY = maxValueY;
			else
				maxY = Math.Max(maxValueY, maxY);

			// Each plotted point stands for range raw samples, so the X step is the sample spacing
			// times range, converted to the display unit.
			double samplingPeriod = samplePoint * range / unitConvert;
			GenerateSerie(chart, samples, color1, samplingPeriod, traceAtoB ? firstPoint : auxPoint);

			if (!traceAtoB)
				Array.Reverse(singleTrace.Samples);
		}

		/// <summary>
		/// Sets the graph display range.
		/// </summary>
		/// <param name="graph">The graph.</param>
		/// <param name="minX">The minimum X.</param>
		/// <param name="maxX">The maximum X.</param>
		/// <param name="minY">The minimum Y.</param>
		/// <param name="maxY">The maximum Y.</param>
		private static void SetGraphDisplayRange(Graph graph, double minX, double maxX, double minY, double maxY)
		{
			graph.Axes.Left.SetMinMax(minY, maxY);
			graph.Axes.Right.SetMinMax(minY, maxY);
			graph.Axes.Bottom.SetMinMax(minX, maxX);
			graph.Axes.Top.SetMinMax(minX, maxX);
		}

		/// <summary>
		/// Gets the event marks.
		/// </summary>
		/// <param name="eventTable">The event table.</param>
		/// <param name="fastLine">The fast line.</param>
		/// <param name="displayUnit">The display unit.</param>
		/// <param name="showEventNumber">if set to <c>true</c> then shows the event number on tick mark.</param>
		private static void GetEventMarks(EventCollection eventTable, FastLineCustom fastLine, Unit displayUnit, bool showEventNumber)
		{
			int label = 1;
			double spanStart = 0, spanEnd = 0;

			if (eventTable.SpanStartEvent != null)
				spanStart = eventTable.SpanStartEvent.Position;
			if (eventTable.SpanEndEvent != null)
				spanEnd = eventTable.SpanEndEvent.Position;

			foreach (PhysicalEvent physicalEvent in eventTable.OfType<PhysicalEvent>())
			{
				TickMark mark;

				// An event gets a label and a number only if it lies inside the span. A missing
				// start or end event leaves that side of the span open. Events outside the span
				// still get an unlabelled tick.
				if ((spanStart <= physicalEvent.Position && spanEnd >= physicalEvent.Position) ||
					(spanStart <= physicalEvent.Position && eventTable.SpanEndEvent == null) ||
					(eventTable.SpanStartEvent == null && spanEnd >= physicalEvent.Position))
				{
					if (showEventNumber)
					{
						// Fiber-type events are marked "X" and do not take a number, but label is
						// still incremented, so the numbering of later events counts them.
						if (physicalEvent.Type == EventType.ContinuousFiber)
							mark = new TickMark(Kernos.Convert.ToUnit(physicalEvent.Position, (int)Unit.m, (int)displayUnit), "X", fastLine.Chart, fastLine.TickMarks.AssociatedSeries) { TextColor = Color.Black };
						else
							mark = new TickMark(Kernos.Convert.ToUnit(physicalEvent.Position, (int)Unit.m, (int)displayUnit), label.ToString(CultureInfo.InvariantCulture) + GetEventTypeSuffix(physicalEvent), fastLine.Chart, fastLine.TickMarks.AssociatedSeries) { TextColor = Color.Black };
					}
					else
						mark = new TickMark(Kernos.Convert.ToUnit(physicalEvent.Position, (int)Unit.m, (int)displayUnit), string.Empty + GetEventTypeSuffix(physicalEvent), fastLine.Chart, fastLine.TickMarks.AssociatedSeries) { TextColor = Color.Black };

					// Numbers follow the order of the event table and count only the events that
					// fall inside the span.
					label++;
				}
				else
					mark = new TickMark(Kernos.Convert.ToUnit(physicalEvent.Position, (int)Unit.m, (int)displayUnit), string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);

				fastLine.TickMarks.Add(mark);
				GetSubEventMarks(physicalEvent.SubEvents, fastLine, displayUnit);
			}
		}

		/// <summary>
		/// Gets the type of the event.
		/// </summary>
		/// <param name="physicalEvent">The physical event.</param>
		private static string GetEventTypeSuffix(PhysicalEvent physicalEvent)
		{
			// End-of-fiber events are always starred. Other events are starred only when Changed
			// is set.
			if ((physicalEvent.Status & EventStatus.EndOfFiber) != 0)
				return "*";
			
			if (!physicalEvent.Changed)
				return string.Empty;

			return "*";
		}

		/// <summary>
		/// Gets the sub event marks.
		/// </summary>
		/// <param name="subEventTable">The sub event table.</param>
		/// <param name="fastLine">The fast line.</param>
		/// <param name="displayUnit">The display unit.</param>
		private static void GetSubEventMarks(IEnumerable<SubEvent> subEventTable, FastLineCustom fastLine, Unit displayUnit)
		{
			foreach (SubEvent subEvent in subEventTable)
			{
				TickMark mark = new TickMark(Kernos.Convert.ToUnit(subEvent.Position, (int)Unit.m, (int)displayUnit), string.Empty, fastLine.Chart, fastLine.TickMarks.AssociatedSeries);
				fastLine.TickMarks.Add(mark);
			}
		}

		/// <summary>
		/// Draws the inject level.
		/// </summary>
		/// <param name="graphic">The graphic.</param>
		/// <param name="trace">The trace.</param>
		private static void DrawInjectLevel(TChart graphic, Trace trace)
		{
			// The injection level is always attached to the first series, whichever trace that is.
			FastLineCustom fastLine = (FastLineCustom)graphic.Series[0];
			fastLine.InjectionLevel.Color = Color.Lime;
			fastLine.InjectionLevel.Width = 10;

			TraceMeasurements traceMeasurement = new TraceMeasurements((SinglePulseTrace)trace);
			fastLine.InjectionLevel.Visible = true;
			fastLine.InjectionLevel.MinValue = traceMeasurement.GetMinimumExpectedInjectionLevel();
			fastLine.InjectionLevel.MaxValue = traceMeasurement.GetMaximumExpectedInjectionLevel();
		}

		/// <summary>
		/// Generates the serie.
		/// </summary>
		/// <param name="chart">The Graphical chart.</param>
		/// <param name="samples">The samples.</param>
		/// <param name="color">The color.</param>
		/// <param name="xStep">The x step.</param>
		/// <param name="xPoint">The point.</param>
		private static void GenerateSerie(Steema.TeeChart.TChart chart, IEnumerable<double> samples, Color color, double xStep, double xPoint)
		{
			FastLineCustom fastLine = new FastLineCustom { LinePen = { Width = 1 } };

			foreach (double sample in samples)
			{
				if (!double.IsNaN(sample) && !double.IsInfinity(sample))
					fastLine.Add(xPoint, sample);
				
				xPoint += xStep;
			}

			fastLine.FlatNoise = true;
			fastLine.AutoRepaint = false;
			fastLine.ShowInLegend = false;
			fastLine.Color = color;
			chart.Series.Add(fastLine);
			chart.Series[chart.Series.Count - 1].Color = color;
		}

		/// <summary>
		/// Draws the span.
		/// </summary>
		/// <param name="eventTable">The event table.</param>
		/// <param name="fastLine">The fast line.</param>
		/// <param name="displayUnit">The display unit.</param>
		private static void DrawSpans(EventCollection eventTable, FastLineCustom fastLine, Unit displayUnit)
		{
			fastLine.Spans.Color = Color.Red;
			fastLine.Spans.Visible = true;

			if (eventTable.SpanStartEvent != null)
			{
				// The span limits are snapped to the nearest X value of the series, so they sit on
				// a plotted point rather than at the raw event position.
				fastLine.Spans.SpanStartPosition = fastLine.NearestXValueLinear(Kernos.Convert.ToUnit(eventTable.SpanStartEvent.Position, (int)Unit.m, (int)displayUnit));
				fastLine.Spans.SpanStartActive = true;
			}

			if (eventTable.SpanEndEvent == null)
				return;

			fastLine.Spans.SpanEndPosition = fastLine.NearestXValueLinear(Kernos.Convert.ToUnit(eventTable.SpanEndEvent.Position, (int)Unit.m, (int)displayUnit));
			fastLine.Spans.SpanEndActive = true;
		}

		/// <summary>
		/// Draws the markers.
		/// </summary>
		/// <param name="graph">The graph.</param>
		/// <param name="trace">The trace.</param>
		/// <param name="metadata">The metadata.</param>
		private static void DrawMarkers(Graph graph, SinglePulseTrace trace, OtdrMetadata metadata)
		{
			if (!metadata.IncludeMarkers)
				return;

			double subCursorAValue = GetCursorValue(trace, trace.SoftwareContext.SubCursorA);

			// If a sub-cursor is NaN or falls outside the samples, it is set to its main cursor.
			// This writes back into the trace's SoftwareContext.
			if ((double.IsNaN(trace.SoftwareContext.SubCursorA) || double.IsNaN(subCursorAValue)))
			{
				trace.SoftwareContext.SubCursorA = trace.SoftwareContext.CursorA;
				graph.Markers.SubMarkerA.Active = false;
			}
			else
			{
				graph.Markers.SubMarkerA.Active = true;
				graph.Markers.SubMarkerA.YValue = GetCursorValue(trace, trace.SoftwareContext.SubCursorA);
			}

			double subCursorBValue = GetCursorValue(trace, trace.SoftwareContext.SubCursorB);

			if ((double.IsNaN(trace.SoftwareContext.SubCursorB) || double.IsNaN(subCursorBValue)))
			{
				trace.SoftwareContext.SubCursorB = trace.SoftwareContext.CursorB;
				graph.Markers.SubMarkerB.Active = false;
			}
			else
			{
				graph.Markers.SubMarkerB.Active = true;
				graph.Markers.SubMarkerB.YValue = GetCursorValue(trace, trace.SoftwareContext.SubCursorB);
			}

			graph.Markers.MarkerA.Active = true;
			graph.Markers.MarkerB.Active = true;
			graph.Markers.SetMarkersPositions(
				Kernos.Convert.ToUnit(trace.SoftwareContext.SubCursorA, (int)Unit.m, (int)Services.GetDistanceUnit(metadata.DistanceUnit)), 
				Kernos.Convert.ToUnit(trace.SoftwareContext.CursorA, (int)Unit.m, (int)Services.GetDistanceUnit(metadata.DistanceUnit)), 
				Kernos.Convert.ToUnit(trace.SoftwareContext.CursorB, (int)Unit.m, (int)Services.GetDistanceUnit(metadata.DistanceUnit)),
				Kernos.Convert.ToUnit(trace.SoftwareContext.SubCursorB, (int)Unit.m, (int)Services.GetDistanceUnit(metadata.DistanceUnit)));
		}

		/// <summary>
		/// Gets the cursor value.
		/// </summary>
		/// <param name="trace">The trace.</param>
		/// <param name="value">The value.</param>
		private static double GetCursorValue(SinglePulseTrace trace, double value)
		{
			// The index is clamped into the sample range first, so the length check after it can
			// only trip when Samples is empty.
			var index = trace.ConvertPositionToSampleIndex(value);
			ValidateTraceSampleIndex(trace.Samples, ref index);
			
			if (index >= trace.Samples.Length)
				return double.NaN;

			return trace.Samples[index];
		}

		/// <summary>
		/// Validates the trace sample index.
		/// </summary>
		/// <param name="samples">The samples.</param>
		/// <param name="index">The index.</param>
		private static void ValidateTraceSampleIndex(double[] samples, ref int index)
		{
			if (index < 0)
				index = 0;

			if (index >= samples.Length)
				index = samples.Length - 1;
		}

		/// <summary>
		/// Sets the X-axis title.
		/// </summary>
		/// <param name="graph">Graph where the X-axis title will be set</param>
		/// <param name="displayUnit">Unit of the X-axis</param>
		private static void SetAxisTitle(Graph graph, Unit displayUnit)
		{
			// X-axis
			SetBottomAxisTitle(graph.BottomAxisTitle, displayUnit);
			// Y-axis
			SetLeftAxisTitle(graph.Chart.Axes.Left);
		}

		/// <summary>
		/// Sets the bottom axis title.
		/// </summary>
		/// <param name="bottomAxisTitle">The bottom axis title.</param>
		/// <param name="displayUnit">The display unit.</param>
		private static void SetBottomAxisTitle(AnnotationCustom bottomAxisTitle, Unit displayUnit)
		{
			bottomAxisTitle.Text = displayUnit.ToString();
			bottomAxisTitle.Active = true;
		}

		/// <summary>
		/// Sets the left axis title.
		/// </summary>
		/// <param name="leftAxes">The left axes.</param>
		private static void SetLeftAxisTitle(Steema.TeeChart.Axis leftAxes)
		{
			leftAxes.Automatic = false;
			leftAxes.Increment = 0.02;
			leftAxes.Title = new Steema.TeeChart.AxisTitle { Text = Unit.dB.ToString(), Angle = 90 };
		}

		/// <summary>
		/// Gets the trace length based on the distance unit.
		/// </summary>
		private static double GetTraceLength(SinglePulseTrace trace, Unit displayUnit, ICollection<double> samples)
		{
			double sampleDistance = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(trace.SamplingPeriod);
			double distanceUnitConversionFactor = Kernos.Convert.ToUnit(1, displayUnit, Unit.m); //factor that is used to transform from meter to the current distance unit
			// Length = sample count × distance per sample ÷ metres per display unit. 4000 samples
			// at 0.5 m shown in km give 4000 × 0.5 / 1000 = 2.
			double traceLength = samples.Count * sampleDistance / distanceUnitConversionFactor;
			return traceLength;
		}

		/// <summary>
		/// Fixes the noise.
		/// </summary>
		/// <param name="samples">The samples.</param>
		/// <param name="range">The range.</param>
		private static double[] FixNoise(IList<double> samples, int range)
		{
			// Output length is ceil(Count / range): 10 samples with range 4 give 3 buckets of 4, 4
			// and 2 samples. range must be at least 1, which GenerateTrace guarantees before
			// calling.
			double[] result = new double[(samples.Count + range - 1) / range];

			for (int i = 0; i < result.Length; i++)
			{
				double sum = 0;
				int j = 0;
				int zerosCounter = 0;

				for (; j < range; j++)
				{
					// The last bucket can hold fewer than range samples. Its partial sum is scaled
					// by range / j so that the division by range below yields the mean of the j
					// samples read; 2 samples summing to 6 with range 4 give 6 / 2 * 4 / 4 = 3.
					if (range * i + j == samples.Count)
					{
						// For the short last bucket the zero test is made against half of the
						// samples actually read, not half of range.
						if (zerosCounter > (j / 2))
						{
							sum = 0;
						}
						else
						{
							sum = (sum / j) * range;
						}

						break;
					}

					// Once more than half of a full bucket has been zero, the bucket is set to
					// zero and the rest of it is skipped; with range 4 this happens after the
					// third zero.
					if (zerosCounter > (range / 2))
					{
						sum = 0;
						break;
					}

					double sample = samples[range * i + j];

					// Samples within 1e-13 of zero are not added to the sum but counted, so a
					// bucket made mostly of zero samples is written out as zero rather than as a
					// small average.
					if (Math.Abs(sample - 0) < 1e-13)
					{
						zerosCounter++;
					}
					else
					{
						sum += sample;
					}
				}

				// For a full bucket this is a mean that leaves zero samples in the divisor:
				// samples 2, 0, 4, 6 give 12 / 4 = 3.
				result[i] = sum / range;
			}

			return result;
		}

		/// <summary>
		/// Gets the minimum position.
		/// </summary>
		/// <param name="singleTrace">The single trace.</param>
		private static double GetMinPosition(Trace singleTrace)
		{
			if (singleTrace.EventTable != null && singleTrace.EventTable.Count > 0 && singleTrace.EventTable.LaunchLevelEvent != null)
			{
				return singleTrace.EventTable.LaunchLevelEvent.Position;
			}

			return 0;
		}

		/// <summary>
		/// Gets the last point.
		/// </summary>
		/// <param name="singleTrace">The single trace.</param>
		private static double GetLastPoint(Trace singleTrace)
		{
			if (singleTrace.EventTable != null && singleTrace.EventTable.Count > 0 && singleTrace.EventTable.SpanEndEvent != null)
			{
				return singleTrace.EventTable.SpanEndEvent.CursorA;
			}

			return 0;
		}
		#endregion

		#region Common
		/// <summary>
		/// Sets the graph title.
		/// </summary>
		/// <param name="graphic">The graphic.</param>
		/// <param name="trace">The trace.</param>
		private static void SetGraphTitle(Graph graphic, SinglePulseTrace trace)
		{
			graphic.SetTitle(GetWavelengthTitle(trace));
		}

		/// <summary>
		/// Gets the wavelength title.
		/// </summary>
		/// <param name="trace">The trace.</param>
		/// <returns></returns>
		private static string GetWavelengthTitle(SinglePulseTrace trace)
		{
			if (trace == null || trace.FirstPhysicalFiberCharacteristics == null)
				return string.Empty;

			return OtdrFormatter.CurrentFormatter.FormatWavelength(trace, "", trace.FirstPhysicalFiberCharacteristics.FiberCode);
		}

		/// <summary>
		/// Initializes the graphic.
		/// </summary>
		private static Graph InitializesGraph()
		{
			Graph graphic = new Graph
								{
									Size = new Size(800, 275),
									Location = new Point(0, 0),
									Name = "OTDR Trace",
									AllowScrollOutside = true,
									BackColor = Color.Transparent,
									DisplayedCursor = null,
									Dock = System.Windows.Forms.DockStyle.Fill,
									RefreshDisplayRangeOnSeriesEvents = false
								};
			// Panel
			graphic.Aspect.View3D = false;
			graphic.Graphics3D.Font.DrawingFont = new Font("Tahoma", 8F, FontStyle.Bold);
			// Back wall
			graphic.Walls.Back.Gradient.Visible = false;
			graphic.Walls.Back.Transparency = 0;
			graphic.Walls.Back.Transparent = false;
			// Right axes
			graphic.Axes.DepthTop.Labels.OnAxis = false;
			graphic.Axes.Right.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
			graphic.Axes.Right.AxisPen.Width = 1;
			graphic.Axes.Right.AxisPen.Visible = false;
			graphic.Axes.Right.MinimumOffset = 1;
			graphic.Axes.Right.MaximumOffset = 1;
			// Left axes
			graphic.Axes.Left.Grid.Color = Color.FromArgb(208, 235, 255);
			graphic.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
			graphic.Axes.Left.Labels.CustomSize = 30;
			graphic.Axes.Left.Labels.Font.Name = "Tahoma";
			graphic.Axes.Left.Labels.Font.Size = 7;
			graphic.Axes.Left.MinorTickCount = 4;
			graphic.Axes.Left.MinorTicks.Visible = true;
			graphic.Axes.Left.Ticks.Color = Color.Black;
			graphic.Axes.Left.Ticks.Length = 3;
			graphic.Axes.Left.TicksInner.Color = Color.FromArgb(0, 0, 0);
			graphic.Axes.Left.TicksInner.Visible = true;
			graphic.Axes.Left.AxisPen.Width = 1;
			graphic.Axes.Left.MaximumOffset = 1;
			graphic.Axes.Left.MinimumOffset = 1;
			// Bottom axes
			graphic.Axes.Bottom.Grid.Color = Color.FromArgb(208, 235, 255);
			graphic.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
			graphic.Axes.Bottom.Labels.Font.Name = "Tahoma";
			graphic.Axes.Bottom.Labels.Font.Size = 7;
			graphic.Axes.Bottom.MinorTickCount = 4;
			graphic.Axes.Bottom.MinorTicks.Visible = true;
			graphic.Axes.Bottom.Ticks.Color = Color.Black;
			graphic.Axes.Bottom.Ticks.Length = 2;
			graphic.Axes.Bottom.TicksInner.Color = Color.FromArgb(0, 0, 0);
			graphic.Axes.Bottom.AxisPen.Width = 1;
			graphic.Axes.Bottom.MinimumOffset = 1;
			graphic.Axes.Bottom.MaximumOffset = 1;
			// Top axes
			graphic.Axes.Top.AxisPen.Width = 1;
			// Markers
			graphic.Markers.Active = false;
			graphic.Markers.ShowMarkersTextInBold = true;
			graphic.Markers.SubMarkerA.SizeHorizontal = 0;
			graphic.Markers.SubMarkerA.SizeVertical = 100;
			graphic.Markers.SubMarkerA.Text = "a";
			graphic.Markers.SubMarkerB.Text = "b";
			graphic.Markers.SubMarkerB.SizeHorizontal = 0;
			graphic.Markers.SubMarkerB.SizeVertical = 100;
			graphic.Markers.TextColor = Color.Black;
			// Scrolling trace
			graphic.Panning.Allow = Steema.TeeChart.ScrollModes.None;
			graphic.Panning.MouseButton = System.Windows.Forms.MouseButtons.None;
			// margins
			graphic.Chart.Panel.MarginTop = 2.0;
			graphic.Chart.Panel.MarginLeft = 0.5;
			graphic.Chart.Panel.MarginRight = 2.0;
			graphic.Chart.Panel.MarginBottom = 2.0;
			// Graphic title
			graphic.GraphicTitle.Active = true;
			graphic.GraphicTitle.Shape.Font = graphic.Chart.Axes.Left.Title.Font;
			graphic.GraphicTitle.Shape.Font.Color = Color.Black;
			graphic.GraphicTitle.Shape.Font.Size = 9;
			// Panel
			graphic.Panel.Bevel.Outer = BevelStyles.None;
			graphic.Panel.Brush.Color = Color.White;
			graphic.Panel.Pen.Color = Color.Black;
			// Series min and max
			graphic.SeriesUtilities.RefreshDisplayRange();
			// Walls - Back
			graphic.Walls.Back.Pen.Color = Color.FromArgb(196, 196, 196);
			graphic.Walls.Back.Brush.Color = Color.White;
			graphic.Walls.Back.Visible = true;
			// Walls - Left
			graphic.Walls.Left.Visible = true;
			// Walls - Right
			graphic.Walls.Right.Visible = true;
			// Walls - Bottom
			graphic.Walls.Bottom.Visible = true;
			// Decimals
			graphic.SetAxisMaximumDecimals(graphic.Axes.Left, 3);
			graphic.SetAxisMaximumDecimals(graphic.Axes.Bottom, 4);
			// Autoscalling
			graphic.SetAxisAutoAdjustValueFormat(graphic.Axes.Bottom, true);
			graphic.SetAxisAutoAdjustValueFormat(graphic.Axes.Left, true);
			// Allow to see traces with small windows
			graphic.Graphics3D.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

			return graphic;
		}
		#endregion

	}
}
