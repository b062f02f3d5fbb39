/*
 * Shows an optical route's linked terminals, their ports' latest verdicts and the route's three
 * newest build measures, and navigates to ad hoc tests, port details, result details and terminal
 * linking. LoadDetailsAsync runs first: it reads the test configuration, then the ports, then the
 * build measures, one after another. Refreshes go through ReloadDataAsync, which runs the port and
 * measure reloads concurrently. Messenger handlers registered in the constructor either reload
 * ports at once or only set _dataNeedsToBeReloaded, which ReloadDataIfNecessaryCommand later
 * consumes. The busy flag shared by port loading and link navigation lets only one of them run at
 * a time.
 */
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Ralsanex.CalvaVel.App.ViewModels.SharedObject;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Storage;
using MvvmHelpers;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.CalvaVel.App.ViewModels;

public class RouteBuildAndAdHocViewModel : TestViewModel, IRouteTerminalPorts
{
    private readonly IPreferences _preferences;
    /// <summary>
    /// Ports crossed by the route, as last fetched by LoadPortsDetailsAsync; GoToHRDSummaryDetails
    /// falls back to them when the Route property has none.
    /// </summary>
    private List<FmsOpticalDevicePort> _opticalTerminalPorts = new();
    private FmsOpticalRoute route = new();
    /// <summary>
    /// Set by the messenger handlers, and by LoadPortsDetailsAsync when it is skipped while busy;
    /// ReloadDataIfNecessaryAsync clears it.
    /// </summary>
    private bool _dataNeedsToBeReloaded = false;
    private bool isRefreshing;
    private ObservableCollection<BaseTestResult> _latestBuildMeasureResults = new ObservableCollection<BaseTestResult>();
    /// <summary>
    /// Start offset into _opticalTerminalPorts for the next load. It is reset to 0 before each load
    /// and then moved past the loaded ports.
    /// </summary>
    private int _currentlyLoadedPortIndex;
    private bool displayLoading = true;
    /// <summary>
    /// Ports grouped per terminal and keyed by device id; it is rebuilt on every port load and is
    /// the source for both the terminal summaries and the open terminal's port list.
    /// </summary>
    private Dictionary<int, OpticalTerminal> InitialTerminalPorts = new Dictionary<int, OpticalTerminal>();
    private ObservableRangeCollection<OpticalTerminalSummary> _linkedTerminals = new();
    private OpticalTerminalSummary _currentTerminalSummary;
    private ObservableRangeCollection<FmsOpticalDevicePort> _currentTerminalPortDetails = new();
    private bool _displayTerminalPortDetails = false;

    /// <summary>
    /// Raised after each port load with a new list holding the ports just loaded and enriched.
    /// </summary>
    public event EventHandler<List<FmsOpticalDevicePort>> ListChanged;

