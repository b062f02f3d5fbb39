/*
 * Shows the threshold results of a trace. The page has a status line naming the view direction and
 * wavelength, a row of read-only boxes that act as column titles, and a list with no headers whose
 * columns line up under those boxes. OnCreateView gets the summary-details presenter from the
 * factory and passes the page as its view. RefreshView reads the trace file info from the
 * presenter and rebuilds the status text and the rows from the presenter's display items. Both the
 * refresh and ShowView select and focus the first row when the list has rows but nothing is
 * selected. Dispose releases the font and removes the presenter from the factory.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Skinning;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.F200.UI.ListViewControl;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
	using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
	/// <summary>
	/// Summary description for SummaryDetailsPage.
	/// </summary>
	[System.CLSCompliant(false)]
    public class SummaryDetailsPage : NavigableZonePage, ISummaryDetailsView
	{
		#region Private members

		/// <summary>
		/// This indexes SmallImageList, where Pass16 is added first (index 0) and Fail16 second
		/// (index 1).
		/// </summary>
		private const int FailImageIndex = 1;

		private ISummaryDetailsPresenter presenter = null;
		private Factory presenterFactory = null;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// One font is shared by the status label, the list and the page itself, and it is disposed
		/// with the page.
		/// </summary>
		private System.Drawing.Font font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);

        private System.Windows.Forms.Label labelStatus = new Label();
		/// <summary>
		/// The list's HeaderStyle is None, so these read-only boxes above it serve as the column
		/// titles.
		/// </summary>
		private XSignedTextBox labelStatusTitle = new XSignedTextBox();
		private XSignedTextBox labelEventNumberTitle = new XSignedTextBox();
		private XSignedTextBox labelThresholdNameTitle = new XSignedTextBox();
		private XSignedTextBox labelMeasurementTitle = new XSignedTextBox();
		private XSignedTextBox labelThresholdTitle = new XSignedTextBox();
        private ListViewControl.ListViewOwnerDraw listViewEventInfos = new ListViewOwnerDraw();

		private TraceFileInfo traceFileInfo = null;
		#endregion

		#region Initialization
		/// <summary>
		/// InitializeComponent adds the list first, InitializeControl then adds the title boxes and
		/// status label, and InitializeDesigner finally defines the columns and images.
		/// </summary>
		public SummaryDetailsPage() : base()
		{
			InitializeComponent();
			InitializeControl();
			InitializeDesigner();
		}

		private void InitializeControl()
		{
            labelStatus.Bounds = new System.Drawing.Rectangle(5, 5, 200, 20);

            labelStatus.Text = string.Empty;
            labelStatus.Font = font;

            labelStatusTitle.BackColor = System.Drawing.SystemColors.ScrollBar;
            labelStatusTitle.BorderStyle = BorderStyle.FixedSingle;
            // Each box's left edge starts one pixel before the previous box ends (5+97=102, next
            // at 101), so neighbouring single borders share one line. The box widths follow the
            // list columns beneath.
            labelStatusTitle.Bounds = new System.Drawing.Rectangle(5, 34, 97, 21);
            labelStatusTitle.Text = Resources.SummaryTitleStatus;
            labelStatusTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            labelStatusTitle.ReadOnly = true;
            labelStatusTitle.TabStop = false;
            labelStatusTitle.BringToFront();

            labelEventNumberTitle.BackColor = System.Drawing.SystemColors.ScrollBar;
            labelEventNumberTitle.BorderStyle = BorderStyle.FixedSingle;
            labelEventNumberTitle.Bounds = new System.Drawing.Rectangle(101, 34, 75, 21);
            labelEventNumberTitle.Text = Resources.EventTitleNumber;
            labelEventNumberTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            labelEventNumberTitle.ReadOnly = true;
            labelEventNumberTitle.TabStop = false;
            labelEventNumberTitle.BringToFront();

            labelThresholdNameTitle.BackColor = System.Drawing.SystemColors.ScrollBar;
            labelThresholdNameTitle.BorderStyle = BorderStyle.FixedSingle;
            labelThresholdNameTitle.Bounds = new System.Drawing.Rectangle(175, 34, 156, 21);
            labelThresholdNameTitle.Text = Resources.SummaryDetailsTitleThresholdName;
            labelThresholdNameTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            labelThresholdNameTitle.ReadOnly = true;
            labelThresholdNameTitle.TabStop = false;
            labelThresholdNameTitle.BringToFront();

            labelMeasurementTitle.BackColor = System.Drawing.SystemColors.ScrollBar;
            labelMeasurementTitle.BorderStyle = BorderStyle.FixedSingle;
            labelMeasurementTitle.Bounds = new System.Drawing.Rectangle(330, 34, 93, 21);
            labelMeasurementTitle.Text = Resources.SummaryDetailsTitleMeasurement;
            labelMeasurementTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            labelMeasurementTitle.ReadOnly = true;
            labelMeasurementTitle.TabStop = false;
            labelMeasurementTitle.BringToFront();

            // Only the last title box is anchored on the right, so it stretches with the page as
            // the anchored list does.
            labelThresholdTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelThresholdTitle.BackColor = System.Drawing.SystemColors.ScrollBar;
            labelThresholdTitle.BorderStyle = BorderStyle.FixedSingle;
            labelThresholdTitle.Bounds = new System.Drawing.Rectangle(422, 34, 73, 21);
            labelThresholdTitle.Text = Resources.SummaryDetailsTitleThreshold;
            labelThresholdTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            labelThresholdTitle.ReadOnly = true;
            labelThresholdTitle.TabStop = false;
            labelThresholdTitle.BringToFront();

            this.Controls.Add(labelStatusTitle);
            this.Controls.Add(labelEventNumberTitle);
            this.Controls.Add(labelThresholdNameTitle);
            this.Controls.Add(labelMeasurementTitle);
            this.Controls.Add(labelThresholdTitle);

            this.Controls.Add(labelStatus);
        }

        private void InitializeDesigner()
        {
            // The columns line up with the title boxes: column 0 holds only the icon, and columns
            // 1 to 5 hold the five sub-items that CreateListViewItem adds.
            listViewEventInfos.Columns.Add(string.Empty, 21, HorizontalAlignment.Left); // Icon
            listViewEventInfos.Columns.Add(string.Empty, 73, HorizontalAlignment.Left); // Status
            listViewEventInfos.Columns.Add(string.Empty, 74, HorizontalAlignment.Left); // Event number
            listViewEventInfos.Columns.Add(string.Empty, 155, HorizontalAlignment.Left); // Threshold name
            listViewEventInfos.Columns.Add(string.Empty, 92, HorizontalAlignment.Left); // Measurement
            // The vertical scroll bar width is taken off the last column, so all six columns still
            // fit the 490-pixel list when that bar appears.
            listViewEventInfos.Columns.Add(string.Empty, 73 - SystemInformation.VerticalScrollBarWidth, HorizontalAlignment.Left);   // Threshold

            listViewEventInfos.SmallImageList = new ImageList();
            listViewEventInfos.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
            listViewEventInfos.SmallImageList.ImageSize = Properties.Resources.Pass16.Size;
            // The image size and transparent colour come from Pass16; the pixel at (1,1) is
            // treated as transparent for both icons.
            listViewEventInfos.SmallImageList.TransparentColor = Properties.Resources.Pass16.GetPixel(1, 1);

            listViewEventInfos.SmallImageList.Images.Add(Ralsanex.Otdr.F200.UI.Properties.Resources.Pass16);
            listViewEventInfos.SmallImageList.Images.Add(Ralsanex.Otdr.F200.UI.Properties.Resources.Fail16);

            listViewEventInfos.MultiSelect = false;
            listViewEventInfos.HideSelection = false;

            // The list is moved to the bottom of the z-order, behind the title boxes and status
            // label.
            listViewEventInfos.SendToBack();
        }
        #endregion

        #region OnCreateView / OnActiveChanged
        public override void OnCreateView(ViewID ID, object tag)
        {
            presenterFactory = base.WorkContext.Services.GetService<Factory>(Service.Name.PresenterFactory);
            presenter = presenterFactory.GetPresenter(Ralsanex.Otdr.F200.UI.Presenter.Name.SummaryDetails, base.WorkContext, this) as ISummaryDetailsPresenter;
            base.OnCreateView (ID, tag);
        }

        public override void ShowView(IViewInfo displayInfo)
        {
            base.ShowView (displayInfo);

            // With an empty list there is nothing to select, so indexing Items[0] below is
            // skipped.
            if (listViewEventInfos.Items.Count == 0)
            {
                return;
            }

            // An existing selection is kept; the first row is picked only when nothing is
            // selected.
            if (listViewEventInfos.SelectedIndices.Count == 0)
            {
                listViewEventInfos.Items[0].Selected = true;
                listViewEventInfos.Items[0].Focused = true;
            }
        }

        #endregion

        #region ISummaryDetailsView Members

	    public ISummaryDetailsPresenter Presenter
	    {
	        get { return presenter; }
	        set { presenter = value; }
	    }

	    public void RefreshView()
		{
			// presenter must already be set, and RefreshSummaryDetails reads
			// traceFileInfo.ApplicationView, so the presenter must supply non-null trace file
			// info.
			traceFileInfo = presenter.TraceFileInfo;
			RefreshSummaryDetails();
		}

		#endregion

		#region RefreshSummaryDetails
		private void RefreshSummaryDetails()
		{
		    // EndUpdate is in the finally block so that list redrawing resumes even if formatting
		    // or a presenter call throws.
		    try
		    {
		        listViewEventInfos.BeginUpdate();

                ApplicationView applicationView = traceFileInfo.ApplicationView;

		        // Each case fills the same description format with a direction name and the
		        // formatted wavelength. Any other ApplicationView value leaves the previous status
		        // text as it was.
		        switch (applicationView)
		        {
                    case ApplicationView.Bidirectional:
                        labelStatus.Text = string.Format(Resources.SummaryDetailsDescription, Resources.PageFolderBidirectional, Format.OtdrFormatter.FormatWavelength(traceFileInfo.Wavelength, true));
                        break;

                    case ApplicationView.UnidirectionalA:
                        labelStatus.Text = string.Format(Resources.SummaryDetailsDescription, Resources.PageFolderUnidirectionalA, Format.OtdrFormatter.FormatWavelength(traceFileInfo.Wavelength, true));
                        break;

                    case ApplicationView.UnidirectionalB:
                        labelStatus.Text = string.Format(Resources.SummaryDetailsDescription, Resources.PageFolderUnidirectionalB, Format.OtdrFormatter.FormatWavelength(traceFileInfo.Wavelength, true));
                        break;
		        }

		        // Rows are cleared before adding, so repeated refreshes replace the list rather
		        // than append to it.
		        listViewEventInfos.Items.Clear();

		        foreach (Ralsanex.Otdr.F200.UI.Format.SummaryDetailsItem summaryDetailsItem in presenter.DisplayItems)
		        {
		            listViewEventInfos.Items.Add(CreateListViewItem(summaryDetailsItem));
		        }

		        // Clearing the items also clears the selection, so after each rebuild the first
		        // row is selected and focused whenever there are rows.
		        if (listViewEventInfos.Items.Count > 0 && listViewEventInfos.SelectedIndices.Count == 0)
		        {
		            listViewEventInfos.Items[0].Selected = true;
		            listViewEventInfos.Items[0].Focused = true;
		        }
		    }
		    finally
		    {
		        listViewEventInfos.EndUpdate();
		    }
		}

	    private static ListViewItem CreateListViewItem(Format.SummaryDetailsItem summaryDetailsItem)
	    {
	        ListViewItem listViewItem = new ListViewItem();
	        // Every row is shown as failed, with the fail icon and the fail text. The item's event
	        // number, threshold name, measurement and threshold fill columns 2 to 5, and the
	        // item's own text stays empty under the icon column.
	        listViewItem.ImageIndex = FailImageIndex;
	        listViewItem.SubItems.Add(Resources.Fail);
	        listViewItem.SubItems.Add(summaryDetailsItem.EventNumber);
	        listViewItem.SubItems.Add(summaryDetailsItem.ThresholdName);
	        listViewItem.SubItems.Add(summaryDetailsItem.Measurement);
	        listViewItem.SubItems.Add(summaryDetailsItem.Threshold);
	        return listViewItem;
	    }
		#endregion

		#region Dispose / Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (font != null)
				{
					font.Dispose();
				}
                if (presenterFactory != null)
                {
                    // The presenter registered under the summary-details name in OnCreateView is
                    // removed from the factory so that it does not outlive this page.
                    presenterFactory.Remove(Ralsanex.Otdr.F200.UI.Presenter.Name.SummaryDetails);
                }
			}
			base.Dispose (disposing);
		}

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.listViewEventInfos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewEventInfos.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewEventInfos.Location = new System.Drawing.Point(5, 55);
            this.listViewEventInfos.Size = new System.Drawing.Size(490, 212);
            this.listViewEventInfos.Name = "listViewEventInfos";
            this.listViewEventInfos.TabIndex = 0;
            this.listViewEventInfos.View = System.Windows.Forms.View.Details;
            this.listViewEventInfos.FullRowSelect = true;
            this.listViewEventInfos.Font = font;
            this.Font = font;
            this.Name = "SummaryDetailsPage";
            this.Size = new System.Drawing.Size(500, 272);
            this.Controls.Add(this.listViewEventInfos);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
