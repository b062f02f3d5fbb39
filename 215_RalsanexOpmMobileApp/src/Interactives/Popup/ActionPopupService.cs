/*
 * Shows a confirmation popup by building an ActionPopupViewModel from the caller's title, message,
 * destructive flag and callbacks, then pushing it as an ActionPopupPage through the navigator. The
 * four public methods differ in only two ways: whether a cancel callback is set, and whether
 * MustShowProgress is on. The view model receives the same message hub and navigator that this
 * service holds, so it can use them once it is shown. Each call awaits only the push of the popup;
 * the callbacks run later, from the view model, when the user responds.
 */
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.ViewModels;
using Ralsanex.Opm.MobileApp.Views;
using System;
using System.Threading.Tasks;
using Easy.MessageHub;

namespace Ralsanex.Opm.MobileApp.Interactives.Popup
{

    public class ActionPopupService : IActionPopupService
    {
        private readonly INavigator _navigator;
        private readonly IMessageHub _hub;

        public ActionPopupService(
            INavigator navigator,
            IMessageHub hub)
        {
            _navigator = navigator;
            _hub = hub;
        }

        /// <summary>
        /// Leaves OnPressCancel unset, so the view model gets no cancel action from this overload.
        /// </summary>
        public async Task DisplayActionPopup(string title, string message, bool isDestructive, Func<Task> successCallback)
        {
            var viewModel = new ActionPopupViewModel(_hub, _navigator)
            {
                Message = message,
                PopupTitle = title,
                IsDestructive = isDestructive,
                OnPressOk = successCallback,
                MustShowProgress = false
            };
            // The returned task completes when the navigator finishes pushing the popup, not when
            // the user presses a button.
            await _navigator.PushPopupAsync<ActionPopupPage, ActionPopupViewModel>(viewModel);
        }

        public async Task DisplayActionPopup(string title, string message, bool isDestructive, Func<Task> successCallback, Func<Task> cancelCallback)
        {
            var viewModel = new ActionPopupViewModel(_hub, _navigator)
            {
                Message = message,
                PopupTitle = title,
                IsDestructive = isDestructive,
                OnPressOk = successCallback,
                OnPressCancel = cancelCallback,
                MustShowProgress = false
            };
            await _navigator.PushPopupAsync<ActionPopupPage, ActionPopupViewModel>(viewModel);
        }

        /// <summary>
        /// Sets MustShowProgress to true; what the popup shows while progress is on is decided by
        /// the view model and page.
        /// </summary>
        public async Task DisplayActionPopupWithProgress(string title, string message, bool isDestructive, Func<Task> successCallback)
        {
            var viewModel = new ActionPopupViewModel(_hub, _navigator)
            {
                Message = message,
                PopupTitle = title,
                IsDestructive = isDestructive,
                OnPressOk = successCallback,
                MustShowProgress = true
            };

            await _navigator.PushPopupAsync<ActionPopupPage, ActionPopupViewModel>(viewModel);
        }

        public async Task DisplayActionPopupWithProgress(string title, string message, bool isDestructive, Func<Task> successCallback, Func<Task> cancelCallback)
        {
            var viewModel = new ActionPopupViewModel(_hub, _navigator)
            {
                Message = message,
                PopupTitle = title,
                IsDestructive = isDestructive,
                OnPressOk = successCallback,
                OnPressCancel = cancelCallback,
                MustShowProgress = true
            };

            await _navigator.PushPopupAsync<ActionPopupPage, ActionPopupViewModel>(viewModel);
        }
    }
}
