/*
 * Two port types, PortTypeOtdr as 0 and PortTypeLiveFiberTesting as 1.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EPortType
    {
        PortTypeOtdr,
        PortTypeLiveFiberTesting
    }
}
