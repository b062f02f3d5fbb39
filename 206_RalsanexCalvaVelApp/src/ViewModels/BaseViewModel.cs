/*
 * Base for view models: holds shared bindable state (busy, title, error, navigation flag) and
 * keeps IsConnected and IsNotConnected in step with the connectivity service. The view model
 * subscribes through a relay that holds it only by weak reference, so the service event does not
 * keep it alive. The finalizer then removes the relay's handler. Subclasses override
 * ConnectivityChangeRefreshCanExecutes to refresh command states after each change.
 */
using System;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Microsoft.Maui.Networking;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class BaseViewModel : NotifyPropertyChangedBase
    {
        readonly IConnectivityService connectivity;
        /// <summary>
        /// The service event holds a delegate to this relay, not to the view model; with a direct
        /// handler the singleton service would keep the view model reachable, so the finalizer
        /// could not run.
        /// </summary>
        readonly ConnectivityRelay connectivityRelay;

        bool isNotConnected;
        bool isConnected;
        bool isBusy;
        bool hasError;
        bool canNavigate = true;
        string title = string.Empty;
        string errorMessage = string.Empty;

        public BaseViewModel(IConnectivityService connectivity)
        {
            this.connectivity = connectivity;
            connectivityRelay = new ConnectivityRelay(this);
            this.connectivity.ConnectivityChanged += connectivityRelay.Handle;
            // Only NetworkAccess.Internet counts as connected; for example ConstrainedInternet or
            // Local gives IsConnected false and IsNotConnected true.
            IsConnected = this.connectivity.NetworkAccess == NetworkAccess.Internet;
            IsNotConnected = !IsConnected;
        }

        ~BaseViewModel()
        {
            connectivity.ConnectivityChanged -= connectivityRelay.Handle;
        }

        private sealed class ConnectivityRelay
        {
            readonly WeakReference<BaseViewModel> target;

            public ConnectivityRelay(BaseViewModel target)
            {
                this.target = new WeakReference<BaseViewModel>(target);
            }

            public void Handle(object sender, ConnectivityChangedEventArgs e)
            {
                // If the view model has already been collected, the event is ignored.
                if (target.TryGetTarget(out var viewModel))
                    viewModel.Connectivity_ConnectivityChanged(sender, e);
            }
        }

        void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Reads the service's current NetworkAccess rather than the event args, the same test
            // as in the constructor.
            IsConnected = connectivity.NetworkAccess == NetworkAccess.Internet;
            IsNotConnected = !IsConnected;
            // Called after both flags are set, so overrides see the new connectivity values.
            ConnectivityChangeRefreshCanExecutes();
        }

        public bool IsNotConnected
        {
            get { return isNotConnected; }
            set => SetProperty(ref isNotConnected, value);
        }

        public bool IsConnected
        {
            get { return isConnected; }
            set => SetProperty(ref isConnected, value);
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set => SetProperty(ref isBusy, value);
        }

        public bool CanNavigate
        {
            get { return canNavigate; }
            set => SetProperty(ref canNavigate, value);
        }

        public string Title
        {
            get { return title; }
            set => SetProperty(ref title, value);
        }

        public bool HasError
        {
            get { return hasError; }
            set => SetProperty(ref hasError, value);
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set => SetProperty(ref errorMessage, value);
        }

        /// <summary>
        /// Empty by default; overrides run on every connectivity change.
        /// </summary>
        protected virtual void ConnectivityChangeRefreshCanExecutes() { }
    }
}
