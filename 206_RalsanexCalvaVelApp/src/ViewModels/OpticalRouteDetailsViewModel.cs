/*
 * Backs the details screen for one optical route: SetupRouteAsync stores the route's identifiers
 * and its sorted crossed ports, LoadDetails fetches an access token, test configurations and
 * wavelengths, and StartTestAsync runs the test that matches TestType through the API service and
 * publishes the result. Commands built in the constructor bind the UI to these methods and to
 * navigation, and most are enabled only while IsConnected. State is shared with the base
 * TestViewModel (RouteId, RtuId, TestSetupId, TestConfigId, WavelengthsList, FeederCalibration,
 * TestResult) and with preferences, which persist the chosen test configuration, the wavelength
 * history and the test type. The messenger links it to other view models: it receives feeder
 * calibrations and test-type changes, and sends test-type changes, feeder-calibration requests and
 * a completion notice.
 */
namespace Ralsanex.CalvaVel.App.ViewModels;

using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Exceptions;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Models.Exceptions;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Ralsanex.CalvaVel.App.Services.WavelenghtsService;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Storage;
using static Ralsanex.CalvaVel.App.Models.HardwareInfo;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

public class OpticalRouteDetailsViewModel : TestViewModel
{
    /// <summary>
    /// Reset to zero each time SetupRouteAsync sets up a new route.
    /// </summary>
    private int _currentlyLoadedPortIndex;
    /// <summary>
    /// Holds the route's crossed ports sorted by SortPorts; it is either a copy of the route's own
    /// list or the list returned by GetOpticalRouteAsync.
    /// </summary>
    private List<FmsOpticalDevicePort>? portsContainer;
    /// <summary>
    /// Raised with empty EventArgs by ValidateCanStartTestCommand; what follows is up to the
    /// subscribers.
    /// </summary>
    public EventHandler? StartTestEventHandler;
    private readonly IPreferences _preferences;
    private readonly IWavelengthsService _wavelengthsService;
    private readonly IMessenger _messenger;
    /// <summary>
    /// Once true, ValidateAndSetDefaultTestType stops overriding the test type; it is set by that
    /// method or by a test-type change received from the port details view model.
    /// </summary>
    public bool isDefaultTestTypeSet = false;

    public Command GoToRefreshCommand { get; }

    public Command GoToGenerateToneCommand { get; }

    public Command ValidateCanStartTestCommand { get; }

    public Command SendRenewFeederCalibrationCommand { get; }

    public Command LoadDetailsCommand { get; }

    /// <summary>
    /// Starts with an empty name so Route.Name is never null before SetupRouteAsync runs, because
    /// Uri.EscapeDataString in the navigation commands throws on null.
    /// </summary>
    private FmsOpticalRoute route = new() { Name = string.Empty };
    private ObservableCollection<FmsOpticalDevicePort> opticalTerminalPorts = [];

