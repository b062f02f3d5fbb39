namespace Ralsanex.Ppm.Data
{
    /// <summary>
    /// Signal Type
    /// </summary>
    public enum Signal : byte
    {
        /// <summary>
        /// Continuious Wave
        /// </summary>
        Cw = 0,

        /// <summary>
        /// Burst
        /// </summary>
        Burst = 1,
    }
}
