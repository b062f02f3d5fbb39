using System;
using System.Threading;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Async;
using Ralsanex.Common.Ble;

namespace Ralsanex.Opm.Devices.Connection
{
    public class DeviceConnectionService : IDeviceConnectionService
    {
        private readonly ISessionManager _sessionManager;
        private readonly IDeviceSessionFactory _deviceSessionFactory;
        private readonly IDeviceRepository _deviceRepository;
        private readonly IOpmDeviceFactory _opmDeviceFactory;
        private readonly IBluetoothEnabler _bluetoothEnabler;
        private readonly IMessageHub _messageHub;
        private CancellationTokenSource _connectionCts;

        public DeviceConnectionService(
            ISessionManager sessionManager,
            IDeviceSessionFactory deviceSessionFactory,
            IDeviceRepository deviceRepository,
            IOpmDeviceFactory opmDeviceFactory,
            IBluetoothEnabler bluetoothEnabler,
            IMessageHub messageHub)
        {
            _sessionManager = sessionManager;
            _deviceSessionFactory = deviceSessionFactory;
            _deviceRepository = deviceRepository;
            _opmDeviceFactory = opmDeviceFactory;
            _bluetoothEnabler = bluetoothEnabler;
            _messageHub = messageHub;
            // A session whose BLE device drops is closed.
            _messageHub.Subscribe<BleDeviceConnectionLost>(e => OnBleDeviceGone(e.Device));
            _messageHub.Subscribe<BleDeviceDisconnected>(e => OnBleDeviceGone(e.Device));
        }

        public IOpmDevice CurrentConnectionDevice { get; private set; }

        /// <summary>
        /// Closes the current session, connects the device, opens its session before it is
        /// initialized (its live view answers the meter's requests during the initialization) and
        /// remembers the device. A cancelled connection leaves no session.
        /// </summary>
        public async Task ConnectDevice(IOpmDevice device)
        {
            await CancelCurrentDeviceConnection();
            await DisconnectCurrentSessionDevice();

            var cts = new CancellationTokenSource();
            _connectionCts = cts;
            CurrentConnectionDevice = device;
            _messageHub.Publish(new DeviceConnectionStarted { Device = device });
            try
            {
                var bleDevice = await device.Connect(cts.Token);
                cts.Token.ThrowIfCancellationRequested();
                var session = _deviceSessionFactory.Create(device, bleDevice);
                _sessionManager.Open(session);
                _messageHub.Publish(new DeviceSessionOpened { Session = session });
                if (session is IAsyncInitialization initialization)
                    await initialization.Initialization;
                await _deviceRepository.SaveLastConnectedDevice(device.CreateInfo());
            }
            catch (OperationCanceledException) when (cts.IsCancellationRequested)
            {
            }
            finally
            {
                if (_connectionCts == cts)
                {
                    _connectionCts = null;
                    CurrentConnectionDevice = null;
                }
                cts.Dispose();
                _messageHub.Publish(new DeviceConnectionCompleted { Device = device });
            }
        }

        /// <summary>
        /// Does nothing when no device was ever connected.
        /// </summary>
        public async Task ConnectLastConnectedDevice()
        {
            var deviceInfo = await _deviceRepository.GetLastConnectedDevice();
            if (deviceInfo == null)
                return;

            await _bluetoothEnabler.EnableBluetooth();
            await ConnectDevice(_opmDeviceFactory.CreateOpmDevice(deviceInfo));
        }

        public Task CancelCurrentDeviceConnection()
        {
            _connectionCts?.Cancel();
            return Task.CompletedTask;
        }

        public async Task DisconnectCurrentSessionDevice()
        {
            var session = _sessionManager.Close();
            if (session == null)
                return;

            session.Dispose();
            await session.Device.Disconnect(session.BleDevice);
            _messageHub.Publish(new DeviceSessionClosed { Session = session });
        }

        private void OnBleDeviceGone(Plugin.BLE.Abstractions.Contracts.IDevice bleDevice)
        {
            var session = _sessionManager.CurrentSession;
            if (session == null || bleDevice == null || session.BleDevice?.Id != bleDevice.Id)
                return;

            if (_sessionManager.Close() == session)
            {
                session.Dispose();
                _messageHub.Publish(new DeviceSessionClosed { Session = session });
            }
        }
    }
}
