using System;

namespace Ralsanex.Catalog.Otdr.Instrument
{
    /// <summary>
    /// Provides data for the time remaining and elapsed event.
    /// </summary>
    public class TimeRemainingElapseEventArgs : EventArgs
    {
        private TimeSpan timeRemaining;
        private TimeSpan timeElapsed;

        /// <summary>
        /// Initializes a new instance of the TimeRemainingElapseEventArgs class.
        /// </summary>
        public TimeRemainingElapseEventArgs(TimeSpan timeElapsed, TimeSpan timeRemaining)
        {
            this.timeElapsed = timeElapsed;
            this.timeRemaining = timeRemaining;
        }

        /// <summary>
        /// Gets the time elapsed
        /// </summary>
        public TimeSpan TimeElapsed
        {
            get
            {
                return this.timeElapsed;
            }
        }


        /// <summary>
        /// Gets the time remaining
        /// </summary>
        public TimeSpan TimeRemaining
        {
            get
            {
                return this.timeRemaining;
            }
        }
    }
}
