namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    /// <summary>
    /// Describes the status for couplers in OlmSingleMeasurement
    /// </summary>
    public enum SplitterStatus
    {
        /// <summary>
        /// The coupler in the reference (input left trace) passes the measurement
        /// </summary>
        Pass,
        /// <summary>
        /// The fault lies before the coupler.
        /// </summary>
        FaultBefore,
        /// <summary>
        /// The fault lies after the coupler.
        /// </summary>
        FaultAfter,
        /// <summary>
        /// The fault may lie on either side of the coupler.
        /// </summary>
        FaultBeforeOrAfter,        
        /// <summary>
        /// Not fault tolerant, empty coupler
        /// </summary>
        Empty
    }
}
