/*
 * Adaptive content dependency exposing remote connection state: connection status, remote status,
 * connection type and a separate status for third-party connections.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IRemoteSettingAdaptiveContent : IAdaptiveContentDependency
    {
        bool ConnectionStatus { get; }
        bool RemoteStatus { get; }
        ERemoteConnectionType RemoteConnectionType { get; }
        bool ThirdPartyConnectionStatus { get; }
    }
}
