namespace Ralsanex.Kernos.UI.Plugin
{
    /// <summary>
    /// Where measures come from: a saved file or a live trace acquisition.
    /// </summary>
    public enum ETraceMode
    {
        EAcquisitionModeFromFile,
        EAcquisitionModeTrace,
        // The power meter plug-in's (051) names for a live acquisition: it starts with no trace
        // opened, refreshes its view in simulated (real-time) mode and takes each individual
        // measure of its best-mode acquisitions as acquired.
        NoTrace = EAcquisitionModeTrace,
        SimulatedTrace = EAcquisitionModeTrace,
        BestMode = EAcquisitionModeTrace,
        Individual = EAcquisitionModeTrace
    }
}
