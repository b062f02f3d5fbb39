/*
 * Base for gRPC clients that owns a Grpc.Core channel to host:port and a cancellation source that
 * derived classes replace for each call. The constructor switches on unencrypted HTTP/2 and sets
 * the certificate-validation callback, both process-wide, then builds the first channel through
 * UpdateUriParameters. Reconfiguring cancels the current source and shuts the old channel down
 * before creating the new one, all under SyncRoot.
 */
namespace Com.Dorlerex.FlowAutomation.RpcBridge
{
    using System;
    using System.Threading;
    using Google.Protobuf.WellKnownTypes;
    using Grpc.Core;

    public abstract class GrpcClientBase : IDisposable
    {
        public static readonly Empty Empty = new Empty();

        /// <summary>
        /// Lock shared with derived call setup, so creating a call and swapping the channel cannot
        /// interleave.
        /// </summary>
        internal protected virtual object SyncRoot { get; } = new object();
        protected internal CancellationTokenSource _cancellationTokenSource;
        private bool _disposed = false;
        private Channel _grpcChannel;
        private string _hostOrIpAddress;

        public GrpcClientBase(string hostOrIpAddress, int servicePort)
        {
            AppContext.SetSwitch("System.Net.Http.SocketsHttpHandler.Http2UnencryptedSupport", true);
            // Replaces any earlier process-wide callback; a certificate is accepted only when
            // SslPolicyErrors is None.
            System.Net.ServicePointManager.ServerCertificateValidationCallback
             = (c, t, k, g) =>
            {
                return g == System.Net.Security.SslPolicyErrors.None;
            };
            // This virtual call runs a derived override before the derived constructor body
            // executes.
            UpdateUriParameters(hostOrIpAddress, servicePort);
        }

        public virtual string HostOrIPAddress => _hostOrIpAddress;

        public int ServicePort { get; private set; }

        public virtual Channel Channel => _grpcChannel;

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _cancellationTokenSource?.Cancel();
            // The shutdown is not awaited, so Dispose returns before the channel has closed.
            Channel.ShutdownAsync();
            _disposed = true;
        }

        public virtual void UpdateUriParameters(string host, int port)
        {
            lock (SyncRoot)
            {
                _hostOrIpAddress = host;
                ServicePort = port;
                var addr = $"{_hostOrIpAddress}:{ServicePort}";
                if (_grpcChannel != default)
                {
                    _cancellationTokenSource?.Cancel();
                    _cancellationTokenSource = default!;
                    _grpcChannel.ShutdownAsync();
                    _grpcChannel = default!;
                }

                // The new channel uses ChannelCredentials.Insecure, so it carries no TLS.
                _grpcChannel = new Channel(addr, ChannelCredentials.Insecure);
            }
        }
    }
}
