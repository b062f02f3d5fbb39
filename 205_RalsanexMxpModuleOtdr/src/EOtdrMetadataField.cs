/*
 * Internal enum naming metadata fields, so it is visible only within this assembly.
 */
namespace Ralsanex.Mxp.Module.Otdr
{
    enum EOtdrMetadataField
    {
        PulseWidth,

        TraceDisplayMode,

        Markers,

        InjectionLevel,

        TemporaryFolder,
    }
}
