using System;
using System.Collections;
using System.Collections.Generic;
using Ralsanex.Protocol.Services.UI;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544
{
    /// <summary>
    /// TeeChart control that draws each valid series as a bar series, scales large Y values to K or
    /// M units and rescales the left axis.
    /// </summary>
    public class Graph : TChart
    {
        /// <summary>
        /// Y value marking a point that is plotted as a null (hidden) bar and left out of the axis
        /// range.
        /// </summary>
        public static readonly double HiddenPointYValue = -1.0;
        /// <summary>
        /// Upper bound of the left axis when the computed maximum is small, so ratios up to 1.1
        /// share one fixed scale.
        /// </summary>
        private const double MaxManualScaling = 1.1;
        private const int StepDivisor = 10;

        /// <summary>
        /// UpdateFromCreatingThread
        /// Update the graph from a different thread as the one that created it
        /// </summary>
        /// <param name="xValues">the Hashtable containing points of series values for the X axis</param>
        /// <param name="yValues">the Hashtable containing points of series values for the Y axis</param>
        /// <param name="seriesAttributes">the Hashtable containing the attributes of the serie values</param>
        /// <param name="pointAttributes">the Hastable containing Optional Values for specific points</param>
        public void UpdateFromCreatingThread(Hashtable xValues, Hashtable yValues, Hashtable seriesAttributes, Hashtable pointAttributes)
        {
            NewGraphPointsEventArgs eventArg = new NewGraphPointsEventArgs(xValues, yValues, seriesAttributes, pointAttributes);

            // TeeChart must be updated on the thread that created it; BeginInvoke queues the
            // update there without waiting for it.
            if (InvokeRequired)
            {
                UpdateWithNewPointsEventHandler d = new UpdateWithNewPointsEventHandler(this.UpdateWithNewPoints);
                this.BeginInvoke(d, new object[] { this, eventArg });
            }
            else
            {
                this.UpdateWithNewPoints(this, eventArg);
            }
        }

        /// <summary>
        /// GetSeriesList
        /// Take Care of removing incomplete Series from the with XAxis and YAxis Hashtables
        /// And remove the series that is missing in the Attributes Hashtable
        /// The list will be treated as the definitive list of Series and will be sorted
        /// </summary>
        /// <param name="xValues"> the Hashtable containing points of series values for the X axis</param>
        /// <param name="yValues"> the Hashtable containing points of series values for the Y axis</param>
        /// <param name="seriesAttributes"> the Hashtable containing the attributes of the serie values</param>
        /// <returns>
        /// An ArrayList containing the Sorted valid list of series to be displayed on the Graph
        /// </returns>
        protected ArrayList GetSeriesList(Hashtable xValues, Hashtable yValues, Hashtable seriesAttributes)
        {
            // Returns an empty list when any table is null, which leaves the graph with no series.
            ArrayList seriesList = new ArrayList();

            if ((xValues == null) || (yValues == null) || (seriesAttributes == null)) return seriesList;

            // Only series present in the attributes and in both axis tables are kept; a key
            // missing from either axis table is dropped.
            ArrayList xAxisSeriesList = new ArrayList(xValues.Keys);
            ArrayList yAxisSeriesList = new ArrayList(yValues.Keys);

            // First : Fill it with the key to the values to track
            seriesList.AddRange(seriesAttributes.Keys);

            // Then : Clean up incomplete series
            for (int i = seriesList.Count - 1; i >= 0; i--)
            {
                // Remove the serie if it's in one of the list but not the other
                if (!xAxisSeriesList.Contains(seriesList[i]) ||
                    !yAxisSeriesList.Contains(seriesList[i]))
                {
                    seriesList.RemoveAt(i);
                }
            }

            // Sort of the series before returning
            seriesList.Sort();
            return seriesList;
        }

        /// <summary>
        /// UpdateSeriesListOnGraph
        /// Always removes all existing Series in the list and Recreate them
        /// </summary>
        /// <param name="seriesList">a ref to the Sorted list of series to be put on the graph</param>
        /// <param name="seriesAttributesList">a ref to the Hashtable containing the attributes of Series</param>
        /// <returns></returns>
        public virtual ArrayList UpdateSeriesListOnGraph(ArrayList seriesList, Hashtable seriesAttributesList)
        {
            // All series are rebuilt on every update, so points never accumulate across updates.
            this.Series.RemoveAllSeries();

            // For each serie, create it, but only once (remove it only before adding it)
            for (int i = 0; i < seriesList.Count; i++)
            {
                Series currentGraphSeries = new Bar();
                this.Series.Add(currentGraphSeries);

                // Each key in seriesList must map to a SeriesAttributes entry, which GetSeriesList
                // ensures.
                SeriesAttributes serieAtt = (SeriesAttributes)seriesAttributesList[seriesList[i]];
                currentGraphSeries.Title = serieAtt.SeriesTitle;
                currentGraphSeries.Color = serieAtt.SeriesColor;
                currentGraphSeries.Marks.Visible = false;                
            }

            return seriesList;
        }

        /// <summary>
        /// UpdateWithNewPoints
        /// Update the graph with new points
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">NewGraphPointsEventArgs holding the data used to update the graph in EventsArgs</param>
        protected virtual void UpdateWithNewPoints(object sender, NewGraphPointsEventArgs e)
        {
            Hashtable pointsXAxis = e.XAxisPoints;
            Hashtable pointsYAxis = e.YAxisPoints;
            Hashtable seriesAttributes = e.SeriesAttributes;

            // Ends up holding the Y count of the last series only; it starts at 1 so an empty
            // graph does not divide by zero.
            double numPointsInSeries = 1;

            // Get the new sorted list of series we need to update
            ArrayList seriesList = GetSeriesList(pointsXAxis, pointsYAxis, seriesAttributes);

            // Update all the existing Series on Graph 
            UpdateSeriesListOnGraph(seriesList, seriesAttributes);

            double maxGraphSeriesYValue = 0.0;
            double minGraphSeriesYValue = 0.0;

            for (int i = 0; i < Series.Count; i++)
            {
                ArrayList currentXAxisSeries = (ArrayList)pointsXAxis[seriesList[i]];
                ArrayList currentYAxisSeries = (ArrayList)pointsYAxis[seriesList[i]];
                numPointsInSeries = currentYAxisSeries.Count;

                // Only points present in both the X and Y lists are plotted; extra values in the
                // longer list are ignored.
                int largestIndex = int.MaxValue;
                // Find the smallest of the two.
                largestIndex = System.Math.Min(largestIndex, currentXAxisSeries.Count);
                largestIndex = System.Math.Min(largestIndex, currentYAxisSeries.Count);

                Series currentGraphSeries = Series[i];
                // The unit choice comes from the largest raw value of this series, so every point
                // in it is divided by the same factor.
                double maxYValue = 0.0;

                for (int j = 0; j < largestIndex; j++)
                {
                    double yValue = Convert.ToDouble(currentYAxisSeries[j]);
                    maxYValue = System.Math.Max(maxYValue, yValue);
                }

                for (int j = 0; j < largestIndex; j++)
                {
                    bool hiddenValue = false;

                    double maxcurrentValue = Convert.ToDouble(currentYAxisSeries[j]);
                    double currentValue;

                    // Example: a maximum of 250000 divides all values by 1000, so 250000 is drawn
                    // as 250 and "1K " is inserted after the first '(' of the header. A maximum of
                    // exactly 1000000 takes the 1M branch and is drawn as 1.
                    if (maxYValue > 1000 && maxYValue < 1000000) // is it more 1K tremblent/seconds
                    {
                        // The hidden marker -1 is kept unscaled, so the check below still
                        // recognises it.
                        currentValue = (maxcurrentValue == -1) ? -1 : Convert.ToDouble(currentYAxisSeries[j]) / 1000;

                        // The Contains check makes the unit prefix be inserted only once, even
                        // though this runs for every point.
                        if (Header.Text != "TeeChart" && !Header.Text.Contains("(1K"))
                        {
                            int firstComma = Header.Text.IndexOf('(');
                            Header.Text = Header.Text.Insert(firstComma + 1, "1K ");
                        }

                    }
                    else if (maxYValue >= 1000000) // is it more 1M tremblent/seconds
                    {
                        currentValue = (maxcurrentValue == -1) ? -1 : Convert.ToDouble(currentYAxisSeries[j]) / 1000000;

                        if (Header.Text != "TeeChart" && !Header.Text.Contains("(1M"))
                        {
                            int firstComma = Header.Text.IndexOf('(');
                            Header.Text = Header.Text.Insert(firstComma + 1, "1M ");
                        }
                    }
                    else // it less than 1000
                    {
                        currentValue = Convert.ToDouble(currentYAxisSeries[j]);
                    }

                    // Get the minVal and maxVal from the result
                    if (currentValue == HiddenPointYValue)
                    {
                        currentValue = 0;
                        hiddenValue = true;
                    }
                    else
                    {
                        maxGraphSeriesYValue = System.Math.Max(maxGraphSeriesYValue, currentValue);
                        minGraphSeriesYValue = System.Math.Min(minGraphSeriesYValue, currentValue);
                    }
                    string pointString = currentXAxisSeries[j].ToString();

                    //Separator addition for lost result
                    int posSep = pointString.IndexOf(".");
                    if (posSep != -1)//sep has been found
                    {
                        posSep = posSep + 3;
                        if (posSep < pointString.Length)
                        {
                            pointString = pointString.Remove(posSep, pointString.Length - posSep);
                        }
                    }
                    currentGraphSeries.Add(j, currentValue, pointString);

                    if (hiddenValue)
                    {
                        currentGraphSeries.SetNull(j);
                    }
                }

            }
            // Headroom above the highest bar: e.g. max 100, min 0, 10 points gives 10, plus 10/20
            // = 0.5, so the axis goes up to 110.5.
            double scale = (maxGraphSeriesYValue - minGraphSeriesYValue) / numPointsInSeries;
            double temp = scale / 20;
            scale = scale + temp;
            scale = scale + maxGraphSeriesYValue;

            rescaleGraph(scale);
        }

        /// <summary>
        /// Rescales the graph
        /// </summary>
        /// <param name="maxYValue">The new maximum value of the y axis on the graph</param>
        private void rescaleGraph(double maxYValue)
        {
            // An all-zero graph gets a default 0 to 105 axis.
            if (maxYValue == 0)
            {
                maxYValue = 105;
            }

            // Example: 0.05 gives |log10| = 1.30 truncated to 1, two decimals and a step of 0.01,
            // while the axis still runs from 0 to 1.1.
            if (maxYValue <= MaxManualScaling)
            {
                int orderOfLowestDeciaml = 0;
                if (maxYValue != 0)
                {
                    orderOfLowestDeciaml = (int)System.Math.Abs(System.Math.Log10(maxYValue));
                }

                // number of decimals allows us to have 2 significant digits
                int numDecimals = orderOfLowestDeciaml + 1;

                double maxVal = 1 / System.Math.Pow(10, orderOfLowestDeciaml);
                double stepVal = maxVal / StepDivisor;

                // allow for lower lost ratios, by having more decimals
                this.Axes.Left.Labels.ValueFormat = "#,##0." + new string('#', numDecimals);
                this.Axes.Left.SetMinMax(0, MaxManualScaling);
                this.Axes.Left.Increment = stepVal;
            }
            else
            {
                // Larger maxima let the axis pick its own increment, with up to three decimals in
                // the labels.
                this.Axes.Left.Labels.ValueFormat = "#,##0.###";
                this.Axes.Left.SetMinMax(0, maxYValue);
            }
        }
        #region Object members
        protected delegate void UpdateWithNewPointsEventHandler(object sender, NewGraphPointsEventArgs e);

        /// <summary>
        /// Custom EventArgs to use for UpdateWithNewPoint event
        /// </summary>
        public class NewGraphPointsEventArgs : System.EventArgs
        {
            /// <summary>
            /// Only held here; pointAttributes are not read by the drawing code in this class.
            /// </summary>
            private System.Collections.Hashtable m_XAxisPoints;         // the Hashtable containing points of series values for the X axis
            private System.Collections.Hashtable m_YAxisPoints;         // the Hashtable containing points of series values for the Y axis
            private System.Collections.Hashtable m_pointAttributes;     // the Hastable containing Optional Value for specific points
            private System.Collections.Hashtable m_seriesAttributes;    // the Hashtable containing the attributes of the serie values

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="xAxisPoints"> the Hashtable containing points of series values for the X axis</param>
            /// <param name="yAxisPoints"> the Hashtable containing points of series values for the Y axis</param>
            /// <param name="seriesAttributes"> the Hashtable containing the attributes of the serie values</param>
            /// <param name="pointAttributes"> the Hastable containing Optional Values for specific points</param>
            public NewGraphPointsEventArgs(System.Collections.Hashtable xAxisPoints,
                                           System.Collections.Hashtable yAxisPoints,
                                           System.Collections.Hashtable seriesAttributes,
                                           System.Collections.Hashtable pointAttributes)
            {
                m_XAxisPoints = xAxisPoints;
                m_YAxisPoints = yAxisPoints;
                m_pointAttributes = pointAttributes;
                m_seriesAttributes = seriesAttributes;
            }

            /// <summary>
            /// The Hashtable containing points of series values for the X axis
            /// </summary>
            public System.Collections.Hashtable XAxisPoints
            {
                get { return m_XAxisPoints; }
            }

            /// <summary>
            /// The Hashtable containing points of series values for the Y axis
            /// </summary>
            public System.Collections.Hashtable YAxisPoints
            {
                get { return m_YAxisPoints; }
            }

            /// <summary>
            /// The Hashtable containing Optional Values for specific points
            /// </summary>
            public System.Collections.Hashtable PointAttributes
            {
                get { return m_pointAttributes; }
            }

            /// <summary>
            /// The Hashtable containing the attributes of the serie values
            /// </summary>
            public System.Collections.Hashtable SeriesAttributes
            {
                get { return m_seriesAttributes; }
            }
        }
        #endregion
    }
}
