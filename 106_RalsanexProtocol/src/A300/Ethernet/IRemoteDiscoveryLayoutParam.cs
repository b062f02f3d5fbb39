/*
 * Layout parameter that carries a remote discovery button action for a layout.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IRemoteDiscoveryLayoutParam : ILayoutParameterProvider
    {
        RemoteDiscoveryButtonAction RemoteDiscoveryAction { get; }
    }
}
