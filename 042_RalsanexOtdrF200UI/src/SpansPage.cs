namespace Ralsanex.Otdr.F200.UI
{
	using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Globalization;
	using System.Windows.Forms;
	using Ralsanex.Kernos;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Framework.Controls;
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Otdr.F200.UI;
	using Ralsanex.Otdr.F200.UI.Format;
	using Ralsanex.Otdr.F200.UI.ListViewControl;
	using Ralsanex.Otdr.F200.UI.Presenter;
	using Ralsanex.Otdr.F200.UI.Properties;
	using Ralsanex.Otdr.F200.UI.Service;
	using Ralsanex.Otdr.F200.UI.View;
	using Ralsanex.Otdr.SignalProcessing;
	using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
	using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
	using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

	/// <summary>
	/// Provides functionality for the span page.
	/// </summary>
	[CLSCompliant(false)]
	public class SpansPage : ManagedRefreshPage, ISpansView
	{
		#region Constants

		/// <summary>
		/// Represents the width of the last column (icon) in the event table.
		/// </summary>
		private const int ColumnIconWidth = 32;

		/// <summary>
		/// Represents the width of the second column (location) in the event table.
		/// </summary>
		private const int ColumnLocationWidth = 83;

		/// <summary>
		/// Represents the width of the first column (number) in the event table.
		/// </summary>
		private const int ColumnNumberWidth = 29;

		#endregion

		#region Fields

		/// <summary>
		/// Represents the presenter for the span page.
		/// </summary>
		private ISpansPresenter presenter;

		/// <summary>
		/// Represents the reference to the presenter factory.
		/// </summary>
		private Factory presenterFactory;

		/// <summary>
		/// Represents the reference to the configuration storage.
		/// </summary>
		private ConfigurationStorage configurationStorage;

		/// <summary>
		/// Represents the bidirectional trace.
		/// </summary>
		private BidirectionalTrace bidirectionalTrace;

		/// <summary>
		/// Represents the unidirectional trace.
		/// </summary>
		private SinglePulseTrace singlePulseTrace;

		/// <summary>
		/// Represents the application view.
		/// </summary>
		private ApplicationView applicationView;

		/// <summary>
		/// Represents the main form.
		/// </summary>
		private Form mainForm;

		/// <summary>
		/// Indicates if the position is increasing.
		/// </summary>
		private bool increasing;

		/// <summary>
		/// Represents the designer components container.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Represents the event table list.
		/// </summary>
		private ListViewOwnerDraw listViewEventTableSpan;

		/// <summary>
		/// Represents the bidirectional span change label.
		/// </summary>
		private Label labelChangeSpanBidir;

		/// <summary>
		/// Represents the matched events label.
		/// </summary>
		private Label labelMatchedEvents;

		/// <summary>
		/// Represents the span position label.
		/// </summary>
		private Label labelSpanPosition;

		/// <summary>
		/// Represents the marker label.
		/// </summary>
		private Label labelMarker;

		/// <summary>
		/// Represents the previous position button.
		/// </summary>
		private XButton buttonPreviousPosition;

		/// <summary>
		/// Represents the next position button.
		/// </summary>
		private XButton buttonNextPosition;

		/// <summary>
		/// Represents the span position text box.
		/// </summary>
		private XSignedTextBox textBoxSpanPosition;

		/// <summary>
		/// Represents the first span button.
		/// </summary>
		private XButton buttonSetSpan1;

		/// <summary>
		/// Represents the second span button.
		/// </summary>
		private XButton buttonSetSpan2;

		/// <summary>
		/// Represents the apply marker position button.
		/// </summary>
		private XButton buttonApplyMarkerPosition;

		/// <summary>
		/// Represents the number column header.
		/// </summary>
		private XLabel textBoxNumber = new XLabel();

		/// <summary>
		/// Represents the location column header.
		/// </summary>
		private XLabel textBoxLocation = new XLabel();

		/// <summary>
		/// Represents the vertical scroll bar width.
		/// </summary>
		private int scrollBarWidth = 17;

		/// <summary>
		/// Represents the application title.
		/// </summary>
		private string applicationTitle = string.Empty;

		/// <summary>
		/// Represents the event table formatter.
		/// </summary>
		private EventTableFormatter eventTableFormatter = new EventTableFormatter();

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the SpansPage class.
		/// </summary>
		public SpansPage()
		{
			// The order matters. InitializeComponent creates the controls. InitializeDesigner then
			// reads the system scroll bar width, which InitializeControl uses for the location
			// column width.
			this.InitializeComponent();
			this.InitializeDesigner();
			this.InitializeControl();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes the control
		/// </summary>
		private void InitializeControl()
		{
			this.textBoxLocation.BackColor = SystemColors.ScrollBar;
			this.textBoxLocation.BorderStyle = BorderStyle.FixedSingle;
			this.textBoxLocation.Font = this.Font;
			this.textBoxLocation.TabStop = false;
			this.textBoxLocation.Text = string.Format(Resources.SpansTitlePosition, Ralsanex.Kernos.Convert.UnitToString((int)OtdrFormatter.DistanceUnit, true));
			this.textBoxLocation.BringToFront();

			this.textBoxNumber.BackColor = SystemColors.ScrollBar;
			this.textBoxNumber.BorderStyle = BorderStyle.FixedSingle;
			this.textBoxNumber.Font = this.Font;
			this.textBoxNumber.TabStop = false;
			this.textBoxNumber.Text = Resources.EventTitleNumber;
			this.textBoxNumber.BringToFront();

			this.labelSpanPosition.Text = string.Format(Resources.LabelPosition, Ralsanex.Kernos.Convert.UnitToString((int)OtdrFormatter.DistanceUnit, true));
			this.labelMarker.Text = Resources.LabelSpansMarker;

			this.listViewEventTableSpan.SmallImageList = ImageFormatter.EventSmallImageList;

			// The list has three columns: the icon, then the two text columns filled in
			// RefreshDirtyPage.
			this.listViewEventTableSpan.Columns.Add(string.Empty, ColumnIconWidth, HorizontalAlignment.Left);
			this.listViewEventTableSpan.Columns.Add(string.Empty, ColumnNumberWidth, HorizontalAlignment.Right);
			// The location column is narrowed by the scroll bar width, so a vertical scroll bar
			// does not force horizontal scrolling.
			this.listViewEventTableSpan.Columns.Add(string.Empty, ColumnLocationWidth - this.scrollBarWidth, HorizontalAlignment.Right);

			// The list is sent behind the two header labels, which overlap its top edge and stand
			// in for its hidden column headers.
			this.listViewEventTableSpan.SendToBack();

			this.buttonPreviousPosition.Image = Resources.PreviousLeft;
			this.buttonNextPosition.Image = Resources.NextRight;
			this.buttonApplyMarkerPosition.Image = Resources.Apply;

			this.labelChangeSpanBidir.Text = Resources.SpansChangeSpansBidir;
			this.labelMatchedEvents.Text = Resources.LabelSpansMatchedEvents;
		}

		/// <summary>
		/// Initializes the designer.
		/// </summary>
		private void InitializeDesigner()
		{
			this.labelChangeSpanBidir.Location = new Point(5, 5);

			this.labelMatchedEvents.Location = new Point(5, 5 + 55);

			this.textBoxNumber.Bounds = new Rectangle(5, 5, 60, 35);
			this.textBoxLocation.Bounds = new Rectangle(64, 5, 89, 35);

			this.listViewEventTableSpan.Location = new Point(5, 5 + 34);
			this.listViewEventTableSpan.Size = new Size(148, 141);

			this.labelSpanPosition.Location = new Point(159, 12);
			this.labelMarker.Location = new Point(159, 49);

			this.buttonPreviousPosition.Location = new Point(266, 40);
			this.buttonNextPosition.Location = new Point(306, 40);

			this.textBoxSpanPosition.Location = new Point(266, 9);

			this.buttonSetSpan1.Location = new Point(157, 80);
			this.buttonSetSpan2.Location = new Point(333, 80);

			this.buttonApplyMarkerPosition.Location = new Point(390, 5);
			
			this.listViewEventTableSpan.MultiSelect = false;
			this.listViewEventTableSpan.HideSelection = false;
			this.listViewEventTableSpan.MouseClick += new MouseEventHandler(this.listViewEventTableSpan_MouseClick);

			// This replaces the default of 17 with the system value before InitializeControl sizes
			// the location column.
			this.scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
			this.textBoxNumber.TextAlign = ContentAlignment.TopRight;
			this.textBoxLocation.TextAlign = ContentAlignment.TopRight;

			this.buttonPreviousPosition.DisabledButtonImage = Resources.PreviousLeftDisabled;
			this.buttonPreviousPosition.ImageAlign = ContentAlignment.MiddleCenter;

			this.buttonNextPosition.DisabledButtonImage = Resources.NextRightDisabled;
			this.buttonNextPosition.ImageAlign = ContentAlignment.MiddleCenter;

			this.buttonSetSpan1.DisabledButtonImage = Resources.SpanStartDisabled;
			this.buttonSetSpan1.Image = Resources.SpanStartTransparent;
			this.buttonSetSpan1.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonSetSpan1.ImageMargins = new Margins(1, 0, 0, 0);

			this.buttonSetSpan2.DisabledButtonImage = Resources.SpanEndDisabled;
			this.buttonSetSpan2.Image = Resources.SpanEndTransparent;
			this.buttonSetSpan2.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonSetSpan2.ImageMargins = new Margins(1, 0, 0, 0);

			this.buttonApplyMarkerPosition.DisabledButtonImage = Resources.ApplyDisabled;
			this.buttonApplyMarkerPosition.ImageAlign = ContentAlignment.MiddleCenter;
		}

		/// <summary>
		/// Occurs when the list area is clicked.
		/// </summary>
		/// <param name="sender">Origin of the event</param>
		/// <param name="e">Mouse event arguments</param>
		private void listViewEventTableSpan_MouseClick(object sender, MouseEventArgs e)
		{
			// A click on the already selected row does not raise SelectedIndexChanged, so the
			// graph is refreshed here as well.
			if ((this.listViewEventTableSpan.Items.Count == 0) || (this.listViewEventTableSpan.SelectedIndices.Count == 0))
			{
				return;
			}

			try
			{
				this.RefreshMarkerOnGraph();
			}
			catch (Exception ex)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, ex))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		#region ManagedRefreshPage implementation

		/// <summary>
		/// Called when the view is created.
		/// </summary>
		/// <param name="ID">View ID</param>
		/// <param name="tag">Tag</param>
		public override void OnCreateView(ViewID ID, object tag)
		{
			// The presenter must be obtained before SetConfiguration, which reads the traces and
			// view from it.
			this.configurationStorage = this.WorkContext.Services.GetService<ConfigurationStorage>(Ralsanex.Otdr.F200.UI.Service.Name.ConfigurationStorage);
			this.applicationTitle = this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Text;
			this.presenterFactory = this.WorkContext.Services.GetService<Factory>(Ralsanex.Otdr.F200.UI.Service.Name.PresenterFactory);
			this.presenter = this.presenterFactory.GetPresenter(Ralsanex.Otdr.F200.UI.Presenter.Name.Spans, this.WorkContext, this) as ISpansPresenter;
			this.mainForm = this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm();

			this.SetConfiguration();
			
			// The base call comes last, once the presenter and configuration are in place.
			base.OnCreateView(ID, tag);
		}

		/// <summary>
		/// Called when the view is shown.
		/// </summary>
		/// <param name="displayInfo">Display info</param>
		public override void ShowView(IViewInfo displayInfo)
		{
			base.ShowView(displayInfo);

			// The second marker flag is set only outside the bidirectional view, so in two-way
			// views the marker is neither shown nor selectable from this page.
			bool firstMarker = this.applicationView != ApplicationView.Bidirectional;

			this.presenter.ShowMarkers(false, firstMarker, false, false);
			this.presenter.EnableMarkersForSelection(false, firstMarker, false, false);
			this.presenter.ZoomOnEventOnFeatureActivation = false;
			
			// ShowView formats the presenter's position with FormatDistance, while
			// UpdateMarkerAPosition uses FormatDistanceFromCurrentUnit.
			this.textBoxSpanPosition.Text = OtdrFormatter.FormatDistance(this.presenter.MarkerAPosition);
		}

		/// <summary>
		/// Refreshes this instance.
		/// </summary>
		protected override void RefreshDirtyPage()
		{
			try
			{
				bool firstMarker = this.applicationView != ApplicationView.Bidirectional;

				this.presenter.ShowMarkers(false, firstMarker, false, false);
				this.presenter.EnableMarkersForSelection(false, firstMarker, false, false);

				// BeginUpdate is inside the try, so EndUpdate in the finally always balances it,
				// even if building the table throws.
				this.listViewEventTableSpan.BeginUpdate();
				this.listViewEventTableSpan.Items.Clear();

				// The headers are rebuilt on each refresh so they follow a change of distance
				// unit.
				this.textBoxLocation.Text = string.Format(Resources.SpansTitlePosition, Ralsanex.Kernos.Convert.UnitToString((int)OtdrFormatter.DistanceUnit, true));
				this.labelSpanPosition.Text = string.Format(Resources.LabelPosition, Ralsanex.Kernos.Convert.UnitToString((int)OtdrFormatter.DistanceUnit, true));
	
				this.ShowControlsInCurrentMode();

				// Without a bidirectional trace the whole page is disabled. The matched-events
				// label then falls back to its plain text.
				if (this.bidirectionalTrace == null)
				{
					this.Enabled = false;
					this.labelMatchedEvents.Text = Resources.LabelSpansMatchedEvents;
				}
				else
				{
					this.Enabled = true;

					if (this.applicationView == ApplicationView.Bidirectional)
					{
						this.labelMatchedEvents.Text = string.Format(Resources.LabelSpansMatchedEventsValue, this.bidirectionalTrace.NumberOfMacthedEvents, this.bidirectionalTrace.BidirectionalPhysicalEvents.Count);
					}
					else
					{
						this.eventTableFormatter.Measure = this.singlePulseTrace;
					}

					// In the UnidirectionalB view the event table is built in reversed distance
					// order, to match the mirrored positions.
					this.eventTableFormatter.RevertByDistance = this.applicationView == ApplicationView.UnidirectionalB;
					this.eventTableFormatter.ShowFiberSections = false;
					this.eventTableFormatter.ShowInjectionLevel = false;
					Collection<EventData> data = this.eventTableFormatter.BuildEventTable(this.configurationStorage.MainConfiguration.Threshold.BasicThresholds);

					foreach (EventData dataItem in data)
					{
						// A new item per row keeps its own first sub item for the icon column.
						ListViewItem item = new ListViewItem();
						item.ImageIndex = (int)ImageFormatter.GenerateEventSmallImage(dataItem.Event);
						item.Tag = dataItem.Event;

						// Only the first two fields of each row are shown. The icon comes from
						// ImageIndex, not from a text column.
						for (int counter = 0; counter < 2; counter++)
						{
							ListViewSubItemOwnerDraw subItem = new ListViewSubItemOwnerDraw();
							subItem.Text = dataItem[counter].Text;
							item.SubItems.Add(subItem);
						}

						this.listViewEventTableSpan.Items.Add(item.Clone() as ListViewItem);
					}
				}

				// The layout is applied again after the table is filled. When the page is hidden,
				// this only marks it dirty.
				this.ShowControlsInCurrentMode();
			}
			finally
			{
				this.listViewEventTableSpan.EndUpdate();
			}
		}
		#endregion

		#region ISpansView Members

		/// <summary>
		/// Gets or sets the presenter for the view.
		/// </summary>
		public ISpansPresenter Presenter
		{
			get { return this.presenter; }
			set
			{
				// A null presenter is rejected, because every handler calls it without a check.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				this.presenter = value;
			}
		}

		/// <summary>
		/// Refreshes the page.
		/// </summary>
		public void RefreshPage()
		{
			base.RefreshIfShown();
		}

		/// <summary>
		/// Sets the configuration.
		/// </summary>
		public void SetConfiguration()
		{
			this.bidirectionalTrace = this.presenter.BidirectionalTrace;
			this.singlePulseTrace = this.presenter.SinglePulseTrace;
			this.applicationView = this.presenter.ApplicationView;
		}

		/// <summary>
		/// Updates the position displayed in the span page.
		/// </summary>
		/// <param name="position">Position</param>
		/// <param name="power">Power value</param>
		public void UpdateMarkerAPosition(double position, [Unit(Ralsanex.Kernos.Unit.dBm)]double power)
		{
			// While the page is hidden, position updates are dropped. ShowView reloads the
			// position when the page appears.
			if (this.isShown)
			{
				this.textBoxSpanPosition.Text = OtdrFormatter.FormatDistanceFromCurrentUnit(position);
			}
		}

		#endregion

		#region User Handlers

		/// <summary>
		/// Occurs when the next position button is clicked.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonNextPosition_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.presenter.IncreaseMarkers();
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the next position button receives a key down.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonNextPosition_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Is Return Pressed ?
				if (!this.increasing && (e.KeyCode == Keys.Return))
				{
					this.increasing = true;
					this.presenter.IncreaseMarkers(true);
				}
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the next position button receives a key up.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonNextPosition_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				this.increasing = false;
				this.presenter.IncreaseMarkers(false);
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the next position button receives a mouse down.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonNextPosition_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// Control.MouseButtons must equal exactly Left. A press that also holds another
				// button does not start continuous movement.
				if (Control.MouseButtons == MouseButtons.Left)
				{
					this.presenter.IncreaseMarkers(true);
				}
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the next position button receives a mouse up.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonNextPosition_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				// MouseUp always stops movement, even when MouseDown did not start it.
				this.presenter.IncreaseMarkers(false);
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the previous position button is clicked.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonPreviousPosition_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.presenter.DecreaseMarkers();
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the previous position button receives a key down.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonPreviousPosition_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Is Return Pressed ?
				if (!this.increasing && (e.KeyCode == Keys.Return))
				{
					this.increasing = true;
					this.presenter.DecreaseMarkers(true);
				}
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the previous position button receives a key up.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonPreviousPosition_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				this.increasing = false;
				this.presenter.DecreaseMarkers(false);
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the previous position button receives a mouse down.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonPreviousPosition_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				if (Control.MouseButtons == MouseButtons.Left)
				{
					this.presenter.DecreaseMarkers(true);
				}
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the previous position button receives a mouse up.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonPreviousPosition_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				this.presenter.DecreaseMarkers(false);
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the span 1 button is clicked.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonSetSpan1_Click(object sender, System.EventArgs e)
		{
			try
			{
				double markerPosition = this.presenter.MarkerAPosition;
				
				// Get the position of the end
				double endPosition = this.singlePulseTrace.EventTable.SpanEndEvent.Position;

				if (this.applicationView == ApplicationView.UnidirectionalA)
				{
					// Check marker position against the opposite span limit
					if (RoundValue(markerPosition, 2) > RoundValue(endPosition, 2))
					{
						MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageSpanStartAfterSpanEnd, OtdrFormatter.FormatDistance(0, true), OtdrFormatter.FormatDistance(endPosition, true)), this.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					this.presenter.SetSpanStart(markerPosition);
				}
				else if (this.applicationView == ApplicationView.UnidirectionalB)
				{
					double symmetrisedEventPosition = BidirectionalTrace.ConvertBidirectionalPosition(endPosition, this.singlePulseTrace.EventTable.SpanStartEvent.Position);
					double symmetrisedEndPosition = BidirectionalTrace.ConvertBidirectionalPosition(endPosition, this.singlePulseTrace.EventTable.FiberEndEvent.Position);

					// Check marker position against the opposite span limit
					if (RoundValue(markerPosition, 2) > RoundValue(symmetrisedEventPosition, 2))
					{
						MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageSpanEndAfterSpanStart, OtdrFormatter.FormatDistance(symmetrisedEndPosition, true), OtdrFormatter.FormatDistance(symmetrisedEventPosition, true)), this.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					// The second check mirrors the fibre end's CursorB, not its Position.
					symmetrisedEndPosition = BidirectionalTrace.ConvertBidirectionalPosition(endPosition, this.singlePulseTrace.EventTable.FiberEndEvent.CursorB);

					// Check if end needs to move
					if ((RoundValue(markerPosition, 2) < RoundValue(symmetrisedEndPosition, 2)) && (MessageBox.ShowWithKeypadNavigation(Resources.MessageSpansMoveFiberEnd, this.applicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes))
					{
						return;
					}

					// The marker is mirrored back into trace coordinates before it is stored as
					// the span end.
					this.presenter.SetSpanEnd(BidirectionalTrace.ConvertBidirectionalPosition(endPosition, markerPosition));
				}
			}
			catch (BuildBidirectionalTraceException exception)
			{
				MessageBox.ShowWithKeypadNavigation(exception.Message, this.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (SetSpansFailedException exception)
			{
				MessageBox.ShowWithKeypadNavigation(exception.Message, this.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (OverlappingPhysicalEventsException)
			{
				MessageBox.ShowWithKeypadNavigation(Resources.MessageInsertEventException, this.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the span 2 button is clicked.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void buttonSetSpan2_Click(object sender, System.EventArgs e)
		{
			try
			{
				double markerPosition = this.presenter.MarkerAPosition;

				if (this.applicationView == ApplicationView.UnidirectionalA)
				{
					// Get the position of the start
					double startPosition = this.singlePulseTrace.EventTable.SpanStartEvent.Position;
					double endPosition = this.singlePulseTrace.EventTable.FiberEndEvent.Position;

					// Check marker position against the opposite span limit
					if (RoundValue(markerPosition, 2) < RoundValue(startPosition, 2))
					{
						MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageSpanEndBeforeSpanStart, OtdrFormatter.FormatDistance(startPosition, true), OtdrFormatter.FormatDistance(endPosition, true)), this.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					// The fibre end check uses CursorB, not the Position reported in the message
					// above.
					endPosition = this.singlePulseTrace.EventTable.FiberEndEvent.CursorB;

					// Check if end needs to move
					if ((RoundValue(markerPosition, 2) > RoundValue(endPosition, 2)) && (MessageBox.ShowWithKeypadNavigation(Resources.MessageSpansMoveFiberEnd, this.applicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes))
					{
						return;
					}

					this.presenter.SetSpanEnd(markerPosition);
				}
				else if (this.applicationView == ApplicationView.UnidirectionalB)
				{
					// Get the position of the end
					double endPosition = this.singlePulseTrace.EventTable.SpanEndEvent.Position;

					// Check marker position against the start of the trace
					if (RoundValue(markerPosition, 2) < 0)
					{
						MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageSpanStartBeforeSpanEnd, OtdrFormatter.FormatDistance(0, true), OtdrFormatter.FormatDistance(BidirectionalTrace.ConvertBidirectionalPosition(endPosition, this.singlePulseTrace.EventTable[0].Position), true)), this.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					this.presenter.SetSpanStart(BidirectionalTrace.ConvertBidirectionalPosition(endPosition, markerPosition));
				}
			}
			catch (BuildBidirectionalTraceException exception)
			{
				MessageBox.ShowWithKeypadNavigation(exception.Message, this.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (SetSpansFailedException exception)
			{
				MessageBox.ShowWithKeypadNavigation(exception.Message, this.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (OverlappingPhysicalEventsException)
			{
				MessageBox.ShowWithKeypadNavigation(Resources.MessageInsertEventException, this.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the event list loses its focus.
		/// It has for consequence the event selection to become invisible.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void listViewEventTableSpan_LostFocus(object sender, System.EventArgs e)
		{
			// Clearing the selection on focus loss means clicking the same event again counts as a
			// new selection and moves the graph.
			foreach (ListViewItem item in this.listViewEventTableSpan.Items)
			{
				item.Selected = false;
			}
		}

		/// <summary>
		/// Occurs when the selected index change in the event list.
		/// </summary>
		/// <param name="sender">Origin of event</param>
		/// <param name="e">Event arguments</param>
		private void listViewEventTableSpan_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.RefreshMarkerOnGraph();
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Validate a change in the position of the marker.
		/// </summary>
		/// <param name="sender">Origin of the event</param>
		/// <param name="e">Event arguments</param>
		private void textBoxSpanPosition_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Without both traces there is no range to check. The text is then accepted as
				// typed, and the marker is not moved.
				if ((this.bidirectionalTrace == null) || (this.singlePulseTrace == null))
				{
					return;
				}

				SinglePulseTrace trace = this.singlePulseTrace;
				// The lower limit is the first event in the event table, not zero. EventTable[0]
				// assumes the table has at least one event.
				double min = trace.EventTable[0].Position;
				// The upper limit is the position of the last sample, so the marker can go past
				// the fibre end but not past the acquired data.
				double max = trace.ConvertSampleIndexToPosition(trace.NumberOfSamples - 1);

				// In the UnidirectionalB view, positions are mirrored about the span end, so the
				// allowed range is mirrored and its limits swap. With a first event at 0.5 km, a
				// last sample at 20 km and a span end at 10 km, the range becomes -10 to 9.5 km.
				// previousMax holds the old max because max is overwritten first.
				if (this.applicationView == ApplicationView.UnidirectionalB)
				{
					double end = trace.EventTable.SpanEndEvent.Position;
					double previousMax = max;
					max = end - min;
					min = end - previousMax;
				}

				double position = 0.0D;
				try
				{
					// Any parse failure falls into the inner catch. That cancels validation and
					// resets the marker from the presenter.
					position = double.Parse(this.textBoxSpanPosition.Text, NumberStyles.Number, OtdrFormatter.DistanceFormatter);
					if ((double.IsNaN(position)) || (double.IsInfinity(position)))
					{
						e.Cancel = true;
						this.presenter.SetMarker();
					}

					CultureInfo culture = OtdrFormatter.DistanceFormatter as CultureInfo;
					// The limits are held in metres, while the text box holds the display
					// unit. Each limit is converted, then rounded to the culture's decimal digits,
					// so it matches what the user can type.
					double minimum = RoundValue(Ralsanex.Kernos.Convert.ToUnit(min, Unit.m, OtdrFormatter.DistanceUnit), culture.NumberFormat.NumberDecimalDigits);
					// The 1e-10 margin stops a value typed exactly at the rounded limit from being
					// rejected by floating-point noise.
					if (minimum - 1e-10 > position)
					{
						e.Cancel = true;
						// An out-of-range entry is clamped to the limit, both in the box and on
						// the marker, before the message is shown.
						this.textBoxSpanPosition.Text = OtdrFormatter.FormatDistance(min);
						this.presenter.MarkerAPosition = min;
					}

					double maximum = RoundValue(Ralsanex.Kernos.Convert.ToUnit(max, Unit.m, OtdrFormatter.DistanceUnit), culture.NumberFormat.NumberDecimalDigits);
					if (maximum + 1e-10 < position)
					{
						e.Cancel = true;
						this.textBoxSpanPosition.Text = OtdrFormatter.FormatDistance(max);
						this.presenter.MarkerAPosition = max;
					}
				}
				catch
				{
					e.Cancel = true;
					this.presenter.SetMarker();
				}

				// A single message covers a parse failure, a non-finite value and both
				// out-of-range cases. It quotes the limits in the display unit.
				if (e.Cancel)
				{
					MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatDistance(min, true), OtdrFormatter.FormatDistance(max, true)), this.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					// The accepted value is converted back from the display unit to metres,
					// the unit used for the limits above.
					this.presenter.MarkerAPosition = Ralsanex.Kernos.Convert.ToUnit(position, OtdrFormatter.DistanceUnit, Unit.m);
				}
			}
			catch (Exception exception)
			{
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(this.WorkContext, exception))
				{
					if (dialog.ShowDialog() == DialogResult.Abort)
					{
						this.WorkContext.Services.GetService<IMainFormService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the marker from the first marker to the selected event.
		/// </summary>
		private void RefreshMarkerOnGraph()
		{
			if (this.presenter == null)
			{
				return;
			}

			if ((this.listViewEventTableSpan.Items.Count == 0) || (this.listViewEventTableSpan.SelectedIndices.Count == 0))
			{
				return;
			}

			// MultiSelect is off, so only the first selected index matters. Rows whose tag is not
			// a PhysicalEvent are ignored.
			PhysicalEvent selectedEvent = this.listViewEventTableSpan.Items[this.listViewEventTableSpan.SelectedIndices[0]].Tag as PhysicalEvent;
			if (selectedEvent == null)
			{
				return;
			}

			this.presenter.SelectEventOnGraph(selectedEvent);
		}

		/// <summary>
		/// Rounds the specified value.
		/// </summary>
		/// <param name="value">Value to be rounded.</param>
		/// <param name="numberOfDecimals">Number of decimals specified.</param>
		/// <returns>Rounded value</returns>
		private static double RoundValue(double value, int numberOfDecimals)
		{
			// A negative count would make the factor greater than 1. It is rejected rather than
			// rounding to tens or hundreds.
			if (numberOfDecimals < 0)
			{
				throw new ArgumentOutOfRangeException("numberOfDecimals");
			}

			// The factor is 10 to the power of minus numberOfDecimals. For 2 decimals it is 0.01,
			// so dividing by it scales the value up by 100.
			double factor = Math.Pow(10, -numberOfDecimals);

			// Halves are rounded away from zero on both sides. With 2 decimals, 1.235 gives
			// floor(123.5 + 0.5) = 124, which is 1.24, and -1.235 gives ceiling(-123.5 - 0.5) =
			// -124, which is -1.24. Math.Round would use banker's rounding by default, which is a
			// different rule.
			if (value >= 0)
			{
				return Math.Floor((value / factor) + 0.5) * factor;
			}
			else
			{
				return Math.Ceiling((value / factor) - 0.5) * factor;
			}
		}

		/// <summary>
		/// Shows the proper controls in the current mode.
		/// </summary>
		private void ShowControlsInCurrentMode()
		{
			// When the page is hidden, the layout change is deferred by marking the page dirty. It
			// is then redone on the next refresh while shown.
			if (!this.isShown)
			{
				this.isDirty = true;
				return;
			}

			bool isUnidirectional = this.applicationView == ApplicationView.UnidirectionalA || this.applicationView == ApplicationView.UnidirectionalB;

			this.labelChangeSpanBidir.Visible = !isUnidirectional;
			this.labelMatchedEvents.Visible = !isUnidirectional;

			if (isUnidirectional)
			{
				// Positions are mirrored in the UnidirectionalB view, so the two buttons swap
				// roles. The matching click handlers assume this assignment.
				if (this.applicationView == ApplicationView.UnidirectionalA)
				{
					this.buttonSetSpan2.Text = Resources.SpansSetAsSpanEnd;
					this.buttonSetSpan1.Text = Resources.SpansSetAsSpanStart;
				}
				else if (this.applicationView == ApplicationView.UnidirectionalB)
				{
					this.buttonSetSpan2.Text = Resources.SpansSetAsSpanStart;
					this.buttonSetSpan1.Text = Resources.SpansSetAsSpanEnd;
				}
			}
			
			this.listViewEventTableSpan.Visible = isUnidirectional;
			this.textBoxNumber.Visible = isUnidirectional;
			this.textBoxLocation.Visible = isUnidirectional;
			this.labelSpanPosition.Visible = isUnidirectional;
			this.textBoxSpanPosition.Visible = isUnidirectional;
			this.buttonNextPosition.Visible = isUnidirectional;
			this.buttonPreviousPosition.Visible = isUnidirectional;
			this.buttonSetSpan1.Visible = isUnidirectional;
			this.buttonSetSpan2.Visible = isUnidirectional;
			this.labelMarker.Visible = isUnidirectional;
			this.buttonApplyMarkerPosition.Visible = isUnidirectional;

			// Hidden controls are also removed from the tab order, so keyboard navigation skips
			// them in the bidirectional view.
			this.listViewEventTableSpan.TabStop = isUnidirectional;
			this.textBoxSpanPosition.TabStop = isUnidirectional;
			this.buttonPreviousPosition.TabStop = isUnidirectional;
			this.buttonNextPosition.TabStop = isUnidirectional;
			this.buttonSetSpan1.TabStop = isUnidirectional;
			this.buttonSetSpan2.TabStop = isUnidirectional;
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">If true, dispose of all managed objects</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				#region Dispose code
				if (this.components != null)
				{
					this.components.Dispose();
				}

				// The page's presenter is removed from the factory, so a later page does not
				// receive this disposed page's presenter.
				if (this.presenterFactory != null)
				{
					this.presenterFactory.Remove(Ralsanex.Otdr.F200.UI.Presenter.Name.Spans);
				}
				#endregion
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.listViewEventTableSpan = new ListViewOwnerDraw();
			this.labelChangeSpanBidir = new Label();
			this.labelMatchedEvents = new Label();
			this.labelSpanPosition = new Label();
			this.labelMarker = new Label();
			this.buttonPreviousPosition = new XButton();
			this.buttonNextPosition = new XButton();
			this.textBoxSpanPosition = new XSignedTextBox();
			this.buttonSetSpan1 = new XButton();
			this.buttonSetSpan2 = new XButton();
			this.buttonApplyMarkerPosition = new XButton();
			this.SuspendLayout();
			// 
			// listViewEventTableSpan
			// 
			this.listViewEventTableSpan.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.listViewEventTableSpan.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.listViewEventTableSpan.FullRowSelect = true;
			this.listViewEventTableSpan.HeaderStyle = ColumnHeaderStyle.None;
			this.listViewEventTableSpan.Name = "listViewEventTableSpan";
			this.listViewEventTableSpan.TabIndex = 0;
			this.listViewEventTableSpan.View = System.Windows.Forms.View.Details;
			this.listViewEventTableSpan.LostFocus += new EventHandler(this.listViewEventTableSpan_LostFocus);
			this.listViewEventTableSpan.SelectedIndexChanged += new EventHandler(this.listViewEventTableSpan_SelectedIndexChanged);
			// 
			// labelChangeSpanBidir
			// 
			this.labelChangeSpanBidir.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelChangeSpanBidir.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.labelChangeSpanBidir.Name = "labelChangeSpanBidir";
			this.labelChangeSpanBidir.Size = new Size(512, 50);
			this.labelChangeSpanBidir.Visible = false;
			// 
			// labelMatchedEvents
			// 
			this.labelMatchedEvents.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelMatchedEvents.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.labelMatchedEvents.Name = "labelMatchedEvents";
			this.labelMatchedEvents.Size = new Size(512, 20);
			this.labelMatchedEvents.Text = "!Number of bidirectional matched event : None";
			this.labelMatchedEvents.Visible = false;
			// 
			// labelSpanPosition
			// 
			this.labelSpanPosition.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.labelSpanPosition.Name = "labelSpanPosition";
			this.labelSpanPosition.Size = new Size(100, 20);
			this.labelSpanPosition.Text = "!Position (km):";
			// 
			// labelMarker
			// 
			this.labelMarker.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.labelMarker.Name = "labelMarker";
			this.labelMarker.Size = new Size(100, 20);
			this.labelMarker.Text = "!Marker:";
			// 
			// buttonPreviousPosition
			// 
			this.buttonPreviousPosition.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.buttonPreviousPosition.Name = "buttonPreviousPosition";
			this.buttonPreviousPosition.Size = new Size(32, 32);
			this.buttonPreviousPosition.TabIndex = 3;
			this.buttonPreviousPosition.Click += new EventHandler(this.buttonPreviousPosition_Click);
			this.buttonPreviousPosition.MouseDown += new MouseEventHandler(this.buttonPreviousPosition_MouseDown);
			this.buttonPreviousPosition.MouseUp += new MouseEventHandler(this.buttonPreviousPosition_MouseUp);
			this.buttonPreviousPosition.KeyDown += new KeyEventHandler(this.buttonPreviousPosition_KeyDown);
			this.buttonPreviousPosition.KeyUp += new KeyEventHandler(this.buttonPreviousPosition_KeyUp);
			// 
			// buttonNextPosition
			// 
			this.buttonNextPosition.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.buttonNextPosition.Name = "buttonNextPosition";
			this.buttonNextPosition.Size = new Size(32, 32);
			this.buttonNextPosition.TabIndex = 4;
			this.buttonNextPosition.Click += new EventHandler(this.buttonNextPosition_Click);
			this.buttonNextPosition.MouseDown += new MouseEventHandler(this.buttonNextPosition_MouseDown);
			this.buttonNextPosition.MouseUp += new MouseEventHandler(this.buttonNextPosition_MouseUp);
			this.buttonNextPosition.KeyDown += new KeyEventHandler(this.buttonNextPosition_KeyDown);
			this.buttonNextPosition.KeyUp += new KeyEventHandler(this.buttonNextPosition_KeyUp);
			// 
			// textBoxSpanPosition
			// 
			this.textBoxSpanPosition.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.textBoxSpanPosition.Name = "textBoxSpanPosition";
			this.textBoxSpanPosition.Size = new Size(116, 21);
			this.textBoxSpanPosition.TabIndex = 1;
			this.textBoxSpanPosition.Text = "0.0";
			this.textBoxSpanPosition.Validating += new CancelEventHandler(this.textBoxSpanPosition_Validating);
			// 
			// buttonSetSpan1
			// 
			this.buttonSetSpan1.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.buttonSetSpan1.Name = "buttonSetSpan1";
			this.buttonSetSpan1.Size = new Size(172, 32);
			this.buttonSetSpan1.TabIndex = 5;
			this.buttonSetSpan1.Text = "!Set Span Start";
			this.buttonSetSpan1.Click += new EventHandler(this.buttonSetSpan1_Click);
			// 
			// buttonSetSpan2
			// 
			this.buttonSetSpan2.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.buttonSetSpan2.Name = "buttonSetSpan2";
			this.buttonSetSpan2.Size = new Size(172, 32);
			this.buttonSetSpan2.TabIndex = 6;
			this.buttonSetSpan2.Text = "!Set Span End";
			this.buttonSetSpan2.Click += new EventHandler(this.buttonSetSpan2_Click);
			// 
			// buttonApplyMarkerPosition
			// 
			this.buttonApplyMarkerPosition.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.buttonApplyMarkerPosition.Name = "buttonApplyMarkerPosition";
			this.buttonApplyMarkerPosition.Size = new Size(32, 32);
			this.buttonApplyMarkerPosition.TabIndex = 2;
			// 
			// SpansPage
			// 
			this.Controls.Add(this.buttonSetSpan2);
			this.Controls.Add(this.buttonSetSpan1);
			this.Controls.Add(this.textBoxSpanPosition);
			this.Controls.Add(this.buttonApplyMarkerPosition);
			this.Controls.Add(this.buttonNextPosition);
			this.Controls.Add(this.buttonPreviousPosition);
			this.Controls.Add(this.labelMarker);
			this.Controls.Add(this.labelSpanPosition);
			this.Controls.Add(this.textBoxLocation);
			this.Controls.Add(this.textBoxNumber);
			this.Controls.Add(this.listViewEventTableSpan);
			this.Controls.Add(this.labelChangeSpanBidir);
			this.Controls.Add(this.labelMatchedEvents);
			this.Enabled = false;
			this.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.Name = "SpansPage";
			this.Size = new Size(523, 185);
			this.ResumeLayout(false);
		}

		#endregion
	
		#endregion
	}
}