    public OpticalRouteDetailsViewModel(
        IFmsApiService fmsApiService,
        IAuthenticationService authenticationService,
        IGeolocation geolocationService,
        IConnectivityService connectivityService,
        IDiagnosticsService diagnosticsService,
        INotificationService notificationService,
        IPreferences preferences,
        IConfiguration configuration,
        IRoutingService routingService,
        IWavelengthsService wavelengthsService,
        IMessenger messenger
    ) : base(authenticationService, fmsApiService, geolocationService, connectivityService, diagnosticsService, notificationService, configuration, routingService, messenger)
    {
        _wavelengthsService = wavelengthsService;
        _preferences = preferences;
        _messenger = messenger;

        GoToRefreshCommand = new Command(async () =>
        {
            // The route name is escaped so spaces or '&' cannot break the query string; when
            // TestSetups is null, testsetupid is sent empty.
            await _routingService.GoToAsync($"refreshPeakReference?routename={Uri.EscapeDataString(Route.Name)}&routeid={Route.Id}&testsetupid={Route.TestSetups?.FirstOrDefault()}");
        });

        GoToGenerateToneCommand = new Command(async () =>
        {
            await _routingService.GoToAsync($"generateTone?routename={Uri.EscapeDataString(Route.Name)}&routeid={Route.Id}&rtuId={Route.RtuId}");
        });

        ValidateCanStartTestCommand = new Command(() =>
        {
            // canExecute is only re-checked when ChangeCanExecute is called, which
            // ConnectivityChangeRefreshCanExecutes does after a connectivity change.
            this.StartTestEventHandler?.Invoke(this, new EventArgs());
        },
        canExecute: () => this.IsConnected);

        // The identifiers are read when the command executes, so it uses whatever SetupRouteAsync
        // last stored.
        StartTestCommand = new Command(
            async () => await StartTestAsync(RouteId, TestSetupId, RtuId),
            () => IsConnected);

        LoadDetailsCommand = new Command(
            async () => await LoadDetails(),
            () => IsConnected);

        // Built without a canExecute delegate, so it stays enabled regardless of connectivity.
        SendRenewFeederCalibrationCommand = new Command(SendRenewFeederCalibration);

        // Messages
        messenger.Register<FeederCalibrationLoadedMessage>(this, (sender, message) =>
        {
            // Replaces the calibration each time one is loaded; a RemoteiOLM test refuses to start
            // unless its Loss and Length are both present.
            FeederCalibration = message.Value;
        });

        // Only listens for changes sent with OpticalTerminalPortDetailsViewModel as the type
        // argument, so the messages this class's own TestType setter sends, typed with
        // OpticalRouteDetailsViewModel, are a different message type and are not received here.
        messenger.Register<TestTypeChangedMessage<OpticalTerminalPortDetailsViewModel>>(this, (sender, message) =>
        {
            // Skips the update when the value already matches, so an echoed message does not
            // re-apply the same type.
            if (message.Value != TestType)
            {
                UpdateTestType(message.Value);

                // Marks the type as chosen so a later ValidateAndSetDefaultTestType call cannot
                // overwrite the selection made on the port screen.
                isDefaultTestTypeSet = true;
            }
        });
    }

    public FmsOpticalRoute Route
    {
        get => route;
        set => SetProperty(ref route, value);
    }

    public override TestType TestType
    {
        get => base.TestType;
        set
        {
            base.TestType = value;

            // Broadcasts on every assignment, even when the value is unchanged, and sends the
            // value read back from the base property.
            _messenger.Send(new TestTypeChangedMessage<OpticalRouteDetailsViewModel>(this.TestType));
        }
    }

    public ObservableCollection<FmsOpticalDevicePort> OpticalTerminalPorts
    {
        get => opticalTerminalPorts;
        set => SetProperty(ref opticalTerminalPorts, value);
    }

    private async Task LoadDetails()
    {
        // While offline nothing is loaded and the previous results stay on screen.
        if (!IsConnected)
            return;

        var authToken = await _authenticationService.GetAccessToken();

        if (string.IsNullOrEmpty(authToken))
        {
            await _routingService.RedirectToLogin();
            return;
        }

        // Clears the previous result before reloading, so stale test output is not shown next to
        // the new configuration.
        ResetTestResults();

        await LoadTestConfigAsync(authToken);

        // RtuId must already be set by SetupRouteAsync; the stored history is then resolved
        // against the freshly fetched list.
        WavelengthsList = await _wavelengthsService.GetWavelengthsList(IsConnected, RtuId);
        SelectedWavelengths = _wavelengthsService.LoadWavelengthsHistory(RtuId, WavelengthsList);

        // When the stored selection resolves to the localized automatic label, a RemoteiOLM test
        // forces the final wavelength entry instead.
        if (this.TestType.Equals(TestType.RemoteiOLM) && this.SelectedWavelengths.Equals(Localization.LABEL_AUTOMATIC))
        {
            //Set the default wavelength configuration the remote IOLM test requires.
            SetWavelengthConfigForRemoteIolm();
        }
    }

