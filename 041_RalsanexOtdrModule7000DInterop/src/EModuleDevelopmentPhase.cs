/*
 * Four development phases, 0 to 3, carried by the calibration DevelopmentPhase property.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EModuleDevelopmentPhase
    {
        ProtoAlpha,
        ProtoBeta,
        ClientDemo,
        ClientProduction
    }
}
