using System;
using System.Linq;
using System.Threading.Tasks;
using CalvaVelMonitoringService;
using CalvaVelPhone;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Ralsanex.CalvaVel.App.Pages;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.EndpointsService;
using Ralsanex.CalvaVel.App.ViewModels;
using Ralsanex.CalvaVel.App.ViewModels.Validation;
using Ralsanex.CalvaVel.App.Views;
using Xunit;

namespace CalvaVelMobile.Tests
{
    /// <summary>The app's jobs, through its pages and view models, on the phone stand-in against the service stand-in.</summary>
    public class CalvaVelAppTests
    {
        // One install, one start and one service for the tests of this class.
        private static MonitoringService _service;

        private static void OnPhone(Func<Task> job) =>
            MainThread.Run(async () =>
            {
                if (_service == null)
                {
                    Environment.SetEnvironmentVariable("CALVAVEL_PHONE_HOME", System.IO.Path.Combine(AppContext.BaseDirectory, "phone"));
                    // Another port than the phone's session, so that both can run at once.
                    Environment.SetEnvironmentVariable("CALVAVEL_SERVICE_URL", "http://localhost:45311/");
                    _service = new MonitoringService(Phone.ServiceUrl);
                    _service.Start();
                    Phone.Start();
                }
                await job();
                return 0;
            });

        private static async Task Settle() => await Task.Delay(1000);

        /// <summary>Lets the phone run until the condition holds, for at most ten seconds.</summary>
        private static async Task Until(Func<bool> condition)
        {
            for (var waited = 0; waited < 10000 && !condition(); waited += 100)
                await Task.Delay(100);
        }

        private static void Run(System.Windows.Input.ICommand command, object parameter = null)
        {
            Assert.True(command.CanExecute(parameter));
            command.Execute(parameter);
        }

        private static async Task UseKey(string key)
        {
            if (Shell.Current.CurrentPage is not InstanceSelectorPage)
                await Shell.Current.GoToAsync("instanceSelector");
            var instances = Phone.Get<InstanceSelectorViewModel>();
            instances.NewKey.Value = key;
            Run(instances.ValidateNewKeyCommand);
            Run(instances.ConnectCommand);
            await Until(() => Phone.CurrentPage is BootPage || instances.NewKey.HasError);
            await Settle();
        }

        private static async Task SignIn()
        {
            if (Phone.Get<IAuthenticationService>().AccessTokenIsValid()) return;
            if (Phone.Get<IEndpointsService>().GetCurrentEndpoint() == null) await UseKey("DEMO01");
            Run(Phone.Get<BootViewModel>().AuthenticateCommand);
            await Until(() => Phone.CurrentPage is OpticalRoutesPage);
        }

        [Fact]
        public void CatalogKeyIsSixLettersOrDigits()
        {
            var rule = new CatalogKeyValidationRule<string>();
            Assert.True(rule.Check("DEMO01"));
            Assert.False(rule.Check("ab"));
            Assert.False(rule.Check("DEMO-1"));
            Assert.False(rule.Check(null));
        }

        [Fact]
        public void AKeyTheCatalogDoesNotHoldIsRefused() => OnPhone(async () =>
        {
            var before = Phone.Get<IEndpointsService>().GetCurrentKey();
            await UseKey("ZZZZ99");
            var instances = Phone.Get<InstanceSelectorViewModel>();
            Assert.True(instances.NewKey.HasError);
            Assert.Equal(before, Phone.Get<IEndpointsService>().GetCurrentKey());
        });

