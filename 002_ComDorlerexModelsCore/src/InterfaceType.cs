/*
 * Unknown is -1, so the zero default of this enum is Connector rather than Unknown.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum InterfaceType
    {
        Unknown = -1,
        Connector = 0,
        FiberStubTransceiver = 1,
        BallLensTransceiver = 2,
        OptiTip = 3,
        SN_MT = 4,
        MDC = 5
    }
}
