/*
 * Wraps a generated gRPC FirmwareUpdate client. It offers unary calls for the update type, product
 * information, error reporting and update checks, and a server-streaming StartUpdate that raises
 * OnUpdateStateChanged for each state it receives. It also runs a duplex file-serving loop: the
 * server sends file requests, each request is resolved concurrently by a caller-supplied function
 * (local directory or HTTP download) and queued on an unbounded channel, and a sender drains that
 * queue and streams each file back in 32 KiB chunks with a progress percent. Every call goes
 * through SetupRpcCall, which under the base SyncRoot lock installs a new shared cancellation
 * source and builds a client on the current gRPC channel. StartUpdate re-reads that shared field
 * on each iteration, so it observes whichever source the latest call installed.
 */
namespace Com.Dorlerex.FlowAutomation.RpcBridge
{
    using System;
    using System.Collections.Concurrent;
    using System.IO;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Channels;
    using System.Threading.Tasks;
    using global::Dorlerex.Automation;
    using Google.Protobuf;
    using Google.Protobuf.WellKnownTypes;
    using Grpc.Core;

    public class FirmwareUpdateClient : GrpcClientBase
    {
        /// <summary>
        /// Bytes per FileData message; for example, a 100,000-byte file goes out as 32768, 32768,
        /// 32768 and 1696 bytes.
        /// </summary>
        private const int ChunkSize = 32768;
        /// <summary>
        /// Queue between the GetFileData producers, of which several can run at once, and
        /// SendFiles; because it is unbounded, WriteAsync never waits for space.
        /// </summary>
        private readonly Channel<FileDataStruct> _fileDataChannel;
        private readonly FantasioHttpClient _httpClient;

        public FirmwareUpdateClient(string hostOrIpAddress, int servicePort)
            : base(hostOrIpAddress, servicePort)
        {
            _fileDataChannel = System.Threading.Channels.Channel.CreateUnbounded<FileDataStruct>(new UnboundedChannelOptions
            {
                SingleReader = true,
                SingleWriter = false,
            });
            _httpClient = new FantasioHttpClient();
        }

        public event Action<UpdateState>? OnUpdateStateChanged;

        public override void UpdateUriParameters(string host, int port)
        {
            base.UpdateUriParameters(host, port);
        }

        /// <summary>
        /// Unwraps the Type field from the response message.
        /// </summary>
        public async Task<UpdateType> SupportedUpdateType()
        {
            return (await SetupRpcCall(
                (c, t) => c.SupportedUpdateTypeAsync(Empty, cancellationToken: t))).Type;
        }

        public async Task<ProductInformation> GetProductInformation()
        {
            return await SetupRpcCall(
                (c, t) => c.GetProductInformationAsync(Empty, cancellationToken: t));
        }

        public async Task SendErrorState(ErrorCode errorCode, string details)
        {
            var errorHandlingMessage = new ErrorHandlingMessage
            {
                ErrorCode = errorCode,
                Details = details,
            };
            await SetupRpcCall(
                (c, t) => c.SendErrorStateAsync(errorHandlingMessage, cancellationToken: t));
        }

        /// <summary>
        /// Returns the Error of the first Error state; the loop otherwise ends only when the server
        /// closes the stream (NoError) or the shared token is cancelled (UnitOtherError).
        /// </summary>
        public async Task<ErrorHandlingMessage> StartUpdate(
            UpdateTechnique technique,
            string? url = null,
            FileOrigin origin = FileOrigin.UpdateServer,
            string? pin = null)
        {
            var updateParams = new UpdateParams
            {
                Technique = technique,
                Url = url ?? string.Empty,
                Origin = origin,
                Pin = pin,
            };
            // SetupRpcCall only starts the call under its lock; the response stream is read
            // afterwards, outside it.
            var serverCall = SetupRpcCall(
                (c, t) => c.StartUpdate(updateParams, cancellationToken: t));
            var updatestate = serverCall.ResponseStream;
            while (!_cancellationTokenSource.IsCancellationRequested &&
                   await updatestate.MoveNext(_cancellationTokenSource.Token))
            {
                var state = updatestate.Current.State;
                OnUpdateStateChanged?.Invoke(state);
                // States other than the three listed also fall out of the switch and keep the loop
                // going, so FirmwareUpdateCompleted alone does not end the method.
                switch (state)
                {
                    case UpdateState.Idle:
                    case UpdateState.FirmwareUpdateCompleted:
                        continue;
                    case UpdateState.Error:
                        return updatestate.Current.Error;
                }
            }

            // The loop exits either when MoveNext returns false or when cancellation is seen, and
            // this check tells the two apart.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                return new ErrorHandlingMessage
                {
                    ErrorCode = ErrorCode.UnitOtherError,
                    Details = "Cancellation Requested",
                };
            }