        [Fact]
        public void SignInFindsARouteAndShowsItsDetails() => OnPhone(async () =>
        {
            await SignIn();
            Assert.True(Phone.Get<IAuthenticationService>().AccessTokenIsValid());
            Assert.IsType<OpticalRoutesPage>(Phone.CurrentPage);

            var routes = Phone.Get<OpticalRoutesViewModel>();
            Run(routes.SearchCommand, "main st");
            await Until(() => routes.OpticalRoutes.Count > 0);
            Assert.Equal(new[] { "Feeder Main St 01", "Feeder Main St 02" }, routes.OpticalRoutes.Select(r => r.Name));

            await routes.GoToDetails(routes.OpticalRoutes[1]);
            await Until(() => Phone.CurrentPage is OpticalRouteDetailsPage);
            Assert.IsType<OpticalRouteDetailsPage>(Phone.CurrentPage);
            var details = Phone.Get<OpticalRouteDetailsViewModel>();
            Assert.Equal("102", details.RouteId);
            Assert.Equal("1020", details.TestSetupId);
        });

        [Fact]
        public void ARemoteIolmTestOnARouteShowsTheServiceResult() => OnPhone(async () =>
        {
            await SignIn();
            var routes = Phone.Get<OpticalRoutesViewModel>();
            Run(routes.SearchCommand, "backbone");
            await Until(() => routes.OpticalRoutes.Count == 1);
            await routes.GoToDetails(routes.OpticalRoutes[0]);
            await Until(() => Phone.CurrentPage is OpticalRouteDetailsPage);
            await Settle();

            var details = Phone.Get<OpticalRouteDetailsViewModel>();
            Run(details.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.StandardiOLM);
            var started = DateTime.UtcNow.AddSeconds(-1);
            await details.StartTestAsync(details.RouteId, details.TestSetupId, details.RtuId);
            Assert.NotNull(details.TestResult);
            Assert.True(details.TestResult.TestTime?.ToUniversalTime() >= started);
        });

        private static async Task<OpticalRouteDetailsViewModel> RouteDetails(string search)
        {
            await SignIn();
            var routes = Phone.Get<OpticalRoutesViewModel>();
            Run(routes.SearchCommand, search);
            await Until(() => routes.OpticalRoutes.Count == 1);
            await routes.GoToDetails(routes.OpticalRoutes[0]);
            await Until(() => Phone.CurrentPage is OpticalRouteDetailsPage);
            await Settle();
            return Phone.Get<OpticalRouteDetailsViewModel>();
        }

        [Fact]
        public void ARemoteIolmTestWithoutAFeederCalibrationShowsNoEmptyResult() => OnPhone(async () =>
        {
            var details = await RouteDetails("backbone");
            Run(details.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.RemoteiOLM);
            await details.StartTestAsync(details.RouteId, details.TestSetupId, details.RtuId);
            Assert.False(details.DisplayViewer);
            Run(details.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.StandardiOLM);
        });

        [Fact]
        public void AnAdHocHrdTestStartedOnTheAdHocPageListsTheHrdsOfTheRoute() => OnPhone(async () =>
        {
            var details = await RouteDetails("main st 01");
            Run(Phone.Get<RouteBuildAndAdHocViewModel>().GoToAdhocTestCommand);
            await Until(() => Phone.CurrentPage is OpticalRouteAdhocPage);
            Run(details.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.HRD);
            Phone.TapStart(Phone.CurrentPage);
            await Until(() => details.TestResult != null && !details.TestRunning);
            // The result's measurement, the unit's .iolm as 207's JSON, is read back by 207's OlmStorage.Json: its
            // volatile HRDs, each once, at the ports the route crosses.
            var result = Assert.IsType<Ralsanex.CalvaVel.App.Models.HrdTestResult>(details.TestResult);
            Assert.Equal("AdHocRD", result.TestCategory);
            Assert.Equal(new[] { ("101001", 298.9), ("101002", 798.7) }, result.HrdMeasurements.Select(e => (e.PortId, Math.Round(e.Distance, 1))));
            // The fibre's end, whose own loss the file leaves unknown, reads the loss measured up to it.
            Assert.DoesNotContain(result.HrdMeasurements, e => double.IsNaN(e.Loss));
            Assert.True(details.DisplayHrd);
            Run(details.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.StandardiOLM);
            await Shell.Current.GoToAsync("..");
        });

