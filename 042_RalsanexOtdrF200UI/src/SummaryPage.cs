/*
 * Shows a pass/fail summary of a bidirectional OTDR trace file in a list and keeps the list in
 * step with the presenter. RefreshDirtyPage rebuilds the rows from the presenter's TraceFile,
 * shows the overall status and the longest span, and then calls UpdateSelection to select the row
 * that matches the presenter's wavelength and direction. When the user picks a row,
 * WavelengthChanged and DirectionChanged are raised so the presenter can follow. Enter,
 * double-click or Locate raise LocateRequested with the row's TraceFileInfo, and Details opens a
 * dialog for it. Both buttons are enabled only while a failed row is selected.
 */
using Ralsanex.Kernos;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Otdr;
using Ralsanex.Otdr.F200.UI.Format;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
	using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
	public partial class SummaryPage : ManagedRefreshPage, View.ISummaryView
	{
		#region Constructors and Destructors
		/// <summary>
		/// Main constructor.
		/// </summary>
		public SummaryPage()
		{
			// InitializeComponent creates listViewSummary. InitializeDesigner then adds its
			// columns and image list, and InitializeControl places the buttons from
			// listViewSummary.Right. This order is required.
			InitializeComponent();
			InitializeDesigner();
			InitializeControl();
		}
		#endregion // Constructors and Destructors


		#region Public Properties
		/// <summary>
		/// Reference to the view presenter.
		/// </summary>
		public Presenter.ISummaryPresenter Presenter
		{
			// UpdateSelection, RefreshDirtyPage and the selection handler read this presenter
			// without a null check, so it must be set, normally by OnCreateView, before they run.
			get { return this.presenter; } 
			set { this.presenter = value; } 
		}
		#endregion // Public Properties


		#region Public Interfaces
		/// <summary>
		/// The events use explicit accessors over private delegate fields, so the On* helpers below
		/// can invoke the stored delegate directly.
		/// </summary>
		public event EventHandler<DirectionChangedEventArgs> DirectionChanged
		{
			add { this.directionChanged += value; }
			remove { this.directionChanged -= value; }
		}

		public event EventHandler<LocateRequestedEventArgs> LocateRequested
		{
			add { this.locateRequested += value; }
			remove { this.locateRequested -= value; }
		}

		public event EventHandler<WavelengthChangedEventArgs> WavelengthChanged
		{
			add { this.wavelengthChanged += value; }
			remove { this.wavelengthChanged -= value; }
		}


		/// <summary>
		/// Window information refresh as appropriate.
		/// </summary>
		public void RefreshPage()
		{
			this.RefreshIfShown();
		}


		/// <summary>
		/// Reselects the rows whose TraceFileInfo has the presenter's wavelength and application
		/// view, and deselects every other row. Blank separator rows carry a null Tag and are
		/// always deselected. Nothing happens when the presenter has no trace file.
		/// </summary>
		public void UpdateSelection()
		{
			if (this.presenter.TraceFile == null)
				return;

			try
			{
				// The handler is detached so that these programmatic selection changes do not
				// raise WavelengthChanged or DirectionChanged back to the presenter. The finally
				// block reattaches it even if the loop throws.
				this.listViewSummary.SelectedIndexChanged -= new EventHandler(this.listViewSummary_SelectedIndexChanged);
				TraceFileInfo traceFileInfo = null;

				// Wavelengths count as equal when they differ by less than 1e-13, so for example
				// 1550.0 matches 1550.0 stored in either value.
				double wavelength = this.presenter.Wavelength;
				ApplicationView applicationView = this.presenter.ApplicationView;
				TraceFileInfo traceFileInfoTemp;
				foreach (System.Windows.Forms.ListViewItem item in this.listViewSummary.Items)
				{
					traceFileInfoTemp = item.Tag as TraceFileInfo;
					if (traceFileInfoTemp == null)
					{
						item.Selected = false;
					}
					else if (System.Math.Abs(traceFileInfoTemp.Wavelength - wavelength) < 0.0000000000001 &&
						traceFileInfoTemp.ApplicationView == applicationView)
					{
						traceFileInfo = traceFileInfoTemp;
						item.Selected = true;
					}
					else
					{
						item.Selected = false;
					}
				}

				// traceFileInfo stays null when no row matched, which disables both buttons.
				this.EnableButtons(traceFileInfo);
			}
			finally
			{
				this.listViewSummary.SelectedIndexChanged += new EventHandler(this.listViewSummary_SelectedIndexChanged);
			}
		}
		#endregion // Public Interfaces


		#region Protected Methods
		/// <summary>
		/// Rebuilds the whole page. It starts by clearing it, then disables the page and stops when
		/// the trace file is null or not a BidirectionalTraceFile.
		/// </summary>
		protected override void RefreshDirtyPage()
		{
			// Clear the page
			this.Clear();

			// Check for null
			BidirectionalTraceFile traceFile = this.presenter.TraceFile as BidirectionalTraceFile;
			this.Enabled = (traceFile != null);
			if (traceFile == null)
				return;

			try
			{
				// Avoid flicker
				this.listViewSummary.BeginUpdate();

				// Get configuration data
				Configuration.Main mainConfiguration = this.WorkContext.Services.GetService<Service.ConfigurationStorage>(Service.Name.ConfigurationStorage).MainConfiguration;

				// Find span length
				double spanLength = 0.0;
				// The span length is the largest span-end position over all traces, starting from
				// 0.0. With ends at 12.3 and 12.5 it shows 12.5; with no traces it shows 0.0.
				foreach (BidirectionalTrace trace in traceFile.OtdrData.BidirectionalTraces)
					spanLength = System.Math.Max(spanLength, trace.EventTable.SpanEndEvent.Position);
				this.labelSpanLength.Text = String.Format(Properties.Resources.SummarySpanLength, OtdrFormatter.FormatSpanLength(spanLength, true));

				// Update based on bidirectional fiber information
				TraceFileInfo traceFileInfoBidirection;
				TraceFileInfo traceFileInfoAB;
				TraceFileInfo traceFileInfoBA;

				System.Windows.Forms.ListViewItem item;
				ListViewControl.ListViewSubItemOwnerDraw subItem;
				TraceInfoData traceInfo;
				// Each trace adds three rows: bidirectional, A and B. From the second trace on, a
				// blank row with a null Tag comes first, so two traces give 3 + 1 + 3 = 7 rows.
				foreach (BidirectionalTrace trace in traceFile.OtdrData.BidirectionalTraces)
				{
					// Find the trace files
					traceFileInfoBidirection = traceFile.Info.FindByWavelength(trace.Wavelength);
					traceFileInfoAB = traceFile.InfoUnidirectionalTraceAB.FindByWavelength(trace.Wavelength);
					traceFileInfoBA = traceFile.InfoUnidirectionalTraceBA.FindByWavelength(trace.Wavelength);

					// Add an empty line if this is not the first value
					if (this.listViewSummary.Items.Count > 0)
						this.listViewSummary.Items.Add(new System.Windows.Forms.ListViewItem());

					// Add the bidirectional item
					item = new System.Windows.Forms.ListViewItem();

					// Wavelength
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					// A new ListViewItem already holds one empty subitem for the zero-width first
					// column. The added subitems therefore fill the visible columns: wavelength,
					// direction, status and span loss.
					subItem.Text = OtdrFormatter.FormatWavelength(trace.Wavelength);
					item.SubItems.Add(subItem);

					// Direction label
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					subItem.Text = Properties.Resources.SummaryDirectionBidir;
					item.SubItems.Add(subItem);

					// Pass fail
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					// ImageIndex 0 and 1 follow the order Pass16 and Fail16 were added to
					// SmallImageList. Any other status leaves the cell with no icon and no text.
					switch (traceFileInfoBidirection.ThresholdStatus)
					{
						case MeasureState.Pass:
							subItem.ImageIndex = 0;
							subItem.Text = Properties.Resources.Pass;
							break;
						case MeasureState.Fail:
							subItem.ImageIndex = 1;
							subItem.Text = Properties.Resources.Fail;
							break;
					}
					item.SubItems.Add(subItem);

					// Span loss
					traceInfo = TraceInfoFormatter.BuildTraceInfo(trace, mainConfiguration, false);
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					subItem.Text = traceInfo.SpanLoss.Text;
					item.SubItems.Add(subItem);

					// Add the list view item
					item.Tag = traceFileInfoBidirection;
					this.listViewSummary.Items.Add(item);

					// *** Add the unidirectional A item ***
					item = new System.Windows.Forms.ListViewItem();

					// Wavelength
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					subItem.Text = String.Empty;
					item.SubItems.Add(subItem);

					// Direction label
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					subItem.Text = Properties.Resources.LabelUnidirectionalA;
					item.SubItems.Add(subItem);

					// Pass fail
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					switch (traceFileInfoAB.ThresholdStatus)
					{
						case MeasureState.Pass:
							subItem.ImageIndex = 0;
							subItem.Text = Properties.Resources.Pass;
							break;
						case MeasureState.Fail:
							subItem.ImageIndex = 1;
							subItem.Text = Properties.Resources.Fail;
							break;
					}
					item.SubItems.Add(subItem);

					// Span loss
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					subItem.Text = String.Empty;
					item.SubItems.Add(subItem);

					// Add the list view item
					item.Tag = traceFileInfoAB;
					this.listViewSummary.Items.Add(item);

					// *** Add the unidirectional B item ***
					item = new System.Windows.Forms.ListViewItem();

					// Wavelength
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					subItem.Text = String.Empty;
					item.SubItems.Add(subItem);

					// Direction label
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					subItem.Text = Properties.Resources.LabelUnidirectionalB;
					item.SubItems.Add(subItem);

					// Pass fail
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					switch (traceFileInfoBA.ThresholdStatus)
					{
						case MeasureState.Pass:
							subItem.ImageIndex = 0;
							subItem.Text = Properties.Resources.Pass;
							break;
						case MeasureState.Fail:
							subItem.ImageIndex = 1;
							subItem.Text = Properties.Resources.Fail;
							break;
					}
					item.SubItems.Add(subItem);

					// Span loss
					subItem = new ListViewControl.ListViewSubItemOwnerDraw();
					subItem.Text = String.Empty;
					item.SubItems.Add(subItem);

					// Add the list view item
					item.Tag = traceFileInfoBA;
					this.listViewSummary.Items.Add(item);
				}

				// Any status other than Pass or Fail hides both icons and clears the text.
				switch (traceFile.GlobalThresholdStatus)
				{
					case MeasureState.Pass:
						this.pictureBoxPass.Visible = true;
						this.pictureBoxFail.Visible = false;
						this.labelStatus.Text = Properties.Resources.Pass;
						break;

					case MeasureState.Fail:
						this.pictureBoxPass.Visible = false;
						this.pictureBoxFail.Visible = true;
						this.labelStatus.Text = Properties.Resources.Fail;
						break;

					case MeasureState.None:
					default:
						this.pictureBoxPass.Visible = false;
						this.pictureBoxFail.Visible = false;
						this.labelStatus.Text = String.Empty;
						break;
				}

				// Show the correct selection
				this.UpdateSelection();
			}
			finally
			{
				// Avoid flicker
				this.listViewSummary.EndUpdate();
			}
		}


		/// <summary>
		/// Adds nothing beyond the base implementation.
		/// </summary>
		public override void ShowView(Kernos.UI.Framework.IViewInfo displayInfo)
		{
			base.ShowView(displayInfo);
		}
		#endregion Protected Methods


		#region Private Methods: Event Handlers
		/// <summary>
		/// Does nothing when no row is selected or the selected row is a blank separator. The
		/// dialog is disposed when it closes.
		/// </summary>
		private void buttonDetails_Click(object sender, System.EventArgs e)
		{
			if (this.listViewSummary.Items.Count == 0 || this.listViewSummary.SelectedIndices.Count == 0)
				return;

			TraceFileInfo traceFileInfo = this.listViewSummary.Items[this.listViewSummary.SelectedIndices[0]].Tag as TraceFileInfo;
			if (traceFileInfo == null)
				return;

			using (SummaryDetailsDialog dialog = new SummaryDetailsDialog(this.WorkContext, traceFileInfo))
			{
				dialog.ShowDialog();
			}
		}


		/// <summary>
		/// Return raises LocateRequested for the selected row. The row's Tag may be null for a
		/// separator row, since it is read with "as". Any exception from the handlers is shown in a
		/// ThreadExceptionDialog, and the key is then still passed to the page's own KeyDown
		/// processing.
		/// </summary>
		private void listViewSummary_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Show the primary trace on return
				if (e.KeyCode == Keys.Return && this.listViewSummary.Items.Count > 0 && this.listViewSummary.SelectedIndices.Count > 0)
				{
					this.OnLocateRequested(new LocateRequestedEventArgs(this.listViewSummary.Items[this.listViewSummary.SelectedIndices[0]].Tag as TraceFileInfo));
				}
			}
			catch (Exception ex)
			{
				using (ThreadExceptionDialog ted = new ThreadExceptionDialog(this.WorkContext, ex))
				{
					// The user decided to abort so close the form (which exits the application)
					if (ted.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
						this.WorkContext.Services.GetService<Kernos.UI.Framework.IMainFormService>(Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
				}
			}
			
			base.OnKeyDown(e);
		}


		/// <summary>
		/// Works like the double-click handler, but any exception from the LocateRequested handlers
		/// is reported through ThreadExceptionDialog instead of propagating.
		/// </summary>
		private void buttonLocate_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.listViewSummary.Items.Count > 0 && this.listViewSummary.SelectedIndices.Count > 0)
				{
					this.OnLocateRequested(new LocateRequestedEventArgs(this.listViewSummary.Items[this.listViewSummary.SelectedIndices[0]].Tag as TraceFileInfo));
				}
			}
			catch (Exception ex)
			{
				using (ThreadExceptionDialog ted = new ThreadExceptionDialog(this.WorkContext, ex))
				{
					// The user decided to abort so close the form (which exits the application)
					if (ted.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
						this.WorkContext.Services.GetService<Kernos.UI.Framework.IMainFormService>(Kernos.UI.Framework.ApplicationServices.MainFormService).GetMainForm().Close();
				}
			}
		}
		#endregion Private Methods: Event Handlers


		#region Private Methods: Instance
		/// <summary>
		/// Resets the list, the labels, both status icons and the buttons. RefreshDirtyPage calls
		/// it before rebuilding, so an invalid trace file leaves an empty page.
		/// </summary>
		private void Clear()
		{
			this.listViewSummary.Items.Clear();
			this.labelSpanLength.Text = String.Empty;
			this.labelStatus.Text = String.Empty;
			this.pictureBoxPass.Visible = false;
			this.pictureBoxFail.Visible = false;
			this.EnableButtons(false, false);
		}


		/// <summary>
		/// A null info, meaning no row or a separator row, disables both buttons.
		/// </summary>
		private void EnableButtons(TraceFileInfo traceFileInfo)
		{
			if (traceFileInfo == null)
			{
				this.EnableButtons(false, false);
				return;
			}
			// Only a failed result can be opened or located; Pass, None and unknown states
			// disable both buttons.
			switch (traceFileInfo.ThresholdStatus)
			{
				case MeasureState.Fail:
					this.EnableButtons(true, true);
					break;

				case MeasureState.Pass:
					this.EnableButtons(false, false);
					break;

				case MeasureState.None:
				default:
					this.EnableButtons(false, false);
					break;
			}
		}


		/// <summary>
		/// The Details flag comes first, so callers must keep this argument order.
		/// </summary>
		private void EnableButtons(bool enableDetails, bool enableLocate)
		{
			this.buttonLocate.Enabled = enableLocate;
			this.buttonDetails.Enabled = enableDetails;
		}


		/// <summary>
		/// Runs on user selection while attached. It sets the buttons from the selected row and
		/// then tells the presenter what changed. For example, selecting the B row at the current
		/// wavelength raises only DirectionChanged. Selecting another wavelength's bidirectional
		/// row raises WavelengthChanged first, then DirectionChanged if the view also differs.
		/// </summary>
		private void listViewSummary_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.listViewSummary.Items.Count == 0 || this.listViewSummary.SelectedIndices.Count == 0)
			{
				this.EnableButtons(false, false);
				return;
			}

			TraceFileInfo traceFileInfo = this.listViewSummary.Items[this.listViewSummary.SelectedIndices[0]].Tag as TraceFileInfo;

			this.EnableButtons(traceFileInfo);

			if (traceFileInfo == null)
			{
				this.EnableButtons(false, false);
				return;
			}

			// This uses the same 1e-13 tolerance as UpdateSelection, so the two stay consistent
			// about what counts as the current wavelength.
			if (System.Math.Abs(traceFileInfo.Wavelength - this.presenter.Wavelength) > 0.0000000000001)
			{
				this.OnWavelengthChanged(traceFileInfo.Wavelength);
			}

			if (traceFileInfo.ApplicationView != this.presenter.ApplicationView)
			{
				this.OnDirectionChanged(traceFileInfo.ApplicationView);
			}
		}


		/// <summary>
		/// The delegate field is null when nobody has subscribed, hence the check before invoking.
		/// </summary>
		private void OnDirectionChanged(ApplicationView applicationView)
		{
			if (this.directionChanged != null)
				this.directionChanged(this, new DirectionChangedEventArgs(applicationView));
		}


		private void OnLocateRequested(LocateRequestedEventArgs e)
		{
			if (this.locateRequested != null)
				this.locateRequested(this, e);
		}


		private void OnWavelengthChanged(double newWavelength)
		{
			if (this.wavelengthChanged != null)
				this.wavelengthChanged(this, new WavelengthChangedEventArgs(newWavelength));
		}
		#endregion Private Methods: Instance


		#region Public Methods
		/// <summary>
		/// Removes the Summary presenter from the factory obtained in OnCreateView.
		/// presenterFactory is still null if OnCreateView never ran.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
					this.components.Dispose();

				if (this.presenterFactory != null)
					this.presenterFactory.Remove(Ralsanex.Otdr.F200.UI.Presenter.Name.Summary);
			}

			base.Dispose(disposing);
		}
		#endregion // Public Methods


		#region Private Methods: Visual Designer
		/// <summary>
		/// Builds the list view with no header row, because the bordered title labels in
		/// InitializeControl serve as the column headers. The page starts disabled until
		/// RefreshDirtyPage finds a bidirectional trace file.
		/// </summary>
		private void InitializeComponent()
		{
			this.listViewSummary = new Ralsanex.Otdr.F200.UI.ListViewControl.ListViewOwnerDraw();
			this.SuspendLayout();
			// listViewSummary
			this.listViewSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.listViewSummary.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.listViewSummary.FullRowSelect = true;
			this.listViewSummary.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewSummary.Name = "listViewSummary";
			this.listViewSummary.TabIndex = 0;
			this.listViewSummary.View = System.Windows.Forms.View.Details;
			// SummaryPage
			this.Controls.Add(this.listViewSummary);
			this.Enabled = false;
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.Name = "SummaryPage";
			this.Size = new System.Drawing.Size(502, 213);
			this.ResumeLayout(false);

		}
		#endregion Private Methods: Visual Designer
	}
}
