/*
 * A page where the user picks two unidirectional trace files through file dialogs, sees their full
 * paths in read-only text boxes, and hands them to a bidirectional presenter. OnCreateView gets
 * that presenter from the factory service, and both browse handlers use it, so the view must be
 * created before a button is clicked. Each accepted file updates the presenter's file name and the
 * folder remembered in its Storage, then calls SetDirty. Dispose removes the presenter from the
 * factory and releases the dialogs and fonts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;
using ServicesName = Ralsanex.Otdr.F200.UI.Service.Name;
using PresenterName = Ralsanex.Otdr.F200.UI.Presenter.Name;

namespace Ralsanex.Otdr.F200.UI
{
	/// <summary>
	/// Summary description for CreateBidirectionalPage.
	/// </summary>
	[CLSCompliant(false)]
	public class CreateBidirectionalPage : NavigableZonePage, ICreateBidirectionalView
	{
		#region Fields
		/// <summary>
		/// Factory service.
		/// </summary>
		private Factory presenterFactory;

		/// <summary>
		/// Set in OnCreateView or through the Presenter property; both click handlers dereference
		/// it.
		/// </summary>
		private ICreateBidirectionalPresenter presenter;

		/// <summary>
		/// Kept as fields so the filter set in the constructor stays between clicks; both are
		/// disposed in Dispose.
		/// </summary>
		private OpenFileDialog openUnidirecitonalA = new OpenFileDialog();

		private OpenFileDialog openUnidirecitonalB = new OpenFileDialog();
		#endregion

		/// <summary>
		/// Shared by the three labels and disposed after base.Dispose.
		/// </summary>
		private Font font = new Font("Tahoma", 9, FontStyle.Regular);

		private IContainer components;

		/// <summary>
		/// Unlike the buttons and labels, the text boxes are created in InitializeComponent.
		/// </summary>
		private XSignedTextBox textBoxUnidirectionalA;

		private XButton buttonOpenUnidirectionalA = new XButton();

		private XSignedTextBox textBoxUnidirectionalB;

		private XButton buttonOpenUnidirectionalB = new XButton();

		private Label labelUnidirectionalA = new Label();

		private Label labelUnidirectionalB = new Label();

		private Label labelInformation = new Label();

		public CreateBidirectionalPage()
		{
			// InitializeComponent runs first, creating the text boxes and setting the page font,
			// and InitializeControl then adds the labels and buttons.
			this.InitializeComponent();
			this.InitializeControl();

			// Set the filter.
			this.openUnidirecitonalA.Filter			= Properties.Resources.UnidirectionalOpenFileFilter;
			// OpenFileDialog.FilterIndex is 1-based, so 1 selects the first pair in the filter
			// string.
			this.openUnidirecitonalA.FilterIndex	= 1;
			this.openUnidirecitonalB.Filter			= Properties.Resources.UnidirectionalOpenFileFilter;
			this.openUnidirecitonalB.FilterIndex	= 1;
		}

		/// <summary>
		/// Useful when we display this page for the first time.
		/// </summary>
		private void InitializeControl()
		{
            this.buttonOpenUnidirectionalA.Text     = Properties.Resources.ButtonBrowse;
            this.buttonOpenUnidirectionalA.Visible  = true;
            this.buttonOpenUnidirectionalA.Click   += new EventHandler(this.buttonOpenUnidirectionalA_Click);
            // Tab indices 1 and 3 sit between the text boxes' 0 and 2, but those text boxes have
            // TabStop off, so Tab moves only between the two buttons.
            this.buttonOpenUnidirectionalA.TabIndex = 1;
            this.buttonOpenUnidirectionalB.Text     = Properties.Resources.ButtonBrowse;
            this.buttonOpenUnidirectionalB.Visible  = true;
            this.buttonOpenUnidirectionalB.Click   += new EventHandler(this.buttonOpenUnidirectionalB_Click);
            this.buttonOpenUnidirectionalB.TabIndex = 3;

            // These widths are fixed here; OnResize later stretches the information label to the
            // page width.
            this.labelInformation.Bounds            = new Rectangle(8, 8, 525, 30);
            this.labelInformation.Text              = Properties.Resources.LabelCreateBidirectionalInfo;
            this.labelInformation.Font              = this.font;
            
            // Rows are 40 pixels apart: label A at y 51 and label B at y 91 line up with text
            // boxes at 48 and 88 and buttons at 42 and 82.
            this.labelUnidirectionalA.Bounds        = new Rectangle(8, 51, 100, 20);
            this.labelUnidirectionalA.Text          = Properties.Resources.LabelUnidirectionalA;
            this.labelUnidirectionalA.Font          = this.font;

            this.labelUnidirectionalB.Bounds        = new Rectangle(8, 91, 100, 20);
            this.labelUnidirectionalB.Text          = Properties.Resources.LabelUnidirectionalB;
            this.labelUnidirectionalB.Font          = this.font;
            
            this.Controls.Add(this.labelInformation);
            this.Controls.Add(this.labelUnidirectionalA);
            this.Controls.Add(this.labelUnidirectionalB);
            this.Controls.Add(this.buttonOpenUnidirectionalA);
            this.Controls.Add(this.buttonOpenUnidirectionalB);
		}

		public override void OnCreateView(ViewID ID, object tag)
		{
            this.presenterFactory   = this.WorkContext.Services.GetService<Factory>(ServicesName.PresenterFactory);
            // The `as` cast leaves presenter null if the factory returns an object that is not an
            // ICreateBidirectionalPresenter.
            this.presenter          = this.presenterFactory.GetPresenter(PresenterName.CreateBidirectional, this.WorkContext, this) as ICreateBidirectionalPresenter;

			base.OnCreateView(ID, tag);
		}

		protected override void OnResize(EventArgs e)
		{
            // Right-aligns the buttons with an 8-pixel margin, using button A's current width; for
            // example, a 540-pixel page and a 96-pixel button give x = 436.
            int x = this.Width - this.buttonOpenUnidirectionalA.Bounds.Width - 8;
            this.buttonOpenUnidirectionalA.Bounds   = new Rectangle(x, 42, 96, 32);
            this.buttonOpenUnidirectionalB.Bounds   = new Rectangle(x, 82, 96, 32);
            // Keeps an 8-pixel margin on both sides of the information label.
            this.labelInformation.Bounds            = new Rectangle(8, 8, this.Width - 16 , 30);
			base.OnResize (e);
		}

		#region ICreateBidirectionalView Members
		public ICreateBidirectionalPresenter Presenter
		{
			get
			{
				return this.presenter;
			}
			set
			{
				// A null presenter is rejected, so the getter only returns null if OnCreateView's
				// cast failed.
				if(value == null)
				{
					throw new ArgumentNullException();
				}

				this.presenter = value;
			}
		}
		#endregion

		private void buttonOpenUnidirectionalA_Click(object sender, EventArgs e)
		{
			// The dialog opens in the folder last remembered for file A; on Cancel nothing
			// changes.
			this.openUnidirecitonalA.InitialDirectory = this.presenter.Storage.UnidirectionalAPath;
			if(this.openUnidirecitonalA.ShowDialog() == DialogResult.OK)
			{
				this.textBoxUnidirectionalA.Text = this.openUnidirecitonalA.FileName;
				// Moves the caret to the end of the path text.
				this.textBoxUnidirectionalA.SelectionStart = this.textBoxUnidirectionalA.Text.Length;

				this.presenter.UnidirectionalAFilename = this.openUnidirecitonalA.FileName;
				// The parent of the chosen file's path is its containing folder, so
				// C:\Traces\a.sor stores C:\Traces; it goes into the presenter's Storage copy.
				this.presenter.Storage.UnidirectionalAPath = new DirectoryInfo(this.openUnidirecitonalA.FileName).Parent.FullName;
				// SetDirty raises Dirty only once both file names have been set.
				this.presenter.SetDirty();
			}
		}

		/// <summary>
		/// Mirrors the A handler, using B's dialog, text box, file name and remembered folder.
		/// </summary>
		private void buttonOpenUnidirectionalB_Click(object sender, EventArgs e)
		{
			this.openUnidirecitonalB.InitialDirectory = this.presenter.Storage.UnidirectionalBPath;
			if(this.openUnidirecitonalB.ShowDialog() == DialogResult.OK)
			{
				this.textBoxUnidirectionalB.Text = this.openUnidirecitonalB.FileName;
				this.textBoxUnidirectionalB.SelectionStart = this.textBoxUnidirectionalB.Text.Length;

				this.presenter.UnidirectionalBFilename = this.openUnidirecitonalB.FileName;
				this.presenter.Storage.UnidirectionalBPath = new DirectoryInfo(this.openUnidirecitonalB.FileName).Parent.FullName;
				this.presenter.SetDirty();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
				if(this.presenterFactory != null)
				{
					// Removes the CreateBidirectional presenter entry from the factory.
					this.presenterFactory.Remove(PresenterName.CreateBidirectional);
				}
				this.openUnidirecitonalA.Dispose();
				this.openUnidirecitonalB.Dispose();
			}

			base.Dispose(disposing);

			if(disposing)
			{
				// These fonts are disposed only after base.Dispose has run.
				this.font.Dispose();
				this.textBoxUnidirectionalA.Font.Dispose();
				this.textBoxUnidirectionalB.Font.Dispose();
				this.Font.Dispose();
			}
		}

		#region Régions générées par le Concepteur de composants
		/// <summary>
		/// Builds the two read-only text boxes, anchored left and right so they widen with the page
		/// and skipped by Tab, and sets the page font and its 540×120 size with layout suspended.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBoxUnidirectionalA = new Ralsanex.Kernos.Windows.Controls.XSignedTextBox();
			this.textBoxUnidirectionalB = new Ralsanex.Kernos.Windows.Controls.XSignedTextBox();
			this.SuspendLayout();

			// 
			// textBoxUnidirectionalA
			// 
			this.textBoxUnidirectionalA.Anchor    = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBoxUnidirectionalA.Font      = new Font("Tahoma", 9, FontStyle.Regular);
			this.textBoxUnidirectionalA.Location  = new Point(51, 48);
			this.textBoxUnidirectionalA.Name      = "textBoxUnidirectionalA";
			this.textBoxUnidirectionalA.ReadOnly  = true;
			this.textBoxUnidirectionalA.Size      = new Size(377, 21);
			this.textBoxUnidirectionalA.TabIndex  = 0;
			this.textBoxUnidirectionalA.TabStop   = false;

			// 
			// textBoxUnidirectionalB
			// 
			this.textBoxUnidirectionalB.Anchor      = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBoxUnidirectionalB.Font        = new Font("Tahoma", 9, FontStyle.Regular);
			this.textBoxUnidirectionalB.Location    = new Point(51, 88);
			this.textBoxUnidirectionalB.Name        = "textBoxUnidirectionalB";
			this.textBoxUnidirectionalB.ReadOnly    = true;
			this.textBoxUnidirectionalB.Size        = new Size(377, 21);
			this.textBoxUnidirectionalB.TabIndex    = 2;
			this.textBoxUnidirectionalB.TabStop		= false;

			// 
			// CreateBidirectionalPage
			//
            this.Controls.Add(this.textBoxUnidirectionalB);
            this.Controls.Add(this.textBoxUnidirectionalA);
			this.Font				= new Font("Tahoma", 9, FontStyle.Regular);
			this.Name				= "CreateBidirectionalPage";
			this.Size				= new Size(540, 120);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
