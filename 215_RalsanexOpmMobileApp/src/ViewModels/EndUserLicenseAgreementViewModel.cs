/*
 * Supplies the end-user license agreement as an HTML string, read once from resources when the
 * view model is built, and a close command that pops the modal page showing it.
 */
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Models.Resources;

namespace Ralsanex.Opm.MobileApp.ViewModels
{
    public class EndUserLicenseAgreementViewModel : ViewModelBase
    {
        private readonly INavigator _navigator;

        public string EndUserLicenseAgreementContent
        {
            get => Get<string>();
            set => Set(value);
        }
        
        public IAsyncCommand ClosePopupCommand { get; }

        public EndUserLicenseAgreementViewModel(IMessageHub hub, IResourceRepository resourceRepository, INavigator navigator) : base(hub)
        {
            _navigator = navigator;
            // The content is read in the constructor, so it is ready before the page binds. The
            // file is looked up by this exact name.
            EndUserLicenseAgreementContent = resourceRepository.GetFileContent("end_user_license_agreement.html");
            ClosePopupCommand = new AsyncCommand(ClosePopup);
        }
        
        private async Task ClosePopup()
        {
            await _navigator.PopModalPageAsync();
        }
    }
}
