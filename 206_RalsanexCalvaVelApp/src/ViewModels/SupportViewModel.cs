using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;

namespace Ralsanex.CalvaVel.App.ViewModels;

/// <summary>
/// Support page
/// </summary>
public class SupportViewModel : BaseViewModel
{

    /// <summary>
    /// Routing Service
    /// </summary>
    protected readonly IRoutingService _routingService;


    ///<summary>
    /// Navigate to Support web page from the phone navigator
    /// </summary>
    [ExcludeFromCodeCoverage]
    public ICommand GoToSupportUrlCommand => new Command<string>(async(string url) => await Browser.OpenAsync(url, BrowserLaunchMode.External));


    ///<summary>
    /// Navigate to About CalvaVel web page from the phone navigator
    /// </summary>
    [ExcludeFromCodeCoverage]
    public ICommand GoToAboutUrlCommand => new Command<string>(async (string url) => await Browser.OpenAsync(url, BrowserLaunchMode.External));


    ///<summary>
    /// Navigate to CalvaVel Privacy web page from the phone navigator
    /// </summary>
    [ExcludeFromCodeCoverage]
    public ICommand GoToPrivacyUrlCommand => new Command<string>(async (string url) => await Browser.OpenAsync(url, BrowserLaunchMode.External));


    ///<summary>
    /// Navigate to License Agreement
    /// </summary>
    [ExcludeFromCodeCoverage]
    public ICommand GoToLicenseModelCommand => new Command(async () => await ShowContentAgreementAsync());

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="connectivityService"></param>
    /// <param name="routingService"></param>
    public SupportViewModel(
        IConnectivityService connectivityService,
        IRoutingService routingService)
        : base(connectivityService)
    {
        // Not null-checked, unlike the services in the other view models.
        _routingService = routingService;
        Title = Localization.FORM_SUPPORT;
    }

    /// <summary>
    /// The application version
    /// </summary>
    [ExcludeFromCodeCoverage]
    public string Version => VersionTracking.CurrentVersion;


    /// <summary>
    /// Navigates to License Agreement
    /// </summary>
    /// <returns></returns>
    [ExcludeFromCodeCoverage]
    private async Task ShowContentAgreementAsync()
    {
        // IsBusy blocks repeated taps from pushing the licence page twice while the first
        // navigation is still running.
        if (IsBusy)
        {
            return;
        }

        IsBusy = true;
        await _routingService.GoToAsync("licenseAgreement");
        // If the navigation throws, IsBusy is never reset and the command stays blocked.
        IsBusy = false;
    }
}
