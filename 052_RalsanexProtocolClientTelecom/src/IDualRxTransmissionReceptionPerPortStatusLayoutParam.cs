/*
 * Layout parameter that gives the port position of the combined Tx/Rx port in dual-receive
 * per-port status layouts.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDualRxTransmissionReceptionPerPortStatusLayoutParam : ILayoutParameterProvider
    {
        PortPosition TxRxPortPosition { get; }
    }
}
