namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// Measurement counters reported by a module, each an unsigned 16-bit value. Empty has both
    /// counts at zero.
    /// </summary>
    public struct MeasurementStats
    {
        public static readonly MeasurementStats Empty;

        /// <summary>
        /// Gets or sets the number of measurement already on board.
        /// </summary>
        public ushort MeasurementCount { get; set; }

        /// <summary>
        /// Gets or sets the number of measurements that were not already fetched from the module.
        /// </summary>
        public ushort NewMeasurementCount { get; set; }
    }
}
