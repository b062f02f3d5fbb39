using System;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    /// <summary>
    /// Lets the receiver know the status was changed
    /// </summary>
    public class ProgrammerStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The current status
        /// </summary>
        private readonly ProgramerStatus status;

        /// <summary>
        /// Lets the receiver know the status was changed
        /// </summary>
        /// <param name="status">The new status</param>
        public ProgrammerStatusChangedEventArgs(ProgramerStatus status)
        {
            // The status is fixed when the event is raised, so handlers see the status at that
            // moment even if the programmer moves on.
            this.status = status;
        }

        /// <summary>
        /// The current status
        /// </summary>
        public ProgramerStatus Status
        {
            get { return this.status; }
        }
    }
}
