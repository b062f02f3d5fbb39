namespace Ralsanex.Kernos.UI.WinForms
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using Ralsanex.Kernos.AppModel;

    /// <summary>
    /// Implements the progress view designed for one specific test flow.
    /// </summary>
    public class TestFlowProgressView : IProgressView
    {
        /// <summary>
        /// Whether the object has been disposed.
        /// </summary>
        private bool isDisposed = false;

        /// <summary>
        /// Whether the task is still working.
        /// </summary>
        private bool working = false;

        /// <summary>
        /// Sets the text displayed on the cancel button.
        /// </summary>
        /// <value>The cancel text.</value>
        public string CancelText
        {
            // This view has no UI; the property setters throw away their values so it can be used
            // in place of a visual progress view.
            set { }
        }

        /// <summary>
        /// Sets the message for the progress view.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show progress.
        /// </summary>
        /// <value>
        /// <c>true</c> if show progress; otherwise, <c>false</c>.
        /// </value>
        public bool ShowProgress
        {
            set { }
        }

        /// <summary>
        /// Sets the progress percent.
        /// </summary>
        /// <value>The progress percent.</value>
        public int ProgressPercent
        {
            set { }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="TestFlowProgressView"/> is disposed.
        /// </summary>
        /// <value><c>true</c> if disposed; otherwise, <c>false</c>.</value>
        public bool IsDisposed
        {
            // Dispose only sets this flag; there is nothing else to release.
            get { return this.isDisposed; }
        }

        /// <summary>
        /// Occurs when the view becomes visible to the user.
        /// </summary>
        public event EventHandler ViewLoaded;

        /// <summary>
        /// Occurs when cancellation of the task is requested.
        /// </summary>
        public event EventHandler CancelRequested;

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // This does not end a modal ShowView loop; only HideView does that.
            this.isDisposed = true;
        }

        /// <summary>
        /// Enables automatic progress calculations.
        /// </summary>
        /// <param name="totalSeconds">The total seconds.</param>
        public void EnableAutoProgress(double totalSeconds)
        {
            // No-op
        }

        /// <summary>
        /// Hides this instance.
        /// </summary>
        public void HideView()
        {
            // Clearing this flag lets the modal wait loop in ShowView return on its next 100 ms
            // check.
            this.working=false;
        }

        /// <summary>
        /// Shows the view.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="modal">Whether its modal.</param>
        public void ShowView(IWindowView owner, bool modal)
        {
            // ViewLoaded is raised on the calling thread before any waiting starts, so handlers
            // may call HideView at once.
            working = modal;
            if(ViewLoaded!=null)
                ViewLoaded(this,EventArgs.Empty);

            //Pause until hide view is called
            if (modal)
            {
                // A modal call blocks until HideView, pumping messages through DoEvents every 100
                // ms so the UI and the test flow keep running. HideView must be reached from a
                // ViewLoaded handler, those pumped messages or another thread, or this call never
                // returns.
                while (working)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
            }
        }
    }
}
