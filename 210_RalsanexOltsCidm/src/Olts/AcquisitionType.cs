namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// Type of the measurement.
    /// </summary>
    enum AcquisitionType
    {
        /// <summary>
        /// Loss type measurement.
        /// </summary>
        Loss, 
        /// <summary>
        /// Length type measurement.
        /// </summary>
        Length, 
        /// <summary>
        /// ORL type measurement.
        /// </summary>
        Orl
    }
}
