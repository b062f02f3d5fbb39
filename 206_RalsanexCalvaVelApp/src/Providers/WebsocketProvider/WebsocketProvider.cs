/*
 * Hands out a new ClientWebSocketWrapper on every call, so callers never share one socket.
 */
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.CalvaVel.App.Providers.WebsocketProvider;

[ExcludeFromCodeCoverage]
public class WebsocketProvider : IWebsocketProvider
{
    public IClientWebSocketWrapper ProvideClientWebSocket()
    {
        return new ClientWebSocketWrapper();
    }
}
