// Stand-in for a test unit on the network (a device, not rebuilt) that the reporting program's instrument tab (166)
// finds and talks to. It announces its automation service to the Zeroconf stand-in's unicast queries on this machine
// (UDP 127.0.0.1:5353, the address stubs/Zeroconf asks by default) and serves gRPC on 127.0.0.1:49240 (the port 166
// names for a unit's automation server on the PC; the second and third arguments give other ports). Everything it
// answers comes from its folder (default ~/.instrument-unit, or the first argument):
//   results/[job/[test point/]]file  each measurement file is one result: the file is its attachment, its brief is a
//                                    JSON description made from it (a .json measurement, as a FIP result, is its own
//                                    brief and its attachment the file gzipped); the folders name its job and test point
//   standards/<name>.json            the pass/fail criteria (added, replaced, listed, read and deleted)
//   support/*                        support packages offered for download
//   version.txt, updates/<v>.lip     the unit's firmware version and the packages its update server offers: the newest
//                                    newer package is offered, and installing it writes its version to version.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Dorlerex.Automation;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FastReporter.InstrumentUnit
{
    internal static class Program
    {
        internal static string Folder;

        private static void Main(string[] args)
        {
            Folder = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".instrument-unit");
            int port = args.Length > 1 ? int.Parse(args[1]) : 49240;
            int responderPort = args.Length > 2 ? int.Parse(args[2]) : 5353;
            foreach (string sub in new[] { "results", "standards", "support", "updates" })
            {
                Directory.CreateDirectory(Path.Combine(Folder, sub));
            }
            var server = new Server
            {
                Services = { Result.BindService(new Results()), StandardsAndThresholds.BindService(new Standards()), FirmwareUpdate.BindService(new Firmware()) },
                Ports = { new ServerPort("127.0.0.1", port, ServerCredentials.Insecure) }
            };
            server.Start();
            Console.WriteLine("Test unit stand-in FTB-1 (UNIT0001): gRPC on 127.0.0.1:" + port + ", files in " + Folder);
            Responder.Serve(responderPort, "UNIT0001", port, "txtvers=2", "sn=UNIT0001", "model=FTB-1", "instr=FTB", "devinfo", "results", "stds", "update");
        }

        internal static async Task Stream(byte[] bytes, IServerStreamWriter<BinaryData> writer)
        {
            int offset = 0;
            do
            {
                int count = Math.Min(65536, bytes.Length - offset);
                await writer.WriteAsync(new BinaryData { Data = ByteString.CopyFrom(bytes, offset, count) });
                offset += count;
            }
            while (offset < bytes.Length);
        }
    }

    /// <summary>The results: every file under results/, its job and test point taken from the folders that hold it.</summary>
    internal sealed class Results : Result.ResultBase
    {
        private sealed class Item
        {
            public string Id, Path, Name, TestId, JobId;
        }

        private static List<Item> Items()
        {
            string root = Path.Combine(Program.Folder, "results");
            return Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).Select(file =>
            {
                string[] parts = file.Substring(root.Length + 1).Split(Path.DirectorySeparatorChar);
                string id;
                using (var sha = SHA1.Create())
                {
                    id = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(file.Substring(root.Length))).Take(8).Select(b => b.ToString("x2")));
                }
                return new Item
                {
                    Id = id, Path = file, Name = Path.GetFileNameWithoutExtension(file),
                    JobId = parts.Length > 1 ? parts[0] : "", TestId = parts.Length > 2 ? parts[1] : Path.GetFileNameWithoutExtension(file)
                };
            }).ToList();
        }

        private static IEnumerable<Item> Range(IndexRangeRequest request) =>
            request.ReturnAll ? Items() : Items().Skip((int)request.Offset).Take((int)request.Count);

        private static Item Find(string id) => Items().FirstOrDefault(i => i.Id == id) ?? throw new RpcException(new Status(StatusCode.NotFound, "No result " + id));

        private static SummaryObject Summary(Item i) => new SummaryObject { Id = i.Id, Name = i.Name, TestId = i.TestId, JobId = i.JobId, JobName = i.JobId };

        /// <summary>A measurement kept as JSON (a FIP result) is its own brief; its attachment is then the file gzipped.</summary>
        private static bool IsJson(Item i) => Path.GetExtension(i.Path).Equals(".json", StringComparison.OrdinalIgnoreCase);

        private static ResultDetailsReply Details(Item i) => new ResultDetailsReply
        {
            Identifier = i.Id, HasBrief = true, BriefFilename = i.Name + ".json", HasAttachment = true, AttachmentFilename = IsJson(i) ? i.Name + ".json.gz" : Path.GetFileName(i.Path),
            DateTime = Timestamp.FromDateTime(File.GetLastWriteTimeUtc(i.Path))
        };

        public override Task<ResultSummaryListObjectReply> GetResultSummariesByIndexRange(IndexRangeRequest request, ServerCallContext context) =>
            Task.FromResult(new ResultSummaryListObjectReply { Values = { Range(request).Select(Summary) } });

        public override Task<ResultSummaryListObjectReply> GetResultSummariesByIdList(IdList request, ServerCallContext context) =>
            Task.FromResult(new ResultSummaryListObjectReply { Values = { request.Identifiers.Select(Find).Select(Summary) } });

        public override Task<ResultDetailsListReply> GetResultDetailsListByIndexRange(IndexRangeRequest request, ServerCallContext context) =>
            Task.FromResult(new ResultDetailsListReply { ResultDetails = { Range(request).Select(Details) } });

        public override Task<ResultDetailsListReply> GetResultDetailsListByIdList(IdList request, ServerCallContext context) =>
            Task.FromResult(new ResultDetailsListReply { ResultDetails = { request.Identifiers.Select(Find).Select(Details) } });

        public override Task<ResultDetailsReply> GetResultDetailsById(Identifier request, ServerCallContext context) => Task.FromResult(Details(Find(request.Id)));

        public override Task<ResultInformation> GetResultInformation(Empty request, ServerCallContext context) =>
            Task.FromResult(new ResultInformation { ResultCount = (uint)Items().Count });

        public override Task<IdList> GetResultIdsByIndexRange(IndexRangeRequest request, ServerCallContext context) =>
            Task.FromResult(new IdList { Identifiers = { Range(request).Select(i => i.Id) } });

        public override Task GetResultById(Identifier request, IServerStreamWriter<BinaryData> responseStream, ServerCallContext context)
        {
            Item item = Find(request.Id);
            if (IsJson(item))
            {
                return Program.Stream(File.ReadAllBytes(item.Path), responseStream);
            }
            string brief = JsonConvert.SerializeObject(new
            {
                item.Name, item.TestId, item.JobId, FileName = Path.GetFileName(item.Path), Size = new FileInfo(item.Path).Length,
                DateTime = File.GetLastWriteTimeUtc(item.Path)
            }, Formatting.Indented);
            return Program.Stream(Encoding.UTF8.GetBytes(brief), responseStream);
        }

        public override Task GetAttachmentById(Identifier request, IServerStreamWriter<BinaryData> responseStream, ServerCallContext context)
        {
            Item item = Find(request.Id);
            if (!IsJson(item))
            {
                return Program.Stream(File.ReadAllBytes(item.Path), responseStream);
            }
            var zipped = new MemoryStream();
            using (var gzip = new System.IO.Compression.GZipStream(zipped, System.IO.Compression.CompressionMode.Compress, true))
            {
                byte[] bytes = File.ReadAllBytes(item.Path);
                gzip.Write(bytes, 0, bytes.Length);
            }
            return Program.Stream(zipped.ToArray(), responseStream);
        }

        public override Task<Empty> DeleteResultById(Identifier request, ServerCallContext context)
        {
            File.Delete(Find(request.Id).Path);
            return Task.FromResult(new Empty());
        }

        public override Task<SupportPackageList> GetSupportPackageList(Empty request, ServerCallContext context) =>
            Task.FromResult(new SupportPackageList
            {
                Descriptors = { Directory.GetFiles(Path.Combine(Program.Folder, "support")).Select(f => new SupportPackageDescriptor { Identifier = Path.GetFileName(f), Filename = Path.GetFileName(f) }) }
            });

        public override Task GetSupportPackageFile(Identifier request, IServerStreamWriter<BinaryData> responseStream, ServerCallContext context)
        {
            string file = Path.Combine(Program.Folder, "support", Path.GetFileName(request.Id));
            if (!File.Exists(file))
            {
                throw new RpcException(new Status(StatusCode.NotFound, "No support package " + request.Id));
            }
            return Program.Stream(File.ReadAllBytes(file), responseStream);
        }
    }

    /// <summary>The pass/fail criteria: one JSON file each, named by the criteria's own name.</summary>
    internal sealed class Standards : StandardsAndThresholds.StandardsAndThresholdsBase
    {
        private static string PathOf(string id)
        {
            string name = string.Concat(id.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
            return Path.Combine(Program.Folder, "standards", name + ".json");
        }

        private static string Existing(string id) =>
            File.Exists(PathOf(id)) ? PathOf(id) : throw new RpcException(new Status(StatusCode.NotFound, "No pass/fail criteria " + id));

        public override Task<IdList> GetStandardList(Empty request, ServerCallContext context) =>
            Task.FromResult(new IdList { Identifiers = { Directory.GetFiles(Path.Combine(Program.Folder, "standards"), "*.json").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n) } });

        public override Task<JsonItem> GetStandardById(Identifier request, ServerCallContext context) =>
            Task.FromResult(new JsonItem { Json = File.ReadAllText(Existing(request.Id)) });

        public override Task<Identifier> AddStandard(JsonItem request, ServerCallContext context)
        {
            JObject criteria;
            try
            {
                criteria = JObject.Parse(request.Json);
            }
            catch (JsonException e)
            {
                throw new RpcException(new Status(StatusCode.InvalidArgument, "Not a pass/fail criteria file: " + e.Message));
            }
            string id = (string)(criteria["name"] ?? criteria["Name"]) ?? Guid.NewGuid().ToString("N");
            File.WriteAllText(PathOf(id), request.Json);
            return Task.FromResult(new Identifier { Id = id });
        }

        public override Task<Empty> UpdateStandard(UpdateRequest request, ServerCallContext context)
        {
            File.WriteAllText(Existing(request.Id), request.Json);
            return Task.FromResult(new Empty());
        }

        public override Task<Empty> DeleteStandardById(Identifier request, ServerCallContext context)
        {
            File.Delete(Existing(request.Id));
            return Task.FromResult(new Empty());
        }
    }

    /// <summary>The firmware: the version installed and the packages the unit's update server offers.</summary>
    internal sealed class Firmware : FirmwareUpdate.FirmwareUpdateBase
    {
        private static string VersionFile => Path.Combine(Program.Folder, "version.txt");

        private static Version Current => new Version(File.Exists(VersionFile) ? File.ReadAllText(VersionFile).Trim() : "1.0.0");

        private static Version Newest() =>
            Directory.GetFiles(Path.Combine(Program.Folder, "updates"), "*.lip").Select(f => Version.TryParse(Path.GetFileNameWithoutExtension(f), out Version v) ? v : null)
                .Where(v => v != null).OrderByDescending(v => v).FirstOrDefault();

        public override Task<SupportedUpdateTypeReply> SupportedUpdateType(Empty request, ServerCallContext context) =>
            Task.FromResult(new SupportedUpdateTypeReply { Type = UpdateType.Image });

        public override Task<ProductInformation> GetProductInformation(Empty request, ServerCallContext context) =>
            Task.FromResult(new ProductInformation { DisplayName = "FTB-1", DisplayVersion = Current.ToString() });

        public override Task<CheckUpdateResponse> CheckUpdate(UpdateParams request, ServerCallContext context)
        {
            Version newest = Newest();
            return Task.FromResult(newest == null
                ? new CheckUpdateResponse { Error = new ErrorHandlingMessage { ErrorCode = ErrorCode.UnitUpdateServerNotFound, Details = "The update server offers no package." } }
                : new CheckUpdateResponse { Error = new ErrorHandlingMessage(), NewVersionInfo = new Dorlerex.Automation.VersionInfo { DisplayVersion = newest.ToString() }, CanBeUpdated = newest > Current });
        }

        public override async Task StartUpdate(UpdateParams request, IServerStreamWriter<UpdateStatus> responseStream, ServerCallContext context)
        {
            Version newest = Newest();
            if (request.Origin != FileOrigin.UpdateServer || newest == null || newest <= Current)
            {
                await responseStream.WriteAsync(new UpdateStatus
                {
                    State = UpdateState.Error,
                    Error = new ErrorHandlingMessage { ErrorCode = ErrorCode.Failure, Details = request.Origin != FileOrigin.UpdateServer ? "This unit updates from its update server only." : "No newer package." }
                });
                return;
            }
            foreach (UpdateState state in new[] { UpdateState.ReceivingFirmwareData, UpdateState.UpdatingFirmware })
            {
                await responseStream.WriteAsync(new UpdateStatus { State = state, Error = new ErrorHandlingMessage() });
                await Task.Delay(500);
            }
            File.WriteAllText(VersionFile, newest.ToString());
            await responseStream.WriteAsync(new UpdateStatus { State = UpdateState.FirmwareUpdateCompleted, Error = new ErrorHandlingMessage() });
        }

        public override async Task StartFileStreamListeners(IAsyncStreamReader<FileData> requestStream, IServerStreamWriter<RequestFileStream> responseStream, ServerCallContext context)
        {
            // The unit's packages are its own: it asks the program for no file, and keeps the stream until the program ends it.
            try
            {
                while (await requestStream.MoveNext())
                {
                }
            }
            catch (IOException)
            {
            }
            catch (RpcException)
            {
            }
        }
    }

    /// <summary>Answers the DNS-SD PTR queries sent to it with the unit's automation service (PTR, SRV, TXT and A records).</summary>
    internal static class Responder
    {
        public static void Serve(int responderPort, string instance, int port, params string[] texts)
        {
            using (var socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, responderPort)))
            {
                while (true)
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    socket.Receive(ref from);
                    string type = "_dorlerex-automation._tcp.local.";
                    string full = instance + "." + type, target = instance + ".local.";
                    var answer = new MemoryStream();
                    answer.Write(new byte[] { 0, 0, 0x84, 0, 0, 0, 0, 1, 0, 0, 0, 3 }, 0, 12);
                    Record(answer, type, 12, Name(full));
                    Record(answer, full, 33, new byte[] { 0, 0, 0, 0, (byte)(port >> 8), (byte)port }.Concat(Name(target)).ToArray());
                    Record(answer, full, 16, texts.SelectMany(t => new[] { (byte)t.Length }.Concat(Encoding.ASCII.GetBytes(t))).ToArray());
                    Record(answer, target, 1, new byte[] { 127, 0, 0, 1 });
                    socket.Send(answer.ToArray(), (int)answer.Length, from);
                }
            }
        }

        private static void Record(Stream stream, string name, int type, byte[] data)
        {
            byte[] header = Name(name).Concat(new byte[] { 0, (byte)type, 0, 1, 0, 0, 0, 120, (byte)(data.Length >> 8), (byte)data.Length }).ToArray();
            stream.Write(header, 0, header.Length);
            stream.Write(data, 0, data.Length);
        }

        private static byte[] Name(string name) =>
            name.TrimEnd('.').Split('.').SelectMany(l => new[] { (byte)l.Length }.Concat(Encoding.ASCII.GetBytes(l))).Concat(new byte[] { 0 }).ToArray();
    }
}
