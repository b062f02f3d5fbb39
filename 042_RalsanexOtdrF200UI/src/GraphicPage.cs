/*
 * Hosts the trace chart page of an OTDR view. It turns each single-pulse trace of a bidirectional
 * trace file into a chart series, draws markers, span bars and numbered event ticks over it, and
 * offers select, pan and zoom modes from a column of buttons at its right edge. The page serves as
 * the IGraphicView of a presenter obtained in OnCreateView: clicks, marker drags, Return-key
 * selection cycling and mouse presses in the plot go to that presenter, which calls back into the
 * public methods here. Positions cross the public interface in metres and are converted to and
 * from distanceUnit, the unit of the bottom axis. Each series is stored back into its
 * TraceFileInfo.FastLine, and RefreshDirtyPage reads those references with the Active flags to
 * order, colour and decorate the series.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Format;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Otdr.Windows.Forms.Graph;

using Steema.TeeChart.Styles;

using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Otdr.F200.UI
{
  using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
  [System.CLSCompliant(false)]
  public class GraphicPage : ManagedRefreshPage, IGraphicView
  {
    #region Constants
    /// <summary>
    /// Speed of light in metres per second; GenerateFastLineCustom multiplies it by the sampling
    /// period (seconds) to get a per-sample distance in metres.
    /// </summary>
    private const double LightSpeedMs = 2.99792458e+08;
    /// <summary>
    /// Size in pixels of each button in the right-hand column and of each button in the
    /// zoom-direction panel; OnResize reserves this width plus margins beside the chart.
    /// </summary>
    private const Int32 RightButtonHeight = 30;
    private const Int32 RightButtonWidth = 30;
    #endregion


    #region Fields
    /// <summary>
    /// The seven right-column buttons below are stacked top to bottom by OnResize in this order:
    /// select, pan, zoom section, full, zoom in, zoom out, auto.
    /// </summary>
    private readonly XButton buttonFull = new XButton();
    private readonly XButton buttonPan = new XButton();
    private readonly XButton buttonSelect = new XButton();

    private readonly XButton buttonZoomAuto = new XButton();
    private readonly XButton buttonZoomIn = new XButton();
    private readonly XButton buttonZoomOut = new XButton();
    private readonly XButton buttonZoomSection = new XButton();

    private readonly Graph graphic = new Graph();
    /// <summary>
    /// Pop-up strip holding the three zoom-direction buttons; it is shown by
    /// timerButtonZoomSection_Tick and hidden again by HideZoomDirectionPanel once none of its
    /// controls has focus.
    /// </summary>
    private readonly Panel panelZoomDirections = new Panel();
    /// <summary>
    /// Pen colour for the active direction of the active wavelength; ApplyLightScheme and
    /// ApplyDarkScheme overwrite this and the two other trace colours before SetTracesColor uses
    /// them.
    /// </summary>
    private System.Drawing.Color activeTraceColor = System.Drawing.Color.FromArgb(0, 0, 0);

    private XButton buttonZoomDirectionBoth = new XButton();
    private XButton buttonZoomDirectionHorizontal = new XButton();
    private XButton buttonZoomDirectionVertical = new XButton();
    private IContainer components;
    /// <summary>
    /// Unit of the chart's X axis and of every marker XValue; all public positions are in metres
    /// and are converted through this unit, so it must change only through SetUnit, which also
    /// rebuilds the series.
    /// </summary>
    private Unit distanceUnit;
    /// <summary>
    /// Bounds seen at the last layout pass; OnResize compares against it so the child controls are
    /// laid out only when the page bounds actually change.
    /// </summary>
    private System.Drawing.Rectangle graphicPageRec = new System.Drawing.Rectangle(0, 0, 0, 0);
    /// <summary>
    /// The four enable flags are set by EnableMarkersForSelection; they decide which markers can be
    /// picked with the mouse in Select mode and which selection cycle the Return key runs in
    /// ProcessCmdKey.
    /// </summary>
    private Boolean enableMarkerAForSelection;
    private Boolean enableMarkerBForSelection;
    private Boolean enableSubMarkerAForSelection;
    private Boolean enableSubMarkerBForSelection;
    /// <summary>
    /// Current interaction mode; UpdateGraphMode reads it to set chart mouse behaviour and button
    /// highlights, and graphic_MouseDown and graphic_Zoomed branch on it.
    /// </summary>
    private GraphicMode graphicMode;
    /// <summary>
    /// Colour of the non-active direction at the active wavelength, set together with
    /// activeTraceColor and unactiveTraceColor by the colour schemes.
    /// </summary>
    private System.Drawing.Color oppositeDirectionTraceColor = System.Drawing.Color.FromArgb(200, 200, 200);
    private IGraphicPresenter presenter;
    private Factory presenterFactory;
    private System.Drawing.Color tickTextColor = System.Drawing.Color.Black;
    /// <summary>
    /// One-shot timer that tells a long left press on the zoom-section button from a click; it is
    /// created in InitializeControl rather than with the other fields.
    /// </summary>
    private Timer timerButtonZoomSection;
    private System.Drawing.Color unactiveTraceColor = System.Drawing.Color.FromArgb(218, 148, 97);
    /// <summary>
    /// Obtained from the services in OnCreateView, so it is null while the constructor runs;
    /// SetTracesColor checks for that because ApplyLightScheme calls it during construction.
    /// </summary>
    private TraceManager traceManager;
    #endregion


    #region Constructors
    /// <summary>
    /// Construction sets up the page and chart; the presenter and trace manager are only attached
    /// later in OnCreateView.
    /// </summary>
    public GraphicPage ( )
    {
      // Sets the font and starts the page disabled; RefreshDirtyPage enables it only when the
      // active trace file is bidirectional.
      this.InitializeComponent ( );
      // Builds the chart, buttons and event wiring, then InitializeDesigner adds the disabled
      // images and alignment for the buttons created here.
      this.InitializeControl ( );
      this.InitializeDesigner ( );

    }
    #endregion


    #region Properties
    public GraphicMode GraphicMode
    {
      get
      {
        return this.graphicMode;
      }
      // Storing the mode and then calling UpdateGraphMode keeps chart mouse behaviour, button
      // highlights and marker selectability in step; an unknown mode makes UpdateGraphMode throw
      // after the field is already stored.
      set
      {
        this.graphicMode = value;
        this.UpdateGraphMode ( );
      }
    }

    public Boolean IsFullExtent
    {
      get
      {
        return this.graphic.Chart.IsFullExtent;
      }
    }

    /// <summary>
    /// Marker A position in metres, converted from the chart's XValue in distanceUnit; for example
    /// 1.5 on a kilometre axis is returned as 1500.
    /// </summary>
    public Double MarkerAPosition
    {
      get
      {
        return Convert.ToUnit ( this.graphic.Markers.MarkerA.XValue, this.distanceUnit, Unit.m );
      }
      // Assigning NaN hides the marker by deactivating it without moving it; any other value is
      // converted from metres to distanceUnit and reactivates the marker.
      set
      {
        if ( Double.IsNaN ( value ) )
        {
          this.graphic.Markers.MarkerA.Active = false;
        }
        else
        {
          this.graphic.Markers.MarkerA.XValue = Convert.ToUnit ( value, Unit.m, this.distanceUnit );
          this.graphic.Markers.MarkerA.Active = true;
        }
      }
    }

    /// <summary>
    /// Y value under marker A as reported by the chart, returned without unit conversion because
    /// only the X axis uses distanceUnit.
    /// </summary>
    public Double MarkerAValue
    {
      get
      {
        return this.graphic.Markers.MarkerA.YValue;
      }
    }

    public Double MarkerBPosition
    {
      get
      {
        return Convert.ToUnit ( this.graphic.Markers.MarkerB.XValue, this.distanceUnit, Unit.m );
      }
      set
      {
        if ( Double.IsNaN ( value ) )
        {
          this.graphic.Markers.MarkerB.Active = false;
        }
        else
        {
          this.graphic.Markers.MarkerB.XValue = Convert.ToUnit ( value, Unit.m, this.distanceUnit );
          this.graphic.Markers.MarkerB.Active = true;
        }
      }
    }

    public Double MarkerBValue
    {
      get
      {
        return this.graphic.Markers.MarkerB.YValue;
      }
    }

    /// <summary>
    /// The bottom-axis bounds are returned in metres, while MaxY and MinY below return the
    /// left-axis bounds unchanged.
    /// </summary>
    public Double MaxX
    {
      get
      {
        return Convert.ToUnit ( this.graphic.Axes.Bottom.Maximum, this.distanceUnit, Unit.m );
      }
    }

    public Double MaxY
    {
      get
      {
        return this.graphic.Axes.Left.Maximum;
      }
    }

    public Double MinX
    {
      get
      {
        return Convert.ToUnit ( this.graphic.Axes.Bottom.Minimum, this.distanceUnit, Unit.m );
      }
    }

    public Double MinY
    {
      get
      {
        return this.graphic.Axes.Left.Minimum;
      }
    }

    public IGraphicPresenter Presenter
    {
      get
      {
        return this.presenter;
      }
      // A null presenter is rejected, because most handlers on this page call the presenter
      // without checking it.
      set
      {
        if ( value == null )
        {
          throw new ArgumentNullException ( );
        }

        this.presenter = value;
      }
    }

    public Double SubMarkerAPosition
    {
      get
      {
        return Convert.ToUnit ( this.graphic.Markers.SubMarkerA.XValue, this.distanceUnit, Unit.m );
      }
      set
      {
        if ( Double.IsNaN ( value ) )
        {
          this.graphic.Markers.SubMarkerA.Active = false;
        }
        else
        {
          this.graphic.Markers.SubMarkerA.XValue = Convert.ToUnit ( value, Unit.m, this.distanceUnit );
          this.graphic.Markers.SubMarkerA.Active = true;
        }
      }
    }

    public Double SubMarkerAValue
    {
      get
      {
        return this.graphic.Markers.SubMarkerA.YValue;
      }
    }

    public Double SubMarkerBPosition
    {
      get
      {
        return Convert.ToUnit ( this.graphic.Markers.SubMarkerB.XValue, this.distanceUnit, Unit.m );
      }
      set
      {
        if ( Double.IsNaN ( value ) )
        {
          this.graphic.Markers.SubMarkerB.Active = false;
        }
        else
        {
          this.graphic.Markers.SubMarkerB.XValue = Convert.ToUnit ( value, Unit.m, this.distanceUnit );
          this.graphic.Markers.SubMarkerB.Active = true;
        }
      }
    }

    public Double SubMarkerBValue
    {
      get
      {
        return this.graphic.Markers.SubMarkerB.YValue;
      }
    }

    /// <summary>
    /// The getter reads the presenter's flag, while the setter only recolours the auto-zoom button
    /// and stores nothing; buttonZoomAuto_Click changes the flag on the presenter itself.
    /// </summary>
    public Boolean ZoomOnEvent
    {
      get
      {
        return this.presenter.ZoomOnEvent;
      }
      set
      {
        if ( value )
        {
          this.buttonZoomAuto.BackColor = RalsanexColors.CompactLightSelectedBackColor;
        }
        else
        {
          this.buttonZoomAuto.BackColor = RalsanexColors.WindowBackground;
        }
      }
    }

    #endregion


    #region Events
    public event EventHandler<MarkerSelectionChangedEventArgs> MarkerSelectedByMouse;
    #endregion


    
    #region Methods
    /// <summary>
    /// Builds one series for each direction of each wavelength of a bidirectional file and stores
    /// it in the matching TraceFileInfo; any other TraceFile type adds no series but is still
    /// coloured and triggers the zoom reset.
    /// </summary>
    public void AddTraceFile(TraceFile traceFile)
    {
      BidirectionalTraceFile bidirectionalTraceFile = traceFile as BidirectionalTraceFile;
      if(bidirectionalTraceFile != null)
      {
        foreach(BidirectionalTrace bidirectionalTrace in bidirectionalTraceFile.OtdrData.BidirectionalTraces)
        {
          SinglePulseTrace traceAB = bidirectionalTrace.TraceAB as SinglePulseTrace;
          if(traceAB != null)
          {
            // The info entry is found by the trace's wavelength; if the direction yields no
            // samples, AddCustomFastLine returns null and that null is stored.
            var tfiAB = bidirectionalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(traceAB.Wavelength);
            tfiAB.FastLine = this.AddCustomFastLine(traceAB, ApplicationView.UnidirectionalA);
          }
          SinglePulseTrace traceBA = bidirectionalTrace.TraceBA as SinglePulseTrace;
          if(traceBA != null)
          {
            var tfiBA = bidirectionalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(traceBA.Wavelength);
            tfiBA.FastLine = this.AddCustomFastLine(traceBA, ApplicationView.UnidirectionalB);
          }
        }
      }

      // Colouring happens after the series exist because SetTracesColor skips entries whose
      // FastLine is null.
      this.SetTracesColor(traceFile);
      
      // Zoom limits are rebuilt from the series of the active trace file, which may differ from
      // the file just added, and the view then zooms out to those limits.
      this.ResetZoomLimits ( );
      this.graphic.ZoomCustom.ZoomFullExtent ( );
    }

    /// <summary>
    /// Moves the whole marker group one step down the X axis; ProcessCmdKey calls this for the Left
    /// key.
    /// </summary>
    public void DecreaseMarkers ( )
    {
      this.graphic.Markers.DecreaseX ( );
    }

    /// <summary>
    /// When all four flags are set, the group call moves the markers together; otherwise each
    /// flagged marker is moved on its own, and with no flags nothing moves.
    /// </summary>
    public void DecreaseMarkers ( Boolean decreaseSubMarkerA, Boolean decreaseMarkerA, Boolean decreaseMarkerB, Boolean decreaseSubMarkerB )
    {
      if ( decreaseSubMarkerA && decreaseMarkerA && decreaseMarkerB && decreaseSubMarkerB )
      {
        this.graphic.Markers.DecreaseX ( );
      }
      else
      {
        if ( decreaseSubMarkerA ) { this.graphic.Markers.SubMarkerA.DecreaseX ( ); }
        if ( decreaseMarkerA ) { this.graphic.Markers.MarkerA.DecreaseX ( ); }
        if ( decreaseMarkerB ) { this.graphic.Markers.MarkerB.DecreaseX ( ); }
        if ( decreaseSubMarkerB ) { this.graphic.Markers.SubMarkerB.DecreaseX ( ); }
      }
    }

    /// <summary>
    /// Turns the group's continuous decrease on or off, leaving it to the chart to keep stepping
    /// the markers while it is enabled.
    /// </summary>
    public void DecreaseMarkers ( Boolean enableContinuous )
    {
      this.graphic.Markers.DecreaseContinuousX.Enabled = enableContinuous;
    }

    /// <summary>
    /// Same all-or-each rule as the stepping overload, but it toggles continuous movement for the
    /// selected markers instead of stepping them once.
    /// </summary>
    public void DecreaseMarkers ( Boolean decreaseSubMarkerA, Boolean decreaseMarkerA, Boolean decreaseMarkerB, Boolean decreaseSubMarkerB, Boolean enableContinuous )
    {
      if ( decreaseSubMarkerA && decreaseMarkerA && decreaseMarkerB && decreaseSubMarkerB )
      {
        this.graphic.Markers.DecreaseContinuousX.Enabled = enableContinuous;
      }
      else
      {
        if ( decreaseSubMarkerA ) { this.graphic.Markers.SubMarkerA.DecreaseContinuousX.Enabled = enableContinuous; }
        if ( decreaseMarkerA ) { this.graphic.Markers.MarkerA.DecreaseContinuousX.Enabled = enableContinuous; }
        if ( decreaseMarkerB ) { this.graphic.Markers.MarkerB.DecreaseContinuousX.Enabled = enableContinuous; }
        if ( decreaseSubMarkerB ) { this.graphic.Markers.SubMarkerB.DecreaseContinuousX.Enabled = enableContinuous; }
      }
    }

    /// <summary>
    /// Stores the four flags first so that UpdateMarkersEnabledForSelection can apply them right
    /// away and deselect any marker that has just been disabled.
    /// </summary>
    public void EnableMarkersForSelection ( Boolean subMarkerA, Boolean markerA, Boolean markerB, Boolean subMarkerB )
    {
      this.enableSubMarkerAForSelection = subMarkerA;
      this.enableMarkerAForSelection = markerA;
      this.enableMarkerBForSelection = markerB;
      this.enableSubMarkerBForSelection = subMarkerB;

      this.UpdateMarkersEnabledForSelection ( );
    }

    /// <summary>
    /// Unlike the MarkerAPosition-style properties, these outputs are the raw chart XValues in
    /// distanceUnit, not metres.
    /// </summary>
    public void GetMarkersPositions ( ref Double subMarkerAPosition, ref Double markerAPosition, ref Double markerBPosition, ref Double subMarkerBPosition )
    {
      subMarkerAPosition = this.graphic.Markers.SubMarkerA.XValue;
      markerAPosition = this.graphic.Markers.MarkerA.XValue;
      markerBPosition = this.graphic.Markers.MarkerB.XValue;
      subMarkerBPosition = this.graphic.Markers.SubMarkerB.XValue;
    }

    /// <summary>
    /// Reports the current chart selection state of each marker; ProcessCmdKey uses it to decide
    /// the next step of the Return-key cycle.
    /// </summary>
    public void GetSelectedMarkers ( ref Boolean subMarkerASelected, ref Boolean markerASelected, ref Boolean markerBSelected, ref Boolean subMarkerBSelected )
    {
      subMarkerASelected = this.graphic.Markers.SubMarkerA.Selected;
      markerASelected = this.graphic.Markers.MarkerA.Selected;
      markerBSelected = this.graphic.Markers.MarkerB.Selected;
      subMarkerBSelected = this.graphic.Markers.SubMarkerB.Selected;
    }

    public void IncreaseMarkers ( )
    {
      this.graphic.Markers.IncreaseX ( );
    }

    /// <summary>
    /// Mirror of the DecreaseMarkers overload: all four flags use the group move, otherwise each
    /// flagged marker steps on its own.
    /// </summary>
    public void IncreaseMarkers ( Boolean increaseSubMarkerA, Boolean increaseMarkerA, Boolean increaseMarkerB, Boolean increaseSubMarkerB )
    {
      if ( increaseSubMarkerA && increaseMarkerA && increaseMarkerB && increaseSubMarkerB )
      {
        this.graphic.Markers.IncreaseX ( );
      }
      else
      {
        if ( increaseSubMarkerA ) { this.graphic.Markers.SubMarkerA.IncreaseX ( ); }
        if ( increaseMarkerA ) { this.graphic.Markers.MarkerA.IncreaseX ( ); }
        if ( increaseMarkerB ) { this.graphic.Markers.MarkerB.IncreaseX ( ); }
        if ( increaseSubMarkerB ) { this.graphic.Markers.SubMarkerB.IncreaseX ( ); }
      }
    }

    public void IncreaseMarkers ( Boolean enableContinuous )
    {
      this.graphic.Markers.IncreaseContinuousX.Enabled = enableContinuous;
    }

    public void IncreaseMarkers ( Boolean increaseSubMarkerA, Boolean increaseMarkerA, Boolean increaseMarkerB, Boolean increaseSubMarkerB, Boolean enableContinuous )
    {
      if ( increaseSubMarkerA && increaseMarkerA && increaseMarkerB && increaseSubMarkerB )
      {
        this.graphic.Markers.IncreaseContinuousX.Enabled = enableContinuous;
      }
      else
      {
        if ( increaseSubMarkerA ) { this.graphic.Markers.SubMarkerA.IncreaseContinuousX.Enabled = enableContinuous; }
        if ( increaseMarkerA ) { this.graphic.Markers.MarkerA.IncreaseContinuousX.Enabled = enableContinuous; }
        if ( increaseMarkerB ) { this.graphic.Markers.MarkerB.IncreaseContinuousX.Enabled = enableContinuous; }
        if ( increaseSubMarkerB ) { this.graphic.Markers.SubMarkerB.IncreaseContinuousX.Enabled = enableContinuous; }
      }
    }

    /// <summary>
    /// Rebuilds the series of one wavelength, such as after a unit change, while keeping the user's
    /// current view. The display range is captured first and restored in finally, so it comes back
    /// even on the early return or when a rebuild throws.
    /// </summary>
    public void RefreshSinglePulseTraces ( SinglePulseTrace singlePulseTraceAB, TraceFileInfo traceFileInfoAB, SinglePulseTrace singlePulseTraceBA, TraceFileInfo traceFileInfoBA )
    {
      // store the display range to restore it at the end of the treatment
      DisplayRange displayRange = this.graphic.Chart.DisplayRange;
      try
      {

        // With neither trace given there is nothing to rebuild, and the finally block still
        // reapplies the saved range.
        if ( singlePulseTraceAB == null && singlePulseTraceBA == null )
        {
          return;
        }

        // The old series is removed from the chart before the new one is added, so each direction
        // keeps a single series; the matching TraceFileInfo must be non-null whenever its trace is
        // given.
        if ( singlePulseTraceAB != null )
        {
          this.graphic.Series.Remove ( traceFileInfoAB.FastLine );
          traceFileInfoAB.FastLine = this.AddCustomFastLine ( singlePulseTraceAB, ApplicationView.UnidirectionalA );
        }

        if ( singlePulseTraceBA != null )
        {
          this.graphic.Series.Remove ( traceFileInfoBA.FastLine );
          traceFileInfoBA.FastLine = this.AddCustomFastLine ( singlePulseTraceBA, ApplicationView.UnidirectionalB );
        }

        // A full page refresh reorders, recolours and re-decorates the new series and
        // re-associates the markers with the active one.
        this.RefreshTraceFile ( this.traceManager.ActiveTraceFile );
      }
      finally
      {
        this.graphic.Chart.DisplayRange = displayRange;
          
      }
    }

    /// <summary>
    /// Sets marker orientation from the presenter's view. For the B direction markers run right to
    /// left and the padding space moves to the other side of the A and B labels; for example, A
    /// becomes " A" instead of "A ". Other views keep the current orientation.
    /// </summary>
    public void RefreshTraceFile ( TraceFile traceFile )
    {
      switch ( this.presenter.ApplicationView )
      {
          
        case ApplicationView.Bidirectional:
        case ApplicationView.UnidirectionalA:
          this.graphic.Markers.RightToLeft = false;
          this.graphic.Markers.MarkerA.Text = "A ";
          this.graphic.Markers.MarkerB.Text = " B";
          break;
          
        case ApplicationView.UnidirectionalB:
          this.graphic.Markers.RightToLeft = true;
          this.graphic.Markers.MarkerA.Text = " A";
          this.graphic.Markers.MarkerB.Text = "B ";
          break;
          
        default:
          break;
      }

      // The page redraw runs for every view value, including those left untouched by the switch.
      this.RefreshDirtyPage ( );
    }

    /// <summary>
    /// Removes both direction series of every wavelength from the chart and clears the stored
    /// references, so later refreshes and colouring skip them; non-bidirectional files are ignored.
    /// </summary>
    public void RemoveTraceFile(TraceFile traceFile)
    {
      BidirectionalTraceFile bidirectionalTraceFile = traceFile as BidirectionalTraceFile;
      if(bidirectionalTraceFile == null)
      {
        return;
      }

      foreach(BidirectionalTrace bidirectionalTrace in bidirectionalTraceFile.OtdrData.BidirectionalTraces)
      {
        var tfiAB = bidirectionalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(bidirectionalTrace.Wavelength);
        this.graphic.Series.Remove ( tfiAB.FastLine );
        tfiAB.FastLine = null;

        var tfiBA = bidirectionalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(bidirectionalTrace.Wavelength);
        this.graphic.Series.Remove ( tfiBA.FastLine );
        tfiBA.FastLine = null;
      }
    }
    
    /// <summary>
    /// Builds the chart's zoom-out range from every existing series of the active trace file; with
    /// no bidirectional active file the list is empty.
    /// </summary>
    public void ResetZoomLimits()
    {
      List<Series> fastLines = this.GetActiveFastLines ( );

      this.graphic.SeriesUtilities.BuildDisplayRange(fastLines);
    }
    
    public void SetFocusOnGraphic ( )
    {
      this.graphic.Focus ( );
    }

    /// <summary>
    /// Moves all four markers in one call with chart auto-scrolling turned off, so positioning from
    /// code does not scroll the view; the previous AutoScroll value is restored in finally.
    /// </summary>
    public void SetMarkersPosition ( Double subCursorA, Double cursorA, Double cursorB, Double subCursorB )
    {
        Boolean temp = this.graphic.Markers.AutoScroll;
        try
        {
          this.SuspendLayout ( );
          this.graphic.Markers.AutoScroll = false;

          // A NaN sub-marker collapses onto its main marker. For example, subCursorA = NaN with
          // cursorA = 120 m places both at 120 m, which is 0.12 on a kilometre axis.
          if ( Double.IsNaN ( subCursorA ) )
          {
            subCursorA = cursorA;
          }

          if ( Double.IsNaN(subCursorB) )
          {
            subCursorB = cursorB;
          }

          // All four positions arrive in metres and are converted to distanceUnit, the unit in
          // which the chart stores XValue.
          this.graphic.Markers.SetMarkersPositions ( Convert.ToUnit ( subCursorA, Unit.m, this.distanceUnit ),
                                                     Convert.ToUnit ( cursorA, Unit.m, this.distanceUnit ),
                                                     Convert.ToUnit ( cursorB, Unit.m, this.distanceUnit ),
                                                     Convert.ToUnit ( subCursorB, Unit.m, this.distanceUnit ) );
        }
        finally
        {
          this.ResumeLayout ( false );
          this.graphic.Markers.AutoScroll = temp;
        }
    }

    public void SetMarkersText ( String subMarkerAText, String markerAText, String markerBText, String subMarkerBText )
    {
      this.graphic.Markers.SubMarkerA.Text = subMarkerAText;
      this.graphic.Markers.MarkerA.Text = markerAText;
      this.graphic.Markers.MarkerB.Text = markerBText;
      this.graphic.Markers.SubMarkerB.Text = subMarkerBText;
    }

    /// <summary>
    /// The chart method takes its flags in a different order (A, B, then the two sub-markers), so
    /// the arguments are reordered here; swapping them would select the wrong markers.
    /// </summary>
    public void SetSelectedMarkers ( Boolean subMarkerA, Boolean markerA, Boolean markerB, Boolean subMarkerB )
    {
      this.graphic.Markers.SetMarkersSelected ( markerA, markerB, subMarkerA, subMarkerB );
    }

    /// <summary>
    /// Changes the display unit without moving the view or the markers. Axis bounds and marker
    /// positions are read in the old unit and converted before distanceUnit changes; the series are
    /// then rebuilt in the new unit, and the saved values are put back.
    /// </summary>
    public void SetUnit ( Unit unit, TraceFileCollection traceFileCollection )
    {
      DisplayRange displayRange = this.graphic.Chart.DisplayRange;
      displayRange.MinBottom = Convert.ToUnit ( displayRange.MinBottom, this.distanceUnit, unit );
      displayRange.MaxBottom = Convert.ToUnit ( displayRange.MaxBottom, this.distanceUnit, unit );
      Double minX = Convert.ToUnit ( this.graphic.Axes.Bottom.Minimum, this.distanceUnit, unit );
      Double maxX = Convert.ToUnit ( this.graphic.Axes.Bottom.Maximum, this.distanceUnit, unit );

      // For example, a marker at 1500 on a metre axis becomes 1.5 when switching to kilometres; it
      // is read now because the series rebuild below changes the chart.
      Double subMarkerAPosition = Convert.ToUnit ( this.graphic.Markers.SubMarkerA.XValue, this.distanceUnit, unit );
      Double markerAPosition = Convert.ToUnit ( this.graphic.Markers.MarkerA.XValue, this.distanceUnit, unit );
      Double markerBPosition = Convert.ToUnit ( this.graphic.Markers.MarkerB.XValue, this.distanceUnit, unit );
      Double subMarkerBPosition = Convert.ToUnit ( this.graphic.Markers.SubMarkerB.XValue, this.distanceUnit, unit );
      // The new unit must be stored before the rebuild, since GenerateFastLineCustom converts
      // sample spacing and offsets with this field.
      this.distanceUnit = unit;

      foreach(TraceFile traceFile in traceFileCollection)
      {
        BidirectionalTraceFile bidirectionnalTraceFile = traceFile as BidirectionalTraceFile;
        if(bidirectionnalTraceFile != null)
        {
          foreach(double wavelength in bidirectionnalTraceFile.Wavelengths)
          {
            BidirectionalTrace bidirectionnalTrace = bidirectionnalTraceFile.OtdrData.BidirectionalTraces.FindByWavelength(wavelength);
            // Both directions of every wavelength of every bidirectional file are rebuilt; the
            // casts require each direction to hold a single-pulse trace.
            this.RefreshSinglePulseTraces((SinglePulseTrace)bidirectionnalTrace.TraceAB, bidirectionnalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(wavelength),
                                          (SinglePulseTrace)bidirectionnalTrace.TraceBA, bidirectionnalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(wavelength));
          }
        }
      }

      // Restores the converted bottom-axis bounds and marker positions after the rebuild, which
      // itself restored the range saved at its own start.
      this.graphic.Axes.Bottom.SetMinMax(minX, maxX);
      this.graphic.Markers.SubMarkerA.XValue = subMarkerAPosition;
      this.graphic.Markers.MarkerA.XValue = markerAPosition;
      this.graphic.Markers.MarkerB.XValue = markerBPosition;
      this.graphic.Markers.SubMarkerB.XValue = subMarkerBPosition;

      this.SetUnitText();
    }

    /// <summary>
    /// Arguments arrive as X then Y in metres, but DisplayRange takes the Y bounds first and the X
    /// bounds last, converted to distanceUnit.
    /// </summary>
    public void SetZoomOutLimits ( Double minX, Double maxX, Double minY, Double maxY )
    {
      this.graphic.Chart.DisplayRange = new DisplayRange ( minY, maxY, Convert.ToUnit ( minX, Unit.m, this.distanceUnit ), Convert.ToUnit ( maxX, Unit.m, this.distanceUnit ) );
    }

    public void ShowMarkers ( Boolean subMarkerA, Boolean markerA, Boolean markerB, Boolean subMarkerB )
    {
      this.graphic.Markers.SetMarkersVisible ( subMarkerA, markerA, markerB, subMarkerB );
    }

    /// <summary>
    /// Zooms about the centre of the plot rectangle. The percentage becomes a factor and the
    /// rectangle is divided by it: a 400×200 plot at 200 % gives a 200×100 rectangle moved in by
    /// 100 and 50 pixels, so it is centred, while 50 % gives 800×400 moved out by 200 and 100.
    /// </summary>
    public void Zoom ( Double percentage )
    {
      percentage = percentage / 100.0;

      System.Drawing.Rectangle originalRectangle = this.graphic.Chart.ChartRect;
      System.Drawing.Rectangle zoomRectangle = new System.Drawing.Rectangle ( );
      zoomRectangle.Width = ( Int32 ) ( originalRectangle.Width / percentage );
      zoomRectangle.Height = ( Int32 ) ( originalRectangle.Height / percentage );

      Int32 x;
      Int32 y;
      // Above 1.0 the rectangle is smaller and sits inside the plot; at or below 1.0 it is larger
      // and starts left of and above it. Either way the half-difference keeps the centre fixed.
      if ( percentage > 1.0 )
      {
        x = originalRectangle.Left + Math.Abs ( zoomRectangle.Width - originalRectangle.Width ) / 2;
        y = originalRectangle.Top + Math.Abs ( zoomRectangle.Height - originalRectangle.Height ) / 2;
      }
      else
      {
        x = originalRectangle.Left - Math.Abs ( zoomRectangle.Width - originalRectangle.Width ) / 2;
        y = originalRectangle.Top - Math.Abs ( zoomRectangle.Height - originalRectangle.Height ) / 2;
      }

      zoomRectangle.Location = new System.Drawing.Point ( x, y );

      this.graphic.ZoomCustom.ZoomWithPixel ( zoomRectangle );
    }
    
    public void ZoomFullExtent()
    {
      this.graphic.ZoomCustom.ZoomFullExtent ( );      
    }

    /// <summary>
    /// Only the X bounds go through unit conversion; the Y bounds are passed to the chart as given.
    /// </summary>
    public void ZoomRange ( Double minX, Double maxX, Double minY, Double maxY )
    {
      this.graphic.ZoomCustom.ZoomWithValue ( Convert.ToUnit ( minX, Unit.m, this.distanceUnit ), Convert.ToUnit ( maxX, Unit.m, this.distanceUnit ), minY, maxY );
    }
    #endregion

    
    #region Overrides
    /// <summary>
    /// Obtains the presenter factory, presenter and trace manager from the work context's services;
    /// the presenter is created with this page as its view and must exist before UpdateGraphMode or
    /// any handler runs.
    /// </summary>
    public override void OnCreateView ( ViewID id, Object tag )
    {
      this.presenterFactory = this.WorkContext.Services.GetService<Factory> ( global::Ralsanex.Otdr.F200.UI.Service.Name.PresenterFactory );
      this.presenter = this.presenterFactory.GetPresenter ( global::Ralsanex.Otdr.F200.UI.Presenter.Name.Graphic, this.WorkContext, this ) as IGraphicPresenter;
      this.traceManager = this.WorkContext.Services.GetService<TraceManager> ( global::Ralsanex.Otdr.F200.UI.Service.Name.TraceManager );

      // Help registration is optional: an ApplicationException from the help services is ignored
      // so the page still opens without help.
      try
      {
        IHelpService helpService = this.WorkContext.Services.GetService<IHelpService> ( );
        IHelpPage helpPage = helpService.GetHelpPageFactory ( ).CreateHelpPage ( String.Empty );
        IHelpRegistrationService helpRegistrationService = this.WorkContext.Services.GetService<IHelpRegistrationService> ( );
        helpRegistrationService.Register ( id, helpPage );
      }
      catch ( ApplicationException )
      {
      }

      // Applies the current mode before the base class finishes creating the view, so buttons and
      // chart start in a consistent state.
      this.UpdateGraphMode ( );
      base.OnCreateView ( id, tag );
    }

    /// <summary>
    /// Left and Right step the markers and consume the key. Return cycles the marker selection
    /// according to which markers are enabled. Any other key, and Return with an enable pattern not
    /// handled below, go to the base class.
    /// </summary>
    protected override Boolean ProcessCmdKey ( ref Message msg, Keys keyData )
    {
      if ( keyData == Keys.Left )
      {
        this.DecreaseMarkers ( );
        return true;
      }

      if ( keyData == Keys.Right )
      {
        this.IncreaseMarkers ( );
        return true;
      }

      if ( keyData == Keys.Return )
      {
        // With no marker enabled, Return clears the whole selection and still raises the selection
        // event so listeners see the empty state.
        if ( !this.enableSubMarkerAForSelection && !this.enableMarkerAForSelection && !this.enableMarkerBForSelection && !this.enableSubMarkerBForSelection )
        {
          this.SetSelectedMarkers ( false, false, false, false );
          this.OnMarkerSelectedByMouse ( );
          return true;
        }

        Boolean subMarkerASelected = false;
        Boolean markerASelected = false;
        Boolean markerBSelected = false;
        Boolean subMarkerBSelected = false;
        this.GetSelectedMarkers ( ref subMarkerASelected, ref markerASelected, ref markerBSelected, ref subMarkerBSelected );

        // All four enabled: the cycle runs a → a+A → B+b → b → all four → a; any state off that
        // path restarts at a.
        if ( this.enableSubMarkerAForSelection && this.enableMarkerAForSelection && this.enableMarkerBForSelection && this.enableSubMarkerBForSelection )
        {
          if ( subMarkerASelected && !markerASelected && !markerBSelected && !subMarkerBSelected )
          {
            this.SetSelectedMarkers ( true, true, false, false );
          }
          else if ( subMarkerASelected && markerASelected && !markerBSelected && !subMarkerBSelected )
          {
            this.SetSelectedMarkers ( false, false, true, true );
          }
          else if ( !subMarkerASelected && !markerASelected && markerBSelected && subMarkerBSelected )
          {
            this.SetSelectedMarkers ( false, false, false, true );
          }
          else if ( !subMarkerASelected && !markerASelected && !markerBSelected && subMarkerBSelected )
          {
            this.SetSelectedMarkers ( true, true, true, true );
          }
          else
          {
            this.SetSelectedMarkers ( true, false, false, false );
          }

          this.OnMarkerSelectedByMouse ( );
          return true;
        }

        // Only A and B enabled: the cycle runs A → B → A+B → A; both or neither selected restart
        // at A.
        if ( !this.enableSubMarkerAForSelection && this.enableMarkerAForSelection && this.enableMarkerBForSelection && !this.enableSubMarkerBForSelection )
        {
          if ( markerASelected && !markerBSelected )
          {
            this.SetSelectedMarkers ( false, false, true, false );
          }
          else if ( !markerASelected && markerBSelected )
          {
            this.SetSelectedMarkers ( false, true, true, false );
          }
          else
          {
            this.SetSelectedMarkers ( false, true, false, false );
          }

          this.OnMarkerSelectedByMouse ( );
          return true;
        }

        // Only a and A enabled: a alone goes to a+A, and anything else goes back to a.
        if ( this.enableSubMarkerAForSelection && this.enableMarkerAForSelection && !this.enableMarkerBForSelection && !this.enableSubMarkerBForSelection )
        {
          if ( subMarkerASelected && !markerASelected )
          {
            this.SetSelectedMarkers ( true, true, false, false );
          }
          else
          {
            this.SetSelectedMarkers ( true, false, false, false );
          }

          this.OnMarkerSelectedByMouse ( );
          return true;
        }

        // Only B and b enabled: B+b goes to b alone, and anything else goes back to B+b.
        if ( !this.enableSubMarkerAForSelection && !this.enableMarkerAForSelection && this.enableMarkerBForSelection && this.enableSubMarkerBForSelection )
        {
          if ( subMarkerBSelected && markerBSelected )
          {
            this.SetSelectedMarkers ( false, false, false, true );
          }
          else
          {
            this.SetSelectedMarkers ( false, false, true, true );
          }

          this.OnMarkerSelectedByMouse ( );
          return true;
        }
      }

      return base.ProcessCmdKey ( ref msg, keyData );
    }

    /// <summary>
    /// The chart fills the page except for a strip of RightButtonWidth + 4 pixels at the right,
    /// where the buttons are stacked.
    /// </summary>
    protected override void OnResize ( EventArgs e )
    {
      // The layout runs only when the bounds really change. Each run also reattaches the LostFocus
      // handler to panelZoomDirections, so only one stays attached.
      if ( this.Bounds != this.graphicPageRec )
      {
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle ( 0, 0, ( this.Width - GraphicPage.RightButtonWidth - 4 ), this.Height );
        this.graphic.Left = rect.Left;
        this.graphic.Top = rect.Top;
        this.graphic.Width = rect.Width;
        this.graphic.Height = rect.Height;

        System.Drawing.Rectangle rectButton = this.GetButtonBounds ( );
        this.buttonSelect.Bounds = rectButton;
        // Each button starts RightButtonHeight - 1 pixels below the previous one, so neighbours
        // overlap by one pixel. With 30-pixel buttons the tops fall at 0, 29, 58, 87, 116, 145 and
        // 174.
        rectButton.Y = rectButton.Top + GraphicPage.RightButtonHeight - 1;
        this.buttonPan.Bounds = rectButton;
        rectButton.Y = rectButton.Top + GraphicPage.RightButtonHeight - 1;
        this.buttonZoomSection.Bounds = rectButton;
        rectButton.Y = rectButton.Top + GraphicPage.RightButtonHeight - 1;
        this.buttonFull.Bounds = rectButton;
        rectButton.Y = rectButton.Top + GraphicPage.RightButtonHeight - 1;
        this.buttonZoomIn.Bounds = rectButton;
        rectButton.Y = rectButton.Top + GraphicPage.RightButtonHeight - 1;
        this.buttonZoomOut.Bounds = rectButton;
        rectButton.Y = rectButton.Top + GraphicPage.RightButtonHeight - 1;
        this.buttonZoomAuto.Bounds = rectButton;

        // The direction panel is three buttons wide and ends at the left edge of the button
        // column, level with the zoom-section button that opens it.
        this.panelZoomDirections.Width = ( ( 3 ) * rectButton.Width );
        this.panelZoomDirections.Height = ( rectButton.Height );
        
        this.panelZoomDirections.Left = ( rectButton.Left - this.panelZoomDirections.Width );
        this.panelZoomDirections.Top = this.buttonZoomSection.Top;
        // Removing before adding keeps exactly one LostFocus handler, even though InitRightButtons
        // also attached one and this block runs on every bounds change.
        this.panelZoomDirections.LostFocus -= new EventHandler ( this.panelZoomDirections_LostFocus );
        this.panelZoomDirections.LostFocus += new EventHandler ( this.panelZoomDirections_LostFocus );

        this.graphicPageRec = this.Bounds;
      }

      base.OnResize ( e );
    }

    /// <summary>
    /// Redraws the active trace file. Layout is suspended for the whole pass, and the finally block
    /// reapplies gridlines and the colour scheme and resumes layout, including on the early return
    /// for a non-bidirectional file.
    /// </summary>
    protected override void RefreshDirtyPage ( )
    {
      try
      {
        this.graphic.SuspendLayout ( );

        BidirectionalTraceFile bidirectionnalTraceFile = this.traceManager.ActiveTraceFile as BidirectionalTraceFile;
        // Without a bidirectional active file the markers are switched off and the page is
        // disabled, so the user cannot interact with an empty chart.
        if(bidirectionnalTraceFile == null)
        {
          this.graphic.Markers.Active = false;
          this.Enabled = false;
          return;
        }
        
        this.Enabled = true;

        // Both values are overwritten by every active direction met in the loop, so the last
        // active one wins. When both directions of a wavelength are active, BA wins because it is
        // checked second.
        SinglePulseTrace singlePulseTraceForTheGraphicTitle = null;
        FastLineCustom fastLineCustomForTheMarkers = null;
        foreach(BidirectionalTrace bidirectionnalTrace in bidirectionnalTraceFile.OtdrData.BidirectionalTraces)
        {
          SinglePulseTrace singlePulseTraceAB = bidirectionnalTrace.TraceAB as SinglePulseTrace;
          SinglePulseTrace singlePulseTraceBA = bidirectionnalTrace.TraceBA as SinglePulseTrace;
          // Wavelengths lacking either direction as a single-pulse trace are skipped entirely and
          // keep whatever decoration they had.
          if(singlePulseTraceAB == null || singlePulseTraceBA == null)
          {
            continue;
          }

          TraceFileInfo tfiAB = bidirectionnalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(bidirectionnalTrace.Wavelength);
          TraceFileInfo tfiBA = bidirectionnalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(bidirectionnalTrace.Wavelength);

          //Si les FastLines existent
          if(tfiAB.FastLine != null)
          {
            // These BringToFront calls set drawing order: AB alone active ends with AB on top, BA
            // alone active ends with BA on top, and both active leave BA on top because its call
            // comes last.
            if(tfiAB.Active == true)
            {
              singlePulseTraceForTheGraphicTitle = singlePulseTraceAB;
              fastLineCustomForTheMarkers = tfiAB.FastLine;
              this.graphic.SeriesUtilities.BringToFront(tfiAB.FastLine);
            }
            else if (tfiBA.Active == true)
            {
              this.graphic.SeriesUtilities.BringToFront(tfiAB.FastLine);
            }

            // A series shows its own spans and tick marks only when it is the one active
            // direction; when both are active the combined spans and ticks below are drawn
            // instead.
            tfiAB.FastLine.Spans.Visible = ((tfiAB.Active == true) && (tfiBA.Active == false));
            tfiAB.FastLine.TickMarks.Visible = ((tfiAB.Active == true) && (tfiBA.Active == false));
          }

          if(tfiBA.FastLine != null)
          {
            if(tfiBA.Active == true)
            {
              singlePulseTraceForTheGraphicTitle = singlePulseTraceBA;
              fastLineCustomForTheMarkers = tfiBA.FastLine;
              this.graphic.SeriesUtilities.BringToFront(tfiBA.FastLine);
            }
            else if (tfiAB.Active == true)
            {
              this.graphic.SeriesUtilities.BringToFront(tfiBA.FastLine);
              this.graphic.SeriesUtilities.BringToFront(tfiAB.FastLine);
            }

            tfiBA.FastLine.Spans.Visible = ((tfiBA.Active == true) && (tfiAB.Active == false));
            tfiBA.FastLine.TickMarks.Visible = ((tfiBA.Active == true) && (tfiAB.Active == false));
          }

          // Both directions active uses the bidirectional event table for spans and ticks; a
          // single active direction hides those shared overlays so only the series' own remain.
          if (tfiAB.Active == true && tfiBA.Active == true)
          {
            this.RefreshSpansBidir(bidirectionnalTrace, tfiAB, tfiBA);
            this.RefreshTickMarksBidir(bidirectionnalTrace, tfiAB, tfiBA);
          }
          else if (tfiAB.Active == true || tfiBA.Active == true)
          {            
            this.graphic.SpansWhole.Visible = false;
            this.graphic.TickMarks.Visible = false;
          }
        }

        // Marker handlers are detached while the presenter selects the active event and the
        // markers are attached to the new series, so these changes made in code are not echoed to
        // the presenter. The finally block reattaches them even if either call throws.
        try
        {
          this.graphic.Markers.MarkerA.Change -= new EventHandler<CursorChangedEventArgs> ( this.MarkerA_Change );
          this.graphic.Markers.MarkersChanged -= new EventHandler<MarkersChangedEventArgs> ( this.Markers_MarkersChanged );

          // Update display after selection marker A
          this.presenter.SelectEvent(this.traceManager.ActiveEvent);
          if ( fastLineCustomForTheMarkers != null )
          {
            // Markers follow the active series chosen above; if no direction is active, they stay
            // associated with the previous series.
            this.SetMarkerSerieAssociated ( fastLineCustomForTheMarkers );
          }
        }
        finally
        {
          this.graphic.Markers.MarkerA.Change += new EventHandler<CursorChangedEventArgs>(this.MarkerA_Change);
          this.graphic.Markers.MarkersChanged += new EventHandler<MarkersChangedEventArgs> ( this.Markers_MarkersChanged );
        }

        // The title is left unchanged when no direction was active.
        this.RefreshGraphicTitle ( singlePulseTraceForTheGraphicTitle );
      }
      finally
      {
        // Gridline and colour preferences are read on every refresh, so configuration changes show
        // up on the next redraw.
        General preferences = this.WorkContext.Services.GetService<ConfigurationStorage> ( global::Ralsanex.Otdr.F200.UI.Service.Name.ConfigurationStorage ).MainConfiguration.General;
        this.graphic.Axes.Left.Grid.Visible = preferences.Gridlines;
        this.graphic.Axes.Bottom.Grid.Visible = preferences.Gridlines;

        if ( preferences.InvertedColors )
        {
          this.ApplyDarkScheme ( );
        }
        else
        {
          this.ApplyLightScheme ( );
        }
        
        this.graphic.ResumeLayout ( );
      }
    }
    #endregion


    #region Initialization
    /// <summary>
    /// Builds the series for one direction and adds it to the chart only when one was built; a null
    /// result is still returned so the caller can store it.
    /// </summary>
    private FastLineCustom AddCustomFastLine ( SinglePulseTrace singlePulseTrace, ApplicationView traceDirection )
    {
      var customFastLine = this.GenerateFastLineCustom ( singlePulseTrace, traceDirection );
      if ( customFastLine != null )
      {
	    this.graphic.Series.Add ( customFastLine );
      }
      return customFastLine;
    }
    #endregion


    #region Methods
    /// <summary>
    /// Dark colours for walls, grid, markers, zoom frame, title and tick text. The three trace
    /// colours change too, and SetTracesColor then reapplies them to every existing series.
    /// </summary>
    private void ApplyDarkScheme ( )
    {
      this.tickTextColor = System.Drawing.Color.White;

      this.graphic.Walls.Back.Pen.Color = System.Drawing.Color.FromArgb ( 64, 64, 64 );
      this.graphic.Axes.Left.Grid.Color = System.Drawing.Color.FromArgb ( 0, 0, 128 );
      this.graphic.Axes.Bottom.Grid.Color = System.Drawing.Color.FromArgb ( 0, 0, 128 );

      this.graphic.Walls.Back.Brush.Color = System.Drawing.Color.Black;
      this.graphic.Markers.TextColor = System.Drawing.Color.White;
      // The chart panel takes the page's background colour in both schemes so it blends with the
      // surrounding page.
      this.graphic.Panel.Brush.Color = base.BackColor;
      this.graphic.Panel.Pen.Color = System.Drawing.Color.White;
      
      this.graphic.Zoom.Pen.Color = System.Drawing.Color.White;

      this.graphic.TickMarks.SetTextColor(System.Drawing.Color.White);
      this.graphic.GraphicTitle.Shape.Font.Color = System.Drawing.Color.White;
      this.graphic.GraphicTitle.Shape.Font.Size = 9;

      this.activeTraceColor = System.Drawing.Color.White;
      this.oppositeDirectionTraceColor = System.Drawing.Color.FromArgb ( 183, 124, 84 );
      this.unactiveTraceColor = System.Drawing.Color.FromArgb ( 112, 112, 112 );

      // Each per-series tick mark set gets white text as well; tickTextColor, set above, covers
      // series created later by GenerateFastLineCustom.
      foreach ( Series serie in this.graphic.Series )
      {
        FastLineCustom fl = serie as FastLineCustom ;
        if ( fl != null)
        {
          fl.TickMarks.SetTextColor(System.Drawing.Color.White);
        }
      }

      this.SetTracesColor ( );

    }

    /// <summary>
    /// Light counterpart of ApplyDarkScheme; it is also called from InitializeControl during
    /// construction, when SetTracesColor returns at once because no trace manager exists yet.
    /// </summary>
    private void ApplyLightScheme ( )
    {
      this.tickTextColor = System.Drawing.Color.Black;

      this.graphic.Axes.Left.Grid.Color = System.Drawing.Color.FromArgb ( 208, 235, 255 );
      this.graphic.Walls.Back.Pen.Color = System.Drawing.Color.FromArgb ( 196, 196, 196 );
      this.graphic.Walls.Back.Brush.Color = System.Drawing.Color.White;
      this.graphic.Axes.Bottom.Grid.Color = System.Drawing.Color.FromArgb ( 208, 235, 255 );
      this.graphic.Markers.TextColor = System.Drawing.Color.Black;
      this.graphic.Panel.Brush.Color = base.BackColor;
      this.graphic.Panel.Pen.Color = System.Drawing.Color.Black;
      this.graphic.GraphicTitle.Shape.Font.Color = System.Drawing.Color.Black;
      this.graphic.GraphicTitle.Shape.Font.Size = 9;
      
      this.activeTraceColor = System.Drawing.Color.FromArgb ( 0, 0, 0 );
      this.oppositeDirectionTraceColor = System.Drawing.Color.FromArgb ( 218, 148, 97 );
      this.unactiveTraceColor = System.Drawing.Color.FromArgb ( 200, 200, 200 );

      this.graphic.Zoom.Pen.Color = System.Drawing.Color.Black;

      this.graphic.TickMarks.SetTextColor(System.Drawing.Color.Black);
      foreach(Series serie in graphic.Series)
      {
        FastLineCustom fl = serie as FastLineCustom;
        if(fl != null)
        {
          fl.TickMarks.SetTextColor(System.Drawing.Color.Black);
        }
      }

      this.SetTracesColor ( );
    }

    /// <summary>
    /// The buttons route through the presenter instead of setting GraphicMode here; the presenter
    /// is expected to push the new mode back through the GraphicMode property.
    /// </summary>
    private void buttonFull_Click ( Object sender, EventArgs e )
    {
      this.presenter.ZoomFullExtent ( );
    }

    private void buttonPan_Click ( Object sender, EventArgs e )
    {
      this.presenter.GraphicMode = GraphicMode.Pan;
    }

    private void buttonSelect_Click ( Object sender, EventArgs e )
    {
      this.presenter.GraphicMode = GraphicMode.Select;
    }

    /// <summary>
    /// Toggles the presenter's auto-zoom flag; the button colour changes only through the
    /// ZoomOnEvent setter.
    /// </summary>
    private void buttonZoomAuto_Click ( Object sender, EventArgs e )
    {
      this.presenter.ZoomOnEvent = !this.presenter.ZoomOnEvent;
    }

    /// <summary>
    /// Each direction button stores its direction on the chart, closes the panel and reruns
    /// UpdateGraphMode, whose SelectZoomDirection call swaps the zoom button images to match.
    /// </summary>
    private void buttonZoomDirectionBoth_Click ( Object sender, EventArgs e )
    {
      this.graphic.Zoom.Direction = Steema.TeeChart.ZoomDirections.Both;
      this.panelZoomDirections.Visible = false;
      this.UpdateGraphMode ( );
    }

    private void buttonZoomDirectionHorizontal_Click ( Object sender, EventArgs e )
    {
      this.graphic.Zoom.Direction = Steema.TeeChart.ZoomDirections.Horizontal;
      this.panelZoomDirections.Visible = false;
      this.UpdateGraphMode ( );
    }

    private void buttonZoomDirectionVertical_Click ( Object sender, EventArgs e )
    {
      this.graphic.Zoom.Direction = Steema.TeeChart.ZoomDirections.Vertical;
      this.panelZoomDirections.Visible = false;
      this.UpdateGraphMode ( );
    }

    private void buttonZoomIn_Click ( Object sender, EventArgs e )
    {
      this.presenter.GraphicMode = GraphicMode.ZoomIn;
    }

    private void buttonZoomOut_Click ( Object sender, EventArgs e )
    {
      this.presenter.GraphicMode = GraphicMode.ZoomOut;
    }

    /// <summary>
    /// A short click only tries to close the direction panel and refresh; the switch to Zoom mode
    /// comes from the MouseUp handler.
    /// </summary>
    private void buttonZoomSection_Click ( Object sender, EventArgs e )
    {
      this.HideZoomDirectionPanel ( );
      this.UpdateGraphMode ( );
    }

    /// <summary>
    /// A left press starts the timer, so holding for its interval opens the direction panel; a
    /// right press opens it at once. The button is greyed as pressed feedback until UpdateGraphMode
    /// recolours it.
    /// </summary>
    private void buttonZoomSection_MouseDown ( Object sender, MouseEventArgs e )
    {
      if ( e.Button == MouseButtons.Left )
      {
        this.timerButtonZoomSection.Enabled = true;
      }
      else if ( e.Button == MouseButtons.Right )
      {
        this.timerButtonZoomSection_Tick ( null, EventArgs.Empty );
      }

      this.buttonZoomSection.BackColor = System.Drawing.Color.Gray;
    }

    /// <summary>
    /// Releasing the button selects Zoom mode through the presenter and stops the timer, so a press
    /// shorter than the interval never opens the panel.
    /// </summary>
    private void buttonZoomSection_MouseUp ( Object sender, MouseEventArgs e )
    {
      this.presenter.GraphicMode = GraphicMode.Zoom;

      this.timerButtonZoomSection.Enabled = false;

      this.UpdateGraphMode ( );
    }
    #endregion


    #region Auxiliary Methods
    /// <summary>
    /// Builds the drawable series for one direction of a trace, in distanceUnit. Direction A uses
    /// the samples as recorded. Direction B reverses them and shifts them so its span end lines up
    /// with the axis origin.
    /// </summary>
    private FastLineCustom GenerateFastLineCustom ( SinglePulseTrace singlePulseTrace, ApplicationView traceDirection )
    {
      UInt16[] datas = null;
      // Distance per sample in metres, using only the first fiber characteristics entry. For
      // example, a 1e-8 s period with helix factor 0 and IOR 1.5 gives 2.99792458e8 × 1e-8 × 100 /
      // 300 ≈ 0.9993 m.
      Double samplingResolution = GraphicPage.LightSpeedMs * singlePulseTrace.SamplingPeriod * ( 100.0 - singlePulseTrace.PhysicalFiberCharacteristics [0].HelixFactor ) / ( 200.0 * singlePulseTrace.PhysicalFiberCharacteristics [0].Ior );
      Double tracePosition =  0.0;
      Double spanStartPosition  =  0.0;
      Double spanEndPosition  =  0.0;
      FastLineCustom fastLineCustom = new FastLineCustom ( );

      if(traceDirection == ApplicationView.UnidirectionalA)
      {
        datas = singlePulseTrace.RawSamples;
        // Without a span start event, the A trace starts at 0 and neither span bar is active; with
        // one, the trace starts at the position of sample 0.
        if(singlePulseTrace.EventTable != null && singlePulseTrace.EventTable.SpanStartEvent != null)
        {
          tracePosition = singlePulseTrace.ConvertSampleIndexToPosition(0);
          spanStartPosition = singlePulseTrace.EventTable.SpanStartEvent.Position;
          fastLineCustom.Spans.SpanStartActive = true;
          if (singlePulseTrace.EventTable.SpanEndEvent != null)
          {
            spanEndPosition = singlePulseTrace.EventTable.SpanEndEvent.Position;
            fastLineCustom.Spans.SpanEndActive = true;
          }
        }
      }

      if(traceDirection == ApplicationView.UnidirectionalB)
      {
        // The B samples are copied before reversing so the trace's own RawSamples stay in their
        // recorded order.
        datas = new ushort[singlePulseTrace.NumberOfSamples];
        Array.Copy(singlePulseTrace.RawSamples, datas, singlePulseTrace.NumberOfSamples);
        Array.Reverse(datas);
        if (singlePulseTrace.EventTable != null && singlePulseTrace.EventTable.SpanStartEvent != null && singlePulseTrace.EventTable.SpanEndEvent != null)
        {
          // B is drawn mirrored about the span end. If the span end is at 1000 m and the last
          // sample at 1200 m, the reversed trace starts at -200, and a point at 300 m lands at
          // 700. The span then runs from 0 to end minus start.
          tracePosition = singlePulseTrace.EventTable.SpanEndEvent.Position - singlePulseTrace.ConvertSampleIndexToPosition(singlePulseTrace.NumberOfSamples - 1);
          spanStartPosition = 0;
          fastLineCustom.Spans.SpanStartActive = true;
          if (singlePulseTrace.EventTable.SpanEndEvent != null)
          {
            spanEndPosition = singlePulseTrace.EventTable.SpanEndEvent.Position - singlePulseTrace.EventTable.SpanStartEvent.Position;
            fastLineCustom.Spans.SpanEndActive = true;
          }
        }
      }
      // Returns null when the direction is neither A nor B or when there are no samples. Callers
      // store that null in TraceFileInfo.FastLine without adding it to the chart, so an empty trace
      // leaves no drawable series.
      if (datas == null || (datas.Length <= 0))
      {
        return null;
      }
      // The series is filled below in one bulk Add, so repainting on every change is turned off
      // for it.
      fastLineCustom.AutoRepaint = false;
      fastLineCustom.DrawAllPoints = true;
      fastLineCustom.FlatNoise = true;

      var fiberCode = singlePulseTrace.PhysicalFiberCharacteristics[0].FiberCode;
      if(fiberCode == FiberCode.Unknown)
      {
        fastLineCustom.Title = OtdrFormatter.FormatWavelength(singlePulseTrace.Wavelength, true);
      }
      else
      {
        fastLineCustom.Title = OtdrFormatter.FormatWavelengthByFiberCode(singlePulseTrace.Wavelength, fiberCode, true);
      }
  

      // The bulk Add takes the samples, the per-sample step and the start offset, both converted
      // from metres to distanceUnit.
      fastLineCustom.Add(datas, Convert.ToUnit(samplingResolution, Unit.m, this.distanceUnit), Convert.ToUnit(tracePosition, Unit.m, this.distanceUnit), 1024);
  
      fastLineCustom.Spans.SpanStartPosition = Convert.ToUnit(spanStartPosition, Unit.m, this.distanceUnit);
      fastLineCustom.Spans.SpanEndPosition = Convert.ToUnit(spanEndPosition, Unit.m, this.distanceUnit);
      // The series' own range runs from 0 to the trace's display range on Y, and from the first to
      // the last sample on X. For 1000 samples at 1 m from offset 0, that is 0 to 999 m.
      fastLineCustom.DisplayRange = new DisplayRange ( 0.0, singlePulseTrace.DisplayRange, Convert.ToUnit ( 0.0 * samplingResolution + tracePosition, Unit.m, this.distanceUnit ), Convert.ToUnit ( ( datas.Length - 1.0 ) * samplingResolution + tracePosition, Unit.m, this.distanceUnit ) );

      // New tick text takes the current scheme's colour, since the scheme methods recolour only
      // series that already exist.
      fastLineCustom.TickMarks.SetTextColor(this.tickTextColor);
      // RefreshTickMarks adds tick marks only for a trace whose event table has both span
      // events.
      this.RefreshTickMarks(singlePulseTrace, fastLineCustom, traceDirection);

      return fastLineCustom;
    }

    /// <summary>
    /// Collects every non-null series of both directions of the active trace file; it returns an
    /// empty list when the active file is not bidirectional.
    /// </summary>
    private List<Series> GetActiveFastLines ( )
    {
      List<Series> fastLines = new List<Series> ( );

      BidirectionalTraceFile bidirectionalTraceFile = this.traceManager.ActiveTraceFile as BidirectionalTraceFile;
      if ( bidirectionalTraceFile != null )
      {
        foreach ( BidirectionalTrace bidirectionalTrace in bidirectionalTraceFile.OtdrData.BidirectionalTraces )
        {
          SinglePulseTrace traceAB = bidirectionalTrace.TraceAB as SinglePulseTrace;
          if ( traceAB != null )
          {
            TraceFileInfo tfiAB = bidirectionalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength ( traceAB.Wavelength );
            if ( tfiAB.FastLine != null )
            {
              fastLines.Add ( tfiAB.FastLine );
            }
          }

          SinglePulseTrace traceBA = bidirectionalTrace.TraceBA as SinglePulseTrace;
          if ( traceBA != null )
          {
            TraceFileInfo tfiBA = bidirectionalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength ( traceBA.Wavelength );
            if ( tfiBA.FastLine != null )
            {
              fastLines.Add ( tfiBA.FastLine );
            }
          }
        }
      }

      return fastLines;
    }

    /// <summary>
    /// Returns the X spacing of the first two points of the active wavelength's series, in
    /// distanceUnit. The zoom code uses it as the narrowest width worth showing.
    /// </summary>
    public Double CalcHorizontalDistanceBetween2Points()
    {
      TraceFile traceFile = this.traceManager.ActiveTraceFile;
      
      // A missing file, a missing info entry or a series with fewer than two points gives 0.0,
      // which disables the width limit in both zoom paths.
      if(traceFile == null)
      {
        return 0.0;
      }
      
      BidirectionalTraceFile bidirectionnalTraceFile = traceFile as BidirectionalTraceFile;
      if(bidirectionnalTraceFile == null)
      {
        TraceFileInfo tfi = traceFile.Info.FindByWavelength(traceFile.ActiveWavelength);
        if(tfi == null)
        {
          return 0.0;
        }

        FastLine fastLine = tfi.FastLine;
        if(fastLine == null || fastLine.Count < 2)
        {
          return 0.0;
        }

        return fastLine[1].X - fastLine[0].X;
      }

      
      TraceFileInfo tfiAB = bidirectionnalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(traceFile.ActiveWavelength);
      TraceFileInfo tfiBA = bidirectionnalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(traceFile.ActiveWavelength);
      FastLine fastLineAB = tfiAB.FastLine;
      FastLine fastLineBA = tfiBA.FastLine;

      // Each direction starts at double.MaxValue so that a missing series never wins the Math.Min.
      // If neither has two points, MaxValue is returned; the mouse-zoom code then multiplies it by
      // 1.05, which overflows to infinity.
      Double distanceAB = double.MaxValue;
      Double distanceBA = double.MaxValue;
      
      if(fastLineAB != null && fastLineAB.Count >= 2)
      {
        distanceAB = fastLineAB[1].X - fastLineAB[0].X;
      }

      if(fastLineBA != null && fastLineBA.Count >= 2)
      {
        distanceBA = fastLineBA[1].X - fastLineBA[0].X;
      }

      return Math.Min(distanceAB, distanceBA);
    }

    /// <summary>
    /// Vertical zoom-in is allowed while the left axis still spans more than 0.1.
    /// </summary>
    public Boolean GraphicCanZoomInVertically()
    {
      return this.graphic.Axes.Left.Maximum - this.graphic.Axes.Left.Minimum > 0.1;
    }
  /// <summary>
  /// Top-right button slot, two pixels from the page's right edge; OnResize moves it down for each
  /// following button.
  /// </summary>
  private Rectangle GetButtonBounds ( )
    {
     return new System.Drawing.Rectangle ( this.Width - GraphicPage.RightButtonWidth - 2, 0, GraphicPage.RightButtonWidth, GraphicPage.RightButtonHeight );
    }

    /// <summary>
    /// Sets up the chart once: 2D, no gradients, fixed fonts and ticks, inactive markers, and
    /// placeholder axis ranges of 0–80 and 0–35 until traces arrive. Automatic full-extent zooming
    /// on range refresh is turned off so the page controls the view itself.
    /// </summary>
    private void InitializeControl ( )
    {
      this.graphic.Chart.Aspect.View3D = false;
      this.graphic.Chart.Graphics3D.Font.DrawingFont = new System.Drawing.Font ( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
      this.graphic.GraphicTitle.Shape.Font = this.graphic.Chart.Graphics3D.Font;
      this.graphic.Chart.Walls.Back.Gradient.Visible = false;
      this.graphic.Chart.Walls.Back.Transparent = false;
      this.graphic.Chart.Walls.Back.Transparency = 0;
      this.graphic.Chart.ZoomFullExtentOnRefreshDisplayRange = false;
      this.graphic.RefreshDisplayRangeOnSeriesEvents = false;

      this.graphic.Markers.Active = false;
      this.graphic.Markers.SubMarkerA.SizeHorizontal = 100;
      this.graphic.Markers.SubMarkerA.SizeVertical = 100;
      this.graphic.Markers.SubMarkerA.Text = "a";
      this.graphic.Markers.SubMarkerB.Text = "b";
      this.graphic.Markers.SubMarkerB.SizeHorizontal = 100;
      this.graphic.Markers.SubMarkerB.SizeVertical = 100;

      this.graphic.Visible = true;

      this.graphic.GraphicTitle.Active = true;
      this.graphic.LeftAxisTitle.Active = false;
      this.graphic.MagnifyingGlass.Visible = false;

      this.graphic.Axes.Bottom.Visible = true;
      this.graphic.Axes.Bottom.SetMinMax(0, 80);
      this.graphic.Axes.Bottom.Labels.Visible = true;

      // A plain empty series is added before any trace exists.
      this.graphic.Series.Add ( new FastLine ( ) );

      this.graphic.Axes.Left.Visible = true;
      this.graphic.Axes.Left.SetMinMax(0, 35);

      this.graphic.Axes.Left.Labels.Font.Name = "Tahoma";
      this.graphic.Axes.Left.Labels.Font.Size = 7;
      this.graphic.Axes.Left.Labels.CustomSize = 30;

      this.graphic.Axes.Bottom.Labels.Font.Name = "Tahoma";
      this.graphic.Axes.Bottom.Labels.Font.Size = 7;

      this.graphic.Axes.Left.Ticks.Length = 3;
      this.graphic.Axes.Left.Ticks.Color = System.Drawing.Color.Black;
      this.graphic.Axes.Left.MinorTickCount = 4;

      this.graphic.Axes.Bottom.Ticks.Length = 2;
      this.graphic.Axes.Bottom.Ticks.Color = System.Drawing.Color.Black;
      this.graphic.Axes.Bottom.MinorTickCount = 4;

      this.graphic.Axes.Left.AxisPen.Width = 0;
      this.graphic.Axes.Bottom.AxisPen.Width = 0;
      this.graphic.Walls.Back.Visible = true;
      this.graphic.Walls.Left.Visible = true;
      this.graphic.Walls.Right.Visible = true;
      this.graphic.Walls.Bottom.Visible = true;
      
      this.graphic.SetAxisMaximumDecimals(this.graphic.Axes.Left, 3);
      this.graphic.SetAxisMaximumDecimals(this.graphic.Axes.Bottom, 4);
      this.graphic.SetAxisAutoAdjustValueFormat(this.graphic.Axes.Bottom, true);
      this.graphic.SetAxisAutoAdjustValueFormat(this.graphic.Axes.Left, true);
      this.graphic.Markers.AutoScroll = true;
      this.graphic.Panning.MouseButton = MouseButtons.Left;
      this.graphic.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
      this.graphic.Panel.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
      // The chart's built-in zoom is disabled; rectangle zooming goes through ZoomCustom, which
      // UpdateGraphMode switches on only in Zoom mode.
      this.graphic.Zoom.Allow = false;

      this.graphic.Graphics3D.BufferStyle = Steema.TeeChart.Drawing.BufferStyle.OptimizedBuffer;

      this.ApplyLightScheme ( );

      this.Controls.Add ( this.graphic );
      // The initial unit comes from the formatter's current distance unit; SetUnitText then writes
      // it into the bottom-axis title.
      this.distanceUnit = OtdrFormatter.DistanceUnit;

      this.SetUnitText ( );

      // Show Bottom Axis Labels for the visual adjustment of the control
      this.graphic.BottomAxisTitle.Active = true;

      this.InitRightButtons ( );

      this.graphic.MouseDown += new MouseEventHandler(this.graphic_MouseDown);
      this.graphic.Zoomed += new EventHandler(this.graphic_Zoomed);

      // These marker subscriptions are the ones RefreshDirtyPage detaches and reattaches around
      // updates made in code.
      this.graphic.Markers.MarkerA.Change += new EventHandler<CursorChangedEventArgs> ( this.MarkerA_Change );
      this.graphic.Markers.MarkersChanged += new EventHandler<MarkersChangedEventArgs> ( this.Markers_MarkersChanged );
      this.graphic.Markers.MarkerA.CursorSelectedByMouse += new EventHandler<CursorSelectedEventArgs> ( this.MarkerA_CursorSelectedByMouse );
      this.graphic.Markers.MarkerB.CursorSelectedByMouse += new EventHandler<CursorSelectedEventArgs> ( this.MarkerB_CursorSelectedByMouse );
      this.graphic.Markers.SubMarkerA.CursorSelectedByMouse += new EventHandler<CursorSelectedEventArgs> ( this.SubMarkerA_CursorSelectedByMouse );
      this.graphic.Markers.SubMarkerB.CursorSelectedByMouse += new EventHandler<CursorSelectedEventArgs> ( this.SubMarkerB_CursorSelectedByMouse );
      this.graphic.ZoomCustom.ZoomingWithMouse += new EventHandler<ZoomingWithMouseEventArgs> ( this.ZoomCustom_ZoomingWithMouse );

      // 500 ms is how long the zoom-section button must be held before the direction panel opens.
      this.timerButtonZoomSection = new Timer ( );
      this.timerButtonZoomSection.Interval = 500;
      this.timerButtonZoomSection.Tick += new EventHandler(this.timerButtonZoomSection_Tick);
      
      this.InitializeControlPage ( );
    }

    private void InitializeControlPage ( )
    {
      this.graphic.MouseWheel += new MouseEventHandler ( this.graphic_MouseWheel );
      this.graphic.Panel.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
      this.graphic.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
      this.graphic.Markers.SetDrawMode ( default ( CursorTool.CursorDrawMode ) );
    }

    /// <summary>
    /// Before a mouse-drawn zoom is applied, the target rectangle is widened or heightened about
    /// its centre so the view never shows less than 1.05 sample spacings horizontally or 0.01
    /// vertically.
    /// </summary>
    void ZoomCustom_ZoomingWithMouse(object sender, ZoomingWithMouseEventArgs e)
    {
      Rectangle targetRectangle = e.TargetRectangle;
      
      // Pixel edges become axis values; the screen Y axis grows downward, so the rectangle's
      // bottom gives the minimum left-axis value.
      Double minBottom = this.graphic.Axes.Bottom.CalcPosPoint(targetRectangle.Left);
      Double maxBottom = this.graphic.Axes.Bottom.CalcPosPoint(targetRectangle.Right);
      Double minLeft = this.graphic.Axes.Left.CalcPosPoint(targetRectangle.Bottom);
      Double maxLeft = this.graphic.Axes.Left.CalcPosPoint(targetRectangle.Top);

      Double windowWidth = maxBottom - minBottom;
      Double windowHeight = maxLeft - minLeft;
      
      Double maxWidth = this.CalcHorizontalDistanceBetween2Points() * 1.05;
      Double maxHeight = 0.01;
      
      // Example: a window 0.05 wide against a limit of 0.105 gives a factor of 2.1. A 40-pixel
      // rectangle becomes 84 pixels, and its left edge moves 22 pixels left. An infinite limit,
      // meaning no series with two points, skips this step.
      if(windowWidth < maxWidth && !Double.IsInfinity(maxWidth))
      {
        Double factor = maxWidth / windowWidth;
        Int32 newWidth = (int)(targetRectangle.Width * factor);
        Int32 diffWidth = newWidth - targetRectangle.Width;
        targetRectangle.X -= diffWidth/2;
        targetRectangle.Width += diffWidth;
      }

      // The same centred stretch applies when the vertical span is under 0.01.
      if(windowHeight < maxHeight)
      {
        Double factor = maxHeight / windowHeight;
        int newHeight = (int)(targetRectangle.Height * factor);
        int diffHeight = newHeight - targetRectangle.Height;
        targetRectangle.Y -= diffHeight/2;
        targetRectangle.Height += diffHeight;
      }

      e.TargetRectangle = targetRectangle;
    }

    #region init panel right
    /// <summary>
    /// Creates the button column and the hidden zoom-direction panel; their positions are set later
    /// by OnResize, while the three direction buttons are laid out side by side here.
    /// </summary>
    private void InitRightButtons ( )
    {
      this.buttonSelect.Parent = this;
      this.buttonSelect.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomArrow24;
      this.buttonSelect.Visible = true;
      this.buttonSelect.Click += new System.EventHandler ( this.buttonSelect_Click );
      this.Controls.Add ( this.buttonSelect );
      
      this.buttonPan.Parent = this;
      this.buttonPan.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorPanHand;
      this.buttonPan.Visible = true;
      this.buttonPan.Click += new System.EventHandler ( this.buttonPan_Click );
      this.Controls.Add ( this.buttonPan );
      
      this.buttonZoomSection.Parent = this;
      this.buttonZoomSection.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomMenuColorZoomRectXY;
      this.buttonZoomSection.Visible = true;
      this.buttonZoomSection.MouseDown += new System.Windows.Forms.MouseEventHandler ( this.buttonZoomSection_MouseDown );
      this.buttonZoomSection.MouseUp += new System.Windows.Forms.MouseEventHandler ( this.buttonZoomSection_MouseUp );
      this.buttonZoomSection.Click += new System.EventHandler ( this.buttonZoomSection_Click );
      this.Controls.Add ( this.buttonZoomSection );
      
      this.buttonFull.Parent = this;
      this.buttonFull.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomFull;
      this.buttonFull.Visible = true;
      this.buttonFull.Click += new System.EventHandler ( this.buttonFull_Click );
      this.Controls.Add ( this.buttonFull );
      
      this.buttonZoomIn.Parent = this;
      this.buttonZoomIn.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomInXY;
      this.buttonZoomIn.Visible = true;
      this.buttonZoomIn.Click += new System.EventHandler ( this.buttonZoomIn_Click );
      this.Controls.Add ( this.buttonZoomIn );
      
      this.buttonZoomOut.Parent = this;
      this.buttonZoomOut.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomOutXY;
      this.buttonZoomOut.Visible = true;
      this.buttonZoomOut.Click += new System.EventHandler ( this.buttonZoomOut_Click );
      this.Controls.Add ( this.buttonZoomOut );
      
      this.buttonZoomAuto.Parent = this;
      this.buttonZoomAuto.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomAuto;
      this.buttonZoomAuto.Visible = true;
      this.buttonZoomAuto.Click += new System.EventHandler ( this.buttonZoomAuto_Click );
      this.Controls.Add ( this.buttonZoomAuto );
      
      this.panelZoomDirections.Parent = this;
      this.panelZoomDirections.Visible = false;
      // This handler is detached and reattached on each layout in OnResize, so only one copy stays
      // subscribed.
      this.panelZoomDirections.LostFocus += new System.EventHandler ( this.panelZoomDirections_LostFocus );

      this.buttonZoomDirectionHorizontal.Parent = this.panelZoomDirections;
      this.buttonZoomDirectionVertical.Parent = this.panelZoomDirections;
      this.buttonZoomDirectionBoth.Parent = this.panelZoomDirections;

      this.buttonZoomDirectionHorizontal.Left = 0;
      this.buttonZoomDirectionHorizontal.Top = 0;
      this.buttonZoomDirectionHorizontal.Width = GraphicPage.RightButtonWidth;
      this.buttonZoomDirectionHorizontal.Height = GraphicPage.RightButtonHeight;
      this.buttonZoomDirectionHorizontal.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomX;
      this.buttonZoomDirectionHorizontal.Click += new System.EventHandler ( this.buttonZoomDirectionHorizontal_Click );
      // Each direction button also closes the panel when it loses focus, since focus normally sits
      // on one of these buttons rather than on the panel itself.
      this.buttonZoomDirectionHorizontal.LostFocus += new System.EventHandler(this.buttonZoomDirectionHorizontal_LostFocus);

      this.buttonZoomDirectionVertical.Left = this.buttonZoomDirectionHorizontal.Left + this.buttonZoomDirectionHorizontal.Width;
      this.buttonZoomDirectionVertical.Top = 0;
      this.buttonZoomDirectionVertical.Width = GraphicPage.RightButtonWidth;
      this.buttonZoomDirectionVertical.Height = GraphicPage.RightButtonHeight;
      this.buttonZoomDirectionVertical.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomY;
      this.buttonZoomDirectionVertical.Click += new System.EventHandler ( this.buttonZoomDirectionVertical_Click );
      this.buttonZoomDirectionVertical.LostFocus += new System.EventHandler(this.buttonZoomDirectionVertical_LostFocus);

      this.buttonZoomDirectionBoth.Left = this.buttonZoomDirectionVertical.Left + this.buttonZoomDirectionVertical.Width;
      this.buttonZoomDirectionBoth.Top = 0;
      this.buttonZoomDirectionBoth.Width = GraphicPage.RightButtonWidth;
      this.buttonZoomDirectionBoth.Height = GraphicPage.RightButtonHeight;
      this.buttonZoomDirectionBoth.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomXY;
      this.buttonZoomDirectionBoth.Click += new System.EventHandler ( this.buttonZoomDirectionBoth_Click );
      this.buttonZoomDirectionBoth.LostFocus += new System.EventHandler(this.buttonZoomDirectionBoth_LostFocus);

      this.panelZoomDirections.Controls.Add ( this.buttonZoomDirectionHorizontal );
      this.panelZoomDirections.Controls.Add ( this.buttonZoomDirectionVertical );
      this.panelZoomDirections.Controls.Add ( this.buttonZoomDirectionBoth );

      this.Controls.Add ( this.panelZoomDirections );
    }

    private void buttonZoomDirectionBoth_LostFocus(Object sender, EventArgs e)
    {
      this.HideZoomDirectionPanel();
    }

    private void buttonZoomDirectionVertical_LostFocus(Object sender, EventArgs e)
    {
      this.HideZoomDirectionPanel();
    }

    private void buttonZoomDirectionHorizontal_LostFocus(Object sender, EventArgs e)
    {
      this.HideZoomDirectionPanel();
    }

    /// <summary>
    /// The panel stays visible only while it or one of its buttons has focus, so moving focus
    /// between its buttons keeps it open and clicking elsewhere closes it. The chart is repainted
    /// to clear the area the panel covered.
    /// </summary>
    private void HideZoomDirectionPanel ( )
    {
      this.panelZoomDirections.Visible = this.panelZoomDirections.Focused || 
                                         this.buttonZoomDirectionHorizontal.Focused || 
                                         this.buttonZoomDirectionBoth.Focused ||
                                         this.buttonZoomDirectionVertical.Focused;
      this.graphic.Invalidate ( );
    }
    #endregion


    /// <summary>
    /// Dragging marker A reports its new chart coordinates to the presenter; the values are passed
    /// in distanceUnit, without conversion to metres.
    /// </summary>
    private void MarkerA_Change ( Object sender, CursorChangedEventArgs e )
    {
        this.presenter.UpdateMarkerAPosition ( e.XValue, e.YValue );
    }

    private void MarkerA_CursorSelectedByMouse ( Object sender, CursorSelectedEventArgs e )
    {
      this.OnMarkerSelectedByMouse ( );
    }

    private void MarkerB_CursorSelectedByMouse ( Object sender, CursorSelectedEventArgs e )
    {
      this.OnMarkerSelectedByMouse ( );
    }

    /// <summary>
    /// Group marker changes go to the presenter as the chart's own event arguments.
    /// </summary>
    private void Markers_MarkersChanged ( Object sender, MarkersChangedEventArgs e )
    {
      this.presenter.UpdateMarkersPosition ( e );
    }

    /// <summary>
    /// Snapshots the selection state of all four markers into the event arguments, whichever marker
    /// triggered it. Return-key selection changes raise it too.
    /// </summary>
    private void OnMarkerSelectedByMouse ( )
    {
      MarkerSelectionChangedEventArgs e = new MarkerSelectionChangedEventArgs ( );
      e.SubMarkerASelected = this.graphic.Markers.SubMarkerA.Selected;
      e.MarkerASelected = this.graphic.Markers.MarkerA.Selected;
      e.MarkerBSelected = this.graphic.Markers.MarkerB.Selected;
      e.SubMarkerBSelected = this.graphic.Markers.SubMarkerB.Selected;

      this.OnMarkerSelectedByMouse ( e );
    }

    private void OnMarkerSelectedByMouse ( MarkerSelectionChangedEventArgs e )
    {
      if ( this.MarkerSelectedByMouse != null )
      {
        this.MarkerSelectedByMouse ( this, e );
      }
    }

    private void panelZoomDirections_LostFocus ( Object sender, EventArgs e )
    {
      this.HideZoomDirectionPanel ( );
    }

    /// <summary>
    /// A null trace means no active direction was found, and the previous title is kept.
    /// </summary>
    private void RefreshGraphicTitle ( SinglePulseTrace singlePulseTraceForTheGraphicTitle )
    {
      if ( singlePulseTraceForTheGraphicTitle == null )
      {
        return;
      }

      String text;
      
      FiberCode fiberCode = singlePulseTraceForTheGraphicTitle.PhysicalFiberCharacteristics[0].FiberCode;
      if(fiberCode == FiberCode.Unknown)
      {
        text = OtdrFormatter.FormatWavelength(singlePulseTraceForTheGraphicTitle.Wavelength, true);
      }
      else
      {
        text = OtdrFormatter.FormatWavelengthByFiberCode(singlePulseTraceForTheGraphicTitle.Wavelength, fiberCode, true);
      }
      
      this.graphic.GraphicTitle.Text = text;
    }

    /// <summary>
    /// Resets the shared span bars, attaches them to the AB series and activates each end only when
    /// the bidirectional event table has that event. The bars are shown even when the table is
    /// missing, with both ends inactive.
    /// </summary>
    private void RefreshSpansBidir(BidirectionalTrace bidirectionnalTrace, TraceFileInfo traceFileInfoAB, TraceFileInfo traceFileInfoBA)
    {
      this.graphic.SpansWhole.SpanStartActive = false;
      this.graphic.SpansWhole.SpanEndActive = false;
      this.graphic.SpansWhole.ClearAssociatedSeries();
      this.graphic.SpansWhole.AddAssociatedSeries(traceFileInfoAB.FastLine);
      if (bidirectionnalTrace.EventTable != null)
      {
        if (bidirectionnalTrace.EventTable.SpanStartEvent != null)
        {
          this.graphic.SpansWhole.SpanStartPosition = Convert.ToUnit(bidirectionnalTrace.EventTable.SpanStartEvent.Position, Unit.m, this.distanceUnit);
          this.graphic.SpansWhole.SpanStartActive = true;
        }

        if (bidirectionnalTrace.EventTable.SpanEndEvent != null)
        {
          this.graphic.SpansWhole.SpanEndPosition = Convert.ToUnit(bidirectionnalTrace.EventTable.SpanEndEvent.Position, Unit.m, this.distanceUnit);
          this.graphic.SpansWhole.SpanEndActive = true;
        }
      }
      this.graphic.SpansWhole.Visible = true;
    }
    /// <summary>
    /// Rebuilds a series' event ticks, for a trace whose event table has both span events;
    /// otherwise the ticks are only cleared.
    /// </summary>
    private void RefreshTickMarks(SinglePulseTrace singlePulseTrace, FastLineCustom fastLineCustom, ApplicationView traceDirection)
    {
      fastLineCustom.TickMarks.Clear();

      Double distance = 0.0;

      Int32 eventNumeral = 1;
      // Both span events must be present; without them no tick is added.
      if (singlePulseTrace.EventTable == null || singlePulseTrace.EventTable.SpanStartEvent == null || singlePulseTrace.EventTable.SpanEndEvent == null)
      {
        return;
      }
      Double spanStartEventPosition = singlePulseTrace.EventTable.SpanStartEvent.Position;
      Double spanEndEventPosition = singlePulseTrace.EventTable.SpanEndEvent.Position;

      foreach(PhysicalEvent physicalEvent in singlePulseTrace.PhysicalEvents)
      {
        if(traceDirection == ApplicationView.UnidirectionalA)
        {
          distance = physicalEvent.Position;
        }

        if(traceDirection == ApplicationView.UnidirectionalB)
        {
          // B ticks are mirrored about the span end, matching the reversed series. For example,
          // with the span end at 1000 m, an event at 300 m is placed at 700.
          distance = spanEndEventPosition - physicalEvent.Position;
        }
        
        String tickText;
        // Events inside the span, within a small tolerance, get a label. End-of-fiber events get
        // "X" without using up a number; the others are numbered 1, 2, 3 and so on in list order.
        if (spanStartEventPosition - 1e-10 <= distance && distance <= spanEndEventPosition + 1e-13) // accuracy in meter
        {
          if (physicalEvent.Type == EventType.EndOfFiber)
          {
            tickText = "X" ;
          }
          else
          {
            tickText = eventNumeral.ToString();
            ++eventNumeral;
          }

          // A trailing "*" marks an event whose status has EOT or Changed set, or whose Changed
          // flag is true.
          if ((( (Int32) physicalEvent.Status & ( (Int32) ( EventStatus.EOT | EventStatus.Changed ) ) ) != 0) || physicalEvent.Changed == true)
          {
            tickText = tickText + "*";
          }
        }
        else
        {
          // Events outside the span still get a tick, but with empty text, so they appear
          // unlabelled.
          tickText = String.Empty;
        }

        // Tick positions are converted from metres to distanceUnit so they line up with the
        // series.
        fastLineCustom.TickMarks.Add(Convert.ToUnit(distance, Unit.m, this.distanceUnit), tickText);
      }
    }
    /// <summary>
    /// Builds the shared tick marks from the bidirectional event list and attaches them to both
    /// direction series. It reads both span events, so the bidirectional event table must hold
    /// both; it is called only when both directions are active.
    /// </summary>
    private void RefreshTickMarksBidir(BidirectionalTrace bidirectionnalTrace, TraceFileInfo traceFileInfoAB, TraceFileInfo traceFileInfoBA)
    {
      this.graphic.TickMarks.Clear();
      this.graphic.TickMarks.AssociatedSeries.Clear();
      this.graphic.TickMarks.AssociatedSeries.Add(traceFileInfoAB.FastLine);
      this.graphic.TickMarks.AssociatedSeries.Add(traceFileInfoBA.FastLine);

      Int32 eventNumeral = 1;
      Double spanStartEventPosition = bidirectionnalTrace.EventTable.SpanStartEvent.Position;
      Double spanEndEventPosition = bidirectionnalTrace.EventTable.SpanEndEvent.Position;

      Double distance;
      String tickText;
      foreach(BidirectionalPhysicalEvent bidirectionnalPhysicalEvent in bidirectionnalTrace.BidirectionalPhysicalEvents)
      {
        distance = bidirectionnalPhysicalEvent.Position;

        // Same labelling as RefreshTickMarks, except that end-of-fiber events are numbered like
        // the others, and the upper tolerance matches the lower one.
        if (spanStartEventPosition - 1e-10 <= distance && distance <= spanEndEventPosition + 1e-10) // accuracy in meter
        {
          tickText = eventNumeral.ToString();

          if ((((Int32)bidirectionnalPhysicalEvent.Status & ((Int32)(EventStatus.EOT | EventStatus.Changed))) != 0) || bidirectionnalPhysicalEvent.Changed == true)
          {
            tickText = tickText + "*";
          }
          eventNumeral = eventNumeral + 1;
        }
        else
        {
          tickText = String.Empty;
        }

        this.graphic.TickMarks.Add(Convert.ToUnit(distance, Unit.m, this.distanceUnit), tickText);
      }

      this.graphic.TickMarks.Visible = true;
    }

    /// <summary>
    /// Tells the chart which series the markers read their Y values from.
    /// </summary>
    private void SetMarkerSerieAssociated ( FastLineCustom fastLineCustom )
    {
      this.graphic.Markers.AssociatedSeries = fastLineCustom;
    }

    /// <summary>
    /// Recolours the series of every loaded trace file; without a trace manager, as during
    /// construction, nothing is done.
    /// </summary>
    private void SetTracesColor ( )
    {
      if ( this.traceManager == null )
      {
        return;
      }

      foreach ( TraceFile traceFile in this.traceManager.TraceFiles )
      {
        this.SetTracesColor ( traceFile );
      }
    }
    private void SetTracesColor ( TraceFile file )
    {
      BidirectionalTraceFile bidirectionnalTraceFile = file as BidirectionalTraceFile;
      if ( bidirectionnalTraceFile == null )
      {
        return;
      }

      foreach ( TraceFileInfo traceFileInfo in bidirectionnalTraceFile.InfoUnidirectionalTraceAB )
      {
        if ( traceFileInfo.FastLine == null )
        {
          continue;
        }
        // Only the active file's active wavelength, matched within 1e-13, is highlighted. There
        // the active direction takes activeTraceColor and the other direction
        // oppositeDirectionTraceColor; every other series takes unactiveTraceColor.
        if ( ( file == this.traceManager.ActiveTraceFile ) && ( Math.Abs ( traceFileInfo.Wavelength - this.traceManager.ActiveTraceFile.ActiveWavelength ) < 1.0e-13 ) )
        {
          if ( traceFileInfo.Active )
          {
            traceFileInfo.FastLine.LinePen.Color = this.activeTraceColor;
          }
          else
          {
            traceFileInfo.FastLine.LinePen.Color = this.oppositeDirectionTraceColor;
          }
        }
        else
        {
          traceFileInfo.FastLine.LinePen.Color = this.unactiveTraceColor;
        }
      }

      // Same rule as the AB loop above, applied to the BA direction of each wavelength.
      foreach ( TraceFileInfo traceFileInfo in bidirectionnalTraceFile.InfoUnidirectionalTraceBA )
      {
        if ( traceFileInfo.FastLine == null )
        {
          continue;
        }
        if ( ( file == this.traceManager.ActiveTraceFile ) && ( Math.Abs ( traceFileInfo.Wavelength - this.traceManager.ActiveTraceFile.ActiveWavelength ) < 1.0e-13 ) )
        {
          if ( traceFileInfo.Active )
          {
            traceFileInfo.FastLine.LinePen.Color = this.activeTraceColor;
          }
          else
          {
            traceFileInfo.FastLine.LinePen.Color = this.oppositeDirectionTraceColor;
          }
        }
        else
        {
          traceFileInfo.FastLine.LinePen.Color = this.unactiveTraceColor;
        }
      }
    }

    /// <summary>
    /// The bottom-axis title shows the name of the current distance unit.
    /// </summary>
    private void SetUnitText ( )
    {
      this.graphic.BottomAxisTitle.Text = Convert.UnitToString((Int32)this.distanceUnit, true);
    }

    private void SubMarkerA_CursorSelectedByMouse ( Object sender, CursorSelectedEventArgs e )
    {
      this.OnMarkerSelectedByMouse ( );
    }

    private void SubMarkerB_CursorSelectedByMouse ( Object sender, CursorSelectedEventArgs e )
    {
      this.OnMarkerSelectedByMouse ( );
    }
    
    /// <summary>
    /// The timer fires only once: it disables itself, shows the panel on top and focuses the
    /// vertical button so that a later loss of focus closes the panel.
    /// </summary>
    private void timerButtonZoomSection_Tick ( Object sender, EventArgs e )
    {
      this.timerButtonZoomSection.Enabled = false;

      this.panelZoomDirections.Visible = true;
      this.panelZoomDirections.BringToFront ( );
      this.buttonZoomDirectionVertical.Focus ( );

      this.UpdateGraphMode ( );
    }

    /// <summary>
    /// Each mode highlights exactly one of its buttons. Only Zoom turns on rectangle zooming, and
    /// only Pan turns on panning; Select, ZoomIn and ZoomOut act through graphic_MouseDown. Any
    /// other mode value throws.
    /// </summary>
    private void UpdateGraphMode ( )
    {
      switch ( this.graphicMode )
      {
        case GraphicMode.Select:
          this.graphic.ZoomCustom.AllowCustomMouseZoom = false;
          this.graphic.Panning.Allow = Steema.TeeChart.ScrollModes.None;
          this.buttonSelect.BackColor = RalsanexColors.CompactLightSelectedBackColor;
          this.buttonZoomSection.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomIn.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomOut.BackColor = RalsanexColors.WindowBackground;
          this.buttonPan.BackColor = RalsanexColors.WindowBackground;
          break;

        case GraphicMode.Zoom:
          this.graphic.ZoomCustom.AllowCustomMouseZoom = true;
          this.graphic.Panning.Allow = Steema.TeeChart.ScrollModes.None;
          this.buttonSelect.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomIn.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomOut.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomSection.BackColor = RalsanexColors.CompactLightSelectedBackColor;
          this.buttonPan.BackColor = RalsanexColors.WindowBackground;
          break;

        case GraphicMode.Pan:
          this.graphic.ZoomCustom.AllowCustomMouseZoom = false;
          this.graphic.Panning.Allow = Steema.TeeChart.ScrollModes.Both;
          this.buttonSelect.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomSection.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomIn.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomOut.BackColor = RalsanexColors.WindowBackground;
          this.buttonPan.BackColor = RalsanexColors.CompactLightSelectedBackColor;
          break;

        case GraphicMode.ZoomIn:
          this.graphic.ZoomCustom.AllowCustomMouseZoom = false;
          this.graphic.Panning.Allow = Steema.TeeChart.ScrollModes.None;
          this.buttonSelect.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomSection.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomIn.BackColor = RalsanexColors.CompactLightSelectedBackColor;
          this.buttonZoomOut.BackColor = RalsanexColors.WindowBackground;
          this.buttonPan.BackColor = RalsanexColors.WindowBackground;
          break;

        case GraphicMode.ZoomOut:
          this.graphic.ZoomCustom.AllowCustomMouseZoom = false;
          this.graphic.Panning.Allow = Steema.TeeChart.ScrollModes.None;
          this.buttonSelect.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomSection.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomIn.BackColor = RalsanexColors.WindowBackground;
          this.buttonZoomOut.BackColor = RalsanexColors.CompactLightSelectedBackColor;
          this.buttonPan.BackColor = RalsanexColors.WindowBackground;
          break;

        default:
          throw new ArgumentOutOfRangeException ( );
      }

      // Button images follow the stored zoom direction, and marker selectability is reapplied
      // because it depends on the mode.
      this.SelectZoomDirection ( this.graphic.Zoom.Direction );
      this.UpdateMarkersEnabledForSelection ( );
    }

    /// <summary>
    /// Markers are selectable by mouse only in Select mode and only when enabled. A marker that is
    /// not enabled is also deselected, whatever the mode.
    /// </summary>
    private void UpdateMarkersEnabledForSelection ( )
    {
      if ( this.graphicMode == GraphicMode.Select )
      {
        this.graphic.Markers.SubMarkerA.EnabledForSelection = this.enableSubMarkerAForSelection;
        this.graphic.Markers.MarkerA.EnabledForSelection = this.enableMarkerAForSelection;
        this.graphic.Markers.MarkerB.EnabledForSelection = this.enableMarkerBForSelection;
        this.graphic.Markers.SubMarkerB.EnabledForSelection = this.enableSubMarkerBForSelection;
      }
      else
      {
        this.graphic.Markers.SubMarkerA.EnabledForSelection = false;
        this.graphic.Markers.MarkerA.EnabledForSelection = false;
        this.graphic.Markers.MarkerB.EnabledForSelection = false;
        this.graphic.Markers.SubMarkerB.EnabledForSelection = false;
      }

      if ( this.enableSubMarkerAForSelection == false )
      {
        this.graphic.Markers.SubMarkerA.Selected = false;
      }

      if ( this.enableSubMarkerBForSelection == false )
      {
        this.graphic.Markers.SubMarkerB.Selected = false;
      }

      if ( this.enableMarkerBForSelection == false )
      {
        this.graphic.Markers.MarkerB.Selected = false;
      }

      if ( this.enableMarkerAForSelection == false )
      {
        this.graphic.Markers.MarkerA.Selected = false;
      }
    }

    
    /// <summary>
    /// Besides the component container, the presenter that the factory holds under the Graphic name
    /// is removed on dispose.
    /// </summary>
    protected override void Dispose ( Boolean disposing )
    {
      if ( disposing )
      {
        if ( this.components != null )
        {
          this.components.Dispose ( );
        }
        
        if ( this.presenterFactory != null )
        {
          this.presenterFactory.Remove ( global::Ralsanex.Otdr.F200.UI.Presenter.Name.Graphic );
        }
      }
      base.Dispose ( disposing );
    }

    private void InitializeComponent ( )
    {
      this.SuspendLayout ( );

      this.Font = new System.Drawing.Font ( "Tahoma", 9F, System.Drawing.FontStyle.Regular );
      this.Name = "GraphicPage";
      // The page starts disabled; RefreshDirtyPage enables it once a bidirectional active file is
      // present.
      this.Enabled = false;

      this.ResumeLayout ( false );
    }
    #endregion

    /// <summary>
    /// Presses outside the plot rectangle are ignored. Inside it, Select picks the event nearest
    /// the clicked distance (converted to metres), and ZoomIn and ZoomOut zoom about the clicked
    /// point.
    /// </summary>
    private void graphic_MouseDown(Object sender, MouseEventArgs e)
    {
      Rectangle chartRectangle = this.graphic.Chart.ChartRect;
      
      if(!chartRectangle.Contains(e.X, e.Y))
      {
        return;
      }

      switch(this.graphicMode)
      {
        case GraphicMode.Select:
          this.presenter.SelectEventTableIndexByDistance(
            Convert.ToUnit(
              this.graphic.Axes.Bottom.CalcPosPoint(e.X),
              this.distanceUnit, 
              Unit.m));
          break;
          
        case GraphicMode.ZoomIn:
          Double maxPercentageX = 200.0;
          Double maxPercentageY = 200.0;

          Double graphYValue = this.graphic.Axes.Left.Maximum - this.graphic.Axes.Left.Minimum;
          Double graphXValue = this.graphic.Axes.Bottom.Maximum - this.graphic.Axes.Bottom.Minimum;
          // Vertical floor of 0.01, the same value the mouse-zoom path uses as its minimum height.
          Double minHeightScale = 0.01;//m

          Double minWidthScale = this.CalcHorizontalDistanceBetween2Points();

          // maxPercentageY is capped so the bottom-axis span divided by its factor stays at least
          // one sample spacing. For example, a span of 0.15 with spacing 0.1 gives 0.075 at 200 %,
          // so the cap becomes 0.15 / 0.1 × 100 = 150.
          if(graphXValue / (maxPercentageY / 100.0) < minWidthScale)
          {
            maxPercentageY = (graphXValue / minWidthScale) * 100.0;
          }

          // maxPercentageX is capped the same way against the left-axis span and the 0.01 floor.
          // For example, a span of 0.015 caps it at 150.
          if(graphYValue / (maxPercentageX / 100.0) < minHeightScale)
          {
            maxPercentageX = (graphYValue / minHeightScale) * 100.0;
          }

          //To zoom only in one direction when zoom direction is 
          switch(this.graphic.Zoom.Direction)
          {
            // A horizontal direction sets maxPercentageX to 100, and a vertical one sets
            // maxPercentageY to 100; ZoomPercent receives maxPercentageY first.
            case Steema.TeeChart.ZoomDirections.Horizontal:
              maxPercentageX = 100.0;
              break;

            case Steema.TeeChart.ZoomDirections.Vertical:
              maxPercentageY = 100.0;
              break;

            default:
              break;
          }

          this.graphic.ZoomCustom.ZoomPercent(maxPercentageY, maxPercentageX, new Point(e.X, e.Y), Steema.TeeChart.ZoomDirections.Both);
          break;

        case GraphicMode.ZoomOut:
          // Zooming out uses 50 for both arguments. A horizontal direction sets y to 100 and a
          // vertical one sets x to 100.
          Double x = 50;
          Double y = 50;
          switch(this.graphic.Zoom.Direction)
          {
            case Steema.TeeChart.ZoomDirections.Horizontal:
              y = 100.0;
              break;

            case Steema.TeeChart.ZoomDirections.Vertical:
              x = 100.0;
              break;

            default:
              break;
          }
          this.graphic.ZoomCustom.ZoomPercent(x, y, new Point(e.X, e.Y), Steema.TeeChart.ZoomDirections.Both);
          break;
        
        default:
          break;
      }
    }

    /// <summary>
    /// Every zoom mode lasts for one zoom: when the chart reports a zoom, the presenter restores
    /// the mode that was active before.
    /// </summary>
    private void graphic_Zoomed(Object sender, EventArgs e)
    {
      switch(this.graphicMode)
      {
        case GraphicMode.Zoom:
        case GraphicMode.ZoomIn:
        case GraphicMode.ZoomOut:
          this.presenter.RestorePreviousGraphicMode();
          break;

        default:
          break;
      }
    }

    /// <summary>
    /// Each 120-unit wheel notch moves the markers one step, opposite in sign to the wheel delta. A
    /// delta of 240 moves them −2, and integer division makes a delta under 120 move nothing.
    /// </summary>
    private void graphic_MouseWheel ( Object sender, MouseEventArgs e )
    {
      this.graphic.Markers.IncreaseX ( -e.Delta / 120);
    }

    /// <summary>
    /// Swaps the normal and disabled images of the zoom buttons to show the current direction; any
    /// other value throws.
    /// </summary>
    private void SelectZoomDirection(Steema.TeeChart.ZoomDirections zoomDirection)
    {
      switch(zoomDirection)
      {
        case Steema.TeeChart.ZoomDirections.Horizontal:
          this.buttonZoomSection.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomMenuColorZoomRectX;
          this.buttonZoomSection.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorZoomX;
          this.buttonZoomIn.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomInX;
          this.buttonZoomIn.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorZoomInX;
          this.buttonZoomOut.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomOutX;
          this.buttonZoomOut.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorZoomOutX;
          break;
        
        case Steema.TeeChart.ZoomDirections.Vertical:
          this.buttonZoomSection.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomMenuColorZoomRectY;
          this.buttonZoomSection.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomMenuDisabledColorZoomRectY;
          this.buttonZoomIn.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomInY;
          this.buttonZoomIn.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorZoomInY;
          this.buttonZoomOut.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomOutY;
          this.buttonZoomOut.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorZoomOutY;
          break;
        
        case Steema.TeeChart.ZoomDirections.Both:
          this.buttonZoomSection.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomMenuColorZoomRectXY;
          this.buttonZoomSection.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomMenuDisabledColorZoomRectXY;
          this.buttonZoomIn.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomInXY;
          this.buttonZoomIn.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorZoomInXY;
          this.buttonZoomOut.Image = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomOutXY;
          this.buttonZoomOut.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorZoomOutXY;
          break;

        default:
          throw new ArgumentOutOfRangeException ( );
      }
    }

    /// <summary>
    /// Sets centred images and disabled-state images for every button; it runs after
    /// InitializeControl, so the buttons already exist.
    /// </summary>
    private void InitializeDesigner()
    {
      this.buttonSelect.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledZoomArrow24;
      this.buttonSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonPan.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorPanHand;
      this.buttonPan.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonZoomSection.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomMenuDisabledColorZoomRectXY;
      this.buttonZoomSection.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonFull.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorZoomFull;
      this.buttonFull.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonZoomIn.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorZoomInXY;
      this.buttonZoomIn.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonZoomOut.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorZoomOutXY;
      this.buttonZoomOut.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonZoomAuto.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomDisabledColorZoomAuto;
      this.buttonZoomAuto.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonZoomDirectionHorizontal.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomX;
      this.buttonZoomDirectionHorizontal.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonZoomDirectionVertical.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomY;
      this.buttonZoomDirectionVertical.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonZoomDirectionBoth.DisabledButtonImage = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ZoomColorZoomXY;
      this.buttonZoomDirectionBoth.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
    }
  }
}
