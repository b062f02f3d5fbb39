/*
 * Builds the device and live-measurement view models and passes its injected services into each
 * one, so callers need only the factory. DetectorViewModel asks it for one DeviceViewModel per
 * nearby device, and SessionViewModel asks it for a live-measurement view model when a session
 * opens. Every call returns a new instance, and the caller owns it and disposes it.
 */
using Easy.MessageHub;
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.Devices.Detection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements;
using Ralsanex.Opm.MobileApp.Interactives.Popup;

namespace Ralsanex.Opm.MobileApp.ViewModels.Devices
{
    public class DeviceFactory : IDeviceFactory
    {
        private readonly ISessionManager _sessionManager;
        private readonly IMessageHub _messageHub;
        private readonly IDeviceConnectionService _deviceConnectionService;
        private readonly INavigator _navigator;
        private readonly IRealtimeMeasurementsFactory _realtimeMeasurementsFactory;
        private readonly IActionPopupService _actionPopupService;

        public DeviceFactory(
            ISessionManager sessionManager,
            IMessageHub messageHub,
            IDeviceConnectionService deviceConnectionService,
            INavigator navigator,
            IRealtimeMeasurementsFactory realtimeMeasurementsFactory,
            IActionPopupService actionPopupService
        )
        {
            _sessionManager = sessionManager;
            _messageHub = messageHub;
            _deviceConnectionService = deviceConnectionService;
            _navigator = navigator;
            _realtimeMeasurementsFactory = realtimeMeasurementsFactory;
            _actionPopupService = actionPopupService;
        }

        /// <summary>
        /// The nearby device is passed through as it is. The new view model copies its displayed
        /// values once, in its constructor.
        /// </summary>
        public DeviceViewModel CreateDeviceViewModel(INearbyDevice device)
        {
            return new DeviceViewModel(_sessionManager, _messageHub, _deviceConnectionService, device);
        }

        /// <summary>
        /// Needs an open current session; an Mpc gets the Mpc view model, and every other device
        /// type the Ppm one.
        /// </summary>
        public LiveMeasurementViewModel CreateLiveMeasurementViewModel()
        {
            // This reads CurrentSession.Device without a null check, so it needs an open session.
            // SessionViewModel calls it only from its session-opened handler.
            if (_sessionManager.CurrentSession.Device.Type == DeviceType.Mpc)
            {
                return new MpcLiveMeasurementViewModel(_sessionManager, _messageHub, _navigator,
                    _realtimeMeasurementsFactory, _actionPopupService);
            }

            // Both view model types take the same five dependencies in the same order, so only the
            // concrete type changes between the branches.
            return new PpmLiveMeasurementViewModel(
                    _sessionManager, _messageHub,
                    _navigator, _realtimeMeasurementsFactory, _actionPopupService
            );
        }
    }
}
