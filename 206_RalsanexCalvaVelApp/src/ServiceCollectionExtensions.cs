using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Pages;
#if ANDROID
using Ralsanex.CalvaVel.App.Platforms.Droid;
#endif
using Ralsanex.CalvaVel.App.Platforms.UtilityProvider;
using Ralsanex.CalvaVel.App.Providers.Authentification;
using Ralsanex.CalvaVel.App.Providers.OlmProvider;
using Ralsanex.CalvaVel.App.Providers.RequestProvider;
using Ralsanex.CalvaVel.App.Providers.StompProvider;
using Ralsanex.CalvaVel.App.Providers.UtilityProvider;
using Ralsanex.CalvaVel.App.Providers.WebsocketProvider;
using Ralsanex.CalvaVel.App.Services.AnalyticsService;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.CatalogApiService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Ralsanex.CalvaVel.App.Services.EndpointsService;
using Ralsanex.CalvaVel.App.Services.FeederCalibrationService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.GeolocationService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Ralsanex.CalvaVel.App.Services.VersionTrackingService;
using Ralsanex.CalvaVel.App.Services.WavelenghtsService;
using Ralsanex.CalvaVel.App.ViewModels;
using Ralsanex.CalvaVel.App.ViewModels.SharedObject;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Storage;

namespace Ralsanex.CalvaVel.App
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddCalvaVelServices(this IServiceCollection serviceCollection)
        {
            // Singleton view models are resolved once per container. Their state, including
            // connectivity flags and any loaded data, survives navigating away and back.
            serviceCollection.AddSingleton<BootViewModel>();

            serviceCollection.AddSingleton<OpticalRoutesViewModel>();
            serviceCollection.AddSingleton<SettingsViewModel>();
            serviceCollection.AddSingleton<SupportViewModel>();
            serviceCollection.AddSingleton<HeaderMenuViewModel>();
            serviceCollection.AddSingleton<OpticalRouteDetailsViewModel>();
            serviceCollection.AddSingleton<RouteMonitoringViewModel>();
            serviceCollection.AddSingleton<RouteBuildAndAdHocViewModel>();
            // The factory returns the concrete singleton registered above. IRouteTerminalPorts and
            // RouteBuildAndAdHocViewModel therefore share one instance. A plain
            // AddSingleton<IRouteTerminalPorts, RouteBuildAndAdHocViewModel>() would create a
            // second, independent instance.
            serviceCollection.AddSingleton<IRouteTerminalPorts, RouteBuildAndAdHocViewModel>(SP => SP.GetRequiredService<RouteBuildAndAdHocViewModel>());
            serviceCollection.AddSingleton<RefreshPeakReferenceViewModel>();
            serviceCollection.AddSingleton<GenerateToneViewModel>();
            serviceCollection.AddSingleton<InstanceSelectorViewModel>();
            serviceCollection.AddSingleton<OpticalTerminalPortDetailsViewModel>();
            serviceCollection.AddSingleton<CreateOpticalTerminalViewModel>();
            serviceCollection.AddSingleton<LicenseAgreementViewModel>(); 
            serviceCollection.AddSingleton<FeederCalibrationViewModel>();
            serviceCollection.AddSingleton<PermissionDisclosureViewModel>();
            serviceCollection.AddSingleton<HrdSummaryViewModel>();
            serviceCollection.AddSingleton<TestConfigurationViewModel>();
            serviceCollection.AddSingleton<WavelenghtConfigurationViewModel>();
            serviceCollection.AddSingleton<OpticalTerminalsViewModel>();
            serviceCollection.AddSingleton<LinkRouteToOpticalTerminalViewModel>();
            // Transient, so each resolution gets a fresh view model with no selection carried over
            // from earlier use.
            serviceCollection.AddTransient<TerminalPortSelectionViewModel>();

            // Services
            serviceCollection.AddSingleton<IRequestProvider, RequestProvider>();
            serviceCollection.AddSingleton<IStompProvider, StompProvider>();
            serviceCollection.AddSingleton<IOlmProvider, OlmProvider>();
            serviceCollection.AddSingleton<IConnectivityService, ConnectivityService>();
            serviceCollection.AddSingleton<IFmsApiService, FmsApiService>();
            // The platform default instances are registered as singletons under their own types,
            // ISecureStorage, IPreferences and IVersionTracking. Consumers can then take them as
            // dependencies instead of using the static Default properties.
            serviceCollection.AddSingleton(SecureStorage.Default);
            serviceCollection.AddSingleton(Preferences.Default);
            serviceCollection.AddSingleton(VersionTracking.Default);
            serviceCollection.AddSingleton<IRoutingService, ShellRoutingService>();
            serviceCollection.AddSingleton<IAuthenticationService, AuthenticationService>();
            serviceCollection.AddSingleton<IEndpointsService, Services.EndpointsService.EndpointsService>();
            serviceCollection.AddSingleton<ICatalogApiService, CatalogApiService>();
            // GeolocationService stands in for the platform IGeolocation. Anything requesting
            // IGeolocation gets this implementation.
            serviceCollection.AddSingleton<IGeolocation, GeolocationService>();
            serviceCollection.AddSingleton<INotificationService, NotificationService>();
            serviceCollection.AddSingleton<IAuthentificatorProvider, AuthentificatorProvider>();
            serviceCollection.AddSingleton<IAnalyticsService, AnalyticsService>();
            serviceCollection.AddSingleton<IDiagnosticsService, DiagnosticsService>();
            serviceCollection.AddSingleton<IFeederCalibrationService, FeederCalibrationService>();
            serviceCollection.AddSingleton<IVersionTrackingService, VersionTrackingService>();
            serviceCollection.AddSingleton<IHelperProvider, HelperProvider>();
            serviceCollection.AddSingleton<IWavelengthsService, WavelengthsService>();
            serviceCollection.AddSingleton<IWebsocketProvider, WebsocketProvider>();
#if ANDROID
            serviceCollection.AddSingleton<INativeOrientationProvider, PageOrientationHandlerPovider>();
#endif

            // Transient, unlike most view models above. Each resolution starts from a clean state.
            serviceCollection.AddTransient<OpticalTerminalDetailsViewModel>();
            serviceCollection.AddTransient<OpticalRouteLinkViewModel>();

            // Recipients are held by weak references, so a registered recipient does not stay
            // alive just because it is subscribed. One shared instance lets every sender and
            // receiver use the same channel.
            serviceCollection.AddSingleton<IMessenger, WeakReferenceMessenger>();

            return serviceCollection;
        }

        public static IServiceCollection AddCalvaVelPages(this IServiceCollection serviceCollection)
        {
            // Pages are transient, so every navigation builds a new page. Only the singleton view
            // models injected into them keep state across visits.
            serviceCollection.AddTransient<BootPage>();
            serviceCollection.AddTransient<CreateOpticalTerminalPage>();
            serviceCollection.AddTransient<FeederCalibrationPage>();
            serviceCollection.AddTransient<GenerateTonePage>();
            serviceCollection.AddTransient<HRDSummaryDetailsPage>();
            serviceCollection.AddTransient<InstanceSelectorPage>();
            serviceCollection.AddTransient<LicenseAgreementPage>();
            serviceCollection.AddTransient<LinkRouteToOpticalTerminalPage>();
            serviceCollection.AddTransient<OpticalRouteAdhocPage>();
            serviceCollection.AddTransient<OpticalRouteDetailsPage>();
            serviceCollection.AddTransient<OpticalRouteLinkPage>();
            serviceCollection.AddTransient<OpticalRoutesPage>();
            serviceCollection.AddTransient<OpticalTerminalDetailsPage>();
            serviceCollection.AddTransient<OpticalTerminalPortDetailsPage>();
            serviceCollection.AddTransient<PermissionDisclosurePage>();
            serviceCollection.AddTransient<RefreshPeakReferencePage>();
            serviceCollection.AddTransient<SettingsPage>();
            serviceCollection.AddTransient<SupportPage>();
            serviceCollection.AddTransient<TerminalPortSelectionPage>();
            serviceCollection.AddTransient<TerminalsPage>();
            serviceCollection.AddTransient<TestConfigurationPage>();
            serviceCollection.AddTransient<WavelengthConfigurationForRemoteiOLMPage>();
            serviceCollection.AddTransient<WavelengthConfigurationPage>();

            return serviceCollection;
        }
    }
}