            return new ErrorHandlingMessage
            {
                ErrorCode = ErrorCode.NoError,
            };
        }

        /// <summary>
        /// A rejected or missing path yields NotFound with a null stream, which SendFiles never
        /// touches for non-OK results; an opened file is disposed by SendFiles after it is sent.
        /// </summary>
        public async Task BeginListeningForLocalFile(string baseDirectory, CancellationTokenSource cts)
        {
            await BeginListening(cts, async requestFileStream =>
                {
                    var fileName = Path.Combine(baseDirectory, requestFileStream.FileUrl);
                    if (!IsWithinDirectory(baseDirectory, fileName) || !File.Exists(fileName))
                    {
                        return (HttpStatusCode.NotFound, null!);
                    }

                    return await Task.Run(() => (HttpStatusCode.OK, (Stream)File.OpenRead(fileName)));
                });
        }

        /// <summary>
        /// Example: base "/data/fw" becomes "/data/fw/", so "/data/fw/../etc/x" resolves to
        /// "/data/etc/x" and fails, and the trailing separator stops "/data/fwx/a" from matching;
        /// the comparison ignores case.
        /// </summary>
        private static bool IsWithinDirectory(string baseDirectory, string path)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The status and stream from the HTTP download are passed through unchanged.
        /// </summary>
        public async Task BeginListeningForServerFile(CancellationTokenSource cts)
        {
            await BeginListening(cts, async requestFileStream =>
            {
                var cookies = new CookieContainer();
                foreach (var cookie in requestFileStream.Cookies)
                {
                    cookies.Add(new System.Net.Cookie(cookie.Key, cookie.Value, cookie.Path, cookie.Domain));
                }

                return await _httpClient.GetFileStream(requestFileStream.FileUrl, cookies);
            });
        }

