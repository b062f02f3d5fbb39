/*
 * Detail screen for one MPC test configuration: it shows the thresholds as a single group built by
 * the factory and lets the user switch between simplex and duplex. The choice is held as a
 * localized string, mapped back to the config's IsDuplex flag and saved whenever it changes.
 * Exporting is not offered for this type.
 */
namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Mobile.Collections;
    using Ralsanex.Opm.Devices.Connection;
    using Easy.MessageHub;
    using Kernos;
    using Mpc.TestConfigurations;
    using Models.TestConfigurations;
    using Resources;
    using Interactives.Navigation;
    using Interactives.Popup;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    public class MpcTestConfigurationDetailsViewModel : TestConfigurationDetailsViewModel
    {
        public MpcTestConfigurationDetailsViewModel(
            ISessionManager manager,
            IMessageHub hub,
            IMpcDeviceTestConfig deviceTestConfig,
            INavigator navigator,
            IActionPopupService actionPopupService,
            ITestConfigurationThresholdsFactory testConfigModelFactory)
            : base(manager, hub, deviceTestConfig, navigator, actionPopupService)
        {
            var simplex = AppResources.Simplex;
            var duplex = AppResources.Duplex;
            Thresholds = new List<Group<MpcTestConfigurationThresholdsViewModel>> { testConfigModelFactory.CreateTestConfigThresholdsGroup(deviceTestConfig.MpcTestConfig) };
            // Multiplexities is set before Multiplexity, so the option list exists when the
            // initial choice, derived from IsDuplex, goes through the setter.
            Multiplexities = new List<string> { simplex, duplex };
            Multiplexity = deviceTestConfig.MpcTestConfig.IsDuplex ? duplex : simplex;
        }

        public   IList<Group<MpcTestConfigurationThresholdsViewModel>> Thresholds { get; }

        public List<string> Multiplexities { get; }

        public string Multiplexity
        {
            get => Get<string>();
            set
            {
                // UpdateMultiplexity runs only when Set reports a new value.
                if (Set(value))
                {
                    UpdateMultiplexity();
                }
            }
        }

        void UpdateMultiplexity()
        {
            if (Multiplexity != null && DeviceTestConfig is IMpcDeviceTestConfig mpcDeviceTestConfig)
            {
                // True only when the chosen string equals the localized duplex text; anything
                // else, including simplex, writes false.
                mpcDeviceTestConfig.MpcTestConfig.IsDuplex = Multiplexity == AppResources.Duplex;
                mpcDeviceTestConfig.MpcTestConfig.Save();
            }
        }

        protected override void ExportTestConfig() => throw new NotSupportedException();
        
        /// <summary>
        /// Keeps the export command disabled, so ExportTestConfig, which throws
        /// NotSupportedException, is not reached through it.
        /// </summary>
        protected override bool CanExportTestConfig() => false;

        public override void Dispose()
        {
            // Every thresholds view model in every group is disposed before the base cleanup runs.
            Thresholds.SelectMany(group => group).ForEach(threshold => threshold.Dispose());
            base.Dispose();
        }
    }
}
