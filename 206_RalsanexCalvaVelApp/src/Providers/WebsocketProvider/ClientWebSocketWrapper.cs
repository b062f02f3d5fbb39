/*
 * Wraps one ClientWebSocket for UTF-8 text messaging: callers connect, send and receive strings,
 * then close and dispose. Receive rebuilds each message from 2048-byte reads, and disposal nulls
 * the socket, so the state query then reports None.
 */
using System.Net.WebSockets;
using System.Text;

namespace Ralsanex.CalvaVel.App.Providers.WebsocketProvider
{
    public class ClientWebSocketWrapper : IClientWebSocketWrapper, IDisposable
    {
        private ClientWebSocket _clientWebSocket;
        private bool disposedValue;

        public ClientWebSocketWrapper()
        {
            _clientWebSocket = new ClientWebSocket();  
        }

        public WebSocketState GetWebsocketState()
        {
           // After Dispose the socket is null, so this returns None instead of throwing.
           return _clientWebSocket?.State ?? WebSocketState.None;
        }

        public async Task ConnectAsync(string url, CancellationToken token)
        {
            await _clientWebSocket.ConnectAsync(new Uri(url), token);
        }

        public async Task SendAsync(string data, CancellationToken token)
        {
            // The whole string goes out as one final text frame.
            await _clientWebSocket.SendAsync(Encoding.UTF8.GetBytes(data), WebSocketMessageType.Text, true, token);
        }

        public async Task<ValueTuple<WebSocketMessageType, string>> ReceiveAsync(CancellationToken token)
        {
            string receivedMessage = string.Empty;
            ArraySegment<byte> buffer = new ArraySegment<byte>(new byte[2048]);
            List<byte> messageBytes = new List<byte>();
            WebSocketReceiveResult result;

            // Reads fragments until EndOfMessage; for example, a 5000-byte message takes at least
            // three reads (2048, 2048, 904).
            do
            {
                result = await _clientWebSocket.ReceiveAsync(buffer, token);

                // A binary or close frame ends the loop at once and returns its type with the text
                // gathered so far, which is empty if that frame came first.
                if (result.MessageType != WebSocketMessageType.Text)
                {
                    break;
                }

                byte[] data = buffer.Skip(buffer.Offset)
                                      .Take(result.Count)
                                      .ToArray();
                messageBytes.AddRange(data);
                // Decoding all the accumulated bytes each pass keeps a multi-byte character that
                // is split across reads intact in the final string.
                receivedMessage = Encoding.UTF8.GetString(messageBytes.ToArray());

                if (result.EndOfMessage)
                {
                    break;
                }
            } while (true);

            return (result.MessageType, receivedMessage);
        }

        public async Task CloseAsync(CancellationToken token)
        {
            // Skips closing once the close handshake has already begun or finished.
            if (_clientWebSocket.State != WebSocketState.Closed &&
                _clientWebSocket.State != WebSocketState.CloseReceived)
            {
                await _clientWebSocket.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, token);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _clientWebSocket?.Dispose();
                    _clientWebSocket = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
