using System;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using Ralsanex.Kernos.Licensing.Server;
using Xunit;

namespace Licensing.Tests
{
    /// <summary>
    /// Points the clients at the refusing licensing service stand-in on a free loopback port through
    /// HKLM\Software\Ralsanex\Licensing ServerAddress/ServerPort, and puts the values back afterwards.
    /// </summary>
    public sealed class LicensingServiceFixture : IDisposable
    {
        const string KeyName = "Software\\Ralsanex\\Licensing";
        readonly object oldAddress, oldPort;
        readonly LicensingServer server;

        public LicensingServiceFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
            {
                oldAddress = key.GetValue("ServerAddress");
                oldPort = key.GetValue("ServerPort");
                key.SetValue("ServerAddress", "127.0.0.1");
                key.SetValue("ServerPort", port, RegistryValueKind.DWord);
            }

            server = new LicensingServer(new IPEndPoint(IPAddress.Loopback, port));
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
            {
                Restore(key, "ServerAddress", oldAddress);
                Restore(key, "ServerPort", oldPort);
            }
        }

        static void Restore(RegistryKey key, string name, object value)
        {
            if (value == null)
                key.DeleteValue(name, false);
            else
                key.SetValue(name, value);
        }
    }

    [CollectionDefinition("Licensing service")]
    public class LicensingServiceCollection : ICollectionFixture<LicensingServiceFixture>
    {
    }
}
