/*
 * Feeds the support screen. The constructor reads the app version and build from the information
 * provider and the firmware string from the current session's module, once, then wires five
 * commands. Two commands open resource-held web addresses through Launcher, two push license pages
 * modally, and one pushes the technical support page.
 */
using DryIoc;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.Information;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.Views;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.ViewModels
{
    public class SupportViewModel : SessionViewModelBase
    {
        private readonly INavigator _navigator;
        private readonly IApplicationInformationProvider _applicationInformationProvider;

        public IAsyncCommand OpenDorlerexWebsiteCommand { get; }
        public ICommand OpenEndUserLicenseAgreementPageCommand { get; }
        public ICommand OpenOpenSourceLicensePageCommand { get; }
        public IAsyncCommand OpenPrivacyPolicyWebsiteCommand { get; }
        public ICommand OpenTechnicalSupportCommand { get; }

        public string SoftwareVersion
        {
            get => Get<string>();
            private set => Set(value);
        }

        public string FirmwareVersion
        {
            get => Get<string>();
            private set => Set(value);
        }

        public string SoftwareBuild
        {
            get => Get<string>();
            private set => Set(value);
        }

        public SupportViewModel(ISessionManager manager,
                                IMessageHub hub,
                                INavigator navigator,
                                IApplicationInformationProvider applicationInformationProvider) : base(manager, hub)
        {
            this._navigator = navigator;
            this._applicationInformationProvider = applicationInformationProvider;

            this.OpenDorlerexWebsiteCommand = new AsyncCommand(this.OpenDorlerexCompanyWebsite);
            this.OpenEndUserLicenseAgreementPageCommand = new Command(this.OpenEndUserLicenseAgreementPage);
            this.OpenOpenSourceLicensePageCommand = new Command(this.OpenOpenSourcePage);
            this.OpenPrivacyPolicyWebsiteCommand = new AsyncCommand(this.OpenDorlerexPrivacyPolicyWebsite);
            this.OpenTechnicalSupportCommand = new Command(this.OpenTechnicalSupport);

            InitializeVersions();
        }

        private void InitializeVersions()
        {
            SoftwareVersion = _applicationInformationProvider.GetVersionNumber();
            // Null when there is no session. Nothing else sets this property, so it is not
            // refreshed after construction.
            FirmwareVersion = Session?.Module.Firmware;
            SoftwareBuild = _applicationInformationProvider.GetBuildNumber();
        }

        private Task OpenDorlerexCompanyWebsite()
        {
            // The resource text must be an absolute URI, or the Uri constructor throws before
            // anything opens. Returning the task lets AsyncCommand observe the launch.
            return Launcher.OpenAsync(new Uri(AppResources.DorlerexWebsite));
        }

        private void OpenEndUserLicenseAgreementPage()
        {
            // The navigation task is not awaited, so the command returns at once and a navigation
            // failure does not reach the caller.
            _navigator.PushModalPageAsync<EndUserLicenseAgreementPage>();
        }

        private void OpenOpenSourcePage()
        {
            _navigator.PushModalPageAsync<OpenSourceLicencesPage>();
        }

        private Task OpenDorlerexPrivacyPolicyWebsite()
        {
            return Launcher.OpenAsync(new Uri(AppResources.DorlerexPrivacyPolicyWebsite));
        }

        private void OpenTechnicalSupport()
        {
            // This page is pushed on the normal stack, not modally like the license pages, and
            // likewise without awaiting.
            _navigator.PushPageAsync<TechnicalSupportPage>();
        }
    }
}
