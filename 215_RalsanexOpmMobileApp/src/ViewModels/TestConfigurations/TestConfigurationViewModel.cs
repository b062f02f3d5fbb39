/*
 * Base for view-models tied to one device test configuration. It listens to that config's property
 * changes and turns changes of IsAppliedOnDevice and IsApplicableOnDevice into virtual hooks for
 * subclasses. Dispose detaches the listener.
 */
using Easy.MessageHub;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations;
using System.ComponentModel;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public abstract class TestConfigurationViewModel : SessionViewModelBase
    {
        public IDeviceTestConfig DeviceTestConfig { get; }

        protected TestConfigurationViewModel(ISessionManager manager, IMessageHub hub, IDeviceTestConfig deviceTestConfig) : base(manager, hub)
        {
            DeviceTestConfig = deviceTestConfig;
            // From here on the config holds a reference to this view-model until Dispose
            // unsubscribes.
            DeviceTestConfig.PropertyChanged += OnDeviceTestConfigPropertyChanged;
        }

        private void OnDeviceTestConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property are ignored.
            if (e.PropertyName == nameof(IDeviceTestConfig.IsAppliedOnDevice))
            {
                OnIsAppliedOnDeviceChanged();
            }
            else if (e.PropertyName == nameof(IDeviceTestConfig.IsApplicableOnDevice))
            {
                OnIsApplicableOnDeviceChanged();
            }
        }

        /// <summary>
        /// Empty by default; overrides run synchronously on whichever thread raised
        /// PropertyChanged.
        /// </summary>
        protected virtual void OnIsAppliedOnDeviceChanged()
        {

        }


        protected virtual void OnIsApplicableOnDeviceChanged()
        {

        }


        public override void Dispose()
        {
            DeviceTestConfig.PropertyChanged -= OnDeviceTestConfigPropertyChanged;
            base.Dispose();
        }
    }
}
