namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// Type of the acquisition data provided within the CIDM result.
    /// </summary>
    enum AcquisitionDataType
    {
        /// <summary>
        /// The time domain high resoultion raw data acquisition data provided as monitor.
        /// </summary>
        Monitor, 
        /// <summary>
        /// The time domain high resoultion raw data acquisition data provided as detector.
        /// </summary>
        Detector
    }
}
