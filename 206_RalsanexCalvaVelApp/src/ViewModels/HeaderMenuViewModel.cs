/*
 * Holds the signed-in user's name and the current server endpoint name for the header menu. Both
 * stay empty until an AuthenticatedMessage arrives; then the user info and the endpoint are read
 * and bound.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.EndpointsService;

namespace Ralsanex.CalvaVel.App.ViewModels;

public class HeaderMenuViewModel : BaseViewModel
{
    private readonly IEndpointsService endpointsService;
    private readonly IAuthenticationService authService;
    private string? userName;
    private string? serverInstance;

    public string? UserName
    {
        get => userName;
        set => SetProperty(ref userName, value);
    }

    public string? ServerInstance
    {
        get => serverInstance;
        set => SetProperty(ref serverInstance, value);
    }

    public HeaderMenuViewModel(
        IConnectivityService connectivityService,
        IAuthenticationService authService,
        IEndpointsService endpointsService,
        IMessenger messenger)
        : base(connectivityService)
    {
        Title = Localization.MENU_TITLE;
        this.endpointsService = endpointsService;
        this.authService = authService;

        // The user name is awaited before the server name is set, so both refresh after every
        // authentication.
        messenger.Register<AuthenticatedMessage>(this, async (sender, message) =>
        {
            await SetUserName();
            SetServerInstance();
        });
    }

    private async Task SetUserName()
    {
        var userInfo = await authService.GetUserInfo();
        // Null user info clears the name instead of keeping the previous one.
        this.UserName = userInfo?.Name;
    }

    private void SetServerInstance()
    {
        // When there is no current endpoint, the label reads DISCONNECTED.
        this.ServerInstance = endpointsService.GetCurrentEndpoint()?.Name ?? "DISCONNECTED";
    }
}