        [Fact]
        public void TheTestDrawerListsTheServicesTestConfigurationsAndTheUnitsWavelengths() => OnPhone(async () =>
        {
            var details = await RouteDetails("main st 01");
            Run(details.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.HRD);
            Run(details.DisplayTestConfigSelectionCommand);
            await Until(() => Phone.CurrentPage.BindingContext is TestConfigurationViewModel { ShowTestConfig: true });
            var configurations = (TestConfigurationViewModel)Phone.CurrentPage.BindingContext;
            Assert.Equal(2, configurations.TestConfigList.Count);
            Assert.True(configurations.SelectedItem is { IsDefault: true, IsSelected: true });
            Run(configurations.UpdateTestConfigurationCommand);
            await Until(() => Phone.CurrentPage is OpticalRouteDetailsPage);
            Assert.Equal(configurations.SelectedItem.Name, details.SelectedTestConfig);

            Run(details.DisplayWavelengthConfigSelectionCommand);
            await Until(() => Phone.CurrentPage.BindingContext is WavelenghtConfigurationViewModel { ShowWavelengthConfig: true });
            var wavelengths = (WavelenghtConfigurationViewModel)Phone.CurrentPage.BindingContext;
            Assert.Equal(new[] { "1310 nm", "1550 nm" }, wavelengths.WavelengthsCollection.Select(w => w.DisplayName));
            Run(wavelengths.UpdateWavelengthConfigCommand);
            await Until(() => Phone.CurrentPage is OpticalRouteDetailsPage);
            Run(details.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.StandardiOLM);
        });

        [Fact]
        public void TheRouteMonitoringShowsTheTestsOfTheRouteShown() => OnPhone(async () =>
        {
            var details = await RouteDetails("backbone");
            Run(details.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.StandardiOLM);
            await details.StartTestAsync(details.RouteId, details.TestSetupId, details.RtuId);
            var monitoring = Phone.Get<RouteMonitoringViewModel>();
            Assert.Equal(201, monitoring.Route.Id);
            Run(monitoring.ReloadDataCommand);
            await Until(() => monitoring.LatestTroubleshootingMeasures.Count > 0);
            Assert.Equal("iOLM", monitoring.LatestTroubleshootingMeasures[0].TestCategory);
        });

        [Fact]
        public void TestHrdNowListsTheLinkElementsOfTheRoute() => OnPhone(async () =>
        {
            await RouteDetails("main st 02");
            // The ports the route crosses, loaded by its build view, name its HRDs.
            await Until(() => Phone.Get<RouteBuildAndAdHocViewModel>().LinkedTerminals.Count > 0);
            Run(Phone.Get<RouteMonitoringViewModel>().GoToHRDSummaryDetailsCommand);
            await Until(() => Phone.CurrentPage is HRDSummaryDetailsPage);
            var summary = Phone.Get<HrdSummaryViewModel>();
            Assert.Equal("102", summary.RouteId);
            await Settle();
            await Until(() => !summary.IsBusy);
            Run(summary.TestHRDNowCommand);
            await Until(() => summary.HRDSummaryResultsList?.Count > 0);
            // The three link elements of the file: the start connector, then two HRDs at their positions.
            Assert.Equal(new[] { 0.0, 298.9, 798.7 }, summary.HRDSummaryResultsList.Select(e => Math.Round(e.Distance ?? -1, 1)).OrderBy(d => d));
            Assert.Equal(new[] { "-", "Terminal 102-1", "Terminal 102-2" }, summary.HRDSummaryResultsList.OrderBy(e => e.Distance).Select(e => e.PortName));
            await Shell.Current.GoToAsync("..");
        });

