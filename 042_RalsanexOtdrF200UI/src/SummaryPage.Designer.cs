using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.F200.UI.ListViewControl;
using Ralsanex.Otdr.F200.UI.View;
using System;
namespace Ralsanex.Otdr.F200.UI
{
	[System.CLSCompliant(false)]
	public partial class SummaryPage : ManagedRefreshPage, ISummaryView
	{
		#region Private Fields: Instance
		private Presenter.ISummaryPresenter presenter;
		private Service.Factory presenterFactory;
		private EventHandler<DirectionChangedEventArgs> directionChanged;
		private EventHandler<LocateRequestedEventArgs> locateRequested;
		private EventHandler<WavelengthChangedEventArgs> wavelengthChanged;

		#region Designer Controls
		private System.ComponentModel.IContainer components = null;
		private ListViewOwnerDraw listViewSummary;
		private XLabel labelWavelengthTitle = new XLabel();
		private XLabel labelDirectionTitle = new XLabel();
		private XLabel labelStatusTitle = new XLabel();
		private XLabel labelSpanLossTitle = new XLabel();
		private XButton buttonDetails = new XButton();
		private XButton buttonLocate = new XButton();
		private System.Windows.Forms.Label labelGlobalStatus = new System.Windows.Forms.Label();
		private System.Windows.Forms.Label labelSpanLength = new System.Windows.Forms.Label();
		private System.Windows.Forms.Label labelStatus = new System.Windows.Forms.Label();
		private Kernos.Windows.Forms.PictureBox pictureBoxFail = new Kernos.Windows.Forms.PictureBox();
		private Kernos.Windows.Forms.PictureBox pictureBoxPass = new Kernos.Windows.Forms.PictureBox();
		#endregion // Designer Controls
		#endregion // Private Fields: Instance