    /// <summary>
    /// Resolves the active configuration: if nothing is stored, the server's default is used;
    /// otherwise the stored id is matched against the fetched list. Example: stored id "7" with no
    /// entry 7 in the list leaves testConfiguration null, so the final block clears both
    /// preferences.
    /// </summary>
    private async Task LoadTestConfigAsync(string token)
    {
        TestConfigDetail? testConfiguration = null;

        var testConfigurationList = await _fmsApiService.GetTestConfigAsync(token);

        if (testConfigurationList != null)
        {
            // Refills the existing collection rather than replacing it, so bindings to
            // TestConfigList keep working.
            TestConfigList.Clear();

            foreach (var ts in testConfigurationList)
            {
                TestConfigList.Add(ts);
            }

            TestConfig = _preferences.Get(Localization.TEST_CONFIG, string.Empty);
            TestConfigId = _preferences.Get(Localization.TEST_CONFIG_ID, string.Empty);

            if (TestConfig == string.Empty && TestConfigList != null)
            {
                testConfiguration = TestConfigList.FirstOrDefault(x => x.IsDefault);
                if (testConfiguration != null)
                {
                    _preferences.Set(Localization.TEST_CONFIG, testConfiguration.Name);
                    _preferences.Set(Localization.TEST_CONFIG_ID, testConfiguration.Id.ToString());

                    TestConfig = testConfiguration.Name;
                    TestConfigId = testConfiguration.Id.ToString();
                }
            }
            else if (TestConfig != string.Empty && TestConfigList != null)
            {
                // Matching is done by id, so the stored name is refreshed from the server even if
                // it was renamed.
                testConfiguration = TestConfigList.FirstOrDefault(x => x.Id.ToString() == this.TestConfigId);
                if (testConfiguration != null)
                {
                    _preferences.Set(Localization.TEST_CONFIG, testConfiguration.Name);
                    _preferences.Set(Localization.TEST_CONFIG_ID, testConfiguration.Id.ToString());

                    TestConfig = testConfiguration.Name;
                    TestConfigId = testConfiguration.Id.ToString();
                }
            }
        }

        //if no manual tests were allowed
        if (testConfigurationList == null || testConfiguration == null)
        {
            // Also reached when a stored id no longer matches, so a stale preference is wiped
            // rather than kept.
            _preferences.Set(Localization.TEST_CONFIG, string.Empty);
            _preferences.Set(Localization.TEST_CONFIG_ID, string.Empty);

            TestConfig = string.Empty;
            TestConfigId = string.Empty;
        }

        // SelectedTestConfig always ends up equal to TestConfig, which may be empty.
        SelectedTestConfig = TestConfig;
    }

    /// <summary>
    /// Restores the selection from preferences alone, with no network call.
    /// </summary>
    public void GetTestConfiguration()
    {
        TestConfig = _preferences.Get(Localization.TEST_CONFIG, string.Empty);
        TestConfigId = _preferences.Get(Localization.TEST_CONFIG_ID, string.Empty);
        SelectedTestConfig = TestConfig;
    }

    public void SetWavelengthConfigForRemoteIolm()
    {
        // With an empty list nothing changes and no feeder-calibration request is sent.
        if (WavelengthsList.Count > 0)
        {
            //Remote IOLM backend use the last index(255) to define and used the less attenuated configuration for the measurement.
            foreach (var wl in WavelengthsList)
            {
                // Every entry is cleared first, so exactly one entry ends up selected.
                wl.IsSelected = false;
            }
            var lastIndex = WavelengthsList.IndexOf(WavelengthsList.Last());
            WavelengthsList[lastIndex].IsSelected = true;
            // Saving and then reloading the history keeps SelectedWavelengths in the same form
            // LoadWavelengthsHistory produces elsewhere.
            _wavelengthsService.SaveWavelengthsHistory(RtuId, WavelengthsList.ToList());
            SelectedWavelengths = _wavelengthsService.LoadWavelengthsHistory(RtuId, WavelengthsList);
            //To update the feeder calibration of the selected Wavelength
            _messenger.Send(new LoadFeederCalibrationMessage<OpticalRouteDetailsViewModel>(RouteId ?? null));
        }
    }

