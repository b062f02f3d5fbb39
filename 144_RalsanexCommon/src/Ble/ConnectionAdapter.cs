/*
 * Bridges a Plugin.BLE adapter to a message hub and wraps its connect and disconnect calls. The
 * constructor subscribes to the adapter's connected, connection-lost and disconnected events, and
 * each handler republishes the device as the matching BleDeviceEvent subclass. Dispose removes
 * those same handlers, so the adapter stops publishing through this object once it is disposed.
 * ConnectDevice retries a known device until it connects or the token is cancelled, and
 * DisconnectDevice turns a connection failure into a published disconnect.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Easy.MessageHub;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;

namespace Ralsanex.Common.Ble
{
    public class ConnectionAdapter : IConnectionAdapter, IDisposable
    {
        /// <summary>
        /// Pause between failed connection attempts; the wait also observes the caller's token, so
        /// cancelling it ends the wait early.
        /// </summary>
        private static readonly TimeSpan ConnectionRetryDelay = TimeSpan.FromMilliseconds(5000);
        private readonly IMessageHub _messageHub;
        private readonly IAdapter _adapter;

        public ConnectionAdapter(IMessageHub messageHub, IAdapter adapter)
        {
            _messageHub = messageHub;
            _adapter = adapter;
            _adapter.DeviceConnected += OnDeviceConnected;
            _adapter.DeviceConnectionLost += OnDeviceConnectionLost;
            _adapter.DeviceDisconnected += OnDeviceDisconnected;
        }

        private void OnDeviceDisconnected(object sender, DeviceEventArgs e) => _messageHub.Publish(new BleDeviceDisconnected { Device = e.Device });
        private void OnDeviceConnectionLost(object sender, DeviceErrorEventArgs e) => _messageHub.Publish(new BleDeviceConnectionLost { Device = e.Device });
        private void OnDeviceConnected(object sender, DeviceEventArgs e) => _messageHub.Publish(new BleDeviceConnected { Device = e.Device });

        public async Task<IDevice> ConnectDevice(Guid deviceGuid, CancellationToken cancellationToken = default)
        {
            try
            {
                // Checked before every attempt, retries included, so a cancelled token ends the
                // loop with OperationCanceledException instead of starting another connect.
                cancellationToken.ThrowIfCancellationRequested();
                return await _adapter.ConnectToKnownDeviceAsync(deviceGuid, cancellationToken: cancellationToken);
            }
            catch (DeviceConnectionException)
            {
                await Task.Delay(ConnectionRetryDelay, cancellationToken);
                // Each failed attempt recurses after the delay, with no limit on the number of
                // attempts; exception types other than DeviceConnectionException propagate
                // unchanged.
                return await ConnectDevice(deviceGuid, cancellationToken);
            }
        }

        public async Task DisconnectDevice(IDevice device)
        {
            try
            {
                await _adapter.DisconnectDeviceAsync(device);
            }
            catch (Exception exception)
            {
                // Only a connection exception is treated as the device being gone; anything else
                // is rethrown.
                if (!IsDeviceConnectionException(exception)) throw;
                // The device is reported as disconnected on the hub even though the adapter raised
                // no event for it.
                _messageHub.Publish(new BleDeviceDisconnected { Device = device });
            }
        }

        private bool IsDeviceConnectionException(Exception exception) => exception is DeviceConnectionException;

        public void Dispose()
        {
            _adapter.DeviceConnected -= OnDeviceConnected;
            _adapter.DeviceConnectionLost -= OnDeviceConnectionLost;
            _adapter.DeviceDisconnected -= OnDeviceDisconnected;
        }
    }
}
