/*
 * Base for test configuration list items. It adds selection and navigation to details. Selection
 * is refused for default configs, and a selected item is deselected once its config becomes
 * applied on the device. Subclasses provide NavigateToDetails, which backs
 * NavigateToDetailsCommand.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.Selection;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public abstract class TestConfigurationItemViewModel : TestConfigurationViewModel, ISelectableItem
    {
        public ICommand ToggleSelectionCommand { get; }

        public IAsyncCommand NavigateToDetailsCommand { get; }

        protected TestConfigurationItemViewModel(ISessionManager manager, IMessageHub hub, 
            IDeviceTestConfig deviceTestConfig)
            : base(manager, hub, deviceTestConfig)
        {
            ToggleSelectionCommand = new Command(ToggleSelection);
            NavigateToDetailsCommand = new AsyncCommand(NavigateToDetails);
        }

        protected abstract Task NavigateToDetails();

        private void ToggleSelection()
        {
            // Goes through the IsSelected setter, so toggling has no effect on a default config.
            IsSelected = !IsSelected;
        }

        protected override void OnIsAppliedOnDeviceChanged()
        {
            base.OnIsAppliedOnDeviceChanged();
            // An item that becomes the applied config is deselected; setting IsSelected to true
            // later still succeeds if the config is not a default.
            if (DeviceTestConfig.IsAppliedOnDevice && IsSelected)
            {
                IsSelected = false;
            }
        }

        public virtual bool IsSelected
        {
            get
            {
                return Get<bool>();
            }
            set
            {
                // Writes to a non-selectable (default) item are silently ignored, so Get keeps its
                // previous value.
                if (IsSelectable)
                {
                    Set(value);
                }
            }
        }

        public bool IsSelectable => !DeviceTestConfig.TestConfig.IsDefault;

        public virtual void Select()
        {
            IsSelected = true;
        }
    }
}
