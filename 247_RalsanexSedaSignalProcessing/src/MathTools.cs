namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Numerical constants of the PMD computations.
    /// </summary>
    internal static class MathTools
    {
        /// <summary>
        /// Speed of light in vacuum, in m/s.
        /// </summary>
        public const double SpeedOfLightNumericalValueInInternationalUnits = 299792458.0;
    }
}
