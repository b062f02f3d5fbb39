/*
 * Backs a confirmation popup. Callers set the title and message and can replace the OnPressOk and
 * OnPressCancel callbacks. Each command runs its callback and then pops this popup from the
 * navigator. Both callbacks start as no-op completed tasks, so a popup with none assigned simply
 * closes. When MustShowProgress is set, pressing OK shows a loading message and raises IsLoading
 * before the callback is awaited.
 */
using System;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Resources;

namespace Ralsanex.Opm.MobileApp.ViewModels
{
    public class ActionPopupViewModel : ViewModelBase
    {
        private readonly INavigator _navigator;

        public string Message
        {
            get => Get<string>();
            set => Set(value);
        }

        public string PopupTitle
        {
            get => Get<string>();
            set => Set(value);
        }

        public bool IsDestructive
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool MustShowProgress
        {
            get => Get<bool>();
            set => Set(value);
        }
        
        public bool IsLoading
        {
            get => Get<bool>();
            set => Set(value);
        }
        
        /// <summary>
        /// These can be replaced at any time before a press, because the commands read them only
        /// when pressed.
        /// </summary>
        public Func<Task> OnPressCancel { get; set; }
        public Func<Task> OnPressOk { get; set; }

        public IAsyncCommand PressOkCommand { get; private set; }
        public IAsyncCommand PressCancelCommand { get; private set; }

        public ActionPopupViewModel(IMessageHub hub, INavigator navigator) : base(hub)
        {
            _navigator = navigator;
            
            IsLoading = false;
            OnPressOk = () => Task.CompletedTask;
            OnPressCancel = () => Task.CompletedTask;
            PressCancelCommand = new AsyncCommand(PressCancel);
            PressOkCommand = new AsyncCommand(PressOk);
        }

        private async Task PressCancel()
        {
            await OnPressCancel();
            await _navigator.PopPopupAsync(this);
        }

        private async Task PressOk()
        {
            // The progress state is set before OnPressOk is awaited, so the loading text is
            // visible while the callback runs. It is not reset afterwards because the popup is
            // popped next.
            if (MustShowProgress)
            {
                Message = AppResources.LoadingMessage;
                IsLoading = true;
            }

            // If the callback throws, the pop below never runs and the popup stays open.
            await OnPressOk();
            await _navigator.PopPopupAsync(this);
        }
    }
}
