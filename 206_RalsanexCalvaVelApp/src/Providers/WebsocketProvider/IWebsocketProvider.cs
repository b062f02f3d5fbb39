using System.Net.WebSockets;

namespace Ralsanex.CalvaVel.App.Providers.WebsocketProvider;

/// <summary>
/// Provide a wrapper for cross platform websocket handling that is platform
/// specific while promoting unit testing via generic types wrappers.
/// </summary>
public interface IClientWebSocketWrapper : IDisposable
{
    /// <summary>
    /// Get the current state of the underlying <see cref="ClientWebSocket"/>.
    /// </summary>
    /// <returns></returns>
    public WebSocketState GetWebsocketState();

    /// <summary>
    /// Task to connect to the given url as a string.
    /// </summary>
    /// <param name="url">Where to connect to.</param>
    /// <param name="token">Cancellation token.</param>
    public Task ConnectAsync(string url, CancellationToken token);

    /// <summary>
    /// Task to send data to the underlying websocket connection.
    /// </summary>
    /// <param name="data">The payload to sent through the websocket.</param>
    /// <param name="token">Cancellation token.</param>
    public Task SendAsync(string data, CancellationToken token);

    /// <summary>
    /// Task to receive a <see cref="WebSocketMessageType"/> and the string
    /// payload associated with it.
    /// </summary>
    /// <returns></returns>
    public Task<(WebSocketMessageType type, string data)> ReceiveAsync(CancellationToken token);


    /// <summary>
    /// Task to close the underlying websocket connection.
    /// </summary>
    /// <returns></returns>
    public Task CloseAsync(CancellationToken token);
}

/// <summary>
/// Provide a wrapper for cross platform websocket handling that is platform
/// specific while promoting unit testing via generic types wrappers.
/// </summary>
public interface IWebsocketProvider
{
    /// <summary>
    /// Retreive a cross platform wrapper around a client implementing
    /// websockets.
    ///
    /// This client can be used connect, close and manage data sent and
    /// received through the established channel.
    ///
    /// This wrapper also allows unit testing by mocking the content of the
    /// ClientWebSocket it wraps.
    /// </summary>
    /// <returns></returns>
    IClientWebSocketWrapper ProvideClientWebSocket();
}