    public Command GoToAdhocTestCommand { get; }
    public Command CancelCommand { get; }
    public Command AddLinkToTerminalCommand { get; }
    public Command<FmsOpticalDevicePort> GoToPortTestDetailsCommand { get; }
    public Command LoadDetailsCommand { get; }
    public Command ReloadOpticalTerminalPorts { get; }
    public Command ReloadBuildMeasuresCommand { get; }
    public Command NavigateToTerminalDetailsCommand { get; }
    public Command ReloadDataCommand { get; }
    public Command ReloadDataIfNecessaryCommand { get; }
    public Command<int> DisplayLinkedTerminalPortDetailsCommand { get; }
    public Command HideLinkedTerminalPortDetailsCommand { get; }
    public Command NavigateToTestResultCommand { get; }
    /// <summary>
    /// Every IsConnected predicate is checked only when a command is created or when
    /// ConnectivityChangeRefreshCanExecutes re-queries it. Commands built without a predicate stay
    /// executable offline.
    /// </summary>
    public RouteBuildAndAdHocViewModel(IFmsApiService fmsApiService, IAuthenticationService authenticationService, IGeolocation geolocationService, IConnectivityService connectivityService, IDiagnosticsService diagnosticsService, INotificationService notificationService, IConfiguration configuration, IRoutingService routingService, IPreferences preferences, IMessenger messenger)
        : base(authenticationService, fmsApiService, geolocationService, connectivityService, diagnosticsService, notificationService, configuration, routingService, messenger)
    {
        _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));        

        GoToAdhocTestCommand = new Command(async () =>
            await GoToAdhocTestAsync(),
            () => IsConnected);

        CancelCommand = new Command(async () =>
            await CancelTestAsync());

        AddLinkToTerminalCommand = new Command(async () =>
            await AddLinkToTerminal(),
            () => IsConnected);

        GoToPortTestDetailsCommand = new Command<FmsOpticalDevicePort>(async (opticalDevicePort) =>
            await GoToPortTestDetailsAsync(opticalDevicePort));

        LoadDetailsCommand = new Command(async () =>
            {
                await LoadDetailsAsync();
                // Asks for the route's feeder calibration only after the details load; the answer
                // comes back as the FeederCalibrationLoadedMessage handled below.
                _messenger.Send(new LoadFeederCalibrationMessage<RouteBuildAndAdHocViewModel>(Route.Id.ToString()));
            },
            () => IsConnected);

        ReloadOpticalTerminalPorts = new Command(async () =>
            await ReloadPortDetailsAsync(),
            () => IsConnected);

        ReloadBuildMeasuresCommand = new Command(async () =>
            await ReloadBuildMeasuresAsync(),
            () => IsConnected);

        NavigateToTerminalDetailsCommand = new Command<int>(async (int opticalDeviceId) =>
            await NavigateToTerminalDetails(opticalDeviceId),
            _ => IsConnected);

        NavigateToTestResultCommand = new Command<string>(async (string resultId) =>
            await NavigateToTestResult(resultId));
        ReloadDataCommand = new Command(async () =>
            await ReloadDataAsync(),
            () => IsConnected);

        ReloadDataIfNecessaryCommand = new Command(async () =>
            await ReloadDataIfNecessaryAsync(),
            () => IsConnected);

        HideLinkedTerminalPortDetailsCommand = new Command(async () =>
            await HideLinkedTerminalPortDetails(),
            () => IsConnected);

        DisplayLinkedTerminalPortDetailsCommand = new Command<int>(async (int id) =>
            await DisplayLinkedTerminalPortDetails(id),
            _ => IsConnected);

        // A newly created terminal reloads ports at once instead of waiting for the lazy-reload
        // flag. Resetting the index first makes the whole port list count as one batch again.
        _messenger.Register<RouteBuildAndAdHocViewModel, TerminalCreatedMessage>(
            this, async (r, param) =>
            {
                _currentlyLoadedPortIndex = 0;
                await r.TerminalCreatedTaskAsync(Route.Id.ToString());
            });

        _messenger.Register<RouteBuildAndAdHocViewModel, FeederCalibrationLoadedMessage>(
            this, (r, message) => r.FeederCalibration = message.Value);

        // These handlers only mark the data as stale, so several changes in a row cost a single
        // reload when ReloadDataIfNecessaryCommand runs.
        _messenger.Register<RouteBuildAndAdHocViewModel, TestCompletedMessage>(
            this, (r, param) => r._dataNeedsToBeReloaded = true);

        _messenger.Register<RouteBuildAndAdHocViewModel, TerminalPortsLinkedToOpticalRouteMessage<TerminalPortSelectionViewModel>>
            (this, (r, message) => r._dataNeedsToBeReloaded = true);

        _messenger.Register<RouteBuildAndAdHocViewModel, TerminalPortsLinkedToOpticalRouteMessage<CreateOpticalTerminalViewModel>>
            (this, (r, message) => r._dataNeedsToBeReloaded = true);

        _messenger.Register<RouteBuildAndAdHocViewModel, RouteDataChangedMessage>
            (this, (r, message) => r._dataNeedsToBeReloaded = true);
    }

    /// <summary>
    /// The flag is set by messages from test, terminal-link and route-change flows; it is cleared
    /// before the reload starts and set again if the reload fails, so a failure mid-reload leaves it set for the next attempt.
    /// </summary>
    private async Task ReloadDataIfNecessaryAsync()
    {
        if (_dataNeedsToBeReloaded == true)
        {
            _dataNeedsToBeReloaded = false;
            try
            {
                await ReloadDataAsync();
            }
            catch
            {
                _dataNeedsToBeReloaded = true;
                throw;
            }
        }
    }

    /// <summary>
    /// The two reloads run concurrently and each fetches its own token. If either throws, the
    /// exception reaches the caller past the DisplayLoading reset, which is what lets
    /// ReloadDataIfNecessaryAsync restore its flag.
    /// </summary>
    private async Task ReloadDataAsync()
    {
        DisplayLoading = true;

        await Task.WhenAll(
            ReloadPortDetailsAsync(),
            ReloadBuildMeasuresAsync()
        );

        DisplayLoading = false;
    }

    public FmsOpticalRoute Route
    {
        get => route;
        set => SetProperty(ref route, value);
    }

    public ObservableCollection<BaseTestResult> LatestBuildMeasureResults
    {
        get => _latestBuildMeasureResults;
        set => SetProperty(ref _latestBuildMeasureResults, value);
    }

    public bool DisplayLoading
    {
        get => displayLoading;
        set => SetProperty(ref displayLoading, value);
    }

    public bool IsRefreshing
    {
        get => isRefreshing;
        set => SetProperty(ref isRefreshing, value);
    }


    public ObservableRangeCollection<OpticalTerminalSummary> LinkedTerminals
    {
        get => _linkedTerminals;
        set => SetProperty(ref _linkedTerminals, value);
    }

    public OpticalTerminalSummary CurrentTerminalSummary
    {
        get => _currentTerminalSummary;
        set => SetProperty(ref _currentTerminalSummary, value);
    }

    public ObservableRangeCollection<FmsOpticalDevicePort> CurrentTerminalPortDetails
    {
        get => _currentTerminalPortDetails;
        set => SetProperty(ref _currentTerminalPortDetails, value);
    }

    public bool DisplayTerminalPortDetails
    {
        get => _displayTerminalPortDetails;
        set => SetProperty(ref _displayTerminalPortDetails, value);
    }

    /// <summary>
    /// The routeId argument is not read; the ports of the current Route are loaded. A missing token
    /// sends the user to login instead.
    /// </summary>
    public async Task TerminalCreatedTaskAsync(string routeId)
    {
        string token = await _authenticationService.GetAccessToken();

        if (string.IsNullOrEmpty(token))
        {
            await _routingService.RedirectToLogin();
            return;
        }

        await LoadPortsDetailsAsync(token);
    }

    /// <summary>
    /// The details view model comes from the service container. It gets the chosen port plus a
    /// fresh list copy of the ports of the terminal on display, so later changes to
    /// CurrentTerminalPortDetails do not reach it.
    /// </summary>
    private async Task GoToPortTestDetailsAsync(FmsOpticalDevicePort port)
    {
        var portDetailsViewModel = ServiceHelper.GetService<OpticalTerminalPortDetailsViewModel>();
        portDetailsViewModel.SetupPort(port, CurrentTerminalPortDetails.ToList());

        await NavigateToTestDetailAsync(portDetailsViewModel, true);
    }

    /// <summary>
    /// Opens a stored result with no port context: the port and its sibling list are cleared, the
    /// route name serves as the title, and terminal ports are flagged as unsupported.
    /// </summary>
    private async Task NavigateToTestResult(string resultId)
    {
        var portDetailsViewModel = ServiceHelper.GetService<OpticalTerminalPortDetailsViewModel>();
        portDetailsViewModel.OpticalTerminalPorts?.Clear();
        portDetailsViewModel.OpticalDevicePort = null;

        portDetailsViewModel.OpticalTerminalNamePortNumber = Route.Name;

        await NavigateToTestDetailAsync(portDetailsViewModel, false, resultId);
    }

    /// <summary>
    /// Display flags are derived from the details view model's current TestType before navigating.
    /// For example, with RemoteiOLM the feeder calibration and wavelength choices are shown, and
    /// with Inspection the test and wavelength config pickers are hidden. Only the route's first
    /// test setup is passed, or null when there is none.
    /// </summary>
    private async Task NavigateToTestDetailAsync(OpticalTerminalPortDetailsViewModel portDetailsViewModel, bool terminalPortSupported, string ResultId = "")
    {
        portDetailsViewModel.IsPonOpticalRoute = Route.IsPonType();
        portDetailsViewModel.DisplayFeederCalibration = (portDetailsViewModel.TestType == TestType.RemoteiOLM);
        portDetailsViewModel.DisplayRemoteiOLMSelectionForWavelengths = (portDetailsViewModel.TestType == TestType.RemoteiOLM);
        portDetailsViewModel.DisplayTestConfigSelection = (portDetailsViewModel.TestType != TestType.Inspection);
        portDetailsViewModel.DisplayWavelengthConfigSelection = (portDetailsViewModel.TestType != TestType.Inspection);

        await _routingService.GoToAsync("opticalTerminalPortDetails", new Dictionary<string, object>()
        {
            { "routeid", Route.Id },
            { "routename", Route.Name },
            { "testsetupid", Route.TestSetups?.FirstOrDefault() },
            { "resultid", ResultId },
            { "rtuid", Route.RtuId },
            { "terminalportsupported", terminalPortSupported }
        });
    }

    /// <summary>
    /// The fetched device is serialized to JSON because it is handed to the destination through a
    /// string route parameter.
    /// </summary>
    private async Task NavigateToTerminalDetails(int opticalDeviceId)
    {
        if (IsConnected)
        {
            string token = await _authenticationService.GetAccessToken();

            if (string.IsNullOrEmpty(token))
            {
                await _routingService.RedirectToLogin();
                return;
            }

            var myOpticalTerminal = await _fmsApiService.GetOpticalDeviceAsync(token, opticalDeviceId.ToString());
            string myterminalJson = JsonConvert.SerializeObject(myOpticalTerminal);
            await _routingService.GoToAsync("OpticalTerminalDetails", new Dictionary<string, object>()
            {
                { "opticalterminal", myterminalJson }
            });
        }
    }

    /// <summary>
    /// Clears the result before calling the base cancel, then closes the modal page.
    /// </summary>
    public async Task CancelTestAsync()
    {
        TestResult = null;
        CancelTest();
        await _routingService.GoBackFromModal();
    }

    /// <summary>
    /// Uses the ports carried by the Route property when it has any; otherwise the list from the
    /// last port load. The route name is escaped because it goes into a query string.
    /// </summary>
    public async Task GoToHRDSummaryDetails()
    {
        var page = ServiceHelper.GetService<HrdSummaryViewModel>();
        if (route.CrossedOpticalDevicePorts.Count == 0)
        {
            page.CrossedOpticalDevicePorts = _opticalTerminalPorts;
        }
        else
        {
            page.CrossedOpticalDevicePorts = route.CrossedOpticalDevicePorts;
        }
        await _routingService.GoToAsync($"HRDSummaryDetails?routename={Uri.EscapeDataString(Route.Name)}&routeid={Route.Id}&testsetupid={Route.TestSetups?.FirstOrDefault()}");
    }

    public async Task GoToAdhocTestAsync()
    {
        await _routingService.GoToAsync("opticalRouteAdhoc");
    }

    /// <summary>
    /// Raises all loading flags and waits 300 ms before fetching. The loads run in sequence: test
    /// configuration, ports, latest build measures. When offline, nothing is fetched and the flags
    /// are simply reset.
    /// </summary>
    private async Task LoadDetailsAsync()
    {
        TestResultLoading = true;
        TestResult = null;

        DisplayLoading = true;
        DisplayViewer = false;
        DisplayHrd = false;
        TestRunning = true;
        await Task.Delay(300);

        if (IsConnected)
        {
            string token = await _authenticationService.GetAccessToken();

            if (string.IsNullOrEmpty(token))
            {
                await _routingService.RedirectToLogin();
                return;
            }

            await LoadTestConfigAsync(token);

            await LoadPortsDetailsAsync(token);

            await LoadLatestBuildMeasuresAsync(token);

        }

        DisplayLoading = false;
        TestRunning = false;
        TestResultLoading = false;
    }

    /// <summary>
    /// The old results are cleared first, so an unsaved route (Id 0) or a null API answer leaves
    /// the list empty. Otherwise the property gets a new collection of the newest three by
    /// TestTime: five results from Monday to Friday keep Friday, Thursday and Wednesday.
    /// </summary>
    private async Task LoadLatestBuildMeasuresAsync(string token)
    {
        LatestBuildMeasureResults?.Clear();

        if (Route.Id == 0)
        {
            return;
        }

        var results = await _fmsApiService.GetBaseTestResultsAsync(token, Route.Id.ToString());
        if (results == null)
        {
            return;
        }

        LatestBuildMeasureResults = new(results.OrderByDescending(measure => measure.TestTime).Take(3).ToList());
    }

    /// <summary>
    /// Reads the selection from preferences only, with no API call or check against the available
    /// list.
    /// </summary>
    public void GetTestConfiguration()
    {
        TestConfig = _preferences.Get(Localization.TEST_CONFIG, string.Empty);
        TestConfigId = _preferences.Get(Localization.TEST_CONFIG_ID, string.Empty);
        this.SelectedTestConfig = TestConfig;
    }
    /// <summary>
    /// A null list from the API returns before anything is touched, so the previous list and
    /// selection stay. Otherwise the list is refilled and the selection resolved.
    /// </summary>
    private async Task LoadTestConfigAsync(string token)
    {
        var testConfiguration = default(TestConfigDetail);

        var goodTestConfigList = await _fmsApiService.GetTestConfigAsync(token);
        if (goodTestConfigList == null)
        {
            return;
        }

        TestConfigList.Clear();
        foreach (var item in goodTestConfigList)
            TestConfigList.Add(item);

        TestConfig = _preferences.Get(Localization.TEST_CONFIG, string.Empty);
        TestConfigId = _preferences.Get(Localization.TEST_CONFIG_ID, string.Empty);
        // With nothing stored, the default entry from the list is picked and saved.
        if (TestConfig == string.Empty && TestConfigList != null)
        {
            testConfiguration = TestConfigList.FirstOrDefault(x => x.IsDefault == true);
            if(testConfiguration != null)
            {
                _preferences.Set(Localization.TEST_CONFIG, testConfiguration.Name);
                _preferences.Set(Localization.TEST_CONFIG_ID, testConfiguration.Id.ToString());
                TestConfig = testConfiguration.Name;
                TestConfigId = testConfiguration.Id.ToString();
            }
        }
        else if (TestConfig != string.Empty && TestConfigList != null)
        {
            testConfiguration = TestConfigList.FirstOrDefault(x => x.Id.ToString() == TestConfigId);
            if(testConfiguration != null)
            {
                _preferences.Set(Localization.TEST_CONFIG, testConfiguration.Name);
                _preferences.Set(Localization.TEST_CONFIG_ID, testConfiguration.Id.ToString());
                TestConfig = testConfiguration.Name;
                TestConfigId = testConfiguration.Id.ToString();
            }
        }
        // No match on either path clears the stored and displayed selection. For example, a stored
        // id 7 absent from the new list ends with an empty TestConfig and TestConfigId.
        if (TestConfigList == null || testConfiguration == null)
        {
            _preferences.Set(Localization.TEST_CONFIG, string.Empty);
            _preferences.Set(Localization.TEST_CONFIG_ID, string.Empty);
            TestConfig = string.Empty;
            TestConfigId = string.Empty;
        }
        this.SelectedTestConfig = TestConfig;
    }

    /// <summary>
    /// After reloading, the open terminal's port list is rebuilt from the new grouping. If that
    /// terminal no longer has ports on the route, the list stays empty while CurrentTerminalSummary
    /// still points to the old summary.
    /// </summary>
    private async Task ReloadPortDetailsAsync()
    {
        if (IsConnected)
        {
            string token = await _authenticationService.GetAccessToken();

            if (string.IsNullOrEmpty(token))
            {
                await _routingService.RedirectToLogin();
                return;
            }

            await LoadPortsDetailsAsync(token);

            if (CurrentTerminalSummary != null)
            {
                CurrentTerminalPortDetails.Clear();
                if (InitialTerminalPorts.ContainsKey(CurrentTerminalSummary.Id))
                {
                    CurrentTerminalPortDetails.AddRange(InitialTerminalPorts[CurrentTerminalSummary.Id].ToList(), NotifyCollectionChangedAction.Add);
                }
            }
        }

        // Ends the pull-to-refresh indicator, whether connected or not.
        IsRefreshing = false;
    }

    private async Task ReloadBuildMeasuresAsync()
    {
        if (IsConnected)
        {
            string token = await _authenticationService.GetAccessToken();

            if (string.IsNullOrEmpty(token))
            {
                await _routingService.RedirectToLogin();
                return;
            }

            await LoadLatestBuildMeasuresAsync(token);
        }

        IsRefreshing = false;
    }

    /// <summary>
    /// If another load or a link navigation holds the busy flag, this call is dropped. It only sets
    /// _dataNeedsToBeReloaded so a later ReloadDataIfNecessaryCommand picks the change up.
    /// </summary>
    private async Task LoadPortsDetailsAsync(string token)
    {
        if(IsBusy)
        {
            _dataNeedsToBeReloaded = true;
            return;
        }
        IsBusy = true;

        // Both lists are cleared before the route is fetched, so while the request is pending the
        // page shows no ports or terminals.
        _currentlyLoadedPortIndex = 0;
        _opticalTerminalPorts?.Clear();
        LinkedTerminals?.Clear();

        try
        {
            var opticalRoute = await _fmsApiService.GetOpticalRouteAsync(token, Route.Id.ToString());
            _opticalTerminalPorts = opticalRoute?.CrossedOpticalDevicePorts;

            if(IsConnected)
            {
                if (_opticalTerminalPorts != null)
                {
                    // With the index just reset to 0, the batch is the whole port list: 12 crossed
                    // ports give a batch of 12 starting at offset 0.
                    int batchSize = _opticalTerminalPorts.Count - _currentlyLoadedPortIndex;

                    if (batchSize < 0)
                    {
                        return;
                    }

                    var ports = _opticalTerminalPorts.GetRange(_currentlyLoadedPortIndex, batchSize);

                    // Each port's device name and last result summary are fetched in parallel
                    // across all ports; grouping below depends on DeviceName being filled in.
                    await Task.WhenAll(ports.Select(port => LoadPortDetailsAsync(token, port)).ToList());

                    ListChanged?.Invoke(this, ports.ToList());
                    // Ports are sorted by device name, grouped per device id, and each terminal's
                    // ports sorted by port number. The dictionary order thus follows device names,
                    // which sets the order of LinkedTerminals.
                    InitialTerminalPorts = ports
                        .OrderBy(x => x.DeviceName)
                        .GroupBy(x => x.DeviceId).ToDictionary(group => group.Key, group =>
                            new OpticalTerminal(group.Key, group.First().DeviceName, true,
                            new ObservableRangeCollection<FmsOpticalDevicePort>(group.OrderBy(x => x.PortNumber))));

                    // Verdict rule per terminal: any failed port makes it Fail, all ports passed
                    // makes it Pass, anything else is NotDone. For example, 4 ports with 3 passed
                    // and 1 untested give NotDone and the text "(3/4)"; any failure gives Fail
                    // with the same count format.
                    LinkedTerminals.AddRange(InitialTerminalPorts.Select(terminal => new OpticalTerminalSummary()
                    {
                        Id = terminal.Key,
                        Name = terminal.Value?.Name,
                        GlobalVerdict = terminal.Value?.Count(x => x.LastTestResultSummary?.GlobalVerdict == MeasurementStatus.Fail) > 0 ? MeasurementStatus.Fail :
                            terminal.Value?.Count(x => x.LastTestResultSummary?.GlobalVerdict == MeasurementStatus.Pass) == terminal.Value?.Count() ? MeasurementStatus.Pass : MeasurementStatus.NotDone,
                        SummaryText = $"({terminal.Value?.Count(x => x.LastTestResultSummary?.GlobalVerdict == MeasurementStatus.Pass)}/{terminal.Value?.Count()})"
                    }), NotifyCollectionChangedAction.Add);

                    // Moves the index past the loaded ports so it equals the total count.
                    _currentlyLoadedPortIndex += batchSize;
                }
            }
        }
        finally
        {
            // Released in finally so a failed API call does not leave later loads skipped for
            // good.
            IsBusy = false;
        }
    }

    /// <summary>
    /// Opens the detail panel with a copy of the chosen terminal's ports. An unknown id shows an
    /// empty panel with a null CurrentTerminalSummary.
    /// </summary>
    private async Task DisplayLinkedTerminalPortDetails(int id)
    {
        DisplayTerminalPortDetails = true;
        CurrentTerminalPortDetails.Clear();

        if (InitialTerminalPorts.ContainsKey(id))
        {
            CurrentTerminalPortDetails.AddRange(InitialTerminalPorts[id].ToList(), NotifyCollectionChangedAction.Add);
        }

        CurrentTerminalSummary = LinkedTerminals.FirstOrDefault(x => x.Id == id);
    }

    private async Task HideLinkedTerminalPortDetails()
    {
        DisplayTerminalPortDetails = false;
        CurrentTerminalPortDetails.Clear();
        CurrentTerminalSummary = null;
    }

    /// <summary>
    /// Both requests start before either is awaited, so they overlap. A null device gives an empty
    /// name rather than null, and the summary is stored as returned, null included.
    /// </summary>
    private async Task LoadPortDetailsAsync(string token, FmsOpticalDevicePort port)
    {
        // request opticalDevice
        var deviceTask = _fmsApiService.GetOpticalDeviceAsync(token, port.DeviceId.ToString());
        // request resultsSummary
        var resultTask = _fmsApiService.GetLastTestResultSummaryAsync(token, Route.Id.ToString(), port.Id.ToString());

        var device = await deviceTask;
        var resultSummary = await resultTask;

        port.LastTestResultSummary = resultSummary;
        port.DeviceName = device?.Name ?? string.Empty;
    }

    /// <summary>
    /// Shares the busy flag with LoadPortsDetailsAsync: a second tap during navigation is ignored,
    /// and a port load requested meanwhile is deferred through the reload flag.
    /// </summary>
    private async Task AddLinkToTerminal()
    {
        if (IsBusy)
        {
            return;
        }

        IsBusy = true;
        await _routingService.GoToAsync($"LinkRouteToOpticalTerminal?routename={Uri.EscapeDataString(Route.Name)}&routeid={Route.Id}");
        IsBusy = false;
    }

    [ExcludeFromCodeCoverage]
    protected override void ConnectivityChangeRefreshCanExecutes()
    {
        StartTestCommand?.ChangeCanExecute();
        GoToAdhocTestCommand.ChangeCanExecute();
        AddLinkToTerminalCommand.ChangeCanExecute();
        LoadDetailsCommand.ChangeCanExecute();
        ReloadOpticalTerminalPorts.ChangeCanExecute();
        ReloadBuildMeasuresCommand.ChangeCanExecute();
        GoToPortTestDetailsCommand.ChangeCanExecute();
        NavigateToTerminalDetailsCommand.ChangeCanExecute();
        NavigateToTestResultCommand.ChangeCanExecute();
        ReloadDataCommand.ChangeCanExecute();
        ReloadDataIfNecessaryCommand.ChangeCanExecute();
        DisplayLinkedTerminalPortDetailsCommand.ChangeCanExecute();
        HideLinkedTerminalPortDetailsCommand.ChangeCanExecute();
    }
}
