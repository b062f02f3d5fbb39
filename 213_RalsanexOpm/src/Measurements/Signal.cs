namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// How is the measurement signal emitted
    /// </summary>
    public enum Signal : byte
    {
        /// <summary>
        /// Cw is zero, so the default is continuous wave.
        /// </summary>
        Cw = 0,
        Burst
    }
}
