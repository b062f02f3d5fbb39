using System;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    /// <summary>
    /// Stores the information about a progress changed event
    /// </summary>
    internal class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The progress percentage
        /// </summary>
        private readonly int percentage;

        /// <summary>
        /// Initializes a new instance of the ProgressChangedEventArgs class
        /// </summary>
        /// <param name="percentage">The progress percentage</param>
        public ProgressChangedEventArgs(int percentage)
        {
            // The value is stored as given, with no range check.
            this.percentage = percentage;
        }

        /// <summary>
        /// Gets the progress percentage
        /// </summary>
        public int Percentage
        {
            get { return this.percentage; }
        }
    }
}
