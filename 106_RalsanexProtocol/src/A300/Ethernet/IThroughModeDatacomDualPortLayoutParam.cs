/*
 * Layout parameter that carries a port identifier for a through-mode dual-port layout.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IThroughModeDatacomDualPortLayoutParam : ILayoutParameterProvider
    {
        EPortId PortID { get; }
    }
}
