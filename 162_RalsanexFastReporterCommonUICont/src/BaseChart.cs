/*
 * Wraps a TeeChart control in a WinForms user control that plots one or two line series, either
 * from a DataTable or from double arrays, and can export the chart as a bitmap. The constructor
 * builds the chart, applies fixed styling, then scales the axis, header and legend fonts by
 * DpiSetter.DpiFactor. Each SetData overload builds new line series and skips points that are NaN
 * or infinite. It then sets the axis titles, adds the series to the chart, and returns false when
 * no usable point was found. The table and array overloads also return false, and set chtBase to
 * null, when there are fewer than three rows or x values. GetChartImage renders the current chart
 * with small axis fonts, and Copy puts a bitmap of it on the clipboard.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Steema.TeeChart;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Platform.Definitions.Structures;
using System.Drawing;
using System.Data;
using Steema.TeeChart.Drawing;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// All drawing goes through the single TChart field chtBase. SeriesCollection and Dispose are
    /// the members that check it for null before use.
    /// </summary>
    public class BaseChart : UserControl, IEditFeatures
    {
        #region Constructor
        /// <summary>
        /// The order matters: InitializeComponent creates chtBase, which both later calls
        /// dereference. SetBaseChartProperties then overrides some designer values. ApplyDPi runs
        /// last, so each font size present at that point is scaled exactly once.
        /// </summary>
        public BaseChart()
        {
            this.InitializeComponent();

            this.SetBaseChartProperties();

            this.ApplyDPi();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the chart's series, or null once chtBase has been cleared by Dispose or by a
        /// SetData call with fewer than three points.
        /// </summary>
        protected Steema.TeeChart.Styles.SeriesCollection SeriesCollection
        {
            get
            {
                if (this.chtBase != null)
                {
                    return this.chtBase.Series;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Base datatable from which the data needs to be picked up
        /// to draw points
        /// </summary>
        public DataTable BaseDataTable { get; set; }

        /// <summary>
        /// X-Axis data
        /// </summary>
        public DataColumn XData { get; set; }

        /// <summary>
        /// Y1-Axis data
        /// </summary>
        public DataColumn Y1Data { get; set; }

        /// <summary>
        /// Y2-Axis data
        /// </summary>
        public DataColumn Y2Data { get; set; }
        #endregion

        #region Private Methods
        /// <summary>
        /// Multiplies each font size by DpiSetter.DpiFactor and truncates the result to int. For
        /// example, size 8 at factor 1.25 becomes 10, and size 9 becomes 11 because 11.25 is
        /// truncated. Every call scales again, and the constructor is its only caller.
        /// </summary>
        void ApplyDPi()
        {
            this.chtBase.Axes.Bottom.Labels.Font.Size =
                (int)(this.chtBase.Axes.Bottom.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Bottom.Title.Font.Size =
                (int)(this.chtBase.Axes.Bottom.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.Depth.Labels.Font.Size =
                (int)(this.chtBase.Axes.Depth.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Depth.Title.Font.Size =
                (int)(this.chtBase.Axes.Depth.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.DepthTop.Labels.Font.Size =
                (int)(this.chtBase.Axes.DepthTop.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.DepthTop.Title.Font.Size =
                (int)(this.chtBase.Axes.DepthTop.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.Left.Labels.Font.Size =
                (int)(this.chtBase.Axes.Left.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Left.Title.Font.Size =
                (int)(this.chtBase.Axes.Left.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.Right.Labels.Font.Size =
                (int)(this.chtBase.Axes.Right.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Right.Title.Font.Size =
                (int)(this.chtBase.Axes.Right.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.Top.Labels.Font.Size =
                (int)(this.chtBase.Axes.Top.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Top.Title.Font.Size =
                (int)(this.chtBase.Axes.Top.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Header.Font.Size = (int)(this.chtBase.Header.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Legend.Font.Size = (int)(this.chtBase.Legend.Font.Size * DpiSetter.DpiFactor);
        }

        /// <summary>
        /// Replaces designer values: the margins that InitializeComponent sets to 0 become 20, 10,
        /// -9 and 3 in pixel units. The axis grids turn from gray to light blue, and mouse panning
        /// is switched off.
        /// </summary>
        private void SetBaseChartProperties()
        {
            this.chtBase.Panel.MarginRight = 20;
            this.chtBase.Panel.MarginLeft = 10;
            this.chtBase.Panel.MarginTop = -9;
            this.chtBase.Panel.MarginBottom = 3;
            this.chtBase.Axes.Bottom.MinorTicks.Visible = false;
            this.chtBase.Axes.Left.MinorTicks.Visible = false;
            this.chtBase.Axes.Right.MinorTicks.Visible = false;
            this.chtBase.Axes.Bottom.AxisPen.Width = 1;
            this.chtBase.Axes.Right.AxisPen.Width = 1;
            this.chtBase.Axes.Left.AxisPen.Width = 1;
            this.chtBase.Axes.Left.Grid.Transparency = 40;
            this.chtBase.Axes.Left.Labels.CustomSize = 50;
            this.chtBase.Axes.Right.TicksInner.Visible = false;
            this.chtBase.Chart.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.chtBase.Panning.Allow = Steema.TeeChart.ScrollModes.None;
            this.chtBase.Panning.MouseButton = MouseButtons.None;

            // Both vertical axes get the same maximum offset, so the left and right scales end
            // evenly at the top.
            this.chtBase.Axes.Left.MaximumOffset = 10;
            this.chtBase.Axes.Right.MaximumOffset = 10;

            this.chtBase.Axes.Bottom.Grid.Color = Color.FromArgb(208, 235, 255);
            this.chtBase.Axes.Left.Grid.Color = Color.FromArgb(208, 235, 255);
            this.chtBase.Axes.Right.Grid.Color = Color.FromArgb(208, 235, 255);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the data of the chart and draws the two series
        /// </summary>
        public bool SetData(DataTable baseDataTable, DataColumn xData,
            DataColumn y1Data, DataColumn y2Data)
        {
            // The arguments are stored in properties because GenerateChart takes no parameters and
            // reads these instead. They stay set after the call returns.
            this.BaseDataTable = baseDataTable;
            this.XData = xData;
            this.Y1Data = y1Data;
            this.Y2Data = y2Data;

            return this.GenerateChart();
        }

        /// <summary>
        /// Builds one left-axis line whose x values are generated rather than supplied: the first y
        /// gets xPoint, and each following y adds xStep. For example, with xPoint 0, xStep 0.5 and
        /// y1Data {3, NaN, 4}, the points (0,3) and (1,4) are plotted. This overload has no
        /// three-point minimum and never clears chtBase.
        /// </summary>
        public bool SetData(string xTitle, double xPoint, double xStep,
            double minX, double maxX, string y1Title, double[] y1Data)
        {
            //One line is created, corresponding to the left Y-axis
            Steema.TeeChart.Styles.Line yAxis1LineSeries =
                new Steema.TeeChart.Styles.Line();
            yAxis1LineSeries.Color = Color.Blue;
            yAxis1LineSeries.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Left;

            // Stays true until at least one finite y value has been added, and becomes the false
            // return value when none was.
            bool allpointsInvalid = true;
            //Values are populated here

            foreach (double yAxis1Point in y1Data)
            {
                if (this.ValidData(yAxis1Point))
                {
                    yAxis1LineSeries.Add(xPoint, yAxis1Point);
                    allpointsInvalid = false;
                }

                // x advances even for skipped values, so the later points keep their intended
                // positions.
                xPoint += xStep;
            }

            //Defining the axes
            Steema.TeeChart.AxisTitle xAxis = new Steema.TeeChart.AxisTitle();
            xAxis.Caption = xTitle;

            Steema.TeeChart.AxisTitle leftAxis = new Steema.TeeChart.AxisTitle();
            leftAxis.Caption = y1Title;
            leftAxis.Angle = 90;
            leftAxis.Color = yAxis1LineSeries.Color;
            leftAxis.AutoSize = true;


            //Setting the axis titles to the series.
            this.chtBase.Axes.Left.Title = leftAxis;
            this.chtBase.Axes.Bottom.Title = xAxis;

            // The titles just assigned are new objects, so the constructor's scaling of the
            // previous titles does not carry over; only these new titles are scaled here.
            this.ApplyDpiToChartAxesTitleFont();
            // Fixes the bottom axis to the caller's range, regardless of where the points fall.
            this.chtBase.Axes.Bottom.SetMinMax(minX, maxX);

            //Hiding the legend on the chart
            this.chtBase.Legend.Visible = false;

            //Adding the line series to the chart.
            this.chtBase.Series.Add(yAxis1LineSeries);

            if (allpointsInvalid)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A value is usable only when it is finite; NaN and both infinities are rejected.
        /// </summary>
        private bool ValidData(double y1Point)
        {
            if (Double.IsNaN(y1Point) || Double.IsInfinity(y1Point))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Graphs a chart with one x-axis and two y-axes
        /// </summary>
        /// <returns></returns>
        private bool GenerateChart()
        {
            //Two lines are created, corresponding to two
            //Y-axes
            Steema.TeeChart.Styles.Line yAxis1LineSeries =
                new Steema.TeeChart.Styles.Line();
            Steema.TeeChart.Styles.Line yAxis2LineSeries =
                new Steema.TeeChart.Styles.Line();
            yAxis1LineSeries.Color = Color.Blue;
            yAxis2LineSeries.Color = Color.Purple;
            yAxis1LineSeries.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Left;
            yAxis2LineSeries.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;

            // Stays true unless some row has finite x, y1 and y2 values.
            bool allpointsInvalid = true;
            
            double tempPrevPointY1 = 0.0;
            // Min starts at Double.MaxValue and max at Double.MinValue, the most negative double,
            // so the first row replaces both.
            double minY1 = Double.MaxValue, maxY1 = Double.MinValue;
            
            //Values are populated here            
            foreach (DataRow dataRow in this.BaseDataTable.Rows)
            {
                //Populating local variables

                #region Y1
                double xPoint   = (double)dataRow[this.XData.ColumnName];
                // The cast unboxes the cell, so the column must hold double values. A DBNull or
                // any other type throws InvalidCastException.
                double y1Point  = (double)dataRow[this.Y1Data.ColumnName];

                // Min and max are taken over every row, including rows that ValidData later
                // rejects. A NaN fails every comparison, so it leaves both bounds unchanged.
                if (y1Point <= minY1)
                {
                    minY1 = y1Point;
                }
                if (y1Point > maxY1)
                {
                    maxY1 = y1Point;
                }
                if (y1Point != tempPrevPointY1)
                {
                    tempPrevPointY1 = y1Point;
                }

                #endregion
                double y2Point  = (double)dataRow[this.Y2Data.ColumnName];

                // A row is plotted only when x, y1 and y2 are all finite. Both series receive the
                // same x, so their points stay paired.
                if (this.ValidData(xPoint, y1Point, y2Point))
                {
                    yAxis1LineSeries.Add(xPoint, y1Point);
                    yAxis2LineSeries.Add(xPoint, y2Point);
                    allpointsInvalid = false;
                }
            }

            // With no rows the bounds are still at their sentinels, so the axis is left alone. For
            // example, y1 values 5, 20 and 12 give a left axis from -5 to 30.
            if (this.BaseDataTable.Rows.Count != 0)
            {
                this.chtBase.Axes.Left.SetMinMax(minY1 - 10, maxY1 + 10);
            }

            //Defining the axes
            Steema.TeeChart.AxisTitle xAxis = new Steema.TeeChart.AxisTitle();
            xAxis.Caption = this.XData.ColumnName;

            Steema.TeeChart.AxisTitle leftAxis = new Steema.TeeChart.AxisTitle();
            leftAxis.Caption = this.Y1Data.ColumnName;
            leftAxis.Angle = 90;
            leftAxis.Color = yAxis1LineSeries.Color;
            leftAxis.AutoSize = true;
            leftAxis.Font.Color = yAxis1LineSeries.Color;


            // The right title is turned to 270 degrees, facing the opposite way from the left
            // title's 90.
            Steema.TeeChart.AxisTitle rightAxis = new Steema.TeeChart.AxisTitle();
            rightAxis.Caption = this.Y2Data.ColumnName;
            rightAxis.Angle = 270;
            rightAxis.Color = yAxis2LineSeries.Color;
            rightAxis.AutoSize = true;

            //Setting the axis titles to the series.
            this.chtBase.Axes.Left.Title = leftAxis;
            this.chtBase.Axes.Right.Title = rightAxis;
            this.chtBase.Axes.Bottom.Title = xAxis;

            //Hiding the legend on the chart
            this.chtBase.Legend.Visible = false;

            //Adding the line series to the chart.
            this.chtBase.Series.Add(yAxis1LineSeries);
            // Series are appended to the chart's collection and none of the shown code clears it,
            // so each call adds to what earlier calls drew.
            this.chtBase.Series.Add(yAxis2LineSeries);

            // Fewer than three rows counts as failure even when some points are valid. This runs
            // after the series were added, and it sets chtBase to null.
            if (this.BaseDataTable.Rows.Count < 3)
            {
                allpointsInvalid = true;
                this.chtBase = null;
            }

            if (allpointsInvalid)
            {
                return false;
            }

            return true;
        }

        public bool SetData(double[] xArr, string xName, double[] y1Arr, string y1Name,
            double[] y2Arr, string y2Name)
        {

            // x, y1 and y2 are parallel arrays: the point at each index uses the same position in
            // all three.
            return this.GenerateChart(xArr, xName, y1Arr, y1Name, y2Arr, y2Name);
        }

        private bool GenerateChart(double[] xArr, string xName, double[] y1Arr, string y1Name,
            double[] y2Arr, string y2Name)
        {
            //Two lines are created, corresponding to two
            //Y-axes
            Steema.TeeChart.Styles.Line yAxis1LineSeries =
                new Steema.TeeChart.Styles.Line();
            Steema.TeeChart.Styles.Line yAxis2LineSeries =
                new Steema.TeeChart.Styles.Line();
            yAxis1LineSeries.Color = Color.Blue;
            yAxis2LineSeries.Color = Color.Purple;
            yAxis2LineSeries.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;

            bool allpointsInvalid = true;

            double tempPrevPointY1 = 0.0;
            double minY1 = Double.MaxValue, maxY1 = Double.MinValue;

            //Values are populated here  
            int count = 0;
            // count follows the position in xArr and indexes y1Arr and y2Arr. Both must be at
            // least as long as xArr, or an IndexOutOfRangeException is thrown.
            foreach (double xPoint in xArr)
            {
                //Populating local variables

                #region Y1
                double y1Point = y1Arr[count];

                if (y1Point <= minY1)
                {
                    minY1 = y1Point;
                }
                if (y1Point > maxY1)
                {
                    maxY1 = y1Point;
                }
                if (y1Point != tempPrevPointY1)
                {
                    tempPrevPointY1 = y1Point;
                }

                #endregion
                double y2Point = y2Arr[count];

                // As in the table version, an index is plotted only when all three values are
                // finite.
                if (this.ValidData(xPoint, y1Point, y2Point))
                {
                    yAxis1LineSeries.Add(xPoint, y1Point);
                    yAxis2LineSeries.Add(xPoint, y2Point);
                    allpointsInvalid = false;
                }

                count++;
            }

            // The left axis is padded by 10 below the lowest and above the highest y1 value, as in
            // the table version.
            if (xArr.Length != 0)
            {
                this.chtBase.Axes.Left.SetMinMax(minY1 - 10, maxY1 + 10);
            }

            //Defining the axes
            Steema.TeeChart.AxisTitle xAxis = new Steema.TeeChart.AxisTitle();
            xAxis.Caption = xName;

            Steema.TeeChart.AxisTitle leftAxis = new Steema.TeeChart.AxisTitle();
            leftAxis.Caption = y1Name;
            leftAxis.Angle = 90;
            leftAxis.Color = yAxis1LineSeries.Color;
            leftAxis.AutoSize = true;
            leftAxis.Font.Color = yAxis1LineSeries.Color;


            Steema.TeeChart.AxisTitle rightAxis = new Steema.TeeChart.AxisTitle();
            rightAxis.Caption = y2Name;
            rightAxis.Angle = 270;
            rightAxis.Color = yAxis2LineSeries.Color;
            rightAxis.AutoSize = true;

            //Setting the axis titles to the series.
            this.chtBase.Axes.Left.Title = leftAxis;
            this.chtBase.Axes.Right.Title = rightAxis;
            this.chtBase.Axes.Bottom.Title = xAxis;

            //Hiding the legend on the chart
            this.chtBase.Legend.Visible = false;

            //Adding the line series to the chart.
            this.chtBase.Series.Add(yAxis1LineSeries);
            this.chtBase.Series.Add(yAxis2LineSeries);

            // Fewer than three x values means failure and clears chtBase, after the series have
            // already been added.
            if (xArr.Length < 3)
            {
                allpointsInvalid = true;
                this.chtBase = null;
            }

            if (allpointsInvalid)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when all three values are finite, so a single NaN or infinity drops the whole
        /// point from both series.
        /// </summary>
        private bool ValidData(double x, double y1, double y2)
        {
            if (Double.IsNaN(x) || Double.IsInfinity(x) || Double.IsNaN(y1)
                || Double.IsInfinity(y1) || Double.IsNaN(y2) || Double.IsInfinity(y2))
            {
                return false;
            }

            return true;
        }

        public Image GetChartImage()
        {
            // These four export settings stay in effect after the method returns; only the fonts
            // below are restored.
            this.chtBase.Graphics3D.BufferStyle = BufferStyle.None;
            this.chtBase.Panel.ImageMode = ImageMode.Normal;
            this.chtBase.Axes.Left.Grid.Transparency = 0;
            this.chtBase.Panel.Color = Color.White;

            // Store the Chart Label Fonts
            int leftAxisFontSize             = this.chtBase.Axes.Left.Labels.Font.Size;
            int leftAxisTitleFontSize        = this.chtBase.Axes.Left.Title.Font.Size;
            
            int rightAxisFontSize            = this.chtBase.Axes.Right.Labels.Font.Size;
            int rightAxisTitleFontSize       = this.chtBase.Axes.Right.Title.Font.Size;

            int bottomAxisFontSize           = this.chtBase.Axes.Bottom.Labels.Font.Size;
            int bottomAxisTitleFontSize      = this.chtBase.Axes.Bottom.Title.Font.Size;

            // Set Axes Fonts to 6
            this.chtBase.Axes.Left.Labels.Font.Size              = 6;
            this.chtBase.Axes.Left.Title.Font.Size               = 6;

            this.chtBase.Axes.Right.Labels.Font.Size             = 6;
            this.chtBase.Axes.Right.Title.Font.Size              = 6;

            this.chtBase.Axes.Bottom.Labels.Font.Size            = 6;
            this.chtBase.Axes.Bottom.Title.Font.Size             = 6;

            // Renders a fixed 500 by 190 ARGB bitmap of the chart using the temporary size-6 axis
            // fonts. The new bitmap is returned to the caller.
            Bitmap im = this.chtBase.Panel.Chart.Bitmap(500, 190,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Restore the Chart Label Fonts
            this.chtBase.Axes.Left.Labels.Font.Size              = leftAxisFontSize;
            this.chtBase.Axes.Left.Title.Font.Size               = leftAxisTitleFontSize;

            this.chtBase.Axes.Right.Labels.Font.Size             = rightAxisFontSize;
            this.chtBase.Axes.Right.Title.Font.Size              = rightAxisTitleFontSize;

            this.chtBase.Axes.Bottom.Labels.Font.Size            = bottomAxisFontSize;
            this.chtBase.Axes.Bottom.Title.Font.Size             = bottomAxisTitleFontSize;

            return im;
        }

        /// <summary>
        /// Set the Chart Image to aspecified Size
        /// </summary>
        /// <param name="imageSize">Specified Image Size</param>
        /// <returns>Image</returns>
        public Image GetChartImage(Size imageSize)
        {
            // Follows the same steps as the fixed-size overload, but the bitmap takes its width
            // and height from imageSize. The four export settings here also stay changed
            // afterwards.
            this.chtBase.Graphics3D.BufferStyle = BufferStyle.None;
            this.chtBase.Panel.ImageMode = ImageMode.Normal;
            this.chtBase.Axes.Left.Grid.Transparency = 0;
            this.chtBase.Panel.Color = Color.White;

            // Store the Chart Label Fonts
            int leftAxisFontSize  = this.chtBase.Axes.Left.Labels.Font.Size;
            int leftAxisTitleFontSize  = this.chtBase.Axes.Left.Title.Font.Size;
      
            int rightAxisFontSize = this.chtBase.Axes.Right.Labels.Font.Size;
            int rightAxisTitleFontSize = this.chtBase.Axes.Right.Title.Font.Size;
            
            int bottomAxisFontSize = this.chtBase.Axes.Bottom.Labels.Font.Size;
            int bottomAxisTitleFontSize = this.chtBase.Axes.Bottom.Title.Font.Size;
     
            // Set Axes Fonts to 6
            this.chtBase.Axes.Left.Labels.Font.Size  = 6;
            this.chtBase.Axes.Left.Title.Font.Size   = 6;
            
            this.chtBase.Axes.Right.Labels.Font.Size = 6;
            this.chtBase.Axes.Right.Title.Font.Size  = 6;
            
            this.chtBase.Axes.Bottom.Labels.Font.Size= 6;
            this.chtBase.Axes.Bottom.Title.Font.Size = 6;

            Bitmap im = this.chtBase.Panel.Chart.Bitmap(imageSize.Width, imageSize.Height,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Restore the Chart Label Fonts
            this.chtBase.Axes.Left.Labels.Font.Size  = leftAxisFontSize;
            this.chtBase.Axes.Left.Title.Font.Size   = leftAxisTitleFontSize;
            
            this.chtBase.Axes.Right.Labels.Font.Size = rightAxisFontSize;
            this.chtBase.Axes.Right.Title.Font.Size  = rightAxisTitleFontSize;
            
            this.chtBase.Axes.Bottom.Labels.Font.Size= bottomAxisFontSize;
            this.chtBase.Axes.Bottom.Title.Font.Size = bottomAxisTitleFontSize;

            return im;
        }

        /// <summary>
        /// Colors the left axis blue and the right axis purple, matching the series colors used by
        /// the two-series overloads.
        /// </summary>
        public void SetGraphTitles(string xCaption, string y1Caption, string y2Caption)
        {
            this.chtBase.Axes.Left.Title.Font.Color = Color.Blue;
            this.chtBase.Axes.Left.Labels.Font.Color = Color.Blue;
            this.chtBase.Axes.Left.MinorTicks.Color = Color.Blue;
            this.chtBase.Axes.Left.Ticks.Color = Color.Blue;

            this.chtBase.Axes.Right.Title.Font.Color = Color.Purple;
            this.chtBase.Axes.Right.Labels.Font.Color = Color.Purple;
            this.chtBase.Axes.Right.MinorTicks.Color = Color.Purple;
            this.chtBase.Axes.Right.Ticks.Color = Color.Purple;

            this.chtBase.Axes.Left.Title.Caption = y1Caption;
            // Each call multiplies the current title and legend sizes again, so calling it twice
            // scales twice. For example, 10 at factor 1.5 becomes 15, then 22.
            this.chtBase.Axes.Left.Title.Font.Size =
                (int)(this.chtBase.Axes.Left.Title.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Right.Title.Caption = y2Caption;
            this.chtBase.Axes.Right.Title.Font.Size =
                (int)(this.chtBase.Axes.Right.Title.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Bottom.Title.Caption = xCaption;
            this.chtBase.Axes.Bottom.Title.Font.Size =
                (int)(this.chtBase.Axes.Bottom.Title.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Legend.Font.Size = (int)(this.chtBase.Legend.Font.Size * DpiSetter.DpiFactor);

            // Axis labels show up to two decimals with no grouping. For example, 1234.567 becomes
            // "1234.57" and 5 becomes "5".
            this.chtBase.Axes.Right.Labels.ValueFormat = "###0.##";
            this.chtBase.Axes.Left.Labels.ValueFormat = "###0.##";
            this.chtBase.Axes.Bottom.Labels.ValueFormat = "###0.##";
        }

        /// <summary>
        /// Set Data for Graph
        /// </summary>
        /// <param name="baseDataTable">Base Data Table</param>
        /// <param name="xData">X data</param>
        /// <param name="y1Data">Y1 data</param>
        public bool SetData(System.Data.DataTable baseDataTable, System.Data.DataColumn xData,
           System.Data.DataColumn y1Data)
        {
            // Y2Data is not touched here, so it keeps whatever an earlier two-series call stored.
            this.BaseDataTable = baseDataTable;
            this.XData = xData;
            this.Y1Data = y1Data;
            return this.GenerateSingleLineChart();
        }

        /// <summary>
        /// Only y values are checked here: a row with a finite y is plotted even if its x is NaN or
        /// infinite.
        /// </summary>
        private bool GenerateSingleLineChart()
        {
            Steema.TeeChart.Styles.Line yAxis1LineSeries = new Steema.TeeChart.Styles.Line();
            yAxis1LineSeries.Color = Color.Blue;
            yAxis1LineSeries.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Left;
            bool allPointsInvalid = true;

            foreach (DataRow dr in this.BaseDataTable.Rows)
            {
                // Both cells are unboxed, so the x and y columns must hold doubles or an
                // InvalidCastException is thrown.
                double xPoint = (double)dr[this.XData.ColumnName];
                double y1Point = (double)dr[this.Y1Data.ColumnName];

                if (this.ValidData(y1Point))
                {
                    yAxis1LineSeries.Add(xPoint, y1Point);
                    allPointsInvalid = false;
                }
            }

            //Defining the axes
            Steema.TeeChart.AxisTitle xAxis = new Steema.TeeChart.AxisTitle();
            xAxis.Caption = this.XData.ColumnName;

            Steema.TeeChart.AxisTitle leftAxis = new Steema.TeeChart.AxisTitle();
            leftAxis.Caption = this.Y1Data.ColumnName;
            leftAxis.Angle = 90;
            leftAxis.Color = yAxis1LineSeries.Color;
            leftAxis.AutoSize = true;

            //Setting the axis titles to the series.
            this.chtBase.Axes.Left.Title = leftAxis;
            this.chtBase.Axes.Bottom.Title = xAxis;

            // The left and bottom label fonts were already scaled once by ApplyDPi in the
            // constructor, so only the new titles are scaled here, as in the array overload.
            this.ApplyDpiToChartAxesTitleFont();

            //Hiding the legend on the chart
            this.chtBase.Legend.Visible = false;

            //Adding the line series to the chart.
            this.chtBase.Series.Add(yAxis1LineSeries);
  
            // Fewer than three rows forces false and sets chtBase to null, after the series and
            // titles have been set up.
            if (this.BaseDataTable.Rows.Count < 3)
            {
                allPointsInvalid = true;
                this.chtBase = null;
            }

            if (allPointsInvalid)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Scales the left and bottom titles, then the left and bottom label fonts, each once per
        /// call.
        /// </summary>
        private void ApplyDpiToChartAxesLabelsAndTitleFont()
        {
            this.ApplyDpiToChartAxesTitleFont();

            this.chtBase.Axes.Left.Labels.Font.Size =
                (int)(this.chtBase.Axes.Left.Labels.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.Bottom.Labels.Font.Size =
                (int)(this.chtBase.Axes.Bottom.Labels.Font.Size * DpiSetter.DpiFactor);
        }

        /// <summary>
        /// Scales only the left and bottom titles; the right axis title keeps its size.
        /// </summary>
        private void ApplyDpiToChartAxesTitleFont()
        {
            this.chtBase.Axes.Left.Title.Font.Size =
                (int)(this.chtBase.Axes.Left.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.Bottom.Title.Font.Size =
                (int)(this.chtBase.Axes.Bottom.Title.Font.Size * DpiSetter.DpiFactor);
        }

        /// <summary>
        /// Plots one left-axis line from parallel arrays, with the axis titles taken from the two
        /// names.
        /// </summary>
        public bool SetData(double[] xArr, string xName, double[] yArr, string yName)
        {
            return this.GenerateSingleLineChart(xArr, xName, yArr, yName);
        }

        private bool GenerateSingleLineChart(double[] xArr, string xName, double[] yArr, string yName)
        {
            Steema.TeeChart.Styles.Line yAxis1LineSeries = new Steema.TeeChart.Styles.Line();
            yAxis1LineSeries.Color = Color.Blue;
            yAxis1LineSeries.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Left;
            bool allPointsInvalid = true;

            int count = 0;
            foreach (double xPoint in xArr)
            {
                // yArr is indexed by the same position as xArr, so it must be at least as long, or
                // an IndexOutOfRangeException is thrown.
                double yPoint = yArr[count];

                if (this.ValidData(yPoint))
                {
                    yAxis1LineSeries.Add(xPoint, yPoint);
                    allPointsInvalid = false;
                }

                count++;
            }

            //Defining the axes
            Steema.TeeChart.AxisTitle xAxis = new Steema.TeeChart.AxisTitle();
            xAxis.Caption = xName;

            Steema.TeeChart.AxisTitle leftAxis = new Steema.TeeChart.AxisTitle();
            leftAxis.Caption = yName;
            leftAxis.Angle = 90;
            leftAxis.Color = yAxis1LineSeries.Color;
            leftAxis.AutoSize = true;

            //Setting the axis titles to the series.
            this.chtBase.Axes.Left.Title = leftAxis;
            this.chtBase.Axes.Bottom.Title = xAxis;

            this.ApplyDpiToChartAxesTitleFont();

            //Hiding the legend on the chart
            this.chtBase.Legend.Visible = false;

            //Adding the line series to the chart.
            chtBase.Series.Add(yAxis1LineSeries);

            if (xArr.Length != 0)
            {
                // Unlike the other overloads, the range here comes from the axis's own MinYValue
                // and MaxYValue after the series was added. It is then widened by 10 on each side.
                this.chtBase.Axes.Left.SetMinMax(this.chtBase.Axes.Left.MinYValue - 10,
                    this.chtBase.Axes.Left.MaxYValue + 10);
            }

            // Fewer than three x values means failure and clears chtBase.
            if (xArr.Length < 3)
            {
                allPointsInvalid = true;
                this.chtBase = null;
            }

            if (allPointsInvalid)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region IEditFeatures

        /// <summary>
        /// Places a bitmap of the chart on the clipboard.
        /// </summary>
        public void Copy()
        {
            try
            {
                // Any exception is swallowed, including the one raised when chtBase is null, and
                // in that case nothing is copied.
                Clipboard.SetImage(this.chtBase.Chart.Bitmap());
            }
            catch
            {
            }
        }

        public void Cut()
        {
        }

        public void Delete()
        {
        }

        public Ralsanex.FastReporter.ContractLayer.Enums.EditableFeatureType EditableType
        {
            // Reports this control to the edit-feature contract as a graph.
            get { return Ralsanex.FastReporter.ContractLayer.Enums.EditableFeatureType.Graph; }
        }

        public void Paste()
        {
        }

        #endregion

        /// <summary>
        /// The chart's panel, walls, axes and inner chart are disposed before the TChart itself.
        /// This block runs even when disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //Dispose method should be called since the whole TChart is getting disposed.
            //Not increasing risk by any change in user's implementation 
            //and thereby not disposing the rest of the objects
            if (this.chtBase != null)
            {
                this.chtBase.Panel.Dispose();
                this.chtBase.Walls.Dispose();
                this.chtBase.Axes.Dispose();
                this.chtBase.Chart.Dispose();
                this.chtBase.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);

            // Clearing the field makes SeriesCollection return null and lets a second Dispose call
            // skip the chart block.
            this.chtBase = null;
        }

        /// <summary>
        /// Creates chtBase, styles its axes with Tahoma fonts, and docks it to fill the 600 by 225
        /// control. AutoScaleMode.None turns off WinForms scaling, so font scaling comes only from
        /// ApplyDPi and the DPI helpers.
        /// </summary>
        private void InitializeComponent()
        {
            this.chtBase = new Steema.TeeChart.TChart();
            this.SuspendLayout();
            // 
            // chtBase
            // 
            this.chtBase.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.chtBase.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.chtBase.Aspect.View3D = false;
            this.chtBase.Aspect.ZOffset = 0;
            this.chtBase.Axes.Bottom.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Bottom.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.chtBase.Axes.Bottom.Labels.Font.Name = "Tahoma";
            this.chtBase.Axes.Bottom.Ticks.Length = 2;
            this.chtBase.Axes.Bottom.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Bottom.Title.Font.Name = "Tahoma";
            this.chtBase.Axes.Depth.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Depth.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.Depth.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.chtBase.Axes.Depth.Labels.Font.Name = "Tahoma";
            this.chtBase.Axes.Depth.Ticks.Length = 2;
            this.chtBase.Axes.Depth.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Depth.Title.Font.Name = "Tahoma";
            this.chtBase.Axes.DepthTop.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.DepthTop.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.DepthTop.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.chtBase.Axes.DepthTop.Labels.Font.Name = "Tahoma";
            this.chtBase.Axes.DepthTop.Ticks.Length = 2;
            this.chtBase.Axes.DepthTop.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.DepthTop.Title.Font.Name = "Tahoma";
            this.chtBase.Axes.Left.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Left.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.chtBase.Axes.Left.Labels.Font.Name = "Tahoma";
            this.chtBase.Axes.Left.Ticks.Length = 2;
            this.chtBase.Axes.Left.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Left.Title.Font.Name = "Tahoma";
            this.chtBase.Axes.Right.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Right.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.Right.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.chtBase.Axes.Right.Grid.Visible = false;
            this.chtBase.Axes.Right.Labels.Font.Name = "Tahoma";
            this.chtBase.Axes.Right.Ticks.Length = 2;
            this.chtBase.Axes.Right.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Right.Title.Font.Name = "Tahoma";
            this.chtBase.Axes.Top.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Top.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.Top.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.chtBase.Axes.Top.Labels.Font.Name = "Tahoma";
            this.chtBase.Axes.Top.Ticks.Length = 2;
            this.chtBase.Axes.Top.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Top.Title.Font.Name = "Tahoma";
            this.chtBase.BackColor = Color.White;
            this.chtBase.Cursor = Cursors.Default;
            this.chtBase.Dock = DockStyle.Fill;
            this.chtBase.Header.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            this.chtBase.Header.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            this.chtBase.Header.Brush.Gradient.SigmaFocus = 0F;
            this.chtBase.Header.Brush.Gradient.SigmaScale = 0F;
            this.chtBase.Header.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            this.chtBase.Header.Font.Brush.Color = Color.FromArgb(0, 0, 255);
            this.chtBase.Header.Font.Name = "Tahoma";
            this.chtBase.Header.Lines = new string[] { "" };
            this.chtBase.Header.Pen.Visible = false;
            this.chtBase.Legend.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            this.chtBase.Legend.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            this.chtBase.Legend.Brush.Gradient.SigmaFocus = 0F;
            this.chtBase.Legend.Brush.Gradient.SigmaScale = 0F;
            this.chtBase.Legend.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            this.chtBase.Legend.Font.Name = "Tahoma";
            this.chtBase.Location = new Point(0, 0);
            this.chtBase.Name = "chtBase";
            this.chtBase.Panel.Bevel.Outer = BevelStyles.None;
            this.chtBase.Panel.Brush.Color = Color.White;
            this.chtBase.Panel.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            this.chtBase.Panel.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            this.chtBase.Panel.Brush.Gradient.SigmaFocus = 0F;
            this.chtBase.Panel.Brush.Gradient.SigmaScale = 0F;
            this.chtBase.Panel.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            this.chtBase.Panel.Brush.Gradient.UseMiddle = false;
            this.chtBase.Panel.Brush.Gradient.Visible = false;
            this.chtBase.Panel.MarginBottom = 0;
            this.chtBase.Panel.MarginLeft = 0;
            this.chtBase.Panel.MarginRight = 0;
            this.chtBase.Panel.MarginTop = 0;
            this.chtBase.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.chtBase.Panel.Shadow.Brush.Color = Color.FromArgb(255, 255, 255);
            this.chtBase.Size = new Size(600, 225);
            this.chtBase.TabIndex = 0;
            this.chtBase.Walls.Back.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            this.chtBase.Walls.Back.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            this.chtBase.Walls.Back.Brush.Gradient.SigmaFocus = 0F;
            this.chtBase.Walls.Back.Brush.Gradient.SigmaScale = 0F;
            this.chtBase.Walls.Back.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            this.chtBase.Walls.Back.Brush.Gradient.Visible = false;
            this.chtBase.Walls.Back.Brush.Visible = false;
            this.chtBase.Walls.Bottom.Brush.Color = Color.FromArgb(192, 192, 192);
            this.chtBase.Walls.Bottom.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            this.chtBase.Walls.Bottom.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            this.chtBase.Walls.Bottom.Brush.Gradient.SigmaFocus = 0F;
            this.chtBase.Walls.Bottom.Brush.Gradient.SigmaScale = 0F;
            this.chtBase.Walls.Bottom.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            this.chtBase.Walls.Left.Brush.Color = Color.FromArgb(192, 192, 192);
            this.chtBase.Walls.Left.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            this.chtBase.Walls.Left.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            this.chtBase.Walls.Left.Brush.Gradient.SigmaFocus = 0F;
            this.chtBase.Walls.Left.Brush.Gradient.SigmaScale = 0F;
            this.chtBase.Walls.Left.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            this.chtBase.Walls.Right.Brush.Color = Color.FromArgb(192, 192, 192);
            this.chtBase.Walls.Right.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            this.chtBase.Walls.Right.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            this.chtBase.Walls.Right.Brush.Gradient.SigmaFocus = 0F;
            this.chtBase.Walls.Right.Brush.Gradient.SigmaScale = 0F;
            this.chtBase.Walls.Right.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            this.chtBase.Walls.Right.Visible = true;
            this.chtBase.Zoom.Allow = false;
            // 
            // BaseChart
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.chtBase);
            this.Name = "BaseChart";
            this.Size = new Size(600, 225);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposed in Dispose only when disposing is true and the container is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The single chart every member draws through. Any SetData call with fewer than three
        /// points, and Dispose, set it to null.
        /// </summary>
        private TChart chtBase;
    }
}
