using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Com.Dorlerex.FlowAutomation.RpcBridge;
using Dorlerex.Automation;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>
    /// 001's clients against a test unit served in this process on 127.0.0.1 (a port the system picks),
    /// stopped after each test.
    /// </summary>
    public class RpcBridgeTests : IDisposable
    {
        readonly Server server;
        readonly UnitJobs jobs = new UnitJobs();
        readonly UnitResults results = new UnitResults();

        public RpcBridgeTests()
        {
            server = new Server
            {
                Services = { Job.BindService(jobs), Result.BindService(results) },
                Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) },
            };
            server.Start();
        }

        int Port => server.Ports.Single().BoundPort;

        public void Dispose()
        {
            if (!server.ShutdownAsync().Wait(TimeSpan.FromSeconds(10)))
            {
                server.KillAsync().Wait(TimeSpan.FromSeconds(10));
            }
        }

        [Fact]
        public async Task JobIsSentInChunksUpdatedAndReadBack()
        {
            // Random text barely compresses, so the job goes out in several chunks.
            var random = new Random(7);
            string json = "{\"Name\":\"" + new string(Enumerable.Range(0, 100000).Select(_ => (char)random.Next('a', 'z' + 1)).ToArray()) + "\"}";
            using (var client = new JobsClient("127.0.0.1", Port))
            {
                await client.AddNewJob(json);
                Assert.True(jobs.ChunkSizes.Count > 1);
                Assert.All(jobs.ChunkSizes, size => Assert.InRange(size, 1, 32768));

                string id = (await client.GetJobList()).Single().Id;
                Assert.Equal(json, await client.GetJobById(id));

                await client.UpdateJob("{\"Name\":\"renamed\"}", id);
                Assert.Equal("{\"Name\":\"renamed\"}", await client.GetJobById(id));
            }
        }

        [Fact]
        public async Task ResultFilesAndTransferFlagsReachTheUnit()
        {
            byte[] brief = Encoding.UTF8.GetBytes(new string('r', 70000));
            results.Files["r1"] = brief;
            using (var client = new ResultClient("127.0.0.1", Port))
            {
                using (Stream stream = await client.GetResult("r1"))
                {
                    Assert.Equal(0, stream.Position);
                    Assert.Equal(brief, ((MemoryStream)stream).ToArray());
                }

                Assert.Equal(new[] { "r1" }, await client.GetAllResultIds());
                await client.SetTransferStatus("r1", TransferState.Transferred);
                Assert.Equal(TransferState.Transferred, results.States["r1"]);

                await Assert.ThrowsAsync<ArgumentNullException>(() => client.GetResultSummaries(null));
                var error = await Assert.ThrowsAsync<RpcException>(() => client.GetResult("missing"));
                Assert.Equal(StatusCode.NotFound, error.StatusCode);
            }
        }

        /// <summary>The unit's job store: jobs kept as the Deflate text the client sends.</summary>
        class UnitJobs : Job.JobBase
        {
            readonly ConcurrentDictionary<string, byte[]> store = new ConcurrentDictionary<string, byte[]>();
            public readonly List<int> ChunkSizes = new List<int>();

            public override async Task<Empty> AddNewJob(IAsyncStreamReader<BinaryData> requestStream, ServerCallContext context)
            {
                var data = new MemoryStream();
                while (await requestStream.MoveNext())
                {
                    ChunkSizes.Add(requestStream.Current.Data.Length);
                    requestStream.Current.Data.WriteTo(data);
                }
                Inflate(data.ToArray());
                store[Guid.NewGuid().ToString()] = data.ToArray();
                return new Empty();
            }

            public override async Task<Empty> UpdateJob(IAsyncStreamReader<UpdateJson> requestStream, ServerCallContext context)
            {
                var data = new MemoryStream();
                string id = null;
                while (await requestStream.MoveNext())
                {
                    id = requestStream.Current.JobId;
                    requestStream.Current.Data.WriteTo(data);
                }
                if (id == null || !store.ContainsKey(id))
                {
                    throw new RpcException(new Status(StatusCode.NotFound, "no job " + id));
                }
                store[id] = data.ToArray();
                return new Empty();
            }

            public override Task<JobList> GetJobList(Empty request, ServerCallContext context)
            {
                var list = new JobList();
                list.Items.AddRange(store.Keys.Select(id => new JobListItem { Id = id, Name = Inflate(store[id]) }));
                return Task.FromResult(list);
            }

            public override async Task GetJobById(Identifier request, IServerStreamWriter<BinaryData> responseStream, ServerCallContext context)
            {
                byte[] data = store[request.Id];
                for (int offset = 0; offset < data.Length; offset += 10000)
                {
                    await responseStream.WriteAsync(new BinaryData { Data = ByteString.CopyFrom(data, offset, Math.Min(10000, data.Length - offset)) });
                }
            }

            static string Inflate(byte[] data)
            {
                using (var input = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
                using (var reader = new StreamReader(input, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>The unit's result store.</summary>
        class UnitResults : Result.ResultBase
        {
            public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
            public readonly Dictionary<string, TransferState> States = new Dictionary<string, TransferState>();

            public override async Task GetResultById(Identifier request, IServerStreamWriter<BinaryData> responseStream, ServerCallContext context)
            {
                if (!Files.TryGetValue(request.Id, out byte[] data))
                {
                    throw new RpcException(new Status(StatusCode.NotFound, "no result " + request.Id));
                }
                for (int offset = 0; offset < data.Length; offset += 32768)
                {
                    await responseStream.WriteAsync(new BinaryData { Data = ByteString.CopyFrom(data, offset, Math.Min(32768, data.Length - offset)) });
                }
            }

            public override Task<IdList> GetResultIdsByIndexRange(IndexRangeRequest request, ServerCallContext context)
            {
                var ids = new IdList();
                ids.Identifiers.AddRange(request.ReturnAll ? Files.Keys : Files.Keys.Skip((int)request.Offset).Take((int)request.Count));
                return Task.FromResult(ids);
            }

            public override Task<Empty> SetTransferStatus(TransferredFlagRequest request, ServerCallContext context)
            {
                States[request.Identifier] = request.State;
                return Task.FromResult(new Empty());
            }
        }
    }
}
