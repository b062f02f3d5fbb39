using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Ralsanex.TestFlow.JobManager.Client;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.TFSCommunication;
using Xunit;

namespace TestFlow.Tests
{
    /// <summary>
    /// A server job read through the stream persistency, against an in-process loopback server that serves the
    /// job's queue.
    /// </summary>
    public class JobDownloadTests
    {
        [Fact]
        public void ServerJobMessagesAreHandedOnPageByPage()
        {
            var jobId = Guid.NewGuid();
            var messages = new[]
            {
                new JObject { ["EntityType"] = "Job", ["Entities"] = new JArray() }.ToString(),
                new JObject { ["EntityType"] = "Test", ["Entities"] = new JArray() }.ToString()
            };
            var requests = new List<string>();
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(address + "/");
            listener.Start();
            var server = Task.Run(() =>
            {
                // init, two pages (the second one empty), complete
                for (var i = 0; i < 4; i++)
                {
                    var context = listener.GetContext();
                    var url = context.Request.Url.PathAndQuery;
                    requests.Add(context.Request.HttpMethod + " " + url);
                    var entities = new JArray();
                    if (url.Contains("startIndex=0&"))
                    {
                        foreach (var message in messages)
                        {
                            entities.Add(new JObject { ["message"] = message });
                        }
                    }

                    var body = Encoding.UTF8.GetBytes(new JObject { ["data"] = new JObject { ["result"] = new JObject { ["entities"] = entities } } }.ToString());
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });

            var validators = new UserRoleValidatorsFactory().CreateUserRoleValidator(null, new List<IUser>());
            var stream = new PersistencyFactoryWindows(null).CreateStreamPersistency(validators.UploadJobValidator, validators.DownloadJobValidator,
                new StreamPersistencyOptions { Name = "Server", ServerAddress = address }, null, new NoLogger());
            var received = new List<JobEntityReceivedEventArg>();
            bool? found = null;
            stream.SyncObjectReceived += (sender, e) => received.Add(e);
            stream.JobDownloadCompleted += (sender, e) => found = e.IsJobFound;

            stream.StartJobDownload(jobId);
            server.Wait(TimeSpan.FromSeconds(10));
            listener.Stop();

            Assert.Equal(new[] { "Job", "Test" }, received.ConvertAll(e => (string)e.SyncJSonJobEntity["EntityType"]));
            Assert.All(received, e => Assert.Equal(ReceivedObjectType.JobDownload, e.ReceivedObjectType));
            Assert.True(found);
            Assert.Equal(4, requests.Count);
            Assert.StartsWith("POST /queue/v1/jobs/" + jobId + "/download/init", requests[0]);
            Assert.StartsWith("GET /queue/v1/jobs/" + jobId + "/download/data?startIndex=2&", requests[2]);
            Assert.StartsWith("POST /queue/v1/jobs/" + jobId + "/download/complete", requests[3]);
        }

        [Fact]
        public void ProcessedResultIsDownloadedWhenAnEarlierHitHasNoStatus()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(address + "/");
            listener.Start();
            var server = Task.Run(() =>
            {
                // the result search, then the processed hit's own link
                for (var i = 0; i < 2; i++)
                {
                    var context = listener.GetContext();
                    var body = Encoding.UTF8.GetBytes(i == 0
                        ? "{\"results\":[{\"resultid\":\"r1\",\"status\":null},{\"resultid\":\"r2\",\"status\":\"Processed\",\"downlink\":\"" + address + "/r2.sor\"}]}"
                        : "trace r2");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            var path = Path.GetTempFileName();
            var input = new TFSCommunicationInput
            {
                File = JobManager.Factory.CreateResultFile("r2.sor"),
                FilePath = path,
                ServerList = new Dictionary<ServerNames, string> { { ServerNames.TestResultManagement, address } }
            };

            try
            {
                Assert.True(new TMResultFileDownloadOperationOptimize().Download(input, "token").IsFileDownloaded);
                Assert.Equal("trace r2", File.ReadAllText(path));
            }
            finally
            {
                listener.Stop();
                File.Delete(path);
            }
        }
    }
}
