/*
 * Keeps four chart cursors (sub marker A, marker A, marker B and sub marker B) in order along the
 * horizontal axis, with the order reversed when RightToLeft is set. Keyboard steps, timer repeats
 * and mouse drags all end in MarkerX_LockModeChecking, which turns one cursor's proposed X into a
 * shared offset. UpdateMarkerPosition clamps that offset against every selected marker's limits,
 * and SetMarkersPositions applies it, restores ordering and raises MarkersChanged when something
 * moved. SetMarkersLimits derives the limits from the series range, the LockMode and unselected
 * neighbours, and SetMarkersClickTolerances splits pixel gaps into click zones; both rerun after
 * most changes.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
#endregion

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
  /// <summary>
  /// Represents a collection of cursors.
  /// </summary>
  [CLSCompliant(false)]
  public class Markers : IDisposable
  {

    #region Private Variables

    /// <summary>
    /// Chart that owns the four cursors. Its AfterDraw and MouseUp events are subscribed in the
    /// constructor and unsubscribed in Dispose, so Dispose must be called to detach this object
    /// from the chart.
    /// </summary>
    private readonly Graph graph;

    /// <summary>
    /// Inner cursor on the A side. In left-to-right mode the X order is subMarkerA, markerA,
    /// markerB, subMarkerB, and InvertMarkersPosition reverses the values when RightToLeft changes.
    /// </summary>
    private readonly CursorTool markerA;

    private readonly CursorTool markerB;

    /// <summary>
    /// Outer cursor on the A side. In the Aa and AaBb lock modes it moves together with markerA at
    /// a fixed gap, which SetMarkersLimits accounts for when computing every marker's range.
    /// </summary>
    private readonly CursorTool subMarkerA;

    private readonly CursorTool subMarkerB;

    /// <summary>
    /// Timer-driven repeaters. Their events call IncreaseX or DecreaseX with the step count they
    /// report, so continuous moves follow the same checks as single steps.
    /// </summary>
    private readonly CursorContinuousMove increaseContinuousX;

    private readonly CursorContinuousMove decreaseContinuousX;

    private Series associatedSeries;

    /// <summary>
    /// Pixel margin from the plot edge inside which ScrollGraphIfNeeded pans horizontally. It is
    /// also copied to each cursor in the constructor and by the property setter.
    /// </summary>
    private int autoScrollHorizontalTolerance = 10;

    /// <summary>
    /// Vertical counterpart used only by ScrollGraphIfNeeded. Unlike the horizontal value, it is
    /// never copied to the cursors.
    /// </summary>
    private int autoScrollVerticalTolerance = 10;

    private bool autoScroll;

    private Color color;

    private Color textColor = Color.Black;

    private bool enabled;

    /// <summary>
    /// Lets AssociatedSeries reset the marker positions only on its first assignment, so later
    /// series changes keep the current placement.
    /// </summary>
    private bool firstAssociatedSeriesDone;

    /// <summary>
    /// Set after a pan and cleared in graphic_AfterDraw. While it is set, ScrollGraphIfNeeded uses
    /// the projected pixel bounds below instead of the axes' own, which have not been redrawn yet.
    /// This keeps several moves before one redraw from repeating the same pan.
    /// </summary>
    private bool graphAlreadyPanned;

    private int graphAlreadyPannedMaxX;

    private int graphAlreadyPannedMaxY;

    private int graphAlreadyPannedMinX;

    private int graphAlreadyPannedMinY;

    /// <summary>
    /// True while IncreaseX or DecreaseX apply a step. UpdateMarkerPosition then skips its own
    /// scroll, because the step methods call ScrollGraphIfNeeded themselves.
    /// </summary>
    private bool movedByIncreaseDecrease;

    private bool rightToLeft;

    /// <summary>
    /// Starts at the LockMode value 0. It is read by SetMarkersLimits, ValidateMarkerPosition and
    /// the four CursorSelectedByMouse handlers.
    /// </summary>
    private LockMode currentMarkerMode = 0;

    /// <summary>
    /// Cursor that received PerformMouseDownOnCursorTool. graph_MouseUp releases it and clears the
    /// field, so at most one pressed cursor is tracked at a time.
    /// </summary>
    private CursorTool markerToBeSelectedDuringMouseDown;

    /// <summary>
    /// Default value held here only. The constructor does not pass it to the cursors; only the
    /// ClickToleranceValue setter does.
    /// </summary>
    private int clickToleranceValue = 20;

    #endregion

    public Markers(Graph graph)
    {
      this.graph = graph;

      // Sub markers get SizeVertical 40 and have one X limit opened up: the maximum for sub A and
      // the minimum for sub B. SetMarkersLimits later assigns both limits for every cursor.
      this.subMarkerA = new CursorTool(graph);
      this.subMarkerA.SizeVertical = 40;
      this.subMarkerA.MaximumXValue = Double.MaxValue;
      this.subMarkerA.Active = false;
      this.subMarkerA.AutoScrollHorizontalTolerance = this.autoScrollHorizontalTolerance;
      this.subMarkerA.AllowMouseDraggingOutsideGraph = this.autoScroll;

      this.markerA = new CursorTool(graph);
      // Markers A and B start selected, so a step moves both once they are shown. All four cursors
      // start inactive until Active or SetMarkersVisible turns them on.
      this.markerA.Selected = true;
      this.markerA.Text = "A ";
      this.markerA.Active = false;
      this.markerA.AutoScrollHorizontalTolerance = this.autoScrollHorizontalTolerance;
      this.markerA.AllowMouseDraggingOutsideGraph = this.autoScroll;

      this.markerB = new CursorTool(graph);
      this.markerB.Selected = true;
      this.markerB.Text = " B";
      this.markerB.Active = false;
      this.markerB.AutoScrollHorizontalTolerance = this.autoScrollHorizontalTolerance;
      this.markerB.AllowMouseDraggingOutsideGraph = this.autoScroll;

      this.subMarkerB = new CursorTool(graph);
      this.subMarkerB.SizeVertical = 40;
      this.subMarkerB.MinimumXValue = Double.MinValue;
      this.subMarkerB.Active = false;
      this.subMarkerB.AutoScrollHorizontalTolerance = this.autoScrollHorizontalTolerance;
      this.subMarkerB.AllowMouseDraggingOutsideGraph = this.autoScroll;

      // Every cursor's LockModeChecking goes to the shared MarkerX_LockModeChecking, so a move
      // requested on one cursor becomes a move of every selected cursor.
      this.subMarkerA.SelectedChanged += this.subMarkerA_SelectedChanged;
      this.subMarkerA.CursorSelectedByMouse += this.subMarkerA_CursorSelectedByMouse;
      this.subMarkerA.ActiveChanged += this.subMarkerA_ActiveChanged;
      this.subMarkerA.MouseUpAfterDragging += this.subMarkerA_MouseUpAfterDragging;
      this.subMarkerA.LockModeChecking += this.MarkerX_LockModeChecking;

      this.markerA.SelectedChanged += this.markerA_SelectedChanged;
      this.markerA.ActiveChanged += this.markerA_ActiveChanged;
      this.markerA.CursorSelectedByMouse += this.markerA_CursorSelectedByMouse;
      this.markerA.MouseUpAfterDragging += this.markerA_MouseUpAfterDragging;
      this.markerA.LockModeChecking += this.MarkerX_LockModeChecking;

      this.markerB.SelectedChanged += this.markerB_SelectedChanged;
      this.markerB.ActiveChanged += this.markerB_ActiveChanged;
      this.markerB.CursorSelectedByMouse += this.markerB_CursorSelectedByMouse;
      this.markerB.MouseUpAfterDragging += this.markerB_MouseUpAfterDragging;
      this.markerB.LockModeChecking += this.MarkerX_LockModeChecking;

      this.subMarkerB.SelectedChanged += this.subMarkerB_SelectedChanged;
      this.subMarkerB.CursorSelectedByMouse += this.subMarkerB_CursorSelectedByMouse;
      this.subMarkerB.ActiveChanged += this.subMarkerB_ActiveChanged;
      this.subMarkerB.MouseUpAfterDragging += this.subMarkerB_MouseUpAfterDragging;
      this.subMarkerB.LockModeChecking += this.MarkerX_LockModeChecking;

      // Screen positions can change on each redraw, so the AfterDraw handler recomputes the click
      // zones and resets the pan state.
      this.graph.AfterDraw += this.graphic_AfterDraw;

      this.increaseContinuousX = new CursorContinuousMove(CursorContinuousMove.MovingDirection.Increase);
      this.increaseContinuousX.IncreaseMarker += this.increaseContinuousX_IncreaseMarker;

      this.decreaseContinuousX = new CursorContinuousMove(CursorContinuousMove.MovingDirection.Decrease);
      this.decreaseContinuousX.DecreaseMarker += this.decreaseContinuousX_DecreaseMarker;

      ((Control)this.graph).MouseUp += this.graph_MouseUp;

    }

    #region Public Properties

    /// <summary>
    /// Gets or sets locking mode on markers.
    /// </summary>
    public LockMode MoveMarkerMode
    {
      get
      {
        return this.currentMarkerMode;
      }
      set
      {
        // Limits depend on the lock mode, so they are rebuilt as soon as the mode changes.
        this.currentMarkerMode = value;
        this.SetMarkersLimits();
      }
    }

    /// <summary>
    /// When <see cref="Active"/> is set to false and set <paramref name="value"/> to true then <see cref="CursorTool.Selected"/> of active markers will be true
    /// </summary>
    /// <remarks>
    /// This hack has been added to keep CursorTool.Selected to true for all markers even though CursorTool is set to Inactive. 
    /// Happen when KeepSelectedWhileInActive is true and one of the stack i.e. subMarkerA, Marker A, Marker B or subMarkerB is 
    /// deleted i.e. CursorTool.Active is set to false.
    /// </remarks>
    public bool KeepSelectedWhileInActive
    {
      set
      {
        this.subMarkerA.KeepSelectedWhileInActive = value;
        this.markerA.KeepSelectedWhileInActive = value;
        this.markerB.KeepSelectedWhileInActive = value;
        this.subMarkerB.KeepSelectedWhileInActive = value;
      }
    }

    /// <summary>
    /// When set to true then atleast one of the Markers are shown otherwise all markers will be invisible on the chart
    /// </summary>
    public bool Active
    {
      get
      {
        // True when any one of the four is shown. The setter shows or hides all four together
        // through SetMarkersVisible.
        return this.subMarkerA.Active || this.markerA.Active || this.markerB.Active || this.subMarkerB.Active;
      }
      set
      {
        this.SetMarkersVisible(value, value, value, value);
      }
    }

    /// <summary>
    /// Gets or sets the series to which markers are attached.
    /// </summary>
    [CLSCompliant(false)]
    public Series AssociatedSeries
    {
      get
      {
        return this.associatedSeries;
      }

      set
      {
        this.associatedSeries = value;

        // All four cursors are attached to the same series, so SetMarkersLimits reads the same X
        // range for each of them.
        this.markerA.Series = this.associatedSeries;
        this.markerB.Series = this.associatedSeries;
        this.subMarkerA.Series = this.associatedSeries;
        this.subMarkerB.Series = this.associatedSeries;

        // Only the first series assignment places the markers at their default fractions (see
        // ResetMarkerPosition).
        if (!this.firstAssociatedSeriesDone)
        {
          this.ResetMarkerPosition();
          this.firstAssociatedSeriesDone = true;
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the markers automatically scroll the graph when the user
    /// tries to drag them off the viewable region or not.
    /// </summary>
    public bool AutoScroll
    {
      get
      {
        return this.autoScroll;
      }
      set
      {
        this.autoScroll = value;
        // The flag is mirrored onto each cursor. When it is false,
        // PerfromMarkerMouseMoveWhenSelected ignores drag moves whose pointer is outside the axis
        // rectangle.
        this.markerA.AllowMouseDraggingOutsideGraph = value;
        this.markerB.AllowMouseDraggingOutsideGraph = value;
        this.subMarkerA.AllowMouseDraggingOutsideGraph = value;
        this.subMarkerB.AllowMouseDraggingOutsideGraph = value;
      }
    }

    public int AutoScrollHorizontalTolerance
    {
      get
      {
        return autoScrollHorizontalTolerance;
      }

      set
      {
        autoScrollHorizontalTolerance = value;
        // Each cursor keeps its own copy of the tolerance, so the new value is pushed to all four.
        this.subMarkerA.AutoScrollHorizontalTolerance = this.autoScrollHorizontalTolerance;
        this.markerA.AutoScrollHorizontalTolerance = this.autoScrollHorizontalTolerance;
        this.markerB.AutoScrollHorizontalTolerance = this.autoScrollHorizontalTolerance;
        this.subMarkerB.AutoScrollHorizontalTolerance = this.autoScrollHorizontalTolerance;
      }
    }

    public int AutoScrollVerticalTolerance
    {
      get
      {
        return autoScrollVerticalTolerance;
      }

      set
      {
        // Only ScrollGraphIfNeeded reads this value; the cursors are not updated.
        autoScrollVerticalTolerance = value;

      }
    }

    public Color Color
    {
      get
      {
        return this.color;
      }
      set
      {
        this.color = value;

        // The stored color is also applied to each cursor's CursorColor, so every marker line
        // shares one color.
        this.markerA.CursorColor = value;
        this.markerB.CursorColor = value;
        this.subMarkerA.CursorColor = value;
        this.subMarkerB.CursorColor = value;
      }
    }

    public bool Enabled
    {
      get
      {
        return this.enabled;
      }
      set
      {
        this.enabled = value;

        // EnabledForSelection controls mouse picking in GetSelectableMarkerUnderMouse and
        // cursor-shape updates in PerformMarkerMouseMove.
        if (this.subMarkerA != null)
        {
          this.subMarkerA.EnabledForSelection = value;
        }

        if (this.markerA != null)
        {
          this.markerA.EnabledForSelection = value;
        }

        if (this.markerB != null)
        {
          this.markerB.EnabledForSelection = value;
        }

        if (this.subMarkerB != null)
        {
          this.subMarkerB.EnabledForSelection = value;
        }
      }
    }

    /// <summary>
    /// Gets the <see cref="CursorTool"/> representing the marker A.
    /// </summary>
    [CLSCompliant(false)]
    public CursorTool MarkerA
    {
      get
      {
        return this.markerA;
      }
    }

    /// <summary>
    /// Gets the <see cref="CursorTool"/> representing the marker B.
    /// </summary>
    [CLSCompliant(false)]
    public CursorTool MarkerB
    {
      get
      {
        return this.markerB;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance displays measurements from right to left.
    /// </summary>
    public bool RightToLeft
    {
      get
      {
        return this.rightToLeft;
      }
      set
      {
        // Only a real change inverts positions. InvertMarkersPosition mirrors the values, and
        // running it twice would swap them back.
        if (this.rightToLeft != value)
        {
          this.rightToLeft = value;
          this.InvertMarkersPosition();
          this.SetMarkersClickTolerances();
        }
      }
    }

    /// <summary>
    /// Gets the <see cref="CursorTool"/> representing the sub marker A.
    /// </summary>
    [CLSCompliant(false)]
    public CursorTool SubMarkerA
    {
      get
      {
        return this.subMarkerA;
      }
    }

    /// <summary>
    /// Gets the <see cref="CursorTool"/> representing the sub marker B.
    /// </summary>
    [CLSCompliant(false)]
    public CursorTool SubMarkerB
    {
      get
      {
        return this.subMarkerB;
      }
    }

    /// <summary>
    /// Gets or sets the color of the text used to print the markers' name.
    /// </summary>
    public Color TextColor
    {
      get
      {
        return this.textColor;
      }
      set
      {
        this.textColor = value;
        this.subMarkerA.TextColor = value;
        this.markerA.TextColor = value;
        this.markerB.TextColor = value;
        this.subMarkerB.TextColor = value;
      }
    }

    /// <summary>
    /// When set to true will show the marker text in bold.
    /// </summary>
    public bool ShowMarkersTextInBold
    {
      set
      {
        this.subMarkerA.ShowMarkersTextInBold = value;
        this.markerA.ShowMarkersTextInBold = value;
        this.markerB.ShowMarkersTextInBold = value;
        this.subMarkerB.ShowMarkersTextInBold = value;
      }
    }

    /// <summary>
    /// Distance in pixels, from the axis the user will need to click to select the cursor.
    /// </summary>
    /// <value>Distance in pixels, from the axis the user will need to click to select the cursor.</value>
    public int ClickToleranceValue
    {
      get
      {
        return clickToleranceValue;
      }
      set
      {
        clickToleranceValue = value;

        // Each cursor's ClickToleranceValue caps the left and right zones computed in
        // SetMarkersClickTolerances.
        this.subMarkerA.ClickToleranceValue = value;
        this.markerA.ClickToleranceValue = value;
        this.markerB.ClickToleranceValue = value;
        this.subMarkerB.ClickToleranceValue = value;
      }
    }
    #endregion

    #region IDisposable Members

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Events are detached from the graph before the cursors are disposed, so later AfterDraw
        // or MouseUp events no longer reach this object.
        this.graph.AfterDraw -= this.graphic_AfterDraw;
        ((Control)this.graph).MouseUp -= this.graph_MouseUp;
        this.subMarkerA.Dispose();
        this.markerA.Dispose();
        this.markerB.Dispose();
        this.subMarkerB.Dispose();
        this.increaseContinuousX.Dispose();
        this.decreaseContinuousX.Dispose();
      }
    }

    #endregion

    #region EventHandler

    /// <summary>
    /// Raised after each DecreaseX call that passes the limit check, even when DecreaseMarkers
    /// found no selected, active marker to move.
    /// </summary>
    public event EventHandler MarkerDecremented;

    /// <summary>
    /// Raised after each IncreaseX call that passes the limit check, with the same rule as
    /// MarkerDecremented.
    /// </summary>
    public event EventHandler MarkerIncremented;

    /// <summary>
    /// Raised by SetMarkersPositions when at least one marker moved by more than 1e-13, and by
    /// BringAllMarkersInCurrentView. The args carry one changed flag per marker plus the four
    /// cursors.
    /// </summary>
    public event EventHandler<MarkersChangedEventArgs> MarkersChanged;

    /// <summary>
    /// Forwarded from each cursor's SelectedChanged, with this object as sender, after the limits
    /// are recomputed.
    /// </summary>
    public event EventHandler<CursorSelectedEventArgs> MarkerSelectionChanged;

    public event EventHandler<EventArgs> MouseUpAfterDragging;

    /// <summary>
    /// Raised with the cursor, not this object, as sender whenever the pointer is over a part of
    /// that cursor after a move.
    /// </summary>
    public event EventHandler<MouseEventArgs> MouseMoveCompleted;

    #endregion

    #region Public Methods

    public void ChartResized()
    {
      subMarkerA.ChartResized();
      markerA.ChartResized();
      markerB.ChartResized();
      subMarkerB.ChartResized();
    }

    /// <summary>
    /// Clears the selection of all the cursors.
    /// </summary>
    public void ClearSelection()
    {
      // Unlike SetMarkersSelected, this sets the flags directly and invalidates no layers.
      markerA.Selected = false;
      markerB.Selected = false;
      subMarkerA.Selected = false;
      subMarkerB.Selected = false;
    }

    public void Draw(Graphics graphics)
    {
      // A null Graphics draws nothing. Otherwise the cursors are drawn in the order sub A, A, B,
      // sub B.
      if (graphics != null)
      {
        subMarkerA.Draw(graphics);
        markerA.Draw(graphics);
        markerB.Draw(graphics);
        subMarkerB.Draw(graphics);
      }
    }

    private void graphic_AfterDraw(object sender, Graphics3D graphics)
    {
      this.SetMarkersClickTolerances();
      // Clearing the flag makes the next ScrollGraphIfNeeded read the axes' real pixel bounds
      // again, now that the pan has been drawn.
      this.graphAlreadyPanned = false;
    }

    /// <summary>
    /// Gets the <see cref="CursorContinuousMove"/> representing the "continuous move of the marker B".
    /// </summary>
    [CLSCompliant(false)]
    public CursorContinuousMove IncreaseContinuousX
    {
      get
      {
        return this.increaseContinuousX;
      }
    }


    private void increaseContinuousX_IncreaseMarker(object sender, CursorTimerEventArgs e)
    {
      this.IncreaseX(e.Step);
    }

    /// <summary>
    /// Increases the cursors positions by one step.
    /// </summary>
    public void IncreaseX()
    {
      this.IncreaseX(1);
    }

    /// <summary>
    /// Increases the cursors positions by a given amount.
    /// </summary>
    public void IncreaseX(int steps)
    {
      // A count of zero does nothing. A negative count is passed to DecreaseX with its sign
      // flipped.
      if (steps == 0)
      {
        return;
      }
      if (steps < 0)
      {
        this.DecreaseX(-steps);
        return;
      }

      // The whole step is refused if any selected marker would pass its maximum. The argument
      // order differs by direction, so the relaxed check inside AllSelectedMarkersCanIncrease
      // covers subMarkerB via markerB left-to-right, and subMarkerA via markerA right-to-left.
      if (this.rightToLeft)
      {
        if (!this.AllSelectedMarkersCanIncrease(steps, this.subMarkerA, this.markerA, this.markerB, this.subMarkerB))
        {
          return;
        }
      }
      else if (!this.AllSelectedMarkersCanIncrease(steps, this.subMarkerB, this.markerB, this.markerA, this.subMarkerA))
      {
        return;
      }

      double mIValue = this.subMarkerA.XValue;
      double mAValue = this.markerA.XValue;
      double mBValue = this.markerB.XValue;
      double mIIValue = this.subMarkerB.XValue;

      try
      {
        this.graph.SuspendLayout();
        movedByIncreaseDecrease = true;
        // IncreaseMarkers' parameter names are positional roles. Left-to-right, the field
        // subMarkerB fills its subMarkerA parameter.
        if (this.rightToLeft)
        {
          IncreaseMarkers(steps, this.subMarkerA, this.markerA, this.markerB, this.subMarkerB);
        }
        else
        {
          IncreaseMarkers(steps, this.subMarkerB, this.markerB, this.markerA, this.subMarkerA);
        }
        // Raised after the move even if no marker was selected and active.
        this.OnMarkerIncremented(EventArgs.Empty);
        movedByIncreaseDecrease = false;
      }
      finally
      {
        // ResumeLayout sits in finally, so an exception during the move does not leave the graph's
        // layout suspended.
        this.graph.ResumeLayout();
      }
    }

    /// <summary>
    /// Gets the <see cref="CursorContinuousMove"/> representing the "continuous move of the markers A and B".
    /// </summary>
    [CLSCompliant(false)]
    public CursorContinuousMove DecreaseContinuousX
    {
      get
      {
        return this.decreaseContinuousX;
      }
    }


    private void decreaseContinuousX_DecreaseMarker(object sender, CursorTimerEventArgs e)
    {
      this.DecreaseX(e.Step);
    }

    /// <summary>
    /// Decreases the cursors positions by one step.
    /// </summary>
    public void DecreaseX()
    {
      this.DecreaseX(1);
    }

    /// <summary>
    /// Decreases the cursors positions by a given amount.
    /// </summary>
    public void DecreaseX(int steps)
    {
      // A count of zero does nothing. A negative count is passed to IncreaseX with its sign
      // flipped.
      if (steps == 0)
      {
        return;
      }
      if (steps < 0)
      {
        this.IncreaseX(-steps);
        return;
      }
      // A step that would take any selected marker below its minimum is refused as a whole. As in
      // IncreaseX, subMarkerB is relaxed via markerB left-to-right and subMarkerA via markerA
      // right-to-left.
      if (this.rightToLeft)
      {
        if (!this.AllSelectedMarkersCanDecrease(steps, this.subMarkerB, this.markerB, this.markerA, this.subMarkerA))
        {
          return;
        }
      }
      else if (!this.AllSelectedMarkersCanDecrease(steps, this.subMarkerA, this.markerA, this.markerB, this.subMarkerB))
      {
        return;
      }
      double mIValue = this.subMarkerA.XValue;
      double mAValue = this.markerA.XValue;
      double mBValue = this.markerB.XValue;
      double mIIValue = this.subMarkerB.XValue;
      try
      {
        this.graph.SuspendLayout();
        this.movedByIncreaseDecrease = true;
        if (this.rightToLeft)
        {

          // Right-to-left, the fields are passed in mirrored order, so DecreaseMarkers' parameter
          // named subMarkerA receives the field subMarkerB.
          DecreaseMarkers(steps, subMarkerB, markerB, markerA, subMarkerA);
        }
        else
        {

          DecreaseMarkers(steps, subMarkerA, markerA, markerB, subMarkerB);
        }
        // Raised after the move even if nothing was selected and active.
        this.OnMarkerDecremented(EventArgs.Empty);
        this.movedByIncreaseDecrease = false;
      }
      finally
      {
        this.graph.ResumeLayout();
      }
    }

    private bool AllSelectedMarkersCanDecrease(int steps, CursorTool subMarker1, CursorTool marker1, CursorTool marker2, CursorTool subMarker2)
    {
      // Each check only counts for a selected marker; unselected markers stay put and cannot block
      // the step. For example, if marker1 is selected with minimum 4 and its proposed position is
      // 3, the method returns false.
      double subMarker1Position = subMarker1.CalcDecreasePosition(steps, true);
      if (subMarker1.Selected && subMarker1Position < subMarker1.MinimumXValue)
      {
        return false;
      }
      double marker1Position = marker1.CalcDecreasePosition(steps, true);
      if (marker1.Selected && marker1Position < marker1.MinimumXValue)
      {
        return false;
      }
      double marker2Position = marker2.CalcDecreasePosition(steps, true);
      if (marker2.Selected && marker2Position < marker2.MinimumXValue)
      {
        return false;
      }
      double subMarker2Position = subMarker2.CalcDecreasePosition(steps, true);
      double subMarker2Minimum = subMarker2.MinimumXValue;
      // When marker2 moves too, subMarker2's minimum is lowered by marker2's proposed travel. A
      // limit derived from a marker that is itself moving then does not block the step.
      if (marker2.Selected)
      {
        subMarker2Minimum -= marker2.XValue - marker2Position;
      }
      if (subMarker2.Selected && subMarker2Position < subMarker2Minimum)
      {
        return false;
      }
      return true;
    }

    private bool AllSelectedMarkersCanIncrease(int steps, CursorTool subMarker1, CursorTool marker1, CursorTool marker2, CursorTool subMarker2)
    {
      // Checks run in the opposite order to the decrease check. The marker with the highest X in
      // the current direction is tested first, and every selected marker must stay at or below its
      // maximum.
      double subMarker2Position = subMarker2.CalcIncreasePosition(steps, true);
      if (subMarker2.Selected && subMarker2Position > subMarker2.MaximumXValue)
      {
        return false;
      }
      double marker2Position = marker2.CalcIncreasePosition(steps, true);
      if (marker2.Selected && marker2Position > marker2.MaximumXValue)
      {
        return false;
      }
      double marker1Position = marker1.CalcIncreasePosition(steps, true);
      if (marker1.Selected && marker1Position > marker1.MaximumXValue)
      {
        return false;
      }
      double subMarker1Position = subMarker1.CalcIncreasePosition(steps, true);
      double subMarker1Maximum = subMarker1.MaximumXValue;
      // This mirrors the decrease relaxation: a selected marker1 raises subMarker1's maximum by
      // marker1's proposed travel. Example: maximum 50, marker1 at 50 proposing 52, so subMarker1
      // may reach 52 + (its own limit − 50).
      if (marker1.Selected)
      {
        subMarker1Maximum += marker1Position - marker1.XValue;
      }
      if (subMarker1.Selected && subMarker1Position > subMarker1Maximum)
      {
        return false;
      }
      return true;
    }

    private void DecreaseMarkers(int steps, CursorTool subMarkerA, CursorTool markerA, CursorTool markerB, CursorTool subMarkerB)
    {
      // Within this method the parameter names shadow the fields and stand for positional roles.
      // DecreaseX passes the fields in mirrored order for right-to-left.
      CursorTool toModify = null;
      // double.MinValue marks a marker that is not moving, so Math.Max below ignores it. Among
      // moving markers the largest, least negative travel wins. Example: A would travel −2 and B
      // −1.5, so every selected marker moves −1.5.
      double mIDiff = double.MinValue;
      double mADiff = double.MinValue;
      double mIIDiff = double.MinValue;
      double mBDiff = double.MinValue;
      // Finds the first selected, active marker inside the visible bottom-axis range, scanning
      // from the low-X end of the current direction. If one exists, it decides where to scroll,
      // and CalcDecreasePosition receives false as its second argument.
      var overlapping = this.GetOverlappingMarker(!this.rightToLeft);
      if (markerA.Selected && markerA.Active)
      {
        mADiff = markerA.CalcDecreasePosition(steps, overlapping == null) - markerA.XValue;
        toModify = markerA;
      }
      if (subMarkerA.Selected && subMarkerA.Active)
      {
        mIDiff = subMarkerA.CalcDecreasePosition(steps, overlapping == null) - subMarkerA.XValue;
        toModify = subMarkerA;
      }
      // markerB and subMarkerB are exclusive here: when markerB moves, subMarkerB's travel is not
      // computed. Either of them becomes toModify only if no A-side marker already did.
      if (markerB.Selected && markerB.Active)
      {
        mBDiff = markerB.CalcDecreasePosition(steps, overlapping == null) - markerB.XValue;
        if (toModify == null)
        {
          toModify = markerB;
        }
      }
      else if (subMarkerB.Selected && subMarkerB.Active)
      {
        mIIDiff = subMarkerB.CalcDecreasePosition(steps, overlapping == null) - subMarkerB.XValue;
        if (toModify == null)
        {
          toModify = subMarkerB;
        }
      }
      double result = Math.Max(mIIDiff, Math.Max(mIDiff, Math.Max(mADiff, mBDiff)));
      // Both diffs still at the sentinel means no selected, active marker took part, so nothing
      // moves or scrolls.
      if (result == double.MinValue)
      {
        return;
      }
      // toModify only carries the value. MarkerX_LockModeChecking turns it back into the travel
      // result, and UpdateMarkerPosition applies that travel to every selected marker.
      this.RaiseLockCheckEvent(toModify, toModify.XValue + result);
      // This scroll does not check AutoScroll. UpdateMarkerPosition's own scroll is skipped while
      // movedByIncreaseDecrease is set.
      ScrollGraphIfNeeded(overlapping == null ? toModify : overlapping);
    }

    private CursorTool GetOverlappingMarker(bool leftToRight)
    {
      // Chooses which end of the marker sequence to scan from. The decrease path passes
      // !rightToLeft and the increase path passes rightToLeft.
      if (leftToRight)
      {
        return this.GetOverListLeftToRight();
      }
      else
      {
        return this.GetOverListRightToLeft();
      }

    }

    private CursorTool GetOverListLeftToRight()
    {
      // Returns the first marker, in the order sub A, A, B, sub B, that is active, selected and
      // within the bottom axis range, or null if none qualifies.
      if (this.IsOverlappedAndVisibleSelected(subMarkerA))
      {
        return subMarkerA;
      }
      if (this.IsOverlappedAndVisibleSelected(this.MarkerA))
      {
        return this.MarkerA;
      }
      if (this.IsOverlappedAndVisibleSelected(this.MarkerB))
      {
        return this.MarkerB;
      }
      if (this.IsOverlappedAndVisibleSelected(subMarkerB))
      {
        return subMarkerB;
      }
      return null;
    }

    private CursorTool GetOverListRightToLeft()
    {
      // Same test as GetOverListLeftToRight, scanned from sub B down to sub A.
      if (this.IsOverlappedAndVisibleSelected(subMarkerB))
      {
        return subMarkerB;
      }
      if (this.IsOverlappedAndVisibleSelected(this.MarkerB))
      {
        return this.MarkerB;
      }
      if (this.IsOverlappedAndVisibleSelected(this.MarkerA))
      {
        return this.MarkerA;
      }
      if (this.IsOverlappedAndVisibleSelected(subMarkerA))
      {
        return subMarkerA;
      }
      return null;
    }

    private bool IsOverlappedAndVisibleSelected(CursorTool cursorTool)
    {
      // A marker scrolled out of view does not count even if it is active and selected.
      if (cursorTool.Active && cursorTool.Selected && !this.IsMarkerOutSideBoundary(cursorTool))
      {
        return true;
      }
      return false;
    }

    private void IncreaseMarkers(int steps, CursorTool subMarkerA, CursorTool markerA, CursorTool markerB, CursorTool subMarkerB)
    {
      double diff = 0;
      CursorTool toModify = null;
      // double.MaxValue marks a non-moving marker for Math.Min, so the shortest travel among
      // moving markers is shared. Example: 2 and 3.5 give 2.
      double mIDiff = double.MaxValue;
      double mADiff = double.MaxValue;
      double mIIDiff = double.MaxValue;
      double mBDiff = double.MaxValue;
      // Scans from the high-X end of the current direction, the opposite of DecreaseMarkers.
      var overlapping = this.GetOverlappingMarker(this.rightToLeft);
      if (markerA.Selected && markerA.Active)
      {
        mADiff = markerA.CalcIncreasePosition(steps, overlapping == null) - markerA.XValue;
        toModify = markerA;
      }
      if (subMarkerA.Selected && subMarkerA.Active)
      {
        mIDiff = subMarkerA.CalcIncreasePosition(steps, overlapping == null) - subMarkerA.XValue;
        toModify = subMarkerA;
      }
      // As in DecreaseMarkers, subMarkerB is considered only when markerB is not both selected and
      // active.
      if (markerB.Selected && markerB.Active)
      {
        mBDiff = markerB.CalcIncreasePosition(steps, overlapping == null) - markerB.XValue;
        if (toModify == null)
        {
          toModify = markerB;
        }
      }
      else if (subMarkerB.Selected && subMarkerB.Active)
      {
        mIIDiff = subMarkerB.CalcIncreasePosition(steps, overlapping == null) - subMarkerB.XValue;
        if (toModify == null)
        {
          toModify = subMarkerB;
        }
      }
      diff = Math.Min(mIIDiff, Math.Min(mIDiff, Math.Min(mADiff, mBDiff)));
      // No selected, active marker means nothing to apply.
      if (diff == double.MaxValue)
      {
        return;
      }
      this.RaiseLockCheckEvent(toModify, toModify.XValue + diff);
      ScrollGraphIfNeeded(overlapping == null ? toModify : overlapping);
    }

    private void RaiseLockCheckEvent(CursorTool toModify, double newValue)
    {
      // Builds the same args that the cursors' LockModeChecking event carries and calls the shared
      // handler directly, so programmatic moves follow the same path as drags.
      var args = new CursorLockCheckEventArgs();
      args.Cursor = toModify;
      args.NewValue = newValue;
      MarkerX_LockModeChecking(toModify, args);
    }

    private void InvertMarkersPosition()
    {
      try
      {
        this.graph.SuspendLayout();
        // Sub A swaps X with sub B, and A swaps with B. Example: 10, 20, 30, 40 become 40, 30, 20,
        // 10.
        double temp = this.subMarkerA.XValue;
        double x = this.markerA.XValue;
        double y = this.markerB.XValue;
        double temp2 = this.subMarkerB.XValue;
        this.subMarkerA.XValue = temp2;
        this.markerA.XValue = y;
        this.markerB.XValue = x;
        this.subMarkerB.XValue = temp;

        // Limits depend on positions and direction, so they are rebuilt after the swap.
        this.SetMarkersLimits();
        this.graph.InvalidateLayers();
      }
      finally
      {
        this.graph.ResumeLayout();
      }
    }


    private void markerA_ActiveChanged(object sender, EventArgs e)
    {
      // When both are shown and marker A lies past marker B, A is pulled onto B. Left-to-right, A
      // = 5 and B = 3 make A = 3; right-to-left the larger value is kept instead.
      if (this.markerA.Active && this.markerB.Active)
      {
        if (this.rightToLeft)
        {
          this.markerA.XValue = Math.Max(this.markerA.XValue, this.markerB.XValue);
        }
        else
        {
          this.markerA.XValue = Math.Min(this.markerA.XValue, this.markerB.XValue);
        }
      }
      // A change in visibility alters which neighbours fence the sub markers and where click zones
      // split, so both are rebuilt.
      this.SetMarkersLimits();
      this.SetMarkersClickTolerances();
    }

    private void markerA_CursorSelectedByMouse(object sender, CursorSelectedEventArgs e)
    {
      // Clicking marker A selects the markers tied to it: all four when every bit of LockMode.All
      // is set, A with sub A in Aa or AaBb, otherwise A alone. SetMarkersSelected takes its flags
      // in the order A, B, sub A, sub B.
      if ((this.currentMarkerMode & LockMode.All) == LockMode.All)
      {
        this.SetMarkersSelected(true, true, true, true);
      }
      else if (this.currentMarkerMode == LockMode.Aa || this.currentMarkerMode == LockMode.AaBb)
      {
        this.SetMarkersSelected(true, false, true, false);
      }
      else
      {
        this.SetMarkersSelected(true, false, false, false);
      }
    }

    private void markerA_MouseUpAfterDragging(object sender, EventArgs e)
    {
      this.OnMouseUpAfterDragging(sender, e);
    }

    private void markerA_SelectedChanged(object sender, CursorSelectedEventArgs e)
    {
      // The sender becomes this object instead of the cursor.
      this.OnMarkerSelectionChanged(this, e);
    }

    private void markerB_ActiveChanged(object sender, EventArgs e)
    {
      // Mirror of markerA_ActiveChanged. Left-to-right, B = 3 and A = 5 make B = 5; right-to-left
      // the smaller value is kept.
      if (this.markerA.Active && this.markerB.Active)
      {
        if (this.rightToLeft)
        {
          this.markerB.XValue = Math.Min(this.markerA.XValue, this.markerB.XValue);
        }
        else
        {
          this.markerB.XValue = Math.Max(this.markerA.XValue, this.markerB.XValue);
        }
      }
      this.SetMarkersLimits();
      this.SetMarkersClickTolerances();
    }

    private void markerB_CursorSelectedByMouse(object sender, CursorSelectedEventArgs e)
    {
      // Clicking marker B selects all four under LockMode.All, B with sub B in Bb or AaBb,
      // otherwise B alone.
      if ((this.currentMarkerMode & LockMode.All) == LockMode.All)
      {
        this.SetMarkersSelected(true, true, true, true);
      }
      else if (this.currentMarkerMode == LockMode.Bb || this.currentMarkerMode == LockMode.AaBb)
      {
        this.SetMarkersSelected(false, true, false, true);
      }
      else
      {
        this.SetMarkersSelected(false, true, false, false);
      }
    }

    private void markerB_MouseUpAfterDragging(object sender, EventArgs e)
    {
      this.OnMouseUpAfterDragging(sender, e);
    }

    private void markerB_SelectedChanged(object sender, CursorSelectedEventArgs e)
    {
      this.OnMarkerSelectionChanged(this, e);
    }

    private void MarkerMoved(CursorChangeEventArgs e, CursorTool previousMarker, CursorTool currentMarker, CursorTool nextMarker)
    {
      // A SnapPoint of −1 skips the ordering check entirely.
      if (e.SnapPoint == -1)
      {
        return;
      }

      this.ValidateMarkerPosition(previousMarker, currentMarker, nextMarker);
    }

    private void ValidateMarkerPosition(CursorTool previousMarker, CursorTool currentMarker, CursorTool nextMarker)
    {
      // A missing or hidden current marker has nothing to enforce, and the limits are not rebuilt
      // in that case.
      if ((object)currentMarker == null || !currentMarker.Active)
      {
        return;
      }

      if ((object)previousMarker != null)
      {
        // A neighbour counts if it is shown, or if it keeps selection while hidden. When the
        // current marker has dropped below it, the neighbour is moved onto the current X at the
        // end of this block.
        if ((previousMarker.Active || previousMarker.KeepSelectedWhileInActive) &&
            (currentMarker.XValue < previousMarker.XValue))
        {
          // Right-to-left, marker A dropping below sub A also shifts an unselected sub B by the
          // overshoot, current minus previous, which is negative here.
          if (currentMarker.Equals(this.markerA) && this.rightToLeft)
          {
            if (!this.subMarkerB.Selected)
            {
              this.subMarkerB.MoveX(currentMarker.XValue - previousMarker.XValue);
            }
          }
          else if (currentMarker.Equals(this.markerB) && !this.rightToLeft && !this.subMarkerA.Selected)
          {
            // Left-to-right, marker B dropping below marker A: with A locked to sub A (Aa, AaBb),
            // an unselected sub A shifts by the overshoot to keep its gap. Otherwise sub A is
            // pulled onto B only if B is now left of it. Example: sub A 10, B dragged to 5, so sub
            // A moves by −5 to 5.
            if (this.MoveMarkerMode == LockMode.Aa || this.MoveMarkerMode == LockMode.AaBb)
            {
              this.subMarkerA.MoveX(currentMarker.XValue - previousMarker.XValue);
            }
            else if (currentMarker.XValue < this.subMarkerA.XValue)
            {
              this.subMarkerA.MoveX(currentMarker.XValue - this.subMarkerA.XValue);
            }

          }
          // The previous marker ends exactly on the current one, so the two coincide instead of
          // crossing.
          previousMarker.XValue = currentMarker.XValue;
        }
      }

      if ((object)nextMarker != null)
      {
        // Mirror for passing above the next marker. Left-to-right, marker A passing B shifts an
        // unselected sub B by the overshoot under Bb or AaBb, or pulls sub B onto A only if A has
        // passed it. Right-to-left, marker B passing sub B shifts an unselected sub A by the
        // overshoot.
        if ((nextMarker.Active || nextMarker.KeepSelectedWhileInActive) && (currentMarker.XValue > nextMarker.XValue))
        {
          if (currentMarker.Equals(this.markerA) && !this.rightToLeft)
          {
            if (!this.subMarkerB.Selected)
            {
              if (this.MoveMarkerMode == LockMode.Bb || this.MoveMarkerMode == LockMode.AaBb)
              {
                this.subMarkerB.MoveX(currentMarker.XValue - nextMarker.XValue);
              }
              else if (currentMarker.XValue > this.subMarkerB.XValue)
              {
                this.subMarkerB.MoveX(currentMarker.XValue - this.subMarkerB.XValue);
              }

            }
          }
          else if (currentMarker.Equals(this.markerB) && this.rightToLeft && !this.subMarkerA.Selected)
          {
            this.subMarkerA.MoveX(currentMarker.XValue - nextMarker.XValue);
          }
          nextMarker.XValue = currentMarker.XValue;
        }
      }
      // The moves above change positions, so limits and click zones are rebuilt last.
      this.SetMarkersLimits();
      this.SetMarkersClickTolerances();
    }

    protected virtual void OnMouseMoveCompleted(CursorTool marker, MouseEventArgs e)
    {
      if (this.MouseMoveCompleted != null)
      {
        this.MouseMoveCompleted(marker, e);
      }
    }

    protected virtual void OnMarkerDecremented(EventArgs e)
    {
      if (this.MarkerDecremented != null)
      {
        this.MarkerDecremented(this, e);
      }
    }

    protected virtual void OnMarkerIncremented(EventArgs e)
    {
      if (this.MarkerIncremented != null)
      {
        this.MarkerIncremented(this, e);
      }
    }

    private void OnMarkerSelectionChanged(object sender, CursorSelectedEventArgs e)
    {
      // Limits are rebuilt before notifying, because SetMarkersLimits fences a sub marker only
      // against an unselected main marker, so a selection change alters the limits.
      this.SetMarkersLimits();
      if (this.MarkerSelectionChanged != null)
      {
        this.MarkerSelectionChanged(sender, e);
      }
    }

    private void OnMouseUpAfterDragging(object sender, EventArgs e)
    {
      if (this.MouseUpAfterDragging != null)
      {
        this.MouseUpAfterDragging(sender, e);
      }
    }

    private void RefreshAxisPositions()
    {
      // Scrolls to the first selected marker in the order A, sub A, B, sub B, and only when
      // AutoScroll is on.
      if (this.autoScroll)
      {
        if (this.markerA.Selected)
        {
          this.ScrollGraphIfNeeded(this.markerA);
          return;
        }
        if (this.subMarkerA.Selected)
        {
          this.ScrollGraphIfNeeded(this.subMarkerA);
          return;
        }
        if (this.markerB.Selected)
        {
          this.ScrollGraphIfNeeded(this.markerB);
          return;
        }
        if (this.subMarkerB.Selected)
        {
          this.ScrollGraphIfNeeded(this.subMarkerB);
        }
      }
    }

    /// <summary>
    /// Sets the cursors' positions to some default locations.
    /// </summary>
    public void ResetMarkerPosition()
    {
      // Places markers at fixed fractions of each cursor's series horizontal axis: left-to-right,
      // sub A at 20 %, A at 40 %, B at 60 % and sub B at 80 %, mirrored right-to-left. Example: an
      // axis from 0 to 50 gives 10, 20, 30, 40. A cursor without a series or axis keeps its
      // position, and no MarkersChanged is raised.
      if (this.rightToLeft)
      {
        if (this.markerB.Series != null && this.markerB.Series.GetHorizAxis != null)
        {
          this.markerB.XValue = this.markerB.Series.GetHorizAxis.Minimum + ((this.markerB.Series.GetHorizAxis.Maximum - this.markerB.Series.GetHorizAxis.Minimum) * 0.4);
          // The cursor's stored old values are aligned with the new position straight away.
          this.markerB.SetOldValuesToCurrentValues();
        }
        if (this.subMarkerB.Series != null && this.subMarkerB.Series.GetHorizAxis != null)
        {
          this.subMarkerB.XValue = this.subMarkerB.Series.GetHorizAxis.Minimum + ((this.subMarkerB.Series.GetHorizAxis.Maximum - this.subMarkerB.Series.GetHorizAxis.Minimum) * 0.2);
          this.subMarkerB.SetOldValuesToCurrentValues();
        }
        if (this.markerA.Series != null && this.markerA.Series.GetHorizAxis != null)
        {
          this.markerA.XValue = this.markerA.Series.GetHorizAxis.Minimum + ((this.markerA.Series.GetHorizAxis.Maximum - this.markerA.Series.GetHorizAxis.Minimum) * 0.6);
          this.markerA.SetOldValuesToCurrentValues();
        }
        if (this.subMarkerA.Series != null && this.subMarkerA.Series.GetHorizAxis != null)
        {
          this.subMarkerA.XValue = this.subMarkerA.Series.GetHorizAxis.Minimum + ((this.subMarkerA.Series.GetHorizAxis.Maximum - this.subMarkerA.Series.GetHorizAxis.Minimum) * 0.8);
          this.subMarkerA.SetOldValuesToCurrentValues();
        }
      }
      else
      {
        if (this.markerA.Series != null && this.markerA.Series.GetHorizAxis != null)
        {
          this.markerA.XValue = this.markerA.Series.GetHorizAxis.Minimum + ((this.markerA.Series.GetHorizAxis.Maximum - this.markerA.Series.GetHorizAxis.Minimum) * 0.4);
          this.markerA.SetOldValuesToCurrentValues();
        }
        if (this.subMarkerA.Series != null && this.subMarkerA.Series.GetHorizAxis != null)
        {
          this.subMarkerA.XValue = this.subMarkerA.Series.GetHorizAxis.Minimum + ((this.subMarkerA.Series.GetHorizAxis.Maximum - this.subMarkerA.Series.GetHorizAxis.Minimum) * 0.2);
          this.subMarkerA.SetOldValuesToCurrentValues();
        }
        if (this.markerB.Series != null && this.markerB.Series.GetHorizAxis != null)
        {
          this.markerB.XValue = this.markerB.Series.GetHorizAxis.Minimum + ((this.markerB.Series.GetHorizAxis.Maximum - this.markerB.Series.GetHorizAxis.Minimum) * 0.6);
          this.markerB.SetOldValuesToCurrentValues();
        }
        if (this.subMarkerB.Series != null && this.subMarkerB.Series.GetHorizAxis != null)
        {
          this.subMarkerB.XValue = this.subMarkerB.Series.GetHorizAxis.Minimum + ((this.subMarkerB.Series.GetHorizAxis.Maximum - this.subMarkerB.Series.GetHorizAxis.Minimum) * 0.8);
          this.subMarkerB.SetOldValuesToCurrentValues();
        }
      }
    }

    private void ScrollGraphIfNeeded(CursorTool cursor)
    {
      // A null or unselected marker never triggers panning.
      if ((object)cursor == null || !cursor.Selected)
      {
        return;
      }

      int deltaX = 0;
      int deltaY = 0;

      Axis horizontalAxis = cursor.GetHorizAxis;
      Axis verticalAxis = cursor.GetVertAxis;
      // Marker position and axis extents are all converted to pixels, so the tolerances below are
      // in pixels too.
      int xCoord = horizontalAxis.CalcPosValue(cursor.XValue);
      int yCoord = verticalAxis.CalcPosValue(cursor.YValue);

      int minPosX = cursor.GetHorizAxis.IStartPos;
      int maxPosX = cursor.GetHorizAxis.IEndPos;
      int minPosY = cursor.GetVertAxis.IStartPos;
      int maxPosY = cursor.GetVertAxis.IEndPos;

      if (this.graphAlreadyPanned)
      {
        minPosX = this.graphAlreadyPannedMinX;
        maxPosX = this.graphAlreadyPannedMaxX;
        minPosY = this.graphAlreadyPannedMinY;
        maxPosY = this.graphAlreadyPannedMaxY;
      }

      // A marker inside the tolerance band at either edge produces a pan that places it twice the
      // tolerance in from that edge. Example: minPosX 50, tolerance 10, xCoord 55 gives 60 > 55,
      // so deltaX = 50 − (55 − 20) = 15.
      if ((minPosX + this.autoScrollHorizontalTolerance) > xCoord)
      {
        deltaX = minPosX - (xCoord - 2 * this.autoScrollHorizontalTolerance);
      }
      else if ((maxPosX - this.autoScrollHorizontalTolerance) < xCoord)
      {
        deltaX = maxPosX - (xCoord + 2 * this.autoScrollHorizontalTolerance);
      }

      // The same rule applies vertically, using the cursor's Y value and
      // AutoScrollVerticalTolerance.
      if ((minPosY + this.autoScrollVerticalTolerance) > yCoord)
      {
        deltaY = minPosY - (yCoord - 2 * this.autoScrollVerticalTolerance);
      }
      else if ((maxPosY - this.autoScrollVerticalTolerance) < yCoord)
      {
        deltaY = maxPosY - (yCoord + 2 * this.autoScrollVerticalTolerance);
      }

      if (deltaX != 0 || deltaY != 0)
      {
        // The stored bounds are the current ones shifted by the delta, for example 50 − 15 = 35.
        // They stand in for the axes until the next AfterDraw.
        this.graphAlreadyPannedMinX = minPosX - deltaX;
        this.graphAlreadyPannedMaxX = maxPosX - deltaX;
        this.graphAlreadyPannedMinY = minPosY - deltaY;
        this.graphAlreadyPannedMaxY = maxPosY - deltaY;

        // Pan is called only when at least one delta is nonzero, so a marker well inside the plot
        // causes no redraw.
        this.graph.Pan(deltaX, deltaY, true);
        this.graphAlreadyPanned = true;
      }
    }

    private void SetMarkersClickTolerances(CursorTool previous, CursorTool current, CursorTool next)
    {
      if ((object)current == null)
      {
        return;
      }

      // Each side's zone is half the pixel gap to the neighbour on that side, capped by the
      // cursor's own ClickToleranceValue, so adjacent zones cannot overlap. Example: value 20 with
      // a neighbour 30 px away gives 15; at 60 px away it gives 20. A side with no neighbour keeps
      // the full value.
      int left = current.ClickToleranceValue;

      if ((object)previous != null)
      {
        left = Math.Min(current.ClickToleranceValue, Math.Abs(previous.ScreenPosition.X - current.ScreenPosition.X) / 2);
      }

      current.ClickToleranceLeft = left;

      int right = current.ClickToleranceValue;

      if ((object)next != null)
      {
        right = Math.Min(current.ClickToleranceValue, Math.Abs(current.ScreenPosition.X - next.ScreenPosition.X) / 2);
      }

      current.ClickToleranceRight = right;
    }

    public void SetMarkersClickTolerances()
    {
      CursorTool previous = null;
      CursorTool current = null;
      CursorTool next = null;
      // Only active cursors enter the list, ordered from the low-X end of the current direction,
      // so hidden markers are skipped when neighbours are found.
      List<CursorTool> list = new List<CursorTool>();
      if (this.rightToLeft)
      {
        if (this.subMarkerB.Active)
        {
          list.Add(this.subMarkerB);
        }
        if (this.markerB.Active)
        {
          list.Add(this.markerB);
        }
        if (this.markerA.Active)
        {
          list.Add(this.markerA);
        }
        if (this.subMarkerA.Active)
        {
          list.Add(this.subMarkerA);
        }
      }
      else
      {
        if (this.subMarkerA.Active)
        {
          list.Add(this.subMarkerA);
        }
        if (this.markerA.Active)
        {
          list.Add(this.markerA);
        }
        if (this.markerB.Active)
        {
          list.Add(this.markerB);
        }
        if (this.subMarkerB.Active)
        {
          list.Add(this.subMarkerB);
        }
      }

      // Works as a sliding window: each pass shifts previous ← current ← next and takes the next
      // list item, and the first pass, with current still null, does nothing. Example for [a, b]:
      // (null, null, a), then (null, a, b), then (a, b, null), after which current is the last
      // item and the loop ends. An empty list skips the loop.
      int index = 0;

      while (list.Count > 0 && current != list[list.Count - 1])
      {
        previous = current;
        current = next;
        next = index < list.Count ? list[index] : null;

        this.SetMarkersClickTolerances(previous, current, next);

        index++;
      }
    }

    /// <summary>
    /// Sets up all the cursors positions.
    /// </summary>
    public void SetMarkersPositions(double subMarkerAPosition, double markerAPosition, double markerBPosition, double subMarkerBPosition)
    {
      try
      {
        // Old values are captured before assignment so the change flags below can compare against
        // them.
        double pos1 = this.subMarkerA.XValue;
        double pos2 = this.markerA.XValue;
        double pos3 = this.markerB.XValue;
        double pos4 = this.subMarkerB.XValue;

        this.graph.SuspendLayout();
        // Positions are assigned as given. This method does not clamp them; UpdateMarkerPosition
        // clamps the shared offset before calling it.
        this.subMarkerA.XValue = subMarkerAPosition;
        this.markerA.XValue = markerAPosition;
        this.markerB.XValue = markerBPosition;
        this.subMarkerB.XValue = subMarkerBPosition;

        this.SetMarkersClickTolerances();
        this.SetMarkersLimits();
        // Ordering is enforced only around selected markers, each checked against its neighbours
        // in field order (sub A, A, B, sub B) regardless of RightToLeft.
        if (this.subMarkerA.Selected)
        {
          this.ValidateMarkerPosition(null, this.subMarkerA, this.markerA);
        }
        if (this.MarkerA.Selected)
        {
          this.ValidateMarkerPosition(this.subMarkerA, this.MarkerA, this.markerB);
        }
        if (this.MarkerB.Selected)
        {
          this.ValidateMarkerPosition(this.markerA, this.MarkerB, this.subMarkerB);
        }
        if (this.subMarkerB.Selected)
        {
          this.ValidateMarkerPosition(this.markerB, this.subMarkerB, null);
        }

        // A 1e-13 tolerance ignores floating-point noise, so moving a marker back to its old spot
        // raises no MarkersChanged.
        bool subMarkerAChanged = Math.Abs(this.subMarkerA.XValue - pos1) > 0.0000000000001;
        bool markerAChanged = Math.Abs(this.markerA.XValue - pos2) > 0.0000000000001;
        bool markerBChanged = Math.Abs(this.markerB.XValue - pos3) > 0.0000000000001;
        bool subMarkerBChanged = Math.Abs(this.subMarkerB.XValue - pos4) > 0.0000000000001;

        MarkersChangedEventArgs e = new MarkersChangedEventArgs(subMarkerAChanged, markerAChanged, markerBChanged, subMarkerBChanged, this.subMarkerA, this.markerA, this.markerB, this.subMarkerB);

        if (subMarkerAChanged || markerAChanged || markerBChanged || subMarkerBChanged)
        {
          this.OnMarkersChanged(e);
          graph.InvalidateLayers();
        }
      }
      finally
      {
        this.graph.ResumeLayout();
      }
    }

    private double ValidateAbilityToMove(CursorTool marker, double diff)
    {
      // Shrinks the shared offset so this selected, active marker stays inside its limits. Calling
      // it for each marker in turn produces an offset that all of them accept. Example: X 10, max
      // 12, diff 5 gives 2. Unselected or hidden markers leave diff unchanged.
      if (marker.Selected && marker.Active)
      {
        if (marker.XValue + diff > marker.MaximumXValue)
        {
          diff = marker.MaximumXValue - marker.XValue;
        }

        if (marker.XValue + diff < marker.MinimumXValue)
        {
          diff = marker.MinimumXValue - marker.XValue;
        }
      }
      return diff;
    }

    public void SetMarkersSelected(bool selectMarkerA, bool selectMarkerB, bool selectSubMarkerA, bool selectSubMarkerB)
    {
      try
      {
        this.graph.SuspendLayout();
        // Nothing is written or invalidated when the requested flags already match.
        if (
            this.markerA.Selected != selectMarkerA ||
            this.markerB.Selected != selectMarkerB ||
            this.subMarkerA.Selected != selectSubMarkerA ||
            this.subMarkerB.Selected != selectSubMarkerB
          )
        {
          // A marker becomes selected only if it is shown or keeps its selection while hidden; a
          // request for any other marker is dropped.
          this.markerA.Selected = (this.markerA.Active || this.markerA.KeepSelectedWhileInActive) && selectMarkerA;
          this.markerB.Selected = (this.markerB.Active || this.markerB.KeepSelectedWhileInActive) && selectMarkerB;
          this.subMarkerA.Selected = (this.subMarkerA.Active || this.subMarkerA.KeepSelectedWhileInActive) && selectSubMarkerA;
          this.subMarkerB.Selected = (this.subMarkerB.Active || this.subMarkerB.KeepSelectedWhileInActive) && selectSubMarkerB;

          this.graph.InvalidateLayers();
        }
      }
      finally
      {
        this.graph.ResumeLayout();
      }
    }

    public void SetMarkersVisible(bool subMarkerAVisible, bool markerAVisible, bool markerBVisible, bool subMarkerBVisible)
    {
      try
      {
        this.graph.SuspendLayout();
        // Each cursor's visibility is set separately, so any mix of the four can be shown.
        this.subMarkerA.Active = subMarkerAVisible;
        this.markerA.Active = markerAVisible;
        this.markerB.Active = markerBVisible;
        this.subMarkerB.Active = subMarkerBVisible;
        this.graph.InvalidateLayers();
      }
      finally
      {
        this.graph.ResumeLayout();
      }
    }

    /// <summary>
    /// Sets how the four markers are drawn.
    /// </summary>
    [CLSCompliant(false)]
    public void SetDrawMode(CursorTool.CursorDrawMode drawMode)
    {
      this.subMarkerA.DrawMode = drawMode;
      this.markerA.DrawMode = drawMode;
      this.markerB.DrawMode = drawMode;
      this.subMarkerB.DrawMode = drawMode;
      this.graph.InvalidateLayers();
    }

    private void SetMarkersLimits()
    {
      // The offsets stay 0 unless the lock mode ties a sub marker to its main marker and that sub
      // marker is shown.
      double markerALockOffset = 0;
      double markerBLockOffset = 0;

      if (this.MoveMarkerMode == LockMode.Aa || this.MoveMarkerMode == LockMode.AaBb)
      {
        if (this.subMarkerA.Active)
        {
          // Gap from sub A up to marker A, kept constant while the two move together.
          markerALockOffset = this.MarkerA.XValue - this.subMarkerA.XValue;
        }
      }

      if (this.MoveMarkerMode == LockMode.Bb || this.MoveMarkerMode == LockMode.AaBb)
      {
        if (this.subMarkerB.Active)
        {
          // Gap from marker B up to sub B, kept constant while the two move together.
          markerBLockOffset = this.subMarkerB.XValue - this.markerB.XValue;
        }
      }

      // A main marker's range is the series X range narrowed by the locked gaps, so a locked sub
      // marker cannot be pushed past the series end. Example: series 0–100 in AaBb with sub A 10,
      // A 25, B 60, sub B 70 gives offsets 15 and 10, A and B limited to 15–90, sub A max 75 and
      // sub B min 25. Without a series every limit is unbounded.
      if (this.MarkerA.Series == null)
      {
        this.MarkerA.MinimumXValue = Double.MinValue;
        this.MarkerA.MaximumXValue = Double.MaxValue;
      }
      else
      {
        this.MarkerA.MinimumXValue = this.MarkerA.Series.MinXValue() + markerALockOffset;
        this.MarkerA.MaximumXValue = this.MarkerA.Series.MaxXValue() - markerBLockOffset;
      }

      if (this.MarkerB.Series == null)
      {
        this.MarkerB.MinimumXValue = Double.MinValue;
        this.MarkerB.MaximumXValue = Double.MaxValue;
      }
      else
      {
        this.MarkerB.MinimumXValue = this.MarkerB.Series.MinXValue() + markerALockOffset;
        this.MarkerB.MaximumXValue = this.MarkerB.Series.MaxXValue() - markerBLockOffset;
      }

      if (this.subMarkerA.Series == null)
      {
        this.subMarkerA.MinimumXValue = Double.MinValue;
        this.subMarkerA.MaximumXValue = Double.MaxValue;
      }
      else
      {
        this.subMarkerA.MinimumXValue = this.subMarkerA.Series.MinXValue();
        this.subMarkerA.MaximumXValue = this.subMarkerA.Series.MaxXValue() - (markerALockOffset + markerBLockOffset);
      }

      if (this.subMarkerB.Series == null)
      {
        this.subMarkerB.MinimumXValue = Double.MinValue;
        this.subMarkerB.MaximumXValue = Double.MaxValue;
      }
      else
      {
        this.subMarkerB.MinimumXValue = this.subMarkerB.Series.MinXValue() + (markerALockOffset + markerBLockOffset);
        this.subMarkerB.MaximumXValue = this.subMarkerB.Series.MaxXValue();
      }

      // When sub A is not locked to marker A (None, Bb), an unselected shown marker A fences sub
      // A. Left-to-right, sub A cannot exceed A; right-to-left, it cannot go below A.
      if (this.MoveMarkerMode == LockMode.None || this.MoveMarkerMode == LockMode.Bb)
      {
        if (this.markerA.Active && !this.markerA.Selected)
        {
          if (this.rightToLeft)
          {
            this.subMarkerA.MinimumXValue = this.markerA.XValue;
          }
          else
          {
            this.subMarkerA.MaximumXValue = this.markerA.XValue;
          }
        }
      }

      // Same fence for sub B against an unselected shown marker B in the None and Aa modes, with
      // the directions mirrored.
      if (this.MoveMarkerMode == LockMode.None || this.MoveMarkerMode == LockMode.Aa)
      {
        if (this.markerB.Active && !this.markerB.Selected)
        {
          if (this.rightToLeft)
          {
            this.subMarkerB.MaximumXValue = this.markerB.XValue;
          }
          else
          {
            this.subMarkerB.MinimumXValue = this.markerB.XValue;
          }
        }
      }
    }

    private void subMarkerA_ActiveChanged(object sender, EventArgs e)
    {
      // When shown, sub A is pulled down onto marker A if it lies above it. The same Min is used
      // in both directions.
      if (this.subMarkerA.Active)
      {
        this.subMarkerA.XValue = Math.Min(this.subMarkerA.XValue, this.markerA.XValue);
      }

      this.SetMarkersLimits();
      this.SetMarkersClickTolerances();
    }

    private void subMarkerA_CursorSelectedByMouse(object sender, CursorSelectedEventArgs e)
    {
      // Like marker A's handler, except that without a lock only sub A is selected.
      if ((this.currentMarkerMode & LockMode.All) == LockMode.All)
      {
        this.SetMarkersSelected(true, true, true, true);
      }
      else if (this.currentMarkerMode == LockMode.Aa || this.currentMarkerMode == LockMode.AaBb)
      {
        this.SetMarkersSelected(true, false, true, false);
      }
      else
      {
        this.SetMarkersSelected(false, false, true, false);
      }
    }

    private void subMarkerA_MouseUpAfterDragging(object sender, EventArgs e)
    {
      this.OnMouseUpAfterDragging(sender, e);
    }

    private void subMarkerA_SelectedChanged(object sender, CursorSelectedEventArgs e)
    {
      this.OnMarkerSelectionChanged(this, e);
    }

    private void subMarkerB_ActiveChanged(object sender, EventArgs e)
    {
      if (this.subMarkerB.Active)
      {
        // When shown, sub B is pulled up onto marker B if it lies below it, in both directions.
        this.subMarkerB.XValue = Math.Max(this.subMarkerB.XValue, this.markerB.XValue);
      }

      this.SetMarkersLimits();
      this.SetMarkersClickTolerances();
    }

    private void subMarkerB_CursorSelectedByMouse(object sender, CursorSelectedEventArgs e)
    {
      // Like marker B's handler, except that without a lock only sub B is selected.
      if ((this.currentMarkerMode & LockMode.All) == LockMode.All)
      {
        this.SetMarkersSelected(true, true, true, true);
      }
      else if (this.currentMarkerMode == LockMode.Bb || this.currentMarkerMode == LockMode.AaBb)
      {
        this.SetMarkersSelected(false, true, false, true);
      }
      else
      {
        this.SetMarkersSelected(false, false, false, true);
      }
    }

    private void subMarkerB_MouseUpAfterDragging(object sender, EventArgs e)
    {
      this.OnMouseUpAfterDragging(sender, e);
    }

    private void subMarkerB_SelectedChanged(object sender, CursorSelectedEventArgs e)
    {
      this.OnMarkerSelectionChanged(this, e);
    }

    private void RaiseMarkersChangedEvent(double subAPosition, double aPosition, double bPosition, double subBPosition)
    {
      // The flags compare the earlier positions passed in with the current ones, using the same
      // 1e-13 tolerance as SetMarkersPositions. The event is raised even when no flag is set.
      double subMarkerAPosition = this.subMarkerA.XValue;
      double markerAPosition = this.markerA.XValue;
      double markerBPosition = this.markerB.XValue;
      double subMarkerBPosition = this.subMarkerB.XValue;
      MarkersChangedEventArgs e = new MarkersChangedEventArgs((Math.Abs(subAPosition - subMarkerAPosition) > 0.0000000000001), (Math.Abs(aPosition - markerAPosition) > 0.0000000000001), (Math.Abs(bPosition - markerBPosition) > 0.0000000000001), (Math.Abs(subBPosition - subMarkerBPosition) > 0.0000000000001), this.subMarkerA, this.markerA, this.markerB, this.subMarkerB);
      this.OnMarkersChanged(e);
    }

    private void OnMarkersChanged(MarkersChangedEventArgs e)
    {
      if (this.MarkersChanged != null)
      {
        this.MarkersChanged(this, e);
      }
    }

    private void MarkerX_LockModeChecking(object sender, CursorLockCheckEventArgs e)
    {
      // One cursor's proposed X becomes an offset. UpdateMarkerPosition applies that offset to
      // every selected marker, not only to e.Cursor.
      double diff = e.NewValue - e.Cursor.XValue;

      UpdateMarkerPosition(diff, e.Cursor);
    }

    private void UpdateMarkerPosition(double diff, CursorTool marker)
    {
      // Each call can only shrink the offset, so the result keeps every selected, active marker in
      // range.
      diff = ValidateAbilityToMove(subMarkerA, diff);
      diff = ValidateAbilityToMove(this.MarkerA, diff);
      diff = ValidateAbilityToMove(this.MarkerB, diff);
      diff = ValidateAbilityToMove(this.subMarkerB, diff);

      // A fully blocked move changes nothing and raises no event.
      if (diff == 0)
      {
        return;
      }

      // Unselected markers are passed at their current X, so only selected ones shift.
      this.SetMarkersPositions(
          this.subMarkerA.Selected ? this.subMarkerA.XValue + diff : this.subMarkerA.XValue,
          this.MarkerA.Selected ? this.MarkerA.XValue + diff : this.MarkerA.XValue,
          this.MarkerB.Selected ? this.MarkerB.XValue + diff : this.MarkerB.XValue,
          this.subMarkerB.Selected ? this.subMarkerB.XValue + diff : this.subMarkerB.XValue);

      // Scrolls here only for drags with AutoScroll on; step moves scroll in DecreaseMarkers and
      // IncreaseMarkers.
      if (this.movedByIncreaseDecrease)
      {
        return;
      }
      if (!autoScroll)
      {
        return;
      }

      ScrollGraphIfNeeded(marker);
    }

    private void CheckNoneLockCondition(CursorLockCheckEventArgs e)
    {
      CursorTool cursor = e.Cursor;

      // Clamps the requested X into the cursor's range and keeps its Y. Example: range 0–100 with
      // 120 requested gives 100.
      double correctedXValue = Math.Max(cursor.MinimumXValue, Math.Min(cursor.MaximumXValue, e.NewValue));

      cursor.SetValue(correctedXValue, cursor.YValue);
    }

    #region Mouse Event Handlers

    internal bool PerformGraphMouseMove(MouseEventArgs e)
    {
      if (e == null)
      {
        throw new ArgumentNullException("e");
      }

      // Returns true when a marker is dragging or under the pointer; the marker then receives the
      // move.
      bool markerFound = false;
      CursorTool cursorUnderMouse = this.HitTestByMarker(e);

      if (cursorUnderMouse != null)
      {
        markerFound = true;

        this.PerformMarkerMouseMove(cursorUnderMouse, e);
      }

      return markerFound;
    }

    public CursorTool HitTestByMarker(MouseEventArgs e)
    {
      CursorTool cursor = null;

      // Priority is A, B, sub A, sub B, so the first match wins where markers overlap on screen.
      if (this.GetMarkerIfDraggingOrInMouseRange(this.markerA, e) != null)
      {
        cursor = this.markerA;
      }
      else if (this.GetMarkerIfDraggingOrInMouseRange(this.markerB, e) != null)
      {
        cursor = this.markerB;
      }
      else if (this.GetMarkerIfDraggingOrInMouseRange(this.subMarkerA, e) != null)
      {
        cursor = this.subMarkerA;
      }
      else if (this.GetMarkerIfDraggingOrInMouseRange(this.subMarkerB, e) != null)
      {
        cursor = this.subMarkerB;
      }

      return cursor;
    }

    private void PerformMarkerMouseMove(CursorTool marker, MouseEventArgs e)
    {
      // A cursor being dragged is moved. An idle one only updates the pointer shape, and only if
      // it can be selected.
      if (marker.Dragging != CursorClicked.None)
      {
        this.PerfromMarkerMouseMoveWhenSelected(marker, e);
      }
      else if (marker.EnabledForSelection)
      {
        UpdateMouseCursor(marker, e);
      }
    }

    private void PerfromMarkerMouseMoveWhenSelected(CursorTool marker, MouseEventArgs e)
    {
      // With dragging outside the graph disabled, a pointer outside the axis rectangle leaves the
      // marker where it is.
      if (!marker.AllowMouseDraggingOutsideGraph)
      {
        Rectangle rect = marker.GetAxisRect();

        if (!rect.Contains(e.X, e.Y))
        {
          return;
        }
      }

      marker.SetOldValuesToCurrentValues();

      double xValue = Double.NaN;
      double yValue = Double.NaN;

      if (e.Button == MouseButtons.Left)
      {
        // Dragging the vertical line converts the pointer's pixel X into an axis value and routes
        // it through the lock check, so all selected markers follow together.
        if (marker.Dragging == CursorClicked.Vertical || marker.Dragging == CursorClicked.Both)
        {
          xValue = marker.GetHorizAxis.CalcPosPoint(e.X);

          // Layout is suspended in try/finally, so it resumes even if the move throws.
          graph.SuspendLayout();
          try
          {
            this.RaiseLockCheckEvent(marker, xValue);
          }
          finally
          {
            graph.ResumeLayout();
          }
        }
      }

      if (e.Button == MouseButtons.Left)
      {
        if (marker.Dragging == CursorClicked.Horizontal || marker.Dragging == CursorClicked.Both)
        {
          // Dragging the horizontal line clamps Y into the cursor's Y range. xValue is still NaN
          // here unless the vertical line is being dragged too.
          yValue = marker.GetVertAxis.CalcPosPoint(e.Y);

          yValue = Math.Max(marker.MinimumYValue, Math.Min(marker.MaximumYValue, yValue));

          marker.SetValue(xValue, yValue);
        }
      }

      UpdateMouseCursor(marker, e);
    }

    private void UpdateMouseCursor(CursorTool marker, MouseEventArgs e)
    {
      CursorClicked cc = marker.GetCursorUnderMouse(e.X, e.Y);

      Cursor cursor = GetCursor(cc);

      // The displayed pointer is replaced only when it differs from the one already shown.
      if (graph.DisplayedCursor != null)
      {
        if (!graph.DisplayedCursor.Equals(cursor))
        {
          graph.DisplayedCursor = cursor;
        }
      }
      else
      {
        graph.DisplayedCursor = cursor;
      }

      // Only a pointer over some part of the cursor raises MouseMoveCompleted.
      if (cc != CursorClicked.None)
      {
        this.OnMouseMoveCompleted(marker, e);
      }
    }

    private Cursor GetCursor(CursorTool marker, MouseEventArgs e)
    {
      CursorClicked cc = marker.GetCursorUnderMouse(e.X, e.Y);

      return GetCursor(cc);
    }

    private Cursor GetCursor(CursorClicked clicked)
    {
      // Both lines map to SizeAll, the vertical line to VSplit, the horizontal line to HSplit, and
      // anything else to Default.
      Cursor cursor = Cursors.Default;
      if (clicked == CursorClicked.Both)
      {
        cursor = Cursors.SizeAll;
      }
      else if (clicked == CursorClicked.Vertical)
      {
        cursor = Cursors.VSplit;
      }
      else if (clicked == CursorClicked.Horizontal)
      {
        cursor = Cursors.HSplit;
      }

      return cursor;
    }

    internal bool PerformGraphMouseDown(MouseEventArgs e)
    {
      bool mouseClicked = false;

      if (e == null)
      {
        throw new ArgumentNullException("e");
      }

      // Only a selectable marker under the pointer starts a press. Otherwise false is returned and
      // nothing changes.
      CursorTool markerUnderMouse = this.GetSelectableMarkerUnderMouse(e);

      if (markerUnderMouse != null)
      {
        // Remembered so that graph_MouseUp ends the press on the same cursor even if the pointer
        // has moved off it.
        this.markerToBeSelectedDuringMouseDown = markerUnderMouse;

        markerUnderMouse.PerformMouseDownOnCursorTool(e);
        CursorClicked clickedCursor = markerUnderMouse.GetCursorUnderMouse(e.X, e.Y);

        mouseClicked = true;

        Cursor cursorShape = GetCursor(clickedCursor);

        // The control's own Cursor is assigned only when the shape differs.
        if (!cursorShape.Equals(((Control)graph).Cursor))
        {
          ((Control)graph).Cursor = cursorShape;
        }
      }

      return mouseClicked;
    }

    public CursorTool GetSelectableMarkerUnderMouse(MouseEventArgs e)
    {
      CursorTool cursorSelected = null;
      // Only active, selectable markers inside the visible axis range can be picked, and A is
      // tried first.
      if (this.markerA.Active && this.markerA.EnabledForSelection && !this.IsMarkerOutSideBoundary(this.markerA) && IsMouseInMarkerArea(markerA, e))
      {
        cursorSelected = this.markerA;
      }
      else if (this.markerB.Active && this.markerB.EnabledForSelection && !this.IsMarkerOutSideBoundary(this.markerB) && IsMouseInMarkerArea(markerB, e))
      {
        // When A and B share a screen X, B is picked only for a click to the right of that X. A
        // click on or left of it returns null, since the else-if chain then skips the sub markers.
        if (this.markerA.ScreenPosition.X != this.markerB.ScreenPosition.X)
        {
          cursorSelected = this.markerB;
        }
        else if (e.X > this.markerB.ScreenPosition.X)
        {
          cursorSelected = this.markerB;
        }
      }
      else if (this.subMarkerA.Active && this.subMarkerA.EnabledForSelection && !this.IsMarkerOutSideBoundary(this.subMarkerA) && IsMouseInMarkerArea(subMarkerA, e))
      {
        cursorSelected = this.subMarkerA;
      }
      else if (this.subMarkerB.Active && this.subMarkerB.EnabledForSelection && !this.IsMarkerOutSideBoundary(this.subMarkerB) && IsMouseInMarkerArea(subMarkerB, e))
      {
        cursorSelected = this.subMarkerB;
      }
      return cursorSelected;
    }

    private bool IsMouseInMarkerArea(CursorTool marker, MouseEventArgs e)
    {
      bool result = false;
      // The pointer counts only if the cursor reports some part of itself under it.
      if (marker.Active && marker.GetCursorUnderMouse(e.X, e.Y) != CursorClicked.None)
      {
        result = true;
      }
      return result;
    }

    private bool IsMarkerDragging(CursorTool marker)
    {
      bool result = false;
      if (marker.Dragging != CursorClicked.None)
      {
        result = true;
      }
      return result;
    }

    private CursorTool GetMarkerIfDraggingOrInMouseRange(CursorTool marker, MouseEventArgs e)
    {
      CursorTool selectedMarker = null;
      // A dragging marker matches only if it is selected, wherever the pointer is. An idle marker
      // must be in view and under the pointer.
      if (this.IsMarkerDragging(marker))
      {
        if (marker.Selected)
        {
          selectedMarker = marker;
        }
      }
      else if (!this.IsMarkerOutSideBoundary(marker) && IsMouseInMarkerArea(marker, e))
      {
        selectedMarker = marker;
      }
      return selectedMarker;
    }

    private bool IsMarkerOutSideBoundary(CursorTool marker)
    {
      // Compares X with the bottom axis's current minimum and maximum, so a marker scrolled out of
      // view counts as outside.
      return marker.XValue > graph.Axes.Bottom.Maximum || marker.XValue < graph.Axes.Bottom.Minimum;
    }

    private void graph_MouseUp(object sender, MouseEventArgs e)
    {
      // With no press recorded, MouseUp does nothing.
      if (this.markerToBeSelectedDuringMouseDown != null)
      {
        this.markerToBeSelectedDuringMouseDown.PerformMouseUpOnCursorTool();
        this.markerToBeSelectedDuringMouseDown = null;
      }
    }

    #endregion

    #region Bring All Markers In Current View

    public void BringAllMarkersInCurrentView()
    {
      double mIValue = subMarkerA.XValue;
      double mAValue = markerA.XValue;
      double mBValue = markerB.XValue;
      double mIIValue = subMarkerB.XValue;
      // The visible bottom-axis range sets the bounds for placing markers that are out of view.
      double nextMarkerPosition = graph.Axes.Bottom.Maximum;
      double prevMarkerPosition = graph.Axes.Bottom.Minimum;
      int markerPosition = 0;
      CursorTool validMarker = null;
      List<CursorTool> markerOrder = new List<CursorTool>();
      if (rightToLeft)
      {
        markerOrder.Add(subMarkerB);
        markerOrder.Add(markerB);
        markerOrder.Add(MarkerA);
        markerOrder.Add(subMarkerA);
      }
      else
      {
        markerOrder.Add(subMarkerA);
        markerOrder.Add(MarkerA);
        markerOrder.Add(markerB);
        markerOrder.Add(subMarkerB);
      }
      // The anchor is the first marker, from the low-X end of the current direction, that is in
      // view. It is null when none is.
      foreach (CursorTool marker in markerOrder)
      {
        if (!IsMarkerOutSideBoundary(marker))
        {
          validMarker = marker;
          break;
        }
      }

      try
      {
        this.graph.SuspendLayout();
        // Four markers give five intervals across the range.
        int markerHoder = (markerOrder.Count + 1);
        foreach (CursorTool marker in markerOrder)
        {
          markerPosition = markerOrder.IndexOf(marker);
          // With no marker in view, all four are spread evenly. Example: axis 0–100 gives 20, 40,
          // 60, 80.
          if (validMarker == null)
          {
            markerPosition++;
            double xPosition = markerPosition * ((nextMarkerPosition - prevMarkerPosition) / markerHoder) + prevMarkerPosition;
            marker.XValue = xPosition;
          }
          else if (IsMarkerOutSideBoundary(marker))
          {

            // Out-of-view markers before the anchor are spread between the axis minimum and the
            // anchor, and those after it between the anchor and the maximum. Example: axis 0–100
            // with only A in view at 30 gives sub A 15, B about 53.3 and sub B about 76.7.
            int index = markerOrder.IndexOf(validMarker);
            if (markerPosition < index)
            {
              marker.XValue = (markerPosition + 1) * ((validMarker.XValue - prevMarkerPosition) / (index + 1)) + prevMarkerPosition;
            }
            else
            {
              marker.XValue = (markerPosition - index) * ((nextMarkerPosition - validMarker.XValue) / (markerHoder - index - 1)) + validMarker.XValue;
            }
          }
          else
          {
            // An in-view marker becomes the anchor for the markers after it.
            validMarker = marker;
          }
        }
        // MarkersChanged is raised here with per-marker flags, even if nothing moved.
        this.RaiseMarkersChangedEvent(mIValue, mAValue, mBValue, mIIValue);
      }
      finally
      {
        // Runs in finally, so the graph scrolls to the first selected marker whenever AutoScroll
        // is on.
        this.RefreshAxisPositions();
        graph.ResumeLayout();
      }
    }

    #endregion //Bring All Markers In Current View

    #endregion
  }
}
