/*
 * Drives the startup screen. A boot command chooses between the permission disclosure page,
 * instance selection, or restoring a stored session, and routes to the optical routes page once an
 * access token is valid. Two messenger registrations resume the sequence after other pages finish:
 * a permission disclosure message re-enters endpoint loading, and an endpoint selected message
 * reloads catalogs history and retries token restoration. The view follows two flags,
 * IsRefreshingToken and AuthenticationNeeded, and each token path ends by clearing the first and
 * setting the second.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.EndpointsService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Ralsanex.CalvaVel.App.Services.VersionTrackingService;

namespace Ralsanex.CalvaVel.App.ViewModels;

public class BootViewModel : BaseViewModel
{
    #region Private Members

    private readonly IAuthenticationService _authenticationService;
    private readonly IRoutingService _routingService;
    private readonly IEndpointsService _endpointsService;
    private readonly IMessenger _messenger;
    private readonly INotificationService _notificationService;
    private readonly IVersionTrackingService _versionTrackingService;
    private readonly Microsoft.Maui.Storage.IPreferences _preferences;
    /// <summary>
    /// Starts false so the sign-in button stays hidden until a token attempt has finished.
    /// </summary>
    private bool authenticationNeeded = false;

    #endregion

    #region Commands

    public BootViewModel(
        IRoutingService routingService, 
        IAuthenticationService authenticationService, 
        IEndpointsService endpointsService, 
        IConnectivityService connectivityService,
        INotificationService notificationService,
        IVersionTrackingService versionTrackingService,
        Microsoft.Maui.Storage.IPreferences preferences,
        IMessenger messenger) : base(connectivityService)
    {
        _authenticationService = authenticationService;
        _routingService = routingService;
        _endpointsService = endpointsService;
        _notificationService = notificationService;
        _versionTrackingService = versionTrackingService;
        _preferences = preferences;
        _messenger = messenger;

        StartBootSequenceCommand = new Command(async () => await StartBootSequence());
        // Can-execute follows IsConnected; ConnectivityChangeRefreshCanExecutes re-queries it,
        // otherwise the button would keep its old enabled state.
        AuthenticateCommand = new Command(
            async () => await Authenticate(),
            () => IsConnected);
        SelectInstanceCommand = new Command(async () => await SelectInstance());

        // Null when no endpoint has been chosen yet.
        InstanceName = _endpointsService.GetCurrentEndpoint()?.Name;

        // The flags switch back to the spinner before the history reload and endpoint re-read, so
        // GetTokens runs against the newly selected endpoint.
        _messenger.Register<EndpointSelectedMessage>(this, async (sender, message) =>
        {
            IsRefreshingToken = true;
            AuthenticationNeeded = false;
            _endpointsService.LoadCatalogsHistory();
            InstanceName = _endpointsService.GetCurrentEndpoint()?.Name;
            await GetTokens();
        });
        // Once disclosure is done, the sequence resumes at the endpoint step and skips the launch
        // and preference check in StartBootSequence.
        _messenger.Register<PermissionDisclosureMessage>(this, async (sender, message) => await LoadEndpoints());

    }

    protected override void ConnectivityChangeRefreshCanExecutes()
    {
        ((Command)AuthenticateCommand).ChangeCanExecute();
    }

    public ICommand AuthenticateCommand { get; }
    public ICommand SelectInstanceCommand { get; }
    public ICommand StartBootSequenceCommand { get; }
    #endregion

    #region Bindable Properties

    private string instanceName = string.Empty;
    public string InstanceName
    {
        get => instanceName;
        set => SetProperty(ref instanceName, value);
    }

    /// <summary>
    /// Starts true so the spinner shows before the first token attempt.
    /// </summary>
    private bool isRefreshingToken = true;

    public bool IsRefreshingToken
    {
        get => isRefreshingToken;
        set => SetProperty(ref isRefreshingToken, value);
    }

    /// <summary>
    /// True once the boot sequence has started.
    /// </summary>
    public bool IsInitected { get; private set; }

    public bool AuthenticationNeeded
    {
        get => authenticationNeeded;
        set => SetProperty(ref authenticationNeeded, value);
    }

    #endregion

    #region Private Methods
    private async Task StartBootSequence()
    {
        IsInitected = true;
        // A missing preference key reads as true, so only a stored false forces the disclosure
        // page.
        bool permissionDisclosureCompleted = _preferences.Get<bool>(Localization.PREFERENCES_PERMISSION_DISCLOSURE_COMPLETED, true);

        // First launch ever, first launch after an update, or an unfinished disclosure all route
        // to disclosure. Its completion message later calls LoadEndpoints.
        if (_versionTrackingService.isFirstLaunchEverOrFirstLaunchSinceUpdate() || !permissionDisclosureCompleted)
        {
            await _routingService.GoToAsync("permissionDisclosure");
        }
        else
        {
            await LoadEndpoints();
        }
    }


    private async Task LoadEndpoints()
    {
        var endpoint = _endpointsService.GetCurrentEndpoint();

        if (endpoint != null)
        {
            await GetTokens();
        }
        else
        {
            // With no endpoint the selector opens; the selection returns through
            // EndpointSelectedMessage, which calls GetTokens.
            await _routingService.GoToAsync("instanceSelector");
        }
    }

    private async Task GetTokens()
    {
        // Offline, this returns after showing the sign-in button, which stays disabled until
        // connectivity returns.
        if (IsNotConnected)
        {
            AuthenticationNeeded = true;
            IsRefreshingToken = false;
            return;
        }

        // Rebuilds the session from stored data first, so AccessTokenIsValid below sees the
        // refreshed state.
        await _authenticationService.RegenerateSessionFromStoredSession();

        if (_authenticationService.AccessTokenIsValid())
        {
            await _routingService.GoToAsync("//opticalRoutes");
        }

        AuthenticationNeeded = true;
        IsRefreshingToken = false;
    }

    /// <summary>
    /// Hides the sign-in button and shows the spinner for the duration of the call. A thrown
    /// exception shows an error toast and still falls through to the same token check as GetTokens.
    /// </summary>
    private async Task Authenticate()
    {
        AuthenticationNeeded = false;
        IsRefreshingToken = true;
        try
        {
            await _authenticationService.Authenticate();
        }
        catch
        {
            _notificationService.DisplayToast(Localization.EXCEPTION_AUTHENTICATION, ToastMessageType.Error, 10);
        }

        if (_authenticationService.AccessTokenIsValid())
        {
            await _routingService.GoToAsync("//opticalRoutes");
        }

        AuthenticationNeeded = true;
        IsRefreshingToken = false;
    }

    private async Task SelectInstance()
    {
        // Passes cancelable=true, unlike the plain instanceSelector route used from LoadEndpoints
        // when no endpoint exists.
        await _routingService.GoToAsync("instanceSelector?cancelable=true");
    }

    #endregion

}
