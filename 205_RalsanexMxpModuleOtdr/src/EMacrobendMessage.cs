/*
 * Enumerates macrobend message values; None comes first, so it is the default value, 0.
 */
namespace Ralsanex.Mxp.Module.Otdr
{
    public enum EMacrobendMessage
    {
        None,

        MacrobendUnknown,

        MacrobendDetected,

        NoMacrobendDetected,

        MacrobendIncompatiblePulses,

        MacrobendTraceNotAllowed,

        MacrobendNotActive,
    }
}
