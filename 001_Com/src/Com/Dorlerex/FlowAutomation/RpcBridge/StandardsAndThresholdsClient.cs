/*
 * Wraps a generated gRPC StandardsAndThresholds client in async methods that list, read, add,
 * update, delete and select standards and read threshold sets, all exchanged as JSON strings keyed
 * by id. Each public method builds its request message and passes a lambda to SetupRpcCall, which
 * builds a client on the base class Channel under SyncRoot. The method then awaits the returned
 * call and takes one field from the reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dorlerex.Automation;
using Google.Protobuf.WellKnownTypes;

namespace Com.Dorlerex.FlowAutomation.RpcBridge
{
    public class StandardsAndThresholdsClient : GrpcClientBase
    {
        public StandardsAndThresholdsClient(string hostOrIpAddress, int port) : base(hostOrIpAddress, port)
        {
        }

        // Standards =======================================================
        public async Task<List<string>> GetStandardList()
        {
            // ToList copies the reply's Identifiers into a new List, so the caller can change it
            // freely.
            return (await SetupRpcCall(
                (c, t) => c.GetStandardListAsync(Empty, null, null, t))).Identifiers.ToList();
        }

        public async Task<string> GetStandardById(string id)
        {
            var identifier = new Identifier()
            {
                Id = id
            };
            return (await SetupRpcCall(
                (c, t) => c.GetStandardByIdAsync(identifier, null, null, t))).Json;
        }

        public async Task<string> AddStandard(string json)
        {
            var jsonItem = new JsonItem()
            {
                Json = json
            };
            // Hands back the Id field of the reply, which the caller needs for later by-id calls.
            return (await SetupRpcCall(
                (c, t) => c.AddStandardAsync(jsonItem, null, null, t))).Id;
        }

        public async Task UpdateStandard(string id, string json)
        {
            var request = new UpdateRequest()
            {
                Id = id,
                Json = json
            };
            await SetupRpcCall(
                (c, t) => c.UpdateStandardAsync(request, null, null, t));
        }

        public async Task DeleteStandardById(string id)
        {
            var identifier = new Identifier()
            {
                Id = id
            };
            await SetupRpcCall(
                (c, t) => c.DeleteStandardByIdAsync(identifier, null, null, t));
        }

        public async Task DeleteAllStandards()
        {
            await SetupRpcCall(
                (c, t) => c.DeleteAllStandardsAsync(Empty, null, null, t));
        }

        public async Task<string> GetCurrentStandard()
        {
            // Only the selected standard's id comes back, not its JSON; GetStandardById fetches
            // the body.
            return (await SetupRpcCall(
                (c, t) => c.GetCurrentStandardAsync(Empty, null, null, t))).Id;
        }

        public async Task SelectStandard(string id)
        {
            var identifier = new Identifier()
            {
                Id = id
            };
            await SetupRpcCall(
                (c, t) => c.SelectStandardAsync(identifier, null, null, t));
        }

        // Threshold Sets =======================================================
        public async Task<IList<ThresholdSetElement>> GetThresholdSetList()
        {
            // Items are copied into a new List, matching GetStandardList.
            return (await SetupRpcCall(
                (c, t) => c.GetThresholdSetListAsync(Empty, null, null, t))).Items.ToList();
        }

        public async Task<string> GetThresholdSetById(string id)
        {
            var identifier = new Identifier()
            {
                Id = id
            };
            return (await SetupRpcCall(
                (c, t) => c.GetThresholdSetByIdAsync(identifier, null, null, t))).Json;
        }

        /// <summary>
        /// The lock covers only starting the call, not awaiting it, so the returned task completes
        /// after SyncRoot is released. If Channel is null, this throws OperationCanceledException
        /// rather than attempting a call.
        /// </summary>
        private T SetupRpcCall<T>(Func<StandardsAndThresholds.StandardsAndThresholdsClient, CancellationToken, T> func)
        {
            lock (SyncRoot)
            {
                // A new source replaces the field on every call, even one that then throws, so the
                // field holds only the latest call's token.
                _cancellationTokenSource = new CancellationTokenSource();

                if (Channel == null)
                {
                    throw new OperationCanceledException();
                }

                var client = new StandardsAndThresholds.StandardsAndThresholdsClient(Channel);
                return func(client, _cancellationTokenSource.Token);
            }
        }
    }
}
