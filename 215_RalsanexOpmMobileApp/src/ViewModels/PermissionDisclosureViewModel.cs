/*
 * Backs the permission disclosure modal. Closing it first records in the app settings that
 * permissions were disclosed, and then pops the modal. A separate command passes the privacy
 * policy address to the platform launcher.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Models.Settings;
using Ralsanex.Opm.MobileApp.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.ViewModels
{
    internal class PermissionDisclosureViewModel : ViewModelBase
    {
        private readonly IAppSettingsService _settingsService;
        private readonly INavigator _navigator;

        public PermissionDisclosureViewModel(
            IMessageHub hub,
            IAppSettingsService settingsService,
            INavigator navigator) : base(hub)
        {
            _settingsService = settingsService;
            _navigator = navigator;

            ClosePermissionDisclosurePageCommand = new AsyncCommand(ClosePermissionDisclosurePage);
            // OpenPolicy is synchronous, so a plain Command is used here rather than an
            // AsyncCommand.
            OpenPolicyCommand = new Command(OpenPolicy);
        }

        public IAsyncCommand ClosePermissionDisclosurePageCommand { get; }
        public ICommand OpenPolicyCommand { get; }

        private async Task ClosePermissionDisclosurePage()
        {
            // The flag is saved before the pop, so the disclosure is already recorded even if
            // navigation then fails. If saving throws, the page stays open.
            await _settingsService.SetPermissionsAsDisclosed();
            await _navigator.PopModalPageAsync();
        }
        
        private void OpenPolicy()
        {
            Launcher.OpenAsync(new Uri(AppResources.DorlerexPrivacyPolicyWebsite));
        }
    }
}
