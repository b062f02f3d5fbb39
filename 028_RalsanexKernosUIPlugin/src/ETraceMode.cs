namespace Ralsanex.Kernos.UI.Plugin
{
    /// <summary>
    /// Where measures come from: a saved file or a live trace acquisition.
    /// </summary>
    public enum ETraceMode
    {
        EAcquisitionModeFromFile,
        EAcquisitionModeTrace,
        // Modes the power meter plug-in (051) sets and tests.
        NoTrace,
        SimulatedTrace,
        BestMode,
        Individual
    }
}
