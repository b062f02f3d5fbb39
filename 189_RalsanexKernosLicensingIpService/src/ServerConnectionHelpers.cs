using System.Net;
using Microsoft.Win32;

namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    public sealed class ServerConnectionHelpers
    {
        // Registry keys are no longer in Licensing, as they are used to determine behaviours
        // Needed by clients and server, so factored out to these helpers
        private const string LicensingRegistryKey           = "HKEY_LOCAL_MACHINE\\Software\\Ralsanex\\Licensing";
        private const string ServerPortRegistryValue        = "ServerPort";
        private const string ServerAddressRegistryValue     = "ServerAddress";

        private ServerConnectionHelpers() {}

        public static IPEndPoint BuildRemoteConnectionEndpoint(IPAddress address, int? port)
        {
            var localAddress = BuildServerLocalEndpoint(address, port);

            // clients need to use loopback address if server registered wants to listen on all ports
            if (localAddress.Address.Equals(IPAddress.Any))
            {
                return new IPEndPoint(IPAddress.Loopback, localAddress.Port);
            }
            if (localAddress.Address.Equals(IPAddress.IPv6Any))
            {
                return new IPEndPoint(IPAddress.IPv6Loopback, localAddress.Port);
            }
            return localAddress;
        }

        public static IPEndPoint BuildServerLocalEndpoint(IPAddress address, int? port)
        {
            // A null or negative port means "not given", falling back to the registry and then to
            // 45283.
            var finalPort = port ?? -1;
            if (finalPort < 0)
            {
                // try reading registry
                var registryPort = Registry.GetValue(LicensingRegistryKey, ServerPortRegistryValue, 45283);
                // The cast throws if the registry value is not stored as a 32-bit integer.
                finalPort = registryPort == null ? 45283 : (int) registryPort;
            }

            var finalAddress = address;
            if (finalAddress == null)
            {
                // IPAddress.Parse below throws on a malformed registry string rather than falling
                // back to the default.
                var registryAddress = (string)Registry.GetValue(LicensingRegistryKey, ServerAddressRegistryValue, null);
                finalAddress = registryAddress == null ? ProtocolDefinitions.DefaultServerAddress : IPAddress.Parse(registryAddress);
            }

            return new IPEndPoint(finalAddress, finalPort);
        }
    }
}
