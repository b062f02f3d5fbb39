// Stand-in for Plugin.BLE (not served): the contracts, event arguments and exceptions of the BLE
// plugin that the OPM libraries use. There is no radio on this machine: the meters are reached
// through 213's and 225's simulators, which implement these contracts.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions
{
    public enum DeviceState
    {
        Disconnected,
        Connecting,
        Connected,
        Limited
    }

    public enum BluetoothState
    {
        Unknown,
        Unavailable,
        Unauthorized,
        TurningOn,
        On,
        TurningOff,
        Off
    }

    public enum ConnectionInterval
    {
        Normal,
        High,
        Low
    }

    [Flags]
    public enum CharacteristicPropertyType
    {
        Broadcast = 1,
        Read = 2,
        WriteWithoutResponse = 4,
        Write = 8,
        Notify = 16,
        Indicate = 32,
        AuthenticatedSignedWrites = 64,
        ExtendedProperties = 128
    }

    public enum CharacteristicWriteType
    {
        Default,
        WithResponse,
        WithoutResponse
    }

    public class AdvertisementRecord
    {
        public AdvertisementRecord(int type, byte[] data)
        {
            Type = type;
            Data = data;
        }

        public int Type { get; }
        public byte[] Data { get; }
    }

    public class ConnectParameters
    {
        public ConnectParameters(bool autoConnect = false, bool forceBleTransport = false)
        {
            AutoConnect = autoConnect;
            ForceBleTransport = forceBleTransport;
        }

        public bool AutoConnect { get; }
        public bool ForceBleTransport { get; }
    }
}

namespace Plugin.BLE.Abstractions.Contracts
{
    public interface IBluetoothLE
    {
        BluetoothState State { get; }
        bool IsAvailable { get; }
        bool IsOn { get; }
        IAdapter Adapter { get; }
        event EventHandler<BluetoothStateChangedArgs> StateChanged;
    }

    public interface IAdapter
    {
        event EventHandler<DeviceEventArgs> DeviceAdvertised;
        event EventHandler<DeviceEventArgs> DeviceDiscovered;
        event EventHandler<DeviceEventArgs> DeviceConnected;
        event EventHandler<DeviceEventArgs> DeviceDisconnected;
        event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;
        event EventHandler ScanTimeoutElapsed;

        bool IsScanning { get; }
        int ScanTimeout { get; set; }
        IReadOnlyList<IDevice> DiscoveredDevices { get; }
        IReadOnlyList<IDevice> ConnectedDevices { get; }

        Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false, CancellationToken cancellationToken = default);
        Task StopScanningForDevicesAsync();
        Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default, CancellationToken cancellationToken = default);
        Task<IDevice> ConnectToKnownDeviceAsync(Guid deviceGuid, ConnectParameters connectParameters = default, CancellationToken cancellationToken = default);
        Task DisconnectDeviceAsync(IDevice device);
    }

    public interface IDevice : IDisposable
    {
        Guid Id { get; }
        string Name { get; }
        int Rssi { get; }
        object NativeDevice { get; }
        DeviceState State { get; }
        IList<AdvertisementRecord> AdvertisementRecords { get; }

        Task<IReadOnlyList<IService>> GetServicesAsync(CancellationToken cancellationToken = default);
        Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default);
        Task<bool> UpdateRssiAsync();
        Task<int> RequestMtuAsync(int requestValue);
        bool UpdateConnectionInterval(ConnectionInterval interval);
    }

    public interface IService : IDisposable
    {
        Guid Id { get; }
        string Name { get; }
        bool IsPrimary { get; }
        IDevice Device { get; }

        Task<IReadOnlyList<ICharacteristic>> GetCharacteristicsAsync();
        Task<ICharacteristic> GetCharacteristicAsync(Guid id);
    }

    public interface ICharacteristic
    {
        event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        Guid Id { get; }
        string Uuid { get; }
        string Name { get; }
        byte[] Value { get; }
        string StringValue { get; }
        CharacteristicPropertyType Properties { get; }
        CharacteristicWriteType WriteType { get; set; }
        bool CanRead { get; }
        bool CanWrite { get; }
        bool CanUpdate { get; }
        IService Service { get; }

        Task<byte[]> ReadAsync(CancellationToken cancellationToken = default);
        Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default);
        Task StartUpdatesAsync();
        Task StopUpdatesAsync();
        Task<IReadOnlyList<IDescriptor>> GetDescriptorsAsync(CancellationToken cancellationToken = default);
        Task<IDescriptor> GetDescriptorAsync(Guid id, CancellationToken cancellationToken = default);
    }

    public interface IDescriptor
    {
        Guid Id { get; }
        string Name { get; }
        byte[] Value { get; }
        ICharacteristic Characteristic { get; }

        Task<byte[]> ReadAsync(CancellationToken cancellationToken = default);
        Task WriteAsync(byte[] data, CancellationToken cancellationToken = default);
    }
}

namespace Plugin.BLE.Abstractions.EventArgs
{
    using Plugin.BLE.Abstractions.Contracts;

    public class DeviceEventArgs : System.EventArgs
    {
        public IDevice Device { get; set; }
    }

    public class DeviceErrorEventArgs : DeviceEventArgs
    {
        public string ErrorMessage { get; set; }
    }

    public class CharacteristicUpdatedEventArgs : System.EventArgs
    {
        public CharacteristicUpdatedEventArgs(ICharacteristic characteristic)
        {
            Characteristic = characteristic;
        }

        public ICharacteristic Characteristic { get; set; }
    }

    public class BluetoothStateChangedArgs : System.EventArgs
    {
        public BluetoothStateChangedArgs(BluetoothState oldState, BluetoothState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public BluetoothState OldState { get; }
        public BluetoothState NewState { get; }
    }
}

namespace Plugin.BLE.Abstractions.Exceptions
{
    using Plugin.BLE.Abstractions.Contracts;

    public class DeviceConnectionException : Exception
    {
        public DeviceConnectionException(Guid deviceId, string deviceName, string message) : base(message)
        {
            DeviceId = deviceId;
            DeviceName = deviceName;
        }

        public Guid DeviceId { get; }
        public string DeviceName { get; }
    }

    public class CharacteristicReadException : Exception
    {
        public CharacteristicReadException(string message) : base(message)
        {
        }
    }
}
