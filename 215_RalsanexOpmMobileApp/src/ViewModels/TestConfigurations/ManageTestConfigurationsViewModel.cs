/*
 * Lists every test configuration held by the connected manager, split into those stored on the
 * device and those kept in storage, each wrapped in an item view model from the factory. The lists
 * are rebuilt from scratch whenever the manager reports a change to TestConfigsByType. Each item's
 * IsSelected changes are forwarded to OnItemSelectionChanged so the inherited delete and share
 * commands update. Construction fills the lists once synchronously, starts fetching the device's
 * maximum configuration count and exposes that task as Initialization. Dispose detaches from the
 * manager and disposes all current items.
 */
namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Common.Async;
    using Common.Mobile.Collections;
    using Common.Mobile.Interactives.File.FileSharer;
    using Ralsanex.Opm.Devices.Connection;
    using Easy.MessageHub;
    using Models.TestConfigurations;
    using Models.TestConfigurations.Managers;
    using Ppm.TestConfigurations.Conversion;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    public class ManageTestConfigurationsViewModel : EditTestConfigurationsViewModelBase, IAsyncInitialization
    {
        readonly IConnectedPpmTestConfigManager _testConfigManager;
        readonly ITestConfigurationViewModelFactory _testConfigViewModelFactory;

        public ManageTestConfigurationsViewModel(
            ISessionManager manager,
            IMessageHub hub,
            IFileSharer fileSharer,
            IPpmTestConfigConverter configConverter,
            IConnectedPpmTestConfigManager testConfigManager,
            ITestConfigurationViewModelFactory testConfigViewModelFactory)
            : base(manager, hub, fileSharer, configConverter)
        {
            _testConfigManager = testConfigManager;
            _testConfigViewModelFactory = testConfigViewModelFactory;
            ConfigurationsOnUnit = new RangeObservableCollection<UnitTestConfigurationItemViewModel>();
            ConfigurationsInStorage = new RangeObservableCollection<StorageTestConfigurationItemViewModel>();
            // Subscribed before the first FillLists call, so every later change to the manager's
            // grouped configs queues a rebuild.
            _testConfigManager.PropertyChanged += TestConfigManagerOnPropertyChanged;
            FillLists();
            // The task is stored rather than awaited; callers can await Initialization to know
            // when TestConfigurationsInDeviceCountMax has been read.
            Initialization = Initialize();
        }

        async Task Initialize()
        {
            await InitializeTestConfigurationsInDeviceCountMax();
        }

        public int TestConfigurationsInDeviceCountMax
        {
            get => Get<int>();
            // Written only by InitializeTestConfigurationsInDeviceCountMax, once the manager
            // returns the count.
            private set => Set(value);
        }

        public RangeObservableCollection<UnitTestConfigurationItemViewModel> ConfigurationsOnUnit { get; }

        public RangeObservableCollection<StorageTestConfigurationItemViewModel> ConfigurationsInStorage { get; }

        public Task Initialization { get; }

        void TestConfigManagerOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IConnectedPpmTestConfigManager.TestConfigsByType))
            {
                // The rebuild is queued onto the main thread instead of running inline, because it
                // replaces the contents of collections bound to the UI.
                Device.BeginInvokeOnMainThread(FillLists);
            }
        }

        async Task InitializeTestConfigurationsInDeviceCountMax() => TestConfigurationsInDeviceCountMax = await _testConfigManager.GetMaxConfigCount();

        void FillLists()
        {
            // Old items are unhooked and disposed before ClearAndAddRange drops them, so no
            // discarded item can still raise selection changes into this view model.
            ConfigurationsOnUnit.ForEach(testConfig =>
            {
                testConfig.PropertyChanged -= TestConfigOnPropertyChanged;
                testConfig.Dispose();
            });
            ConfigurationsInStorage.ForEach(testConfig =>
            {
                testConfig.PropertyChanged -= TestConfigOnPropertyChanged;
                testConfig.Dispose();
            });
            // Flattens all groups into one list, which is materialized because both partition
            // methods enumerate it. The cast expects every config from the manager to be an
            // IPpmDeviceTestConfig.
            var everyDeviceTestConfig = _testConfigManager.TestConfigsByType
                .SelectMany(group => group)
                .Cast<IPpmDeviceTestConfig>()
                .ToList();

            // The two filters split the list on IsStoredOnDevice, so each config lands in exactly
            // one collection. For example, three configs with two stored on the device give two
            // unit items and one storage item.
            SetConfigurationInUnit(everyDeviceTestConfig);
            SetConfigurationInStorage(everyDeviceTestConfig);
            ConfigurationsOnUnit.ForEach(testConfig => testConfig.PropertyChanged += TestConfigOnPropertyChanged);
            ConfigurationsInStorage.ForEach(testConfig => testConfig.PropertyChanged += TestConfigOnPropertyChanged);
            // Called after the swap because the previous selection vanished with the disposed
            // items, so delete and share need to be checked again.
            OnItemSelectionChanged();
        }

        void SetConfigurationInUnit(IEnumerable<IPpmDeviceTestConfig> everyDeviceTestConfig)
        {
            ConfigurationsOnUnit.ClearAndAddRange(
                everyDeviceTestConfig
                    .Where(deviceTestConfig => deviceTestConfig.IsStoredOnDevice)
                    .Select(unitDeviceTestConfig => _testConfigViewModelFactory.CreateUnitTestConfigItemViewModel(unitDeviceTestConfig)));
        }

        void SetConfigurationInStorage(IEnumerable<IPpmDeviceTestConfig> everyDeviceTestConfig)
        {
            ConfigurationsInStorage.ClearAndAddRange(
                everyDeviceTestConfig
                    .Where(deviceTestConfig => !deviceTestConfig.IsStoredOnDevice)
                    .Select(storageDeviceTestConfig => _testConfigViewModelFactory.CreateStorageTestConfigItemViewModel(storageDeviceTestConfig)));
        }

        void TestConfigOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only selection changes matter here; other item property changes are ignored.
            if (e.PropertyName == nameof(TestConfigurationItemViewModel.IsSelected))
            {
                OnItemSelectionChanged();
            }
        }

        protected override void SelectAllTestConfigs()
        {
            // Any IsSelected change an item raises reaches TestConfigOnPropertyChanged, which
            // refreshes the commands.
            ConfigurationsOnUnit.ForEach(testConfigViewModel => testConfigViewModel.Select());
            ConfigurationsInStorage.ForEach(testConfigViewModel => testConfigViewModel.Select());
        }

        protected override IEnumerable<IDeviceTestConfig> GetSelectedTestConfigs()
        {
            // Returns a new list with the selected unit configs first, then the selected storage
            // configs; with nothing selected the list is empty.
            var checkedTestConfigsInUnit = ConfigurationsOnUnit
                .Where(config => config.IsSelected)
                .Select(testConfigViewModel => testConfigViewModel.DeviceTestConfig)
                .ToList();

            checkedTestConfigsInUnit.AddRange(ConfigurationsInStorage
                .Where(config => config.IsSelected)
                .Select(testConfigViewModel => testConfigViewModel.DeviceTestConfig).ToList());

            return checkedTestConfigsInUnit;
        }

        public override void Dispose()
        {
            _testConfigManager.PropertyChanged -= TestConfigManagerOnPropertyChanged;
            ConfigurationsOnUnit.ForEach(testConfigurationViewModel => testConfigurationViewModel.Dispose());
            ConfigurationsInStorage.ForEach(testConfigurationViewModel => testConfigurationViewModel.Dispose());
            base.Dispose();
        }
    }
}
