/*
 * Hosts a single-direction OTDR trace graph in a WinForms user control, built on an extended
 * TeeChart chart with markers, zoom modes, panning and keyboard shortcuts. The constructor chooses
 * between a report setup, which only styles the chart, and an interactive setup that also loads
 * cursors, configures markers, zoom and panning, and wires mouse, key, focus and draw handlers.
 * Keys pass through several layers: PreviewKeyDown and ProcessCmdKey on the control, the graph's
 * own KeyDown, and a handler on the host main form that moves markers and picks zoom modes. Losing
 * focus or leaving the graph winds active modes back to plain browsing, and the marker position
 * properties read the main measurement's stored marker fields.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.CustomBasicControl;
using Ralsanex.Otdr;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Enums;
using static Ralsanex.FastReporter.OtdrPlug.OtdrEnums;
using Ralsanex.FastReporter.OtdrPlug.OtdrHelper.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.Otdr.OtdrHelper.Classes;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.ContractLayer.Tables;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.Kernos.UI.Framework;
using Steema.TeeChart.Tools;
using Ralsanex.Otdr.Windows.Forms.Graph.Events;
using Steema.TeeChart;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.OtdrOlm.UI.Logger;
using Ralsanex.FastReporter.OtdrOlm.OtdrHelper.Classes;
using Unit = Ralsanex.Kernos.Unit;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.UI;
using Color = System.Drawing.Color;
using static Ralsanex.FastReporter.OtdrPlug.OtdrFileProcessing;
using Point = System.Drawing.Point;
using Ralsanex.FastReporter.Otdr.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Cursor = System.Windows.Forms.Cursor;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class OtdrSingleDirectionGraph : UserControl, IEditFeatures, IGraphFeatureService, OtdrPlug.Classes.IOtdrGraph, IGraph
    {
        #region Variables

        private int sampleRange, sampleCount;
        /// <summary>
        /// Axis bounds, margin and zoom factor start as NaN rather than zero.
        /// </summary>
        private double graphXAxisMinValue = double.NaN, graphXAxisMaxValue = double.NaN, marginX = double.NaN, zoomFactor = double.NaN;
        private double graphYAxisMinValue = double.NaN, graphYAxisMaxValue = double.NaN;
        private Unit applicationUnit;
        private ContextMenuStrip contextMenu;
        /// <summary>
        /// Lookup tables from a drawn tick mark back to the event, sub-event or element it
        /// represents; eventsDictionary and eventsDictionaryForAxs start empty, while the other two
        /// stay null until assigned.
        /// </summary>
        private Dictionary<TickMark, Ralsanex.Otdr.SubEvent> subEventsDictionary;
        private Dictionary<TickMark, Ralsanex.Otdr.Event> outSideSpanEventsDictionary;
        private Dictionary<TickMark, Ralsanex.Otdr.Event> eventsDictionary = new Dictionary<TickMark, Ralsanex.Otdr.Event>();
        private Dictionary<TickMark, OtdrOlm.Element_And_Section_Table.ElementDetails> eventsDictionaryForAxs = new Dictionary<TickMark, OtdrOlm.Element_And_Section_Table.ElementDetails>();
        private List<Ralsanex.Otdr.Event> sectionsList;
        private int mainTraceId;
        private static OtdrSingleDirectionGraph otdrSingleDirectionGraph;
        /// <summary>
        /// Assigned as the graph's context menu whenever a zoom mode is entered from the keyboard
        /// in MainForm_KeyDown.
        /// </summary>
        public ContextMenuStrip NonEventContextMenuStrip { get; private set; } = new ContextMenuStrip();
        /// <summary>
        /// Filled by OtdrGraphicViewContextMenu during InitGraph, with
        /// SelectedEventContextMenuStripOpening attached to its Opening event; the report
        /// constructor never builds it.
        /// </summary>
        private readonly ContextMenuStrip selectedEventContextMenuStrip = new ContextMenuStrip();
        private bool isEvent = true;
        private MeasurementManagementModel measurementManagement;
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
        private Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction;
        /// <summary>
        /// Starts as None; graph_LostFocus and graph_Leave call SetZoomNone whenever it is anything
        /// else, and double-click handling only acts while it is None.
        /// </summary>
        internal OtdrEnums.ZoomType ZoomType { get; set; } = OtdrEnums.ZoomType.None;
        /// <summary>
        /// graph_Zoomed enables undo zoom only when this snapshot reports IsValid.
        /// </summary>
        private GraphCoordinates graphBeforeZoom = new GraphCoordinates();
        private readonly ToolTip toolTipForTrace = new ToolTip();
        private int originalLeftLabelFontSize;
        private int originalBottomLabelFontSize;
        /// <summary>
        /// Custom cursors are created only by InitGraph, so they remain null on a graph built for a
        /// report.
        /// </summary>
        private Cursor verticalCursor;
        private Cursor horizontalCursor;
        private Cursor horizontalAndVerticalCursor;
        private Cursor blackHandCursor;
        private Cursor grabHandCursor;
        private Cursor splitVerticalRedCursor;
        private Cursor yHorizontalBlackCursor;
        private readonly MeasurementFastLineMappingCollection measurementsWithLine = new MeasurementFastLineMappingCollection();
        private IMeasurement measureBlackHand;
        private string wavelengthBlackHand;
        private bool isBlackHandCur;
        private bool Is100PercentGraph { get; set; } = true;
        private readonly double ySpacingStep = 0.1;
        private readonly Dictionary<FastLineCustom, double> fastLineAndYOffset = new Dictionary<FastLineCustom, double>();
        private readonly ContextMenuStrip markersContextMenuStrip = new ContextMenuStrip();
        private Point firstPoint, lastPoint;
        private Point mousePositionOnUpdateValuesInMarkersGrid = new Point(0, 0);
        private int autoScrollHorizontalTolerance = 10;
        private int autoScrollVerticalTolerance = 10;
        private bool isZoomActivatedByKeyBoard;
        private bool isEventSelectedUsingRightClick;
        /// <summary>
        /// isShiftKeyPressed is set by graph_KeyDown and MainForm_KeyDown and cleared by
        /// graph_MouseEnter when the graph is not focused; controlKeyDown is set by graph_KeyDown.
        /// </summary>
        private bool isPanningInProgress, isEventSelected, isEnterKeyPressed, isShiftKeyPressed, isYSpacingInProgress, controlKeyDown;
        private Point mousePosition;
        private int paintFrozen;
        /// <summary>
        /// WM_SETREDRAW is the Win32 message that switches a window's redrawing off or on, sent
        /// through the SendMessage import below.
        /// </summary>
        private const int WM_SETREDRAW = 11;
        private System.ComponentModel.IContainer components;
        private ExtendedGraph graph;
        /// <summary>
        /// While set, double clicks are ignored, the cursor is not reset to the arrow, and losing
        /// focus calls DeactivateMakerModification.
        /// </summary>
        private bool markerRepositionInProgress;
        private bool isMoveMarkers;
        private int counterForUpdatingMarkerGrid;
        private bool isMarkerUpdatedUsingGrid;
        /// <summary>
        /// Cleared at the end of every redraw in graph_AfterDraw.
        /// </summary>
        private bool graphAlreadyPanned;
        private int graphAlreadyPannedMaxX;
        private int graphAlreadyPannedMaxY;
        private int graphAlreadyPannedMinX;
        private int graphAlreadyPannedMinY;
        private Point mousePositionForToolTipEvent;
        private bool isMarkerIsSelectedForDragging;
        /// <summary>
        /// Set when the Left or Right key moves a marker in MainForm_KeyDown.
        /// </summary>
        private bool isMarkerDraggingUsingKeyBoard;
        private bool subMarkerAChanged;
        private bool markerAChanged;
        private bool markerBChanged;
        private bool subMarkerBChanged;
        private const string COLON = ":";
        private const string TAB = "\t";
        private const string THREEDASHES = "---";
        private const string SPACE = " ";
        private const string DB_UNIT = "dB";
        private const string SATURATEDSYMBOL = ">";
        private const string ONEWITHBRACES = "(1)";
        private Point mousePositionForMarker;
        private Point mousePositionForModifyEventMarker;
        private const int TOOLTIP_EVENT_POSITION_OFFSET = 1;
        private ToolTip toolTipForMarkers = new ToolTip();
        private ToolTip toolTipForEventMarkerModification = new ToolTip();
        private ToolTip tooltipForEvent = new ToolTip();
        private Point offsetForTooltip = new Point(10, 5);

        /// <summary>
        /// SetLastError keeps the Win32 error code so the Win32Exception thrown in LoadCustomCursor
        /// can report why loading failed.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr LoadCursorFromFile(String path);

        [DllImport("User32", EntryPoint = "SendMessage")]
        private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        public double MarkerAPosition
        {
            get { return Convert.ToDouble(measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[GetMarkerGroupName()].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.MarkersTabText].Fields[1].Value); }
        }

        public double MarkerBposition
        {
            get { return Convert.ToDouble(measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[GetMarkerGroupName()].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.MarkersTabText].Fields[2].Value); }
        }

        public double SubMarkerAposition
        {
            get { return Convert.ToDouble(measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[GetMarkerGroupName()].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.MarkersTabText].Fields[0].Value); }
        }

        public double SubMarkerBposition
        {
            get { return Convert.ToDouble(measurementManagement.MainMeasurement.TraceMeasurement.MeasurementData[GetMarkerGroupName()].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.MarkersTabText].Fields[3].Value); }
        }

        #endregion

        #region Custom Dispose

        // Load a cursor from the given file.
        private static Cursor LoadCustomCursor(string path)
        {
            IntPtr hCurs = LoadCursorFromFile(path);

            // A zero handle means the file could not be loaded; the parameterless Win32Exception
            // picks up the last Win32 error, so a missing cursor file makes InitGraph, and
            // therefore the constructor, throw.
            if (hCurs == IntPtr.Zero) throw new Win32Exception();

            // The cursor is built around a handle it did not create; the private field set below
            // makes disposing it release that handle.
            var curs = new Cursor(hCurs);
            // Note: force the cursor to own the handle so it gets released properly
            var fi = typeof(Cursor).GetField("ownHandle", BindingFlags.NonPublic | BindingFlags.Instance);
            // Mono's Cursor has no such field (it frees no handle it was given).
            fi?.SetValue(curs, true);
            return curs;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public OtdrSingleDirectionGraph(bool forReport)
        {
            // A report graph gets styling, margins and the distance unit only: no cursors, no
            // marker setup, no event handlers, and no main form key hook.
            if (forReport)
            {
                InitReportGraph();
            }
            else
            {
                InitGraph();
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Applies the same grid, tick, label and margin styling as InitGraph, without panning,
        /// zoom, marker or input handling.
        /// </summary>
        private void InitReportGraph()
        {
            InitializeComponent();
            graph.Axes.Left.Grid.Color = System.Drawing.Color.FromArgb(208, 235, 255);
            graph.Axes.Bottom.Grid.Color = System.Drawing.Color.FromArgb(208, 235, 255);
            graph.Axes.Bottom.Ticks.Color = System.Drawing.Color.Black;
            graph.Axes.Left.Ticks.Color = System.Drawing.Color.Black;
            graph.Axes.Left.Labels.CustomSize = 32;
            measurementManagement = MeasurementManagementModel.CreateInstance();
            // The distance unit is read once at construction, so later changes to the application
            // setting are not seen here.
            applicationUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            graph.Chart.Panel.MarginTop = 2.5;
            graph.Chart.Panel.MarginLeft = 2;
            graph.Chart.Panel.MarginRight = 2;
            graph.Chart.Panel.MarginBottom = 2;
            graph.AllowScrollOutside = false;
            graph.AllowZoomSmallerThanFullScale = true;
        }
        /// <summary>
        /// Interactive setup: loads the cursors, configures panning, zoom and markers, then
        /// attaches every mouse, key, focus and draw handler.
        /// </summary>
        private void InitGraph()
        {
            InitializeComponent();
            #region cursor init

            // File cursors are loaded from a Cursors folder beside the executable; the remaining
            // three are made from resource images through GetHicon.
            verticalCursor = LoadCustomCursor(Path.Combine(System.Windows.Forms.Application.StartupPath, "Cursors\\Vertical.cur"));
            horizontalCursor = LoadCustomCursor(Path.Combine(System.Windows.Forms.Application.StartupPath, "Cursors\\Horizontal.cur"));
            horizontalAndVerticalCursor = LoadCustomCursor(Path.Combine(System.Windows.Forms.Application.StartupPath, "Cursors\\HorizontalVertical.cur"));
            blackHandCursor = LoadCustomCursor(Path.Combine(System.Windows.Forms.Application.StartupPath, "Cursors\\BlackHand.cur"));
            grabHandCursor = new Cursor(Resources.ClosedHand1.GetHicon());
            splitVerticalRedCursor = new Cursor(Resources.SplitHorizontal.GetHicon());
            yHorizontalBlackCursor = new Cursor(Resources.YSpaceBlack.GetHicon());
            #endregion

            #region graph controls init
            // format grid lines
            graph.Axes.Left.Grid.Color = System.Drawing.Color.FromArgb(208, 235, 255);
            graph.Axes.Bottom.Grid.Color = System.Drawing.Color.FromArgb(208, 235, 255);

            graph.Axes.Bottom.Ticks.Color = System.Drawing.Color.Black;

            graph.Axes.Left.Ticks.Color = System.Drawing.Color.Black;

            graph.Axes.Left.Labels.CustomSize = 32;

            graph.Axes.Left.Maximum = 100;

            // Panning is active but Allow is None, so no panning occurs until SetPanning changes
            // it; MainForm_KeyDown treats Allow == None as the state where keyboard zoom shortcuts
            // apply.
            graph.Panning.Active = true;
            graph.Panning.Allow = ScrollModes.None;
            graph.Panning.MouseButton = System.Windows.Forms.MouseButtons.Left;

            graph.ZoomCustom.AllowCustomMouseZoom = false;

            // With the brush hidden, the zoom rectangle is drawn as a dashed outline only.
            graph.Zoom.Brush.Visible = false;
            graph.Zoom.Brush.ForegroundColor = Color.White;
            graph.Zoom.MouseButton = System.Windows.Forms.MouseButtons.Left;

            graph.Zoom.MinPixels = 1;
            graph.Zoom.Pen.Style = System.Drawing.Drawing2D.DashStyle.Dash;

            graph.Chart.BlockZoomOutFromRightToLeft = false;
            graph.AllowZoomSmallerThanFullScale = true;
            graph.ZoomCustom.AllowCustomMouseZoom = true;
            graph.Markers.ShowMarkersTextInBold = true;

            graph.Markers.KeepSelectedWhileInActive = true;

            graph.AllowScrollOutside = false;

            graph.Markers.Enabled = true;

            graph.Markers.AutoScroll = true;
            // Completed drags on the marker set and mouse-up on each of the four markers all go to
            // Markers_MouseUpAfterDragging, and every marker's selection goes to
            // Marker_CursorSelectedByMouse.
            graph.Markers.MouseMoveCompleted += Markers_MouseMoveCompleted;
            graph.Markers.SubMarkerB.CursorSelectedByMouse += Marker_CursorSelectedByMouse;
            graph.Markers.SubMarkerA.CursorSelectedByMouse += Marker_CursorSelectedByMouse;
            graph.Markers.MarkerA.CursorSelectedByMouse += Marker_CursorSelectedByMouse;
            graph.Markers.MarkerB.CursorSelectedByMouse += Marker_CursorSelectedByMouse;
            graph.Markers.MouseUpAfterDragging += Markers_MouseUpAfterDragging;
            graph.Markers.MarkerA.MouseUp += Markers_MouseUpAfterDragging;
            graph.Markers.MarkerB.MouseUp += Markers_MouseUpAfterDragging;
            graph.Markers.SubMarkerA.MouseUp += Markers_MouseUpAfterDragging;
            graph.Markers.SubMarkerB.MouseUp += Markers_MouseUpAfterDragging;
            graph.Markers.MarkersChanged += Markers_MarkersChanged;
            SetLockMode();
            // The chained assignment gives all four markers the same vertical cursor style.
            graph.Markers.MarkerA.CursorToolStyle = graph.Markers.MarkerB.CursorToolStyle
                = graph.Markers.SubMarkerA.CursorToolStyle = graph.Markers.SubMarkerB.CursorToolStyle = CursorTool.CursorToolStyles.Vertical;
            #endregion
            // component init
            contextMenu = new ContextMenuStrip();
            measurementManagement = MeasurementManagementModel.CreateInstance();
            applicationUnit = ServiceRepository.ApplicationSetting.DistanceUnit;

            graph.MouseMove += graph_MouseMove;
            graph.MouseClick += graph_MouseClick;
            graph.MouseDoubleClick += graph_MouseDoubleClick;
            graph.MouseDown += graph_MouseDown;
            graph.MouseUp += graph_MouseUp;
            graph.MouseEnter += graph_MouseEnter;
            graph.MouseLeave += graph_MouseLeave;
            graph.Leave += this.graph_Leave;
            graph.Zoomed += new System.EventHandler(graph_Zoomed);
            graph.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.graph_AfterDraw);
            graph.LostFocus += graph_LostFocus;
            graph.MouseWheel += graph_MouseWheel;
            graph.PreviewKeyDown += graph_PreviewKeyDown;
            graph.KeyUp += graph_KeyUp;
            graph.KeyDown += graph_KeyDown;
            graph.Chart.Panel.MarginTop = 2.5;
            graph.Chart.Panel.MarginLeft = 2;
            graph.Chart.Panel.MarginRight = 2;
            graph.Chart.Panel.MarginBottom = 2;
            graph.Chart.DisplayRangePanning = new DisplayRange(-10, 99);
            graph.AllowScrollOutside = false;
            graph.AllowZoomSmallerThanFullScale = true;
            OtdrGraphicViewContextMenu.GetInstance().BuildSelectedEventContextMenu(this.selectedEventContextMenuStrip, false);
            this.selectedEventContextMenuStrip.Opening += SelectedEventContextMenuStripOpening;
            // Hooks the host main form so shortcuts work while the pointer is over the graph, even
            // before the graph has focus; that handler moves focus to the graph itself.
            ServiceRepository.HaViewControllerService.MainForm.KeyDown += MainForm_KeyDown;
            graph.Markers.ClickToleranceValue = 2;
        }

        /// <summary>
        /// Acts only inside the axes, with no zoom mode and no marker repositioning; a double click
        /// that hits no trace, marker or tick mark on the last series brings all markers back into
        /// view.
        /// </summary>
        private void graph_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            if (IsCursorWithinGraphAxis() && ZoomType == OtdrEnums.ZoomType.None && !markerRepositionInProgress)
            {
                // The last series in the collection is the one checked for event tick marks.
                var fastLine = (FastLineCustom)SeriesCollection[SeriesCollection.Count - 1];
                if (HitTestByFastLines(e.X, e.Y, false) == null && HitTestByMarker(e.X, e.Y) == null && this.HitTestByTickMark(fastLine, e.X, e.Y) == null)
                {
                    graph.Markers.BringAllMarkersInCurrentView();
                }
            }

        }

        /// <summary>
        /// Records Enter, Ctrl and Shift as flags; no other key is handled, and nothing is cleared
        /// here.
        /// </summary>
        private void graph_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                isEnterKeyPressed = true;
            }
            if (e.KeyCode == Keys.ControlKey)
            {
                controlKeyDown = true;
            }

            if (e.KeyCode == Keys.ShiftKey)
            {
                isShiftKeyPressed = true;
            }

        }

        /// <summary>
        /// Unwinds every interactive mode (zoom, marker modification, Y spacing, panning, trace
        /// selection, tooltip, cursor) so the graph is not left mid-operation once focus moves
        /// elsewhere.
        /// </summary>
        private void graph_LostFocus(object sender, System.EventArgs e)
        {
            if (ZoomType != ZoomType.None)
            {
                this.SetZoomNone();
            }

            if (markerRepositionInProgress)
                DeactivateMakerModification();

            if (isYSpacingInProgress)
                SetYSpacingForFastLines(false);

            this.SetPanning(false);

            DeActivateTraceSelection();

            HideEventToolTip();

            SetCursorToArrow();

        }

        public void GetContextMenuItems()
        {
            OtdrGraphicViewContextMenu.GetInstance().GetContextMenuItems();
        }

        /// <summary>
        /// Runs after each repaint: clears the already-panned flag, repaints a visible legend at
        /// its current bounds, and draws the Y-spacing indicator image at the top-left if any trace
        /// is offset.
        /// </summary>
        private void graph_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {

            graphAlreadyPanned = false;

            if (graph.Legend.Visible)
            {
                Legend legend = graph.Legend;
                legend.CustomPosition = true;
                legend.Paint(graph.Graphics3D, legend.ShapeBounds);
                legend.CustomPosition = false;
            }

            // Check if any trace is modified or not
            foreach (FastLineCustom fastLine in graph.Series)
            {
                double yOffsetInAxisValueRounded = Math.Round(fastLine.YOffset, 1);
                if (yOffsetInAxisValueRounded > 0 || yOffsetInAxisValueRounded < 0)
                {
                    // draw image
                    g.Draw(1, 1, Resources.Increase_YSpacing_Image);
                    break;
                }
            }
        }

        /// <summary>
        /// With no mouse event the marker tooltip is hidden unconditionally; with one, it is hidden
        /// only when the pointer is not over a marker. The cursor returns to the arrow only when no
        /// marker repositioning is in progress.
        /// </summary>
        private void ResetCursorAndTooltipForMarker(MouseEventArgs e)
        {
            if (e == null)
            {
                this.HideMarkersToolTip();
                if (!markerRepositionInProgress)
                {
                    this.SetCursorToArrow();
                }
                return;
            }

            if (graph.Markers.HitTestByMarker(e) == null)
            {
                this.HideMarkersToolTip();
                if (!markerRepositionInProgress)
                {
                    this.SetCursorToArrow();
                }

            }
        }
        /// <summary>
        /// Acts only when the selected measurement type is OTDR or BDR. Ctrl or Shift with panning
        /// off focuses the graph if the pointer is inside the axes and records Shift; then, if the
        /// graph has focus, arrow keys move markers, F1 ends panning, and Ctrl combinations pick a
        /// zoom mode.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {

            if (Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType))
            {
                if (e.Control || e.Shift)
                {
                    if (graph.Panning.Allow == ScrollModes.None)
                    {
                        if (IsCursorWithinGraphAxis() && !graph.Focused)
                        {

                            graph.Focus();
                        }
                        if ((e.Shift))
                        {
                            this.isShiftKeyPressed = true;
                        }
                    }
                }

                if (graph.Focused)
                {
                    // Left and Right move the active marker one step, only for OTDR or BDR
                    // measurements with markers enabled; otherwise these keys do nothing here.
                    // ResetCursorAndTooltipForMarker(null) then hides the marker tooltip.
                    if (e.KeyCode == Keys.Left)
                    {
                        // check if it is marker management case

                        bool isMarkerVersion = measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR" || measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "BDR";
                        if (isMarkerVersion && OtdrFileProcessing.OtdrPlugSettings.Markers)
                        {

                            this.isMarkerDraggingUsingKeyBoard = true;
                            this.graph.Markers.DecreaseX();
                            ResetCursorAndTooltipForMarker(null);
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Right)
                    {
                        // check if it is marker management case
                        bool isMarkerVersion = measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR" || measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "BDR";
                        if (isMarkerVersion && OtdrFileProcessing.OtdrPlugSettings.Markers)
                        {

                            this.isMarkerDraggingUsingKeyBoard = true;
                            this.graph.Markers.IncreaseX();
                            ResetCursorAndTooltipForMarker(null);
                            return;
                        }
                    }
                    else
                    {
                        if (e.KeyCode == Keys.F1)
                        {
                            this.SetPanning(false);
                            return;
                        }
                        // Modifier tests work on the flag names that Keys.ToString produces (for
                        // example "Shift, Control"). Order decides the result: Ctrl+Shift gives
                        // vertical zoom even if Alt is also held, Ctrl+Alt gives horizontal,
                        // Ctrl+Home resets to full view, and any other Ctrl press gives horizontal
                        // and vertical zoom.
                        if (e.Control && graph.Panning.Allow == ScrollModes.None && graph.Focused)
                        {
                            if (IsCursorWithinGraphAxis())
                            {
                                setFocusOnGraphControl();
                            }

                            var modifiers = e.Modifiers;
                            if (modifiers.ToString().IndexOf("Control") >= 0)
                            {
                                if (e.Modifiers.ToString().IndexOf("Shift") >= 0)
                                {
                                    this.SetZoomType(ZoomType.Vertical, false);
                                    this.HideAllToolTips();
                                    graph.ContextMenuStrip = NonEventContextMenuStrip;
                                    return;
                                }
                            }
                            if (modifiers.ToString().IndexOf("Control") >= 0)
                            {
                                if (e.Modifiers.ToString().IndexOf("Alt", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    this.SetZoomType(ZoomType.Horizontal, false);
                                    this.HideAllToolTips();
                                    graph.ContextMenuStrip = NonEventContextMenuStrip;
                                    return;
                                }
                            }
                            if (e.KeyCode == Keys.Home)
                            {
                                this.SetZoomNone();
                                ZoomOptionChanged(false, "ButtonZoom100");
                                this.HideMarkersToolTip();
                                return;
                            }

                            if (modifiers.ToString().IndexOf("Control") >= 0)
                            {
                                this.SetZoomType(ZoomType.HorizontalAndVertical, false);
                                this.HideAllToolTips();
                                graph.ContextMenuStrip = NonEventContextMenuStrip;
                                return;
                            }
                            this.SetZoomNone();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Marking Left and Right as input keys lets the graph receive them as KeyDown events
        /// instead of having them used for focus navigation.
        /// </summary>
        private void graph_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                    e.IsInputKey = true;
                    return;
            }
        }

        /// <summary>
        /// On entry without focus, the graph is non-clickable in the feature controller's View mode
        /// and clickable otherwise, and a stale Shift flag is cleared; on entry with focus, a
        /// non-clickable state is raised to clickable.
        /// </summary>
        private void graph_MouseEnter(object sender, EventArgs e)
        {
            if (!graph.Focused)
            {
                if (ServiceRepository.FeatureController.Mode == FeatureControllerMode.View)  // if it is not graphView then give clickable by default
                    EditableType = EditableFeatureType.NonClickable;
                else
                    EditableType = EditableFeatureType.Clickable;

                isShiftKeyPressed = false;
            }
            else
            {
                if (EditableType == EditableFeatureType.NonClickable)
                    EditableType = EditableFeatureType.Clickable;
            }
        }

        /// <summary>
        /// hZoom is true when horizontal zoom is not possible or the bottom increment is at most
        /// 0.0005; vZoom is true when the left increment is at most 0.02. Both true gives None,
        /// both false gives HorizontalAndVertical, only vZoom gives Vertical, and only hZoom gives
        /// Horizontal. Example: bottom increment 0.001 with horizontal zoom possible and left
        /// increment 0.01 gives Vertical.
        /// </summary>
        private OtdrEnums.ZoomType GetZoomType()
        {
            OtdrEnums.ZoomType zoom = OtdrEnums.ZoomType.None;
            bool hZoom = false;
            bool vZoom = false;

            if (GraphicCanZoomInHorizontally())
            {
                if (graph.Axes.Bottom.Increment <= 0.0005)
                {
                    hZoom = true;
                }
            }
            else
            {
                hZoom = true;
            }
            if (graph.Axes.Left.Increment <= 0.02)
            {
                vZoom = true;
            }

            if (!hZoom && !vZoom)
            {

                zoom = OtdrEnums.ZoomType.HorizontalAndVertical;
            }
            if (hZoom == true && vZoom == true)
            {
                zoom = OtdrEnums.ZoomType.None;
            }
            else if (hZoom == false && vZoom == true)
            {
                zoom = OtdrEnums.ZoomType.Vertical;
            }
            else if (hZoom == true)
            {
                zoom = OtdrEnums.ZoomType.Horizontal;
            }
            return zoom;
        }

        /// <summary>
        /// When saving the zoomed area is enabled, every selected OTDR or BDR measurement is
        /// flagged as having modified optional save fields, so the new zoom state is saved with it.
        /// </summary>
        private void graph_Zoomed(object sender, EventArgs e)
        {
            foreach (IMeasurement measure in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                if (otdrProperties.SaveZoomedAreaAndMarkersPositionValue && (measure.TestFile.FileType == "OTDR" || measure.TestFile.FileType == "BDR"))
                {
                    measure.TestFile.IsOptionalSaveFieldsModified = true;
                }
            }

            if (graphBeforeZoom.IsValid())
            {
                this.EnableDisableUndoZoom(true);
            }
        }

        /// <summary>
        /// Returning true for arrow keys marks them handled, so they are not passed to the base
        /// implementation. F1 stops panning, and Ctrl+Insert on a focused graph clears the zoom
        /// mode and reports the zoom option change; both still fall through to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            var handled = false;

            if (keyData == Keys.Right || keyData == Keys.Down)
            {
                handled = true;
            }
            else if (keyData == Keys.Left || keyData == Keys.Up)
            {
                handled = true;
            }
            else if (keyData == Keys.F1)
            {
                this.SetPanning(false);
            }
            else if ((keyData == (Keys.Control | Keys.Insert)) && graph.Focused)
            {
                //Ctrl-Insert (unzoom)
                this.SetZoomNone();
                this.ZoomOptionChanged(true, string.Empty);
            }

            if (handled)
                return true;
            else
                return base.ProcessCmdKey(ref m, keyData);
        }

        /// <summary>
        /// Lighter than graph_LostFocus: clears only the zoom mode, panning and the marker-move
        /// flag, leaving marker repositioning, Y spacing and tooltips as they are.
        /// </summary>
        private void graph_Leave(object sender, System.EventArgs e)
        {
            if (ZoomType != ZoomType.None)
            {
                this.SetZoomNone();
            }
            this.SetPanning(false);
            isMoveMarkers = false;
        }

        private void graph_MouseLeave(object sender, System.EventArgs e)
        {
            this.HideAllToolTips();
        }
        #endregion


    }
}