    /// <summary>
    /// Unlike SetWavelengthConfigForRemoteIolm, this keeps the existing selections when the stored
    /// test type is RemoteiOLM and only adds the final entry to them.
    /// </summary>
    public void UpdateWavelengthsListConfigSelection()
    {
        if (WavelengthsList.Count > 0)
        {
            // Remote IOLM backend uses the last index (255) to define and use the least attenuated configuration for the measurement.
            var testTypePreference = _preferences.Get(Localization.PREFERENCES_SELECTED_TEST_TYPE, string.Empty);

            // The check reads the stored preference, not the current TestType; the two match only
            // after SaveSelectedTestType has run for the current type.
            if (testTypePreference != TestType.RemoteiOLM.ToString())
            {
                foreach (var wl in WavelengthsList)
                {
                    wl.IsSelected = false;
                }
            }

            var lastIndex = WavelengthsList.IndexOf(WavelengthsList.Last());
            WavelengthsList[lastIndex].IsSelected = true;
            _wavelengthsService.SaveWavelengthsHistory(RtuId, WavelengthsList.ToList());
            SelectedWavelengths = _wavelengthsService.LoadWavelengthsHistory(RtuId, WavelengthsList);
            // To update the feeder calibration of the selected Wavelength
            _messenger.Send(new LoadFeederCalibrationMessage<OpticalRouteDetailsViewModel>(RouteId));
        }
    }

    private void SendRenewFeederCalibration()
    {
        // The message carries a fixed string key rather than route data.
        _messenger.Send(new RenewFeederCalibrationMessage<OpticalRouteDetailsViewModel>("renewfeedercalibrationexpiration"));
    }

    public void SaveSelectedTestType(string testType)
    {
        // SetupRouteAsync writes the current TestType through this method.
        _preferences.Set(Localization.PREFERENCES_SELECTED_TEST_TYPE, testType);
    }

    /// <summary>
    /// Uses the route's preloaded ports when there are any, otherwise fetches the route again with
    /// a fresh token; without a token it redirects to login and leaves the ports unsorted.
    /// </summary>
    public async Task SetupRouteAsync(FmsOpticalRoute? routeDetails)
    {
        Route = routeDetails;
        RouteName = Route.Name;
        RouteId = Route.Id.ToString();
        RtuId = Route.RtuId.ToString();
        // When TestSetups is null the conditional access yields null, so TestSetupId becomes null.
        TestSetupId = Route.TestSetups?.FirstOrDefault().ToString();

        if (Route.CrossedOpticalDevicePorts.Count > 0)
        {
            // A copy is taken so the sort below does not reorder the route's own list.
            portsContainer = new List<FmsOpticalDevicePort>(Route.CrossedOpticalDevicePorts);
        }
        else
        {
            var authToken = await _authenticationService.GetAccessToken();

            if (string.IsNullOrEmpty(authToken))
            {
                await _routingService.RedirectToLogin();
                return;
            }

            var routeDevices = await _fmsApiService.GetOpticalRouteAsync(authToken, RouteId);

            portsContainer?.Clear();
            // The fetched list is used directly and is then sorted in place.
            portsContainer = routeDevices.CrossedOpticalDevicePorts;
        }
        // Orders ports first by device and then by id, as SortPorts defines.
        portsContainer.Sort(SortPorts);

        SaveSelectedTestType(TestType.ToString());
        _currentlyLoadedPortIndex = 0;
        // Clears the displayed ports so the previous route's ports do not remain.
        OpticalTerminalPorts?.Clear();
    }

    /// <summary>
    /// If the route is a PON route then set the test type to HRD, otherwise set it to RemoteIolm
    /// </summary>
    /// <param name="routeDetails">The route details object that contains the information about the
    /// optical route.</param>
    public void ValidateAndSetDefaultTestType(FmsOpticalRoute routeDetails)
    {
        if (!isDefaultTestTypeSet)
        {
            // Only the first call (or a change received from the port screen before it) has an
            // effect, because of the isDefaultTestTypeSet guard.
            var testDefaultTypeOnRoute = routeDetails.IsPonType() ? TestType.HRD : TestType.RemoteiOLM;

            UpdateTestType(testDefaultTypeOnRoute);

            isDefaultTestTypeSet = true;
        }
    }

