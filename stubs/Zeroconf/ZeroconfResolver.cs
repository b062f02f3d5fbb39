// Stand-in for the Zeroconf library's resolver (outside code, no registry serves it): the calls 007's
// DetectionService makes. It sends DNS-SD PTR queries as direct unicast queries (RFC 6762 5.5) to the
// responder named by ZEROCONF_RESPONDER ("address:port", default 127.0.0.1:5353, this machine's loopback)
// and builds hosts from the PTR, SRV, TXT and A records that come back within the scan time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Zeroconf
{
    public static class ZeroconfResolver
    {
        const string ResponderVariable = "ZEROCONF_RESPONDER";
        const string BrowseName = "_services._dns-sd._udp.local.";
        static readonly TimeSpan DefaultScanTime = TimeSpan.FromSeconds(2);

        public static Task<IReadOnlyList<IZeroconfHost>> ResolveAsync(string protocol, TimeSpan scanTime = default(TimeSpan),
            int retries = 2, int retryDelayMilliseconds = 2000)
        {
            return ResolveAsync(new[] { protocol }, scanTime, retries, retryDelayMilliseconds);
        }

        /// <summary>Hosts offering any of the service types, one per address, each with the services it announced.</summary>
        public static async Task<IReadOnlyList<IZeroconfHost>> ResolveAsync(IEnumerable<string> protocols, TimeSpan scanTime = default(TimeSpan),
            int retries = 2, int retryDelayMilliseconds = 2000)
        {
            List<string> names = protocols.Select(Qualify).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            var hosts = new List<IZeroconfHost>();
            if (names.Count == 0)
                return hosts;
            List<DnsRecord> records = await ScanAsync(names, scanTime, retries, retryDelayMilliseconds);
            var byAddress = new Dictionary<string, ZeroconfHost>();
            foreach (DnsRecord ptr in records.Where(r => r.Type == DnsRecord.PTR && names.Contains(r.Name, StringComparer.OrdinalIgnoreCase)))
            {
                DnsRecord srv = Find(records, DnsRecord.SRV, ptr.Target);
                DnsRecord txt = Find(records, DnsRecord.TXT, ptr.Target);
                List<string> addresses = srv == null ? new List<string>()
                    : records.Where(r => r.Type == DnsRecord.A && Same(r.Name, srv.Target) && r.Target != null).Select(r => r.Target).Distinct().ToList();
                if (addresses.Count == 0)
                    addresses.Add(ptr.Source);  // a unicast answer comes from the host itself
                ZeroconfHost host;
                if (!byAddress.TryGetValue(addresses[0], out host))
                {
                    host = new ZeroconfHost { DisplayName = InstanceLabel(ptr.Target, ptr.Name) };
                    byAddress.Add(addresses[0], host);
                    hosts.Add(host);
                }
                host.Addresses.AddRange(addresses.Except(host.Addresses));
                if (host.ServiceMap.ContainsKey(ptr.Name))
                    continue;
                var service = new ZeroconfService { Name = ptr.Name, Port = srv != null ? srv.Port : 0 };
                if (txt != null)
                    service.PropertyList.Add(ParseText(txt.Texts));
                host.ServiceMap.Add(ptr.Name, service);
            }
            return hosts;
        }

        /// <summary>The service types announced on the network, each with the addresses that announced it.</summary>
        public static async Task<ILookup<string, string>> BrowseDomainsAsync(TimeSpan scanTime = default(TimeSpan),
            int retries = 2, int retryDelayMilliseconds = 2000)
        {
            List<DnsRecord> records = await ScanAsync(new[] { BrowseName }, scanTime, retries, retryDelayMilliseconds);
            return records.Where(r => r.Type == DnsRecord.PTR && Same(r.Name, BrowseName) && r.Target != null)
                .ToLookup(r => r.Target, r => r.Source, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Sends the query and gathers every record received during the scan time; when no record answers a
        /// question, waits the retry delay and asks again, up to the number of retries.
        /// </summary>
        static async Task<List<DnsRecord>> ScanAsync(IList<string> names, TimeSpan scanTime, int retries, int retryDelayMilliseconds)
        {
            if (scanTime <= TimeSpan.Zero)
                scanTime = DefaultScanTime;
            IPEndPoint responder = Responder();
            byte[] query = DnsMessage.BuildQuery(names);
            var records = new List<DnsRecord>();
            for (int attempt = 0; ; attempt++)
            {
                using (var client = new UdpClient(new IPEndPoint(responder.Address.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0)))
                {
                    await client.SendAsync(query, query.Length, responder);
                    await Task.Run(() => Receive(client, scanTime, records));
                }
                if (records.Any(r => r.Type == DnsRecord.PTR && names.Contains(r.Name, StringComparer.OrdinalIgnoreCase)) || attempt >= retries)
                    return records;
                await Task.Delay(retryDelayMilliseconds);
            }
        }

        static void Receive(UdpClient client, TimeSpan scanTime, List<DnsRecord> records)
        {
            DateTime end = DateTime.UtcNow + scanTime;
            for (TimeSpan left = scanTime; left > TimeSpan.Zero; left = end - DateTime.UtcNow)
            {
                client.Client.ReceiveTimeout = Math.Max(1, (int)left.TotalMilliseconds);
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] data;
                try
                {
                    data = client.Receive(ref from);
                }
                catch (SocketException)
                {
                    return;                 // timed out, or the responder's port is closed
                }
                try
                {
                    foreach (DnsRecord record in DnsMessage.ReadRecords(data))
                    {
                        record.Source = from.Address.ToString();
                        records.Add(record);
                    }
                }
                catch (Exception e) when (e is System.IO.InvalidDataException || e is IndexOutOfRangeException || e is ArgumentException)
                {
                    // A malformed answer is skipped; the scan goes on.
                }
            }
        }

        static IPEndPoint Responder()
        {
            string value = Environment.GetEnvironmentVariable(ResponderVariable);
            if (string.IsNullOrEmpty(value))
                return new IPEndPoint(IPAddress.Loopback, 5353);
            int colon = value.LastIndexOf(':');
            return new IPEndPoint(IPAddress.Parse(value.Substring(0, colon).Trim('[', ']')), int.Parse(value.Substring(colon + 1)));
        }

        static DnsRecord Find(List<DnsRecord> records, int type, string name)
        {
            return records.FirstOrDefault(r => r.Type == type && Same(r.Name, name));
        }

        static IReadOnlyDictionary<string, string> ParseText(IEnumerable<string> texts)
        {
            var properties = new Dictionary<string, string>();
            foreach (string text in texts)
            {
                int equals = text.IndexOf('=');
                string key = equals < 0 ? text : text.Substring(0, equals);
                if (key.Length > 0 && !properties.ContainsKey(key))   // RFC 6763 6.4: the first occurrence counts
                    properties.Add(key, equals < 0 ? null : text.Substring(equals + 1));
            }
            return properties;
        }

        static string InstanceLabel(string instance, string serviceType)
        {
            if (instance == null)
                return null;
            return instance.EndsWith("." + serviceType, StringComparison.OrdinalIgnoreCase)
                ? instance.Substring(0, instance.Length - serviceType.Length - 1) : instance.TrimEnd('.');
        }

        static string Qualify(string name)
        {
            return name.EndsWith(".") ? name : name + ".";
        }

        static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
