namespace Ralsanex.Fip.Device
{
    /// <summary>
    /// The Arguments of <see cref="ProbeStatusChangedEventArgs"/>
    /// </summary>
    public class ProbeStatusChangedEventArgs : ChangedEventArgs<ProbeStatus>
    {
        /// <summary>
        /// This field is set only by the constructor and is never changed afterwards.
        /// </summary>
        private CriticalErrorLevel errorLevel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProbeStatusChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldStatus">The previous status of the probe.</param>
        /// <param name="newStatus">The new status of the probe.</param>
        public ProbeStatusChangedEventArgs(ProbeStatus oldStatus, ProbeStatus newStatus)
            : this(oldStatus, newStatus, CriticalErrorLevel.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProbeStatusChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldStatus">The previous status of the probe.</param>
        /// <param name="newStatus">The new status of the probe.</param>
        /// <param name="errorLevel">The level of critical error</param>
        public ProbeStatusChangedEventArgs(ProbeStatus oldStatus, ProbeStatus newStatus, CriticalErrorLevel errorLevel)
            : base(oldStatus, newStatus)
        {
            // Callers that use the two-argument constructor get CriticalErrorLevel.None here.
            this.errorLevel = errorLevel;
        }

        /// <summary>
        /// Gets the level of critical error.
        /// </summary>
        public CriticalErrorLevel CriticalErrorLevel
        {
            get { return errorLevel; }
        }
    }
}
