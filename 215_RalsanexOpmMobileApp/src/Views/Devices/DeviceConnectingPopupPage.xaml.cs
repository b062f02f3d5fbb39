/*
 * Shows a popup bound to the supplied view model, which the user cannot dismiss by tapping outside
 * it or pressing back.
 */
using Ralsanex.Opm.MobileApp.ViewModels.Devices;
using Rg.Plugins.Popup.Pages;

namespace Ralsanex.Opm.MobileApp.Views.Devices
{
    public partial class DeviceConnectingPopupPage : PopupPage
    {
        public DeviceConnectingPopupPage(DeviceConnectingViewModel viewModel)
        {
            InitializeComponent();

            BindingContext = viewModel;
        }

        protected override bool OnBackgroundClicked()
        {
            // False tells the popup plugin not to close the page.
            return false;
        }

        protected override bool OnBackButtonPressed()
        {
            // True marks back as handled, so navigation stays put.
            return true;
        }
    }
}
