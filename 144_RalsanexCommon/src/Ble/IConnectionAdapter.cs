/*
 * Contract for connecting to a known BLE device by its Guid and for disconnecting an IDevice;
 * ConnectionAdapter implements it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Ralsanex.Common.Ble
{
    public interface IConnectionAdapter
    {
        Task<IDevice> ConnectDevice(Guid deviceGuid, CancellationToken cancellationToken = default);
        Task DisconnectDevice(IDevice device);
    }
}
