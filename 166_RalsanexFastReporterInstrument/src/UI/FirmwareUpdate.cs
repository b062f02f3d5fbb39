/*
 * Shows firmware update details for the device reached through the host and runs the update. On
 * load it checks for an internet connection, shows a spinner, and fetches the display name,
 * current and latest versions, and whether an update is possible from FirmwareUpdateOperations,
 * then fills the labels. Update opens a modal activity bar whose Shown handler runs the update and
 * relays state messages to it. On success the form closes with OK and a telemetry event is logged.
 * Cancel cancels the token shared with the fetch, and FormClosing disposes the operations object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Grpc.Core;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.Instrument.Classes;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.Instrument.Properties;

namespace Ralsanex.FastReporter.Instrument.UI
{
	internal sealed partial class FirmwareUpdate : BaseForm
	{
		readonly FirmwareUpdateOperations firmwareUpdateOperations;
		/// <summary>
		/// Only the details fetch receives this token. Both catch blocks in UpdateUI check it so
		/// that a fetch failing after Cancel shows no error dialog.
		/// </summary>
		readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
		readonly AutomationHostWrapper host;
		readonly ITelemetryClient telemetryClient;

		public FirmwareUpdate(AutomationHostWrapper host, ITelemetryClient telemetryClient)
		{
			this.InitializeComponent();
			// Mono closes a modal form as soon as a button sets its DialogResult, while the update's activity bar is still
			// up (and FormClosing disposes the update client): the update sets OK itself once it has succeeded.
			this.btnUpdate.DialogResult = DialogResult.None;
			this.firmwareUpdateOperations = new FirmwareUpdateOperations(host);
			this.circularProgress.IsRunning = true;
			this.host = host;
			this.telemetryClient = telemetryClient;
		}

		/// <summary>
		/// Passing true shows only the spinner and hides every detail label and the status icon;
		/// passing false does the reverse.
		/// </summary>
		void ShowHideProgressBar(bool isVisible)
		{
			this.lblDisplayNameCaption.Visible = !isVisible;
			this.lblDisplayNameValue.Visible = !isVisible;
			this.lblCurrentVersionCaption.Visible = !isVisible;
			this.lblCurrentVersionValue.Visible = !isVisible;
			this.lblLatestVersionCaption.Visible = !isVisible;
            this.lblLatestVersionValue.Visible = !isVisible;

			this.circularProgress.Visible = isVisible;

			this.pbIsUpdatePossible.Visible = !isVisible;
			this.lblIsUpdatePossible.Visible = !isVisible;
        }

        private void FirmwareUpdate_Load(object sender, EventArgs e) => this.UpdateUI();

        /// <summary>
        /// Both catch blocks handle failures of the await, so errors do not escape this async void
        /// method. Every failure path that is not a cancellation shows a dialog and then closes the
        /// form.
        /// </summary>
        async void UpdateUI()
        {
			this.ShowHideProgressBar(true);

			// This check runs before any call to the device, so with no connection the form closes
			// without contacting it.
			if (!Utilities.IsInternetConnectionAvailable())
			{
				this.circularProgress.Visible = false;

				new MessageDialog(Resources.NoConnection, Application.ProductName, $"{Resources.Message_NoConnectionLine1}\n{Resources.Message_NoConnectionLine2}", Ralsanex.FastReporter.Common.Properties.Resources.Ok, Ralsanex.FastReporter.Common.Properties.Resources.Ok).ShowDialog(this);            
				this.Close();

				return;
			}

			try
			{
                // Advanced stays disabled until the details have loaded. The error paths leave it
                // disabled because they close the form or return.
                this.btnAdvanced.Enabled = false;

                (string DisplayName, string CurrentVersion, string LatestVersion, bool IsUpdatePossible) = await this.firmwareUpdateOperations.GetFirmwareUpdateInformation(this.cancellationTokenSource.Token);

				this.lblDisplayNameValue.Text = DisplayName;
				this.lblCurrentVersionValue.Text = CurrentVersion;
				this.lblLatestVersionValue.Text = LatestVersion;

                this.btnUpdate.Enabled = IsUpdatePossible;
                this.lblIsUpdatePossible.Text = IsUpdatePossible ? Resources.Message_NewVersionAvailable : Resources.Message_SoftwareUpToDate;
                this.lblIsUpdatePossible.ForeColor = IsUpdatePossible ? Color.FromArgb(200, 0, 0) : Color.FromArgb(29, 158, 97);

                this.pbIsUpdatePossible.Image = IsUpdatePossible ? Resources.UpdatePossible : Resources.UpToDate;
                // Bottom-aligns the icon with the latest-version label. For example, label Top 80
                // and Height 15 give a bottom of 95, and an icon of Height 24 gets Top 71.
                this.pbIsUpdatePossible.Top = this.lblLatestVersionValue.Top + this.lblLatestVersionValue.Height - this.pbIsUpdatePossible.Height;
                // Centres the label on the icon with integer division. Continuing the example, a
                // label of Height 13 gets Top 71 + (24 - 13) / 2 = 76.
                this.lblIsUpdatePossible.Top = this.pbIsUpdatePossible.Top + (this.pbIsUpdatePossible.Height - this.lblIsUpdatePossible.Height) / 2;
                this.ShowHideProgressBar(false);
                this.btnAdvanced.Enabled = true;
            }
			catch (RpcException ex)
			{
				if (this.cancellationTokenSource.IsCancellationRequested)
					return;

				// A cancelled call is treated like a user cancel and closes nothing here.
				if (ex.StatusCode == StatusCode.Cancelled)
					return;

				this.circularProgress.Visible = false;

				// Unavailable gets the short disconnected message; any other gRPC status gets the
				// no-connection dialog.
				if (ex.Status.StatusCode == StatusCode.Unavailable)
					MessageBox.Show(this, Resources.Message_Disconnected, Resources.ErrorMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				else
					new MessageDialog(Resources.NoConnection, Resources.ErrorMessageHeader, $"{Resources.Message_NoConnectionLine1}\n{Resources.Message_NoConnectionLine2}", Ralsanex.FastReporter.Common.Properties.Resources.Ok, Ralsanex.FastReporter.Common.Properties.Resources.Ok).ShowDialog(this);

				this.Close();
			}
			catch (Exception)
			{
				if (this.cancellationTokenSource.IsCancellationRequested)
					return;

				this.circularProgress.Visible = false;
                new MessageDialog(Resources.NoConnection, Resources.ErrorMessageHeader, $"{Resources.Message_NoConnectionLine1}\n{Resources.Message_NoConnectionLine2}", Ralsanex.FastReporter.Common.Properties.Resources.Ok, Ralsanex.FastReporter.Common.Properties.Resources.Ok).ShowDialog(this);

                this.Close();
			}
		}

		void btnCancel_Click(object sender, EventArgs e) => this.cancellationTokenSource.Cancel();


		private void BtnAdvanced_Click(object sender, EventArgs e)
		{
            using AdvancedSettings aPG = new AdvancedSettings(this.host,this.telemetryClient);
            // The using disposes the settings dialog once it returns. If it returns OK, this form
            // also closes with OK.
            if (aPG.ShowDialog(this) == DialogResult.OK)
                DialogResult= DialogResult.OK;
        }

        /// <summary>
        /// Runs on every close path, including Cancel and the OK set after a successful update.
        /// </summary>
        void FirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e) => this.firmwareUpdateOperations.Dispose();

		/// <summary>
		/// ShowDialog blocks here until the Shown handler's finally closes the bar. Only after that
		/// is isSuccess, set inside the closure, read.
		/// </summary>
		void btnUpdate_Click(object sender, EventArgs e)
		{
			ActivityBar fwUpdate = new ActivityBar(Properties.Resources.Message_StartingSoftwareUpdate)
			{
				ProgressBarStyle = Contracts.BaseProgressBarStyle.Marquee,
				Text = Resources.Message_SoftwareUpdate,
				IsCancelSupported = false
			};

			// The handler is removed when the update ends, so a retry does not leave the disposed
			// bar of an earlier attempt attached to the operations object.
			EventHandler<string> onUpdateStateChanged = (_, message) => fwUpdate.SetMessageLine1 = message;
			this.firmwareUpdateOperations.OnUpdateStateChanged += onUpdateStateChanged;

			bool isSuccess = false;

			// Starting the update from Shown means the bar is already visible and modal while the
			// update is awaited.
			fwUpdate.Shown += async (_, _) =>
			{
				try
				{
					await this.firmwareUpdateOperations.StartFirmwareUpdate(null, null);
					LogTelemetryOperation("Normal Update");
                    isSuccess = true;
                }
                catch (RpcException ex)
				{
					string exMessage = Resources.Message_SoftwareUpdateFail;

					if (ex.Status.StatusCode == StatusCode.Unavailable)
						exMessage = Resources.Message_Disconnected;

					MessageBox.Show(this, exMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					// Only a success closes this form with OK; None on failure keeps the dialog open so
					// the user can retry.
					this.DialogResult = DialogResult.None;
				}
				catch (Exception ex)
				{
					string exMessage = ex.Message;

					// Messages with this prefix are replaced by the connection-error resource; any
					// other message is shown as it is.
					if (ex.Message.StartsWith("[Error Failure: ", StringComparison.Ordinal))
						exMessage = Resources.Message_Connection_Error;

					MessageBox.Show(this, exMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this.DialogResult = DialogResult.None;
				}
				finally
				{
					this.firmwareUpdateOperations.OnUpdateStateChanged -= onUpdateStateChanged;
					fwUpdate.Close();
					fwUpdate.Dispose();
				}
			};

			fwUpdate.ShowDialog(this);
			// The success message comes after the bar is gone, and only then does OK close this
			// form.
			if (isSuccess)
			{
				MessageBox.Show(this, Resources.Message_UpdateSuccess, Resources.ErrorMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.DialogResult = DialogResult.OK;
			}
        }

        /// <summary>
        /// The event is always named "Software Update" and the argument is stored under the fixed
        /// key "Normal Update". Device Type is added only when both host and its Model are
        /// non-null.
        /// </summary>
        private void LogTelemetryOperation(string updateOperatipn)
        {
            Dictionary<string, string> properties=new Dictionary<string, string>();
            string ModelName = host?.Model?.ToString();
            if (ModelName != null)
                properties["Device Type"] = ModelName;

            properties["Normal Update"] = updateOperatipn;
            telemetryClient.TrackEvent("Software Update", properties);
        }
    }
}
