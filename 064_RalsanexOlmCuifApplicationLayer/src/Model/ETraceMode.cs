namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    /// <summary>
    /// Hold the list of Acquisition modes.
    /// </summary>
    internal enum ETraceMode
    {
        /// <summary>
        /// The Acquisition is a replay
        /// </summary>
        EAcquisitionModeFromFile = 0,

        /// <summary>
        /// The Acquisition is a live acquisition
        /// </summary>
        EAcquisitionModeTrace = 1,
        
        /// <summary>
        /// The Acquisition is saved in a timeframe set by the FTB200 software.
        /// </summary>
        EAcquisitionModeQuickSave = 2
    }
}
