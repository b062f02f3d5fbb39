/*
 * Shows the events of the active bidirectional trace as rows in an owner-drawn list view, with a
 * row of bordered labels above it standing in for the column headers. OnCreateView takes the trace
 * manager, configuration and a presenter from the work context, so it must run before any refresh
 * or ShowView. RefreshDirtyPage rebuilds every row through EventTableFormatter and fills a tooltip
 * list in step with the rows. Selection is kept in line with traceManager.ActiveEvent and drives
 * presenter zoom and markers. Calls that arrive while the page is hidden only mark it dirty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Format;
using Ralsanex.Otdr.F200.UI.ListViewControl;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Kernos.Windows.Forms;

namespace Ralsanex.Otdr.F200.UI
{
    using Symbol = Ralsanex.Kernos.Unit;
    using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
    /// <summary>
    /// Event table page and IEventView for the event presenter. The layout is switched between a
    /// bidirectional layout with six value columns and a unidirectional layout with five, following
    /// traceManager.ApplicationView.
    /// </summary>
    [CLSCompliant(false)]
    public class EventPage : ManagedRefreshPage, IEventView
    {
        #region Constants

        /// <summary>
        /// Pixel width of the event number column. Together with the icon column (32) it makes 57,
        /// which is the width of labelColumnNumber, so that label spans both columns.
        /// </summary>
        private const int ColumnEventNumberWidth = 25;
        private const int ColumnIconWidth = 32;
        /// <summary>
        /// Height of every header label. Labels sit at y 5, so their bottom edge is at 40, one
        /// pixel below the table's top at 39.
        /// </summary>
        private const int ColumnLabelHeight = 35;
        private const int ColumnScollWidth = 19;

        #endregion

        #region Private Members

        private IContainer components;
        /// <summary>
        /// Starts at 17 and is replaced by the system vertical scroll bar width in
        /// InitializeDesigner. RefreshHeaderText subtracts it from the last visible column so the
        /// columns leave room for the vertical scroll bar.
        /// </summary>
        private int scrollBarWidth = 17;
        private ConfigurationStorage configurationStorage;
        /// <summary>
        /// Each row's Tag holds the Event it shows. Selection handling, tooltips and zoom all read
        /// the event back from the Tag.
        /// </summary>
        private ListViewOwnerDraw eventTable = new ListViewOwnerDraw(); 
        private Form mainForm;
        private EventToolTip toolTip;
        private IEventPresenter presenter;
        private readonly EventTableFormatter eventTableFormatter = new EventTableFormatter();
        private Factory presenterFactory;
        /// <summary>
        /// Runs parallel to eventTable.Items: entry i is the tooltip text of row i, and it may be
        /// null. RefreshDirtyPage clears and refills it with the rows, and OpenToolTip indexes it
        /// with the selected row index.
        /// </summary>
        private List<string> toolTipTexts = new List<string>();
        private TraceFile traceFile;
        private TraceManager traceManager;
        /// <summary>
        /// These labels act as the table header, because the list view's own header is hidden.
        /// Their text and meaning depend on the view, since each one is placed over a fixed column
        /// position.
        /// </summary>
        private XLabel labelColumnAtoBLoss = new XLabel();
        private XLabel labelColumnAttenuation = new XLabel();
        private XLabel labelColumnAverageLoss = new XLabel();
        private XLabel labelColumnBtoALoss = new XLabel();
        private XLabel labelColumnCumulative = new XLabel();
        private XLabel labelColumnMaxRefl = new XLabel();
        private XLabel labelColumnLocation = new XLabel();
        private XLabel labelColumnNumber = new XLabel();

        #endregion

        #region Constructors

        /// <summary>
        /// The order of these calls matters. InitializeComponent sets the Font that
        /// InitializeControl copies into every label and the table. InitializeControl assigns the
        /// SmallImageList that InitializeDesigner then configures.
        /// </summary>
        public EventPage()
        {
            InitializeComponent();
            InitializeControl();
            InitializeDesigner();
        }

        #endregion

        #region IEventView Members

        public IEventPresenter Presenter
        {
            get
            {
                return presenter;
            }
            set
            {
                // A null presenter is rejected with ArgumentNullException, because the handlers
                // and refresh code call the presenter without checking it.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                presenter = value;
            }
        }

        /// <summary>
        /// Sets and removes a trace file from the view.
        /// 
        /// Call RefreshTrace file if the traceFile had any changes
        /// </summary>
        public TraceFile TraceFile
        {
            get
            {
                return traceFile;
            }
            set
            {
                // A null value is accepted. The refresh it triggers then disables the page and
                // leaves the table empty.
                traceFile = value;
                RefreshTraceFile();
            }
        }

        public void RefreshTraceFile()
        {
            // Hands off to the base page; the table rebuild this page supplies is
            // RefreshDirtyPage.
            RefreshIfShown();
        }

        /// <summary>
        /// Selects an event row and scroll to it.
        /// </summary>
        /// <param name="eventToSelect">Event to be selected.</param>
        public void SelectEvent(Event eventToSelect)
        {
            // When hidden, nothing is selected now. The next rebuild selects whatever
            // traceManager.ActiveEvent holds at that time.
            if (!isShown)
            {
                isDirty = true;
                return;
            }

            //Check if eventToSelect is already selected
            if (eventTable.Items.Count == 0 ||
                (eventTable.SelectedIndices.Count > 0 &&
                eventTable.Items[eventTable.SelectedIndices[0]].Tag.Equals(eventToSelect)))
            {
                return;
            }

            try
            {
                // Detaches the selection handler so that these changes made in code do not also
                // run eventTable_SelectedIndexChanged, since SetSelectedEvent is called directly
                // below. The finally block reattaches it even if the loop throws.
                eventTable.SelectedIndexChanged -= eventTable_SelectedIndexChanged;
                ListViewItem itemToAutoSelect = null;
                bool foundAndSelected = false;
                foreach (ListViewItem item in eventTable.Items)
                {
                    // Remembers the row that was selected before this call. With MultiSelect off
                    // there is at most one such row.
                    if (item.Selected)
                    {
                        itemToAutoSelect = item;
                    }

                    // Tags are compared with Equals. The matching row is selected, scrolled into
                    // view and made the active event, and every other row is deselected.
                    if (item.Tag.Equals(eventToSelect))
                    {
                        item.Selected = true;
                        eventTable.EnsureVisible(eventTable.Items.IndexOf(item));
                        foundAndSelected = true;
                        SetSelectedEvent(eventToSelect);
                    }
                    else
                    {
                        item.Selected = false;
                    }
                }
                // If no row holds the event, the earlier selection, which the loop has just
                // cleared, is restored so the table does not end up with no selection.
                if (!foundAndSelected && itemToAutoSelect != null)
                {
                    itemToAutoSelect.Selected = true;
                    eventTable.EnsureVisible(eventTable.Items.IndexOf(itemToAutoSelect));
                }
            }
            finally
            {
                eventTable.SelectedIndexChanged += eventTable_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Maps a fiber distance to the row that covers it and selects that row. The selection
        /// handler stays attached here, so the change goes through eventTable_SelectedIndexChanged.
        /// </summary>
        public void SelectIndexByDistance(double distance)
        {
            if (!isShown)
            {
                isDirty = true;
                return;
            }

            BidirectionalTraceFile bidirectional = traceFile as BidirectionalTraceFile;
            if (bidirectional != null)
            {
                foreach (BidirectionalTrace trace in bidirectional.OtdrData.BidirectionalTraces)
                {
                    TraceFileInfo infoTraceAB = bidirectional.InfoUnidirectionalTraceAB.FindByWavelength(trace.Wavelength);
                    TraceFileInfo infoTraceBA = bidirectional.InfoUnidirectionalTraceBA.FindByWavelength(trace.Wavelength);
                    Configuration.Event eventAdjstments = configurationStorage.MainConfiguration.Event;

                    // When a wavelength has only its B to A trace active, the distance is mirrored
                    // against that trace's span end. For example, a span end of 1000 and a
                    // distance of 200 give 800.
                    if (!infoTraceAB.Active && infoTraceBA.Active)
                    {
                        distance = trace.TraceBA.EventTable.SpanEndEvent.Position - distance;
                    }
                }
            }

            // Each row covers distances up to a boundary dmax, and the first row whose dmax is at
            // least the distance wins. The last row takes any distance beyond all boundaries. An
            // empty table leaves indexSelect at -1 and selects nothing.
            int indexSelect = -1;
            PhysicalEvent eventCompare = null;
            FiberSection fiberSectionCompare = null;
            for (int i = 0; i < eventTable.Items.Count; i++)
            {
                PhysicalEvent physicalEvent = eventTable.Items[i].Tag as PhysicalEvent;
                FiberSection fiberSection = eventTable.Items[i].Tag as FiberSection;
                // The next row's event or fiber section is read ahead so that the boundary can
                // depend on it. Rows that are neither kind are skipped.
                if (i < eventTable.Items.Count - 1)
                {
                    eventCompare = eventTable.Items[i + 1].Tag as PhysicalEvent;
                    fiberSectionCompare = eventTable.Items[i + 1].Tag as FiberSection;
                }
                if (i == eventTable.Items.Count - 1)
                {
                    indexSelect = i;
                    break;
                }
                if (physicalEvent != null)
                {
                    // A physical event's boundary is the midpoint to the next physical event. For
                    // example, events at 100 and 300 give a boundary of 200, so 250 picks the next
                    // row. Before a fiber section, the boundary is the position plus a tenth of
                    // that section's length.
                    double dmax = physicalEvent.Position;
                    if (eventCompare != null)
                    {
                        dmax += (eventCompare.Position - physicalEvent.Position) / 2;
                    }
                    else if (fiberSectionCompare != null)
                    {
                        dmax += fiberSectionCompare.Length / 10;
                    }

                    if (distance <= dmax)
                    {
                        indexSelect = i;
                        break;
                    }
                }
                else if (fiberSection != null)
                {
                    // A fiber section covers up to its end. When a physical event follows, the
                    // last tenth is given to it: a section at 300 with length 500 ends at 800, and
                    // its boundary becomes 750.
                    double dmax = fiberSection.Position + fiberSection.Length;
                    if (eventCompare != null)
                    {
                        dmax -= fiberSection.Length / 10;
                    }

                    if (distance <= dmax)
                    {
                        indexSelect = i;
                        break;
                    }
                }
            }

            if (indexSelect >= 0 && indexSelect < eventTable.Items.Count)
            {
                eventTable.Items[indexSelect].Selected = true;
                eventTable.EnsureVisible(indexSelect);
            }
        }

        #endregion

        #region ManagedRefreshPage Members

        /// <summary>
        /// Resolves the presenter through the factory, passing this page as its view, and resolves
        /// the main form, trace manager and configuration from the work context services. Dispose
        /// later removes the same presenter name from this factory.
        /// </summary>
        public override void OnCreateView(ViewID ID, object tag)
        {
            presenterFactory = WorkContext.Services.GetService<Factory>(Otdr.F200.UI.Service.Name.PresenterFactory);
            presenter = presenterFactory.GetPresenter(Otdr.F200.UI.Presenter.Name.Event, WorkContext, this) as IEventPresenter;
            mainForm = WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();
            traceManager = WorkContext.Services.GetService<TraceManager>(Otdr.F200.UI.Service.Name.TraceManager);
            configurationStorage = WorkContext.Services.GetService<ConfigurationStorage>(Otdr.F200.UI.Service.Name.ConfigurationStorage);

            base.OnCreateView(ID, tag);
        }

        /// <summary>
        /// Rebuilds the whole table from the current trace file. The rows are cleared and refilled,
        /// along with the parallel tooltip list and the header texts, between BeginUpdate and an
        /// EndUpdate in finally. This keeps EndUpdate paired with BeginUpdate even on the early
        /// return.
        /// </summary>
        protected override void RefreshDirtyPage()
        {
            try
            {
                Configuration.Threshold thresholds = WorkContext.Services.GetService<ConfigurationStorage>(Otdr.F200.UI.Service.Name.ConfigurationStorage).MainConfiguration.Threshold;

                eventTable.BeginUpdate();
                eventTable.Items.Clear();
                ClearToolTip();
                RefreshHeaderText();

                BidirectionalTraceFile mainTraceFile = traceFile as BidirectionalTraceFile;
                // The page is enabled only for a bidirectional trace file. Otherwise it stays
                // disabled, with an empty table and headers already refreshed.
                Enabled = mainTraceFile != null;
                if (mainTraceFile == null)
                {
                    return;
                }

                // Starts at 0, so the first row is selected when the active event is not among the
                // rows.
                int selectedIndex = 0;
                Event selectedEvent = traceManager.ActiveEvent;
                BidirectionalTrace trace = mainTraceFile.ActiveTrace as BidirectionalTrace;

                if (trace != null)
                {
                    double spanEndPosition = 0;
                    Configuration.Event eventAdjstments = configurationStorage.MainConfiguration.Event;
                    eventTableFormatter.IncludeSpanStartLoss = eventAdjstments.IncludeSpanStartLoss;
                    eventTableFormatter.IncludeSpanEndLoss = eventAdjstments.IncludeSpanEndLoss;

                    // Chooses what the formatter measures: the combined trace for the
                    // bidirectional view, or one direction for a unidirectional view. It also
                    // takes that trace's span end position for the tooltip distances. Any other
                    // view keeps the Measure left by the previous refresh and a span end of 0.
                    switch (traceManager.ApplicationView)
                    {
                        case ApplicationView.Bidirectional:
                            eventTableFormatter.Measure = trace;
                            spanEndPosition = trace.EventTable.SpanEndEvent.Position;
                            break;
                        case ApplicationView.UnidirectionalA:
                            eventTableFormatter.Measure = trace.TraceAB;
                            spanEndPosition = trace.TraceAB.EventTable.SpanEndEvent.Position;
                            break;
                        case ApplicationView.UnidirectionalB:
                            eventTableFormatter.Measure = trace.TraceBA;
                            spanEndPosition = trace.TraceBA.EventTable.SpanEndEvent.Position;
                            break;
                    }
                    // Only the B view lists events by reversed distance. The same flag makes
                    // GetToolTipText mirror sub-event positions against spanEndPosition.
                    eventTableFormatter.RevertByDistance = (traceManager.ApplicationView == ApplicationView.UnidirectionalB);
                    eventTableFormatter.ShowInjectionLevel = eventAdjstments.ShowInjectionLevel;
                    eventTableFormatter.ShowFiberSections = eventAdjstments.ShowFiberSections;
                    Collection<EventData> eventTableData = eventTableFormatter.BuildEventTable(thresholds.BasicThresholds);

                    foreach (EventData eventItem in eventTableData)
                    {
                        ListViewItem item = new ListViewItem();
                        item.ImageIndex = ImageFormatter.GenerateEventSmallImage(eventItem.Event);
                        item.Tag = eventItem.Event;
                        // Added in row order, so the tooltip index matches the row index that
                        // OpenToolTip reads back.
                        toolTipTexts.Add(GetToolTipText(eventItem.Event, spanEndPosition, eventTableFormatter.RevertByDistance));

                        foreach (CellData cellItem in eventItem)
                        {
                            ListViewSubItemOwnerDraw subItem = new ListViewSubItemOwnerDraw();
                            subItem.Text = cellItem.Text;
                            // Cells with a Fail state are drawn white on red. Other cells keep the
                            // list view's default colors.
                            if (cellItem.Status == MeasureState.Fail)
                            {
                                subItem.BackColor = Color.Red;
                                subItem.ForeColor = Color.White;
                            }

                            // The comment marker is shown only when the cell has a comment and the
                            // configuration turns comment tooltips on.
                            subItem.HasComment = cellItem.HasComment && eventAdjstments.ShowCommentToolTip;

                            item.SubItems.Add(subItem);
                        }

                        //This is a hack to force the front end to create subitems as needed
                        if (traceManager.ApplicationView != ApplicationView.Bidirectional)
                        {
                            ListViewSubItemOwnerDraw subItem = new ListViewSubItemOwnerDraw();
                            subItem.Text = string.Empty;
                            item.SubItems.Add(subItem);
                        }
                        // End of hack

                        eventTable.Items.Add(item);
                        // Compared with ==, so the active event is looked for by the instance the
                        // formatter returned.
                        if (selectedEvent == eventItem.Event)
                        {
                            selectedIndex = item.Index;
                        }
                    }
                }

                // Selects and scrolls to the chosen row. It also runs SetSelectedEvent, which
                // writes ActiveEvent back and zooms the presenter to that event.
                if (selectedIndex >= 0 && selectedIndex < eventTable.Items.Count && eventTable.Items.Count > 0)
                {
                    eventTable.Items[selectedIndex].Selected = true;
                    eventTable.EnsureVisible(selectedIndex);
                    SetSelectedEvent(eventTable.Items[selectedIndex].Tag as Event);
                }
            }
            finally
            {
                eventTable.EndUpdate();
            }
        }

        #endregion

        #region View Members

        /// <summary>
        /// After the base shows the view, marker selection is turned off in the presenter, and the
        /// active event's zoom and markers are applied again. A null ActiveEvent is ignored by
        /// SetSelectedEvent.
        /// </summary>
        public override void ShowView(IViewInfo displayInfo)
        {
            base.ShowView(displayInfo);
            presenter.EnableMarkersForSelection(false, false, false, false);
            SetSelectedEvent(traceManager.ActiveEvent);
            presenter.ZoomOnEventOnFeatureActivation = true;
        }

        #endregion

        #region EventHandlers

        private void eventTable_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter zooms on the selected event with the flag set to true, the same as a
            // double-click, while a selection change zooms with false.
            if (e.KeyCode == Keys.Return && eventTable.Items.Count > 0 && eventTable.SelectedIndices.Count > 0)
            {
                Event selectedEvent = eventTable.Items[eventTable.SelectedIndices[0]].Tag as Event;
                if (selectedEvent != null)
                {
                    presenter.ZoomOnEvent(selectedEvent, true);
                }
            }
            // Forwards the key to the page's own OnKeyDown in every case, including Enter.
            base.OnKeyDown(e);
        }

        private void eventTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selection changes can fire while no row is selected, for example while one row
                // is being swapped for another. Those calls are ignored.
                if (eventTable.Items.Count == 0 || eventTable.SelectedIndices.Count == 0)
                {
                    return;
                }
                Event selectedEvent = eventTable.Items[eventTable.SelectedIndices[0]].Tag as Event;

                // Runs SetSelectedEvent only when the row differs from the active event, so a
                // selection set from the active event does not zoom twice.
                if (selectedEvent != traceManager.ActiveEvent)
                {
                    SetSelectedEvent(selectedEvent);
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown in a ThreadExceptionDialog. Choosing Abort closes the main
                // form, and any other choice returns to the page.
                using (ThreadExceptionDialog form = new ThreadExceptionDialog(WorkContext, ex))
                {
                    if (form.ShowDialog() == DialogResult.Abort)
                    {
                        WorkContext.Services.GetService<IMainFormService>(
                            ApplicationServices.MainFormService).GetMainForm().Close();
                    }
                }
            }
        }        

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the header label text, bounds and column widths for the current view, with layout
        /// suspended until the finally block.
        /// </summary>
        private void RefreshHeaderText()
        {
            try
            {
                SuspendLayout();

				// Set New Column Width and Label
				labelColumnNumber.Text = Resources.EventTitleNumber;
				// The position header includes the current distance unit, taken from
				// OtdrFormatter.
				labelColumnLocation.Text = string.Format(Resources.EventTitlePositionLength, Kernos.Convert.UnitToString((int)OtdrFormatter.DistanceUnit, true));
				
                switch (traceManager.ApplicationView)
				{
					case ApplicationView.Bidirectional:
                        // Set Column header text
                        labelColumnAttenuation.Text = string.Format(Resources.EventTitleAttenuation, Kernos.Convert.UnitToString((int)DisplayUnits.Attenuation, true), Kernos.Convert.UnitToString((int)Symbol.dB, true));
                        labelColumnAverageLoss.Text = string.Format(Resources.EventTitleAverageLoss, Kernos.Convert.UnitToString((int)DisplayUnits.Attenuation, true));
                        labelColumnCumulative.Text = string.Format(Resources.EventTitleCumulative, Kernos.Convert.UnitToString((int)DisplayUnits.Attenuation, true));
                        labelColumnAtoBLoss.Text = string.Format(Resources.EventTitleAtoB, Kernos.Convert.UnitToString((int)DisplayUnits.Attenuation, true));
                        labelColumnBtoALoss.Text = string.Format(Resources.EventTitleBtoA, Kernos.Convert.UnitToString((int)DisplayUnits.Attenuation, true));
                        labelColumnMaxRefl.Text = string.Format(Resources.EventTitleMaxReflectanceUnit, Kernos.Convert.UnitToString((int)DisplayUnits.Attenuation, true));
                        

                        // Set the width of the labels
						labelColumnAttenuation.Bounds = new Rectangle(labelColumnLocation.Bounds.Right - 1, 5, 52, ColumnLabelHeight);
                        labelColumnAverageLoss.Bounds = new Rectangle(labelColumnAttenuation.Bounds.Right - 1, 5, 68, ColumnLabelHeight);
                        labelColumnCumulative.Bounds = new Rectangle(labelColumnAverageLoss.Bounds.Right - 1, 5, 54, ColumnLabelHeight);						
                        labelColumnAtoBLoss.Bounds = new Rectangle(labelColumnCumulative.Bounds.Right - 1, 5, 68, ColumnLabelHeight);
                        labelColumnBtoALoss.Bounds = new Rectangle(labelColumnAtoBLoss.Bounds.Right - 1, 5, 68, ColumnLabelHeight);
                        labelColumnMaxRefl.Visible = true;
                        labelColumnMaxRefl.Bounds = new Rectangle(labelColumnBtoALoss.Bounds.Right - 1, 5, 74, ColumnLabelHeight);

                        // Set Column Width
                        eventTable.Columns[3].Width = 51;
                        eventTable.Columns[4].Width = 67;
                        eventTable.Columns[5].Width = 53;
                        eventTable.Columns[6].Width = 67;
                        eventTable.Columns[7].Width = 67;
                        eventTable.Columns[8].Width = 69 - scrollBarWidth;
                        
						break;

					case ApplicationView.UnidirectionalA:
					case ApplicationView.UnidirectionalB:
                        // Set Column header text
                        labelColumnAttenuation.Text = string.Format(Resources.EventTitleLoss, Kernos.Convert.UnitToString((int)DisplayUnits.Attenuation, true));
                        labelColumnAverageLoss.Text = string.Format(Resources.EventTitleReflectanceUnit, Kernos.Convert.UnitToString((int)DisplayUnits.Attenuation, true));
                        labelColumnCumulative.Text = string.Format(Resources.EventTitleAttenuation, Kernos.Convert.UnitToString((int)DisplayUnits.Attenuation, true), Kernos.Convert.UnitToString((int)Symbol.dB, true));
                        labelColumnAtoBLoss.Text = string.Format(Resources.EventTitleCumulative, Kernos.Convert.UnitToString((int)DisplayUnits.Attenuation, true));
                        labelColumnBtoALoss.Text = string.Empty;
                        labelColumnMaxRefl.Text = string.Empty;

                        // Set the width of the labels
                        labelColumnAttenuation.Bounds = new Rectangle(labelColumnLocation.Bounds.Right - 1, 5, 70, ColumnLabelHeight);
                        labelColumnAverageLoss.Bounds = new Rectangle(labelColumnAttenuation.Bounds.Right - 1, 5, 70, ColumnLabelHeight);					
                        labelColumnCumulative.Bounds = new Rectangle(labelColumnAverageLoss.Bounds.Right - 1, 5, 70, ColumnLabelHeight);
                        labelColumnAtoBLoss.Bounds = new Rectangle(labelColumnCumulative.Bounds.Right - 1, 5, 70, ColumnLabelHeight);
                        labelColumnBtoALoss.Bounds = new Rectangle(labelColumnAtoBLoss.Bounds.Right - 1, 5, 103, ColumnLabelHeight);
                        labelColumnMaxRefl.Visible = false;

                        // Set Column Width
                        eventTable.Columns[3].Width = 69;
                        eventTable.Columns[4].Width = 69;
                        eventTable.Columns[5].Width = 69;
                        eventTable.Columns[6].Width = 69;
                        eventTable.Columns[7].Width = 98 - scrollBarWidth;
                        eventTable.Columns[8].Width = 0;
                        
						break;
					// Any other view only blanks the value titles. Bounds and column widths stay
					// as the previous view left them.
					default:
						labelColumnAttenuation.Text = string.Empty;
						labelColumnAverageLoss.Text = string.Empty;
						labelColumnCumulative.Text = string.Empty;
						labelColumnAtoBLoss.Text = string.Empty;
						labelColumnBtoALoss.Text = string.Empty;
						labelColumnMaxRefl.Text = string.Empty;
						break;
				}
            }
            finally
            {
                ResumeLayout(false);
            }
        }


        /// <summary>
        /// Makes the event the active one, zooms to it without the flag, and sets the four marker
        /// flags by event kind. A physical event shows only the second marker. A fiber section
        /// shows the second and third. Any other kind of event shows none. A null event changes
        /// nothing.
        /// </summary>
        private void SetSelectedEvent(Event selectedEvent)
        {            
            if (selectedEvent == null)
            {
                return;
            }

            traceManager.ActiveEvent = selectedEvent;
            presenter.ZoomOnEvent(selectedEvent, false);
            PhysicalEvent physicalEvent = selectedEvent as PhysicalEvent;

            if (physicalEvent == null)
            {
                FiberSection section = selectedEvent as FiberSection;
                if (section == null)
                {
                    presenter.ShowMarkers(false, false, false, false);
                    return;
                }
                presenter.ShowMarkers(false, true, true, false);
                return;
            }
            presenter.ShowMarkers(false, true, false, false);
        }

        private void ClearToolTip()
        {
            toolTipTexts.Clear();
        }

        /// <summary>
        /// Builds the tooltip text for one row. For a physical event that is a type line, then
        /// change notes, then one line per merged sub-event. For a fiber section it is a section
        /// line plus a change note. Null is returned for any other kind of event and for unhandled
        /// event types.
        /// </summary>
        private static string GetToolTipText(Event eventToGet, double spanEndPosition, bool reverse)
        {
            StringBuilder toolTipText = new StringBuilder();
            PhysicalEvent physicalEvent = eventToGet as PhysicalEvent;
            if (physicalEvent != null)
            {
                EventType eventType = physicalEvent.Type;

                // Remove tested status
                EventStatus status = physicalEvent.Status & ~EventStatus.HasLaunchLevelProblem;

                // The launch level flag takes priority over the event type, so such an event shows
                // only the launch level text before the added and changed notes.
                if ((status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                {
                    toolTipText.Append(Resources.ToolTipLaunchLevel);
                }
                else
                {
                    switch (eventType)
                    {
                        case EventType.Reflection:

                            // A reflection with merged sub-events is always shown as a reflective
                            // fault, whatever its echo flags.
                            if (physicalEvent.SubEvents.Count > 0)
                            {
                                toolTipText.Append(Resources.ToolTipReflectiveFault);
                            }
                            else if ((status & EventStatus.Echo) == EventStatus.Echo)
                            {
                                toolTipText.Append(Resources.ToolTipEcho);
                            }
                                // HAVE to check status & echo first because if status = echo, then
                                // status also = PossibleEcho
                            else if ((status & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
                            {
                                toolTipText.Append(Resources.ToolTipPossibleEcho);
                            }
                            else
                            {
                                toolTipText.Append(Resources.ToolTipReflectiveFault);
                            }

                            break;
                        case EventType.NegativeSplice:
                            toolTipText.Append(Resources.ToolTipNonReflectiveFault);
                            break;
                        case EventType.PositiveSplice:
                            toolTipText.Append(Resources.ToolTipPositiveFault);
                            break;
                        case EventType.EndOfAnalysis:
                            toolTipText.Append(Resources.ToolTipEndOfAnalysis);
                            break;
                        case EventType.EndOfFiber:
                            toolTipText.Append(Resources.ToolTipContinuousFiber);
                            break;
                        default:
                            return null;
                    }
                }
                // Tests the unmasked Status, so an event flagged only with HasLaunchLevelProblem
                // still gets the added note even though that flag was removed for the type test.
                if ((physicalEvent.Status & (EventStatus.Added | EventStatus.HasLaunchLevelProblem)) != 0)
                {
                    toolTipText.Append(Resources.ToolTipAdded);
                }
                if (physicalEvent.Changed)
                {
                    toolTipText.Append(Resources.ToolTipChanged);
                }
                Collection<SubEvent> subEvents = new Collection<SubEvent>(physicalEvent.SubEvents);
                if (subEvents.Count > 0)
                {
                    // The header for the merged list is added only when there are sub-events. It
                    // is filled with tab separators and the number, position and reflectance
                    // titles.
                    toolTipText.Append(string.Format(Resources.HeaderTooltipMerged, '\t', Resources.EventTitleNumber, '\t', Resources.EventTitlePosition, '\t',
                                                     Resources.EventTitleReflectance));
                }
                int i = 0;
                foreach (SubEvent se in subEvents)
                {
                    i++;
                    string templete;
                    // The template is chosen by echo flag; Echo is tested before PossibleEcho for
                    // the same reason as in the type switch above.
                    if ((se.Status & EventStatus.Echo) == EventStatus.Echo)
                    {
                        templete = Resources.TooltipMergedItemEcho;
                    }
                    else if ((se.Status & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
                    {
                        templete = Resources.TooltipMergedItemPossibleEcho;
                    }
                    else
                    {
                        templete = Resources.TooltipMergedItem;
                    }
                    string strReflectance = string.Empty;
                    // Reflectance is formatted only for reflective sub-events and is empty for the
                    // rest. The UnderEstimatedReflectance flag is passed to the formatter.
                    if (se.Type == EventType.Reflection)
                    {
                        strReflectance = OtdrFormatter.FormatReflectance(se.Reflectance, (se.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance, true);
                    }
                    // In the reversed view a sub-event's position is shown from the span end. For
                    // example, a span end of 2000 and a sub-event at 500 give 1500. Each line also
                    // carries its number i and the sub-event count.
                    if (reverse)
                    {
                        toolTipText.Append(string.Format(templete, '\t', i, subEvents.Count, '\t', OtdrFormatter.FormatDistance(spanEndPosition - se.Position, true), '\t', strReflectance));
                    }
                    else
                    {
                        toolTipText.Append(string.Format(templete, '\t', i, subEvents.Count, '\t', OtdrFormatter.FormatDistance(se.Position, true), '\t', strReflectance));
                    }
                }
            }
            else
            {
                // A fiber section gets the section text, plus the changed note when it has been
                // changed.
                FiberSection fiberSection = eventToGet as FiberSection;
                if (fiberSection == null)
                {
                    return null;
                }
                else
                {
                    toolTipText.Append(Resources.ToolTipFiberSection);
                    if (fiberSection.Changed)
                    {
                        toolTipText.Append(Resources.ToolTipChanged);
                    }
                }
            }
            return toolTipText.ToString();
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the designer components and removes the Event presenter entry from the factory
        /// that OnCreateView took it from. The factory field is null when the view was never
        /// created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (presenterFactory != null)
                {
                    presenterFactory.Remove(Otdr.F200.UI.Presenter.Name.Event);
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer-Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Enabled = false;
            Font = new Font("Tahoma", 9F, FontStyle.Regular);
            Name = "EventPage";
            Size = new Size(510, 150);
            ResumeLayout(false);
        }
        #endregion

        #region Control Initializers

        /// <summary>
        /// Replaces the default scroll bar width with the system value, right-aligns all header
        /// labels, and wires the table handlers. SmallImageList is set in InitializeControl, which
        /// must run first, or the color depth line fails.
        /// </summary>
        private void InitializeDesigner()
        {
             scrollBarWidth = SystemInformation.VerticalScrollBarWidth;

            // Set Column Titles
            labelColumnAtoBLoss.TextAlign = ContentAlignment.TopRight;
            labelColumnAttenuation.TextAlign = ContentAlignment.TopRight;
            labelColumnAverageLoss.TextAlign = ContentAlignment.TopRight;
            labelColumnBtoALoss.TextAlign = ContentAlignment.TopRight;
            labelColumnCumulative.TextAlign = ContentAlignment.TopRight;
            labelColumnMaxRefl.TextAlign = ContentAlignment.TopRight;
            labelColumnLocation.TextAlign = ContentAlignment.TopRight;
            labelColumnNumber.TextAlign = ContentAlignment.TopRight;

            // Set List View Properties
            eventTable.HideSelection = false;
            eventTable.MultiSelect = false;
            eventTable.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
            eventTable.MouseDoubleClick += eventTable_MouseDoubleClick;
            eventTable.SelectedIndexChanged += eventTable_SelectedIndexChanged;
            eventTable.MouseClick += eventTable_MouseClick;
            eventTable.KeyDown += eventTable_KeyDown;
        }

        /// <summary>
        /// Builds the header labels and the table at fixed pixel positions, then adds them to the
        /// page. Only the Number and Location labels get bounds here; the rest are placed by
        /// RefreshHeaderText.
        /// </summary>
        private void InitializeControl()
        {
            // 
            // labelColumnNumber
            // 
            labelColumnNumber.BorderStyle = BorderStyle.FixedSingle;
            labelColumnNumber.BackColor = SystemColors.ScrollBar;
            labelColumnNumber.Bounds = new Rectangle(5, 5, 57, ColumnLabelHeight);
            labelColumnNumber.Font = Font;
            labelColumnNumber.TabStop = false;
            labelColumnNumber.BringToFront();
            // 
            // labelColumnLocation
            // 
            labelColumnLocation.BorderStyle = BorderStyle.FixedSingle;
            labelColumnLocation.BackColor = SystemColors.ScrollBar;
            labelColumnLocation.Bounds = new Rectangle(labelColumnNumber.Bounds.Right - 1, 5, 66, ColumnLabelHeight);
            labelColumnLocation.Font = Font;
            labelColumnLocation.TabStop = false;
            labelColumnLocation.BringToFront();
            // 
            // labelColumnAttenuation
            // 
            labelColumnAttenuation.BorderStyle = BorderStyle.FixedSingle;
            labelColumnAttenuation.BackColor = SystemColors.ScrollBar;
            labelColumnAttenuation.Font = Font;
            labelColumnAttenuation.TabStop = false;
            labelColumnAttenuation.BringToFront();
            // 
            // labelColumnAverageLoss
            // 
            labelColumnAverageLoss.BorderStyle = BorderStyle.FixedSingle;
            labelColumnAverageLoss.BackColor = SystemColors.ScrollBar;
            labelColumnAverageLoss.Font = Font;
            labelColumnAverageLoss.TabStop = false;
            labelColumnAverageLoss.BringToFront();
            // 
            // labelColumnCumulative
            // 
            labelColumnCumulative.BorderStyle = BorderStyle.FixedSingle;
            labelColumnCumulative.BackColor = SystemColors.ScrollBar;
            labelColumnCumulative.Font = Font;
            labelColumnCumulative.TabStop = false;
            labelColumnCumulative.BringToFront();
            // 
            // labelColumnMaxRefl
            // 
            labelColumnMaxRefl.BorderStyle = BorderStyle.FixedSingle;
            labelColumnMaxRefl.BackColor = SystemColors.ScrollBar;
            labelColumnMaxRefl.Font = Font;
            labelColumnMaxRefl.TabStop = false;
            labelColumnMaxRefl.BringToFront();
            // 
            // labelColumnAtoBLoss
            // 
            labelColumnAtoBLoss.BorderStyle = BorderStyle.FixedSingle;
            labelColumnAtoBLoss.BackColor = SystemColors.ScrollBar;
            labelColumnAtoBLoss.Font = Font;
            labelColumnAtoBLoss.TabStop = false;
            labelColumnAtoBLoss.BringToFront();
            // 
            // labelColumnBtoALoss
            // 
            labelColumnBtoALoss.BorderStyle = BorderStyle.FixedSingle;
            labelColumnBtoALoss.BackColor = SystemColors.ScrollBar;
            labelColumnBtoALoss.Font = Font;
            labelColumnBtoALoss.TabStop = false;
            labelColumnBtoALoss.BringToFront();
            // 
            // eventTable
            // 
            eventTable.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
            // The table's top at 39 overlaps the labels' bottom edge at 40 by one pixel, so no gap
            // shows under the header.
            eventTable.Bounds = new Rectangle(5, 39, 500, 106);
            eventTable.Font = Font;
            eventTable.FullRowSelect = true;
            eventTable.HeaderStyle = ColumnHeaderStyle.None;
            eventTable.TabIndex = 0;
            eventTable.View = System.Windows.Forms.View.Details;
            eventTable.SmallImageList = ImageFormatter.EventSmallImageList;
            // Nine columns with hidden headers: icon, number, position at 65 under the 66-pixel
            // Location label, and six value columns. The value columns start at width 0 and are
            // sized per view in RefreshHeaderText.
            eventTable.Columns.Add(string.Empty, ColumnIconWidth, HorizontalAlignment.Left);
            eventTable.Columns.Add(string.Empty, ColumnEventNumberWidth, HorizontalAlignment.Left);
            eventTable.Columns.Add(string.Empty, 65, HorizontalAlignment.Right);
            eventTable.Columns.Add(string.Empty, 0, HorizontalAlignment.Right);
            eventTable.Columns.Add(string.Empty, 0, HorizontalAlignment.Right);
            eventTable.Columns.Add(string.Empty, 0, HorizontalAlignment.Right);
            eventTable.Columns.Add(string.Empty, 0, HorizontalAlignment.Right);
            eventTable.Columns.Add(string.Empty, 0, HorizontalAlignment.Right);
            eventTable.Columns.Add(string.Empty, 0, HorizontalAlignment.Right);
            eventTable.SendToBack();
            // In WinForms the earliest-added control sits on top, so adding the labels before the
            // table keeps them over the table's overlapping top pixel.
            Controls.Add(labelColumnNumber);
            Controls.Add(labelColumnLocation);
            Controls.Add(labelColumnAttenuation);
            Controls.Add(labelColumnAverageLoss);
            Controls.Add(labelColumnCumulative);
            Controls.Add(labelColumnMaxRefl);
            Controls.Add(labelColumnAtoBLoss);
            Controls.Add(labelColumnBtoALoss);
            Controls.Add(eventTable);
        }
        #endregion

        #region MouseEventHandlers

        /// <summary>
        /// A double-click zooms on the selected event with the flag set to true. Failures go to the
        /// same exception dialog as the other handlers.
        /// </summary>
        private void eventTable_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (eventTable.Items.Count > 0 && eventTable.SelectedIndices.Count > 0)
                {
                    Event selectedEvent = eventTable.Items[eventTable.SelectedIndices[0]].Tag as Event;
                    if (selectedEvent != null)
                    {
                        presenter.ZoomOnEvent(selectedEvent, true);
                    }
                }
            }
            catch (Exception ex)
            {
                using (ThreadExceptionDialog form = new ThreadExceptionDialog(WorkContext, ex))
                {
                    if (form.ShowDialog() == DialogResult.Abort)
                    {
                        WorkContext.Services.GetService<IMainFormService>(
                            ApplicationServices.MainFormService).GetMainForm().Close();
                    }
                }
            }
        }

        private void eventTable_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a right-click opens the event tooltip; the button is tested as a flag.
                if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
                {
                    OpenToolTip();
                }
            }
            catch (Exception ex)
            {
                using (ThreadExceptionDialog form = new ThreadExceptionDialog(WorkContext, ex))
                {
                    if (form.ShowDialog() == DialogResult.Abort)
                    {
                        WorkContext.Services.GetService<IMainFormService>(
                            ApplicationServices.MainFormService).GetMainForm().Close();
                    }
                }
            }
        }

        /// <summary>
        /// Opens a modal tooltip dialog for the selected row. The event's comment is shown only
        /// when the configuration allows it, along with the stored tooltip text and the mouse
        /// position.
        /// </summary>
        private void OpenToolTip()
        {
            try
            {
                // Disposes the dialog left from the previous call before any early return, so at
                // most one undisposed dialog is held.
                if (toolTip != null)
                {
                    toolTip.Dispose();
                }

                // Needs a selected row and a filled tooltip list. The list is indexed by the
                // selected row, which relies on RefreshDirtyPage keeping it in step with the rows.
                if (eventTable.Items.Count == 0 || eventTable.SelectedIndices.Count == 0 || toolTipTexts.Count == 0)
                {
                    return;
                }

                toolTip = new EventToolTip();
                Event eventToSet = eventTable.Items[eventTable.SelectedIndices[0]].Tag as Event;
                Configuration.Event eventAdjstments = WorkContext.Services.GetService<ConfigurationStorage>(Otdr.F200.UI.Service.Name.ConfigurationStorage).MainConfiguration.Event;
                toolTip.ShowComment = eventAdjstments.ShowCommentToolTip;
                if(eventAdjstments.ShowCommentToolTip)
                {
                    toolTip.Comment = eventToSet.Comment;
                }
                else
                {
                    toolTip.Comment = string.Empty;
                }
                string tooltipText = toolTipTexts[eventTable.SelectedIndices[0]];

                // A null text from GetToolTipText leaves the dialog's DisplayText unset.
                if (!string.IsNullOrEmpty(tooltipText))
                {
                    toolTip.DisplayText = tooltipText;
                }
                toolTip.UserMousePosition = System.Windows.Forms.Control.MousePosition;

                // Only an OK result marks the trace file as changed; any other result leaves it as
                // it was.
                if (toolTip.ShowDialog() == DialogResult.OK)
                {
                    traceFile.IsDirty = true;
                }
            }
            catch (Exception ex)
            {
                using (ThreadExceptionDialog form = new ThreadExceptionDialog(WorkContext, ex))
                {
                    if (form.ShowDialog() == DialogResult.Abort)
                    {
                        WorkContext.Services.GetService<IMainFormService>(
                            ApplicationServices.MainFormService).GetMainForm().Close();
                    }
                }
            }
        }

        #endregion
    }
}
