using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.HostApplication.TestFlowJobControl
{
    /// <summary>
    /// The progress window of a TestFlow job download or upload. Once shown (ShownEvent), it runs DoWork on a
    /// background worker unless DoOperation was turned off, shows the progress the work reports, raises
    /// RunWorkerCompleted and closes. Abort asks first; with several jobs the user may cancel all of them.
    /// </summary>
    internal sealed class JobFileLoading : Form
    {
        private readonly BackgroundWorker worker = new BackgroundWorker();
        private readonly ProgressBar progressBar;
        private readonly Label lblProgress;
        private readonly Button btnAbort;
        private readonly string cancelMessage;
        private readonly bool isMultipleSelection;

        internal JobFileLoading(string title, string cancelMessage, ProgressBarStyle progressBarStyle)
            : this(title, cancelMessage, false, progressBarStyle)
        {
        }

        internal JobFileLoading(string title, string cancelMessage, bool isMultipleSelection, ProgressBarStyle progressBarStyle)
        {
            this.cancelMessage = cancelMessage;
            this.isMultipleSelection = isMultipleSelection;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 96);
            progressBar = new ProgressBar { Style = progressBarStyle, Location = new Point(12, 12), Size = new Size(336, 20) };
            lblProgress = new Label { Location = new Point(12, 40), Size = new Size(250, 20) };
            btnAbort = new Button { Text = Properties.Resources.Cancel, Location = new Point(273, 62), Enabled = false };
            btnAbort.Click += btnAbort_Click;
            Controls.AddRange(new Control[] { progressBar, lblProgress, btnAbort });
            worker.DoWork += (sender, e) => DoWork?.Invoke(this, e);
            worker.RunWorkerCompleted += (sender, e) =>
            {
                RunWorkerCompleted?.Invoke(this, e);
                ShowClosingMessage = false;
                Close();
            };
        }

        internal event Action<JobFileLoading, DoWorkEventArgs> DoWork;

        internal event Action<JobFileLoading, RunWorkerCompletedEventArgs> RunWorkerCompleted;

        internal event EventHandler ShownEvent;

        internal event FormClosedEventHandler FormClosedEvent;

        /// <summary>False stops the work before it starts, or tells it to stop.</summary>
        internal bool DoOperation { get; set; } = true;

        /// <summary>Set while the work waits for the user (a message box of its own).</summary>
        internal bool PauseProcess { get; set; }

        /// <summary>Closing while the work runs asks the cancel question first.</summary>
        internal bool ShowClosingMessage { get; set; } = true;

        /// <summary>The user cancelled every job of the batch.</summary>
        internal bool CancelAll { get; private set; }

        /// <summary>The user cancelled: what was downloaded is not opened.</summary>
        internal bool DontOpenFile { get; private set; }

        internal ITestFile TestFile { get; set; }

        internal void EnableAbort(bool enable)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => EnableAbort(enable)));
                return;
            }
            btnAbort.Enabled = enable;
        }

        internal void SetProgressBarValue(int percentage, string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => SetProgressBarValue(percentage, text)));
                return;
            }
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, percentage));
            lblProgress.Text = text;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ShownEvent?.Invoke(this, e);
            if (DoOperation && !IsDisposed && Visible)
            {
                worker.RunWorkerAsync();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (ShowClosingMessage && worker.IsBusy && !AskCancel())
            {
                e.Cancel = true;
                return;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            FormClosedEvent?.Invoke(this, e);
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            if (AskCancel())
            {
                ShowClosingMessage = false;
                Close();
            }
        }

        /// <summary>True when the user confirms; with several jobs Yes cancels all of them, No only this one.</summary>
        private bool AskCancel()
        {
            DialogResult result = MessageBox.Show(this, cancelMessage, Application.ProductName,
                isMultipleSelection ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel || (!isMultipleSelection && result == DialogResult.No))
            {
                return false;
            }
            CancelAll = isMultipleSelection && result == DialogResult.Yes;
            DontOpenFile = true;
            DoOperation = false;
            return true;
        }
    }
}
