/*
 * Shows the test configurations held by the manager as groups of selectable item view models, one
 * group per key of TestConfigsByType. Whenever the manager reports a new TestConfigsByType, the
 * list is rebuilt on the main thread. Old items are detached and disposed, and new ones are
 * created through the factory and subscribed, so each selection change reaches
 * OnItemSelectionChanged in the base class. The base class acts on the selection through the
 * SelectAllTestConfigs and GetSelectedTestConfigs overrides.
 */
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Collections;
using Ralsanex.Common.Mobile.Interactives.File.FileSharer;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations.Managers;
using Ralsanex.Ppm.TestConfigurations.Conversion;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;
using Device = Xamarin.Forms.Device;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class EditTestConfigurationsViewModel : EditTestConfigurationsViewModelBase
    {
        private readonly ITestConfigurationViewModelFactory _testConfigViewModelFactory;
        private readonly ITestConfigManager _testConfigManager;

        public RangeObservableCollection<Group<TestConfigurationItemViewModel>> TestConfigurations { get; }

        public EditTestConfigurationsViewModel(ISessionManager manager,
                                               IMessageHub hub,
                                               IFileSharer fileSharer,
                                               IPpmTestConfigConverter configConverter,
                                               ITestConfigurationViewModelFactory testConfigViewModelFactory,
                                               ITestConfigManager testConfigManager) : base(manager, hub, fileSharer, configConverter)
        {
            this._testConfigViewModelFactory = testConfigViewModelFactory;
            this._testConfigManager = testConfigManager;
            this.TestConfigurations = new RangeObservableCollection<Group<TestConfigurationItemViewModel>>();

            // Subscribed before the first fill, so any change raised from here on triggers a
            // rebuild.
            this._testConfigManager.PropertyChanged += this.TestConfigManagerOnPropertyChanged;
            this.FillList();
        }

        private void TestConfigManagerOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ITestConfigManager.TestConfigsByType))
            {
                this.FillList();
            }
        }

        private void FillList()
        {
            var testConfigsByType = this._testConfigManager.TestConfigsByType;
            // This query is deferred. Groups are built and the factory is called no earlier than
            // when ClearAndAddRange enumerates the query on the main thread, working from the
            // snapshot read above.
            var testConfigsGroups = testConfigsByType
                                    .Select(testConfigsGroup =>
                                         new Group<TestConfigurationItemViewModel>(testConfigsGroup.Key,
                                                                                   testConfigsGroup
                                                                                       .Select(this
                                                                                                   ._testConfigViewModelFactory
                                                                                                   .CreateTestConfigItemViewModel)));

            // The rebuild is queued to the main thread because it replaces a collection the UI is
            // bound to.
            Device.BeginInvokeOnMainThread(() =>
            {
                var oldTestConfigs = this.TestConfigurations
                    .SelectMany(group => group)
                    .ToList();
                // Old items are unsubscribed first, so changes in them no longer reach
                // OnItemSelectionChanged.
                oldTestConfigs.ForEach(testConfig => testConfig.PropertyChanged -= this.TestConfigOnPropertyChanged);
                // The old items are disposed once they have been replaced in the collection.
                this.TestConfigurations.ClearAndAddRange(testConfigsGroups);
                oldTestConfigs.ForEach(testConfig => testConfig.Dispose());

                this.TestConfigurations
                    .SelectMany(group => group)
                    .ForEach(testConfig => testConfig.PropertyChanged += this.TestConfigOnPropertyChanged);
                // Selection state is recomputed once after the swap, since the new items may carry
                // a different selection.
                this.OnItemSelectionChanged();
            });
        }

        private void TestConfigOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TestConfigurationItemViewModel.IsSelected))
            {
                this.OnItemSelectionChanged();
            }
        }

        protected override void SelectAllTestConfigs()
        {
            // Each item's Select runs in turn. If it changes IsSelected, the item subscription
            // calls OnItemSelectionChanged once for that item.
            this.TestConfigurations
                .SelectMany(group => group)
                .ForEach(config => config.Select());
        }

        protected override IEnumerable<IDeviceTestConfig> GetSelectedTestConfigs()
        {
            // The query is deferred, so it reflects the selection at the moment the caller
            // enumerates it.
            return this.TestConfigurations
                        .SelectMany(group => group)
                        .Where(testConfig => testConfig.IsSelected)
                        .Select(checkedTestConfig => checkedTestConfig.DeviceTestConfig);
        }

        public override void Dispose()
        {
            // Unsubscribing first stops further manager changes from scheduling a rebuild while
            // the items are being disposed.
            this._testConfigManager.PropertyChanged -= this.TestConfigManagerOnPropertyChanged;
            this.TestConfigurations
                .SelectMany(group => group)
                .ForEach(testConfigurationViewModel => testConfigurationViewModel.Dispose());

            base.Dispose();
        }
    }
}
