namespace Ralsanex.Otdr.F200.UI
{
	using System;
	using System.Drawing;
	using System.IO;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Framework.Controls;
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Otdr.F200.UI.Properties;
    using Ralsanex.Otdr.F200.UI.Presenter;
    using Ralsanex.Otdr.F200.UI.Service;

	/// <summary>
	/// Dialog box responsable for the main thread exceptions.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ThreadExceptionDialog : WorkspaceForm
    {
		#region Designer Methods

		/// <summary>
		/// Control initialization currently set by designer code.
		/// </summary>
		private void InitializeDesigner()
		{
			// Escape closes the dialog through the continue button, so it returns Ignore and does
			// not set the quit flag.
			this.CancelButton	= (System.Windows.Forms.IButtonControl)this.buttonContinue;
			this.ShowInTaskbar	= false;
			this.StartPosition	= System.Windows.Forms.FormStartPosition.CenterParent;
			// Collapsed height; the bottom 48 pixels hold the button row and the rest is the
			// workspace view (188 - 48 = 140).
			this.ClientSize		= new System.Drawing.Size(538, 188);
			    // buttonQuit
			    this.buttonQuit.Bounds = new System.Drawing.Rectangle( this.ClientSize.Width - 104, this.ClientSize.Height - 40, 96, 32);
			    // buttonContinue
			    this.buttonContinue.Bounds = new System.Drawing.Rectangle( this.ClientSize.Width - 208, this.ClientSize.Height - 40, 96, 32);
			    // buttonDetailsCollapse
			    this.buttonDetailsCollapse.Bounds = new System.Drawing.Rectangle( 8, this.ClientSize.Height - 40, 96, 32);
			    // buttonSave
			    this.buttonSave.Bounds = new System.Drawing.Rectangle( 112, this.ClientSize.Height - 40, 96, 32);
				// textBoxMessage
				this.textBoxMessage.Bounds = new System.Drawing.Rectangle( 8, this.ClientSize.Height, this.ClientSize.Width - 16, 114);
		}

		/// <summary>
		/// The workspace view fills the client area except the 48 pixel button strip at the bottom.
		/// </summary>
		protected override Rectangle InitializeWorkspaceViewBounds()
		{
			Size viewSize = this.ClientSize;
			Rectangle viewBound = base.InitializeWorkspaceViewBounds();
			// Computed from the client size at the time of the call, so it depends on
			// InitializeDesigner having set the size first.
			viewBound.Size = new Size(viewSize.Width, viewSize.Height - 48);
			return viewBound;
		}

		/// <summary>
		/// Shows the details text box.
		/// </summary>
		private void SetDetailsExpand()
		{
			// Grows the form by 122 pixels (188 to 310), which uncovers the details text box
			// placed at y = 188, just below the collapsed client area.
			this.ClientSize		= new System.Drawing.Size(this.ClientSize.Width, 310);
		}

		/// <summary>
		/// Hides the details text box.
		/// </summary>
		private void SetDetailsCollapse()
		{
			// Back to the designer height, which pushes the details text box out of view again.
			this.ClientSize		= new System.Drawing.Size(this.ClientSize.Width, 188);
		}

		private XButton buttonDetailsExpand = new XButton();
		private XButton buttonDetailsCollapse = new XButton();
		private XButton buttonSave = new XButton();
		private XButton buttonContinue = new XButton();
		private XButton buttonQuit = new XButton();
		private TextBox textBoxMessage = new TextBox();

		#endregion

        /// <summary>
		/// Control initialization.
		/// </summary>
		private void InitializeControl()
		{
			this.BackColor = RalsanexColors.PanelBackColor;
			// Throws if the main form service is not registered, since the result is used without
			// a null check.
			this.Text = mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Text;

			// buttonQuit
			this.buttonQuit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonQuit.Text = Properties.Resources.ButtonQuit;
			// Only sets the quit flag; the Abort dialog result on the button is what closes the
			// dialog.
			this.buttonQuit.Click += new System.EventHandler(buttonQuit_Click);
			this.buttonQuit.TabIndex = 4;

			// buttonContinue
			this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.buttonContinue.Text = Properties.Resources.ButtonContinue;
			this.buttonContinue.TabIndex = 3;

			// buttonDetailsCollapse
            this.buttonDetailsCollapse.Text = Properties.Resources.ButtonDetailsCollapse;
			this.buttonDetailsCollapse.Click += new System.EventHandler(this.buttonDetailsCollapse_Click);
			// Starts collapsed, so only the expand button is shown at first and both share the
			// same bounds.
			this.buttonDetailsCollapse.Visible = false;
			this.buttonDetailsCollapse.TabIndex = 0;

			// buttonDetailsExpand
			this.buttonDetailsExpand.Bounds = this.buttonDetailsCollapse.Bounds;
            this.buttonDetailsExpand.Text = Properties.Resources.ButtonDetailsExpand;
			this.buttonDetailsExpand.Click += new System.EventHandler(this.buttonDetailsExpand_Click);
			this.buttonDetailsExpand.TabIndex = 1;

			// buttonSave
			this.buttonSave.Text = Properties.Resources.ButtonSave;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			this.buttonSave.TabIndex = 2;

			// textBoxMessage
			this.textBoxMessage.Multiline = true;
			this.textBoxMessage.ReadOnly = true;
			this.textBoxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxMessage.TabIndex = 5;
			
			// set text of message box
			if (exception != null)
			{
				// ToString includes the type, message, inner exceptions and stack trace, unlike
				// the short message shown on the page.
				this.textBoxMessage.Text = exception.ToString();
				this.Controls.Add(this.buttonDetailsCollapse);
				this.Controls.Add(this.buttonDetailsExpand);
				this.Controls.Add(this.buttonSave);
			}

			this.Controls.Add(this.buttonContinue);
			this.Controls.Add(this.buttonQuit);
			this.Controls.Add(this.textBoxMessage);
			
		}

        private string applicationTitle = string.Empty;
        private IWorkContext mainContext;
        private Exception exception;
        private System.ComponentModel.IContainer components;

        public ThreadExceptionDialog(IWorkContext workContext, Exception exception) : base(workContext,CreateWorkspace())
        {
            //initialize
            this.mainContext = workContext;
            // May be null; InitializeControl and the save handler check for it, OnLoad does not.
            this.exception	= exception;
			// Order matters: the designer sizes come before InitializeControl, which reads
			// buttonDetailsCollapse.Bounds.
			InitializeComponent();
			InitializeDesigner();
            InitializeControl();

			//view registration
			ViewID threadExceptionViewId = new ViewID(typeof(ThreadExceptionPage), new ViewContext("threadExceptionViewId"));
			// The page is created through the builder, which wires it to the presenter that OnLoad
			// then fills.
			base.WorkspaceRoot.ViewRegistration.Add( new PageBuilder<ThreadExceptionPage>(workContext,threadExceptionViewId,false),new ViewInfo());
			
			//get application text
			this.applicationTitle = mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Text;

        }

        private static WorkspaceBuilder CreateWorkspace()
        {
            // Unique context name keeps this dialog's workspace apart from other dialogs.
            return new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace),new ViewContext("threadExceptionDialog")),false,false);
        }

        /// <summary>
        /// Initialialization of the thread exception dialog box.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            //inicialize of the base class
            base.OnLoad(e);

            //get presenter
            Factory factory = mainContext.Services.GetService<Factory>(Service.Name.PresenterFactory);
            // The page's OnCreateView must already have created this presenter, or the factory may
            // return none and the message is skipped.
            IThreadExceptionPresenter presenter = factory.GetPresenter(Presenter.Name.ThreadException) as IThreadExceptionPresenter;
            if (presenter != null)
            {
                // Skipped when no exception was given, like InitializeControl and the save handler.
                if (this.exception != null)
                {
                    presenter.Message = this.exception.Message;
                }
            }
        }

        /// <summary>
		/// Function responding to the quit button in the dialog box - which quits the program.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonQuit_Click(object sender, EventArgs e)
		{
			// Read by the caller after the dialog closes to decide whether to exit the program.
			Program.QuitOnError = true;
		}

		/// <summary>
		/// Function responding to the details expand button in the dialog box - which shows the details text box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonDetailsExpand_Click(object sender, EventArgs e)
		{
			this.buttonDetailsExpand.Visible	= false;
			this.buttonDetailsExpand.TabStop	= false;

			this.buttonDetailsCollapse.Visible	= true;
			this.buttonDetailsCollapse.TabStop	= true;

			this.SetDetailsExpand();
		}

		/// <summary>
		/// Function responding to the details collapse button in the dialog box - which hides the details text box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonDetailsCollapse_Click(object sender, EventArgs e)
		{
			this.buttonDetailsCollapse.Visible	= false;
			this.buttonDetailsCollapse.TabStop	= false;

			this.buttonDetailsExpand.Visible	= true;
			this.buttonDetailsExpand.TabStop	= true;

			this.SetDetailsCollapse();
		}

		/// <summary>
		/// Function responding to the save button in the dialog box - which saves the error report.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.exception == null)
				{
					return;
				}
				
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = Properties.Resources.ErrorReportFileFilter;
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.FileName = Properties.Resources.ErrorReportFilename;
				// Starts in the user's documents folder.
				saveFileDialog.InitialDirectory = System.Environment.GetFolderPath( Environment.SpecialFolder.Personal );	
				if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}

				FileInfo fileInfo = new FileInfo(saveFileDialog.FileName);
				// The comparison ignores case, so an extension differing only in case is kept
				// as the user chose it.
				if (string.IsNullOrEmpty(fileInfo.Extension) == true || fileInfo.Extension.Equals(Properties.Resources.ErrorReportFileExtension, StringComparison.OrdinalIgnoreCase) == false)
				{
					saveFileDialog.FileName += Properties.Resources.ErrorReportFileExtension;
					fileInfo = new FileInfo(saveFileDialog.FileName);
				}

				// CreateText overwrites an existing file.
				using(StreamWriter	writer = fileInfo.CreateText())
				{
					writer.AutoFlush	= true;
					// Timestamp in the current culture's short formats, followed by the full
					// exception text.
					writer.WriteLine(DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString());
					writer.WriteLine(this.exception);
				}
			}
            catch (UnauthorizedAccessException)
            {
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(
					Properties.Resources.MessageUnauthorizedAccessException,
					this.applicationTitle,
					Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
					Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
            }
            catch (PathTooLongException)
            {
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(
					Properties.Resources.MessagePathTooLongException,
					this.applicationTitle,
					Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
					Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(
					ex.Message,
					this.applicationTitle,
					Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
					Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// The unmanaged code is released and optionally release the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only 
        /// unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializacion of the thread exception dialog box.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Text = "ThreadExceptionDialog";
        }

    }
}
