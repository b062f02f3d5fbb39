/*
 * Builds a line chart of synthetic OLM traces inside a WinForms user control, which can be shown
 * on screen, copied to the clipboard or rendered as a bitmap for a report. Each constructor runs
 * InitializeComponent first, because that creates the TeeChart control every other method works
 * on. The measurement constructors then call CreateGraph. CreateGraph takes the synthetic traces
 * from the measurement reader, converts their distances to the application's distance unit and
 * hands each trace to SetOtdrData, which adds one line series and resets the axis titles and
 * ranges. SetAxisFormat runs afterwards, so the legend appears only when more than one series
 * exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using Steema.TeeChart;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System.Drawing.Drawing2D;
using Ralsanex.Kernos;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common.UI;
using Ralsanex.Compliance.OLM;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.OLMPlug
{
    /// <summary>
    /// Class for OTDR Chart in OTDR Reporter Plug-in.
    /// </summary>
    internal sealed class OtdrChart : UserControl, IEditFeatures
    {
        #region Fields --------------------------------------------------

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Chart showing the traces.
        /// </summary>
        private Steema.TeeChart.TChart chtBase;

        #endregion

        #region Constructor ---------------------------------------------

        /// <summary>
        /// Initialise Object for OtdrChart class.
        /// </summary>
        internal OtdrChart()
            : base()
        {
            // InitializeComponent must come first, because chtBase is null until it runs and
            // SetBaseChartProperties dereferences it.
            InitializeComponent();            
            //Set the font and size of the user control(which is given by preview client and shown in settings)..
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            // The width is taken from the HaViewControllerService, so this instance is sized to
            // match that view rather than by its caller.
            this.Width = ServiceRepository.HaViewControllerService.Width;
            SetBaseChartProperties();
        }

        /// <summary>
        /// Multiplies each font size by DpiFactor and truncates to an int, so size 8 with factor
        /// 1.25 becomes 10. Each call scales the current sizes again, so a second call compounds
        /// the factor.
        /// </summary>
        private void ApplyDPi()
        {
            // Apply DPI factor for labels and title font of all five axis.
            this.chtBase.Axes.Bottom.Labels.Font.Size = (int)(this.chtBase.Axes.Bottom.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Bottom.Title.Font.Size = (int)(this.chtBase.Axes.Bottom.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.Depth.Labels.Font.Size = (int)(this.chtBase.Axes.Depth.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Depth.Title.Font.Size = (int)(this.chtBase.Axes.Depth.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.DepthTop.Labels.Font.Size = (int)(this.chtBase.Axes.DepthTop.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.DepthTop.Title.Font.Size = (int)(this.chtBase.Axes.DepthTop.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.Left.Labels.Font.Size = (int)(this.chtBase.Axes.Left.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Left.Title.Font.Size = (int)(this.chtBase.Axes.Left.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.Right.Labels.Font.Size = (int)(this.chtBase.Axes.Right.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Right.Title.Font.Size = (int)(this.chtBase.Axes.Right.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.Top.Labels.Font.Size = (int)(this.chtBase.Axes.Top.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Top.Title.Font.Size = (int)(this.chtBase.Axes.Top.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Header.Font.Size = (int)(this.chtBase.Header.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Legend.Font.Size = (int)(this.chtBase.Legend.Font.Size * DpiSetter.DpiFactor);
        }
        #endregion

        #region Private Methods -----------------------------------------

        /// <summary>
        /// Set chart properties for TeeChart control of this user control.
        /// </summary>
        private void SetBaseChartProperties()
        {
            // Set the margin values for left, right, top, bottom.
            this.chtBase.Panel.MarginRight = 15;
            // Margins are in pixels, because InitializeComponent sets MarginUnits to Pixels. These
            // values replace the designer's zero margins.
            this.chtBase.Panel.MarginLeft = 3;
            this.chtBase.Panel.MarginTop = 8;
            this.chtBase.Panel.MarginBottom = 3;

            // Hide the minor graduation line.
            this.chtBase.Axes.Bottom.MinorTicks.Visible = false;
            // Hide the chart header
            this.chtBase.Header.Visible = false;

            // Hide the Right and Left Minor Ticks.
            this.chtBase.Axes.Left.MinorTicks.Visible = false;
            // Minor ticks are also hidden on Left in InitializeComponent. Right is hidden only
            // here.
            this.chtBase.Axes.Right.MinorTicks.Visible = false;

            // Set the axis width.
            this.chtBase.Axes.Bottom.AxisPen.Width = 1;
            this.chtBase.Axes.Right.AxisPen.Width = 1;
            this.chtBase.Axes.Left.AxisPen.Width = 1;
            // A grid transparency of 40 applies to the on-screen chart. GetChartImage later sets
            // it to 0, and that setting persists.
            this.chtBase.Axes.Left.Grid.Transparency = 40;
            // Fixes the left label area at 40, so the plot's left edge does not shift as the label
            // widths change between traces.
            this.chtBase.Axes.Left.Labels.CustomSize = 40;

            // Hide the inner Right Ticks.
            this.chtBase.Axes.Right.TicksInner.Visible = false;

            // This overrides the AntiAlias text hint set in InitializeComponent with
            // AntiAliasGridFit.
            this.chtBase.Chart.Aspect.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            //scrolling will not happen even when clicked the mouse button that is defined.
            this.chtBase.Panning.Allow = Steema.TeeChart.ScrollModes.None;
            // With the mouse button set to None as well, no click can start panning. Zooming is
            // turned off separately in InitializeComponent.
            this.chtBase.Panning.MouseButton = MouseButtons.None;

            //puts an empty area on the maximum..
            this.chtBase.Axes.Left.MaximumOffset = 10;
            // MaximumOffset leaves 10 units of empty space above the highest value on both
            // vertical axes, so the trace peak does not touch the top edge.
            this.chtBase.Axes.Right.MaximumOffset = 10;

            //changes the horizontal grid line color.
            this.chtBase.Axes.Bottom.Grid.Color = Color.FromArgb(208, 235, 255);
            this.chtBase.Axes.Left.Grid.Color = Color.FromArgb(208, 235, 255);
            this.chtBase.Axes.Right.Grid.Color = Color.FromArgb(208, 235, 255);

            //method to set the AxisFormat..
            SetAxisFormat();
        }

        /// <summary>
        /// This runs once from SetBaseChartProperties, when no series exist, and again from
        /// CreateGraph after all traces are added. The legend decision depends on the series count
        /// at the moment of the call.
        /// </summary>
        internal void SetAxisFormat()
        {
            // Set the x and y axis format.
            this.chtBase.Axes.Left.Labels.ValueFormat = "###0.00";
            // "###0.00" always shows two decimals, so 3.5 becomes "3.50". "###0.##" drops trailing
            // zeros, so 3.5 becomes "3.5" and 3.0 becomes "3".
            this.chtBase.Axes.Bottom.Labels.ValueFormat = "###0.##";

            // An increment of 0.01 is the smallest label step TeeChart may use on the distance
            // axis.
            this.chtBase.Chart.Axes.Bottom.Increment = 0.01;

            // With one trace, or none, the legend stays hidden, because a single colour needs no
            // key. ResizeChart false lets the legend overlap the plot instead of shrinking it.
            if (this.chtBase.Series.Count > 1)
            {
                // Show the legend
                this.chtBase.Legend.Visible = true;
                this.chtBase.Legend.ResizeChart = false;
                this.chtBase.Legend.DividingLines.Visible = false;
                this.chtBase.Legend.Shadow.Visible = false;
            }
            else
            {
                this.chtBase.Legend.Visible = false;
            }
        }

        //Method to get chart image/Bitmap.
        private Image GetChartImage(Size imageSize)
        {
            //W3103-OTDR Report, Trace image is shifted to right.
            chtBase.Graphics3D.BufferStyle = BufferStyle.DoubleBuffer;

            //W3066-Incorrect Axis image in the report.
            chtBase.Panel.ImageMode = ImageMode.Normal;

            // This setting is not restored after rendering, so the on-screen grid also loses the
            // transparency of 40 set in SetBaseChartProperties.
            chtBase.Axes.Left.Grid.Transparency = 0;

            //W6731_FR_Chart size is transparent by default
            chtBase.Panel.Color = Color.White;

            // The bitmap is rendered at the requested size, independent of the control's current
            // size, in 32-bit ARGB.
            return chtBase.Panel.Chart.Bitmap(imageSize.Width, imageSize.Height, PixelFormat.Format32bppArgb);
        }

        /// <summary>
        /// Unlike ApplyDPi, this scales only the left and bottom axes, the two axes that carry
        /// trace data.
        /// </summary>
        private void ApplyDpiToChartAxesLabelsandTitleFont()
        {
            this.chtBase.Axes.Left.Title.Font.Size = (int)(this.chtBase.Axes.Left.Title.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Bottom.Title.Font.Size = (int)(this.chtBase.Axes.Bottom.Title.Font.Size * DpiSetter.DpiFactor);

            this.chtBase.Axes.Left.Labels.Font.Size = (int)(this.chtBase.Axes.Left.Labels.Font.Size * DpiSetter.DpiFactor);
            this.chtBase.Axes.Bottom.Labels.Font.Size = (int)(this.chtBase.Axes.Bottom.Labels.Font.Size * DpiSetter.DpiFactor);
        }

        /// <summary>
        /// Set OTDR Data
        /// </summary>
        /// <param name="xArr">X axis values</param>
        /// <param name="xMin">X axis Min</param>
        /// <param name="xMax">X axis Max value</param>
        /// <param name="yArr">Y axis values</param>
        /// <param name="yMin">Y axis Min</param>
        /// <param name="yMax">Y axis Max</param>
        /// <param name="lineColor">Color of the graph line</param>
        /// <param name="xAxisCaption">Xaxis</param>
        /// <param name="yAxisCaption">yAxisCaption</param>
        /// <param name="wavelength">Wavelength of the trace.</param>
        /// <returns>operation success status</returns>
        internal bool SetOtdrData(double[] xArr, double xMin, double xMax,
            double[] yArr, double yMin, double yMax, Color lineColor, string xAxisCaption, string yAxisCaption, double wavelength)
        {
            // Each call creates a new series, so calling this repeatedly layers traces rather than
            // replacing them. ClearOtdrData removes them all.
            Steema.TeeChart.Styles.Line measurementLine = new Steema.TeeChart.Styles.Line();
            // Set the color of the Y axis line color.
            measurementLine.Color = lineColor;
            // The legend text is the wavelength multiplied by 10^9, written with the default
            // double formatting, then a space and the WavelengthUnit constant.
            measurementLine.Title = Math.Pow(10, 9) * wavelength + " " + OtdrOlmConstants.WavelengthUnit;

            // Use left axis.
            measurementLine.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Left;

            // Set the point value and add to line.
            int xIndex = 0;
            foreach (double x in xArr)
            {
                // Y values are matched to X by position. If yArr is shorter than xArr, the lookup
                // throws IndexOutOfRangeException. Extra Y values are ignored.
                double y = yArr[xIndex];

                // Add the measurement point to line collection.
                if (ValidData(y))
                {
                    // A NaN or infinite Y drops the whole point, so the series can hold fewer
                    // points than xArr. A gap is bridged by a straight segment between its
                    // neighbouring valid points.
                    measurementLine.Add(x, y);
                }
                xIndex++;
            }

            // Set the axis unit format.
            Steema.TeeChart.AxisTitle xAxis = new AxisTitle();
            xAxis.Caption = xAxisCaption;

            Steema.TeeChart.AxisTitle yAxis = new AxisTitle();
            yAxis.Angle = 90;
            yAxis.Color = measurementLine.Color;
            yAxis.Caption = yAxisCaption;
            yAxis.AutoSize = true;

            // Each call replaces both axis titles and the bottom range, so after several traces the
            // last one wins: its bottom range, its captions and its colour on the left title. The
            // left range grows to cover every trace added so far.
            this.chtBase.Axes.Left.Title = yAxis;
            this.chtBase.Axes.Bottom.Title = xAxis;
            // Filled the Line in the chart.
            this.chtBase.Series.Add(measurementLine);

            if (this.chtBase.Series.Count > 1)
            {
                // Example: the first trace sets the left axis to −2..30. A second trace with yMin
                // −5 and yMax 25 gives min(−5, −2) = −5 and max(25, 30) = 30, so the axis spans
                // −5..30.
                yMin = Math.Min(yMin, this.chtBase.Axes.Left.Minimum);
                yMax = Math.Max(yMax, this.chtBase.Axes.Left.Maximum);
            }
            this.chtBase.Axes.Left.SetMinMax(yMin, yMax);
            this.chtBase.Axes.Bottom.SetMinMax(xMin, xMax);
            // The method always returns true. A failure inside TeeChart surfaces as an exception
            // instead.
            return true;
        }

        /// <summary>
        /// Valid NaN and Infinity
        /// </summary>
        /// <param name="y1Point">Y value to check</param>
        /// <returns>true if the value is a finite number</returns>
        private bool ValidData(double y1Point)
        {
            // Check for NaN  and Infinity.    
            return !(double.IsNaN(y1Point) || double.IsInfinity(y1Point));
        }

        /// <summary>
        /// Clear Otdr Chart data
        /// </summary>
        public void ClearOtdrData()
        {
            this.chtBase.Series.Clear();
            // Hiding the legend here keeps an empty chart from showing a stale legend until
            // SetAxisFormat runs again.
            this.chtBase.Legend.Visible = false;
        }
        #endregion

        #region Public Methods ------------------------------------------

        /// <summary>
        /// Constructor with measurement specified.
        /// </summary>
        /// <param name="measurement">Measurement</param>
        public OtdrChart(IMeasurement measurement)
        {
            // Intialize the component
            InitializeComponent();

            // The base settings are applied before the traces are added. The SetAxisFormat call at
            // the end of CreateGraph then decides the legend from the final series count.
            SetBaseChartProperties();
            CreateGraph(measurement);
        }

        /// <summary>
        /// Constructor with measurement and image size specified.
        /// </summary>
        /// <param name="measurement">Measurement</param>
        /// <param name="imageSize">Size of the control</param>
        public OtdrChart(IMeasurement measurement, Size imageSize)
        {
            // This constructor does not call SetBaseChartProperties, so margins, grid colours,
            // offsets and label formats stay as InitializeComponent leaves them.
            this.Size = imageSize;
            // Intialize the component
            InitializeComponent();
            CreateGraph(measurement);
        }

        private void CreateGraph(IMeasurement measurement)
        {
            // Only the "iOLM" measurement type draws anything. Any other type leaves the chart
            // without series.
            if (measurement.MeasurementType == "iOLM")
            {
                // Create the Trace
                SyntheticTraceCollection syntheticCollection = (measurement.MeasurementReaderObject as OlmMeasurement)?.GenerateSyntheticTrace();
                if (syntheticCollection == null)
                {
                    return;
                }

                // Process datapoints and add traces to list.
                int i = 0;
                foreach (SyntheticTrace item in syntheticCollection)
                {
                    Color chartColor;
                    // Colours go by trace order: the first trace is blue, the second red, the
                    // third green, and every later trace gray.
                    switch (i.ToString())
                    {
                        case "0":
                            chartColor = Color.Blue;
                            break;
                        case "1":
                            chartColor = Color.Red;
                            break;
                        case "2":
                            chartColor = Color.Green;
                            break;
                        default:
                            chartColor = Color.Gray;
                            break;
                    }

                    // XMin, XMax and every X value pass through the same ToUnit conversion with
                    // the same arguments, so the axis range and the plotted points share one unit.
                    double xMin = Ralsanex.Kernos.Convert.ToUnit(item.XMin,
                            10000, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
                    double xMax = Ralsanex.Kernos.Convert.ToUnit(item.XMax,
                            10000, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
                    double[] xValues = new double[item.XValues.Length];
                    int xIndex = 0;
                    foreach (double x in item.XValues)
                    {
                        xValues[xIndex] = Ralsanex.Kernos.Convert.ToUnit(x,
                            10000, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
                        xIndex++;
                    }

                    // The unit enum's name becomes the bottom axis caption and "dB" the left
                    // caption. Because each call replaces the titles, the last trace's colour ends
                    // up on the left title.
                    this.SetOtdrData(xValues, xMin, xMax, item.YValues, item.YMin, item.YMax,
                        chartColor, ServiceRepository.ApplicationSetting.DistanceUnit.ToString(), "dB", item.Wavelength);
                    i++;
                }
                // Set X,Y axis format.
                this.SetAxisFormat();
            }
        }

        /// <summary>
        /// Method to get the chart image/Bitmap.
        /// </summary>
        /// <returns>Bitmap</returns>
        public Image GetImageOfGraph(Size imageSize)
        {
            // This delegates to GetChartImage, which changes the buffering, image mode, grid
            // transparency and panel colour on the live chart before rendering.
            return GetChartImage(imageSize);
        }

        /// <summary>
        /// Copy
        /// </summary>
        public void Copy()
        {
            // Bitmap() is called without a size, so TeeChart chooses the dimensions. A null result
            // leaves the clipboard untouched.
            Image image = this.chtBase.Chart.Bitmap();
            if (image != null)
            {
                Clipboard.SetImage(image);
            }
        }

        /// <summary>
        /// Cut
        /// </summary>
        public void Cut()
        {
        }

        /// <summary>
        /// Delete
        /// </summary>
        public void Delete()
        {
        }

        /// <summary>
        /// Get EditableType
        /// </summary>
        public EditableFeatureType EditableType
        {
            // Every instance reports otdrOlm, whatever measurement it shows.
            get { return EditableFeatureType.otdrOlm; }
        }

        /// <summary>
        /// Paste
        /// </summary>
        public void Paste()
        {
        }

        private void chtBase_AfterDraw(object sender, Graphics3D g)
        {
            // After each draw, the legend is painted again at the bounds computed during that
            // draw, which places it over the plotted series.
            if (this.chtBase.Legend.Visible)
            {
                // CustomPosition is turned on only for this one Paint call, so the legend keeps
                // its ShapeBounds. It is then turned off again, so the next normal layout still
                // places the legend itself.
                this.chtBase.Legend.CustomPosition = true;
                this.chtBase.Legend.Paint(this.chtBase.Graphics3D, this.chtBase.Legend.ShapeBounds);
                this.chtBase.Legend.CustomPosition = false;
            }
        }

        #endregion

        #region Designer ------------------------------------------------

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. chtBase is released by base.Dispose,
            // because it sits in the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OtdrChart));
            this.chtBase = new Steema.TeeChart.TChart();
            this.SuspendLayout();
            // 
            // chtBase
            // 
            this.chtBase.Aspect.SmoothingMode = SmoothingMode.AntiAlias;
            this.chtBase.Aspect.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.chtBase.Aspect.View3D = false;
            this.chtBase.Aspect.ZOffset = 0;

            this.chtBase.Axes.Bottom.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Bottom.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.Bottom.Grid.Style = DashStyle.Solid;
            this.chtBase.Axes.Bottom.MinorTicks.Visible = false;
            this.chtBase.Axes.Bottom.Ticks.Length = 2;
            this.chtBase.Axes.Bottom.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Bottom.ZPosition = 1;

            this.chtBase.Axes.Depth.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Depth.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.Depth.Grid.Style = DashStyle.Solid;
            this.chtBase.Axes.Depth.Labels.Font.Name = "Arial";
            this.chtBase.Axes.Depth.Ticks.Length = 2;
            this.chtBase.Axes.Depth.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Depth.Title.Font.Name = "Arial";

            this.chtBase.Axes.DepthTop.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.DepthTop.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.DepthTop.Grid.Style = DashStyle.Solid;
            this.chtBase.Axes.DepthTop.Labels.Font.Name = "Arial";
            this.chtBase.Axes.DepthTop.Ticks.Length = 2;
            this.chtBase.Axes.DepthTop.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.DepthTop.Title.Font.Name = "Arial";

            this.chtBase.Axes.Left.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Left.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.Left.Grid.Style = DashStyle.Solid;
            this.chtBase.Axes.Left.MinorTicks.Visible = false;
            this.chtBase.Axes.Left.Ticks.Length = 2;
            this.chtBase.Axes.Left.TicksInner.Color = Color.FromArgb(0, 0, 0);

            this.chtBase.Axes.Right.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Right.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.Right.Grid.Style = DashStyle.Solid;
            this.chtBase.Axes.Right.Grid.Visible = false;
            this.chtBase.Axes.Right.Ticks.Length = 2;
            this.chtBase.Axes.Right.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Right.Title.Font.Name = "Arial";

            this.chtBase.Axes.Top.AxisPen.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Top.Grid.Color = Color.FromArgb(128, 128, 128);
            this.chtBase.Axes.Top.Grid.Style = DashStyle.Solid;
            this.chtBase.Axes.Top.Labels.Font.Name = "Arial";
            this.chtBase.Axes.Top.Ticks.Length = 2;
            this.chtBase.Axes.Top.TicksInner.Color = Color.FromArgb(0, 0, 0);
            this.chtBase.Axes.Top.Title.Font.Name = "Arial";

            this.chtBase.BackColor = Color.White;
            this.chtBase.Cursor = Cursors.Default;
            resources.ApplyResources(this.chtBase, "chtBase");

            this.chtBase.Header.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            this.chtBase.Header.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            this.chtBase.Header.Brush.Gradient.SigmaFocus = 0F;
            this.chtBase.Header.Brush.Gradient.SigmaScale = 0F;
            this.chtBase.Header.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            this.chtBase.Header.Font.Brush.Color = Color.FromArgb(0, 0, 255);
            this.chtBase.Header.Lines = new string[] { "" };
            this.chtBase.Header.Pen.Visible = false;
            this.chtBase.Header.Visible = false;

            this.chtBase.Legend.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            this.chtBase.Legend.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            this.chtBase.Legend.Brush.Gradient.SigmaFocus = 0F;
            this.chtBase.Legend.Brush.Gradient.SigmaScale = 0F;
            this.chtBase.Legend.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            this.chtBase.Legend.Font.Name = "Arial";
            this.chtBase.Legend.Font.Shadow.Brush.Color = Color.FromArgb(0, 169, 169, 169);
            this.chtBase.Legend.Font.Shadow.Brush.Gradient.Transparency = 100;
            this.chtBase.Legend.HorizMargin = 2;
            this.chtBase.Legend.ResizeChart = false;
            this.chtBase.Legend.TopLeftPos = 0;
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
            this.chtBase.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.chtBase_AfterDraw);
            // 
            // OtdrChart
            // 
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.chtBase);
            this.Name = "OtdrChart";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
    }
}
