namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    /// <summary>
    /// Lets the receiver know the progress and status was changed
    /// </summary>
    public class ProgrammerProgressChangedEventArgs : ProgrammerStatusChangedEventArgs
    {
        /// <summary>
        /// The progress of the operation
        /// </summary>
        private readonly int percentage;

        /// <summary>
        /// Lets the receiver know the progress and status was changed
        /// </summary>
        /// <param name="percentage">The new progress</param>
        /// <param name="status">The new status</param>
        public ProgrammerProgressChangedEventArgs(int percentage, ProgramerStatus status)
            : base(status)
        {
            // For the initializing and end-of-step reports the value is 0 or 100; between them it
            // is whatever the adapter reports, passed through unchanged.
            this.percentage = percentage;
        }

        /// <summary>
        /// The progress of the operation
        /// </summary>
        public int Percentage
        {
            get { return this.percentage; }
        }
    }
}
