namespace Ralsanex.Mpc.Instruments
{
    /// <summary>
    /// Device revision info containing all its configuration
    /// </summary>
    public class RevisionInfo
    {
        /// <summary>
        /// Retrieves the Hardware Revision Number
        /// </summary>
        public int RevisionNumber { get; internal set; }

        /// <summary>
        /// Decides whether the instrument is treated as a high-power or low-power detector.
        /// </summary>
        public bool HighPowerDetector { get; internal set; }
    }
}
