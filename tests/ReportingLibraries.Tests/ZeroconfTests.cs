using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Com.Dorlerex.Zeroconf;
using Xunit;

// Tests here set environment variables that native code reads: no test runs beside them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReportingLibraries.Tests
{
    public class ZeroconfTests
    {
        [Fact]
        public async Task Detect_FindsTheAutomationServiceOfALoopbackResponder()
        {
            using (var responder = new LoopbackResponder("OX1-1234", 49240, "txtvers=2", "sn=1234", "model=OX1", "instr=OX1", "results", "jobs"))
            {
                // 127.0.0.9 never answers: it is left out, after the one retry scan.
                IList<Host> hosts = await DetectionService.Detect(AutomationServiceWrapper.SERVICE_QUERY,
                    new List<string> { "127.0.0.1", "127.0.0.9" }, TimeSpan.FromMilliseconds(300), retriesOnLoss: 1);

                Host host = Assert.Single(hosts);
                Assert.Equal("OX1-1234", host.Name);
                Assert.Equal(new[] { "127.0.0.1" }, host.IpAddresses);
                Assert.True(AutomationServiceWrapper.TryGetAutomationService(host, out AutomationServiceWrapper automation));
                Assert.Equal(49240, automation.Port);
                Assert.Equal(2, automation.TxtVer);
                Assert.Equal("1234", automation.SerialNumber);
                Assert.Equal(InstrumentFamily.OX1, automation.InstrumentFamily);
                Assert.True(automation.Results);
                Assert.True(automation.Jobs);
                Assert.False(automation.FirmwareUpdate);
                Assert.Equal(2, responder.Queries);
            }
        }

        [Fact]
        public void TryGetAutomationService_NeedsAServiceOfTheAutomationType()
        {
            Assert.False(AutomationServiceWrapper.TryGetAutomationService(null, out AutomationServiceWrapper none));
            Assert.Null(none);
            Assert.False(AutomationServiceWrapper.TryGetAutomationService(new Host(), out none));
            var other = new Host { Services = new List<Service> { new Service("_http._tcp", 80) } };
            Assert.False(AutomationServiceWrapper.TryGetAutomationService(other, out none));
        }

        [Fact]
        public void TextRecords_FlagsAreBareKeysOrAbsent_AndTheAvahiFileListsThem()
        {
            var automation = new AutomationServiceWrapper(49240) { Results = true, Jobs = true, SerialNumber = "PC", TxtVer = 1 };
            automation.Jobs = false;
            automation.Jobs = false;
            automation.Service.SetValue(AutomationServiceWrapper.Fields.Standards, "F");
            automation.Service.SetValue(AutomationServiceWrapper.Fields.Location, Service.TxtRecTrue);

            // Dictionary order after a removal is not fixed, so the records are compared as a set.
            var expected = new[] { "loc=T", "results", "sn=PC", "stds=F", "txtvers=1" };
            Assert.Equal(expected, automation.Service.GetTextRecords().OrderBy(t => t));
            Assert.False(automation.Jobs);
            Assert.False(automation.Standards);
            Assert.True(automation.Location);
            Assert.Equal(0, new AutomationServiceWrapper(1) { SerialNumber = "x" }.TxtVer);

            string avahi = AvahiConfiguration.Build(new[] { automation.Service });
            var group = System.Xml.Linq.XElement.Parse(avahi);
            var service = group.Element("service");
            Assert.Equal("_dorlerex-automation._tcp", (string)service.Element("type"));
            Assert.Equal("49240", (string)service.Element("port"));
            Assert.Equal(expected, service.Elements("txt-record").Select(e => e.Value).OrderBy(t => t));
        }

        /// <summary>
        /// Answers the PTR queries it receives on 127.0.0.1 with one automation service instance (PTR, SRV,
        /// TXT and A records), and points the resolver at itself through ZEROCONF_RESPONDER.
        /// </summary>
        sealed class LoopbackResponder : IDisposable
        {
            readonly UdpClient socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            readonly Thread thread;
            int queries;

            public int Queries { get { return queries; } }

            public LoopbackResponder(string instance, int port, params string[] texts)
            {
                Environment.SetEnvironmentVariable("ZEROCONF_RESPONDER", "127.0.0.1:" + ((IPEndPoint)socket.Client.LocalEndPoint).Port);
                thread = new Thread(() => Serve(instance, port, texts)) { IsBackground = true };
                thread.Start();
            }

            void Serve(string instance, int port, string[] texts)
            {
                try
                {
                    while (true)
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] query = socket.Receive(ref from);
                        Interlocked.Increment(ref queries);
                        string type = AutomationServiceWrapper.SERVICE_QUERY;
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
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                }
            }

            static void Record(Stream stream, string name, int type, byte[] data)
            {
                byte[] header = Name(name).Concat(new byte[] { 0, (byte)type, 0, 1, 0, 0, 0, 120, (byte)(data.Length >> 8), (byte)data.Length }).ToArray();
                stream.Write(header, 0, header.Length);
                stream.Write(data, 0, data.Length);
            }

            static byte[] Name(string name)
            {
                return name.TrimEnd('.').Split('.').SelectMany(l => new[] { (byte)l.Length }.Concat(Encoding.ASCII.GetBytes(l))).Concat(new byte[] { 0 }).ToArray();
            }

            public void Dispose()
            {
                Environment.SetEnvironmentVariable("ZEROCONF_RESPONDER", null);
                socket.Close();
                thread.Join(1000);
            }
        }
    }
}
