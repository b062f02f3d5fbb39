/*
 * Provides linear interpolation over TeeChart series, plus helpers that manage the FastLineCustom
 * series of one Graph's main chart and its mini chart. Series are found by Id, added, removed,
 * recoloured and offset. On removal they are detached from markers, spans and tick marks.
 * RefreshDisplayRange merges the display ranges of the visible series into the chart's range,
 * derives the mini chart's axes from it and raises DisplayRangeChanged when a bound moves. Mini
 * chart copies are matched to main series by comparing Samples with ==. When RemoveSeries keeps a
 * last series as an emptied "Deleted" placeholder it sets a flag, and CleanTraceDeleted later
 * removes that placeholder.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Windows.Forms.Generic;
using Steema.TeeChart.Styles;
using System.Drawing;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    [System.CLSCompliant(false)]
    public class SeriesUtilities
    {
        /// <summary>
        /// Set once in the constructor; every instance member reaches the main chart, mini chart,
        /// markers, spans and tick marks through it, so a null graph makes them throw.
        /// </summary>
        private readonly Graph graph;
        /// <summary>
        /// True while a series has been emptied and renamed "Deleted" instead of removed;
        /// RemoveSeries checks it so at most one placeholder exists, and CleanTraceDeleted clears
        /// it.
        /// </summary>
        private Boolean fastLineDeletedToKeepDisplayRangeUsed = false;

        [System.CLSCompliant(false)]
        public SeriesUtilities(Graph graph)
        {
            this.graph = graph;
        }


        /// <summary>
        /// Returns the Y at xvalue on the straight line through the nearest non-null points on each
        /// side, searching only between firstindex and lastindex, which assumes X values ascend.
        /// Outside the data it extrapolates from the end segment. It returns 0 when the range holds
        /// one index or no non-null neighbour exists.
        /// </summary>
        [System.CLSCompliant(false)]
        public static double InterpolateLineSeries(Series series, int firstindex, int lastindex, double xvalue)
        {
            if (series == null)
            {
                throw new ArgumentNullException("series");
            }

            // A FastLineCustom answers first with its own interpolation, which ignores the index
            // bounds; only a NaN answer falls through to the generic scan below.
            FastLineCustom fastLineCustom = series as FastLineCustom;
            if (fastLineCustom != null)
            {
                double val = fastLineCustom.InterpolateLineSeries(xvalue);
                if (!Double.IsNaN(val))
                {
                    return val;
                }
            }

            double searchvalue;
            int i;
            double x1, y1, x2, y2;

            searchvalue = xvalue;

            // A single index gives no pair of points to interpolate between.
            if (firstindex == lastindex)
            {
                return 0;
            }

            // Stops at the first index whose X exceeds xvalue; if none does, i ends at lastindex +
            // 1.
            for (i = firstindex; i <= lastindex; i++)
            {
                if ((i == -1) || (series.XValues.Value[i] > xvalue))
                    break;
            }

            // Clamping keeps i with a valid left neighbour. For example, xvalue below the first X
            // leaves i at 0, which becomes 1, so points 0 and 1 are used. xvalue past the last X
            // of the whole series gives i = Count, which becomes Count - 1.
            if (i < 2)
            {
                i = 1;
            }
            else if (i >= series.Count)
            {
                i = series.Count - 1;
            }
            else if (i > lastindex)
            {
                i--;
            }


            // Walks left from i - 1, skipping points whose Y equals DefaultNullValue, but never
            // past firstindex.
            int difference = 0;
            do
            {
                difference++;
            } while (
                    ((i - difference) > firstindex)
                &&
                    ((series.YValues[i - difference] == series.DefaultNullValue))
                );

            // The walk reached firstindex and that point is also null, so no left point exists.
            if ((i - difference == firstindex) && (series.YValues[i - difference] == series.DefaultNullValue))
            {
                return 0;
            }

            x1 = series.XValues[i - difference];
            y1 = series.YValues[i - difference];

            // Walks right starting at i itself, the first point beyond xvalue unless clamped above,
            // skipping null points, up to lastindex.
            difference = -1;
            do
            {
                difference++;
            } while (
                    ((i + difference) < lastindex) 
                && 
                    ((series.YValues[i + difference] == series.DefaultNullValue))
                );

            // Every point from i to lastindex is null, so no right point exists.
            if ((i + difference == lastindex) && (series.YValues[i + difference] == series.DefaultNullValue))
            {
                return 0;
            }

            // Example: X 0,1,2 with Y 10,20,30 and xvalue 1.5. The loop stops at i = 2. The left
            // point is (1,20) and the right point is (2,30), so the result is
            // 0.5 * 10 / 1 + 20 = 25.
            x2 = series.XValues[i + difference];
            y2 = series.YValues[i + difference];

            /*
             * interpolation : y = (xsearch-x1)*(y2-y1)/(x2-x1)+y1
             **/
            return (searchvalue - x1) * (y2 - y1) / (x2 - x1) + y1;

        }

        /// <summary>
        /// Interpolates over the whole series. An empty series returns 0 here, and a one-point
        /// series returns 0 through the firstindex == lastindex check.
        /// </summary>
        [CLSCompliant(false)]
        public static double InterpolateLineSeries(Series series, double xvalue)
        {
            if (series == null)
            {
                throw new ArgumentNullException("series");
            }

            if (series.Count == 0)
            {
                return 0;
            }
            return InterpolateLineSeries(series, 0, series.Count-1, xvalue);
        }

        [CLSCompliant(false)]
        public void BringToFront(Series series)
        {
            // The index is read from graph.Series before the move, and the mini chart series at
            // that same position is moved, so both lists must hold their series in the same order.
            int index = graph.Series.IndexOf(series);
            // Moving to the end of the collection makes the series the last one drawn.
            graph.Chart.Series.MoveTo(series, graph.Chart.Series.Count);
            if (graph.MiniGraph.MiniChart.Series.Count > 0)
            {
                graph.MiniGraph.MiniChart.Series.MoveTo(graph.MiniGraph.MiniChart.Series[index], graph.MiniGraph.MiniChart.Series.Count);
            }
        }

        [CLSCompliant(false), Obsolete("Use RefreshDisplayRange instead.")]
        public void BuildDisplayRange(List<Series> seriesList)
        {
            // Wraps the list in a new collection and refreshes with nothing ignored.
            SeriesCollection seriesCollection = new SeriesCollection(null);
            foreach (Series series in seriesList)
            {
                seriesCollection.Add(series);
            }

            RefreshDisplayRange(seriesCollection, new List<Series>());
        }


        /// <summary>
        /// Returns the first FastLineCustom in chart order whose Id equals id exactly, or null.
        /// Series of other types are skipped.
        /// </summary>
        [CLSCompliant(false)]
        public FastLineCustom FindSeriesById(string id)
        {
            for (int i = 0; i < graph.Chart.Series.Count; i++)
            {
                FastLineCustom fastLineCustom = graph.Chart.Series[i] as FastLineCustom;
                if (fastLineCustom != null && fastLineCustom.Id == id)
                {
                    return fastLineCustom;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches when id occurs anywhere in the Id, so the first matching series in chart order
        /// wins; an empty id matches the first FastLineCustom.
        /// </summary>
        [CLSCompliant(false)]
        public FastLineCustom FindSeriesByPartId(string id)
        {
            for (int i = 0; i < graph.Chart.Series.Count; i++)
            {
                FastLineCustom fastLineCustom = graph.Chart.Series[i] as FastLineCustom;
                if (fastLineCustom != null && fastLineCustom.Id.IndexOf(id) != -1)
                {
                    return fastLineCustom;
                }
            }
            return null;
        }

        /// <summary>
        /// Same exact match as FindSeriesById, but returns the position in graph.Chart.Series, or
        /// -1 if none matches.
        /// </summary>
        public int FindSeriesIndexById(string id)
        {
            for (int i = 0; i < graph.Chart.Series.Count; i++)
            {
                FastLineCustom fastLineCustom = graph.Chart.Series[i] as FastLineCustom;
                if (fastLineCustom != null && fastLineCustom.Id == id)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Substring match like FindSeriesByPartId, returning the position in graph.Chart.Series,
        /// or -1.
        /// </summary>
        public int FindSeriesIndexByPartId(string id)
        {
            for (int i = 0; i < graph.Chart.Series.Count; i++)
            {
                FastLineCustom fastLineCustom = graph.Chart.Series[i] as FastLineCustom;
                if (fastLineCustom != null && fastLineCustom.Id.IndexOf(id) != -1)
                {
                    return i;
                }
            }
            return -1;
        }

        public void RefreshDisplayRange()
        {
            // Refreshes against every chart series with nothing ignored.
            this.RefreshDisplayRange(new List<Series>());
        }

        [CLSCompliant(false)]
        public void RefreshDisplayRange(Series seriesToIgnore)
        {
            List<Series> seriesList = new List<Series>();
            seriesList.Add(seriesToIgnore);
            this.RefreshDisplayRange(seriesList);
        }

        [CLSCompliant(false)]
        public void RefreshDisplayRange(List<Series> seriesToIgnore)
        {
            // Uses all series of the main chart.
            RefreshDisplayRange(graph.Chart.Series, seriesToIgnore);
        }

        /// <summary>
        /// Rebuilds the chart's DisplayRange as the union of the ranges of qualifying series:
        /// visible FastLineCustoms with a non-empty range that are not in seriesToIgnore. For
        /// example, left ranges -5..10 and -2..20 merge to -5..20. If nothing qualifies, the old
        /// range is left as it was.
        /// </summary>
        [CLSCompliant(false)]
        public void RefreshDisplayRange(SeriesCollection seriesToRefresh, List<Series> seriesToIgnore)
        {
            ChartCustom chartCustom = graph.Chart;
            if (chartCustom == null)
            {
                return;
            }
            // Captured before anything changes, so the zoom test below sees whether the chart was
            // at full extent before this refresh.
            bool fullExtent = chartCustom.IsFullExtent;
            int index = 0;
            // Keeps the old range object. A fresh object replaces it at the first qualifying
            // series instead of being mutated, so the comparison at the end sees the real old
            // bounds.
            DisplayRange previousDisplayRange = chartCustom.DisplayRange;

            foreach (Series series in seriesToRefresh)
            {
                FastLineCustom fastLineCustom = series as FastLineCustom;
                if (fastLineCustom != null && !seriesToIgnore.Contains(fastLineCustom) && 
                    fastLineCustom.Visible && fastLineCustom.DisplayRange != null && !fastLineCustom.DisplayRange.IsEmpty)
                {
                    index++;

                    if (index == 1)
                    {
                        // The new range starts unset, and the NaN checks below let the first
                        // series' bounds in directly. The mini range is reset here too, so
                        // UpdateMiniGraphDisplayRange accumulates from scratch.
                        chartCustom.DisplayRange = new DisplayRange();
                        graph.MiniGraph.MiniChart.DisplayRange = new DisplayRange();
                    }

                    if (Double.IsNaN(chartCustom.DisplayRange.MinLeft) ||
                        chartCustom.DisplayRange.MinLeft > fastLineCustom.DisplayRange.MinLeft)
                    {
                        chartCustom.DisplayRange.MinLeft = fastLineCustom.DisplayRange.MinLeft;
                    }
                    if (Double.IsNaN(chartCustom.DisplayRange.MinRight) ||
                        chartCustom.DisplayRange.MinRight > fastLineCustom.DisplayRange.MinRight)
                    {
                        chartCustom.DisplayRange.MinRight = fastLineCustom.DisplayRange.MinRight;
                    }
                    if (Double.IsNaN(chartCustom.DisplayRange.MinTop) ||
                        chartCustom.DisplayRange.MinTop > fastLineCustom.DisplayRange.MinTop)
                    {
                        chartCustom.DisplayRange.MinTop = fastLineCustom.DisplayRange.MinTop;
                    }
                    if (Double.IsNaN(chartCustom.DisplayRange.MinBottom) ||
                        chartCustom.DisplayRange.MinBottom > fastLineCustom.DisplayRange.MinBottom)
                    {
                        chartCustom.DisplayRange.MinBottom = fastLineCustom.DisplayRange.MinBottom;
                    }

                    if (Double.IsNaN(chartCustom.DisplayRange.MaxLeft) ||
                        chartCustom.DisplayRange.MaxLeft < fastLineCustom.DisplayRange.MaxLeft)
                    {
                        chartCustom.DisplayRange.MaxLeft = fastLineCustom.DisplayRange.MaxLeft;
                    }
                    if (Double.IsNaN(chartCustom.DisplayRange.MaxRight) ||
                        chartCustom.DisplayRange.MaxRight < fastLineCustom.DisplayRange.MaxRight)
                    {
                        chartCustom.DisplayRange.MaxRight = fastLineCustom.DisplayRange.MaxRight;
                    }
                    if (Double.IsNaN(chartCustom.DisplayRange.MaxTop) ||
                        chartCustom.DisplayRange.MaxTop < fastLineCustom.DisplayRange.MaxTop)
                    {
                        chartCustom.DisplayRange.MaxTop = fastLineCustom.DisplayRange.MaxTop;
                    }
                    if (Double.IsNaN(chartCustom.DisplayRange.MaxBottom) ||
                        chartCustom.DisplayRange.MaxBottom < fastLineCustom.DisplayRange.MaxBottom)
                    {
                        chartCustom.DisplayRange.MaxBottom = fastLineCustom.DisplayRange.MaxBottom;
                    }
                }
            }

            // Must run after the union loop, because the mini graph's left, top and right bounds
            // are taken from the chart's new range.
            UpdateMiniGraphDisplayRange(seriesToRefresh, seriesToIgnore);

            // Because && binds tighter than ||, this zooms if the chart was at full extent with
            // ZoomFullExtentOnRefreshDisplayRange set, or, when scrolling outside is not allowed,
            // if any axis reaches beyond the new range. A NaN bound never triggers the second
            // case, since comparisons with NaN are false.
            if (
                    (fullExtent && graph.Chart.ZoomFullExtentOnRefreshDisplayRange) ||
                    !graph.AllowScrollOutside &&
                    (
                        graph.Axes.Left.Minimum < chartCustom.DisplayRange.MinLeft ||
                        graph.Axes.Left.Maximum > chartCustom.DisplayRange.MaxLeft ||
                        graph.Axes.Right.Minimum < chartCustom.DisplayRange.MinRight ||
                        graph.Axes.Right.Maximum > chartCustom.DisplayRange.MaxRight ||
                        graph.Axes.Top.Minimum < chartCustom.DisplayRange.MinTop ||
                        graph.Axes.Top.Maximum > chartCustom.DisplayRange.MaxTop ||
                        graph.Axes.Bottom.Minimum < chartCustom.DisplayRange.MinBottom ||
                        graph.Axes.Bottom.Maximum > chartCustom.DisplayRange.MaxBottom
                    )
                )
            {
                chartCustom.ZoomCustom.ZoomFullExtent();
            }
            // Raises the event if any of the eight bounds differs. A bound that is NaN before and
            // after also counts as different, since NaN != NaN. When nothing qualified, the object
            // is compared with itself, so the event fires only if it holds a NaN bound.
            if (
                    (previousDisplayRange.MinLeft != chartCustom.DisplayRange.MinLeft) ||
                    (previousDisplayRange.MaxLeft != chartCustom.DisplayRange.MaxLeft) ||
                    (previousDisplayRange.MinRight != chartCustom.DisplayRange.MinRight) ||
                    (previousDisplayRange.MaxRight != chartCustom.DisplayRange.MaxRight) ||
                    (previousDisplayRange.MinTop != chartCustom.DisplayRange.MinTop) ||
                    (previousDisplayRange.MaxTop != chartCustom.DisplayRange.MaxTop) ||
                    (previousDisplayRange.MinBottom != chartCustom.DisplayRange.MinBottom) ||
                    (previousDisplayRange.MaxBottom != chartCustom.DisplayRange.MaxBottom)
                )
            {
                // Copying the delegate to a local keeps the null check and the call on the same
                // list of handlers; the args passed are null.
                EventHandler<EventArgs> handler = this.DisplayRangeChanged;
                if (handler != null)
                {
                    handler(this, null);
                }
            }
        }

        /// <summary>
        /// Widens the mini chart's range, which was reset in RefreshDisplayRange. Bottom comes from
        /// the smallest and largest X of the qualifying series. Left comes from their Y extremes,
        /// starting from minLeft 25 and maxLeft 0 and widened to include the chart's left bounds.
        /// For example, Y values 30..40 with a chart left range of 28..45 give 25..45.
        /// </summary>
        private void UpdateMiniGraphDisplayRange(SeriesCollection seriesToRefresh, List<Series> seriesToIgnore)
        {
            double maxLeft = 0;
            double minLeft = 25;
            
            if (graph.MiniGraph == null)
            {
                return; 
            }
            
            foreach (Series series in seriesToRefresh)
            {
                FastLineCustom fastLineCustom = series as FastLineCustom;
                if (fastLineCustom != null && !seriesToIgnore.Contains(fastLineCustom) && fastLineCustom.Visible && fastLineCustom.DisplayRange != null && !fastLineCustom.DisplayRange.IsEmpty)
                {
                    // Unlike the main chart, which uses each series' DisplayRange, the bottom
                    // bound here uses the series' actual X data extremes.
                    double min = fastLineCustom.MinXValue();
                    if (Double.IsNaN(graph.MiniGraph.MiniChart.DisplayRange.MinBottom) ||
                        graph.MiniGraph.MiniChart.DisplayRange.MinBottom > min)
                    {
                        graph.MiniGraph.MiniChart.DisplayRange.MinBottom = min;
                    }
                    double max = fastLineCustom.MaxXValue();
                    if (Double.IsNaN(graph.MiniGraph.MiniChart.DisplayRange.MaxBottom) ||
                        graph.MiniGraph.MiniChart.DisplayRange.MaxBottom < max)
                    {
                        graph.MiniGraph.MiniChart.DisplayRange.MaxBottom = max;
                    }

                    double newMinLeft = fastLineCustom.MinYValue();
                    if (minLeft > newMinLeft)
                    {
                        minLeft = newMinLeft;
                    }
                    double newMaxLeft = fastLineCustom.MaxYValue();
                    if (maxLeft < newMaxLeft)
                    {
                        maxLeft = newMaxLeft;
                    }
                }
            }

            ChartCustom chartCustom = graph.Chart;
            // Right and top minimums are fixed at 0; only their maximums follow the main chart
            // below.
            graph.MiniGraph.MiniChart.DisplayRange.MinRight = 0;
            graph.MiniGraph.MiniChart.DisplayRange.MinTop = 0;

            // Comparisons with a NaN chart bound are false, so an unset chart bound leaves the
            // data-derived value unchanged.
            if (maxLeft < chartCustom.DisplayRange.MaxLeft)
            {
                maxLeft = chartCustom.DisplayRange.MaxLeft;
            }
            if (minLeft > chartCustom.DisplayRange.MinLeft)
            {
                minLeft = chartCustom.DisplayRange.MinLeft;
            }

            if (Double.IsNaN(graph.MiniGraph.MiniChart.DisplayRange.MinLeft) ||
                graph.MiniGraph.MiniChart.DisplayRange.MinLeft > minLeft)
            {
                graph.MiniGraph.MiniChart.DisplayRange.MinLeft = minLeft;
            }
            if (Double.IsNaN(graph.MiniGraph.MiniChart.DisplayRange.MaxLeft) ||
                graph.MiniGraph.MiniChart.DisplayRange.MaxLeft < maxLeft)
            {
                graph.MiniGraph.MiniChart.DisplayRange.MaxLeft = maxLeft;
            }

            if (Double.IsNaN(graph.MiniGraph.MiniChart.DisplayRange.MaxTop) ||
                graph.MiniGraph.MiniChart.DisplayRange.MaxTop < chartCustom.DisplayRange.MaxTop)
            {
                graph.MiniGraph.MiniChart.DisplayRange.MaxTop = chartCustom.DisplayRange.MaxTop;
            }

            if (Double.IsNaN(graph.MiniGraph.MiniChart.DisplayRange.MaxRight) ||
                graph.MiniGraph.MiniChart.DisplayRange.MaxRight < chartCustom.DisplayRange.MaxRight)
            {
                graph.MiniGraph.MiniChart.DisplayRange.MaxRight = chartCustom.DisplayRange.MaxRight;
            }

            // Applies the accumulated range to all four mini chart axes, so each mini axis shows
            // exactly these bounds.
            graph.MiniGraph.MiniChart.Axes.Left.SetMinMax(graph.MiniGraph.MiniChart.DisplayRange.MinLeft, graph.MiniGraph.MiniChart.DisplayRange.MaxLeft);
            graph.MiniGraph.MiniChart.Axes.Bottom.SetMinMax(graph.MiniGraph.MiniChart.DisplayRange.MinBottom, graph.MiniGraph.MiniChart.DisplayRange.MaxBottom);
            graph.MiniGraph.MiniChart.Axes.Top.SetMinMax(graph.MiniGraph.MiniChart.DisplayRange.MinTop, graph.MiniGraph.MiniChart.DisplayRange.MaxTop);
            graph.MiniGraph.MiniChart.Axes.Right.SetMinMax(graph.MiniGraph.MiniChart.DisplayRange.MinRight, graph.MiniGraph.MiniChart.DisplayRange.MaxRight);
        }

        /// <summary>
        /// Raised by RefreshDisplayRange with this as sender and null args, only when the merged
        /// range's bounds changed.
        /// </summary>
        [CLSCompliant(false)]
        public event EventHandler<EventArgs> DisplayRangeChanged;

        /// <summary>
        /// Only main chart series are refreshed; mini chart copies are not touched.
        /// </summary>
        public void RefreshFastLineCustom()
        {
            foreach (Series series in graph.Chart.Series)
            {
                FastLineCustom fastLineCustom = series as FastLineCustom;
                if (fastLineCustom != null)
                {
                    fastLineCustom.RefreshFastLineCustom();
                }
            }
        }

        [CLSCompliant(false)]
        public void AddSeriesAndClean(FastLineCustom fastLineCustom)
        {
            // The placeholder is removed only after the new series has been added to graph.Series.
            graph.Series.Add(fastLineCustom);
            this.CleanTraceDeleted();
        }

        /// <summary>
        /// Detaches markers, spans and tick marks as well, so none of them keeps a removed series.
        /// The mini chart and the placeholder flag are left as they are.
        /// </summary>
        public void RemoveAllSeries()
        {
            graph.Chart.Series.Clear();
            graph.Markers.AssociatedSeries = null;
            graph.SpansWhole.ClearAssociatedSeries();
            graph.TickMarks.AssociatedSeries.Clear();
        }


        public bool RemoveSeriesById(string id)
        {
            // Removes the series outright, never keeping a placeholder.
            return RemoveSeriesById(id, false);
        }

        [CLSCompliant(false)]
        public bool RemoveSeries(FastLineCustom fastLineCustom)
        {
            return this.RemoveSeries(fastLineCustom, false);
        }

        /// <summary>
        /// Adds the series to the main chart and a CloneCustom copy to the mini chart; later
        /// methods find that copy by comparing Samples.
        /// </summary>
        public void AddSeriesWithMiniGraph(FastLineCustom fastLineCustom)
        {
            graph.Chart.Series.Add(fastLineCustom);
            graph.IsMiniGraphNeedRefresh = true;
            FastLineCustom fastLineMini = fastLineCustom.CloneCustom(graph.MiniGraph.MiniChart);
            graph.MiniGraph.MiniChart.Series.Add(fastLineMini);
        }

        public void RemoveSeriesWithMiniGraph(FastLineCustom fastLineCustom)
        {
            // Removes the first mini chart series whose Samples equals this series' Samples. The
            // break stops the loop right after Remove, so enumeration does not go on over the
            // changed collection.
            graph.Chart.Series.Remove(fastLineCustom);
            graph.IsMiniGraphNeedRefresh = true;
            foreach (Series series in graph.MiniGraph.MiniChart.Series)
            {
                FastLineCustom fastLine = series as FastLineCustom;
                if (fastLine != null)
                {
                    if (fastLine.Samples == fastLineCustom.Samples)
                    {
                        graph.MiniGraph.MiniChart.Series.Remove(series);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the X and Y offsets onto the matching mini chart copy and refreshes the display
        /// range of all series; nothing is refreshed if no copy matches.
        /// </summary>
        public void RefreshMiniGraphAccrordinglyToASpecificFastLineModified(FastLineCustom fastLineCustom)
        {
            graph.IsMiniGraphNeedRefresh = true;
            foreach (Series series in graph.MiniGraph.MiniChart.Series)
            {
                FastLineCustom fastLine = series as FastLineCustom;
                if (fastLine != null)
                {
                    if (fastLine.Samples == fastLineCustom.Samples)
                    {
                        fastLine.XOffset = fastLineCustom.XOffset;
                        fastLine.YOffset = fastLineCustom.YOffset;
                        RefreshDisplayRange();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The main series gets both Color and the pen colour; the matching mini copy gets only its
        /// pen colour.
        /// </summary>
        public void SetColorsSeriesWithMiniGraph(FastLineCustom fastLineCustom, Color color)
        {
            fastLineCustom.Color = color; 
            fastLineCustom.LinePen.Color = color; 
            foreach (Series series in graph.MiniGraph.MiniChart.Series)
            {
                FastLineCustom fastLine = series as FastLineCustom;
                if (fastLine != null)
                {
                    if (fastLine.Samples == fastLineCustom.Samples)
                    {
                        fastLine.LinePen.Color = color;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Clears the flag even when no series with Id "Deleted" is found, for example after
        /// RemoveAllSeries.
        /// </summary>
        public void CleanTraceDeleted()
        {
            if (fastLineDeletedToKeepDisplayRangeUsed)
            {
                RemoveSeriesById("Deleted");
                fastLineDeletedToKeepDisplayRangeUsed = false;
            }
            
        }

        /// <summary>
        /// Acts only on a series present in the main chart and returns true whenever it does. It
        /// first detaches the series from markers, spans and tick marks.
        /// </summary>
        public bool RemoveSeries(FastLineCustom fastLineCustom, Boolean alwaysKeepOneFastLine)
        {
            if (fastLineCustom != null && graph.Chart.Series.IndexOf(fastLineCustom) >= 0)
            {
                if (graph.Markers.AssociatedSeries != null && graph.Markers.AssociatedSeries.Equals(fastLineCustom))
                {
                    graph.Markers.AssociatedSeries = null;
                }

                // Iterates over copies because items are removed from the original lists inside
                // the loops.
                foreach(AssociatedSerie associatedSerie in new List<AssociatedSerie>(graph.SpansWhole.AssociatedSeries))
                {
                    if(fastLineCustom.Equals(associatedSerie.FastLineCustom))
                    {
                        graph.SpansWhole.AssociatedSeries.Remove(associatedSerie);
                    }
                }

                foreach (Series series in new List<Series>(graph.TickMarks.AssociatedSeries))
                {
                    if (fastLineCustom.Equals(series))
                    {
                        graph.TickMarks.AssociatedSeries.Remove(series);
                    }
                }
                
                // When asked to keep one series and this is the chart's last one, the series stays
                // in the chart but is renamed "Deleted", switched off the ushort samples and has
                // its X and Y values cleared. For example, a chart with one series becomes a chart
                // with one empty placeholder and the flag set. Removing that placeholder later
                // deletes it outright, since the flag is already set.
                if (alwaysKeepOneFastLine && graph.Chart.Series.Count == 1 && !fastLineDeletedToKeepDisplayRangeUsed)
                {
                    fastLineDeletedToKeepDisplayRangeUsed = true;
                    fastLineCustom.Id = "Deleted";
                    if (fastLineCustom.UseSamplesUshort)
                    {
                        fastLineCustom.UseSamplesUshort = false;
                    }
                    fastLineCustom.XValues.Clear();
                    fastLineCustom.YValues.Clear();
                }
                else
                {
                    graph.Chart.Series.Remove(fastLineCustom);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the first series whose Id equals id exactly. Returning straight from the loop
        /// means the foreach never continues after RemoveSeries has changed the collection.
        /// </summary>
        public bool RemoveSeriesById(string id, Boolean alwaysKeepOneFastLine)
        {
            foreach (Series series in graph.Chart.Series)
            {
                FastLineCustom fastLineCustom = series as FastLineCustom;
                if (fastLineCustom != null && fastLineCustom.Id == id)
                {
                    return RemoveSeries(fastLineCustom, alwaysKeepOneFastLine);
                }
            }
            return false;
        }

        public bool SetXMinMax(Double xMin, Double xMax)
        {
            return SetXMinMax(xMin, xMax, false);
        }

        /// <summary>
        /// Main series receive xMin and xMax, while mini chart series receive the mini chart's own
        /// bottom range. Since |= does not short-circuit, every series is called, and the result is
        /// true if any of them reports true.
        /// </summary>
        public bool SetXMinMax(Double xMin, Double xMax, Boolean forceToRecalculate)
        {
            bool anyResizedSeries = false;

            foreach (Series series in graph.Chart.Series)
            {
                FastLineCustom fastLineCustom = series as FastLineCustom;
                if (fastLineCustom != null)
                {
                    anyResizedSeries |= fastLineCustom.SetXMinMax(xMin, xMax, forceToRecalculate);
                }
            }

            foreach (Series series in graph.MiniGraph.MiniChart.Series)
            {
                FastLineCustom fastLine = series as FastLineCustom;
                if (fastLine != null)
                {
                    anyResizedSeries |= fastLine.SetXMinMax(graph.MiniGraph.MiniChart.DisplayRange.MinBottom, graph.MiniGraph.MiniChart.DisplayRange.MaxBottom, forceToRecalculate);
                }
            }

            return anyResizedSeries;
        }

        /// <summary>
        /// Makes one series the reference for offsets. Its offsets are subtracted from every other
        /// main chart series before its own are zeroed, which keeps relative positions. For
        /// example, reference X offset 5 and another at 8 become 0 and 3. Mini chart copies are not
        /// changed.
        /// </summary>
        public void SetZeroOffset(FastLineCustom fastLineZeroOffset, Boolean resetOffsetX, Boolean resetOffsetY)
        {
            if (fastLineZeroOffset == null) return;

            // Layout is suspended while the offsets change and resumed once all of them are
            // updated.
            graph.SuspendLayout();

            foreach (Series series in graph.Chart.Series)
            {
                FastLineCustom fastLineCustom = series as FastLineCustom;
                if (fastLineCustom != null && fastLineZeroOffset != fastLineCustom)
                {
                    if (resetOffsetX)
                    {
                        fastLineCustom.XOffset -= fastLineZeroOffset.XOffset;
                    }
                    if (resetOffsetY)
                    {
                        fastLineCustom.YOffset -= fastLineZeroOffset.YOffset;
                    }
                }
            }
            if (resetOffsetX)
            {
                fastLineZeroOffset.XOffset = 0;
            }
            if (resetOffsetY)
            {
                fastLineZeroOffset.YOffset = 0;
            }

            graph.ResumeLayout();
        }
    }
}
