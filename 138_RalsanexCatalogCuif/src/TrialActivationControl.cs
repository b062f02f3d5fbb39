/*
 * A WinForms control that is also its own presenter for a trial-activation dialog shown in a
 * client window. The host passes a SoftwareProduct through ClientWindow.Options.Tag. LoadModel
 * reads it, sets the texts and calls RefreshInformation, which either lists the status of up to
 * two trial-aware options or closes the window at once with Alternative1. The buttons set
 * ClientWindow.Result and close the window. The activation-keys button runs an external tool on a
 * worker task, then closes with Alternative2 or refreshes the status. LoadModel must run before
 * any handler, since every handler reads product.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Catalog.Cuif
{
	internal class TrialActivationControl : UserControl, IPresenterFactory, IClientWindowPresenter
	{
		#region Fields

		/// <summary>
		/// Assigned in LoadModel from the window options and null until then; every handler and
		/// RefreshInformation dereference it.
		/// </summary>
		private SoftwareProduct product;

		#endregion

		#region IPresenterFactory Implementation

		/// <summary>
		/// Returns this instance whatever the content, so the factory and the presenter are one
		/// object.
		/// </summary>
		public IPresenter CreatePresenter(object content)
		{
			return this;
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Meant to be read by the host after the window closes; it reports the checkbox state even
		/// when the checkbox was hidden for a mandatory trial.
		/// </summary>
		public bool DontDisplayMessageAgain
		{
			get { return chkNoDisplayAgain.Checked; }
		}

		#endregion

		#region IClientWindowPresenter Implementation

		public IClientWindow ClientWindow { get; set; }

		public void LoadModel()
		{
			// The as-cast gives null when Tag is not a SoftwareProduct, and the next line would
			// then throw NullReferenceException.
			product = ClientWindow.Options.Tag as SoftwareProduct;
			ClientWindow.Options.Title = string.Format("{0} {1}", product.ApplicationName, Properties.Resources.TrialActivation);

			lblInviteStart.Text = string.Format(Properties.Resources.TrialMsgFeaturesLocked, product.Trial.DurationInDays);
			chkNoDisplayAgain.Text = Properties.Resources.TrialCheckDontShowAgain;
			btnStartTrial.Text = Properties.Resources.TrialBtnStart;
			btnActivateOptionKeys.Text = Properties.Resources.TrialBtnActivateKeys;

			var trialAwareOptions = product.TrialAwareOptions;
			// Only two status labels exist: with one option the second label is hidden, with none
			// both are hidden, and options past the second are not shown.
			if (trialAwareOptions.Length > 0)
			{
				if (trialAwareOptions.Length == 1)
				{
					lblOption2.Text = string.Empty;
					lblOption2.Visible = false;
				}
			}
			else
			{
				lblOption1.Visible = false;
				lblOption2.Visible = false;
			}

			// May close the window straight away when no trial-aware option is left to activate.
			RefreshInformation();
		}

		public void Attach()
		{
			btnStartTrial.Click += OnButtonStartTrialClick;
			btnContinue.Click += OnButtonContinueClick;
			btnActivateOptionKeys.Click += OnButtonActivateOptionKeysClick;

			ClientWindow.WindowClosing += OnClientWindowClosing;
		}

		public void Detach()
		{
			btnStartTrial.Click -= OnButtonStartTrialClick;
			btnContinue.Click -= OnButtonContinueClick;
			btnActivateOptionKeys.Click -= OnButtonActivateOptionKeysClick;

			ClientWindow.WindowClosing -= OnClientWindowClosing;
		}

		/// <summary>
		/// The dialog has nothing to write back, so it reports success unconditionally.
		/// </summary>
		public bool UpdateModel()
		{
			return true;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			Win32Util.ShowCurrentWindow(this.ParentForm);

			// Copies the parent's background so the checkbox and group box match the hosting form.
			if (this.ParentForm != null)
			{
				chkNoDisplayAgain.BackColor = this.ParentForm.BackColor;
				gbxTrialActivation.BackColor = this.ParentForm.BackColor;
			}

			// The zone manager may be absent or disabled, in which case no initial focus zone is
			// activated.
			if (navigableZone.ZoneActivationManager != null && navigableZone.ZoneActivationManager.Enabled)
			{
				navigableZone.ZoneActivationManager.ActivateFirstZone();
			}
		}

		#endregion

		#region Public Constructors

		public TrialActivationControl()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Keeps the dialog open only while some trial-aware option is not activated without trial.
		/// Example: with two options where only the first has ActivatedNoTrial set, label one gets
		/// the purchased text, label two the disabled text, and the method returns. With no
		/// options, or all of them activated, it sets Alternative1 and closes.
		/// </summary>
		private void RefreshInformation()
		{
			var activationService = Context.Get<ISoftwareProductActivationService>();

			var trialAwareOptions = product.TrialAwareOptions;
			if (trialAwareOptions.Length > 0)
			{
				if (!activationService.AreAllTrialAwareOptionsActivatedNoTrial(product))
				{
					lblOption1.Text = (trialAwareOptions[0].ActivatedNoTrial)
						? string.Format(Properties.Resources.TrialOptionPurchasedStatus, trialAwareOptions[0].Name)
						: string.Format(Properties.Resources.TrialOptionDisabledStatus, trialAwareOptions[0].Name);
					
					if (trialAwareOptions.Length > 1)
					{
						lblOption2.Text = (trialAwareOptions[1].ActivatedNoTrial)
							? string.Format(Properties.Resources.TrialOptionPurchasedStatus, trialAwareOptions[1].Name)
							: string.Format(Properties.Resources.TrialOptionDisabledStatus, trialAwareOptions[1].Name);
					}

					btnStartTrial.Visible = true;
					// The keys button appears only when the tool file exists at the service's
					// path.
					btnActivateOptionKeys.Visible = File.Exists(activationService.OptionsActivationToolPath);

					// For a mandatory trial the bottom button reads Exit and the don't-show-again
					// checkbox is hidden; otherwise it reads Continue and the checkbox is shown.
					if (product.Trial.Mandatory)
					{
						lblInviteEnd.Text = string.Format(Properties.Resources.TrialActivationInviteBottom, Properties.Resources.TrialBtnExit);
						btnContinue.Text = Properties.Resources.TrialBtnExit;
						chkNoDisplayAgain.Visible = false;
					}
					else
					{
						lblInviteEnd.Text = string.Format(Properties.Resources.TrialActivationInviteBottom, Properties.Resources.TrialBtnContinue);
						btnContinue.Text = Properties.Resources.TrialBtnContinue;
						chkNoDisplayAgain.Visible = true;
					}

					// Returning here skips the close below, which is reached only when there is
					// nothing left to activate.
					return;
				}
			}

			ClientWindow.Result = WindowResult.Alternative1;
			ClientWindow.Close(false);
		}

		#endregion

		#region Event Handlers

		private void OnClientWindowClosing(object sender, WindowClosingEventArgs e)
		{
			// Fills in a result only when no button chose one, matching what the Continue button
			// would have set.
			if (e.ClientWindow.Result == WindowResult.None)
			{
				e.ClientWindow.Result = (product.Trial.Mandatory) ? WindowResult.No : WindowResult.Alternative1;
			}
		}

		private void OnButtonStartTrialClick(object sender, EventArgs e)
		{
			ClientWindow.Result = WindowResult.Yes;
			ClientWindow.Close(false);
		}

		private void OnButtonContinueClick(object sender, EventArgs e)
		{
			ClientWindow.Result = (product.Trial.Mandatory) ? WindowResult.No : WindowResult.Alternative1;
			ClientWindow.Close(false);
		}

		#region Activating Options

		private void OnButtonActivateOptionKeysClick(object sender, EventArgs e)
		{
			var toolPath = Context.Get<ISoftwareProductActivationService>().OptionsActivationToolPath;
			if (File.Exists(toolPath))
			{
				// When the client window is not a Form, nothing is disabled while the tool runs.
				var form = ClientWindow as Form;
				if (form != null)
				{
					// The dialog is disabled and no longer topmost while the tool runs;
					// OnOptionsActivationToolClosed undoes both.
					form.Enabled = false;
					form.TopMost = false;
				}

				var workerTaskService = Context.Get<IWorkerTaskService>();

				var workerTaskRunner = workerTaskService.CreateWorkerTaskRunner(false, false);
				
				var workerTask = workerTaskService.CreateWorkerTask(OnLaunchOptionsActivationTool, toolPath);
				workerTaskRunner.AddWorkerTask(workerTask);

				// With no progress window, Completed is the only signal that the tool has exited.
				workerTaskRunner.UseDefaultProgressWindow = false;
				workerTaskRunner.Completed += OnOptionsActivationToolClosed;
				workerTaskRunner.Run();
			}
		}

		private void OnLaunchOptionsActivationTool(WorkerTask task)
		{
			try
			{
				// Runs on the worker task, and WaitForExit blocks that worker until the tool
				// closes. Any exception is stored in task.Errors and not rethrown.
				var process = Process.Start(new ProcessStartInfo((string)task.Argument, string.Empty));
				process.WaitForExit();
			}
			catch (Exception ex)
			{
				task.Errors.Add(ex);
			}
		}

		private void OnOptionsActivationToolClosed(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Runs before RefreshInformation below queries activation status again.
			Context.Get<ISoftwareProductActivationService>().ClearLastKnownState(false);

			var containsModulesOption = false;
			// If any option is a Module, the dialog closes with Alternative2; otherwise the form
			// is restored and the status is re-read.
			foreach (var option in product.Options)
			{
				if (option.OptionType == SoftwareOptionType.Module)
				{
					containsModulesOption = true;
					break;
				}
			}

			if (containsModulesOption)
			{
				ClientWindow.Result = WindowResult.Alternative2;
				ClientWindow.Close(true);
			}
			else
			{
				var form = ClientWindow as Form;
				if (form != null)
				{
					// Restores TopMost from the window options, undoing the change made before the
					// tool was launched.
					form.TopMost = ClientWindow.Options.TopMost;
					form.Enabled = true;
				}

				// May itself close the window with Alternative1 if the tool activated every
				// trial-aware option.
				RefreshInformation();

				if (form != null)
				{
					Win32Util.ShowCurrentWindow(form);
				}
			}
		}

		#endregion

		#endregion

		#region Designer Related

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// lblOption1 and lblOption2 show the status of the first two trial-aware options.
		/// </summary>
		private Ralsanex.Kernos.Windows.Controls.XLabel lblOption2;
		private Ralsanex.Kernos.Windows.Controls.XLabel lblOption1;
		private Ralsanex.Kernos.Windows.Controls.XLabel lblInviteStart;
		private System.Windows.Forms.GroupBox gbxTrialActivation;
		private Ralsanex.Kernos.Windows.Controls.XLabel lblInviteEnd;
		private Ralsanex.Kernos.Windows.Controls.XCheckBox chkNoDisplayAgain;
		private Ralsanex.Kernos.Windows.Controls.XButton btnActivateOptionKeys;
		private Ralsanex.Kernos.Windows.Controls.XButton btnStartTrial;
		private Ralsanex.Kernos.Windows.Controls.XButton btnContinue;
		private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components held in the container are disposed here, and only on an
			// explicit Dispose.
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
			this.lblOption2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.lblOption1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.lblInviteStart = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.gbxTrialActivation = new System.Windows.Forms.GroupBox();
			this.lblInviteEnd = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.chkNoDisplayAgain = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
			this.btnActivateOptionKeys = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.btnStartTrial = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.btnContinue = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
			((System.ComponentModel.ISupportInitialize)(this.lblOption2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblOption1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInviteStart)).BeginInit();
			this.gbxTrialActivation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblInviteEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnActivateOptionKeys)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnStartTrial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnContinue)).BeginInit();
			this.navigableZone.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblOption2
			// 
			this.lblOption2.AutoSize = true;
			this.lblOption2.AvsRegistrationName = null;
			this.lblOption2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.lblOption2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblOption2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblOption2.Location = new System.Drawing.Point(6, 92);
			this.lblOption2.Name = "lblOption2";
			this.lblOption2.Size = new System.Drawing.Size(240, 14);
			this.lblOption2.TabIndex = 19;
			this.lblOption2.Text = "\'Option 2\' software option is not activated";
			// 
			// lblOption1
			// 
			this.lblOption1.AutoSize = true;
			this.lblOption1.AvsRegistrationName = null;
			this.lblOption1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.lblOption1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblOption1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblOption1.Location = new System.Drawing.Point(6, 69);
			this.lblOption1.Name = "lblOption1";
			this.lblOption1.Size = new System.Drawing.Size(240, 14);
			this.lblOption1.TabIndex = 17;
			this.lblOption1.Text = "\'Option 1\' software option is not activated";
			// 
			// lblInviteStart
			// 
			this.lblInviteStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblInviteStart.AvsRegistrationName = null;
			this.lblInviteStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.lblInviteStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblInviteStart.Location = new System.Drawing.Point(6, 18);
			this.lblInviteStart.Name = "lblInviteStart";
			this.lblInviteStart.Size = new System.Drawing.Size(454, 45);
			this.lblInviteStart.TabIndex = 1;
			this.lblInviteStart.UseCompatibleTextRendering = true;
			// 
			// gbxTrialActivation
			// 
			this.gbxTrialActivation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbxTrialActivation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.gbxTrialActivation.Controls.Add(this.lblOption2);
			this.gbxTrialActivation.Controls.Add(this.lblOption1);
			this.gbxTrialActivation.Controls.Add(this.lblInviteEnd);
			this.gbxTrialActivation.Controls.Add(this.lblInviteStart);
			this.gbxTrialActivation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbxTrialActivation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.gbxTrialActivation.Location = new System.Drawing.Point(16, 12);
			this.gbxTrialActivation.Name = "gbxTrialActivation";
			this.gbxTrialActivation.Size = new System.Drawing.Size(466, 186);
			this.gbxTrialActivation.TabIndex = 6;
			this.gbxTrialActivation.TabStop = false;
			// 
			// lblInviteEnd
			// 
			this.lblInviteEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblInviteEnd.AvsRegistrationName = null;
			this.lblInviteEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.lblInviteEnd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblInviteEnd.Location = new System.Drawing.Point(6, 123);
			this.lblInviteEnd.Name = "lblInviteEnd";
			this.lblInviteEnd.Size = new System.Drawing.Size(454, 56);
			this.lblInviteEnd.TabIndex = 0;
			this.lblInviteEnd.UseCompatibleTextRendering = true;
			// 
			// chkNoDisplayAgain
			// 
			this.chkNoDisplayAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkNoDisplayAgain.AvsRegistrationName = null;
			this.chkNoDisplayAgain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.chkNoDisplayAgain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.chkNoDisplayAgain.Location = new System.Drawing.Point(16, 209);
			this.chkNoDisplayAgain.Margin = new System.Windows.Forms.Padding(0);
			this.chkNoDisplayAgain.Name = "chkNoDisplayAgain";
			this.chkNoDisplayAgain.PaintSelection = false;
			this.chkNoDisplayAgain.Size = new System.Drawing.Size(451, 20);
			this.chkNoDisplayAgain.TabIndex = 8;
			this.chkNoDisplayAgain.Text = "Don\'t display this message again.";
			this.chkNoDisplayAgain.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.chkNoDisplayAgain.UseVisualStyleBackColor = false;
			// 
			// btnActivateOptionKeys
			// 
			this.btnActivateOptionKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnActivateOptionKeys.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.btnActivateOptionKeys.AnimationFrameDuration = 100;
			this.btnActivateOptionKeys.AnimationOnClick = false;
			this.btnActivateOptionKeys.AvsRegistrationName = null;
			this.btnActivateOptionKeys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.btnActivateOptionKeys.Location = new System.Drawing.Point(16, 242);
			this.btnActivateOptionKeys.Name = "btnActivateOptionKeys";
			this.btnActivateOptionKeys.NumberOfAnimationFrames = 10;
			this.btnActivateOptionKeys.RepeatKeyboardClick = false;
			this.btnActivateOptionKeys.RepeatMouseClick = false;
			this.btnActivateOptionKeys.Size = new System.Drawing.Size(218, 36);
			this.btnActivateOptionKeys.TabIndex = 7;
			// 
			// btnStartTrial
			// 
			this.btnStartTrial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStartTrial.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.btnStartTrial.AnimationFrameDuration = 100;
			this.btnStartTrial.AnimationOnClick = false;
			this.btnStartTrial.AvsRegistrationName = null;
			this.btnStartTrial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnStartTrial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.btnStartTrial.Location = new System.Drawing.Point(240, 242);
			this.btnStartTrial.Name = "btnStartTrial";
			this.btnStartTrial.NumberOfAnimationFrames = 10;
			this.btnStartTrial.RepeatKeyboardClick = false;
			this.btnStartTrial.RepeatMouseClick = false;
			this.btnStartTrial.Size = new System.Drawing.Size(118, 36);
			this.btnStartTrial.TabIndex = 9;
			this.btnStartTrial.UseVisualStyleBackColor = true;
			// 
			// btnContinue
			// 
			this.btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnContinue.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.btnContinue.AnimationFrameDuration = 100;
			this.btnContinue.AnimationOnClick = false;
			this.btnContinue.AvsRegistrationName = null;
			this.btnContinue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnContinue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.btnContinue.Location = new System.Drawing.Point(364, 242);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.NumberOfAnimationFrames = 10;
			this.btnContinue.RepeatKeyboardClick = false;
			this.btnContinue.RepeatMouseClick = false;
			this.btnContinue.Size = new System.Drawing.Size(118, 36);
			this.btnContinue.TabIndex = 10;
			this.btnContinue.UseVisualStyleBackColor = true;
			// 
			// navigableZone
			// 
			this.navigableZone.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.navigableZone.Controls.Add(this.chkNoDisplayAgain);
			this.navigableZone.Controls.Add(this.btnContinue);
			this.navigableZone.Controls.Add(this.btnStartTrial);
			this.navigableZone.Controls.Add(this.btnActivateOptionKeys);
			this.navigableZone.DisableProcessDialogKey = false;
			this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
			this.navigableZone.Location = new System.Drawing.Point(0, 0);
			this.navigableZone.Name = "navigableZone";
			this.navigableZone.Size = new System.Drawing.Size(500, 290);
			this.navigableZone.SupportDownKeyNavigation = false;
			this.navigableZone.SupportLeftKeyNavigation = false;
			this.navigableZone.SupportRightKeyNavigation = false;
			this.navigableZone.SupportUpKeyNavigation = false;
			this.navigableZone.TabIndex = 5;
			this.navigableZone.ZoneNavigationEnabled = false;
			// 
			// TrialActivationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbxTrialActivation);
			this.Controls.Add(this.navigableZone);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "TrialActivationControl";
			this.Size = new System.Drawing.Size(500, 290);
			((System.ComponentModel.ISupportInitialize)(this.lblOption2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblOption1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInviteStart)).EndInit();
			this.gbxTrialActivation.ResumeLayout(false);
			this.gbxTrialActivation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblInviteEnd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnActivateOptionKeys)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnStartTrial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnContinue)).EndInit();
			this.navigableZone.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
}
