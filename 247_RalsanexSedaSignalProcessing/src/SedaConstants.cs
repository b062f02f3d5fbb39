namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Physical constants of the CD/PMD analysis.
    /// </summary>
    internal static class SedaConstants
    {
        /// <summary>
        /// Speed of light in vacuum, in m/s.
        /// </summary>
        public const double SpeedOfLightInVacuum = 299792458.0;
    }
}
