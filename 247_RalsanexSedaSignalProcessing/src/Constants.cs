namespace Ralsanex.Kernos.Math
{
    /// <summary>
    /// Physical constants.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Speed of light in vacuum, in m/s.
        /// </summary>
        public const double SpeedOfLightInVacuum = 299792458.0;
    }
}
