using System;

namespace Ralsanex.Fip.Device.Update
{
    /// <summary>
    /// The arguments of processing status changed.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// The value always lies within 0 to 100, because it is clamped once in the constructor.
        /// </summary>
        private readonly int percentage;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressEventArgs"/> class.
        /// </summary>
        /// <param name="percentage">the percentage of the current progress.</param>
        public ProgressEventArgs(int percentage)
        {
            // make sure that percentage is between 0 ~ 100.
            this.percentage = Math.Max(Math.Min(percentage, 100), 0);
        }

        /// <summary>
        /// Gets the percentage of the current progress.
        /// </summary>
        public int Percentage
        {
            get
            {
                return this.percentage;
            }
        }
    }
}
