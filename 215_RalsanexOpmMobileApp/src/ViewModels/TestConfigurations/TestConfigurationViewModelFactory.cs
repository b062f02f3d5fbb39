/*
 * Central factory for the test-configuration screens. It holds the shared services given at
 * construction and creates each view-model with the subset it needs, passing itself so those
 * view-models can create further ones. The list screen's config manager is chosen from the current
 * session: a PPM or MPC device gets a connected manager for that type, no session gets a
 * disconnected one, and any other device type throws. Item view-models are picked by the runtime
 * type of the device config.
 */
using System;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Interactives.File.FilePicker;
using Ralsanex.Common.Mobile.Interactives.File.FileSharer;
using Ralsanex.Mpc.Devices;
using Ralsanex.Mpc.TestConfigurations.Conversion;
using Ralsanex.Mpc.TestConfigurations.Repositories;
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Interactives.Popup;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations.Managers;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.TestConfigurations.Conversion;
using Ralsanex.Ppm.TestConfigurations.Repositories;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class TestConfigurationViewModelFactory : ITestConfigurationViewModelFactory
    {
        private readonly ISessionManager _sessionManager;
        private readonly IMessageHub _messageHub;
        private readonly ITestConfigurationThresholdsFactory _testConfigurationThresholdsFactory;

        private readonly IPpmTestConfigConverter _ppmTestConfigConverter;
        private readonly IMpcTestConfigConverter _mpcTestConfigConverter;
        private readonly IFileSharer _fileSharer;
        /// <summary>
        /// Typed as the general action popup service; only the two details view-models receive it.
        /// </summary>
        private readonly IActionPopupService _confirmationPopupService;
        private readonly INavigator _navigator;
        private readonly IFilePicker _filePicker;
        private readonly IPpmTestConfigRepository _ppmTestConfigRepository;
        private readonly IMpcTestConfigRepository _mpcTestConfigRepository;

        public TestConfigurationViewModelFactory(
               ISessionManager sessionManager,
               IMessageHub messageHub,
               ITestConfigurationThresholdsFactory testConfigurationThresholdsFactory,
               IPpmTestConfigConverter ppmTestConfigConverter,
               IMpcTestConfigConverter mpcTestConfigConverter,
               IFileSharer fileSharer,
               IActionPopupService confirmationPopupService,
               INavigator navigator,
               IFilePicker filePicker,
               IPpmTestConfigRepository ppmTestConfigRepository,
               IMpcTestConfigRepository mpcTestConfigRepository
               )
        {
            _sessionManager = sessionManager;
            _messageHub = messageHub;
            _testConfigurationThresholdsFactory = testConfigurationThresholdsFactory;
            _ppmTestConfigConverter = ppmTestConfigConverter;
            _mpcTestConfigConverter = mpcTestConfigConverter;
            _fileSharer = fileSharer;
            _confirmationPopupService = confirmationPopupService;
            _navigator = navigator;
            _filePicker = filePicker;
            _ppmTestConfigRepository = ppmTestConfigRepository;
            _mpcTestConfigRepository = mpcTestConfigRepository;
        }


        public TestConfigurationsViewModel CreateTestConfigurationsViewModel()
        {
            ITestConfigManager testConfigManager;
            // The session is read once, so a connected manager built now stays bound to that
            // session object even if the current session changes later.
            IDeviceSession? session = _sessionManager.CurrentSession;

            if (session != null)
            {
                // PPM is tested before MPC, so a type for which both checks held would get the PPM
                // manager.
                if (DeviceTypeMethods.IsPpm(session.Device.Type))
                {
                    // Assumes a device reporting a PPM type comes with an IPpmSession; otherwise
                    // the cast throws InvalidCastException.
                    testConfigManager = new ConnectedPpmTestConfigManager((IPpmSession)session, _ppmTestConfigRepository, _mpcTestConfigRepository, _ppmTestConfigConverter, _mpcTestConfigConverter, _messageHub);
                }
                else if (DeviceTypeMethods.IsMpc(session.Device.Type))
                {
                    testConfigManager = new ConnectedMpcTestConfigManager((IMpcSession)session, _ppmTestConfigRepository, _mpcTestConfigRepository, _ppmTestConfigConverter, _mpcTestConfigConverter, _messageHub);
                }
                else
                {
                    // Throws a plain Exception naming the type, so a connected device of an
                    // unsupported type stops the list screen from being built.
                    throw new Exception($"Device type {session.Device.Type} is not supported");
                }
            }
            else
            {
                // Even without a session, the manager is given the repositories and converters of
                // both config types.
                testConfigManager = new DisconnectedTestConfigManager(_ppmTestConfigRepository, _mpcTestConfigRepository, _ppmTestConfigConverter, _mpcTestConfigConverter, _messageHub);
            }

            // Passing this lets the list view-model create item, edit and manage view-models
            // without holding every service itself.
            return new TestConfigurationsViewModel(_sessionManager,  _messageHub,  _navigator,  testConfigManager,  this, _filePicker);
        }

        public EditTestConfigurationsViewModel CreateEditTestConfigurationsViewModel(ITestConfigManager testConfigManager)
        {
            return new EditTestConfigurationsViewModel(_sessionManager, _messageHub, _fileSharer, _ppmTestConfigConverter, this, testConfigManager);
        }

        public ManageTestConfigurationsViewModel CreateManageTestConfigurationsViewModel(ITestConfigManager testConfigManager)
        {
            // Precondition: the manager must implement IConnectedPpmTestConfigManager, or the cast
            // throws InvalidCastException. The list view-model calls this only when the current
            // device supports test-config management.
            return new ManageTestConfigurationsViewModel(_sessionManager, _messageHub, _fileSharer, _ppmTestConfigConverter, (IConnectedPpmTestConfigManager) testConfigManager, this);
        }

        public TestConfigurationItemViewModel CreateTestConfigItemViewModel(IDeviceTestConfig deviceTestConfig)
        {
            // Type patterns are checked in order, PPM then MPC. A config implementing both would
            // get the PPM item, and one implementing neither throws.
            if (deviceTestConfig is IPpmDeviceTestConfig ppmDeviceTestConfig)
            {
                return new PpmTestConfigurationItemViewModel(_sessionManager, _messageHub, ppmDeviceTestConfig, this, _navigator);
            }

            if (deviceTestConfig is IMpcDeviceTestConfig mpcDeviceTestConfig)
            {
                return new MpcTestConfigurationItemViewModel(_sessionManager, _messageHub, mpcDeviceTestConfig, this, _navigator);
            }

            throw new Exception("Unsupported test configuration type");
        }

        public PpmTestConfigurationDetailsViewModel CreatePpmTestConfigurationDetailsViewModel(IPpmDeviceTestConfig ppmDeviceTestConfig)
        {
            // Only the PPM details view-model gets the converter and file sharer; the MPC details
            // view-model below gets neither.
            return new PpmTestConfigurationDetailsViewModel(_sessionManager, _messageHub, ppmDeviceTestConfig, _navigator, _confirmationPopupService,_ppmTestConfigConverter, _fileSharer, _testConfigurationThresholdsFactory);
        }

        public MpcTestConfigurationDetailsViewModel CreateMpcTestConfigurationDetailsViewModel(IMpcDeviceTestConfig mpcDeviceTestConfig)
        {
            return new MpcTestConfigurationDetailsViewModel(_sessionManager, _messageHub, mpcDeviceTestConfig, _navigator, _confirmationPopupService, _testConfigurationThresholdsFactory);
        }

        public StorageTestConfigurationItemViewModel CreateStorageTestConfigItemViewModel(IPpmDeviceTestConfig ppmDeviceTestConfig)
        {
            // The storage and unit item view-models take the same arguments as the PPM item and
            // differ only in the class created.
            return new StorageTestConfigurationItemViewModel(_sessionManager, _messageHub, ppmDeviceTestConfig, this, _navigator);
        }

        public UnitTestConfigurationItemViewModel CreateUnitTestConfigItemViewModel(IPpmDeviceTestConfig ppmDeviceTestConfig)
        {
            return new UnitTestConfigurationItemViewModel(_sessionManager, _messageHub, ppmDeviceTestConfig, this, _navigator);
        }
    }
}