    /// <summary>
    /// Returns a negative, zero or positive difference for List.Sort. Example: DeviceId 3 against 5
    /// gives -2, so device 3 comes first; on the same device, Id 12 against 4 gives 8, so Id 4
    /// comes first.
    /// </summary>
    private int SortPorts(FmsOpticalDevicePort port1, FmsOpticalDevicePort port2)
    {
        // different Devices -> Sort by device id
        if (port1.DeviceId != port2.DeviceId)
        {
            return port1.DeviceId - port2.DeviceId;
        }

        // Same devices -> Sort by port Number
        return port1.Id - port2.Id;
    }

    /// <summary>
    /// Runs one test of the current TestType: it sets the busy flags, builds a timeout token,
    /// gathers identifiers and location, calls the matching API method, and stores the result;
    /// every exit path resets the flags in finally.
    /// </summary>
    public async Task StartTestAsync(string? routeId, string? setupId, string? rtuId = null, string? opticalTerminalName = null)
    {
        // Prevent multiple simultaneous test operations which could result in inconsistency and possibly crashes.
        if (IsBusy || CurrentStartTestButtonState == StartTestButtonState.Disabled || TestResultLoading)
            return;

        // Flags are set before the first await so a second invocation during the awaits hits the
        // guard above and returns.
        IsBusy = true;
        TestRunning = true;
        CurrentStartTestButtonState = StartTestButtonState.Started;

        ResetTestResults();

        // Location is fetched once here for the iOLM calls; the HRD branch fetches it again.
        var location = await GetLocationAsync();

        // Cancels any earlier token source before a new one replaces it.
        TryCancelTestCancellationTokenSource();

        // Picks the timeout per test type; for example, a configured 120 seconds becomes a 120000
        // ms token below.
        int testTimeoutSeconds = TestType switch
        {
            TestType.HRD => _configuration.HrdTestTimeoutSeconds,
            TestType.RemoteiOLM => _configuration.RemoteIolmTestTimeoutSeconds,
            _ => _configuration.DefaultTestTimeoutSeconds,
        };

        // The source cancels itself when the timeout elapses and is disposed once the test
        // finishes or fails.
        using (TestCancellationTokenSource = new CancellationTokenSource(testTimeoutSeconds * 1000))
        {
            try
            {
                var authToken = await _authenticationService.GetAccessToken();

                if (string.IsNullOrEmpty(authToken))
                {
                    await _routingService.RedirectToLogin();
                    return;
                }

                var identifiers = await this.GetIdentifiers();

                if (!string.IsNullOrEmpty(RouteId))
                {
                    identifiers.Add("OpticalRouteId", RouteId);
                }

                if (!string.IsNullOrEmpty(RouteName))
                {
                    // The route name is truncated before being sent as an identifier.
                    identifiers.Add("OpticalRouteName", GetTruncatedName(RouteName));
                }

                if (TestType == TestType.HRD)
                {
                    DisplayViewer = false;

                    HrdTestResult testResult = await _fmsApiService.TestHrdAsync(
                        authToken,
                        routeId,
                        null,
                        setupId,
                        identifiers: identifiers,
                        location: await GetLocationAsync(),
                        cancellationToken: TestCancellationTokenSource.Token);
                    // InConflict takes the new result, and the conflict message reflects it.
                    InConflict = testResult.HasConflicts;
                    // Shows the conflict message only when the HRD result reports conflicts.
                    ShowInConflictMessage = InConflict;

                    DisplayTestInfo(testResult);

                    TestResult = testResult;

                    DisplayHrd = true;
                }
                else
                {
                    if (TestType == TestType.RemoteiOLM && (FeederCalibration.Loss is null || FeederCalibration.Length is null))
                    {
                        _notificationService.DisplayToast(Localization.LABEL_FEEDER_CALIBRATION_MISSING,
                                                          ToastMessageType.Error,
                                                          10);
                        // This return still passes through finally, so the button and busy flags
                        // are restored.
                        return;
                    }

                    // Yields null when TestConfigId is empty or no longer matches, and that null
                    // is passed on to the API.
                    var selectedTestConfig = TestConfigList.FirstOrDefault(x => x.Id.ToString() == this.TestConfigId);

                    // RemoteiOLM only calls the API when both feeder calibration loss and length
                    // are present. Any type that is not listed falls to the default arm and keeps
                    // the current TestResult, which ResetTestResults has just set to null.
                    BaseTestResult testResult = TestType switch
                    {
                        TestType.RemoteiOLM when FeederCalibration.Loss is not null && FeederCalibration.Length is not null =>
                            await _fmsApiService.RemoteCableIolmTestAsync
                            (
                                authToken,
                                routeId,
                                null,
                                rtuId,
                                setupId,
                                FeederCalibration.NumericLoss,
                                FeederCalibration.NumericLength,
                                identifiers,
                                location,
                                TestCancellationTokenSource.Token,
                                selectedTestConfig,
                                this.WavelengthsList
                            ),
                        TestType.StandardiOLM =>
                            await _fmsApiService.StandardIolmTestAsync
                            (
                                authToken,
                                routeId,
                                rtuId,
                                setupId,
                                identifiers,
                                location,
                                TestCancellationTokenSource.Token,
                                selectedTestConfig,
                                this.WavelengthsList
                            ),
                        TestType.FastRTU =>
                            await _fmsApiService.RtuConnectionTestAsync
                            (
                                authToken,
                                routeId,
                                rtuId,
                                setupId,
                                identifiers: identifiers,
                                location,
                                TestCancellationTokenSource.Token,
                                selectedTestConfig,
                                this.WavelengthsList
                            ),
                        _ => TestResult,
                    };

                    TestResult = testResult;
                    // Shows the viewer even when the default arm kept the null result.
                    DisplayViewer = true;
                }

                // Sent only when the try block reaches this point; the early returns and every
                // caught exception skip it.
                _messenger.Send(new TestCompletedMessage("testdone"));
            }
            catch (ConcurrencyException)
            {
                // A ConcurrencyException is shown to the user as the bad gateway message.
                _notificationService.DisplayToast(Localization.EXCEPTION_502_BAD_GATEWAY_MSG,
                                                  ToastMessageType.Error,
                                                  10);
            }
            catch (ResponseApiErrorException responseApiErrorException)
            {
                _diagnosticsService.TrackError(responseApiErrorException, new Dictionary<string, string>
                {
                    { "StartTestAsync", "Exception" }
                });

                // The API error's measurement details drive the on-screen error rather than a
                // toast.
                MeasurementErrorMessageKey = responseApiErrorException.MeasurementError?.ErrorMessageKey;
                MeasurementErrorMessage = responseApiErrorException.MeasurementError?.ErrorMessage;
                DisplayMeasurementError = true;
            }
            catch (TaskCanceledException)
            {
                _notificationService.DisplayToast(Localization.ERR_START_TEST_TASK_CANCELED,
                                                  ToastMessageType.Error,
                                                  10);
            }
            catch (OperationCanceledException)
            {
                //action canceled by the user
            }
            catch (Exception ex)
            {
                _diagnosticsService.TrackError(ex, new Dictionary<string, string>
                {
                    { "StartTestAsync", "Exception" },
                });

                _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG,
                                                  ToastMessageType.Error,
                                                  10);
            }
            finally
            {
                // Runs on every exit path, including the early returns inside try, so the test can
                // be started again.
                IsBusy = false;
                TestRunning = false;
                CurrentStartTestButtonState = StartTestButtonState.Normal;
            }
        }
    }

    /// <summary>
    /// Leaves the screen with no result, no "no result" message, no viewer or HRD panel and no
    /// conflict notice.
    /// </summary>
    private void ResetTestResults()
    {
        TestResult = null;

        NoTestResultMessage = string.Empty;
        IsDisplayNoTestResultMessage = false;

        DisplayViewer = false;
        DisplayHrd = false;
        ShowInConflictMessage = false;
    }

    [ExcludeFromCodeCoverage]
    protected override void ConnectivityChangeRefreshCanExecutes()
    {
      // Re-checks canExecute for the commands this class declares, so their enabled state follows
      // IsConnected after connectivity changes.
      GoToRefreshCommand.ChangeCanExecute();
      GoToGenerateToneCommand.ChangeCanExecute();
      ValidateCanStartTestCommand.ChangeCanExecute();
      SendRenewFeederCalibrationCommand.ChangeCanExecute();
      LoadDetailsCommand.ChangeCanExecute();
    }
}