        [Fact]
        public void APortOfTheRouteBeingBuiltShowsTheLastHrdTestAtThatPortOnly() => OnPhone(async () =>
        {
            await RouteDetails("backbone");
            var build = Phone.Get<RouteBuildAndAdHocViewModel>();
            await Until(() => build.LinkedTerminals.Count > 0);
            Run(build.DisplayLinkedTerminalPortDetailsCommand, build.LinkedTerminals[0].Id);
            await Until(() => build.CurrentTerminalPortDetails.Count > 0);
            Run(build.GoToPortTestDetailsCommand, build.CurrentTerminalPortDetails[0]);
            await Until(() => Phone.CurrentPage is OpticalTerminalPortDetailsPage);
            var port = Phone.Get<OpticalTerminalPortDetailsViewModel>();
            Assert.Equal(("201", 201001), (port.RouteId, port.OpticalDevicePort.Id));
            await Until(() => !port.TestResultLoading && !port.TestRunning);

            Run(port.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.HRD);
            await port.StartTestAsync(port.RouteId, port.TestSetupId, port.RtuId, port.OpticalDevicePort.Id.ToString());
            Assert.Equal(2, Assert.IsType<Ralsanex.CalvaVel.App.Models.HrdTestResult>(port.TestResult).HrdMeasurements.Count);
            await Shell.Current.GoToAsync("..");

            // Opened again, the page loads the port's last result and keeps the HRD at this port.
            Run(build.GoToPortTestDetailsCommand, build.CurrentTerminalPortDetails[0]);
            await Until(() => Phone.CurrentPage is OpticalTerminalPortDetailsPage && port.TestResult is Ralsanex.CalvaVel.App.Models.HrdTestResult { HrdMeasurements.Count: 1 });
            var result = Assert.IsType<Ralsanex.CalvaVel.App.Models.HrdTestResult>(port.TestResult);
            Assert.Equal("201001", Assert.Single(result.HrdMeasurements).PortId);
            Assert.True(port.DisplayHrd);
            await Shell.Current.GoToAsync("..");
        });

        [Fact]
        public void TheDisclosureEndsWithTheLocationRequestAndTheBootGoesOnToTheRoutes() => OnPhone(async () =>
        {
            // Shown as the boot shows it after an update, to a technician signed in.
            await SignIn();
            await Settle();
            await Shell.Current.GoToAsync("//Bootstrap/permissionDisclosure");
            var disclosure = Phone.Get<PermissionDisclosureViewModel>();
            while (disclosure.CurrentPosition < disclosure.Items.Count - 1) Run(disclosure.NextCommand);
            Run(disclosure.NextCommand);
            await Until(() => Phone.CurrentPage is not PermissionDisclosurePage);
            Assert.True(Microsoft.Maui.Storage.Preferences.Default.Get(Ralsanex.CalvaVel.App.Resources.Localization.PREFERENCES_PERMISSION_DISCLOSURE_COMPLETED, false));
            Assert.IsType<OpticalRoutesPage>(Phone.CurrentPage);
        });

        [Fact]
        public void AnAnimationOutsideAnyWindowRunsOnTheAppsServices() => OnPhone(async () =>
        {
            // As the tone page's progress bar after the page has left the screen.
            var bar = new ProgressBar();
            var animation = bar.ProgressTo(1, 100, Easing.Linear);
            await Until(() => animation.IsCompleted);
            Assert.Equal(1, bar.Progress);
        });

        [Fact]
        public void AFeederCalibrationWithoutPassingVerdictsIsNotKept() => OnPhone(async () =>
        {
            await SignIn();
            var routes = Phone.Get<OpticalRoutesViewModel>();
            Run(routes.SearchCommand, "main st 01");
            await Until(() => routes.OpticalRoutes.Count == 1);
            await routes.GoToDetails(routes.OpticalRoutes[0]);
            await Until(() => Phone.CurrentPage is OpticalRouteDetailsPage);
            await Settle();

            Run(Phone.Get<OpticalRouteDetailsViewModel>().GoToFeederCalibrationCommand);
            await Until(() => Phone.CurrentPage is FeederCalibrationPage);
            var calibration = Phone.Get<FeederCalibrationViewModel>();
            Run(calibration.CalibrateCommand);
            await Until(() => calibration.FeederCalibration?.Length != null);
            // The file's measurement fails its thresholds (its splice): its length and loss are shown, the calibration is not kept.
            Assert.Equal("800", calibration.FeederCalibration.Length);
            Assert.Equal("1550", calibration.FeederCalibration.Wavelength);
            Assert.Equal(Ralsanex.CalvaVel.App.Models.Enums.MeasurementStatus.InvalidCalibration, calibration.FeederCalibration.GlobalVerdict);
            Assert.False(calibration.FeederCalibrated);
            await Shell.Current.GoToAsync("..");
        });