		#region Private Methods: Event Handlers
		private void InitializeDesigner()
		{
			// Labels
			this.labelWavelengthTitle.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.labelDirectionTitle.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.labelStatusTitle.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.labelSpanLossTitle.TextAlign = System.Drawing.ContentAlignment.TopRight;

			// List view and related control
			this.listViewSummary.Columns.Add(System.String.Empty, 0, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewSummary.Columns.Add(System.String.Empty, 100, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewSummary.Columns.Add(System.String.Empty, 100, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewSummary.Columns.Add(System.String.Empty, 88, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewSummary.Columns.Add(System.String.Empty, 108 - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth, System.Windows.Forms.HorizontalAlignment.Right);
			this.listViewSummary.SmallImageList = new System.Windows.Forms.ImageList();
			this.listViewSummary.SmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.listViewSummary.SmallImageList.ImageSize = Properties.Resources.Pass16.Size;
			this.listViewSummary.SmallImageList.TransparentColor = Properties.Resources.Pass16.GetPixel(1, 1);
			this.listViewSummary.SmallImageList.Images.Add(Properties.Resources.Pass16);
			this.listViewSummary.SmallImageList.Images.Add(Properties.Resources.Fail16);
			this.listViewSummary.MultiSelect = false;
			this.listViewSummary.HideSelection = false;
		}


		private void InitializeControl()
		{
			// List view
			this.listViewSummary.TabIndex = 0;
			this.listViewSummary.SendToBack();
			this.listViewSummary.Size = new System.Drawing.Size(402, 140);
			this.listViewSummary.Location = new System.Drawing.Point(5, 68);
			this.listViewSummary.SelectedIndexChanged += new EventHandler(listViewSummary_SelectedIndexChanged);
			this.listViewSummary.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewSummary_MouseDoubleClick);
			this.listViewSummary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewSummary_KeyDown);

			// Pass/Fail status indicators
			this.labelGlobalStatus.Bounds = new System.Drawing.Rectangle(5, 10, 173, 20);
			this.labelGlobalStatus.Font = this.Font;
			this.labelGlobalStatus.Text = Properties.Resources.LabelGlobalStatus;
			this.labelStatus.Bounds = new System.Drawing.Rectangle(207, 10, 70, 20);
			this.labelStatus.Font = this.Font;
			this.labelStatus.Text = System.String.Empty;
			this.pictureBoxPass.Image = Properties.Resources.Pass24;
			this.pictureBoxPass.Bounds = new System.Drawing.Rectangle(181, 5, 24, 24);
			this.pictureBoxPass.Visible = false;
			this.pictureBoxFail.Image = Properties.Resources.Fail24;
			this.pictureBoxFail.Bounds = new System.Drawing.Rectangle(181, 5, 24, 24);
			this.pictureBoxFail.Visible = false;

			// Buttons
			this.buttonDetails.Bounds = new System.Drawing.Rectangle(listViewSummary.Right + 4, 34, 94, 32);
			this.buttonDetails.Font = this.Font;
			this.buttonDetails.Text = Properties.Resources.ButtonDetails;
			this.buttonDetails.TabIndex = 1;
			this.buttonDetails.Click += new EventHandler(buttonDetails_Click);
			this.buttonLocate.Bounds = new System.Drawing.Rectangle(listViewSummary.Right + 4, 70, 94, 32);
			this.buttonLocate.Font = this.Font;
			this.buttonLocate.TabIndex = 2;
			this.buttonLocate.Text = Properties.Resources.ButtonLocate;
			this.buttonLocate.Click += new EventHandler(buttonLocate_Click);

			// Span length
			this.labelSpanLength.Bounds = new System.Drawing.Rectangle(this.buttonDetails.Bounds.Right - 226, 10, 226, 20);
			this.labelSpanLength.Font = this.Font;
			this.labelSpanLength.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.labelSpanLength.Text = System.String.Empty;

			// Column title headers
			this.labelWavelengthTitle.Bounds = new System.Drawing.Rectangle(5, 34, 103, 35);
			this.labelWavelengthTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelWavelengthTitle.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.labelWavelengthTitle.Font = this.Font;
			this.labelWavelengthTitle.TabStop = false;
			this.labelWavelengthTitle.Text = System.String.Format(Properties.Resources.SummaryTitleWavelength, Kernos.Convert.UnitToString(10009, true));
			this.labelWavelengthTitle.BringToFront();

			this.labelDirectionTitle.Bounds = new System.Drawing.Rectangle(107, 34, 100, 35);
			this.labelDirectionTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelDirectionTitle.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.labelDirectionTitle.Font = this.Font;
			this.labelDirectionTitle.TabStop = false;
			this.labelDirectionTitle.BringToFront();
			this.labelDirectionTitle.Text = Properties.Resources.SummaryTitleDirection;

			this.labelStatusTitle.Bounds = new System.Drawing.Rectangle(206, 34, 84, 35);
			this.labelStatusTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelStatusTitle.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.labelStatusTitle.Font = this.Font;
			this.labelStatusTitle.TabStop = false;
			this.labelStatusTitle.BringToFront();
			this.labelStatusTitle.Text = Properties.Resources.SummaryTitleStatus;

			this.labelSpanLossTitle.Bounds = new System.Drawing.Rectangle(289, 34, 118, 35);
			this.labelSpanLossTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelSpanLossTitle.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.labelSpanLossTitle.Font = this.Font;
			this.labelSpanLossTitle.TabStop = false;
			this.labelSpanLossTitle.BringToFront();
			this.labelSpanLossTitle.Text = System.String.Format(Properties.Resources.SymmaryTitleSpanLoss, Kernos.Convert.UnitToString(140001, true));

			// Add the controls to page
			this.Controls.Add(labelStatus);
			this.Controls.Add(labelGlobalStatus);
			this.Controls.Add(pictureBoxFail);
			this.Controls.Add(pictureBoxPass);
			this.Controls.Add(labelSpanLength);
			this.Controls.Add(labelWavelengthTitle);
			this.Controls.Add(labelDirectionTitle);
			this.Controls.Add(labelStatusTitle);
			this.Controls.Add(labelSpanLossTitle);
			this.Controls.Add(buttonDetails);
			this.Controls.Add(buttonLocate);
		}


		public override void OnCreateView(Kernos.UI.Framework.ViewID ID, object tag)
		{
			this.presenterFactory = this.WorkContext.Services.GetService<Service.Factory>(Service.Name.PresenterFactory);
			this.presenter = presenterFactory.GetPresenter(Ralsanex.Otdr.F200.UI.Presenter.Name.Summary, this.WorkContext, this) as Presenter.ISummaryPresenter;

			try
			{
				Kernos.UI.Framework.IHelpService helpService = this.WorkContext.Services.GetService<Kernos.UI.Framework.IHelpService>();
				Kernos.UI.Framework.IHelpPage helpPage = helpService.GetHelpPageFactory().CreateHelpPage(System.String.Empty);
				Kernos.UI.Framework.IHelpRegistrationService helpRegistrationService = this.WorkContext.Services.GetService<Kernos.UI.Framework.IHelpRegistrationService>();
				helpRegistrationService.Register(ID, helpPage);
			}
			catch (System.ApplicationException)
			{
				// No help page
			}

			base.OnCreateView(ID, tag);
		}


		private void listViewSummary_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Process the locate request
			if (this.listViewSummary.Items.Count > 0 && this.listViewSummary.SelectedIndices.Count > 0)
			{
				this.OnLocateRequested(new LocateRequestedEventArgs(this.listViewSummary.Items[this.listViewSummary.SelectedIndices[0]].Tag as TraceFileInfo));
			}
		}
		#endregion // Private Methods: Event Handlers
	}
}
