// Stand-in for Plugin.BLE's CrossBluetoothLE (not served): the plugin's entry point. This machine has
// no Bluetooth radio, so the adapter's scans find nothing and connecting to a device fails.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        private static readonly Lazy<IBluetoothLE> Instance = new Lazy<IBluetoothLE>(() => new NoRadioBluetoothLE());

        public static IBluetoothLE Current => Instance.Value;

        private sealed class NoRadioBluetoothLE : IBluetoothLE
        {
            public BluetoothState State => BluetoothState.Unavailable;
            public bool IsAvailable => false;
            public bool IsOn => false;
            public IAdapter Adapter { get; } = new NoRadioAdapter();
            public event EventHandler<BluetoothStateChangedArgs> StateChanged { add { } remove { } }
        }

        private sealed class NoRadioAdapter : IAdapter
        {
            public event EventHandler<DeviceEventArgs> DeviceAdvertised { add { } remove { } }
            public event EventHandler<DeviceEventArgs> DeviceDiscovered { add { } remove { } }
            public event EventHandler<DeviceEventArgs> DeviceConnected { add { } remove { } }
            public event EventHandler<DeviceEventArgs> DeviceDisconnected { add { } remove { } }
            public event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost { add { } remove { } }
            public event EventHandler ScanTimeoutElapsed;

            public bool IsScanning { get; private set; }
            public int ScanTimeout { get; set; } = 10000;
            public IReadOnlyList<IDevice> DiscoveredDevices { get; } = new List<IDevice>();
            public IReadOnlyList<IDevice> ConnectedDevices { get; } = new List<IDevice>();

            /// <summary>A scan finds nothing; it ends when its time runs out or it is stopped.</summary>
            public async Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false, CancellationToken cancellationToken = default)
            {
                IsScanning = true;
                try
                {
                    await Task.Delay(ScanTimeout, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                finally
                {
                    IsScanning = false;
                }
                ScanTimeoutElapsed?.Invoke(this, System.EventArgs.Empty);
            }

            public Task StopScanningForDevicesAsync()
            {
                IsScanning = false;
                return Task.CompletedTask;
            }

            public Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default, CancellationToken cancellationToken = default)
                => throw new DeviceConnectionException(device.Id, device.Name, "No Bluetooth radio on this machine.");

            public Task<IDevice> ConnectToKnownDeviceAsync(Guid deviceGuid, ConnectParameters connectParameters = default, CancellationToken cancellationToken = default)
                => throw new DeviceConnectionException(deviceGuid, null, "No Bluetooth radio on this machine.");

            public Task DisconnectDeviceAsync(IDevice device) => Task.CompletedTask;
        }
    }
}
