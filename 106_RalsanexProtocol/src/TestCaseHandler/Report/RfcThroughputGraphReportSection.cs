/*
 * Builds an RFC 2544 throughput chart on a TeeChart Graph control, exports it as a JPEG into the
 * report image directory, and adds that file to this report section as a read-only image
 * component. All of this runs inside the constructor, and only when the overview page model
 * reports throughput status true. The page models are fetched from the page model provider by type
 * with instance 1. AddReportGraph must run first because it creates m_graph, which
 * AddReportThroughputGraph checks, styles through the graph builder and exports. When a USB drive
 * is given and its free space is under 300 KB, the section sets GetAvailableUSBFreeSpace and adds
 * no image, and Rfc2544Report reads that flag right after construction.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using System.IO;
using Ralsanex.Protocol.A300.Ethernet;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Report section that holds the throughput graph image; the image is rendered and written to
    /// disk while the object is being constructed.
    /// </summary>
    internal class RfcThroughputGraphReportSection : ReportSection
    {
        /// <summary>
        /// The name is fixed, so every export from this section targets the same path inside the
        /// image directory.
        /// </summary>
        private const string REPORT_FILENAME = "ThroughputGraph.jpg";
        private readonly Rfc2544ThroughputPageModel m_rfc2544ThroughputPageModel;
        private readonly Rfc2544OverviewPageModel m_rfc2544OverviewPageModel;
        /// <summary>
        /// Assigned afresh each time AddReportThroughputGraph runs; it drives the series, axis
        /// titles and unit of m_graph.
        /// </summary>
        private Rfc2544GraphBuilder m_currentlySelectedGraphBuilder;
        private readonly IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;
        private readonly ExpertModeRfc2544ThroughputPageModel m_expertModeRfc2544ThroughputPageModel;
        /// <summary>
        /// Stays null until AddReportGraph runs; AddReportThroughputGraph tests it before doing any
        /// work.
        /// </summary>
        private Graph m_graph;
        private readonly A200CompUILabel m_lblFrameSize;

        /// <summary>
        /// Initializes a new instance of the RfcThroughputGraphReportSection class
        /// </summary>
        /// <param name="provider">The page model provider</param>
        /// <param name="servicesProvider">Provides services</param>
        public RfcThroughputGraphReportSection(IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider, string reportImageProvider, string usbDrive)
            : base(provider, servicesProvider)
        {
            // These three fields must be set before the graph calls at the end of the constructor,
            // because the export reads the image directory and USB drive.
            m_rfc2544ScenarioUIElementsProvider = scenarioUIElementsProvider;
            m_imageDirectory = reportImageProvider;
            m_usbDrive = usbDrive;
            // Each cast throws if the provider returns a page model of a different type, while a
            // null result passes through the cast unchanged.
            m_rfc2544OverviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544OverviewPageModel), 1));

            m_expertModeRfc2544ThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1));


            m_rfc2544ThroughputPageModel = (Rfc2544ThroughputPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544ThroughputPageModel), 1));
            m_rfc2544OverviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544OverviewPageModel), 1));
            m_lblFrameSize = new A200CompUILabel();

            // If the overview model is missing, or its throughput status is null or false, no
            // graph is built, no file is written and GetAvailableUSBFreeSpace keeps its default.
            if (m_rfc2544OverviewPageModel != null &&
                m_rfc2544OverviewPageModel.ThroughputStatus != null &&
                m_rfc2544OverviewPageModel.ThroughputStatus.Value)
            {

                // The order matters: AddReportGraph creates m_graph, and AddReportThroughputGraph
                // then fills and exports it.
                AddReportGraph();
                AddReportThroughputGraph(m_graph);
            }
        }

        private readonly string m_imageDirectory;
        private readonly string m_usbDrive = string.Empty;
        /// <summary>
        /// Sets the chart to a flat 2D view with zero elevation, perspective and rotation; hides
        /// the bottom axis pen and grid; gives the left grid 50 transparency on a light grey panel;
        /// and disables zoom.
        /// </summary>
        public void AddReportGraph()
        {
            m_graph = new Graph();
            m_graph.Aspect.Elevation = 0;
            m_graph.Aspect.ElevationFloat = 0;
            m_graph.Aspect.Perspective = 0;
            m_graph.Aspect.Rotation = 0;
            m_graph.Aspect.RotationFloat = 0;
            m_graph.Aspect.SmoothingMode = SmoothingMode.HighSpeed;
            m_graph.Aspect.TextRenderingHint = TextRenderingHint.SystemDefault;
            m_graph.Axes.Bottom.AxisPen.Visible = false;
            m_graph.Axes.Bottom.Grid.Visible = false;
            m_graph.Axes.Bottom.Labels.Separation = 0;
            m_graph.Axes.Bottom.MinorTicks.Visible = false;
            m_graph.Axes.Bottom.Title.Font.Size = 9;
            m_graph.Axes.Bottom.Title.Font.SizeFloat = ((float)(9));
            m_graph.Axes.Depth.MinorTicks.Visible = false;
            m_graph.Axes.Left.Grid.Color = System.Drawing.Color.LightGray;
            m_graph.Axes.Left.Grid.Transparency = 50;
            m_graph.Axes.Left.Labels.OnAxis = false;
            m_graph.Axes.Left.Title.CustomSize = 10;
            m_graph.Axes.Left.Title.Font.Size = 9;
            m_graph.Axes.Left.Title.Font.SizeFloat = ((float)(9));
            m_graph.BackColor = Color.FromArgb(242, 242, 242);
            m_graph.Cursor = Cursors.Default;
            m_graph.Footer.Font.Brush.Color = Color.Tomato;
            m_graph.Footer.Font.Size = 9;
            m_graph.Footer.Font.SizeFloat = ((float)(9));
            m_graph.Header.Font.Brush.Color = Color.Black;
            m_graph.Header.Font.Name = "Tahoma";
            m_graph.Header.Font.Size = 9;
            m_graph.Header.Font.SizeFloat = ((float)(9));
            m_graph.Legend.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 255);
            m_graph.Legend.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            m_graph.Legend.Brush.Gradient.SigmaFocus = 0;
            m_graph.Legend.Brush.Gradient.SigmaScale = 0;
            m_graph.Legend.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            m_graph.Legend.DividingLines.Color = Color.FromArgb(0, 0, 0, 0);
            m_graph.Legend.DividingLines.Visible = true;
            m_graph.Legend.DividingLines.Width = 14;
            m_graph.Legend.FontSeriesColor = true;
            m_graph.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            m_graph.Location = new System.Drawing.Point(328, 181);
            m_graph.Name = "m_graph";

            m_graph.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            m_graph.Panel.Brush.Color = Color.FromArgb(242, 242, 242);


            m_graph.Size = new System.Drawing.Size(332, 178);
            m_graph.TabIndex = 93;
            m_graph.TabStop = false;
            m_graph.Walls.Back.Brush.Color = Color.White;
            m_graph.Walls.Back.Brush.Gradient.EndColor = Color.LightBlue;
            m_graph.Walls.Left.AutoHide = true;
            m_graph.Walls.Left.Shadow.Visible = true;
            m_graph.Walls.Right.Brush.Color = Color.FromArgb(255, 255, 255);

            m_graph.Zoom.Allow = false;
            // This replaces the 332x178 size set above; the JPEG export later sets its own 660x312
            // output dimensions.
            m_graph.Size = new Size(300, 400);
        }

        /// <summary>
        /// Example: dual test on and remote test off gives All with the legend shown; dual test on
        /// with remote test on, or dual test off, gives Flow1 with the legend hidden.
        /// </summary>
        private Rfc2544GraphBuilder.EFlowDirection GetFlowDirection()
        {
            Rfc2544GraphBuilder.EFlowDirection flowDirection;
            if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value &&
                !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
            {
                flowDirection = Rfc2544GraphBuilder.EFlowDirection.All;
                ShowOrHideLegends(true);
            }
            else
            { 
                flowDirection = Rfc2544GraphBuilder.EFlowDirection.Flow1;
                ShowOrHideLegends(false);
            }

            return flowDirection;
        }

        /// <summary>
        /// This dereferences m_graph, so it is only reached after AddReportGraph has created the
        /// graph.
        /// </summary>
        private void ShowOrHideLegends(bool legendValue)
        {
            m_graph.Legend.Visible = legendValue;
        }

        private void AddReportThroughputGraph(Graph graphControl)
        {
            if (m_graph != null)
            {
                var flowDirection = GetFlowDirection();
                // The builder receives the same graph control that is exported below, so its
                // configuration determines what the image shows.
                m_currentlySelectedGraphBuilder = new Rfc2544ThroughputGraphBuilder(graphControl, m_rfc2544ThroughputPageModel, m_expertModeRfc2544ThroughputPageModel, true)
                {
                    Direction = flowDirection
                };
                
                // The rate unit enum's name is used as the lookup key for its display text, and
                // the same enum is cast to int for the builder's Unit below.
                string rateUnit = m_rfc2544ThroughputPageModel.StringLoader.GetRfcUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentThroughputRateUnit.ToString());
                // SelectedIndex is cast straight to ERFC2544Layer, so the combo's item order has
                // to match the enum values for the right layer name to be looked up.
                Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer layer = (Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer)m_expertModeRfc2544ThroughputPageModel.RFCLayer.SelectedIndex;
                string rfcLayer = m_expertModeRfc2544ThroughputPageModel.StringLoader.GetRFCLayerItem(layer.ToString());
                if (m_rfc2544OverviewPageModel != null)
                {
                    string frameSize1 = (m_rfc2544OverviewPageModel.StringLoader.FrameSize);
                    string rateValueUnit = rateUnit;
                    m_lblFrameSize.DisplayState = DisplayState.Editable;

                    // With title T, unit U and layer L, the header reads "T (U,L)".
                    graphControl.Header.Text = string.Format("{0} ({1},{2})", Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput"), rateUnit, rfcLayer);

                    m_lblFrameSize.DisplayState = DisplayState.Editable;
                    // The builder is told not to set the left axis title itself; YAxisTitle
                    // supplies the unit text instead.
                    m_currentlySelectedGraphBuilder.SetLeftAxisTitleInGraphBuilder = false;
                    m_currentlySelectedGraphBuilder.Unit = (int)m_rfc2544ScenarioUIElementsProvider.CurrentThroughputRateUnit;
                    m_currentlySelectedGraphBuilder.LegendVisible = false;
                    m_currentlySelectedGraphBuilder.XAxisTitle = frameSize1;
                    m_currentlySelectedGraphBuilder.YAxisTitle = rateValueUnit;
                    m_currentlySelectedGraphBuilder.UpdateGraph();
                }
                // This call runs even when the overview model is null, so the builder still draws
                // the graph in that case.
                m_currentlySelectedGraphBuilder.UpdateGraph();

                var reportDir = new DirectoryInfo(m_imageDirectory);
                // The free-space check runs only when a USB drive string was supplied; free space
                // is read for the drive that holds the image directory.
                if (m_usbDrive != string.Empty)
                {
                    var driveInfo = new DriveInfo(m_imageDirectory);
                    var freeSpace = driveInfo.TotalFreeSpace;
                    // 300 * 1024 is 307200 bytes. With 200 KB free, the flag is set and the method
                    // returns before the directory is created, the image is saved or a component
                    // is added.
                    if(freeSpace < 300 * 1024) //300kb
                    {
                        // Flags that the USB memory has too little free space
                        GetAvailableUSBFreeSpace = true;
                        return;
                    }
                }
                // The directory is created only after the space check, so that in the low-space
                // case nothing is made on the drive.
                if (!reportDir.Exists)
                {
                    reportDir.Create();
                }
               
                string reportImageFilename = Path.Combine(m_imageDirectory, REPORT_FILENAME);

                // The export is saved in colour at 660x312 pixels with quality 100, whatever size
                // the on-screen control has.
                Steema.TeeChart.Export.JPEGFormat format = m_graph.Export.Image.JPEG;
                format.GrayScale = false;
                
                format.Height = 312;
                format.Width = 660;
                format.Quality = 100;
                format.Save(reportImageFilename);

                // The component refers to the saved file by its path and is marked read-only.
                ReportComponentImageEx reportImage = new ReportComponentImageEx("IMAGE", reportImageFilename)
                {
                    State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateReadOnly
                };

                AddComponent(reportImage);
            }
        }
    }
}
