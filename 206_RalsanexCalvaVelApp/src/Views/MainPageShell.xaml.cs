using System.ComponentModel;
using System.Windows.Input;
using Ralsanex.CalvaVel.App.Pages;
using Ralsanex.CalvaVel.App.Pages.Views;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Command = Microsoft.Maui.Controls.Command;

namespace Ralsanex.CalvaVel.App.Views;

[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[DesignTimeVisible(true)]
public partial class MainPageShell : Shell
{
    public static bool IsNavigating = false;

    private readonly IAuthenticationService _authenticationService;

    #region Data Bindings

    public ICommand ExecuteLogout { get; }

    #endregion

    public MainPageShell()
    {
        InitializeComponent();

        ScaleY = 1;

        // There is a bug in Shell that if it does not startup at the first tab is broken forever.
        // We cannot initialize first in the Tab, but we can enfore a reset here.
        CurrentItem = BootView;
        _authenticationService = ServiceHelper.GetService<IAuthenticationService>();

        ExecuteLogout = new Command(async () => { await Logout(); });
        BindingContext = this;

        //Registering Routes that are not in XAML file in this class
        RegisterRoutes();
    }

    /// <summary>
    /// Registering routes that are not in XAML file in this class
    /// </summary>
    private void RegisterRoutes()
    {
        Routing.RegisterRoute("opticalRouteDetails", typeof(OpticalRouteDetailsPage));
        Routing.RegisterRoute("opticalRouteAdhoc", typeof(OpticalRouteAdhocPage));
        Routing.RegisterRoute("opticalTerminalPortDetails", typeof(OpticalTerminalPortDetailsPage));
        Routing.RegisterRoute("refreshPeakReference", typeof(RefreshPeakReferencePage));
        Routing.RegisterRoute("generateTone", typeof(GenerateTonePage));
        Routing.RegisterRoute("instanceSelector", typeof(InstanceSelectorPage));
        Routing.RegisterRoute("createOpticalTerminal", typeof(CreateOpticalTerminalPage));
        Routing.RegisterRoute("opticalRouteLink", typeof(OpticalRouteLinkPage));
        Routing.RegisterRoute("licenseAgreement", typeof(LicenseAgreementPage));
        Routing.RegisterRoute("feederCalibration", typeof(FeederCalibrationPage));
        Routing.RegisterRoute("permissionDisclosure", typeof(PermissionDisclosurePage));
        Routing.RegisterRoute("Settings", typeof(SettingsPage));
        Routing.RegisterRoute("HRDSummaryDetails", typeof(HRDSummaryDetailsPage));
        Routing.RegisterRoute("testConfiguration", typeof(TestConfigurationPage));
        Routing.RegisterRoute("wavelengthConfiguration", typeof(WavelengthConfigurationPage));
        Routing.RegisterRoute("wavelengthConfigurationForRemoteiOLM", typeof(WavelengthConfigurationForRemoteiOLMPage));
        Routing.RegisterRoute("OpticalTerminalDetails", typeof(OpticalTerminalDetailsPage));
        Routing.RegisterRoute("LinkRouteToOpticalTerminal", typeof(LinkRouteToOpticalTerminalPage));
        Routing.RegisterRoute("TerminalPortSelection", typeof(TerminalPortSelectionPage));
    }

    private async Task Logout()
    {
        // Do not try to logout if there is no network, if the Bootstrap ask to login again, the user will not have a
        // way to use the app.
        if (Connectivity.NetworkAccess != NetworkAccess.Internet) return;

        await _authenticationService.Logout();

        // We need to close the fly out after the logout. - Or at least in theory we should do that, but android
        // does not react to the location changed so it can hang the fly menu.
        Shell.Current.FlyoutIsPresented = false;
        await Shell.Current.GoToAsync("//Bootstrap");
    }

    protected override void OnNavigated(ShellNavigatedEventArgs args)
    {
        base.OnNavigated(args);
        IsNavigating = false;
    }
}
