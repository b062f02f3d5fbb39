/*
 * Abstract base for a device with a string id and name. Connecting and disconnecting go through an
 * injected connection adapter, and subclasses supply the device Type. Connect parses Id as a Guid,
 * so Id must be valid Guid text or the Guid constructor throws. CreateInfo copies Id, Name and
 * Type into a DeviceInfo.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Ralsanex.Common.Ble;
using Ralsanex.Opm.Devices.Connection;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.Devices
{
    public abstract class OpmDevice
    {
        private readonly IConnectionAdapter _connectionAdapter;

        protected OpmDevice(string id, string name, IConnectionAdapter connectionAdapter)
        {
            Id = id;
            Name = name;
            _connectionAdapter = connectionAdapter;
        }

        public string Id { get; }
        public string Name { get; }
        public abstract DeviceType Type { get; }

        /// <summary>
        /// Virtual so subclasses can connect another way; the base version forwards the token to
        /// the adapter.
        /// </summary>
        public virtual async Task<IDevice> Connect(CancellationToken cancellationToken = default)
        {
            return await _connectionAdapter.ConnectDevice(new Guid(Id), cancellationToken);
        }

        public virtual async Task Disconnect(IDevice bleDevice)
        {
            await _connectionAdapter.DisconnectDevice(bleDevice);
        }

        public DeviceInfo CreateInfo()
        {
            return new DeviceInfo
            {
                Id = Id,
                Name = Name,
                DeviceType = Type
            };
        }
    }
}
