/*
 * Hosts the event grid in a tab page, together with an event-type selector popup that floats over
 * it. The constructor clears the grid's columns, fills it with the given measurements through
 * InitTabPage and registers it as the IEventGrid service, and UpdateTabPage re-runs InitTabPage to
 * refill it. The grid calls back through its ShowEventTypeSelector delegate to place the popup,
 * and mouse-down, scroll, leave and validation events hide it again. When the page loses its
 * parent, it unhooks these handlers and the data source.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    sealed internal class EventTabPage : TabPage, ITabPage
    {
        /// <summary>
        /// OnParentChanged clears the grid's selector delegate only when that delegate targets this
        /// page, so a delegate set by another owner of this grid object stays in place.
        /// </summary>
        private readonly EventGrid      eventGrid         = EventGrid.CreateInstance();
        private readonly EventTypeSelector eventTypeSelector = new EventTypeSelector();
        /// <summary>
        /// Column the popup was opened for; set to -1 whenever the popup is hidden.
        /// </summary>
        private int eventTypeSelectorShownForCol;

        /// <summary>
        /// Runs after the private constructor has set the tab text, and empties all columns before
        /// InitTabPage sets the data source with AutoGenerateColumns on.
        /// </summary>
        public EventTabPage(System.Collections.Generic.List<Ralsanex.FastReporter.ContractLayer.IMeasurement> measurements, string str): this(str)
        {
            eventGrid.Cols.Fixed = 0;
            eventGrid.Cols.Count = 0;
            eventGrid.AutoGenerateColumns = true;
            eventGrid.Dock = DockStyle.Fill;

            this.InitTabPage(measurements);
            this.Name = "TablePage";
            this.UseVisualStyleBackColor = true;
            ServiceRepository.AddService<Ralsanex.FastReporter.Otdr.Interfaces.IEventGrid>(eventGrid);
        }
        private EventTabPage(string str) : base(str)
        {
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            // Teardown runs only when the page is removed; being given a new parent keeps
            // everything wired.
            if (this.Parent != null)
            {
                return;
            }
            
            Controls.Clear();
            this.eventGrid.DataSource = null;
            eventGrid.BeforeMouseDown -= EventGrid_BeforeMouseDown;
            eventGrid.BeforeScroll -= HideEventTypeSelector;
            eventGrid.Leave -= EventGrid_Leave;
            eventGrid.Validating -= EventGrid_Validating;
            if (eventGrid.ShowEventTypeSelector != null && eventGrid.ShowEventTypeSelector.Target == this)
                eventGrid.ShowEventTypeSelector = null;
        }

        private void InitTabPage(System.Collections.Generic.List<Ralsanex.FastReporter.ContractLayer.IMeasurement> measurements)
        {
			eventGrid.IsOnSelChange = false;

			// Preselects cell (5, 0) only when that cell exists and no main measurement is chosen,
			// with IsOnSelChange cleared around the call.
			if (eventGrid.IsCellValid(5, 0) && MeasurementManagementModel.CreateInstance().MainMeasurement == null)
				eventGrid.Select(5, 0);

			eventGrid.IsOnSelChange = true;

			eventGrid.SetDataSource(measurements);
            eventTypeSelector.Visible = false;

            eventGrid.BeforeMouseDown -= EventGrid_BeforeMouseDown;
            eventGrid.BeforeMouseDown += EventGrid_BeforeMouseDown;
            // The delegate is assigned with =, so it replaces any delegate the grid already held.
            eventGrid.ShowEventTypeSelector = ShowEventTypeSelector;
            // These handlers are removed before being added, so repeated InitTabPage calls from
            // UpdateTabPage keep a single subscription each.
            eventGrid.BeforeScroll -= HideEventTypeSelector;
            eventGrid.BeforeScroll += HideEventTypeSelector;

            eventGrid.Leave -= EventGrid_Leave;
            eventGrid.Leave += EventGrid_Leave;
            eventGrid.Validating -= EventGrid_Validating;
            eventGrid.Validating += EventGrid_Validating;

            Controls.Add(eventTypeSelector);
            Controls.Add(eventGrid);

            // Keeps the popup drawn above the grid, which was added after it.
            eventTypeSelector.BringToFront();
        }
        private void EventGrid_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HideEventTypeSelector(sender, e);
        }

        private void EventGrid_Leave(object sender, EventArgs e)
        {
            HideEventTypeSelector(sender, e);
        }

        private void EventGrid_BeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
        {
            HideEventTypeSelector(sender, e);
        }

        private void ShowEventTypeSelector(int xLoc, int yLoc, int selectedCol, int eventTypeWidth, System.Drawing.Color backColor, bool isHeaderRow)
        {
            eventTypeSelector.Initialize(eventGrid.MouseRow, eventGrid.MouseCol);

            // Header cells centre the popup over the cell: xLoc 100, eventTypeWidth 60 and a popup
            // width of 40 give x = 110. Other rows align the popup at xLoc.
            int x = isHeaderRow ? xLoc + (eventTypeWidth - eventTypeSelector.Width) / 2 : xLoc;

            // Clamps the popup to the grid's right edge: with Right 500 and width 40, an x of 480
            // becomes 460.
            if (x + eventTypeSelector.Width > eventGrid.Right)
                x = eventGrid.Right - eventTypeSelector.Width;

            eventTypeSelector.Location = new System.Drawing.Point(x, yLoc + 2);
            eventTypeSelector.BackColor = backColor;
            eventTypeSelector.Visible = true;
            
			eventTypeSelectorShownForCol = selectedCol;

            // Focus goes back to the grid so that a later Leave or Validating on it hides the
            // popup.
            eventGrid.Focus();
        }

        private void HideEventTypeSelector(object sender, EventArgs args)
        {
            eventTypeSelector.Visible = false;
            eventTypeSelectorShownForCol = -1;
        }

        #region ITabPage Members

        public void UpdateTabPage(System.Collections.Generic.List<Ralsanex.FastReporter.ContractLayer.IMeasurement> measurement)
        {
            this.Update();
            this.eventGrid.IsOnSelChange = false;
            InitTabPage(measurement);
            this.eventGrid.IsOnSelChange = true;
            // The IsUpdateRequired setter ignores writes, so this assignment changes nothing.
            this.IsUpdateRequired = false;
        }

        public bool IsUpdateRequired
        {
            get
            {
                // The getter always returns false and the setter discards every value.
                return false;
            }
            set
            {
            }
        }

        public string TabPageId
        {
            get
            {
                return "Otdr EventTabPage";
            }
        }

        public int TabPagePosition
        {
            get
            {
                return 3;
            }
        }

        #endregion
    }
}
