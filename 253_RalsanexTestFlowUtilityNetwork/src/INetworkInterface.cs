/*
 * Read-only description of one network interface: name, separate IPv4 and IPv6 address lists, MAC
 * address as text, connection type and operational status.
 */
using System.Collections.Generic;
using System.Net;

namespace Ralsanex.TestFlow.Utility.Network
{
    public interface INetworkInterface
    {
        string Name { get; }

        List<IPAddress> Ipv4Address { get; }

        List<IPAddress> Ipv6Address { get; }

        string MacAddress { get; }

        ConnectionType ConnectionType { get; }

        InterfaceOperationalStatus OperationalStatus { get; }
    }
}
