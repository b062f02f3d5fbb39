/*
 * Renders RFC 2544 back-to-back results as a chart, saves the chart as a JPEG in a given directory
 * and adds that image to the report. The constructor fetches four page models and updates each one
 * that is not null. When the overview's back-to-back status is true, it first calls AddReportGraph
 * to build and style a fresh Graph, then AddBackToBackGraph to fill it. AddBackToBackGraph picks
 * the flow direction and legend visibility, drives a Rfc2544BackToBackGraphBuilder over the graph
 * and page models, and exports a fixed-size JPEG. When a USB drive string is given and the target
 * drive has under 300 KB free, it sets GetAvailableUSBFreeSpace and returns without writing or
 * adding the image.
 */
using System.Drawing;
using System.IO;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{   
	internal class RfcBackToBackGraphReportSection : ReportSection
	{
        /// <summary>
        /// Fixed name, combined with m_imageDirectory to give the path that is saved and then
        /// referenced by the report image component.
        /// </summary>
        private const string REPORT_FILENAME = "BackToBackGraph.jpg";
		private readonly Rfc2544OverviewPageModel m_overviewPageModel;
        private readonly Rfc2544BackToBackPageModel m_backToBackPageModel;
        private readonly ExpertModeRfc2544BackToBackPageModel m_expertModeBackToBackPageModel;
        private readonly IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;
        private readonly EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// Holds the current builder so a later call can dispose it before creating a new one.
        /// </summary>
        private Rfc2544GraphBuilder m_currentlySelectedGraphBuilder;
        private Graph m_graph;
        private readonly string m_imageDirectory;
        /// <summary>
        /// An empty string means no USB drive, which skips the free-space check before saving.
        /// </summary>
        private readonly string m_usbDrive = string.Empty;

		public RfcBackToBackGraphReportSection(IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider, string reportImageProvider, string usbDrive) : base(provider, servicesProvider)
		{
		    m_imageDirectory = reportImageProvider;
		    m_rfc2544ScenarioUIElementsProvider =  scenarioUIElementsProvider;
            m_usbDrive = usbDrive;
            
		    m_backToBackPageModel = (Rfc2544BackToBackPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544BackToBackPageModel), 1));
		    m_expertModeBackToBackPageModel = (ExpertModeRfc2544BackToBackPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544BackToBackPageModel), 1));
		    m_overviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544OverviewPageModel), 1));
            m_portPageModel = (EthernetPortPageModel) PageModelProvider.GetPageModel( new PageModelID(typeof(EthernetPortPageModel), 1));            
		    // A default Graph that AddReportGraph replaces before any drawing happens; the fully
		    // styled chart is the one actually exported.
		    m_graph = new Graph();

            // Each model is updated only if the provider returned it; the cast gives null rather
            // than an exception only when the provider itself returns null.
            if (null != m_overviewPageModel)
            {
                m_overviewPageModel.Update();
            }
            if (null != m_backToBackPageModel)
            {
                m_backToBackPageModel.Update();
            }
            if (null != m_expertModeBackToBackPageModel)
            {
                m_expertModeBackToBackPageModel.Update();
            }
            if (null != m_portPageModel)
            {
                m_portPageModel.Update();
            }

            // The order matters: AddReportGraph reassigns m_graph first, and m_graph is evaluated
            // only at the next call, so the styled instance is the one filled and exported.
            if (null != m_overviewPageModel && null != m_overviewPageModel.BackToBackStatus && m_overviewPageModel.BackToBackStatus.Value)
		    {
                AddReportGraph();
		        AddBackToBackGraph(m_graph);
		    }
		}

	    /// <summary>
	    /// A dual test run locally (dual true, remote false) plots all flows with the legend shown.
	    /// Every other case plots Flow1 only and hides the legend. It writes the legend setting
	    /// onto m_graph, so m_graph must already be built.
	    /// </summary>
	    private Rfc2544GraphBuilder.EFlowDirection GetFlowDirection()
	    {
            Rfc2544GraphBuilder.EFlowDirection eFlowDirection;
            if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
            {
                eFlowDirection = Rfc2544GraphBuilder.EFlowDirection.All;
                ShowOrHideLegends(true);
            }
            else
            {
                eFlowDirection = Rfc2544GraphBuilder.EFlowDirection.Flow1;
                ShowOrHideLegends(false);
            }
	        return eFlowDirection;
	    }

        private void ShowOrHideLegends(bool legendValue)
        {
            m_graph.Legend.Visible = legendValue;
        }

        private void AddBackToBackGraph(Graph graphControl)
        {
            Rfc2544GraphBuilder.EFlowDirection eFlowDirection = GetFlowDirection();
            
            // Disposes any builder from an earlier call before creating a new one, so only one
            // builder is bound to the graph at a time.
            if (m_currentlySelectedGraphBuilder != null)
            {
                m_currentlySelectedGraphBuilder.Dispose();
                m_currentlySelectedGraphBuilder = null;
            }

            // This layer string is appended after the layer item in the header text below.
            string pSelectedRFCLayer = m_expertModeBackToBackPageModel.StringLoader.Layer;
            m_currentlySelectedGraphBuilder = new Rfc2544BackToBackGraphBuilder(graphControl, m_backToBackPageModel, m_expertModeBackToBackPageModel, true);

            m_currentlySelectedGraphBuilder.Direction = eFlowDirection;
            var selectedRFCLayer = (global::Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer)m_expertModeBackToBackPageModel.RFCLayer.SelectedIndex;
            string unit = m_backToBackPageModel.StringLoader.GetRfcUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit.ToString());

            if (null != graphControl)
            {
                // Produces a header such as "<back-to-back test name> (<unit>,<layer item>
                // <layer>)".
                graphControl.Header.Text = string.Format("{0} ({1},{2})",Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack"), unit, m_expertModeBackToBackPageModel.StringLoader.GetRFCLayerItem(selectedRFCLayer.ToString()) + " " + pSelectedRFCLayer);
            }
            m_currentlySelectedGraphBuilder.SetLeftAxisTitleInGraphBuilder = false;
            // The builder takes the rate unit as a plain int, which is the enum's numeric value.
            m_currentlySelectedGraphBuilder.Unit = (int)m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit;
            m_currentlySelectedGraphBuilder.LegendVisible = false;
            m_currentlySelectedGraphBuilder.XAxisTitle = m_overviewPageModel.StringLoader.FrameSize;
            m_currentlySelectedGraphBuilder.YAxisTitle = m_backToBackPageModel.StringLoader.GetRfcUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit.ToString());
            // Called after all builder properties are set, so the drawn graph uses the direction,
            // unit and titles assigned above.
            m_currentlySelectedGraphBuilder.UpdateGraph();   

            var destinationDirectory = new DirectoryInfo(m_imageDirectory);
           
            // The check uses the drive that holds m_imageDirectory. The limit is 300 × 1024 =
            // 307,200 bytes; below it, the flag is raised and no file or image component is
            // produced.
            if (m_usbDrive != string.Empty )
            {
                var driveLetter = new DriveInfo(m_imageDirectory);
                long freeSpace = driveLetter.TotalFreeSpace;
              // for Back to back additional 300KB needed to store image
                if(freeSpace < (300*1024))
                {
                   GetAvailableUSBFreeSpace = true;
                    return ;
                }
            }
            // Creates the target directory if it is missing, so the JPEG save has a place to
            // write.
            if (!destinationDirectory.Exists)
            {
                destinationDirectory.Create();
            }

           var imageFilePath = Path.Combine(m_imageDirectory, REPORT_FILENAME);

			  // The export size of 660×312 at quality 100 in colour is set on the JPEG format
			  // itself and does not depend on the control's Size.
			  var tmpFormat = m_graph.Export.Image.JPEG; 
           tmpFormat.GrayScale = false;
           tmpFormat.Height = 312;
           tmpFormat.Width = 660;
           tmpFormat.Quality = 100;
           tmpFormat.Save(imageFilePath); // store .jpeg file in USB

            // The report component points to the saved file path rather than holding the chart
            // object.
            var saveImage = new ReportComponentImageEx("IMAGE", imageFilePath);
            saveImage.State = EObjectState.ObjectStateEditable;
            AddComponent(saveImage);
        }  

        /// <summary>
        /// Replaces m_graph with a new chart and styles it for the report: a flat 2D aspect, light
        /// grey background and panel, a 9-point Tahoma header, and zoom disabled. Any earlier
        /// m_graph instance is dropped, so call it before AddBackToBackGraph.
        /// </summary>
        public void AddReportGraph()
        {
           
            m_graph = new global::Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph();
            m_graph.Aspect.Elevation = 0;
            m_graph.Aspect.ElevationFloat = 0;
            m_graph.Aspect.Perspective = 0;
            m_graph.Aspect.Rotation = 0;
            m_graph.Aspect.RotationFloat = 0;
            m_graph.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            m_graph.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;            
            m_graph.Axes.Bottom.AxisPen.Visible = false;
            m_graph.Axes.Bottom.Grid.Visible = false;
            m_graph.Axes.Bottom.Labels.Separation = 0; 
            m_graph.Axes.Bottom.MinorTicks.Visible = false;
            m_graph.Axes.Bottom.Title.Font.Size = 9;
            m_graph.Axes.Bottom.Title.Font.SizeFloat = ((float)(9));
            m_graph.Axes.Depth.MinorTicks.Visible = false;
            m_graph.Axes.Left.Grid.Color = System.Drawing.Color.LightGray;
            m_graph.Axes.Left.Grid.Transparency = (byte)(50);
            m_graph.Axes.Left.Labels.OnAxis = false;
            m_graph.Axes.Left.Title.CustomSize = 10;
            m_graph.Axes.Left.Title.Font.Size = 9;
            m_graph.Axes.Left.Title.Font.SizeFloat = ((float)(9));
            // RGB 242,242,242 is a light grey; the panel below uses the same colour.
            m_graph.BackColor = System.Drawing.Color.FromArgb(
                     ((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_graph.Cursor = System.Windows.Forms.Cursors.Default;
            m_graph.Footer.Font.Brush.Color = System.Drawing.Color.Tomato;
            m_graph.Footer.Font.Size = 9;
            m_graph.Footer.Font.SizeFloat = ((float)(9));
            m_graph.Header.Font.Brush.Color = System.Drawing.Color.Black;
            m_graph.Header.Font.Name = "Tahoma";
            m_graph.Header.Font.Size = 9;
            m_graph.Header.Font.SizeFloat = ((float)(9));
            m_graph.Legend.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            m_graph.Legend.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
           
            m_graph.Legend.Brush.Gradient.SigmaFocus = 0F;
            m_graph.Legend.Brush.Gradient.SigmaScale = 0F;
            m_graph.Legend.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            m_graph.Legend.DividingLines.Color = System.Drawing.Color.FromArgb(
                     ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            m_graph.Legend.DividingLines.Visible = true;
            m_graph.Legend.DividingLines.Width = 14;
            m_graph.Legend.FontSeriesColor = true;
            m_graph.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            m_graph.Location = new System.Drawing.Point(328, 181);
            m_graph.Name = "m_graph";
            m_graph.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            m_graph.Panel.Brush.Color = System.Drawing.Color.FromArgb(
                     ((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_graph.Size = new System.Drawing.Size(332, 178);
            m_graph.TabIndex = 93;
            m_graph.TabStop = false;
            m_graph.Walls.Back.Brush.Color = System.Drawing.Color.White;
            m_graph.Walls.Back.Brush.Gradient.EndColor = System.Drawing.Color.LightBlue;
            m_graph.Walls.Left.AutoHide = true;
            m_graph.Walls.Left.Shadow.Visible = true;
            m_graph.Walls.Right.Brush.Color = System.Drawing.Color.FromArgb(
                     ((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            m_graph.Zoom.Allow = false;


            // This later assignment overrides the 332×178 size set above; the exported JPEG uses
            // its own 660×312 size.
            m_graph.Size = new System.Drawing.Size(300, 400);
        }
    }
}
