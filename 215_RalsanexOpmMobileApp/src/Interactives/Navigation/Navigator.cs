/*
 * Implements INavigator on top of Xamarin.Forms navigation and the Rg popup plugin. Pages and
 * popups requested by type are resolved from the DryIoc container, optionally given a view model
 * as binding context, then pushed; stacked and modal page pushes also report a visit event to App
 * Center Analytics, popups do not. Page navigation and alerts go through the application's current
 * main page, read at call time. Popups are removed by instance or by searching the popup stack,
 * and a removed popup's view model is disposed if it is disposable.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DryIoc;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.MobileApp.Views;
using Microsoft.AppCenter.Analytics;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Interactives.Navigation
{
    public class Navigator : INavigator
    {
        private readonly IContainer _container;
        private readonly IPopupNavigation _popupNagivation;

        /// <summary>
        /// Read on every access, so navigation follows whatever page is
        /// Application.Current.MainPage at the moment of the call, not at construction.
        /// </summary>
        private static Page MainPage => Application.Current.MainPage;
        private static INavigation Navigation => Application.Current.MainPage.Navigation;

        public Navigator(IContainer container, IPopupNavigation popupNavigation)
        {
            _container = container;
            _popupNagivation = popupNavigation;
        }

        public Task PushPageAsync<TPage>() where TPage : Page
        {
            TrackVisitedPage<TPage>();
            
            var page = _container.Resolve<TPage>();
            return Navigation.PushAsync(page);
        }

        public Task PushPageAsync<TPage, TViewModel>(TViewModel viewModel) where TPage : Page
        {
            TrackVisitedPage<TPage>();

            var page = _container.Resolve<TPage>();
            SetBindingContext(page, viewModel);
            
            return Navigation.PushAsync(page);
        }

        /// <summary>
        /// Throws when the resolved page already carries a binding context, so a passed-in view
        /// model never silently replaces one already assigned, for example during resolution.
        /// </summary>
        private static void SetBindingContext(Page page, object viewModel)
        {
            if (page.BindingContext != null)
            {
                throw new Exception("The binding context of the page should be null when using this method of Navigator");
            }

            page.BindingContext = viewModel;
        }

        public Task PushPageAsync<TPage, TViewModel>(Action<TViewModel> viewModelInitDelegate) where TPage : Page
        {
            TrackVisitedPage<TPage>();
            
            var page = _container.Resolve<TPage>();

            if (viewModelInitDelegate != null)
            {
                // Relies on resolution having already given the page a binding context of type
                // TViewModel; a binding context of another type makes this cast throw, and a null
                // delegate skips initialization entirely.
                viewModelInitDelegate((TViewModel) page.BindingContext);
            }
            return Navigation.PushAsync(page);
        }

        public Task PushModalPageAsync<TPage>() where TPage : Page
        {
            TrackVisitedPage<TPage>();
            
            var page = _container.Resolve<TPage>();
            return Navigation.PushModalAsync(page);
        }

        public Task PushModalPageAsync<TPage, TViewModel>(TViewModel viewModel) where TPage : Page
        {
            TrackVisitedPage<TPage>();

            var page = _container.Resolve<TPage>();
            SetBindingContext(page, viewModel);
            
            return Navigation.PushModalAsync(page);
        }

        public Task PopPageAsync()
        {
            return Navigation.PopAsync();
        }

        public Task PopModalPageAsync()
        {
            return Navigation.PopModalAsync();
        }

        public Task PopAllPagesAsync()
        {
            return Navigation.PopToRootAsync();
        }

        public Task PushPopupAsync<TPopupPage>() where TPopupPage : PopupPage
        {
            var popupPage = _container.Resolve<TPopupPage>();
            return PushPopupAsync(popupPage);
        }

        public Task PushPopupAsync<TPopupPage, TViewModel>(TViewModel viewModel) where TPopupPage : PopupPage
        {
            var popupPage = _container.Resolve<TPopupPage>();
            SetBindingContext(popupPage, viewModel);
            
            return PushPopupAsync(popupPage);
        }

        public Task PushPopupAsync(PopupPage page)
        {
            return _popupNagivation.PushAsync(page);
        }

        public Task PushLoadingPopupAsync()
        {
            // The loading popup is created directly rather than resolved from the container, and
            // PopLoadingPopupAsync finds it again by its type.
            return PushPopupAsync(new LoadingPopupPage());
        }

        public Task PopPopupAsync<TPopupPage>() where TPopupPage : PopupPage
        {
            return PopPopupAsync(popupPage => popupPage is TPopupPage);
        }

        private async Task PopPopupAsync(Func<PopupPage, bool> predicate)
        {
            // Only the first match in the popup stack is removed; when nothing matches, the method
            // completes without doing anything.
            var popupPage = _popupNagivation.PopupStack.FirstOrDefault(predicate);
            if (popupPage != null)
            {
                await PopPopupAsync(popupPage);
            }
        }

        public async Task PopPopupAsync(PopupPage page)
        {
            // The view model is disposed only after the popup has been removed, and only if it
            // implements IDisposable.
            await PopupNavigation.Instance.RemovePageAsync(page);

            (page.BindingContext as IDisposable)?.Dispose();
        }

        public Task PopLoadingPopupAsync()
        {
            return PopPopupAsync(popupPage => popupPage is LoadingPopupPage);
        }

        public Task PopPopupAsync(ViewModelBase viewModel)
        {
            return PopPopupAsync(popupPage => popupPage.BindingContext.Equals(viewModel));
        }

        public Task DisplayAlert(string title, string message, string acceptButtonText)
        {
            return MainPage.DisplayAlert(title, message, acceptButtonText);
        }

        public Task<bool> DisplayAlert(string title, string message, string acceptButtonText, string cancelButtonText)
        {
            return MainPage.DisplayAlert(title, message, acceptButtonText, cancelButtonText);
        }

        private void TrackVisitedPage<TPage>()
        {
            // For a page type named SettingsPage this sends the event "SettingsPage visited"; only
            // the type name is used, without its namespace.
            Analytics.TrackEvent($"{typeof(TPage).Name} visited");
        }
    }
}