        [Fact]
        public void AFeederLengthGivenAsABoundKeepsItsMarkerAndValue()
        {
            var result = new Ralsanex.CalvaVel.App.Providers.OlmProvider.OlmProvider().FeederCalibrationResultFromJson(
                "{'brief':{'LinkResults':{'Length':'<1250.0'},'Measurement':{'Elements':[{'Position':50,'Results':[{'CurveLevel':-3.2}]}]}}}");
            Assert.Equal("<1200", result.Length);
        }

        [Fact]
        public void AnHrdResultWithoutMeasurementReadsAsNoResult() =>
            Assert.Null(new Ralsanex.CalvaVel.App.Providers.OlmProvider.OlmProvider().HRDTestResultFromJson("{'brief':{'GlobalVerdict':'Pass'}}"));

        [Fact]
        public void APeakReferenceIsRefreshedOnTheRouteWithTheGpsFix() => OnPhone(async () =>
        {
            await SignIn();
            var routes = Phone.Get<OpticalRoutesViewModel>();
            Run(routes.SearchCommand, "backbone");
            await Until(() => routes.OpticalRoutes.Count == 1);
            await routes.GoToDetails(routes.OpticalRoutes[0]);
            await Until(() => Phone.CurrentPage is OpticalRouteDetailsPage);
            await Settle();

            Run(Phone.Get<OpticalRouteDetailsViewModel>().GoToRefreshCommand);
            await Until(() => Phone.CurrentPage is RefreshPeakReferencePage);
            var refresh = Phone.Get<RefreshPeakReferenceViewModel>();
            Run(refresh.RefreshCommand);
            await Until(() => _service.PeakReferences.Count > 0 && !refresh.IsBusy);
            var (route, _, reflectance) = Assert.Single(_service.PeakReferences);
            Assert.Equal("201", route);
            Assert.True(reflectance < 0);
            await Shell.Current.GoToAsync("..");
        });

        [Fact]
        public void AToneIsSentOnTheRouteAtTheChosenFrequency() => OnPhone(async () =>
        {
            await SignIn();
            var routes = Phone.Get<OpticalRoutesViewModel>();
            Run(routes.SearchCommand, "main st 02");
            await Until(() => routes.OpticalRoutes.Count == 1);
            await routes.GoToDetails(routes.OpticalRoutes[0]);
            await Until(() => Phone.CurrentPage is OpticalRouteDetailsPage);
            await Settle();

            Run(Phone.Get<OpticalRouteDetailsViewModel>().GoToGenerateToneCommand);
            await Until(() => Phone.CurrentPage is GenerateTonePage);
            var tone = Phone.Get<GenerateToneViewModel>();
            await Until(() => !tone.IsBusy);
            tone.SelectedFrequencyIndex = 1;
            Run(tone.GenerateToneCommand);
            await Until(() => _service.Tones.Count > 0);
            Assert.Equal(("102", 1000, 60), Assert.Single(_service.Tones));
            // The page stays while the tone lasts; the other tests need the pages under it.
            while (Shell.Current.Navigation.ModalStack.Count > 0) await Shell.Current.Navigation.PopModalAsync();
        });

        [Fact]
        public void ATerminalCreatedForARouteLinksOnlyItsCheckedPorts() => OnPhone(async () =>
        {
            await SignIn();
            await Shell.Current.GoToAsync("createOpticalTerminal", new System.Collections.Generic.Dictionary<string, object> { ["routeId"] = "201", ["routeName"] = "Backbone North" });
            var create = Phone.Get<CreateOpticalTerminalViewModel>();
            create.OpticalTerminalName.Value = "Cabinet 9";
            Run(create.ValidateTerminalNameCommand);
            create.OpticalTerminalNumberOfPorts.Value = 3;
            Run(create.ValidatePortNumberCommand);
            Run(create.ToggleCheckedForPortCommand, 2);
            Assert.False(create.LinkAllPortsToRoute);
            Run(create.CreateOpticalTerminalCommand);
            await Until(() => _service.LinkedPorts.ContainsKey(201));
            Assert.Equal(("Cabinet 9", 3), _service.CreatedTerminals.Select(t => (t.Name, t.PortCount)).Single());
            Assert.Equal(new[] { 1, 3 }, _service.LinkedPorts[201].Select(p => (int)p["number"]));
            await Settle();
        });

