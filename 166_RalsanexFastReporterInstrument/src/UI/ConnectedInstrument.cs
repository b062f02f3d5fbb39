/*
 * Lists instrument targets for one chosen operation and opens that operation's form for the entry
 * the user picks. The list is filled from three sources: a local automation server probed on the
 * loopback address, hosts returned by DetectionOperations, and drives from GetPxmDrives. Loading
 * the form scans with one silent retry, and Rescan clears the list and scans again without it.
 * Choosing an entry checks it against the operation, hides this form and shows the follow-up form
 * modally. This form then closes or reappears depending on that dialog's result. Because closing
 * disposes the form, every scan step checks IsDisposed after each await before touching controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Drawing;
using System.Windows.Forms;
using Com.Dorlerex.Zeroconf;
using Grpc.Core;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Instrument.Classes;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.Instrument.Properties;
using Ralsanex.FastReporter.ProductManagement;
namespace Ralsanex.FastReporter.Instrument.UI
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class ConnectedInstrument : Common.UI.Controls.BaseForm
    {
        /// <summary>
        /// Decides which service a host must offer, which follow-up form opens, and whether the
        /// single-entry shortcuts for PushJob apply.
        /// </summary>
        readonly InstrumentOperation instrumentOperation;
        readonly FeatureController featureController;
        readonly IApplicationSetting applicationSetting;
        readonly ITelemetryClient telemetryClient;
        /// <summary>
        /// Passed unchanged to GetPxmDrives when drives are collected.
        /// </summary>
        readonly bool scanAnyUsb;
        IContainer components;
        ListBox lbConnectedInstrumentsList;
        DevComponents.DotNetBar.ListBoxAdv listBoxAdv1;
        DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        Button btnCancel;
        Button btnRescan;
        /// <summary>
        /// Fixed loopback entry on port 49240 that ScanLocalHost probes and ScanInstruments lists
        /// first when the probe succeeds. Only DeviceInfo and Results are switched on below, which
        /// governs which operations IsServiceSupported lets it serve.
        /// </summary>
        static readonly AutomationHostWrapper DefaultHost = new AutomationHostWrapper(new Host
        {
            Name = "OX1 Simulator (PC)",
            IpAddresses = new List<string> { "127.0.0.1" },
            Services = new List<Service>
                {
                    new AutomationServiceWrapper(49240)
                    {
                        DeviceInfo = true,
                        Results = true,
                        Standards = false,
                        RemoteControl = false,
                        Jobs = false,
                        Location = false,
                        FirmwareUpdate = false,
                        DateTime = false,
                        Notification = false,
                        SerialNumber = "PC",
                        Model = "OX1 Simulator"
                    }.Service
                }
        });
        public ConnectedInstrument(InstrumentOperation instrumentOperation, FeatureController featureController, IApplicationSetting applicationSetting, ITelemetryClient telemetryClient, bool scanAnyUsb = false)
        {
            InitializeComponent();
            // The spinner animates from here on but stays hidden until
            // EnableDisableControls(false) makes it visible, since InitializeComponent sets
            // Visible to false.
            circularProgress1.IsRunning = true;
            lbConnectedInstrumentsList.DisplayMember = "Name";   // Select what to show as displayed text.
            this.instrumentOperation = instrumentOperation;
            this.featureController = featureController;
            this.applicationSetting = applicationSetting;
            this.telemetryClient = telemetryClient;
            this.scanAnyUsb = scanAnyUsb;
        }
        async void ConnectedInstrument_Load(object sender, EventArgs e)
        {
            // Scans only when the list is still empty. autoRetry gives one silent second pass
            // before the user is prompted.
            if (lbConnectedInstrumentsList.Items.Count == 0)
            {
                await ScanConnectedInstruments(autoRetry: true);
            }
        }
        void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        async void btnRescan_Click(object sender, EventArgs e)
        {
            // ScanInstruments only appends, so without this clear every rescan would duplicate the
            // entries.
            lbConnectedInstrumentsList.Items.Clear();
            await ScanConnectedInstruments(autoRetry: false);
        }
        void lbConnectedInstrumentsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 after Items.Clear or when the selection is removed, and that
            // must not count as a pick.
            if (lbConnectedInstrumentsList.SelectedIndex < 0)
            {
                return;
            }
            // The list mixes both item types, so one of these casts yields null.
            var host = lbConnectedInstrumentsList.SelectedItem as AutomationHostWrapper;
            var drive = lbConnectedInstrumentsList.SelectedItem as DriveInfo;
            if (!IsServiceSupported(host, drive))
            {
                // With PushJob and a lone unusable entry there is nothing else to choose, so the
                // form closes after the error message.
                if (lbConnectedInstrumentsList.Items.Count == 1 && instrumentOperation == InstrumentOperation.PushJob)
                {
                    Close();
                }

                return;
            }
            // Hidden so only the follow-up dialog is visible. ShowForm either closes this form or
            // shows it again.
            Hide();

            Form form = instrumentOperation switch
            {
                InstrumentOperation.Synchronize    => new InstrumentResultManagement(host, featureController, applicationSetting, telemetryClient),
                InstrumentOperation.Update         => new FirmwareUpdate(host, telemetryClient),
                InstrumentOperation.PassFailCriteria => new PassFailCriteriaManagement(host, telemetryClient),
                InstrumentOperation.Packages       => new SupportPackagesDownload(host, telemetryClient),
                InstrumentOperation.PushJob        => new PushOfflineJob.PushJob(drive, telemetryClient),
                _ => throw new InvalidOperationException()
            };
            ShowForm(form);

        }
        void ShowForm(Form form)
        {
            // ShowDialog blocks until the follow-up form closes, and a form shown modally is not
            // disposed on close, so it is disposed here. OK ends the task. For PushJob with a
            // single entry there is nothing else to pick, so the form closes. Otherwise it
            // reappears for another choice.
            DialogResult result = form.ShowDialog(this);
            form.Dispose();
            if (result == DialogResult.OK || (instrumentOperation == InstrumentOperation.PushJob && lbConnectedInstrumentsList.Items.Count == 1))
            {
                Close();
            }
            else
            {
                Show();
            }
        }
        void lbConnectedInstrumentsList_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when an owner-drawn list has no items to paint.
            if (e.Index < 0)
            {
                return;
            }
            e.DrawBackground();
            // Drawn at 12pt, underlined and blue (0,0,238) so each entry looks like a link. The
            // using statements free the font and brush after every item.
            using var font = new Font(e.Font.FontFamily, 12, FontStyle.Underline);
            using var brush = new SolidBrush(Color.FromArgb(0, 0, 238));
            // For example, DefaultHost shows as "OX1 Simulator (PC)", and a drive with an empty
            // volume label falls back to its root name, such as "E:\".
            var text = lbConnectedInstrumentsList.Items[e.Index] switch
            {
                AutomationHostWrapper host => host.Model + " (" + host.SerialNumber + ")",
                DriveInfo drive => !string.IsNullOrEmpty(drive.VolumeLabel) ? drive.VolumeLabel : drive.Name,
                _ => lbConnectedInstrumentsList.Items[e.Index].ToString()
            };
            e.Graphics.DrawString(text, font, brush, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }
        void ConnectedInstrument_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposes on every close path, which is what makes the IsDisposed checks in
            // ScanInstruments return true when the user closes mid-scan.
            Dispose();
        }
        /// <summary>
        /// Switches between the scanning state (list and Rescan disabled, spinner shown) and the
        /// idle state.
        /// </summary>
        void EnableDisableControls(bool enable)
        {
            lbConnectedInstrumentsList.Enabled = enable;
            btnRescan.Enabled = enable;
            circularProgress1.Visible = !enable;
        }
        /// <summary>
        /// Returns true when something answers on DefaultHost's address. An Unimplemented status
        /// still proves a server is listening.
        /// </summary>
        static async Task<bool> ScanLocalHost()
        {
            using (DeviceInformationOperations deviceInformationOperation = new DeviceInformationOperations(DefaultHost))
            {
                try
                {
                    // If there is a local instance of the automation server service, establish communication
                    // and add this instrument to the list.
                    _ = await deviceInformationOperation.GetDeviceInformationAsync();
                    return true;
                }
                catch (RpcException x) when (x.StatusCode == StatusCode.Unimplemented)
                {
                    // The local server answered but does not implement device information - it is still running.
                    return true;
                }
                catch
                {
                    // Nope, there was some error in trying to get device information - so ignore this error
                    // (the local instance of the server isn't running) and don't show this PC as a results upload target.
                    return false;
                }
            }
        }
        void lbConnectedInstrumentsList_MouseMove(object sender, MouseEventArgs e)
        {
            // The hand cursor shows only over item rectangles. Empty space below the last item
            // falls back to the default cursor.
            for (var i = 0; i < lbConnectedInstrumentsList.Items.Count; i++)
            {
                if (lbConnectedInstrumentsList.GetItemRectangle(i).Contains(e.Location))
                {
                    lbConnectedInstrumentsList.Cursor = Cursors.Hand;
                    return;
                }
            }
            lbConnectedInstrumentsList.Cursor = Cursors.Default;
        }
        async Task ScanConnectedInstruments(bool autoRetry = false)
        {
            try
            {
                // True means the form was disposed during the scan, so nothing more may touch its
                // controls.
                if (await ScanInstruments())
                {
                    return;
                }
                if (lbConnectedInstrumentsList.Items.Count == 1 && instrumentOperation == InstrumentOperation.PushJob)
                {
                    // SetSelected raises SelectedIndexChanged at once, so a lone PushJob entry
                    // starts its flow without a click.
                    lbConnectedInstrumentsList.SetSelected(0, true);
                }
                if (lbConnectedInstrumentsList.Items.Count > 0)
                {
                    return;
                }
                if (autoRetry)
                {
                    // Runs a second scan with autoRetry false, so at most two scans run before the
                    // prompt. The list is empty here, so no clear is needed.
                    await ScanConnectedInstruments(autoRetry: false);
                    return;
                }
                if (MessageBox.Show(this, Resources.Message_NoDeviceFound, Application.ProductName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                {
                    return;
                }
                // Retry goes through btnRescan_Click, which clears the list and scans with
                // autoRetry false, so the prompt repeats until an entry appears or the user
                // cancels.
                btnRescan_Click(this, EventArgs.Empty);
            }
            catch(RpcException ex)
            {
                // ScanInstruments leaves controls disabled when it throws, so they are re-enabled
                // here unless the form is already disposed.
                if (!IsDisposed)
                {
                    EnableDisableControls(true);
                }
                MessageBox.Show(this, ex.Status.Detail, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                if (!IsDisposed)
                {
                    EnableDisableControls(true);
                }
                MessageBox.Show(this, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        async Task<bool> ScanInstruments()
        {
            // Re-enabled only at the end of a completed scan, or by the caller's error handlers.
            EnableDisableControls(false);
            bool localHostAvailable = await ScanLocalHost();
            // The form may have been closed, and so disposed, while the probe was awaited.
            if (IsDisposed)
            {
                return true;
            }
            if (localHostAvailable)
            {
                lbConnectedInstrumentsList.Items.Add(DefaultHost);
            }
            // Detected hosts are appended after the local entry, and drives after them.
            var instruments = await DetectionOperations.DetectConnectedInstrumentsAsync();
            
            if (IsDisposed)
            {
                return true;
            }
            instruments.ForEach(host => lbConnectedInstrumentsList.Items.Add(host));
            DetectionOperations.GetPxmDrives(this.scanAnyUsb).ForEach(drive => lbConnectedInstrumentsList.Items.Add(drive));
            if (IsDisposed)
            {
                return true;
            }
            EnableDisableControls(true);
            return false;
        }
        bool IsServiceSupported(AutomationHostWrapper host, DriveInfo pxmDrive)
        {
            AutomationService service = GetAutomationService();
            // A host qualifies when its Services flags contain every bit of the required service.
            // For Synchronize, which needs Results, a host offering Results and FirmwareUpdate
            // passes, and one offering only FirmwareUpdate fails. Hosts never qualify for PushJob.
            if (host != null && (host.Services & service) == service && instrumentOperation != InstrumentOperation.PushJob)
            {
                return true;
            }
            // Drives are accepted only for PushJob.
            if (pxmDrive != null && instrumentOperation == InstrumentOperation.PushJob)
            {
                return true;
            }
            MessageBox.Show(this, Resources.Message_ServiceNotSupported, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;

        }
        AutomationService GetAutomationService()
        {
            // Packages requires Results, the same as Synchronize.
            return instrumentOperation switch
            {
                InstrumentOperation.Synchronize => AutomationService.Results,
                InstrumentOperation.Update => AutomationService.FirmwareUpdate,
                InstrumentOperation.PassFailCriteria => AutomationService.Standards,
                InstrumentOperation.Packages => AutomationService.Results,
                InstrumentOperation.PushJob => AutomationService.Jobs,
                _ => AutomationService.None
            };
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// OwnerDrawFixed with ItemHeight 25 makes DrawItem paint all item text. CancelButton lets
        /// Esc trigger btnCancel.
        /// </summary>
        void InitializeComponent()
        {
            this.lbConnectedInstrumentsList = new System.Windows.Forms.ListBox();
            this.listBoxAdv1 = new DevComponents.DotNetBar.ListBoxAdv();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRescan = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lbConnectedInstrumentsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbConnectedInstrumentsList.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbConnectedInstrumentsList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbConnectedInstrumentsList.FormattingEnabled = true;
            this.lbConnectedInstrumentsList.ItemHeight = 25;
            this.lbConnectedInstrumentsList.Location = new System.Drawing.Point(9, 8);
            this.lbConnectedInstrumentsList.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lbConnectedInstrumentsList.Name = "lbConnectedInstrumentsList";
            this.lbConnectedInstrumentsList.Size = new System.Drawing.Size(286, 329);
            this.lbConnectedInstrumentsList.TabIndex = 0;
            this.lbConnectedInstrumentsList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbConnectedInstrumentsList_DrawItem);
            this.lbConnectedInstrumentsList.SelectedIndexChanged += new System.EventHandler(this.lbConnectedInstrumentsList_SelectedIndexChanged);
            this.lbConnectedInstrumentsList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbConnectedInstrumentsList_MouseMove);
            // 
            // listBoxAdv1
            // 
            this.listBoxAdv1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listBoxAdv1.ContainerControlProcessDialogKey = true;
            this.listBoxAdv1.DragDropSupport = true;
            this.listBoxAdv1.Location = new System.Drawing.Point(0, 0);
            this.listBoxAdv1.Name = "listBoxAdv1";
            this.listBoxAdv1.TabIndex = 0;
            // 
            // circularProgress1
            // 
            this.circularProgress1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.circularProgress1.BackColor = System.Drawing.SystemColors.Window;
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.FocusCuesEnabled = false;
            this.circularProgress1.Location = new System.Drawing.Point(130, 147);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Dot;
            this.circularProgress1.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(105)))), ((int)(((byte)(170)))));
            this.circularProgress1.Size = new System.Drawing.Size(52, 58);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 1;
            this.circularProgress1.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(222, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRescan
            // 
            this.btnRescan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRescan.Location = new System.Drawing.Point(141, 351);
            this.btnRescan.Name = "btnRescan";
            this.btnRescan.Size = new System.Drawing.Size(75, 23);
            this.btnRescan.TabIndex = 3;
            this.btnRescan.Text = "Rescan";
            this.btnRescan.UseVisualStyleBackColor = true;
            this.btnRescan.Click += new System.EventHandler(this.btnRescan_Click);
            // 
            // ConnectedInstrument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(303, 378);
            this.Controls.Add(this.btnRescan);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.lbConnectedInstrumentsList);
            this.Controls.Add(this.listBoxAdv1);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(330, 411);
            this.Name = "ConnectedInstrument";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connected Instrument";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConnectedInstrument_FormClosing);
            this.Load += new System.EventHandler(this.ConnectedInstrument_Load);
            this.ResumeLayout(false);
        }
    }
}
