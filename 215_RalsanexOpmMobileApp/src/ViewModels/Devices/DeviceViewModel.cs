/*
 * Wraps one discovered device for the device list. It copies the device's Id, Name, Rssi and last
 * connection time into bindable properties, and Connect passes the wrapped device to the
 * connection service.
 */
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.Devices.Detection;
using System;
using Ralsanex.Opm.Devices;

namespace Ralsanex.Opm.MobileApp.ViewModels.Devices
{
    public class DeviceViewModel : SessionViewModelBase
    {
        private readonly IDeviceConnectionService _deviceConnectionService;
        private readonly INearbyDevice _nearbyDevice;

        public string Id
        {
            get => Get<string>();
            private set => Set(value);
        }

        public string Name
        {
            get => Get<string>();
            private set => Set(value);
        }

        public int Rssi
        {
            get => Get<int>();
            private set => Set(value);
        }

        public DateTime? LastConnectionTimestamp
        {
            get => Get<DateTime?>();
            private set => Set(value);
        }

        public DeviceViewModel(
            ISessionManager sessionManager,
            IMessageHub messageHub,
            IDeviceConnectionService deviceConnectionService,
            INearbyDevice nearbyDevice
        ) : base(sessionManager, messageHub)
        {
            _deviceConnectionService = deviceConnectionService;
            _nearbyDevice = nearbyDevice;
            // The properties are a snapshot taken here. Nothing else calls UpdateProperties, so
            // later changes to the nearby device do not show up.
            UpdateProperties();
        }

        public async Task Connect()
        {
            await _deviceConnectionService.ConnectDevice(_nearbyDevice.Device);
        }


        private void UpdateProperties()
        {
            Id = _nearbyDevice.Id;
            Name = _nearbyDevice.Name;
            Rssi = _nearbyDevice.Rssi;
            // The stored timestamp is turned into local time. A missing timestamp stays null,
            // which DetectorViewModel sorts to the end of its list.
            LastConnectionTimestamp = _nearbyDevice.LastConnectionTimestamp?.LocalDateTime;
        }
    }
}
