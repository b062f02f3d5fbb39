/*
 * Builds two report sections that draw RFC 2544 frame loss and latency results as charts, save
 * each chart as a JPEG and add the picture to the report. Each constructor fetches page models
 * with ID 1 and result-unit settings, then refreshes the models. It goes on only when the overview
 * page reports that test's status as true: AddReportGraph creates and styles a chart control, then
 * the add method binds a graph builder to it and fills it. The filled chart is exported as a
 * 660x312 JPEG into the image directory, and an image component pointing at that file is added to
 * the section. When a USB drive string is given and the drive has under 307200 bytes free, the
 * GetAvailableUSBFreeSpace flag is set and no image is added.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Export;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Report section for the RFC 2544 frame loss chart. All of its work happens inside the
    /// constructor, which ends with either one image component added or none.
    /// </summary>
    class RfcFrameLossGraphReportSection : ReportSection
    {
        /// <summary>
        /// Joined with m_imageDirectory to form the JPEG path, so each construction writes to the
        /// same file name in that folder.
        /// </summary>
        private const string REPORT_FILENAME = "FrameLossGraph.jpg";

        /// <summary>
        /// Overview page model. Its FrameLossStatus decides whether any chart is produced at all.
        /// </summary>
        private readonly Rfc2544OverviewPageModel m_overviewPageModel;
        private readonly Rfc2544FrameLossPageModel m_frameLossPageModel;
        private readonly EthernetPortPageModel m_portPageModel;

        /// <summary>
        /// Builder that fills m_graph from the frame loss page model. It is disposed and replaced
        /// whenever AddFrameLossGraph runs.
        /// </summary>
        private Rfc2544GraphBuilder m_currentlySelectedGraphBuilder;
        /// <summary>
        /// Chart control created by AddReportGraph and null until then. getFlowDirection,
        /// showOrHideLegends and the JPEG export all dereference it.
        /// </summary>
        private Graph m_graph;
        /// <summary>
        /// Fetched with the same page model type and ID as m_overviewPageModel. It supplies the
        /// dual and remote status flags and the X axis title.
        /// </summary>
        private readonly Rfc2544OverviewPageModel m_rfc2544OverviewPageModel;
        /// <summary>
        /// Folder that receives the JPEG. The same path is also given to DriveInfo when the USB
        /// free space is checked.
        /// </summary>
        private readonly string m_imageDirectory;
        /// <summary>
        /// Step index that AddFrameLossGraph copies into the builder's SelectedStep.
        /// </summary>
        private readonly SuiSetting<int> m_displayedStepSetting;
        /// <summary>
        /// Indexed by the integer value of ERFC2544TestType. This class fills only the frame loss
        /// slot, so the other slots stay null.
        /// </summary>
        private readonly SuiSetting<int>[] m_resultUnitSelectionSettings = new SuiSetting<int>[5];
        /// <summary>
        /// A non-empty value turns on the free-space check before the image is saved.
        /// </summary>
        private readonly string m_usbDrive = string.Empty;//drive letter

        public RfcFrameLossGraphReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider,
            string reportImageProvider, string usbDrive)
            : base(provider, servicesProvider)
        {
            // Despite its name, the reportImageProvider parameter is the directory path string
            // where the chart image is written.
            m_imageDirectory = reportImageProvider;

            // Get our page models.
            m_frameLossPageModel =
                (Rfc2544FrameLossPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544FrameLossPageModel), 1));

            // Get An USB Pendrive letter if user selects usb pen drive in global settings
            m_usbDrive = usbDrive;

            m_overviewPageModel =
                (Rfc2544OverviewPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544OverviewPageModel), 1));

            m_portPageModel =
                (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));

            m_rfc2544OverviewPageModel =
                (Rfc2544OverviewPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544OverviewPageModel), 1));

            // Get setting types for settings associated with this section.
            m_resultUnitSelectionSettings[(int)ERFC2544TestType.RFC2544TestTypeFrameLoss] =
                (SuiSetting<int>)Services.SettingManager.GetSuiSetting("Rfc2544FrameLoss_ResultUnit");

            m_displayedStepSetting = (SuiSetting<int>)Services.SettingManager.GetSuiSetting("Rfc2544FrameLoss_DisplayedStep");

            // The page models are refreshed before the status check below reads them.
            m_frameLossPageModel.Update();
            m_overviewPageModel.Update();
            m_portPageModel.Update();

            // A chart is made only when the frame loss status exists and is true; a null or false
            // status leaves the section empty. AddReportGraph must run first because
            // AddFrameLossGraph and getFlowDirection use the m_graph it creates.
            if (m_overviewPageModel != null && m_overviewPageModel.FrameLossStatus != null && m_overviewPageModel.FrameLossStatus.Value == true)
            {
                AddReportGraph();
                AddFrameLossGraph(m_graph);
            }
        }

        /// <summary>
        /// Picks which traces the builder draws and sets the legend to match. Dual test on with
        /// remote test off gives All with the legend shown; every other combination gives Flow1
        /// with the legend hidden. It must run after AddReportGraph because showOrHideLegends
        /// writes to m_graph.
        /// </summary>
        private Rfc2544GraphBuilder.EFlowDirection getFlowDirection()
        {
            Rfc2544GraphBuilder.EFlowDirection flowDirection;
            //Show one trace from remote
            if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value &&
              !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
            {
                flowDirection = Rfc2544GraphBuilder.EFlowDirection.All;
                showOrHideLegends(true);
            }
            else
            {
                flowDirection = Rfc2544GraphBuilder.EFlowDirection.Flow1;
                showOrHideLegends(false);
            }

            return flowDirection;
        }

        /// <summary>
        /// Writes straight to m_graph.Legend, so m_graph must already exist when this is called.
        /// </summary>
        private void showOrHideLegends(bool legendValue)
        {
            // Show legend for frame loss test for remote loop back 
            m_graph.Legend.Visible = legendValue;
        }

        /// <summary>
        /// Creates a new chart control and sets only its look: flat (no elevation, rotation or
        /// perspective), no bottom axis line, grid or minor ticks, and a light grey
        /// semi-transparent left grid. It also sets 9 pt titles, a grey panel, a series-style
        /// legend and no zoom. It loads no data; the graph builder does that later.
        /// </summary>
        public void AddReportGraph()
        {
            m_graph = new Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph();

            // Configure the graph
            m_graph.Aspect.Elevation = 0;
            m_graph.Aspect.ElevationFloat = 0D;
            m_graph.Aspect.Perspective = 0;
            m_graph.Aspect.Rotation = 0;
            m_graph.Aspect.RotationFloat = 0D;
            m_graph.Aspect.SmoothingMode = SmoothingMode.HighSpeed;
            m_graph.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            //M_xAxis
            m_graph.Axes.Bottom.AxisPen.Visible = false;
            m_graph.Axes.Bottom.Grid.Visible = false;
            m_graph.Axes.Bottom.Labels.Separation = 0;
            m_graph.Axes.Bottom.MinorTicks.Visible = false;
            m_graph.Axes.Bottom.Title.Font.Size = 9;
            m_graph.Axes.Bottom.Title.Font.SizeFloat = 9F;
            m_graph.Axes.Depth.MinorTicks.Visible = false;
            //m_YAxis
            m_graph.Axes.Left.Grid.Color = Color.LightGray;
            m_graph.Axes.Left.Grid.Transparency = 50;
            m_graph.Axes.Left.Labels.OnAxis = false;
            m_graph.Axes.Left.Title.CustomSize = 10;
            m_graph.Axes.Left.Title.Font.Size = 9;
            m_graph.Axes.Left.Title.Font.SizeFloat = 9F;

            m_graph.BackColor = Color.FromArgb(242, 242, 242);
            m_graph.Cursor = Cursors.Default;
            m_graph.Footer.Font.Brush.Color = System.Drawing.Color.Tomato;
            m_graph.Footer.Font.Size = 9;
            m_graph.Footer.Font.SizeFloat = 9F;
            m_graph.Header.Font.Brush.Color = Color.Black;
            m_graph.Header.Font.Name = "Tahoma";
            m_graph.Header.Font.Size = 9;
            m_graph.Header.Font.SizeFloat = 9F;
            m_graph.Legend.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 255);
            m_graph.Legend.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            m_graph.Legend.Brush.Gradient.SigmaFocus = 0F;
            m_graph.Legend.Brush.Gradient.SigmaScale = 0F;
            m_graph.Legend.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            m_graph.Legend.DividingLines.Color = Color.FromArgb(0, 0, 192);
            m_graph.Legend.DividingLines.Visible = true;
            m_graph.Legend.DividingLines.Width = 14;
            m_graph.Legend.FontSeriesColor = true;
            m_graph.Legend.LegendStyle = (Steema.TeeChart.LegendStyles.Series);
            m_graph.Location = new System.Drawing.Point(328, 181);
            m_graph.Name = "m_graph";
            m_graph.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            m_graph.Panel.Brush.Color = Color.FromArgb(242, 242, 242);
            // This size is replaced by the 300x400 assignment at the end of the method.
            m_graph.Size = new Size(332, 178);
            m_graph.TabIndex = 93;
            m_graph.TabStop = false;
            m_graph.Walls.Back.Brush.Color = Color.White;
            m_graph.Walls.Back.Brush.Gradient.EndColor = Color.LightBlue;
            m_graph.Walls.Left.AutoHide = true;
            m_graph.Walls.Left.Shadow.Visible = true;
            m_graph.Walls.Right.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            m_graph.Zoom.Allow = false;
            // This is the final control size. The exported JPEG's width and height are set
            // separately on the exporter in AddFrameLossGraph.
            m_graph.Size = new Size(300, 400);
        }

        /// <summary>
        /// Add Frame Loss Throughput Graph
        /// </summary>
        private void AddFrameLossGraph(Graph graphControl)
        {
            IGlobalizationServices reportStringLoader = Services.Globalization;
            // The flow direction is fixed before the builder exists. The call also sets the chart
            // legend's visibility as a side effect.
            Rfc2544GraphBuilder.EFlowDirection flowDirection = getFlowDirection();

            // Dispose the old Graph builder before creating a new one.
            if (m_currentlySelectedGraphBuilder != null)
            {
                // Releases any earlier builder before a new one is bound to the same graph
                // control.
                m_currentlySelectedGraphBuilder.Dispose();
                m_currentlySelectedGraphBuilder = null;
            }
            // The field has the base builder type, so the next line needs a cast to set
            // SelectedStep from the displayed-step setting.
            m_currentlySelectedGraphBuilder = new Rfc2544FrameLossGraphBuilder(graphControl, m_frameLossPageModel, true);

            ((Rfc2544FrameLossGraphBuilder)m_currentlySelectedGraphBuilder).SelectedStep = m_displayedStepSetting.Value;
            m_currentlySelectedGraphBuilder.Direction = flowDirection;

            // The header is the localized frame loss test name followed by the percent unit string
            // in brackets, using the format "{0} ({1})".
            graphControl.Header.Text =
                 String.Format("{0} ({1})",
                                 reportStringLoader.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss"),
                                 m_frameLossPageModel.StringLoader.UnitPercent);

            m_currentlySelectedGraphBuilder.SetLeftAxisTitleInGraphBuilder = false;
            // The unit comes from the frame loss slot of the settings array, which is the only
            // slot this class filled.
            m_currentlySelectedGraphBuilder.Unit = m_resultUnitSelectionSettings[(int)ERFC2544TestType.RFC2544TestTypeFrameLoss].Value;
            m_currentlySelectedGraphBuilder.LegendVisible = false;
            m_currentlySelectedGraphBuilder.XAxisTitle = m_rfc2544OverviewPageModel.StringLoader.FrameSize;
            m_currentlySelectedGraphBuilder.YAxisTitle = m_frameLossPageModel.StringLoader.UnitPercent;

            // The chart is drawn only after every builder property is set. The export below
            // captures whatever the chart holds once these calls return.
            m_currentlySelectedGraphBuilder.UpdateGraph();

            // to update the graph.
            m_currentlySelectedGraphBuilder.UpdateGraph();
            DirectoryInfo reportImageDirectory = new DirectoryInfo(m_imageDirectory);
            //report image saved into USB drive feature added newly 
            if (m_usbDrive != string.Empty)
            {
                // Free space is read from the drive that holds m_imageDirectory.
                DriveInfo USBDrive = new DriveInfo(m_imageDirectory);
                //Require at least 307200 bytes (300 KB) free on the USB stick
                long availableUSBFreeSpace = USBDrive.TotalFreeSpace;
                // Below 307200 bytes the section sets GetAvailableUSBFreeSpace and returns, with
                // no file written and no component added. For example, 200000 bytes free stops
                // here, while 400000 carries on to the save.
                if (availableUSBFreeSpace < 307200)
                {
                    GetAvailableUSBFreeSpace = true;
                    return;
                }
            }

            // Creates the folder when it is missing so the save has somewhere to write.
            if (!reportImageDirectory.Exists)
            {
                reportImageDirectory.Create();
            }

            // Save this graph into an .jpeg and add it to a Report.
            string reportImagePath = System.IO.Path.Combine(m_imageDirectory, REPORT_FILENAME);

            //// Export image and save it to the reportImagePath location.
            JPEGFormat photoJpg = m_graph.Export.Image.JPEG;
            // The exported image is in colour, 660 pixels wide by 312 high, as set on the chart's
            // JPEG exporter.
            photoJpg.GrayScale = false;
            photoJpg.Height = 312;
            photoJpg.Width = 660;
            photoJpg.Quality = 600;
            // Writes the chart to imageDirectory\FrameLossGraph.jpg.
            photoJpg.Save(reportImagePath);

            // Built from the path just written, so the component is created only after the file
            // has been saved. It is marked editable.
            ReportComponentImageEx graphic = new ReportComponentImageEx("IMAGE", reportImagePath) { State = EObjectState.ObjectStateEditable };

            // Adds the single component this class contributes to the section.
            AddComponent(graphic);
        }
    }

    /// <summary>
    /// Report section for the RFC 2544 latency chart. It follows the same flow as the frame loss
    /// section but is gated on LatencyStatus and has no step selection or flow direction.
    /// </summary>
    class RfcLatencyGraphReportSection : ReportSection
    {
        /// <summary>
        /// Joined with m_imageDirectory to form the latency JPEG path.
        /// </summary>
        private const string REPORT_FILENAME = "LatencyGraph.jpg";
        private readonly Rfc2544LatencyPageModel m_rfc2544LatencyPageModel;
        private Rfc2544GraphBuilder m_currentlySelectedGraphBuilder;
        /// <summary>
        /// Expert-mode latency page model, handed to the builder together with the standard latency
        /// model.
        /// </summary>
        private readonly ExpertModeRfc2544LatencyPageModel m_expertModeRfc2544LatencyPageModel;
        private Graph m_graph;
        /// <summary>
        /// Label created in the constructor; AddLatencyGraph changes only its DisplayState.
        /// </summary>
        private readonly A200CompUILabel m_lblFrameSize;
        private readonly Rfc2544OverviewPageModel m_overviewPageModel;
        private readonly EthernetPortPageModel m_portPageModel;
        private readonly string m_imageDirectory;
        private readonly string m_usbDrive;
        /// <summary>
        /// Indexed by the integer value of ERFC2544TestType; only the latency slot is filled here.
        /// </summary>
        private readonly SuiSetting<int>[] m_resultUnitSelectionSettings = new SuiSetting<int>[5];

        public RfcLatencyGraphReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider, string reportImageProvider, string usbDrive)
            : base(provider, servicesProvider)
        {
            // Despite its name, the reportImageProvider parameter is the directory path string for
            // the image.
            m_imageDirectory = reportImageProvider;
            // Report image saved into USB drive feature added newly 
            m_usbDrive = usbDrive;
            // Get our page models.
            m_rfc2544LatencyPageModel =
                (Rfc2544LatencyPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544LatencyPageModel), 1));

            m_overviewPageModel =
                (Rfc2544OverviewPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544OverviewPageModel), 1));

            m_portPageModel =
                (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));

            m_expertModeRfc2544LatencyPageModel =
                (ExpertModeRfc2544LatencyPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544LatencyPageModel), 1));

            // Get setting types for settings associated with this section.
            m_resultUnitSelectionSettings[(int)ERFC2544TestType.RFC2544TestTypeLatency] =
                (SuiSetting<int>)Services.SettingManager.GetSuiSetting("Rfc2544Latency_ResultUnit");

            m_lblFrameSize = new A200CompUILabel();

            // These models are refreshed before LatencyStatus is read below.
            m_rfc2544LatencyPageModel.Update();
            m_overviewPageModel.Update();
            m_portPageModel.Update();

            //add graphs
            if (m_overviewPageModel != null && m_overviewPageModel.LatencyStatus != null && m_overviewPageModel.LatencyStatus.Value == true)
            {
                // This runs only when the latency status exists and is true. AddReportGraph must
                // come first because AddLatencyGraph draws into and exports the m_graph it
                // creates.
                AddReportGraph();
                AddLatencyGraph(m_graph);
            }
        }

        //graph for report
        public void AddReportGraph()
        {
            // Chart setup matches the frame loss section: flat view, series legend, zoom off, and
            // a final size of 300x400.
            m_graph = new Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph();

            //// 
            //// Configure the graph
            //// 
            m_graph.Aspect.Elevation = 0;
            m_graph.Aspect.ElevationFloat = 0D;
            m_graph.Aspect.Perspective = 0;
            m_graph.Aspect.Rotation = 0;
            m_graph.Aspect.RotationFloat = 0D;
            m_graph.Aspect.SmoothingMode = SmoothingMode.HighSpeed;
            m_graph.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            //M_xAxis
            m_graph.Axes.Bottom.AxisPen.Visible = false;
            m_graph.Axes.Bottom.Grid.Visible = false;
            m_graph.Axes.Bottom.Labels.Separation = 0;
            m_graph.Axes.Bottom.MinorTicks.Visible = false;
            m_graph.Axes.Bottom.Title.Font.Size = 9;
            m_graph.Axes.Bottom.Title.Font.SizeFloat = 9F;
            m_graph.Axes.Depth.MinorTicks.Visible = false;
            //m_YAxis
            m_graph.Axes.Left.Grid.Color = Color.LightGray;
            m_graph.Axes.Left.Grid.Transparency = 50;
            m_graph.Axes.Left.Labels.OnAxis = false;
            m_graph.Axes.Left.Title.CustomSize = 10;
            m_graph.Axes.Left.Title.Font.Size = 9;
            m_graph.Axes.Left.Title.Font.SizeFloat = 9F;

            m_graph.BackColor = Color.FromArgb(242, 242, 242);
            m_graph.Cursor = Cursors.Default;
            m_graph.Footer.Font.Brush.Color = System.Drawing.Color.Tomato;
            m_graph.Footer.Font.Size = 9;
            m_graph.Footer.Font.SizeFloat = 9F;
            m_graph.Header.Font.Brush.Color = Color.Black;
            m_graph.Header.Font.Name = "Tahoma";
            m_graph.Header.Font.Size = 9;
            m_graph.Header.Font.SizeFloat = 9F;
            m_graph.Legend.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 255);
            m_graph.Legend.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            m_graph.Legend.Brush.Gradient.SigmaFocus = 0F;
            m_graph.Legend.Brush.Gradient.SigmaScale = 0F;
            m_graph.Legend.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            m_graph.Legend.DividingLines.Color = Color.FromArgb(0, 0, 192);
            m_graph.Legend.DividingLines.Visible = true;
            m_graph.Legend.DividingLines.Width = 14;
            m_graph.Legend.FontSeriesColor = true;
            m_graph.Legend.LegendStyle = (Steema.TeeChart.LegendStyles.Series);
            m_graph.Location = new System.Drawing.Point(328, 181);
            m_graph.Name = "m_graph";
            m_graph.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            m_graph.Panel.Brush.Color = Color.FromArgb(242, 242, 242);
            // This size is replaced by the 300x400 assignment at the end of the method.
            m_graph.Size = new Size(332, 178);
            m_graph.TabIndex = 93;
            m_graph.TabStop = false;
            m_graph.Walls.Back.Brush.Color = Color.White;
            m_graph.Walls.Back.Brush.Gradient.EndColor = Color.LightBlue;
            m_graph.Walls.Left.AutoHide = true;
            m_graph.Walls.Left.Shadow.Visible = true;
            m_graph.Walls.Right.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            m_graph.Zoom.Allow = false;

            m_graph.Size = new Size(300, 400);
        }

        /// <summary>
        /// Add Latency Graph for Report
        /// </summary>
        private void AddLatencyGraph(Graph graphControl)
        {
            // Returns without adding any component when no chart has been created.
            if (m_graph == null)
            {
                return;
            }

            // The builder reads both latency page models to fill graphControl, and UpdateGraph is
            // called once after its properties are set.
            m_currentlySelectedGraphBuilder = new Rfc2544LatencyGraphBuilder(graphControl, m_rfc2544LatencyPageModel, m_expertModeRfc2544LatencyPageModel, true);
            //Title for Latency graph
            graphControl.Header.Text = String.Format("{0} ({1})", Services.Globalization.GetString(LanguageRfc.ID, "Rfc.Graph.MaximumLatency"),
                                                     m_rfc2544LatencyPageModel.StringLoader.GetRfcUnitItem(((SuiConversionEthernet.RfcLatencyResultsUnits)m_resultUnitSelectionSettings[(int)ERFC2544TestType.RFC2544TestTypeLatency].Value).ToString()));

            m_lblFrameSize.DisplayState = DisplayState.Unsupported;
            m_currentlySelectedGraphBuilder.SetLeftAxisTitleInGraphBuilder = false;
            // The stored setting integer is cast to RfcLatencyResultsUnits, and that enum's name
            // is passed to GetRfcUnitItem. The result is the unit text used in both the header and
            // the Y axis title, and the same integer is given to Unit.
            m_currentlySelectedGraphBuilder.Unit = m_resultUnitSelectionSettings[(int)ERFC2544TestType.RFC2544TestTypeLatency].Value;
            m_currentlySelectedGraphBuilder.LegendVisible = false;
            m_currentlySelectedGraphBuilder.XAxisTitle = m_overviewPageModel.StringLoader.FrameSize;
            m_currentlySelectedGraphBuilder.YAxisTitle = m_rfc2544LatencyPageModel.StringLoader.GetRfcUnitItem(((SuiConversionEthernet.RfcLatencyResultsUnits)m_resultUnitSelectionSettings[(int)ERFC2544TestType.RFC2544TestTypeLatency].Value).ToString());
            //to update the graph.
            m_currentlySelectedGraphBuilder.UpdateGraph();

            DirectoryInfo reportImageDirectory = new DirectoryInfo(m_imageDirectory);
            //////report image saved into USB drive feature added newly 
            if (m_usbDrive != string.Empty)
            {
                // Free space is read from the drive that holds m_imageDirectory.
                DriveInfo USBDrive = new DriveInfo(m_imageDirectory);
                //Require at least 307200 bytes (300 KB) free on the USB stick
                long availableUSBFreeSpace = USBDrive.TotalFreeSpace;
                // Below 307200 bytes the flag is set and the method returns, with no latency image
                // written and no component added.
                if (availableUSBFreeSpace < 307200)
                {
                    GetAvailableUSBFreeSpace = true;
                    return;
                }
            }

            // Creates the folder when it is missing so the save has somewhere to write.
            if (!reportImageDirectory.Exists)
            {
                reportImageDirectory.Create();
            }

            // Save this graph into an .jpeg and add it to a Report.
            string reportImagePath = System.IO.Path.Combine(m_imageDirectory, REPORT_FILENAME);

            //// Export image and save it to the reportImagePath location.
            JPEGFormat photoJpg = m_graph.Export.Image.JPEG;
            // Same 660x312 colour export settings as the frame loss image.
            photoJpg.GrayScale = false;
            photoJpg.Height = 312;
            photoJpg.Width = 660;
            photoJpg.Quality = 600;
            // Writes the chart to imageDirectory\LatencyGraph.jpg.
            photoJpg.Save(reportImagePath);

            // The editable image component is created from the file path only after the file has
            // been saved.
            ReportComponentImageEx graphic = new ReportComponentImageEx("IMAGE", reportImagePath) { State = EObjectState.ObjectStateEditable };

            // Adds the single component this class contributes to the section.
            AddComponent(graphic);
        }
    }
}