        /// <summary>
        /// Runs one duplex session until either side finishes; RpcException and any other exception
        /// end the method without rethrowing.
        /// </summary>
        public async Task BeginListening(
            CancellationTokenSource cancellationTokenSource,
            Func<RequestFileStream, Task<(HttpStatusCode, Stream)>> getFileStream)
        {
            IAsyncStreamReader<RequestFileStream>? fileNameStream = null;
            var contextCts = new CancellationTokenSource();
            try
            {
                // The lambda ignores SetupRpcCall's token t and binds the call to contextCts, so
                // the call is cancelled by this session rather than by the shared source.
                var duplexCall = SetupRpcCall(
                    (c, t) => c.StartFileStreamListeners(cancellationToken: contextCts.Token));

                var fileDataStream = duplexCall.RequestStream;
                fileNameStream = duplexCall.ResponseStream;
                var sendFilesFilesTask = SendFiles(fileDataStream, cancellationTokenSource.Token);
                var receiveFilesFromServerTask = ReceiveFiles(fileNameStream, getFileStream);
                // SendFiles finishing first means the caller's token fired or sending failed, so
                // the request stream is completed and the call context is cancelled.
                if (await Task.WhenAny(sendFilesFilesTask, receiveFilesFromServerTask) == sendFilesFilesTask)
                {
                    await fileDataStream?.CompleteAsync()!;
                    contextCts.Cancel();
                    return;
                }

                // Reached when the server's stream of requests ends first; cancelling the caller's
                // source stops SendFiles' wait on the queue.
                cancellationTokenSource.Cancel();
            }
            catch (RpcException ex)
            {
                var statusCode = ex.StatusCode;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Requests are not awaited individually, so several can be resolved at once; each enters
        /// the queue when its resolution finishes, which decides the order in which SendFiles
        /// streams them.
        /// </summary>
        private async Task ReceiveFiles(
            IAsyncStreamReader<RequestFileStream> fileNameStream,
            Func<RequestFileStream, Task<(HttpStatusCode, Stream)>> getFileStream)
        {
            while (await fileNameStream.MoveNext())
            {
                var requestFileStream = fileNameStream.Current;
                GetFileData(requestFileStream, getFileStream)
                    .ContinueWith(t =>
                    {
                        // Reading IsFaulted observes a failed request's exception so it is not
                        // left unobserved.
                        _ = t.IsFaulted;
                    });
            }
        }

        /// <summary>
        /// Tags the resolved stream with FileUrl and RequestId so the server can match the chunks
        /// to its request.
        /// </summary>
        private async Task GetFileData(
            RequestFileStream requestFileStream,
            Func<RequestFileStream, Task<(HttpStatusCode, Stream)>> getFileStream)
        {
            var cookies = new CookieContainer();
            foreach (var cookie in requestFileStream.Cookies)
            {
                cookies.Add(new System.Net.Cookie(cookie.Key, cookie.Value, cookie.Path, cookie.Domain));
            }

            (HttpStatusCode statusCode, Stream data) = await getFileStream(requestFileStream);

            await _fileDataChannel.Writer.WriteAsync(new FileDataStruct
            {
                Data = data,
                Filename = requestFileStream.FileUrl,
                HttpStatusCode = statusCode,
                RequestId = requestFileStream.RequestId,
            });
        }

        /// <summary>
        /// Sends files one at a time, each fully before the next, and streams nothing for a
        /// zero-length file because the first read already returns 0.
        /// </summary>
        private async Task SendFiles(IClientStreamWriter<FileData> fileDataStream, CancellationToken cancellationToken)
        {
            // Declared outside the try so the catch can name the file in progress; before the
            // first read its Filename is null.
            var fd = new FileDataStruct();
            try
            {
                while (!cancellationToken.IsCancellationRequested &&
                       await _fileDataChannel.Reader.WaitToReadAsync(cancellationToken))
                {
                    fd = await _fileDataChannel.Reader.ReadAsync(cancellationToken);

                    // A non-OK result is reported with a single message that carries a status but
                    // no data.
                    if (fd.HttpStatusCode != HttpStatusCode.OK)
                    {
                        await fileDataStream.WriteAsync(new FileData
                        {
                            HttpStatusCode = (int)fd.HttpStatusCode,
                            Filename = fd.Filename,
                            RequestId = fd.RequestId,
                        });
                        continue;
                    }

                    using (var stream = fd.Data)
                    {
                        var buffer = new byte[ChunkSize];
                        // Length requires a seekable stream. Example percent: for a 40,000-byte
                        // file, the first chunk gives 100×32768/40000 = 81.92, sent as 81, and the
                        // second gives 100.
                        var length = stream.Length;
                        var sentBytesCount = 0;
                        int bytesRead;
                        while ((bytesRead = await stream.ReadAsync(buffer, 0, ChunkSize)) > 0)
                        {
                            sentBytesCount += bytesRead;
                            var percent = 100.0 * sentBytesCount / length;
                            await fileDataStream.WriteAsync(new FileData
                            {
                                HttpStatusCode = (int)HttpStatusCode.OK,
                                Percent = (int)percent,
                                Filename = fd.Filename,
                                Data = UnsafeByteOperations.UnsafeWrap(new ReadOnlyMemory<byte>(buffer, 0, bytesRead)),
                                RequestId = fd.RequestId,
                            });
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception)
            {
                // Any other failure sends one 500 message without a RequestId and ends sending,
                // which makes BeginListening take its send-finished branch.
                await fileDataStream.WriteAsync(new FileData
                {
                    HttpStatusCode = (int)HttpStatusCode.InternalServerError,
                    Filename = fd.Filename,
                });
            }
        }

        /// <summary>
        /// Takes the same parameters as StartUpdate but makes a single unary call.
        /// </summary>
        public async Task<CheckUpdateResponse> CheckUpdate(
            UpdateTechnique technique,
            string? url = null,
            FileOrigin origin = FileOrigin.UpdateServer,
            string? pin = null)
        {
            var updateParams = new UpdateParams
            {
                Technique = technique,
                Url = url ?? string.Empty,
                Origin = origin,
                Pin = pin,
            };
            return await SetupRpcCall(
                (c, t) => c.CheckUpdateAsync(updateParams, cancellationToken: t));
        }

        /// <summary>
        /// Each call replaces the shared cancellation source under SyncRoot and throws
        /// OperationCanceledException when no channel exists; the lock is held only while func
        /// starts the call.
        /// </summary>
        private T SetupRpcCall<T>(Func<FirmwareUpdate.FirmwareUpdateClient, CancellationToken, T> func)
        {
            lock (SyncRoot)
            {
                _cancellationTokenSource = new CancellationTokenSource();
                if (Channel == null)
                {
                    throw new OperationCanceledException();
                }

                var client = new FirmwareUpdate.FirmwareUpdateClient(Channel);
                return func(client, _cancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Data is null when HttpStatusCode is not OK.
        /// </summary>
        private struct FileDataStruct
        {
            public Stream Data;
            public string Filename;
            public HttpStatusCode HttpStatusCode;
            public string RequestId;
        }
    }
}
