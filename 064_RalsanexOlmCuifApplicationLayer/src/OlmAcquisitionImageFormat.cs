namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Olm Acquisition file formats
    /// </summary>
    public enum OlmAcquisitionImageFormat
    {
        /// <summary>
        /// Format of the saved image is Link View
        /// </summary>
        LinkView = 0,
    
        /// <summary>
        /// Format of the saved image is OTDR Bellcore Graph format
        /// </summary>        
        OTDRBellcoreGraph = 1
    }
}
