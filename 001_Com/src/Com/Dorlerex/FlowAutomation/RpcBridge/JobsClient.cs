/*
 * Wraps a gRPC job service. Job JSON is deflate-compressed and sent to the server in
 * client-streamed chunks when adding or updating a job, and it is fetched back as a server stream
 * that is reassembled and inflated into a string. The other calls are single request/response
 * calls. Every call goes through SetupRpcCall, which installs a fresh shared
 * _cancellationTokenSource under the SyncRoot lock before building a client on Channel. The
 * streaming loops read that field, not a captured copy, so they check whichever source the most
 * recent call installed.
 */
using Google.Protobuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Com.Dorlerex.FlowAutomation.RpcBridge
{
    public class JobsClient : GrpcClientBase
    {
        /// <summary>
        /// Upper bound for each streamed chunk. For example, a 70000-byte compressed payload is
        /// sent as chunks of 32768, 32768 and 4464 bytes.
        /// </summary>
        const int ChunkSize = 32768;
        public JobsClient(string hostOrIpAddress, int port) : base(hostOrIpAddress, port) { }

        /// <summary>
        /// Compresses the JSON, opens a client stream, writes chunks until the data runs out or
        /// cancellation is requested, then awaits the single response so that server errors surface
        /// here.
        /// </summary>
        public async Task AddNewJob(string json)
        {
            var zippedBytes = Compress(json);
            var buffer = new byte[ChunkSize];
            using (var memoryStream = new MemoryStream(zippedBytes))
            {
                var rpcCall = SetupRpcCall(
                    (c, t) => c.AddNewJob(cancellationToken: _cancellationTokenSource.Token)
                ); ;
                while (!_cancellationTokenSource.IsCancellationRequested)
                {
                    // ReadAsync returns 0 once the MemoryStream is exhausted, which ends the loop.
                    int bytesRead = await memoryStream.ReadAsync(buffer, 0, ChunkSize);
                    if (bytesRead <= 0)
                        break;
                    await rpcCall.RequestStream.WriteAsync(new global::Dorlerex.Automation.BinaryData
                    {
                        // UnsafeWrap shares the buffer instead of copying it. The next ReadAsync
                        // overwrites that buffer only after this write has been awaited.
                        Data = UnsafeByteOperations.UnsafeWrap(buffer.AsMemory(0, bytesRead))
                    });
                }
                // Signals that no more chunks follow, before the final response is awaited.
                await rpcCall.RequestStream.CompleteAsync();
                await rpcCall.ResponseAsync;
            }
        }

        public async Task DeleteJob(string id)
        {
            await SetupRpcCall(
                (c, t) => c.DeleteJobAsync(new global::Dorlerex.Automation.Identifier { Id = id }, cancellationToken: _cancellationTokenSource.Token)
            ); ;
        }

        public async Task<List<global::Dorlerex.Automation.JobListItem>> GetJobList()
        {
            var jobList = await SetupRpcCall(
                    (c, t) => c.GetJobListAsync(Empty, cancellationToken: _cancellationTokenSource.Token)
            );
            // Copies the protobuf repeated field into a plain List.
            return jobList.Items.ToList();
        }

        public async Task<string> GetJobById(string id)
        {
            // Chunks arrive as BinaryData messages and are appended in arrival order. The
            // concatenated bytes are then inflated as one deflate stream.
            var responsStream = SetupRpcCall(
                    (c, t) => c.GetJobById(new global::Dorlerex.Automation.Identifier { Id = id }, cancellationToken: t)
            ).ResponseStream;

            using (var memoryStream = new MemoryStream())
            {
                while (!_cancellationTokenSource.IsCancellationRequested &&
                    await responsStream.MoveNext(_cancellationTokenSource.Token))
                {
                    var bytes = responsStream.Current.Data.Memory.ToArray();
                    await memoryStream.WriteAsync(bytes, 0, bytes.Length);
                }
                return Decompress(memoryStream.ToArray());
            }
        }

        public async Task<global::Dorlerex.Automation.JobDetails> GetJobDetailsById(string id)
        {
            return await SetupRpcCall(
                    (c, t) => c.GetJobDetailsByIdAsync(new global::Dorlerex.Automation.Identifier { Id = id }, cancellationToken: _cancellationTokenSource.Token)
            );
        }

        /// <summary>
        /// Follows the same chunked upload as AddNewJob, but every chunk also carries the job id.
        /// </summary>
        public async Task UpdateJob(string json, string id)
        {
            var zippedBytes = Compress(json);
            var buffer = new byte[ChunkSize];
            using (var memoryStream = new MemoryStream(zippedBytes))
            {
                var rpcCall = SetupRpcCall(
                    (c, t) => c.UpdateJob(cancellationToken: _cancellationTokenSource.Token)
                ); ;
                while (!_cancellationTokenSource.IsCancellationRequested)
                {
                    int bytesRead = await memoryStream.ReadAsync(buffer, 0, ChunkSize);
                    if (bytesRead <= 0)
                        break;
                    await rpcCall.RequestStream.WriteAsync(new global::Dorlerex.Automation.UpdateJson
                    {
                        JobId = id,
                        Data = UnsafeByteOperations.UnsafeWrap(buffer.AsMemory(0, bytesRead))
                    });
                }
                await rpcCall.RequestStream.CompleteAsync();
                await rpcCall.ResponseAsync;
            }
        }

        public async Task SelectById(string id)
        {
            await SetupRpcCall(
                    (c, t) => c.SelectJobAsync(new global::Dorlerex.Automation.Identifier { Id = id }, cancellationToken: _cancellationTokenSource.Token)
            );
        }

        public async Task<global::Dorlerex.Automation.JobListItem> GetCurrentJob()
        {
            return await SetupRpcCall(
                    (c, t) => c.GetCurrentJobAsync(Empty, cancellationToken: _cancellationTokenSource.Token)
            );
        }

        /// <summary>
        /// Runs the given call on a new JobClient and returns what the function produces, such as
        /// an async call object or task. That result is not awaited inside the lock. If Channel is
        /// null, it throws OperationCanceledException after replacing the token source.
        /// </summary>
        private T SetupRpcCall<T>(Func<global::Dorlerex.Automation.Job.JobClient, CancellationToken, T> func)
        {
            lock (SyncRoot)
            {
                _cancellationTokenSource = new CancellationTokenSource();
                if (Channel is null)
                {
                    throw new OperationCanceledException();
                }
                var client = new global::Dorlerex.Automation.Job.JobClient(Channel);
                return func(client, _cancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Inverse of Compress: inflates raw deflate data and decodes it as UTF-8.
        /// </summary>
        private string Decompress(byte[] bytes)
        {
            byte[] decompressed;
            using (var fs = new MemoryStream(bytes))
            using (var fsd = new DeflateStream(fs, CompressionMode.Decompress))
            using (var ms = new MemoryStream())
            {
                fsd.CopyTo(ms);
                decompressed = ms.ToArray();
            }
            return Encoding.UTF8.GetString(decompressed);
        }

        private byte[] Compress(string value)
        {
            byte[] zipped;
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(value)))
            using (var output = new MemoryStream())
            {
                // leaveOpen keeps output usable after this DeflateStream is disposed. Disposal
                // flushes the final compressed block, so ToArray has to run after this statement.
                using (var dstream = new DeflateStream(output, System.IO.Compression.CompressionLevel.Fastest, true))
                    ms.CopyTo(dstream);
                zipped = output.ToArray();
            }
            return zipped;
        }
    }
}