        [Fact]
        public void APortListRebuiltForAnotherPortCountHasAllPortsLinked() => OnPhone(async () =>
        {
            var create = Phone.Get<CreateOpticalTerminalViewModel>();
            create.OpticalTerminalNumberOfPorts.Value = 2;
            Run(create.ValidatePortNumberCommand);
            Run(create.ToggleCheckedForPortCommand, 1);
            create.OpticalTerminalNumberOfPorts.Value = 4;
            Run(create.ValidatePortNumberCommand);
            Assert.True(create.LinkAllPortsToRoute);
        });

        [Fact]
        public void APortCheckedOnATerminalIsLinkedToTheRoute() => OnPhone(async () =>
        {
            await SignIn();
            await Shell.Current.GoToAsync("LinkRouteToOpticalTerminal?routename=Feeder%20Main%20St%2002&routeid=102");
            var link = Phone.Get<LinkRouteToOpticalTerminalViewModel>();
            Run(link.SearchCommand, "terminal 101");
            await Until(() => link.OpticalTerminals.Count == 1);
            Run(link.NavigateToTerminalPortSelectionCommand, link.OpticalTerminals[0]);
            await Until(() => Phone.CurrentPage.BindingContext is TerminalPortSelectionViewModel { OpticalTerminalDetailPorts.Count: 8 });
            var selection = (TerminalPortSelectionViewModel)Phone.CurrentPage.BindingContext;
            selection.OpticalTerminalDetailPorts.First(p => p.PortNumber == 5).Checked = true;
            Run(selection.ConfirmSelectionCommand);
            await Until(() => _service.LinkedPorts.ContainsKey(102));
            var port = Assert.Single(_service.LinkedPorts[102]);
            Assert.Equal(("Terminal 101", 5), ((string)port["deviceName"], (int)port["number"]));
            await Settle();
        });

        [Fact]
        public void FactoryResetRestoresTheConfiguredAnalytics() => OnPhone(async () =>
        {
            await SignIn();
            await Shell.Current.GoToAsync("Settings");
            var settings = Assert.IsType<SettingsViewModel>(Phone.CurrentPage.BindingContext);
            settings.CollectAnalyticsData = false;
            Run(settings.ResetToFactoryDefaultSettingsCommand);
            Assert.True(settings.CollectAnalyticsData);
            Assert.True(Microsoft.Maui.Storage.Preferences.Default.Get(Ralsanex.CalvaVel.App.Resources.Localization.PREFERENCES_COLLECT_ANALYTIC_DATA, false));
        });

        [Fact]
        public void TheSupportMenuShowsTheSupportPageWithTheAppVersion() => OnPhone(async () =>
        {
            await SignIn();
            Shell.Current.CurrentItem = Shell.Current.Items.First(item => item.Title == Ralsanex.CalvaVel.App.Resources.Localization.MENU_SUPPORT);
            await Settle();
            Assert.IsType<SupportPage>(Phone.CurrentPage);
            Assert.Contains("1.0", Phone.Describe(Phone.CurrentPage));
        });

        [Fact]
        public void LogoutEndsTheSession() => OnPhone(async () =>
        {
            await SignIn();
            Run(((MainPageShell)Shell.Current).ExecuteLogout);
            await Until(() => Phone.CurrentPage is BootPage);
            Assert.False(Phone.Get<IAuthenticationService>().AccessTokenIsValid());
            Assert.IsType<BootPage>(Phone.CurrentPage);
        });
    }
}
