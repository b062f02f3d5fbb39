// Stand-in for the Zeroconf library's host and service results (outside code, no registry serves it):
// only the members that 007's DetectionService reads.
using System.Collections.Generic;

namespace Zeroconf
{
    /// <summary>A host that answered a lookup, with the services it announced.</summary>
    public interface IZeroconfHost
    {
        /// <summary>Instance name of the first service found on the host.</summary>
        string DisplayName { get; }

        /// <summary>First IPv4 address of the host.</summary>
        string IPAddress { get; }

        IReadOnlyList<string> IPAddresses { get; }

        /// <summary>Services keyed by their service type name (e.g. "_http._tcp.local.").</summary>
        IReadOnlyDictionary<string, IService> Services { get; }
    }

    /// <summary>One announced service.</summary>
    public interface IService
    {
        /// <summary>The service type name, e.g. "_http._tcp.local.".</summary>
        string Name { get; }

        int Port { get; }

        /// <summary>One dictionary per TXT record; a bare key maps to null.</summary>
        IReadOnlyList<IReadOnlyDictionary<string, string>> Properties { get; }
    }

    class ZeroconfHost : IZeroconfHost
    {
        internal readonly List<string> Addresses = new List<string>();
        internal readonly Dictionary<string, IService> ServiceMap = new Dictionary<string, IService>();

        public string DisplayName { get; internal set; }
        public string IPAddress { get { return Addresses.Count > 0 ? Addresses[0] : null; } }
        public IReadOnlyList<string> IPAddresses { get { return Addresses; } }
        public IReadOnlyDictionary<string, IService> Services { get { return ServiceMap; } }
    }

    class ZeroconfService : IService
    {
        internal readonly List<IReadOnlyDictionary<string, string>> PropertyList = new List<IReadOnlyDictionary<string, string>>();

        public string Name { get; internal set; }
        public int Port { get; internal set; }
        public IReadOnlyList<IReadOnlyDictionary<string, string>> Properties { get { return PropertyList; } }
    }
}
