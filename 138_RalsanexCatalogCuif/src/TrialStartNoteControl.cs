using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Catalog;
using Ralsanex.Catalog.Cuif.Properties;

using System.Drawing;
using System.ComponentModel.Design;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary> User control that allows a user to continue a trial or start a new one. </summary>
	internal class TrialStartNoteControl : UserControl, IPresenterFactory, IClientWindowPresenter, IPresenter
	{
		/// <summary> Creates a new instance of this client window presenter. </summary>
		/// <remarks> This method is required by the <see cref="IPresenterFactory"/> interface. </remarks>
		/// <param name="content"> Not used. </param>
		/// <returns> Returns a newly created instance of this client window presenter. </returns>
		public IPresenter CreatePresenter(object content)
		{
			// The same instance is always returned, and content is ignored.
			return this;
		}

		/// <summary> Gets or sets a reference to the client window in which the user control is hosted in. </summary>
		public IClientWindow ClientWindow { get; set; }

		/// <summary> Loads the client window's layout. </summary>
		public void LoadModel()
		{
			// Extract values from tag and assign to local variable:
			product = ClientWindow.Options.Tag as SoftwareProduct;

			// Set up the UI and populate the UI with default values:
			ClientWindow.Options.Title = string.Format("{0} {1}", product.ApplicationName, Resources.TrialStartNoteTitle);
			pbInfo.AutoScalingImage = new ScaledImages(PlatformDependentResources.TrialWarning, PlatformDependentResources125.TrialWarning, null, null);
			btnRefresh.Text = Resources.TrialBtnRefresh;
			btnStartTrial.Text = Resources.TrialBtnStart;
			btnActivateOptionKeys.Text = Resources.TrialBtnActivateKeys;
			lblEndDate.Text = Resources.TrialStartNoteEndDate + Resources.SymbolColon;
			lblStartDate.Text = Resources.TrialStartNoteStartDate + Resources.SymbolColon;
			lblAboutToStart.Text = string.Format(Resources.TrialStartNoteStart, product.ApplicationName);
			lblInfo.Text = Resources.TrialStartNoteWarning;

			// Compute the trial dates:
			UpdateTrialDateTimes();

			// Update the information displayed:
			RefreshInformation(true);
		}

		/// <summary> Attaches all required event handlers during initialization. </summary>
		public void Attach()
		{
			// Detach must remove exactly these handlers, or a closed page would keep reacting to
			// the window and buttons.
			ClientWindow.WindowClosing += OnClientWindowClosing;
			btnRefresh.Click += OnRefreshButtonClick;
			btnContinue.Click += OnContinueButtonClick;
			btnStartTrial.Click += OnStartTrialButtonClick;
			btnActivateOptionKeys.Click += OnActivateOptionKeysButtonClick;
		}

		/// <summary> Detaches all required event handlers on de-initialization. </summary>
		public void Detach()
		{
			ClientWindow.WindowClosing -= OnClientWindowClosing;
			btnRefresh.Click -= OnRefreshButtonClick;
			btnContinue.Click -= OnContinueButtonClick;
			btnStartTrial.Click -= OnStartTrialButtonClick;
			btnActivateOptionKeys.Click -= OnActivateOptionKeysButtonClick;
		}

		/// <summary> Updates the relevant client window's properties to reflect the new layout. </summary>
		/// <returns> 
		///   Returns <see langword="false"/> to specify that presenter was not able to update its window's properties. This will
		///   cancel the window closing operation. Otherwise <see langword="true"/>.
		/// </returns>
		public bool UpdateModel()
		{
			// This always returns true, so this page never blocks a window close here.
			return true;
		}

		/// <summary> Raises the Load event. </summary>
		/// <param name="e"> An EventArgs that contains the event data. </param>
		protected override void OnLoad(EventArgs e)
		{
			// Call base method first:
			base.OnLoad(e);

			// Show the window:
			Win32Util.ShowCurrentWindow(ParentForm);

			// Align the values:
			int left = ComputeControlLeftPosition(lblEndDate, lblStartDate, 5);
			// Both value labels start 5 px right of the wider caption label. With the designer
			// sizes, the start label is 15 + 91 = 106, giving 111 before DpiScaling.DownscaleX.
			// The labels are chosen by Width, which assumes both captions share one left edge.
			lblEndDateValue.Location = new System.Drawing.Point(left, lblEndDate.Location.Y);
			lblStartDateValue.Location = new System.Drawing.Point(left, lblStartDate.Location.Y);

			// Focus the zone at its first item if navigation is enabled:
			if (navigableZone.ZoneActivationManager != null && navigableZone.IsNavigationEnabled)
			{
				// The designer sets ZoneNavigationEnabled to false, so this runs only when that is
				// changed at run time.
				navigableZone.ZoneActivationManager.ActivateFirstZone();
			}
		}

		/// <summary> Updates the trial start and end dates displayed, based on the product's trial duration. </summary>
		private void UpdateTrialDateTimes()
		{
			// Compute the start and end of the trial:
			DateTime start = DateTime.Now;
			// Start is local time now. With a 30-day trial started on 10/10 the end shows 11/9,
			// and the time of day is dropped by the short-date format.
			DateTime end = start.AddDays(product.Trial.DurationInDays);

			// Update the labels values:
			lblStartDateValue.Text = DateTimeHelper.GetShortDateToString(start);
			lblEndDateValue.Text = DateTimeHelper.GetShortDateToString(end);
		}

		/// <summary>
		///     Updates the visibility and text of the buttons, or closes the window when all trial aware options are activated.
		/// </summary>
		private void RefreshInformation(bool firstTime)
		{
			// Determine whether to cancel the trial:
			ISoftwareProductActivationService service = Context.Get<ISoftwareProductActivationService>();
			// cancel is true while some trial-aware option still lacks a non-trial activation, so
			// the trial is still needed. On the first call the page always stays open, even when
			// nothing is missing.
			bool cancel = !service.AreAllTrialAwareOptionsActivatedNoTrial(product);
			if (!cancel && !firstTime)
			{
				// Just skip this UI, since everything is about right:
				ClientWindow.Result = WindowResult.NoActionRequired;
				// Reached only on later refreshes after the activation tool has run, once every
				// trial-aware option is activated, so this page has nothing left to offer.
				ClientWindow.Close(false);
				return;
			}

			// Hide/show the Start trial button if the user has activated all options already:
			btnStartTrial.Visible = cancel;
			// The tool's file is checked again on each refresh, so the button hides if the tool is
			// missing at that moment.
			btnActivateOptionKeys.Visible = cancel && File.Exists(service.OptionsActivationToolPath);
			// The button reads Exit only when the trial is still needed and mandatory, matching
			// the Cancel result that OnContinueButtonClick then sets.
			btnContinue.Text = (cancel && product.Trial.Mandatory) ? Resources.TrialBtnExit : Resources.TrialBtnContinue;
		}

		/// <summary> Occurs right before the client window is about to close. </summary>
		/// <param name="sender"> The client window which is about to close. </param>
		/// <param name="e"> Event arguments containing the client window and the way the window is about to close. </param>
		private void OnClientWindowClosing(object sender, WindowClosingEventArgs e)
		{
			// If the client window is closed using the standard window Close button, prevent application from running:
			if (e.ClientWindow.Result == WindowResult.Unknown)
			{
				// Closing with the window's own Close button leaves Result at Unknown. A mandatory
				// trial then maps to Cancel, the same as the Continue/Exit button.
				e.ClientWindow.Result = product.Trial.Mandatory ? WindowResult.Cancel : WindowResult.NoActionRequired;
			}
		}

		/// <summary> Occurs when Refresh button is clicked. </summary>
		/// <param name="sender"> The button which sent this event. </param>
		/// <param name="e"> Event arguments. </param>
		private void OnRefreshButtonClick(object sender, EventArgs e)
		{
			// Refresh recomputes the dates from the current time but does not re-check the
			// activation state.
			UpdateTrialDateTimes();
		}

		/// <summary> Occurs when Start trial button is clicked. </summary>
		/// <param name="sender"> The button which sent this event. </param>
		/// <param name="e"> Event arguments. </param>
		private void OnStartTrialButtonClick(object sender, EventArgs e)
		{
			// Set the result code and exit the window:
			ClientWindow.Result = WindowResult.Next;
			ClientWindow.Close(false);
		}

		/// <summary> Occurs when Continue button is clicked. </summary>
		/// <param name="sender"> The button which sent this event. </param>
		/// <param name="e"> Event arguments. </param>
		private void OnContinueButtonClick(object sender, EventArgs e)
		{
			// Set the result code and exit the window:
			ClientWindow.Result = product.Trial.Mandatory ? WindowResult.Cancel : WindowResult.NoActionRequired;
			// The Start trial button closes with false and Continue/Exit closes with true. Keep
			// each argument with its result code.
			ClientWindow.Close(true);
		}

		/// <summary> Occurs when Activate option keys button is clicked. </summary>
		/// <param name="sender"> The button which sent this event. </param>
		/// <param name="e"> Event arguments. </param>
		private void OnActivateOptionKeysButtonClick(object sender, EventArgs e)
		{
			// Check to make sure the tool is actually there:
			string toolPath = Context.Get<ISoftwareProductActivationService>().OptionsActivationToolPath;
			if (File.Exists(toolPath))
			{
				// Disable this client window for a while:
				Form form = ClientWindow as Form;
				if (form != null)
				{
					// The window is disabled and TopMost is dropped so the external tool can come
					// to the front and the page takes no input meanwhile.
					form.Enabled = false;
					form.TopMost = false;
				}

				// Instantiate the runner and tasks:
				IWorkerTaskService service = Context.Get<IWorkerTaskService>();
				WorkerTaskRunner runner = service.CreateWorkerTaskRunner(false, false);
				// The tool path travels as the task argument and is cast back to a string in
				// OnLaunchOptionsActivationTool.
				WorkerTask activateTask = service.CreateWorkerTask(OnLaunchOptionsActivationTool, toolPath, 1);

				// Construct the worker task runner:
				runner.AddWorkerTask(activateTask);
				runner.UseDefaultProgressWindow = false;
				// The completion handler re-enables the window, so the form stays disabled if the
				// runner never raises Completed.
				runner.Completed += OnOptionsActivationToolClosed;

				// Start processing:
				runner.Run();
			}
		}

		/// <summary> Runs the options activation tool and waits for it to exit. </summary>
		/// <param name="task"> The task carrying the path of the options activation tool. </param>
		private void OnLaunchOptionsActivationTool(WorkerTask task)
		{
			// Let the User run this window and wait for it to finish:
			try
			{
				// WaitForExit blocks the worker until the tool exits, so Completed fires only
				// after the user closes it. A failure to start, including a null Process, is added
				// to task.Errors instead of being thrown.
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo((string) task.Argument, string.Empty)).WaitForExit();
			}
			catch (Exception e)
			{
				task.Errors.Add(e);
			}

		}

		/// <summary> Occurs when the user is finished with the activation tool and the worker thread has completed. </summary>
		private void OnOptionsActivationToolClosed(object sender, RunWorkerCompletedEventArgs e)
		{
			// Clean the last known state:
			Context.Get<ISoftwareProductActivationService>().ClearLastKnownState(false);

			// Did we have a security vialation?
			bool securityViolation = false;

			// See if we have any option which was denied due to a security violation:
			foreach (SoftwareOption option in product.Options)
			{
				// Check against:
				if (option.OptionType == SoftwareOptionType.DeniedDueToSecurityViolation)
				{
					// Wait to do action:
					securityViolation = true;

					// Stop looking ...
					break;
				}
			}

			// Stop now?
			if (securityViolation)
			{
				// Exit the dialog and restart the activation wizard:
				ClientWindow.Result = WindowResult.ModeChanged;
				// A single option denied for a security violation is enough to leave this page
				// with ModeChanged.
				ClientWindow.Close(true);
				return;
			}
			// Process alternative ...
			else
			{
				// Re-enable the client window:
				Form form = ClientWindow as Form;
				if (form != null)
				{
					// TopMost is restored from the window options, not from the value it had
					// before the tool ran.
					form.TopMost = ClientWindow.Options.TopMost;
					form.Enabled = true;
				}

				// Refresh the information:
				RefreshInformation(false);

				// Show the window:
				if (form != null)
				{
					Win32Util.ShowCurrentWindow(form);
				}
			}
		}

		/// <summary> Compares the two controls and tells 'how much' the control can move along its positions axis to the left. </summary>
		/// <param name="control"> The control to compare to. </param>
		/// <param name="controlCompareTo"> The control with which to compare. </param>
		/// <param name="offset"> The offset added to the right edge of the wider control. </param>
		private int ComputeControlLeftPosition(Control control, Control controlCompareTo, int offset)
		{
			// Return the computed left:
			return DpiScaling.DownscaleX((control.Width >= controlCompareTo.Width ? control.Right + offset : controlCompareTo.Right + offset));
		}
		/// <summary> Creates a new user control instance. </summary>
		public TrialStartNoteControl()
		{
			// Load/initialize UI:
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblEndDateValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.lblEndDate = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.lblStartDateValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.lblStartDate = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.lblInfo = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
			this.gbxInfo = new System.Windows.Forms.GroupBox();
			this.pbInfo = new Ralsanex.Kernos.Windows.Controls.XPictureBox();
			this.lblAboutToStart = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.btnRefresh = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.btnContinue = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.btnStartTrial = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.btnActivateOptionKeys = new Ralsanex.Kernos.Windows.Controls.XButton();
			((System.ComponentModel.ISupportInitialize)(this.lblEndDateValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblEndDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStartDateValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStartDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInfo)).BeginInit();
			this.navigableZone.SuspendLayout();
			this.gbxInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblAboutToStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnContinue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnStartTrial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnActivateOptionKeys)).BeginInit();
			this.SuspendLayout();
			// 
			// lblEndDateValue
			// 
			this.lblEndDateValue.AutoSize = true;
			this.lblEndDateValue.AvsRegistrationName = null;
			this.lblEndDateValue.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.lblEndDateValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEndDateValue.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.lblEndDateValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblEndDateValue.Location = new System.Drawing.Point(132, 56);
			this.lblEndDateValue.Name = "lblEndDateValue";
			this.lblEndDateValue.Size = new System.Drawing.Size(85, 14);
			this.lblEndDateValue.TabIndex = 29;
			this.lblEndDateValue.Text = "10/11/2012";
			// 
			// lblEndDate
			// 
			this.lblEndDate.AutoSize = true;
			this.lblEndDate.AvsRegistrationName = null;
			this.lblEndDate.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.lblEndDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblEndDate.Location = new System.Drawing.Point(15, 56);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(87, 14);
			this.lblEndDate.TabIndex = 28;
			this.lblEndDate.Text = "Trial end date:";
			// 
			// lblStartDateValue
			// 
			this.lblStartDateValue.AutoSize = true;
			this.lblStartDateValue.AvsRegistrationName = null;
			this.lblStartDateValue.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.lblStartDateValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStartDateValue.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.lblStartDateValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStartDateValue.Location = new System.Drawing.Point(132, 37);
			this.lblStartDateValue.Name = "lblStartDateValue";
			this.lblStartDateValue.Size = new System.Drawing.Size(85, 14);
			this.lblStartDateValue.TabIndex = 27;
			this.lblStartDateValue.Text = "10/10/2012";
			// 
			// lblStartDate
			// 
			this.lblStartDate.AutoSize = true;
			this.lblStartDate.AvsRegistrationName = null;
			this.lblStartDate.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.lblStartDate.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.lblStartDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStartDate.Location = new System.Drawing.Point(15, 37);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Size = new System.Drawing.Size(91, 14);
			this.lblStartDate.TabIndex = 26;
			this.lblStartDate.Text = "Trial start date:";
			// 
			// lblInfo
			// 
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblInfo.AvsRegistrationName = null;
			this.lblInfo.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.lblInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblInfo.Location = new System.Drawing.Point(44, 18);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(416, 44);
			this.lblInfo.TabIndex = 10;
			this.lblInfo.Text = "Please make sure your system date/time is valid. Changing your system date/time m" +
    "ay affect your trial period.";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// navigableZone
			// 
			this.navigableZone.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.navigableZone.Controls.Add(this.lblEndDateValue);
			this.navigableZone.Controls.Add(this.lblEndDate);
			this.navigableZone.Controls.Add(this.lblStartDateValue);
			this.navigableZone.Controls.Add(this.lblStartDate);
			this.navigableZone.Controls.Add(this.gbxInfo);
			this.navigableZone.Controls.Add(this.lblAboutToStart);
			this.navigableZone.Controls.Add(this.btnRefresh);
			this.navigableZone.Controls.Add(this.btnContinue);
			this.navigableZone.Controls.Add(this.btnStartTrial);
			this.navigableZone.Controls.Add(this.btnActivateOptionKeys);
			this.navigableZone.DisableProcessDialogKey = false;
			this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
			this.navigableZone.Location = new System.Drawing.Point(0, 0);
			this.navigableZone.Name = "navigableZone";
			this.navigableZone.Size = new System.Drawing.Size(500, 210);
			this.navigableZone.SupportDownKeyNavigation = false;
			this.navigableZone.SupportLeftKeyNavigation = false;
			this.navigableZone.SupportRightKeyNavigation = false;
			this.navigableZone.SupportUpKeyNavigation = false;
			this.navigableZone.TabIndex = 19;
			this.navigableZone.ZoneNavigationEnabled = false;
			// 
			// gbxInfo
			// 
			this.gbxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbxInfo.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.gbxInfo.Controls.Add(this.lblInfo);
			this.gbxInfo.Controls.Add(this.pbInfo);
			this.gbxInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbxInfo.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.gbxInfo.Location = new System.Drawing.Point(16, 75);
			this.gbxInfo.Name = "gbxInfo";
			this.gbxInfo.Size = new System.Drawing.Size(466, 74);
			this.gbxInfo.TabIndex = 20;
			this.gbxInfo.TabStop = false;
			// 
			// pbInfo
			// 
			this.pbInfo.BackColor = System.Drawing.Color.Transparent;
			this.pbInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbInfo.InitialImage = null;
			this.pbInfo.Location = new System.Drawing.Point(6, 24);
			this.pbInfo.Name = "pbInfo";
			this.pbInfo.Size = new System.Drawing.Size(32, 32);
			this.pbInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbInfo.TabIndex = 3;
			this.pbInfo.TabStop = false;
			// 
			// lblAboutToStart
			// 
			this.lblAboutToStart.AutoSize = true;
			this.lblAboutToStart.AvsRegistrationName = null;
			this.lblAboutToStart.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.lblAboutToStart.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblAboutToStart.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.lblAboutToStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAboutToStart.Location = new System.Drawing.Point(12, 9);
			this.lblAboutToStart.Name = "lblAboutToStart";
			this.lblAboutToStart.Size = new System.Drawing.Size(253, 14);
			this.lblAboutToStart.TabIndex = 25;
			this.lblAboutToStart.Text = "You are about to start your trial of {0}.";
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
			this.btnRefresh.AnimationFrameDuration = 100;
			this.btnRefresh.AnimationOnClick = false;
			this.btnRefresh.AvsRegistrationName = null;
			this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRefresh.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.btnRefresh.Location = new System.Drawing.Point(364, 37);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.NumberOfAnimationFrames = 10;
			this.btnRefresh.RepeatKeyboardClick = false;
			this.btnRefresh.RepeatMouseClick = false;
			this.btnRefresh.Size = new System.Drawing.Size(118, 33);
			this.btnRefresh.TabIndex = 21;
			this.btnRefresh.UseVisualStyleBackColor = true;
			// 
			// btnContinue
			// 
			this.btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnContinue.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
			this.btnContinue.AnimationFrameDuration = 100;
			this.btnContinue.AnimationOnClick = false;
			this.btnContinue.AvsRegistrationName = null;
			this.btnContinue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnContinue.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.btnContinue.Location = new System.Drawing.Point(364, 162);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.NumberOfAnimationFrames = 10;
			this.btnContinue.RepeatKeyboardClick = false;
			this.btnContinue.RepeatMouseClick = false;
			this.btnContinue.Size = new System.Drawing.Size(118, 36);
			this.btnContinue.TabIndex = 24;
			this.btnContinue.UseVisualStyleBackColor = true;
			// 
			// btnStartTrial
			// 
			this.btnStartTrial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStartTrial.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
			this.btnStartTrial.AnimationFrameDuration = 100;
			this.btnStartTrial.AnimationOnClick = false;
			this.btnStartTrial.AvsRegistrationName = null;
			this.btnStartTrial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnStartTrial.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.btnStartTrial.Location = new System.Drawing.Point(240, 162);
			this.btnStartTrial.Name = "btnStartTrial";
			this.btnStartTrial.NumberOfAnimationFrames = 10;
			this.btnStartTrial.RepeatKeyboardClick = false;
			this.btnStartTrial.RepeatMouseClick = false;
			this.btnStartTrial.Size = new System.Drawing.Size(118, 36);
			this.btnStartTrial.TabIndex = 23;
			this.btnStartTrial.UseVisualStyleBackColor = true;
			// 
			// btnActivateOptionKeys
			// 
			this.btnActivateOptionKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnActivateOptionKeys.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
			this.btnActivateOptionKeys.AnimationFrameDuration = 100;
			this.btnActivateOptionKeys.AnimationOnClick = false;
			this.btnActivateOptionKeys.AvsRegistrationName = null;
			this.btnActivateOptionKeys.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.btnActivateOptionKeys.Location = new System.Drawing.Point(16, 162);
			this.btnActivateOptionKeys.Name = "btnActivateOptionKeys";
			this.btnActivateOptionKeys.NumberOfAnimationFrames = 10;
			this.btnActivateOptionKeys.RepeatKeyboardClick = false;
			this.btnActivateOptionKeys.RepeatMouseClick = false;
			this.btnActivateOptionKeys.Size = new System.Drawing.Size(218, 36);
			this.btnActivateOptionKeys.TabIndex = 22;
			// 
			// TrialStartNoteControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.navigableZone);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "TrialStartNoteControl";
			this.Size = new System.Drawing.Size(500, 210);
			((System.ComponentModel.ISupportInitialize)(this.lblEndDateValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblEndDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStartDateValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStartDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInfo)).EndInit();
			this.navigableZone.ResumeLayout(false);
			this.navigableZone.PerformLayout();
			this.gbxInfo.ResumeLayout(false);
			this.gbxInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblAboutToStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnContinue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnStartTrial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnActivateOptionKeys)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region IPresenter member implementations

		/// <summary> Validates client window input. If input is invalid the presenter should cancel the window close. </summary>
		/// <remarks>
		///     This implementation calls the <see cref="Control.Validate()"/> method of this presenter, to ensure proper validation of controls
		///     hosted on the client window's content pane.
		/// </remarks>
		/// <returns>
		///     Returns a value indicating whether this presenter was able to successfully validate whatever input it should be 
		///     validating, as a Boolean value. If it returns <see langword="false"/>, the window closing operation will be cancelled.
		///     If <see langword="true"/>, the window close operation will not be affected by this presenter.
		/// </returns>
		bool IPresenter.Validate()
		{
			return this.Validate();
		}

		#endregion

		/// <summary>
		/// This is set in LoadModel from the window options' Tag, and every handler reads it, so
		/// LoadModel must run before Attach takes effect.
		/// </summary>
		private SoftwareProduct product;
		private IContainer components;

		private XLabel lblEndDateValue;
		private XLabel lblEndDate;
		private XLabel lblStartDateValue;
		private XLabel lblStartDate;
		private XLabel lblInfo;
		private NavigableZone navigableZone;
		private System.Windows.Forms.GroupBox gbxInfo;
		private XPictureBox pbInfo;
		private XButton btnRefresh;
		private XButton btnActivateOptionKeys;
		private XButton btnStartTrial;
		private XButton btnContinue;
		private XLabel lblAboutToStart;
	}
}
