/*
 * Declares the app's navigation contract: pushing and popping stacked and modal pages by type,
 * with an optional view model or a callback that initializes one, plus popup pages pushed by type,
 * by instance or as a loading indicator, and alert dialogs.
 */
using System;
using System.Threading.Tasks;
using Ralsanex.Common.Mobile.ViewModels;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Interactives.Navigation
{
    public interface INavigator
    {
        Task PushPageAsync<TPage>() where TPage : Page;
        Task PushPageAsync<TPage, TViewModel>(TViewModel viewModel) where TPage : Page;
        Task PushPageAsync<TPage, TViewModel>(Action<TViewModel> viewModelInitDelegate) where TPage : Page;
        Task PushModalPageAsync<TPage>() where TPage : Page;
        Task PushModalPageAsync<TPage, TViewModel>(TViewModel viewModel) where TPage : Page;

        Task PopPageAsync();
        Task PopModalPageAsync();

        Task PopAllPagesAsync();

        Task PushPopupAsync<TPopupPage>() where TPopupPage : PopupPage;
        Task PushPopupAsync<TPopupPage, TViewModel>(TViewModel viewModel) where TPopupPage : PopupPage;
        Task PushPopupAsync(PopupPage page);
        Task PushLoadingPopupAsync();

        Task PopPopupAsync<TPopupPage>() where TPopupPage : PopupPage;
        Task PopPopupAsync(PopupPage page);
        Task PopLoadingPopupAsync();
        /// <summary>
        /// Selects the popup to remove by its binding context rather than by page type or instance.
        /// </summary>
        Task PopPopupAsync(ViewModelBase viewModel);

        Task DisplayAlert(string title, string message, string acceptButtonText);
        Task<bool> DisplayAlert(string title, string message, string acceptButtonText, string cancelButtonText);
    }
}
