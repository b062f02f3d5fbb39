using System;

namespace Ralsanex.Fip.Device.Update
{
    /// <summary>
    /// The extended argument for the event executed by the process has been finished.
    /// </summary>
    public class FinishedEventArgs : EventArgs
    {
        /// <summary>
        /// The status of the finished process.
        /// </summary>
        public enum FinishedStatus
        {
            /// <summary>
            /// The process has been succeed.
            /// </summary>
            Succeed = 0,

            /// <summary>
            /// The process has been failed.
            /// </summary>
            Failed = 1
        }

        /// <summary>
        /// Neither field is changed after construction, so a handler sees the same values no matter
        /// when it reads them.
        /// </summary>
        private FinishedStatus status;

        private string message;

        /// <summary>
        /// Initializes a new instance of the <see cref="FinishedEventArgs"/> class.
        /// </summary>
        /// <param name="status">The status of the finished process.</param>
        public FinishedEventArgs(FinishedStatus status)
        {
            this.status = status;
            // The single-argument constructor uses an empty string rather than null, so Message is
            // never null from this path.
            this.message = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FinishedEventArgs"/> class.
        /// </summary>
        /// <param name="status">The status of the finished process.</param>
        /// <param name="message">The message of the finishing.</param>
        public FinishedEventArgs(FinishedStatus status, string message)
        {
            this.status = status;
            // Stored as given. A null passed in here comes back as null from Message.
            this.message = message;
        }

        /// <summary>
        /// Gets the status of the finished process.
        /// </summary>
        public FinishedStatus Status
        {
            get
            {
                return status;
            }
        }

        /// <summary>
        /// Gets the message of the finishing.
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }
        }
    }
}
