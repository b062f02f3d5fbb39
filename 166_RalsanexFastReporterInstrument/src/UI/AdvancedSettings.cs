/*
 * Runs a modal dialog where the user picks one of three firmware update modes (standard, a numeric
 * update ID, or an image file) and then starts that update behind a marquee activity bar. The OK
 * handler attaches an async handler to the activity bar's Shown event, so the update starts only
 * after the bar is on screen. The bar closes itself in a finally block, which returns control to
 * the OK handler. A local flag set inside that async handler decides whether a success message
 * follows. Failures become user-facing messages through two handlers: one reads the gRPC status
 * code, the other matches the exception's message text. Radio button changes enable the active
 * mode's inputs and clear the inputs of the other modes.
 */
using Ralsanex.FastReporter.Instrument.Classes;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.Instrument.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Instrument.UI
{
    /// <summary>
    /// Advanced software update settings dialog window.
    /// </summary>
    internal sealed class AdvancedSettings : Common.UI.Controls.BaseForm
    {
        /// <summary>
        /// Built from the host in the constructor; the OK handler calls StartFirmwareUpdate on it
        /// and listens to its state-change messages.
        /// </summary>
        private readonly FirmwareUpdateOperations firmwareUpdateOperations;
        private readonly AutomationHostWrapper automationHostWrapper;
        private readonly ContractLayer.ITelemetryClient telemetryClient;
        private IContainer components;
        private Panel panel1;
        private Button btnCancel;
        private Button btnOk;
        private RadioButton rdoStandard;
        private RadioButton rdoUpdateId;
        private TextBox textUpdateId;
        private RadioButton rdoImageFileUpdate;
        private TextBox textFilePath;
        private Button btnOpen;
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedSettings" /> class.
        /// </summary>
        /// <param name="host">DorleRex automation host service wrapper.</param>
        /// <param name="telemetryClient">Telemetry client.</param>
        internal AdvancedSettings(AutomationHostWrapper host, ContractLayer.ITelemetryClient telemetryClient)
        {
            InitializeComponent();
            this.firmwareUpdateOperations = new FirmwareUpdateOperations(host);
            this.telemetryClient = telemetryClient;
            this.automationHostWrapper = host;
        }

        /// <summary>
        /// Handles the Load event of the AdvancedSettings control.
        /// </summary>
        private void AdvancedSettings_Load(object sender, EventArgs e)
        {
            // Checking this button raises its CheckedChanged event, which calls EnableDisable, so
            // both text boxes start disabled and empty.
            rdoStandard.Checked = true;
            btnOpen.Enabled = false;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rdoImageFileUpdate control.
        /// </summary>
        private void RdoImageFileUpdate_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisable();
        }

        /// <summary>
        /// Called by all three CheckedChanged handlers, which can run for both the button being
        /// unchecked and the one being checked; it only reads the current Checked states, so
        /// repeated calls give the same result.
        /// </summary>
        private void EnableDisable()
        {
            btnOpen.Enabled = textFilePath.Enabled = rdoImageFileUpdate.Checked;
            textFilePath.Enabled = rdoImageFileUpdate.Checked;
            textUpdateId.Enabled = rdoUpdateId.Checked;

            // Emptying the boxes of unselected modes leaves only the active mode's input filled,
            // which GetMessageForUpdateIdOrLipFile relies on to choose its message.
            if (!rdoUpdateId.Checked)
            {
                textUpdateId.Text = string.Empty;
            }

            if (!rdoImageFileUpdate.Checked)
            {
                textFilePath.Text = string.Empty;
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rdoUpdateId control.
        /// </summary>
        private void RdoUpdateId_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisable();
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rdoStandard control.
        /// </summary>
        private void RdoStandard_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisable();
        }

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Cancel is turned off, so the bar stays open until the update task finishes and the
            // finally block closes it.
            Common.UI.Controls.ActivityBar activityBar = new Common.UI.Controls.ActivityBar(Resources.Message_StartingSoftwareUpdate)
            {
                ProgressBarStyle = Contracts.BaseProgressBarStyle.Marquee,
                Text = Resources.Message_SoftwareUpdate,
                IsCancelSupported = false
            };

            // The async Shown handler captures this flag and sets it before closing the bar;
            // ShowDialog below returns only after that close, so the check afterwards sees the
            // final value.
            bool isSuccess = false;

            if (rdoStandard.Checked)
            {
                // The handler is attached before ShowDialog, so the update begins only once the
                // bar is displayed, and every outcome ends in the finally that closes it.
                activityBar.Shown += async (_, _) =>
                {
                    try
                    {
                        await firmwareUpdateOperations.StartFirmwareUpdate();
                        isSuccess = true;
                        LogTelemetryOperation("Standard Update");
                    }
                    catch (Grpc.Core.RpcException gEx)
                    {
                        HandleRpcException(gEx);
                    }
                    catch (Exception ex)
                    {
                        HandleException(ex);
                    }
                    finally
                    {
                        activityBar.Close();
                        activityBar.Dispose();
                    }
                };
            }
            else if (rdoImageFileUpdate.Checked)
            {
                // Clicking btnOk has already set this form's DialogResult to OK, so it is reset to
                // None here, and the early return skips Close, which keeps the dialog open for
                // input.
                if (string.IsNullOrEmpty(textFilePath.Text))
                {
                    MessageBox.Show(Common.Properties.Resources.Message_EnterImagePath, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    activityBar.Dispose();
                    DialogResult = DialogResult.None;
                    return;
                }

                activityBar.Shown += async (_, _) =>
                {
                    try
                    {
                        // The path is read after the bar appears; since the bar is modal, the text
                        // box cannot be edited while the update runs.
                        var filePath = textFilePath.Text;
                        await firmwareUpdateOperations.StartFirmwareUpdate(lipFile: filePath);
                        isSuccess = true;
                        LogTelemetryOperation("Image Update");
                    }
                    catch (Grpc.Core.RpcException gEx)
                    {
                        HandleRpcException(gEx);
                    }
                    catch (Exception ex)
                    {
                        HandleException(ex);
                    }
                    finally
                    {
                        activityBar.Close();
                        activityBar.Dispose();
                    }
                };
            }
            else
            {
                if (string.IsNullOrEmpty(textUpdateId.Text))
                {
                    MessageBox.Show(Common.Properties.Resources.Message_EnterUpdateId, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    activityBar.Dispose();
                    DialogResult = DialogResult.None;
                    return;
                }

                activityBar.Shown += async (_, _) =>
                {
                    try
                    {
                        // The TextChanged handler keeps this box to digits only, so Trim removes
                        // nothing here.
                        await firmwareUpdateOperations.StartFirmwareUpdate(pin: textUpdateId.Text.Trim());
                        isSuccess = true;
                        LogTelemetryOperation("Update ID");
                    }
                    catch (Grpc.Core.RpcException gEx)
                    {
                        HandleRpcException(gEx);
                    }
                    catch(Exception ex)
                    {
                        HandleException(ex);
                    }
                    finally
                    {
                        activityBar.Close();
                        activityBar.Dispose();
                    }
                };
            }

            // Each state message from the update operations replaces the bar's first text line
            // while the bar is shown.
            firmwareUpdateOperations.OnUpdateStateChanged
                                   += (_, message) => activityBar.SetMessageLine1 = message;

            // Blocks until one of the async handlers closes the bar.
            activityBar.ShowDialog(this);

            if (isSuccess)
            {
                MessageBox.Show(this, Resources.Message_UpdateSuccess, Resources.ErrorMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Reached after every attempt that passed validation, successful or not, so the dialog
            // closes even after an error handler has set DialogResult to None.
            Close();
        }

        /// <summary>
        /// The checks run in sequence and their patterns do not overlap, so at most one replaces
        /// the raw message. For example, "[Error ClientNetworkError: timeout]" with an update ID
        /// entered gives the invalid-ID-or-connection message, and any unmatched text is shown as
        /// it is.
        /// </summary>
        private void HandleException(Exception ex)
        {
            var errorMessage = ex.Message;

            // The Failure and ClientNetworkError checks match a prefix, so any text after the
            // colon is allowed. The other checks compare the whole message.
            if (ex.Message.StartsWith("[Error Failure: ", StringComparison.Ordinal))
            {
                errorMessage = GetMessageForUpdateIdOrLipFile(ex.Message);
            }

            if (ex.Message == "[Error UnitOtherError: Device Already up to date")
            {
                errorMessage = Common.Properties.Resources.DeviceUpToDate;
            }

            if (ex.Message.StartsWith("[Error ClientNetworkError: ", StringComparison.Ordinal))
            {
                errorMessage = GetMessageForUpdateIdOrLipFile(ex.Message);
            }

            // An exact message of "LipFile" maps to the invalid-image-or-connection message,
            // whichever mode was used.
            if (ex.Message == "LipFile")
            {
                errorMessage = Common.Properties.Resources.Message_InvalidLipOrConnectionError;
            }

            MessageBox.Show(this, errorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            DialogResult = DialogResult.None;
        }

        /// <summary>
        /// The text boxes take precedence over the message prefix: a filled update ID wins, then a
        /// filled file path. Only in standard mode, where EnableDisable has emptied both boxes,
        /// does the prefix decide: "[Error Failure: ...]" gives the connection error, and anything
        /// else (here only ClientNetworkError) gives the unable-to-reach-server message.
        /// </summary>
        private string GetMessageForUpdateIdOrLipFile(string exMessage)
        {
            if (!string.IsNullOrEmpty(textUpdateId.Text))
            {
                return Common.Properties.Resources.Message_InvalidIdOrConnectionError;
            }
            else if (!string.IsNullOrEmpty(textFilePath.Text))
            {
                return Common.Properties.Resources.Message_InvalidLipOrConnectionError;
            }
            else if (exMessage.StartsWith("[Error Failure: ", StringComparison.Ordinal))
            {
                return Instrument.Properties.Resources.Message_Connection_Error;
            }
            else
            {
                return Common.Properties.Resources.Message_UnableToReachServer;
            }
        }

        private void HandleRpcException(Grpc.Core.RpcException ex)
        {
            // Any gRPC status other than Unavailable keeps the generic update-failed message.
            string errorMessage = Instrument.Properties.Resources.Message_SoftwareUpdateFail;

            if (ex.Status.StatusCode == Grpc.Core.StatusCode.Unavailable)
            {
                errorMessage = Instrument.Properties.Resources.Message_Disconnected;
            }

            MessageBox.Show(this, errorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Handles the KeyPress event of the textUpdateId control.
        /// </summary>
        private void TextUpdateId_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each typed character is tested on its own, so digits and backspace pass and any
            // other key is suppressed. Pasted text bypasses this event, which is why TextChanged
            // checks again.
            e.Handled = !Regex.Match(e.KeyChar.ToString(), @"^[0-9\b]").Success;
        }

        private void TextUpdateId_TextChanged(object sender, EventArgs e)
        {
            // Text holding anything other than digits, such as a pasted "12a", is cleared entirely
            // rather than trimmed to its digits.
            if (!Regex.Match(textUpdateId.Text, "^[0-9]+$").Success)
            {
                textUpdateId.Text = string.Empty;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton, so pressing Escape ends up here too.
            Close();
        }

        private void BtnOpen_Click(object sender, EventArgs e)
        {
            // Only one file can be chosen, and the filter from resources limits which files the
            // dialog lists.
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Title = Common.Properties.Resources.Open,
                Multiselect = false,
                Filter = Common.Properties.Resources.LipFilesFilter
            };
            // If the file dialog is cancelled the path box keeps its current text.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                textFilePath.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Sends one "Software Update" event with the mode label; the device type is added only
        /// when the host and its model are both non-null.
        /// </summary>
        private void LogTelemetryOperation(string advanceUpdateOperation)
        {
            var properties = new Dictionary<string, string>();
            string? model = automationHostWrapper?.Model?.ToString();
            if (model != null)
            {
                properties["Device Type"] = model;
            }

            properties["Advance Update Operation"] = advanceUpdateOperation;
            telemetryClient.TrackEvent("Software Update", properties!);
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

        /// <summary>
        /// Creates the controls, lays them out and wires every event handler above. btnOk's
        /// DialogResult of OK is what the validation and error paths reset to None.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.btnOpen = new Button();
            this.textFilePath = new TextBox();
            this.rdoImageFileUpdate = new RadioButton();
            this.textUpdateId = new TextBox();
            this.rdoUpdateId = new RadioButton();
            this.rdoStandard = new RadioButton();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.BackColor = Color.White;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnOpen);
            this.panel1.Controls.Add(this.textFilePath);
            this.panel1.Controls.Add(this.rdoImageFileUpdate);
            this.panel1.Controls.Add(this.textUpdateId);
            this.panel1.Controls.Add(this.rdoUpdateId);
            this.panel1.Controls.Add(this.rdoStandard);
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(339, 230);
            this.panel1.TabIndex = 0;
            //
            // btnOpen
            //
            this.btnOpen.Location = new Point(263, 131);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(71, 23);
            this.btnOpen.TabIndex = 3;
            this.btnOpen.Text = Common.Properties.Resources.Open;
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new EventHandler(this.BtnOpen_Click);
            //
            // textFilePath
            //
            this.textFilePath.Location = new Point(34, 133);
            this.textFilePath.Name = "textFilePath";
            this.textFilePath.Size = new Size(223, 20);
            this.textFilePath.TabIndex = 5;
            //
            // rdoImageFileUpdate
            //
            this.rdoImageFileUpdate.AutoSize = true;
            this.rdoImageFileUpdate.Location = new Point(18, 110);
            this.rdoImageFileUpdate.Name = "rdoImageFileUpdate";
            this.rdoImageFileUpdate.Size = new Size(96, 17);
            this.rdoImageFileUpdate.TabIndex = 4;
            this.rdoImageFileUpdate.TabStop = true;
            this.rdoImageFileUpdate.Text = Common.Properties.Resources.ImageFromFile;
            this.rdoImageFileUpdate.UseVisualStyleBackColor = true;
            this.rdoImageFileUpdate.CheckedChanged += new EventHandler(this.RdoImageFileUpdate_CheckedChanged);
            //
            // textUpdateId
            //
            this.textUpdateId.Location = new Point(34, 75);
            this.textUpdateId.Name = "textUpdateId";
            this.textUpdateId.Size = new Size(223, 20);
            this.textUpdateId.TabIndex = 3;
            this.textUpdateId.KeyPress += new KeyPressEventHandler(this.TextUpdateId_KeyPress);
            this.textUpdateId.TextChanged += new EventHandler(this.TextUpdateId_TextChanged);
            //
            // rdoUpdateId
            //
            this.rdoUpdateId.AutoSize = true;
            this.rdoUpdateId.Location = new Point(18, 52);
            this.rdoUpdateId.Name = "rdoUpdateId";
            this.rdoUpdateId.Size = new Size(74, 17);
            this.rdoUpdateId.TabIndex = 1;
            this.rdoUpdateId.TabStop = true;
            this.rdoUpdateId.Text = Common.Properties.Resources.UpdateId;
            this.rdoUpdateId.UseVisualStyleBackColor = true;
            this.rdoUpdateId.CheckedChanged += new EventHandler(this.RdoUpdateId_CheckedChanged);
            //
            // rdoStandard
            //
            this.rdoStandard.AutoSize = true;
            this.rdoStandard.Location = new Point(18, 20);
            this.rdoStandard.Name = "rdoStandard";
            this.rdoStandard.Size = new Size(68, 17);
            this.rdoStandard.TabIndex = 0;
            this.rdoStandard.TabStop = true;
            this.rdoStandard.Text = Common.Properties.Resources.Standard;
            this.rdoStandard.UseVisualStyleBackColor = true;
            this.rdoStandard.CheckedChanged += new EventHandler(this.RdoStandard_CheckedChanged);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(276, 249);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = Common.Properties.Resources.Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // btnOk
            //
            this.btnOk.Location = new Point(195, 249);
            this.btnOk.Name = "btnOk";
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = Common.Properties.Resources.Ok;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.BtnOk_Click);
            //
            // AdvancedSettings
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(363, 284);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel1);
            this.Name = "AdvancedSettings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Common.Properties.Resources.AdvancedSettings;
            this.Load += new EventHandler(this.AdvancedSettings_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
