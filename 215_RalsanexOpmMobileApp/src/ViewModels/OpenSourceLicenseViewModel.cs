/*
 * Exposes the open-source license notices as HTML, read once from resources, along with a Done
 * command that pops the modal page. The content is a get-only property fixed at construction.
 */
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Models.Resources;

namespace Ralsanex.Opm.MobileApp.ViewModels
{
    public class OpenSourceLicenseViewModel : ViewModelBase
    {
        private readonly INavigator _navigator;

        public string OpenSourceLicensesContent { get; }

        public IAsyncCommand ClosePopupCommand { get; }

        public OpenSourceLicenseViewModel(IMessageHub hub, IResourceRepository resourceRepository, INavigator navigator) : base(hub)
        {
            _navigator = navigator;
            // The content is read through the resource repository using this exact file name.
            OpenSourceLicensesContent = resourceRepository.GetFileContent("open_source_licenses.html");
            ClosePopupCommand = new AsyncCommand(DoneClicked);
        }

        private async Task DoneClicked()
        {
            await _navigator.PopModalPageAsync();
        }
    }
}
