/*
 * Shows the name of the device now being connected and offers a Cancel command that asks the
 * connection service to abort that connection.
 */
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Views.Devices;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.ViewModels.Devices
{
    public class DeviceConnectingViewModel : SessionViewModelBase
    {
        private readonly IDeviceConnectionService _deviceConnectionService;

        /// <summary>
        /// Null when the connection service has no current connection device.
        /// </summary>
        public string DeviceName => _deviceConnectionService.CurrentConnectionDevice?.Name;

        public IAsyncCommand CancelCommand { get; }

        public DeviceConnectingViewModel(
            ISessionManager sessionManager,
            IMessageHub messageHub,
            IDeviceConnectionService deviceConnectionService) : base(sessionManager, messageHub)
        {
            _deviceConnectionService = deviceConnectionService;
            CancelCommand = new AsyncCommand(Cancel);
        }

        private async Task Cancel()
        {
            await _deviceConnectionService.CancelCurrentDeviceConnection();
        }
    }
}
