/*
 * Wraps a generated gRPC result service so callers can fetch, list, flag and delete stored
 * results, attachments and support packages on a remote host. Every public method goes through
 * SetupRpcCall. Under the base class's SyncRoot lock, it puts a new cancellation source in the
 * shared _cancellationTokenSource field, checks that Channel exists and builds a new generated
 * client for that one call. Unary calls are awaited, and their replies are returned or unwrapped.
 * Streamed downloads read server messages one at a time and copy each chunk's bytes into either a
 * new MemoryStream or a stream the caller supplies.
 */
using Dorlerex.Automation;
using static Dorlerex.Automation.Result;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Com.Dorlerex.FlowAutomation.RpcBridge
{
    /// <summary>
    /// This class has the same name as the generated client type, which is why the generated one is
    /// written with a global:: qualifier below.
    /// </summary>
    public class ResultClient : GrpcClientBase
    {
        public ResultClient(string hostOrIpAddress, int port) : base(hostOrIpAddress, port) { }

        /// <summary>
        /// Buffers the whole streamed result in memory before returning, so the full payload must
        /// fit in memory; the overload taking a Stream writes each chunk through as it arrives.
        /// </summary>
        public async Task<Stream> GetResult(string identifier)
        {
            var call = SetupRpcCall((c, t) =>
            {
                var id = new Identifier { Id = identifier };
                return c.GetResultById(id, null, null, t);
            });

            var reader = call.ResponseStream;
            var ms = new MemoryStream();
            // Stops when the server ends the stream or the cancellation source is cancelled; the
            // field is read on each pass, so the check uses whichever source the latest
            // SetupRpcCall stored.
            while (!_cancellationTokenSource.IsCancellationRequested && await reader.MoveNext(_cancellationTokenSource.Token))
            {
                var bytes = reader.Current.Data.Memory.ToArray();
                await ms.WriteAsync(bytes, 0, bytes.Length);
            }
            // Rewinds to position 0 so the caller reads from the start; without it the stream
            // would look empty, since writing left its position at the end.
            ms.Seek(0, SeekOrigin.Begin);
            return ms;
        }

        /// <summary>
        /// Writes each chunk to the caller's stream in arrival order, and never rewinds or disposes
        /// it, so the stream's position afterwards is wherever the last write left it.
        /// </summary>
        public async Task GetResult(string identifier, Stream stream)
        {
            var call = SetupRpcCall((c, t) =>
            {
                var id = new Identifier { Id = identifier };
                return c.GetResultById(id, null, null, t);
            });

            var reader = call.ResponseStream;
            while (!_cancellationTokenSource.IsCancellationRequested && await reader.MoveNext(_cancellationTokenSource.Token))
            {
                var bytes = reader.Current.Data.Memory.ToArray();
                await stream.WriteAsync(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Same buffering pattern as GetResult, applied to the service's attachment stream.
        /// </summary>
        public async Task<Stream> GetAttachment(string identifier)
        {
            var call = SetupRpcCall((c, t) =>
            {
                var id = new Identifier { Id = identifier };
                return c.GetAttachmentById(id, null, null, t);
            });

            var reader = call.ResponseStream;
            var ms = new MemoryStream();
            while (!_cancellationTokenSource.IsCancellationRequested && await reader.MoveNext(_cancellationTokenSource.Token))
            {
                var bytes = reader.Current.Data.Memory.ToArray();
                await ms.WriteAsync(bytes, 0, bytes.Length);
            }
            ms.Seek(0, SeekOrigin.Begin);
            return ms;
        }

        public async Task GetAttachment(string identifier, Stream stream)
        {
            var call = SetupRpcCall((c, t) =>
            {
                var id = new Identifier { Id = identifier };
                return c.GetAttachmentById(id, null, null, t);
            });

            var reader = call.ResponseStream;
            while (!_cancellationTokenSource.IsCancellationRequested && await reader.MoveNext(_cancellationTokenSource.Token))
            {
                var bytes = reader.Current.Data.Memory.ToArray();
                await stream.WriteAsync(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Sends all identifiers in one IdList request; a null array is rejected here before any
        /// call is made, while an empty array goes out as an empty list.
        /// </summary>
        public async Task<ResultSummaryListObjectReply> GetResultSummaries(string[] identifiers)
        {
            if (identifiers == null) throw new ArgumentNullException(nameof(identifiers));

            var ids = new IdList();
            ids.Identifiers.AddRange(identifiers);

            return await SetupRpcCall((c, t) => c.GetResultSummariesByIdListAsync(ids, null, null, t));
        }

        /// <summary>
        /// Offset and Count page through the summaries on the server; for example offset 20 and
        /// count 10 requests ten entries starting after the first twenty.
        /// </summary>
        public async Task<ResultSummaryListObjectReply> GetResultSummaries(uint offset, uint count)
        {
            var indexrange = new IndexRangeRequest { Count = count, Offset = offset };

            return await SetupRpcCall((c, t) => c.GetResultSummariesByIndexRangeAsync(indexrange, null, null, t));
        }

        /// <summary>
        /// Leaves Offset and Count at their protobuf default of zero and sets ReturnAll instead.
        /// </summary>
        public async Task<ResultSummaryListObjectReply> GetAllResultSummaries()
        {
            var indexrange = new IndexRangeRequest { ReturnAll = true };

            return await SetupRpcCall((c, t) => c.GetResultSummariesByIndexRangeAsync(indexrange, null, null, t));
        }

        public async Task<ResultInformation> GetResultInformation()
        {
            return await SetupRpcCall((c, t) => c.GetResultInformationAsync(Empty, null, null, t));
        }

        public async Task<ResultDetailsListReply> GetResultDetailsListByIdList(string[] identifiers)
        {
            if (identifiers == null) throw new ArgumentNullException(nameof(identifiers));

            var ids = new IdList();
            ids.Identifiers.AddRange(identifiers);

            return await SetupRpcCall((c, t) => c.GetResultDetailsListByIdListAsync(ids, null, null, t));
        }

        public async Task<ResultDetailsListReply> GetResultDetails(uint offset, uint count)
        {
            var indexrange = new IndexRangeRequest { Count = count, Offset = offset };

            return await SetupRpcCall((c, t) => c.GetResultDetailsListByIndexRangeAsync(indexrange, null, null, t));
        }

        public async Task<ResultDetailsListReply> GetAllResultDetails()
        {
            var indexrange = new IndexRangeRequest { ReturnAll = true };

            return await SetupRpcCall((c, t) => c.GetResultDetailsListByIndexRangeAsync(indexrange, null, null, t));
        }

        public async Task<ResultDetailsReply> GetResultDetails(string identifier)
        {
            return await SetupRpcCall((c, t) => c.GetResultDetailsByIdAsync(new Identifier { Id = identifier }, null, null, t));
        }

        public async Task<string[]> GetResultIds(uint offset, uint count)
        {
            var indexrange = new IndexRangeRequest { Count = count, Offset = offset };

            var ids = await SetupRpcCall((c, t) => c.GetResultIdsByIndexRangeAsync(indexrange, null, null, t));
            // ToArray copies the reply's repeated Identifiers into a new string array; an empty
            // reply yields an empty array.
            return ids.Identifiers.ToArray();
        }

        public async Task<string[]> GetAllResultIds()
        {
            var indexrange = new IndexRangeRequest { ReturnAll = true };

            var ids = await SetupRpcCall((c, t) => c.GetResultIdsByIndexRangeAsync(indexrange, null, null, t));
            return ids.Identifiers.ToArray();
        }

        /// <summary>
        /// Sends the identifier and the new TransferState together in a single
        /// TransferredFlagRequest; nothing is returned, so a failure shows up only as an exception
        /// from the awaited call.
        /// </summary>
        public async Task SetTransferStatus(string identifier, TransferState state)
        {
            var transferredFlag = new TransferredFlagRequest() { Identifier = identifier, State = state };

            await SetupRpcCall((c, t) => c.SetTransferStatusAsync(transferredFlag, null, null, t));
        }

        public async Task DeleteAllResults()
        {
            await SetupRpcCall((c, t) => c.DeleteAllResultsAsync(Empty, null, null, t));
        }

        public async Task DeleteResultById(string identifier)
        {
            var transferredFlag = new Identifier() { Id = identifier };

            await SetupRpcCall((c, t) => c.DeleteResultByIdAsync(transferredFlag, null, null, t));
        }

        public async Task DeleteResultsByIds(string[] identifiers)
        {
            var ids = new IdList();
            ids.Identifiers.AddRange(identifiers);

            await SetupRpcCall((c, t) => c.DeleteResultsByIdListAsync(ids, null, null, t));
        }

        /// <summary>
        /// Exposes the reply's Descriptors through AsEnumerable rather than copying them into a new
        /// collection.
        /// </summary>
        public async Task<IEnumerable<SupportPackageDescriptor>> GetSupportPackageList()
        {
            var reply = await SetupRpcCall((c, t) => c.GetSupportPackageListAsync(Empty, null, null, t));
            return reply.Descriptors.AsEnumerable();
        }

        /// <summary>
        /// Support packages have only the form that streams into a stream the caller supplies; each
        /// chunk is written straight to it.
        /// </summary>
        public async Task GetSupportPackage(string identifier, Stream stream)
        {
            var call = SetupRpcCall((c, t) => 
            {
                var id = new Identifier { Id = identifier };
                return c.GetSupportPackageFile(id, null, null, t); 
            });

            var reader = call.ResponseStream;
            while (!_cancellationTokenSource.IsCancellationRequested && await reader.MoveNext(_cancellationTokenSource.Token))
            {
                var bytes = reader.Current.Data.Memory.ToArray();
                await stream.WriteAsync(bytes, 0, bytes.Length);
            }
        }

        public async Task DeleteSupportPackageById(string identifier)
        {
            var id = new Identifier() { Id = identifier };

            await SetupRpcCall((c, t) => c.DeleteSupportPackageFileAsync(id, null, null, t));
        }

        /// <summary>
        /// Creates the call while holding SyncRoot but returns before the call completes, so the
        /// lock covers only setup and not the awaited RPC or the reading of its stream.
        /// </summary>
        private T SetupRpcCall<T>(Func<global::Dorlerex.Automation.Result.ResultClient, System.Threading.CancellationToken, T> func)
        {
            lock (SyncRoot)
            {
                // Replaces the shared source on every call, and the streaming loops then check
                // this new source; the previous source is neither cancelled nor disposed here.
                _cancellationTokenSource = new System.Threading.CancellationTokenSource();
                // A missing Channel is reported as OperationCanceledException, the same exception
                // type a cancelled operation raises.
                if (Channel == null) throw new OperationCanceledException();

                // Wraps the shared Channel in a new generated client for each call and passes it
                // to func together with the token of the source just created.
                var client = new global::Dorlerex.Automation.Result.ResultClient(Channel);
                return func(client, _cancellationTokenSource.Token);
            }
        }
    }
}
