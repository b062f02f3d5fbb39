/*
 * Mouse handling for the OTDR trace chart: zooming around the cursor by wheel or click, panning,
 * and hit tests that find the trace or event tick mark under the pointer and show its tooltip. It
 * also covers clipboard copy, delete and the undo-zoom button state. graph_MouseMove is the
 * dispatcher: it tries marker repositioning first, then tick marks, then traces. The hit tests
 * write shared fields such as measureBlackHand, wavelengthBlackHand, isEventSelected and
 * mousePosition, which later steps read. zoomOnMouseWheel saves the prior axes in graphBeforeZoom
 * for UndoZoomOperation, and starting a pan clears that snapshot and disables undo.
 */
namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    using Classes;
    using DevComponents.DotNetBar;
    using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
    using Kernos;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Otdr;
    using Ralsanex.FastReporter.Otdr.Properties;
    using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
    using Ralsanex.FastReporter.OtdrPlug.Classes.Enums;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Windows.Forms;
    using Ralsanex.Otdr.Windows.Forms.Graph;
    using Properties;
    using Steema.TeeChart;
    using Steema.TeeChart.Styles;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class OtdrSingleDirectionGraph : UserControl, IEditFeatures, 
        IGraphFeatureService, IOtdrGraph, IGraph, IDisposable
    {
        #region Zoom
        /// <summary>
        /// Restores the axis ranges saved by the last zoomOnMouseWheel call, but only if that
        /// snapshot is still valid; a pan replaces it with an empty GraphCoordinates.
        /// </summary>
        internal void UndoZoomOperation()
        {
            // The snapshot check stops the chart from being zoomed to a default or empty range
            // after a pan has discarded the saved axes.
            if (graphBeforeZoom.IsValid())
            {
                graph.ZoomCustom.ZoomWithValue(graphBeforeZoom.XMin, graphBeforeZoom.XMax, graphBeforeZoom.YMin, graphBeforeZoom.YMax);
            }
            // The undo controls are disabled whether or not anything was restored, so one undo is
            // offered per zoom step.
            EnableDisableUndoZoom(false);
        }
        #endregion Zoom

        #region Singleton
        /// <summary>
        /// Lazily creates the shared instance with the constructor argument false; every later call
        /// returns that same object rather than a new control.
        /// </summary>
        public static OtdrSingleDirectionGraph CreateInstance()
        {
            if (otdrSingleDirectionGraph == null)
            {
                otdrSingleDirectionGraph = new OtdrSingleDirectionGraph(false);
            }
            return otdrSingleDirectionGraph;
        }
        #endregion

        /// <summary>
        /// Zooms the chart about the cursor. For a positive Delta it halves the visible span, and
        /// otherwise it doubles the span, up to the full trace extent. The point under the cursor
        /// keeps its fractional position on each axis.
        /// </summary>
        private void zoomOnMouseWheel(MouseEventArgs e, ZoomDirections direction)
        {
            // TeeChart's CalcPosPoint turns the pixel position of the mouse into an axis value,
            // which is the fixed point of the zoom.
            double currentCursorXValue = graph.Axes.Bottom.CalcPosPoint(e.X);
            double currentCursorYValue = graph.Axes.Left.CalcPosPoint(e.Y);

            // The current span is the divisor that turns the cursor's distance from each axis edge
            // into a fraction of the span.
            double zoomDifferenceXaxis = graph.Axes.Bottom.Maximum - graph.Axes.Bottom.Minimum;
            double zoomDifferenceYaxis = graph.Axes.Left.Maximum - graph.Axes.Left.Minimum;

            // The new limits start as the current ones, so an axis that the chosen mode does not
            // zoom keeps its range unchanged.
            double defaultXAxisMinimumValue = graph.Axes.Bottom.Minimum;
            double defaultXAxisMaximumValue = graph.Axes.Bottom.Maximum;
            double defaultYAxisMinimumValue = graph.Axes.Left.Minimum;
            double defaultYAxisMaximumValue = graph.Axes.Left.Maximum;

            // The snapshot is taken before any limit changes and on every call, even when the
            // final range turns out to be unchanged, so undo always returns to the view just
            // before this step.
            graphBeforeZoom = new GraphCoordinates(graph.Axes.Bottom.Maximum, graph.Axes.Bottom.Minimum, graph.Axes.Left.Maximum
              , graph.Axes.Left.Minimum);

            // A positive Delta means zoom in. graph_MouseClick also lands here by passing a
            // synthetic Delta of 1.
            if (e.Delta > 0)
            {
                double scalingFactor = 2;
                // Zoom-in follows ZoomType, not the direction argument, and does nothing unless a
                // zoom mode is active and IsValidAxesValues passes.
                if (ZoomType != OtdrEnums.ZoomType.None && IsValidAxesValues())
                {
                    double xHalfZoom = (graph.Axes.Bottom.Maximum - graph.Axes.Bottom.Minimum) / scalingFactor;
                    double yHalfZoom = (graph.Axes.Left.Maximum - graph.Axes.Left.Minimum) / scalingFactor;

                    if (ZoomType == OtdrEnums.ZoomType.HorizontalAndVertical || ZoomType == OtdrEnums.ZoomType.Horizontal)
                    {
                        // With half = span/2 this reduces to min' = c - (c - min)/2 and max' = c +
                        // (max - c)/2. Example: axis 0..100 with the cursor at 40 gives 20..70,
                        // and 40 still sits 40% along the new span.
                        defaultXAxisMinimumValue = currentCursorXValue - xHalfZoom * (currentCursorXValue - graph.Axes.Bottom.Minimum) / zoomDifferenceXaxis;
                        defaultXAxisMaximumValue = currentCursorXValue + xHalfZoom * (graph.Axes.Bottom.Maximum - currentCursorXValue) / zoomDifferenceXaxis;
                    }
                    if (ZoomType == OtdrEnums.ZoomType.HorizontalAndVertical || ZoomType == OtdrEnums.ZoomType.Vertical)
                    {
                        defaultYAxisMinimumValue = currentCursorYValue - yHalfZoom * (currentCursorYValue - graph.Axes.Left.Minimum) / zoomDifferenceYaxis;
                        defaultYAxisMaximumValue = currentCursorYValue + yHalfZoom * (graph.Axes.Left.Maximum - currentCursorYValue) / zoomDifferenceYaxis;
                    }
                }
            }
            else
            {
                // Zoom-out follows the direction argument. An axis is widened only if its current
                // span, rounded to a whole number, is smaller than the full range stored in
                // graphXAxisMaxValue/graphXAxisMinValue or the Y pair.
                if (direction == ZoomDirections.Horizontal || direction == ZoomDirections.Both)
                {
                    double currentZoomInterval = graphXAxisMaxValue - graphXAxisMinValue;
                    if (System.Convert.ToInt32(graph.Axes.Bottom.Maximum - graph.Axes.Bottom.Minimum) < System.Convert.ToInt32(currentZoomInterval))
                    {
                        // Dividing by .5 doubles the span, so min' = c - 2(c - min) and max' = c +
                        // 2(max - c). Example: 20..70 with the cursor at 40 gives 0..100, the
                        // reverse of the zoom-in example.
                        double xHalfZoom = (graph.Axes.Bottom.Maximum - graph.Axes.Bottom.Minimum) / .5;
                        defaultXAxisMinimumValue = currentCursorXValue - xHalfZoom * (currentCursorXValue - graph.Axes.Bottom.Minimum) / zoomDifferenceXaxis;
                        defaultXAxisMaximumValue = currentCursorXValue + xHalfZoom * (graph.Axes.Bottom.Maximum - currentCursorXValue) / zoomDifferenceXaxis;
                        // If doubling would overshoot the full extent (compared in whole units),
                        // the axis snaps back to the full range instead of exceeding it.
                        if (System.Convert.ToInt32(defaultXAxisMaximumValue - defaultXAxisMinimumValue) > System.Convert.ToInt32(currentZoomInterval))
                        {
                            defaultXAxisMinimumValue = graphXAxisMinValue;
                            defaultXAxisMaximumValue = graphXAxisMaxValue;
                        }
                    }
                }
                if (direction == ZoomDirections.Vertical || direction == ZoomDirections.Both)
                {
                    double currentZoomInterval = graphYAxisMaxValue - graphYAxisMinValue;
                    if (System.Convert.ToInt32(graph.Axes.Left.Maximum - graph.Axes.Left.Minimum) < System.Convert.ToInt32(currentZoomInterval))
                    {
                        // Same doubling about the cursor as the horizontal branch, applied to the
                        // left axis.
                        double yHalfZoom = (graph.Axes.Left.Maximum - graph.Axes.Left.Minimum) / .5;
                        defaultYAxisMinimumValue = currentCursorYValue - yHalfZoom * (currentCursorYValue - graph.Axes.Left.Minimum) / zoomDifferenceYaxis;
                        defaultYAxisMaximumValue = currentCursorYValue + yHalfZoom * (graph.Axes.Left.Maximum - currentCursorYValue) / zoomDifferenceYaxis;
                        // Clamps the vertical zoom-out to the full Y range, as the horizontal
                        // branch does.
                        if (System.Convert.ToInt32(defaultYAxisMaximumValue - defaultYAxisMinimumValue) > System.Convert.ToInt32(currentZoomInterval))
                        {
                            defaultYAxisMinimumValue = graphYAxisMinValue;
                            defaultYAxisMaximumValue = graphYAxisMaxValue;
                        }
                    }
                }
            }

            // The chart is marked as no longer at 100% before the new limits are applied, even
            // when the limits did not change.
            Is100PercentGraph = false;
            graph.ZoomCustom.ZoomWithValue(defaultXAxisMinimumValue, defaultXAxisMaximumValue, defaultYAxisMinimumValue,
             defaultYAxisMaximumValue);
        }

        #region Filter Events

        /// <summary>
        /// Returns every trace series whose line passes under the pixel (x, y), except a series
        /// tagged as the main measurement's own trace. graph.Series and SeriesCollection are read
        /// at the same index, so the two lists must stay in the same order.
        /// </summary>
        private List<FastLineCustom> GetFastLines(int x, int y)
        {
            List<FastLineCustom> fastLines = new List<FastLineCustom>();
            // By default the last series is left out of the scan. For three series only indices 0
            // and 1 are tested.
            int nonFastLineSeries = SeriesCollection.Count - 1;

            if (SeriesCollection.Count > 0)
            {
                FastLineCustom lastFstLine = SeriesCollection[SeriesCollection.Count - 1] as FastLineCustom;
                IMeasurement measurement = measurementsWithLine.FindMeasurement(lastFstLine)?.Measurement;
                // The last series is included only when its mapped measurement has DisplayType
                // "BDR" and direction AB_BA. In that case all three of the example's series are
                // scanned.
                if (measurement != null && measurement.DisplayType.Equals("BDR") && measurement.Direction == MeasurementDirection.AB_BA)
                {
                    nonFastLineSeries = SeriesCollection.Count;
                }
            }

            for (int index = 0; index < nonFastLineSeries; index++)
            {
                // TeeChart's Clicked returns the index of the point hit, or -1, so a non-negative
                // value means the line is under the cursor.
                if (graph.Series[index].Clicked(x, y) >= 0)
                {
                    var fl = SeriesCollection[index] as FastLineCustom;

                    if (fl.Tag != null)
                    {
                        // A tag equal to the main measurement's file name joined with its
                        // measurement id marks that measurement's own trace, which is skipped.
                        // Untagged series are always kept.
                        if (fl.Tag.ToString() != (
                            MeasurementManagementModel.CreateInstance().MainMeasurement.TraceMeasurement.TestFile.FileName +
                            measurementManagement.MainMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId.Value
                            )?.ToString())
                        {
                            fastLines.Add(fl);
                        }
                    }
                    else
                    {
                        fastLines.Add(fl);
                    }
                }
            }

            return fastLines;
        }

        /// <summary>
        /// Finds the trace under the cursor, records its measurement and wavelength in
        /// measureBlackHand and wavelengthBlackHand, and shows an identifier and wavelength
        /// tooltip. It returns the trace, or null when nothing mapped was hit or the single-trace
        /// rule rejects the hit.
        /// </summary>
        private FastLineCustom HitTestByFastLines(int x, int y, bool requireSingleTrace)
        {
            if (IsCursorWithinGraphAxis())
            {
                FastLineCustom measurementGraph = null;

                var ls = GetFastLines(x, y);
                // No trace hit: the shared fields are cleared so callers and tooltips see no
                // current trace.
                if (ls.Count == 0)
                {
                    measureBlackHand = null;
                    wavelengthBlackHand = string.Empty;
                }
                else if (ls.Count == 1)
                {
                    measurementGraph = ls[0];
                    bool isMapFound = false;
                    MeasurementFastLineMapping mapping = measurementsWithLine.FindMeasurement(measurementGraph);

                    if (mapping != null)
                    {
                        measureBlackHand = mapping.Measurement;
                        wavelengthBlackHand = mapping.Wavelength;
                        isMapFound = true;
                        // isBlackHandCur is set only when exactly one trace was hit and mapped.
                        // The several-trace branch below leaves it unchanged.
                        isBlackHandCur = true;
                    }
                    if (!isMapFound)
                    {
                        measurementGraph = null;
                        measureBlackHand = null;
                        wavelengthBlackHand = string.Empty;
                    }
                }
                else if (ls.Count > 1)
                {
                    // graph_MouseMove passes true here so the black-hand cursor is offered only
                    // when exactly one trace lies under the pointer. With overlapping traces the
                    // fields are cleared and nothing is shown.
                    if (requireSingleTrace)
                    {
                        // the special case: we need exactly 1 trace and we have found 2, it is not in hit test
                        measureBlackHand = null;
                        wavelengthBlackHand = string.Empty;
                        return null;
                    }

                    // With several hits and no single-trace requirement, the one with the highest
                    // series index is used.
                    measurementGraph = ls[ls.Count - 1];
                    bool isMapFound = false;
                    MeasurementFastLineMapping mapping = measurementsWithLine.FindMeasurement(measurementGraph);

                    if (mapping != null)
                    {
                        measureBlackHand = mapping.Measurement;
                        wavelengthBlackHand = mapping.Wavelength;
                        isMapFound = true;
                    }
                    if (!isMapFound)
                    {
                        measurementGraph = null;
                        measureBlackHand = null;
                        wavelengthBlackHand = string.Empty;
                    }
                }

                // measureBlackHand is cleared when the current hit had no mapping, so no tooltip
                // is shown and null is returned.
                if (measureBlackHand == null)
                {
                    return measurementGraph;
                }

                string wavelength = wavelengthBlackHand;
                // If the mapping carried no wavelength, it is read from the "Wavelength" field of
                // the second group in the Summary data.
                if (string.IsNullOrEmpty(wavelength))
                {
                    wavelength = measureBlackHand.MeasurementData[Resource.Summary].GroupsList[1].Fields["Wavelength"].Value.ToString();
                }
                // The unit text from Resource.nm is stripped and then appended once, so the
                // tooltip never shows the unit twice, whether or not the source already had it.
                if (wavelength.Contains(Resource.nm))
                {
                    wavelength = wavelength.Replace(Resource.nm, string.Empty).Trim();
                }

                string toolTipTextBlackHand = Ralsanex.FastReporter.Common.Properties.Resources.Identifiers + ": " + measureBlackHand.MeasurementWindowInfo.MeasurementsIdFields[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].DisplayValue + "\n" +
                                              Resource.WaveLength + ": " + wavelength + " " + Resource.nm;

                // The tooltip is redrawn only when the horizontal pixel changes from the last
                // shown position. Moving straight up or down keeps the existing tooltip in place.
                if (mousePosition.X == x)
                {
                    return measurementGraph;
                }
                // Any event tooltip is hidden before the trace tooltip is shown 10 px right and 5
                // px below the cursor. The position is stored for the X check above.
                HideEventToolTip();
                mousePosition = new Point(x, y);
                toolTipForTrace.Show(toolTipTextBlackHand, graph, new Point(x + 10, y + 5));

                return measurementGraph;
            }
            return null;
        }

        /// <summary>
        /// Tests only the last series (the loop runs once) and returns it when it is under the
        /// cursor and has a measurement mapping, otherwise null. Unlike HitTestByFastLines, it sets
        /// no shared fields and shows no tooltip; graph_MouseMove calls it only when at least one
        /// series exists.
        /// </summary>
        private FastLineCustom HitTestByOffset(int x, int y)
        {
            if (IsCursorWithinGraphAxis())
            {
                FastLineCustom measurementGraph = null;

                List<FastLineCustom> ls = new List<FastLineCustom>();
                int lastIndex = SeriesCollection.Count - 1;

                for (int index = lastIndex; index <= lastIndex; index++)
                {
                    if (graph.Series[index].Clicked(x, y) >= 0)
                    {
                        var fl = SeriesCollection[lastIndex] as FastLineCustom;
                        measurementGraph = fl;
                        ls.Add(fl);
                    }
                }

                if (ls.Count == 1)
                {
                    if (measurementsWithLine.FindMeasurement(measurementGraph) == null)
                    {
                        measurementGraph = null;
                    }
                }
                else if (ls.Count > 1)
                {
                    measurementGraph = null;
                }

                return measurementGraph;
            }
            return null;
        }

        /// <summary>
        /// Picks the event tick mark of fastLine nearest the cursor. It sets isEventSelected when
        /// one is found and returns null when none is close enough or the cursor is outside the
        /// axes.
        /// </summary>
        private TickMark HitTestByTickMark(FastLineCustom fastLine, int x, int y)
        {
            // isEventSelected is reset on every call, so a stale selection never survives a move
            // away from the ticks.
            isEventSelected = false;
            TickMark tickMark = null;

            if (IsCursorWithinGraphAxis())
            {
                if (fastLine != null && fastLine.TickMarks.Count != 0)
                {
                    // Final acceptance window: within 10 px horizontally and 25 px vertically of a
                    // tick's vertical midpoint.
                    int allowedX = 10;
                    int allowedY = 25;

                    // Candidate thresholds start at 20 px. Each accepted candidate shrinks them to
                    // its own distance, and once either drops to 10 px or less, that test accepts
                    // every later tick.
                    float xp = 20.0f;
                    float yp = 20.0f;

                    Dictionary<int, List<TickMark>> ktickMark = new Dictionary<int, List<TickMark>>();
                    foreach (TickMark _tickMark in fastLine.TickMarks)
                    {
                        // A tick directly under the mouse wins at once, with no distance ranking.
                        if (_tickMark.IsTickUnderMouse(x, y))
                        {
                            isEventSelected = true;
                            return _tickMark;
                        }

                        int yMin;
                        int yMax;

                        int xPosVal = _tickMark.GetXPosValue();
                        _tickMark.GetYPosValue(out yMin, out yMax);

                        // A tick spans yMin..yMax in pixels, and its midpoint stands for it in the
                        // vertical distance checks.
                        int yPosVal = (yMin + yMax)/2;

                        if (Math.Abs(xPosVal - x) < xp || xp <= 10f)
                        {
                            if (Math.Abs(yPosVal - y) < yp || yp <= 10f)
                            {
                                xp = Math.Abs(xPosVal - x);
                                yp = Math.Abs(yPosVal - y);

                                List<TickMark> ticks = new List<TickMark>();
                                ticks.Add(_tickMark);
                                // Candidates are grouped by their x pixel, so ticks drawn in the
                                // same column share one list.
                                if (!ktickMark.ContainsKey(xPosVal))
                                {
                                    ktickMark.Add(xPosVal, ticks);
                                }
                                else
                                {
                                    ktickMark[xPosVal].AddRange(ticks);
                                }
                            }
                        }
                    }


                    // Finds the group whose x pixel is closest to the cursor. On a tie, the first
                    // such group in enumeration order is chosen.
                    List<int> dif = new List<int>();
                    int minDif = Int32.MaxValue;

                    foreach (KeyValuePair<int, List<TickMark>> keyVal in ktickMark)
                    {
                        int sss = Math.Abs(x - keyVal.Key);
                        dif.Add(sss);
                        if (sss < minDif)
                        {
                            minDif = sss;
                        }
                    }

                    // With no candidates, dif is empty and IndexOf gives -1, so no group matches
                    // below and null is returned.
                    int index = dif.IndexOf(minDif);


                    // Walks the dictionary a second time in the same order to reach the group at
                    // the chosen position.
                    int c = 0;
                    foreach (KeyValuePair<int, List<TickMark>> keyVal in ktickMark)
                    {
                        if (c == index)
                        {
                            foreach (TickMark item in keyVal.Value)
                            {
                                int xPosVal = item.GetXPosValue();

                                int yMin;
                                int yMax;
                                item.GetYPosValue(out yMin, out yMax);

                                int yPosVal = (yMin + yMax) / 2;

                                float difference = xPosVal - x;

                                xp = Math.Abs(xPosVal - x);
                                yp = Math.Abs(yPosVal - y);

                                if (xp <= allowedX && yp <= allowedY)
                                {
                                    isEventSelected = true;

                                    tickMark = item;
                                    // All ticks in a group share one x, so the sign is the same
                                    // for all. Example: group at x=103 with the cursor at x=100
                                    // and y=55, and ticks centred at y 50 and 60: both fit the
                                    // window, and the first is returned. For a group at x=97 the
                                    // loop continues and the last fitting tick is kept.
                                    if (difference >= 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        c++;
                    }
                }
            }
            return tickMark;
        }

        #endregion Filter Events

        #region Event Handling

        /// <summary>
        /// Central move handler. It cancels a zoom mode on a right or middle drag, drives panning,
        /// marker repositioning, event tooltips and trace hit tests, and sets the cursor shape. Any
        /// exception raised while handling the move is discarded, ending the handler silently at
        /// that point.
        /// </summary>
        private void graph_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (IsCursorWithinGraphAxis())
                {
                    if (ZoomType != OtdrEnums.ZoomType.None)
                    {
                        // Dragging with the right or middle button leaves zoom mode before
                        // ActivateZooming runs below.
                        if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Middle)
                        {
                            SetZoomNone();
                        }
                    }
                    if (IsCursorWithinGraphAxis())
                    {
                        ActivateZooming();
                        if (ZoomType == OtdrEnums.ZoomType.None)
                        {
                            // The panning, marker and hit-test logic runs only when none of the
                            // three zoom cursors is showing.
                            if (this.Cursor != horizontalAndVerticalCursor && this.Cursor != verticalCursor && this.Cursor != horizontalCursor)
                            {
                                if (isPanningInProgress)
                                {
                                    if (e.Button == MouseButtons.Left && e.Button != MouseButtons.Right && e.Button != MouseButtons.Middle)
                                    {
                                        if (graph.Panning.Allow != ScrollModes.None)
                                        {
                                            // Starting a pan invalidates the saved zoom state:
                                            // graphBeforeZoom is emptied and undo is disabled,
                                            // because restoring it would ignore the pan.
                                            graph.Panning.Activate(e.X, e.Y);
                                            HideModifyMarkersToolTip();
                                            Is100PercentGraph = false;
                                            isPanningInProgress = true;
                                            graph.Cursor = grabHandCursor;
                                            graphBeforeZoom = new GraphCoordinates();
                                            EnableDisableUndoZoom(false);
                                        }
                                        else
                                        {
                                            // If the chart does not allow panning yet,
                                            // SetPanning(true) is called so that a later move can
                                            // start the pan.
                                            SetPanning(true);
                                        }
                                        toolTipForTrace.Hide(graph);
                                        tooltipForEvent.Hide(graph);
                                    }
                                    else
                                    {
                                        SetPanning(false);
                                    }
                                }
                                else
                                {
                                    // While an event marker is being repositioned away from any
                                    // chart marker, the red split cursor and the modify tooltip
                                    // follow the mouse.
                                    if (markerRepositionInProgress && graph.Markers.HitTestByMarker(e) == null)
                                    {
                                        graph.Cursor = splitVerticalRedCursor;

                                        ShowTooltipForModifyEventMarker(e.Location);
                                    }
                                    else
                                    {
                                        if (SeriesCollection.Count > 0)
                                        {
                                            // Continuous marker stepping is switched off on every
                                            // move while traces are shown.
                                            graph.Markers.DecreaseContinuousX.Enabled = false;
                                            graph.Markers.IncreaseContinuousX.Enabled = false;

                                            // Tick marks are always hit-tested on the last series
                                            // only.
                                            FastLineCustom fastLine = SeriesCollection[SeriesCollection.Count - 1] as FastLineCustom;

                                            if (graph.Cursor == Cursors.VSplit)
                                            {
                                                if (isMoveMarkers || isMarkerIsSelectedForDragging)
                                                {
                                                    toolTipForTrace.Hide(graph);
                                                }
                                            }
                                            else if (graph.Markers.HitTestByMarker(e) != null)
                                            {
                                                if (graph.Cursor == Cursors.Arrow)
                                                {
                                                    HideMarkersToolTip();
                                                }
                                            }
                                            else
                                            {
                                                HideMarkersToolTip();
                                                if (!markerRepositionInProgress && !isMarkerIsSelectedForDragging)
                                                {
                                                    // Tick marks take priority over traces. A hit shows
                                                    // a hand cursor and the tooltip of the first lookup
                                                    // that knows the tick: eventsDictionary, then
                                                    // eventsDictionaryForAxs, then subEventsDictionary.
                                                    TickMark selectedTickMark = HitTestByTickMark(fastLine, e.X, e.Y);
                                                    HideEventToolTip(selectedTickMark);

                                                    if (selectedTickMark != null)
                                                    {
                                                        graph.Cursor = Cursors.Hand;
                                                        Event linkElements;
                                                        eventsDictionary.TryGetValue(selectedTickMark, out linkElements);

                                                        ElementDetails otherElements = null;
                                                        if (eventsDictionaryForAxs != null)
                                                        {
                                                            eventsDictionaryForAxs.TryGetValue(selectedTickMark, out otherElements);
                                                        }

                                                        if (linkElements != null)
                                                        {
                                                            DisplayEventTooltip(e, linkElements);
                                                        }
                                                        else if (otherElements != null)
                                                        {
                                                            DisplayEventTooltip(e, otherElements);
                                                        }
                                                        else
                                                        {
                                                            if (subEventsDictionary != null)
                                                            {
                                                                SubEvent subEvent = null;
                                                                subEventsDictionary.TryGetValue(selectedTickMark, out subEvent);
                                                                if (subEvent != null)
                                                                {
                                                                    DisplaySubEventToolTip(e, subEvent);
                                                                }
                                                            }
                                                        }

                                                    }
                                                    else
                                                    {
                                                        if (!isYSpacingInProgress)
                                                        {
                                                            // Shift held over any trace turns on Y spacing.
                                                            // Without Shift the short-circuit skips this call
                                                            // and goes straight to the single-trace test, which
                                                            // also shows the trace tooltip.
                                                            if (isShiftKeyPressed && HitTestByFastLines(e.X, e.Y, false) != null)
                                                            {
                                                                SetYSpacingForFastLines(true);
                                                            }
                                                            else if (HitTestByFastLines(e.X, e.Y, true) != null)
                                                            {
                                                                // Allow to move ydisplacement
                                                                graph.Cursor = blackHandCursor;
                                                                SetYSpacingForFastLines(false);
                                                            }
                                                            else if (HitTestByOffset(e.X, e.Y) != null)
                                                            {
                                                                // Allow to move ydisplacement
                                                                if (isShiftKeyPressed)
                                                                {
                                                                    SetYSpacingForFastLines(true);
                                                                }
                                                                else
                                                                {
                                                                    SetCursorToArrow();
                                                                    SetYSpacingForFastLines(false);
                                                                }
                                                            }
                                                            else if (!isYSpacingInProgress)
                                                            {
                                                                SetCursorToArrow();
                                                                toolTipForTrace.Hide(graph);
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (markerRepositionInProgress)
                                                {
                                                    graph.Cursor = splitVerticalRedCursor;
                                                    toolTipForTrace.Hide(graph);
                                                }
                                                else
                                                {
                                                    toolTipForTrace.Hide(graph);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            HideMarkersToolTip();

                                            if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Middle)
                                            {
                                                SetZoomNone();
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                SetCursorToArrow();
                            }
                        }
                    }
                    else
                    {
                        // In zoom mode the marker tooltip is hidden only while the pointer's
                        // screen Y lies between the top of the left axis and the bottom axis line.
                        // Both are offsets from the chart's screen position.
                        if (Cursor.Position.Y <= PointToScreen(graph.Location).Y + graph.Axes.Bottom.Position)
                        {
                            if (Cursor.Position.Y >= PointToScreen(graph.Location).Y + graph.Axes.Left.IStartPos)
                            {
                                HideMarkersToolTip();
                            }
                        }
                    }
                }
                else
                {
                    // Outside the plot area every tooltip is hidden and the cursor goes back to
                    // the arrow.
                    SetCursorToArrow();
                    HideAllToolTips();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles a click on the chart. Over a marker it selects the markers context menu. In zoom
        /// mode, a left click that did not move from firstPoint zooms in at the click point.
        /// </summary>
        private void graph_MouseClick(object sender, MouseEventArgs e)
        {
            // The vertical split cursor means the pointer is over a marker, so only the context
            // menu is switched and no zoom happens.
            if (this.Cursor == Cursors.VSplit)
            {
                contextMenu = markersContextMenuStrip;
                return;
            }

            if (ZoomType != OtdrEnums.ZoomType.None)
            {
                if (e.Button == MouseButtons.Left)
                {
                    HideMarkersToolTip();

                    lastPoint = e.Location;

                    // firstPoint is recorded outside this handler. Equal points mean a plain click
                    // rather than a drag, and only a plain click zooms here.
                    if (firstPoint == lastPoint)
                    {
                        if (IsCursorWithinGraphAxis())
                        {
                            if (IsValidAxesValues())
                            {
                                // A synthetic event with Delta 1 sends the click down the zoom-in
                                // path of zoomOnMouseWheel, which follows ZoomType.
                                MouseEventArgs mouseEven = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, 1);
                                zoomOnMouseWheel(mouseEven, ZoomDirections.Both);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The wheel zooms when the chart has focus and either a zoom mode or a zoom cursor is
        /// active. Otherwise it steps the markers on OTDR or BDR traces when marker display is
        /// enabled.
        /// </summary>
        private void graph_MouseWheel(object sender, MouseEventArgs e)
        {
            if (graph.Focused && (ZoomType != OtdrEnums.ZoomType.None || this.Cursor == horizontalCursor || this.Cursor == verticalCursor || this.Cursor == horizontalAndVerticalCursor))
            {
                toolTipForMarkers.Hide(graph);

                if (graph.Cursor == Cursors.VSplit)
                {
                    SetCursorToArrow();
                }

                if (IsCursorWithinGraphAxis())
                {
                    // The modifier flags are read as text and split on commas. Only Control alone,
                    // "Shift, Control" or "Control, Alt" does anything; no modifier or three
                    // modifiers is ignored.
                    string key = ModifierKeys.ToString().Trim();
                    string[] groups = key.Split(',');
                    if (groups.Length.Equals(1))
                    {
                        if (groups[0].Trim().Equals(Keys.Control.ToString()))
                        {
                            // With Control alone, a forward turn zooms in on the axes chosen by
                            // ZoomType and a backward turn zooms out on both axes.
                            if (e.Delta > 0)
                            {
                                if (ZoomType == OtdrEnums.ZoomType.HorizontalAndVertical)
                                {
                                    zoomOnMouseWheel(e, ZoomDirections.Both);
                                }
                                else if (ZoomType == OtdrEnums.ZoomType.Horizontal)
                                {
                                    zoomOnMouseWheel(e, ZoomDirections.Horizontal);
                                }
                                else if (ZoomType == OtdrEnums.ZoomType.Vertical)
                                {
                                    zoomOnMouseWheel(e, ZoomDirections.Vertical);
                                }
                            }
                            else
                            {
                                zoomOnMouseWheel(e, ZoomDirections.Both);
                            }
                        }
                    }
                    else if (groups.Length.Equals(2))
                    {
                        // Shift+Control zooms vertically and Control+Alt horizontally. Because
                        // zoom-in follows ZoomType, these directions only steer a zoom-out.
                        if (groups[0].Trim().Equals(Keys.Shift.ToString()) && groups[1].Trim().Equals(Keys.Control.ToString()))
                        {
                            zoomOnMouseWheel(e, ZoomDirections.Vertical);
                        }
                        else if (groups[0].Trim().Equals(Keys.Control.ToString()) && groups[1].Trim().Equals(Keys.Alt.ToString()))
                        {
                            zoomOnMouseWheel(e, ZoomDirections.Horizontal);
                            HideMarkersToolTip();
                            SetCursorToArrow();
                        }
                    }
                }
                else
                {
                    SetCursorToArrow();
                }
                // Returning here keeps a zoom wheel turn from also stepping the markers.
                return;
            }

            // No marker stepping happens while the grab-hand cursor shows that a pan is under way.
            if (graph.Cursor != grabHandCursor)
            {
                if (IsCursorWithinGraphAxis())
                {
                    if (measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR" || measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "BDR")
                    {
                        if (OtdrFileProcessing.OtdrPlugSettings.Markers)
                        {
                            // Wheel forward moves the markers toward smaller X and wheel back
                            // toward larger X. The cursor and marker tooltip are refreshed
                            // afterwards.
                            if (e.Delta > 0)
                            {
                                graph.Markers.DecreaseX();

                            }
                            else
                            {
                                graph.Markers.IncreaseX();
                            }

                            ResetCursorAndTooltipForMarker(e);
                        }
                    }
                }
            }
        }
        #endregion Event Handling

        #region IEditFeatures implementation

        /// <summary>
        /// Copies the chart image with the markers drawn on top of it, so the clipboard picture
        /// matches what is on screen.
        /// </summary>
        public void Copy()
        {
            Bitmap bmp = graph.Bitmap;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                graph.Markers.Draw(g);
            }
            // The bitmap is left to the clipboard, which reads it again when it is pasted.
            Clipboard.SetImage(bmp);
        }

        public void Cut()
        {
        }

        public void Delete()
        {
            // Deletion runs when EditableType is exactly CutCopyMarker or CutCopy, or has the
            // Delete flag set in any combination.
            if (EditableType == EditableFeatureType.CutCopyMarker 
                || EditableType == EditableFeatureType.CutCopy 
                || (EditableType & EditableFeatureType.Delete) == EditableFeatureType.Delete)
            {
                measurementManagement.DeleteFromMeasurements(true, false);
            }
        }

        /// <summary>
        /// Settable only from inside this class; Delete reads it to decide whether removal is
        /// allowed.
        /// </summary>
        public EditableFeatureType EditableType { get; private set; }

        public void Paste()
        {
        }

        #endregion IEditFeatures implementation

        #region Tools & buttons enabling & disabling

        /// <summary>
        /// Keeps both undo-zoom controls in step: the ribbon button, and the "ButtonUndoZoom"
        /// button of the tool strip named "zoomToolStripMenuItem" in the view's tool strip
        /// container.
        /// </summary>
        private void EnableDisableUndoZoom(bool enable)
        {
            PlugServices.OtdrRibbon.ribBtnOTDRZoomUndoZoom.Enabled = enable;

            foreach (var item in ServiceRepository.HaViewControllerService.ToolStripContainerItemList)
            {
                if (item is Control)
                {
                    var ctrl = item as ToolStrip;
                    if (ctrl.Name == "zoomToolStripMenuItem")
                    {
                        foreach (ToolStripButton tssb in ctrl.Items)
                        {
                            // Only the first button with this name in the strip is changed.
                            if (tssb.Name == "ButtonUndoZoom")
                            {
                                tssb.Enabled = enable;
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
