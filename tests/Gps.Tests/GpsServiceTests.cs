using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Ralsanex.Platform.GPS;
using Ralsanex.Platform.GPS.Service;
using Xunit;

// Tests here set environment variables that native code reads: no test runs beside them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gps.Tests
{
    /// <summary>
    /// Starts the GPS service's logic (100) in this process, on the receiver stand-in of stubs/gps linked as
    /// COM7 in a temporary ports folder, with COM7 in the system's serial port map; 108's client reaches it over IPC.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        const string SerialComm = @"HARDWARE\DEVICEMAP\SERIALCOMM";
        const string PortValue = @"\Device\GpsTests";
        readonly string portsFolder = Path.Combine(Path.GetTempPath(), "gps-tests-" + Guid.NewGuid().ToString("N"));
        readonly ServiceLogic service;
        public GpsReceiver Receiver;

        public ServiceFixture()
        {
            Directory.CreateDirectory(portsFolder);
            Environment.SetEnvironmentVariable("SERIAL_PORTS_DIR", portsFolder);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SerialComm))
                key.SetValue(PortValue, "COM7");
            Receiver = StartReceiver();
            service = new ServiceLogic();
            service.StartService();
        }

        public GpsReceiver StartReceiver()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));
            return new GpsReceiver(Path.Combine(root, "stubs", "gps", "nmea.txt"), Path.Combine(portsFolder, "COM7"));
        }

        public void Dispose()
        {
            service.StopService();
            Receiver.Dispose();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SerialComm))
                key.DeleteValue(PortValue, false);
            Directory.Delete(portsFolder, true);
        }
    }

    public class GpsServiceTests : IClassFixture<ServiceFixture>
    {
        readonly ServiceFixture fixture;
        readonly GpsClient client = new GpsClient();

        public GpsServiceTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        bool WaitForStatus(GpsState state, int seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (client.GetGpsStatus() != state)
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    return false;
                Thread.Sleep(200);
            }
            return true;
        }

        [Fact]
        public void TheClientGetsTheStatusAndTheLastPositionOfTheReceiver()
        {
            Assert.True(WaitForStatus(GpsState.ReceicingCoordinates, 60));

            Geocoordinate position = client.GetLastKnowPosition();
            // One of the three fixes of stubs/gps/nmea.txt, from 46°48.5100'N 71°13.2000'W to 46°48.5140'N 71°13.1942'W.
            Assert.InRange(position.Latitude.TotalDegrees, 46 + 48.5100 / 60, 46 + 48.5140 / 60);
            Assert.InRange(position.Longitude.TotalDegrees, -(71 + 13.2000 / 60), -(71 + 13.1942 / 60));
            Assert.InRange(position.Altitude, 75.0, 75.2);
            Assert.Equal(Geocoordinate.FixQuality.GPS_FIX, position.ExtendedInformation.FixQuality);
            Assert.Equal(8, position.ExtendedInformation.SatellitesCount);
            Assert.Equal(18.52, position.ExtendedInformation.Speed, 9);
            Assert.NotNull(client.GetServiceVersion());
        }

        [Fact]
        public void ALostReceiverIsFoundAgainOnlyByAForcedDetection()
        {
            Assert.True(WaitForStatus(GpsState.ReceicingCoordinates, 60));

            fixture.Receiver.Dispose();
            Assert.True(WaitForStatus(GpsState.GpsNotDetected, 20));
            fixture.Receiver = fixture.StartReceiver();
            Thread.Sleep(4000);
            Assert.Equal(GpsState.GpsNotDetected, client.GetGpsStatus());

            client.ForceGpsDetection();
            Assert.True(WaitForStatus(GpsState.ReceicingCoordinates, 60));
        }

        [Fact]
        public void AForcedDetectionWhileReceivingDropsThePortAndFindsTheReceiverAgain()
        {
            Assert.True(WaitForStatus(GpsState.ReceicingCoordinates, 60));

            client.ForceGpsDetection();
            Assert.True(WaitForStatus(GpsState.GpsNotDetected, 10));
            Assert.True(WaitForStatus(GpsState.ReceicingCoordinates, 60));
        }
    }
}
