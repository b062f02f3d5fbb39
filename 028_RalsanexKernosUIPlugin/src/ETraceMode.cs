/*
 * Selects whether acquisition data comes from a file or from a trace.
 */
namespace Ralsanex.Kernos.UI.Plugin
{
    public enum ETraceMode
    {
        EAcquisitionModeFromFile,
        EAcquisitionModeTrace
    }
}
