/*
 * Drives the details page for one optical terminal port: it loads the port, its linked routes, the
 * latest test result, the test configuration and the wavelengths, then starts HRD, iOLM or RTU
 * tests against the FMS API and can make an HRD measurement permanent. Navigation query parameters
 * fill RouteId, ResultId and the port JSON before LoadDetailsCommand runs LoadDetailsAsync, which
 * calls UpdateDrawer to set the route name and a default test type. The previous/next commands
 * walk OpticalTerminalPorts by port Id and reload through the same path. Messenger traffic keeps
 * the test type, feeder calibration and port data in step with other view models. Each method that
 * calls the FMS API either fetches an access token first, redirecting to login when it is empty,
 * or is handed one.
 */
using Microsoft.Maui.Devices.Sensors;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Exceptions;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Models.Exceptions;
using static Ralsanex.CalvaVel.App.Models.HardwareInfo;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Ralsanex.CalvaVel.App.Services.WavelenghtsService;
using Microsoft.Extensions.Configuration;
using Polly;
using Polly.CircuitBreaker;
using Polly.Timeout;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using StartTestButtonState = Ralsanex.CalvaVel.App.Models.Enums.StartTestButtonState;
using TestType = Ralsanex.CalvaVel.App.Models.Enums.TestType;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    /// <summary>
    /// Shell navigation copies each named query parameter into the matching property.
    /// OpticalDevicePortJson and ResultId pass their values through Uri.UnescapeDataString.
    /// RouteName is escaped again whenever it is put back into a route URL.
    /// </summary>
    [QueryProperty(nameof(RouteId), "routeid")]
    [QueryProperty(nameof(RouteName), "routename")]
    [QueryProperty(nameof(TestSetupId), "testsetupid")]
    [QueryProperty(nameof(RtuId), "rtuid")]
    [QueryProperty(nameof(ResultId), "resultid")]
    [QueryProperty(nameof(OpticalDevicePortJson), "opticalterminalport")]
    [QueryProperty(nameof(TerminalPortSupported), "terminalportsupported")]
    public class OpticalTerminalPortDetailsViewModel : TestViewModel
    {
        /// <summary>
        /// The <see cref="StartTestEventHandler"/> event.
        /// </summary>
        public EventHandler StartTestEventHandler;

        /// <summary>
        /// The preferences service.
        /// </summary>
        private readonly IPreferences _preferences;

        /// <summary>
        /// The wavelength service.
        /// </summary>
        private readonly IWavelengthsService wavelengthsService;

        /// <summary>
        /// The messenger service.
        /// </summary>
        private readonly IMessenger _messenger;

        /// <summary>
        /// Indicates if the radio button list for selecting the type of pon test (iOlm or iCheck) has been provided.
        /// </summary>
        private bool setDefaultTestType;

        /// <summary>
        /// Determines if the route is applicable in iCheck mode
        /// </summary>
        private bool isPonOpticalRoute;

        /// <summary>
        /// The <see cref="OpticalTerminalPorts"/> backing field.
        /// </summary>
        private ObservableCollection<FmsOpticalDevicePort> opticalTerminalPorts;

        /// <summary>
        /// The <see cref="AddPermanentCommand"/> property.
        /// </summary>
        public Command AddPermanentCommand { get; set; }

        /// <summary>
        /// The <see cref="GoToRefreshCommand"/> property.
        /// </summary>
        public Command GoToRefreshCommand { get; set; }

        /// <summary>
        /// The <see cref="GoToGenerateToneCommand"/> property.
        /// </summary>
        public Command GoToGenerateToneCommand { get; }

        /// <summary>
        /// The <see cref="GoToLinkRouteCommand"/> property.
        /// </summary>
        public Command GoToLinkRouteCommand { get; }

        /// <summary>
        /// The <see cref="VerifyDeviceRouteCommand"/> property.
        /// </summary>
        public Command VerifyDeviceRouteCommand { get; }

        /// <summary>
        /// The <see cref="GoToPreviousTerminalDetailsCommand"/> property.
        /// </summary>
        public Command GoToPreviousTerminalDetailsCommand { get; }

        /// <summary>
        /// The <see cref="GoToNextTerminalDetailsCommand"/> property.
        /// </summary>
        public Command GoToNextTerminalDetailsCommand { get; }

        /// <summary>
        /// The <see cref="LoadDetailsCommand"/> property.
        /// </summary>
        public Command LoadDetailsCommand { get; }

        /// <summary>
        /// The <see cref="SendRenewFeederCalibrationCommand"/> property.
        /// </summary>
        public Command SendRenewFeederCalibrationCommand { get; }

        /// <summary>
        /// The <see cref="ValidateCanStartTestCommand"/> property.
        /// </summary>
        public Command ValidateCanStartTestCommand { get; }

        /// <summary>
        /// The <see cref="ResetValuesCommand"/> property.
        /// </summary>
        public Command ResetValuesCommand { get; }

        /// <summary>
        /// Gets or sets the TestType (HRD,StandardiOLM,RemoteiOLM) of the TestViewmodel.
        /// </summary>
        public override Models.Enums.TestType TestType
        {
            get { return base.TestType; }
            set
            {
                // The base class stores the value first, so the message below carries the new type
                // read back through the getter.
                base.TestType = value;
                // Broadcasts the change typed on this view model. This class listens only for the
                // OpticalRouteDetailsViewModel variant, so its own message is not handled here.
                _ = _messenger.Send(new TestTypeChangedMessage<OpticalTerminalPortDetailsViewModel>(TestType));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Route is for PonType.
        /// </summary>
        public bool IsPonOpticalRoute
        {
            get => isPonOpticalRoute;
            set
            {
                _ = SetProperty(ref isPonOpticalRoute, value);
            }
        }

        /// <summary>
        /// The <see cref="opticalTerminalNamePortNumber"/> property.
        /// </summary>
        private string opticalTerminalNamePortNumber = string.Empty;

        /// <summary>
        /// The <see cref="_resultId"/> property.
        /// </summary>
        private string _resultId = string.Empty;

        /// <summary>
        /// Wires every command to its handler and registers three messenger recipients; here only
        /// preferences is checked for null. Commands that read RouteName, RouteId or
        /// OpticalDevicePort evaluate them when they execute, after the query parameters have been
        /// applied.
        /// </summary>
        public OpticalTerminalPortDetailsViewModel(IAuthenticationService authenticationService,
                                           IFmsApiService fmsApiService,
                                           IGeolocation geolocationService,
                                           IConnectivityService connectivityService,
                                           IRoutingService routingService,
                                           IDiagnosticsService diagnosticsService,
                                           INotificationService notificationService,
                                           IConfiguration configuration,
                                           IPreferences preferences,
                                           IWavelengthsService wavelengths,
                                           IMessenger messenger)
                                           : base(authenticationService,
                                                  fmsApiService,
                                                  geolocationService,
                                                  connectivityService,
                                                  diagnosticsService,
                                                  notificationService,
                                                  configuration,
                                                  routingService,
                                                  messenger)
        {
            Title = Localization.TITLE_OPTICAL_TERMINAL_PORT;
            _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));
            wavelengthsService = wavelengths;
            _messenger = messenger;

            // Builds the refresh route by hand. Only RouteName is escaped because it is free text;
            // the ids are inserted as their string forms. OpticalDevicePort must be set before
            // this command runs, because its Id is read directly.
            GoToRefreshCommand = new Command(async () => await _routingService.GoToAsync($"refreshPeakReference?" +
                                    $"routename={Uri.EscapeDataString(RouteName)}&" +
                                    $"routeid={RouteId}&" +
                                    $"portid={OpticalDevicePort.Id}&" +
                                    $"testsetupid={TestSetupId}")
            );

            // Uses the same pattern for the tone generator, which receives the RTU id in place of
            // the test setup id.
            GoToGenerateToneCommand = new Command(async () => await _routingService.GoToAsync($"generateTone?" +
                                   $"routename={Uri.EscapeDataString(RouteName)}&" +
                                   $"routeid={RouteId}&" +
                                   $"portid={OpticalDevicePort.Id}&" +
                                   $"rtuId={RtuId}")
            );

            // GoToLinkRouteAsync also checks CanNavigate itself, so a second tap during navigation
            // returns early even before the button state is re-queried.
            GoToLinkRouteCommand = new Command(async () => await GoToLinkRouteAsync(), () => CanNavigate);
            VerifyDeviceRouteCommand = new Command(VerifyDeviceRoute);
            // The previous/next predicates compare the current port Id with the first and last
            // entries of OpticalTerminalPorts. They are re-queried after each move and in
            // ConnectivityChangeRefreshCanExecutes.
            GoToPreviousTerminalDetailsCommand = new Command(async () => await GoToPreviousTerminalDetails(), () => CanGoToPrevious);
            GoToNextTerminalDetailsCommand = new Command(async () => await GoToNextTerminalDetails(), () => CanGoToNext);
            SendRenewFeederCalibrationCommand = new Command(SendRenewFeederCalibration);
            ResetValuesCommand = new Command(ResetValues);

            // The port Id is turned into text here and is null when no port is set. CanBePermanent
            // gates the button and is recomputed after each HRD test.
            AddPermanentCommand = new Command(async () => await AddPermanentAsync(RouteId, TestSetupId, OpticalDevicePort?.Id.ToString()), () => CanBePermanent);
            // The command is enabled only while connected. StartTestAsync adds its own guards for
            // the busy flag, the button state and loading.
            StartTestCommand = new Command(
                async () => await StartTestAsync(RouteId, TestSetupId, RtuId, OpticalDevicePort?.Id.ToString(), OpticalDevicePort?.DeviceName, OpticalDevicePort?.PortNumber.ToString()),
                () => IsConnected
            );
            // Does not start a test. It raises StartTestEventHandler so an attached handler can
            // check the input first; with no subscriber, nothing happens.
            ValidateCanStartTestCommand = new Command(
                () =>
                {
                    StartTestEventHandler?.Invoke(this, new EventArgs());
                },
                () => IsConnected
            );

            // Details load first, so RouteId has been refreshed by UpdateDrawer before the feeder
            // calibration request is sent for it.
            LoadDetailsCommand = new Command(async () =>
            {
                await LoadDetailsAsync();
                _ = _messenger.Send(new LoadFeederCalibrationMessage<OpticalTerminalPortDetailsViewModel>(RouteId));
            });

            // Reloads the port whenever another view model publishes an updated one. Errors are
            // tracked instead of thrown because the async lambda has no caller awaiting it.
            _messenger.Register<FmsOpticalDevicePortMessage>(this, async (r, m) =>
            {
                try
                {
                    await PortUpdatedTask(m.Value);
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "PortUpdated", nameof(Exception) } });
                }
            });
            // Feeder calibration arrives asynchronously in answer to LoadFeederCalibrationMessage.
            // StartTestAsync reads its Loss and Length for RemoteiOLM tests.
            messenger.Register<FeederCalibrationLoadedMessage>(this, (r, message) => FeederCalibration = message.Value);
            messenger.Register<TestTypeChangedMessage<OpticalRouteDetailsViewModel>>(this, (r, message) =>
            {
                // This is needed because when the user has a connection lost, the var that handles the sending message in UpdateTestType earlier does not have an internet connection and will not save the change to the user.
                if (message.Value != TestType)
                {
                    UpdateTestType(message.Value);
                    // Marking the default as set stops UpdateDrawer from later overwriting the
                    // synced type with the route-based default.
                    setDefaultTestType = true;
                }
            });
        }

        /// <summary>
        /// A method that resets the values for DisplayHrd and DisplayViewer properties.
        /// </summary>
        private void ResetValues()
        {
            // Hides both result panels without clearing TestResult.
            DisplayHrd = false;
            DisplayViewer = false;
        }

        /// <summary>
        /// A method that retrieves the last storaged wavelengths
        /// </summary>
        public void UpdateWavelengthsListConfigSelection()
        {
            // Runs only when wavelengths are loaded. Unless the stored test type is RemoteiOLM,
            // all selections are cleared first, so the last wavelength becomes the only one
            // selected. With RemoteiOLM stored, existing selections are kept and the last one is
            // added. Example: three wavelengths, the first one selected and StandardiOLM stored
            // leave only the third selected.
            if (WavelengthsList.Count != 0)
            {
                if (_preferences.Get(Localization.PREFERENCES_SELECTED_TEST_TYPE, string.Empty) != TestType.RemoteiOLM.ToString())
                {
                    foreach (Wavelength wavelength in WavelengthsList)
                    {
                        wavelength.IsSelected = false;
                    }
                }

                // IndexOf(Last()) returns the first entry equal to the last one. With distinct
                // entries this is simply Count - 1.
                int lastIndex = WavelengthsList.IndexOf(WavelengthsList.Last());
                WavelengthsList[lastIndex].IsSelected = true;

                // History is saved per RTU and read back at once, so SelectedWavelengths reflects
                // exactly what was stored for this RtuId.
                wavelengthsService.SaveWavelengthsHistory(RtuId, WavelengthsList.ToList());
                SelectedWavelengths = wavelengthsService.LoadWavelengthsHistory(RtuId, WavelengthsList);

                // Requests the feeder calibration again after the wavelength choice changed. The
                // answer returns through FeederCalibrationLoadedMessage.
                _ = _messenger.Send(new LoadFeederCalibrationMessage<OpticalTerminalPortDetailsViewModel>(RouteId));
            }
        }

        /// <summary>
        /// Stores the test type under the same preference key that both wavelength methods compare
        /// against RemoteiOLM.
        /// </summary>
        public void SaveSelectedTestType(string testType)
        {
            _preferences.Set(Localization.PREFERENCES_SELECTED_TEST_TYPE, testType);
        }

        /// <summary>
        /// Clears every wavelength selection only when the stored type is RemoteiOLM, then saves
        /// and reloads the RTU history and requests the feeder calibration. LoadDetailsAsync calls
        /// it when a RemoteiOLM test shows the automatic wavelength label.
        /// </summary>
        public void SetWavelengthConfigForRemoteIolm()
        {
            if (_preferences.Get(Localization.PREFERENCES_SELECTED_TEST_TYPE, string.Empty) == TestType.RemoteiOLM.ToString())
            {
                foreach (Wavelength wavelength in WavelengthsList)
                {
                    wavelength.IsSelected = false;
                }
            }

            wavelengthsService.SaveWavelengthsHistory(RtuId, WavelengthsList.ToList());
            SelectedWavelengths = wavelengthsService.LoadWavelengthsHistory(RtuId, WavelengthsList);
            _ = _messenger.Send(new LoadFeederCalibrationMessage<OpticalTerminalPortDetailsViewModel>(RouteId));
        }

        /// <summary>
        /// Resets the terminalports observableCollection for recomputing after a Route change
        /// </summary>
        /// <param name="port"></param>
        /// <param name="allRoutePorts"></param>
        public void SetupPort(FmsOpticalDevicePort port, List<FmsOpticalDevicePort> allRoutePorts)
        {
            // The list is replaced with a new collection, so bindings see a property change.
            // Clearing the old collection first also notifies anything still bound to that
            // instance. The display name is rebuilt only for a non-null port; otherwise the
            // previous name stays.
            OpticalDevicePort = port;
            OpticalTerminalPorts?.Clear();
            OpticalTerminalPorts = new ObservableCollection<FmsOpticalDevicePort>(allRoutePorts);
            if (OpticalDevicePort != null)
            {
                OpticalTerminalNamePortNumber = $"{OpticalDevicePort.DeviceName}-{OpticalDevicePort.PortNumber}";
            }
        }

        /// <summary>
        /// The port handed in by navigation as JSON ("opticalterminalport").
        /// </summary>
        public string OpticalDevicePortJson
        {
            // Write-only. The query value is unescaped and then deserialized with Newtonsoft.Json
            // into the current port. The display name is not updated here; LoadDetailsAsync
            // rebuilds it.
            set => OpticalDevicePort = Newtonsoft.Json.JsonConvert.DeserializeObject<FmsOpticalDevicePort>(Uri.UnescapeDataString(value));
        }

        /// <summary>
        /// Gets or sets the route related to the terminal being checked.
        /// </summary>
        public ObservableCollection<FmsOpticalDevicePort> OpticalTerminalPorts
        {
            get { return opticalTerminalPorts; }
            set { _ = SetProperty(ref opticalTerminalPorts, value); }
        }

        /// <summary>
        /// The <see cref="opticaldevicePort"/> property.
        /// </summary>
        private FmsOpticalDevicePort opticaldevicePort;

        /// <summary>
        /// Gets or sets the optical device.
        /// </summary>
        public FmsOpticalDevicePort OpticalDevicePort
        {
            get { return opticaldevicePort; }
            set
            {
                _ = SetProperty(ref opticaldevicePort, value);
            }
        }

        /// <summary>
        /// Gets or sets the Optical Terminal name and port number.
        /// </summary>
        public string OpticalTerminalNamePortNumber
        {
            get { return opticalTerminalNamePortNumber; }
            // Values are unescaped on assignment, so a query-style value such as "OT%201-4" is
            // stored as "OT 1-4". Text without percent escapes passes through unchanged.
            set { _ = SetProperty(ref opticalTerminalNamePortNumber, Uri.UnescapeDataString(value)); }
        }

        /// <summary>
        /// Gets or sets the result identifier. This value is received through the query parameters sent on the call of this page.
        ///
        /// In some situations, the result identifier is used to view the test result associated with this result id.
        /// </summary>
        public string ResultId
        {
            get => _resultId;
            set
            {
                // Unescaped like the name. LoadDetailsAsync uses this value only when no port was
                // handed in.
                _ = SetProperty(ref _resultId, Uri.UnescapeDataString(value));
            }
        }

        /// <summary>
        /// The <see cref="displayPanelLinkToRoute"/> property.
        /// </summary>
        private bool displayPanelLinkToRoute;

        /// <summary>
        /// Gets or sets a value indicating if should be displayed the panel to link route.
        /// </summary>
        public bool DisplayPanelLinkToRoute
        {
            get { return displayPanelLinkToRoute; }
            set
            {
                _ = SetProperty(ref displayPanelLinkToRoute, value);
            }
        }

        /// <summary>
        /// The <see cref="_terminalPortSupported"/> property.
        /// </summary>
        private bool _terminalPortSupported = false;
        /// <summary>
        /// Gets or sets a value indicating if the current route has series connfiguration.
        /// </summary>
        public bool TerminalPortSupported
        {
            get { return _terminalPortSupported; }
            set
            {
                _ = SetProperty(ref _terminalPortSupported, value);
            }
        }

        /// <summary>
        /// Refetches the port using only the DeviceId and Id of the incoming message. It then
        /// attaches the last result summary for the current RouteId and re-evaluates the route link
        /// state.
        /// </summary>
        public async Task PortUpdatedTask(FmsOpticalDevicePort port)
        {
            // Retrieve the authentication token.
            var token = await _authenticationService.GetAccessToken();
            if (string.IsNullOrEmpty(token))
            {
                await _routingService.RedirectToLogin();
                return;
            }
            OpticalDevicePort = await _fmsApiService.GetOpticalDevicePortAsync(token, port.DeviceId, port.Id);
            OpticalDevicePort.LastTestResultSummary = await _fmsApiService.GetLastTestResultSummaryAsync(token, RouteId, port.Id.ToString());

            VerifyDeviceRoute();
        }

        /// <summary>
        /// Verify if the route is linked.
        /// </summary>
        public void VerifyDeviceRoute()
        {
            // Resets to the enabled state first. The start button is disabled and the link panel
            // shown only when the port has a Routes list that is empty. A null port or null Routes
            // makes the comparison null != 0, so the button stays Normal.
            DisplayPanelLinkToRoute = false;
            CurrentStartTestButtonState = StartTestButtonState.Normal;

            if (OpticalDevicePort?.Routes?.Count == 0)
            {
                CurrentStartTestButtonState = StartTestButtonState.Disabled;
                DisplayPanelLinkToRoute = true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the previous port button should be disabled.
        /// </summary>
        public bool CanGoToPrevious => OpticalTerminalPorts?.First()?.Id != OpticalDevicePort?.Id;

        /// <summary>
        /// Go to the previous terminal port.
        /// </summary>
        /// <returns>A <see cref="Task"/> that represents the asynchronous operation.</returns>
        private async Task GoToPreviousTerminalDetails()
        {
            // Finds the current port by Id. The CanGoToPrevious check keeps index 0 from reaching
            // i - 1, because at the first entry the Ids are equal and the property is false.
            // Example: with ports A, B, C and B current, i = 1 matches and A becomes current.
            for (int i = 0; i < OpticalTerminalPorts.Count; i++)
            {
                if (CanGoToPrevious && OpticalDevicePort.Id == OpticalTerminalPorts[i].Id)
                {
                    // Clears errors and the test type chooser left from the previous port before
                    // switching.
                    this.RemoveErrorMessageAndHideErrorPanel();

                    if (DisplayTestTypeSelection)
                    {
                        DisplayTestTypeSelection = false;
                    }

                    FmsOpticalDevicePort port = OpticalTerminalPorts[i - 1];

                    OpticalDevicePort = port;
                    OpticalTerminalNamePortNumber = $"{port.DeviceName}-{port.PortNumber}";

                    // Both buttons are re-queried because one move can change both ends; for
                    // example, leaving the last port enables Next again.
                    GoToNextTerminalDetailsCommand.ChangeCanExecute();
                    GoToPreviousTerminalDetailsCommand.ChangeCanExecute();

                    // LoadDetailsAsync resets the start button to Normal and replaces the port's
                    // Routes, so VerifyDeviceRoute must run afterwards to re-disable it when no
                    // route is linked.
                    await LoadDetailsAsync();

                    VerifyDeviceRoute();

                    break;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the next port button should be disabled.
        /// </summary>
        public bool CanGoToNext => OpticalTerminalPorts?.Last()?.Id != OpticalDevicePort?.Id;

        /// <summary>
        /// Go to the next terminal port.
        /// </summary>
        /// <returns>A <see cref="Task"/> that represents the asynchronous operation.</returns>
        private async Task GoToNextTerminalDetails()
        {
            // Stops one short of the end because the last port has no successor. The display name
            // is not set here because LoadDetailsAsync rebuilds it for any non-null port.
            for (int i = 0; i < OpticalTerminalPorts.Count - 1; i++)
            {
                if (CanGoToNext && OpticalDevicePort.Id == OpticalTerminalPorts[i].Id)
                {
                    this.RemoveErrorMessageAndHideErrorPanel();

                    if (DisplayTestTypeSelection)
                    {
                        DisplayTestTypeSelection = false;
                    }

                    FmsOpticalDevicePort port = OpticalTerminalPorts[i + 1];

                    OpticalDevicePort = port;

                    GoToNextTerminalDetailsCommand.ChangeCanExecute();
                    GoToPreviousTerminalDetailsCommand.ChangeCanExecute();

                    await LoadDetailsAsync();

                    VerifyDeviceRoute();

                    // This break is needed: the new port sits at i + 1, so the next iteration
                    // would match it and advance a second time.
                    break;
                }
            }
        }

        /// <summary>
        /// Update information in hamburger menu drawer.
        /// </summary>
        /// <param name="routeId">The route identifier.</param>
        private async Task UpdateDrawer(string routeId)
        {
            // Retrieve the authentication token.
            string token = await _authenticationService.GetAccessToken();
            if (string.IsNullOrEmpty(token))
            {
                await _routingService.RedirectToLogin();
                return;
            }
            // A null route leaves the name, id and test type untouched.
            FmsOpticalRoute route = await _fmsApiService.GetOpticalRouteAsync(token, routeId);
            if (route == null)
            {
                return;
            }

            this.RouteName = route.Name;
            // RouteId takes the id returned by the API, which LoadDetailsCommand then uses for the
            // feeder calibration request.
            this.RouteId = route.Id.ToString();
            IsPonOpticalRoute = route.IsPonType();

            // The default is chosen only once per view model: PON routes get HRD and other routes
            // get StandardiOLM. After an earlier default or a sync from the route details view,
            // later loads keep the current type.
            if (!setDefaultTestType)
            {
                TestType testType;
                if (isPonOpticalRoute)
                {
                    testType = TestType.HRD;
                }
                else
                {
                    testType = TestType.StandardiOLM;
                };

                UpdateTestType(testType);
                setDefaultTestType = true;
            }
        }

        /// <summary>
        /// Go to route link screen.
        /// </summary>
        public async Task GoToLinkRouteAsync()
        {
            if (!this.CanNavigate)
            {
                return;
            }
            // CanNavigate acts as a re-entry guard. It is cleared for the navigation and restored
            // afterwards, so a double tap opens the link screen once.
            this.CanNavigate = false;

            // The link screen receives the port as a one-element list object under the
            // opticaldeviceportsjson key, not as serialized text.
            await _routingService.GoToAsync("opticalRouteLink", new Dictionary<string, object> { { "opticaldeviceportsjson", new List<FmsOpticalDevicePort>() { this.OpticalDevicePort } } });

            this.CanNavigate = true;
        }

        /// <summary>
        /// Load the details of the selected terminal.
        /// </summary>
        /// <returns>A <see cref="Task"/> that represents the asynchronous operation.</returns>
        private async Task LoadDetailsAsync()
        {
            // StartTestAsync checks this loading flag. The per-port state is reset before any
            // request so that no stale result shows while the new one is fetched.
            this.TestResultLoading = true;

            this.InitializeOpticalPortState();

            // Hide panel, wait for test response.
            this.DisplayViewer = false;
            this.DisplayHrd = false;

            try
            {
                // Retrieve the authentication token.
                string authToken = await _authenticationService.GetAccessToken();
                // An empty token returns early, but the finally block still clears the loading and
                // running flags.
                if (string.IsNullOrEmpty(authToken))
                {
                    await _routingService.RedirectToLogin();
                    return;
                }

                // The test configuration loads first. The wavelength list is then fetched for the
                // current connectivity and RTU before the stored selection is applied to it.
                await LoadTestConfigAsync(authToken);
                WavelengthsList = await wavelengthsService.GetWavelengthsList(IsConnected, RtuId);
                SelectedWavelengths = wavelengthsService.LoadWavelengthsHistory(RtuId, WavelengthsList);

                // Only a RemoteiOLM test showing the automatic label has its stored selection
                // cleared through SetWavelengthConfigForRemoteIolm.
                if (this.TestType == TestType.RemoteiOLM && SelectedWavelengths.Equals(@Localization.LABEL_AUTOMATIC))
                {
                    SetWavelengthConfigForRemoteIolm();
                }

                if (OpticalDevicePort != null)
                {
                    // The port is fetched again so its linked routes are current. The first linked
                    // route id drives the result query and the drawer; with no routes, routeId
                    // stays empty.
                    FmsOpticalDevicePort port = await _fmsApiService.GetOpticalDevicePortAsync(authToken, OpticalDevicePort.DeviceId, OpticalDevicePort.Id);

                    string routeId = string.Empty;

                    if (port != null)
                    {
                        this.OpticalDevicePort.Routes = port.Routes;
                        routeId = port.Routes?.Count > 0 ? port.Routes.First().ToString() : string.Empty;
                    }

                    // A missing device name is looked up from the device. If that lookup returns
                    // null, the label shows only the dash and the port number, for example "-3".
                    if (string.IsNullOrEmpty(OpticalDevicePort.DeviceName))
                    {
                        var opticalDevice = await _fmsApiService.GetOpticalDeviceAsync(authToken, OpticalDevicePort.DeviceId.ToString());
                        OpticalDevicePort.DeviceName = opticalDevice?.Name;
                    }
                    OpticalTerminalNamePortNumber = $"{OpticalDevicePort.DeviceName}-{OpticalDevicePort.PortNumber}";
                    TestResult = await _fmsApiService.GetLastTestResultAsync(authToken, routeId, OpticalDevicePort.Id.ToString(), null);

                    // UpdateDrawer runs after the result is loaded and may set the default test
                    // type for later tests.
                    await UpdateDrawer(routeId);
                }
                else
                {
                    // Without a port, the page shows a stored result looked up by the ResultId
                    // query parameter.
                    TestResult = await _fmsApiService.GetTestResultAsync(authToken, ResultId);
                }

                if (TestResult is HrdTestResult hrd)
                {
                    // With terminal ports supported, the HRD result is narrowed in place to this
                    // port's measurements, comparing the port Id as text. The matches are copied
                    // first because the same collection is cleared and then refilled.
                    if(TerminalPortSupported)
                    {
                        // Make the HRD plot per port
                        var list = hrd.HrdMeasurements.Where(x => x.PortId == OpticalDevicePort.Id.ToString()).ToList();
                        hrd.HrdMeasurements.Clear();
                        foreach (var hrdMeasurement in list)
                        {
                            hrd.HrdMeasurements.Add(hrdMeasurement);
                        }
                    }

                    // The persistence type decides Permanent. The conflict flag is kept, but on
                    // load the conflict message stays hidden, unlike after a fresh test.
                    this.Permanent = hrd.HrdPersistenceType == HrdPersistenceType.Permanent;

                    this.DisplayViewer = false;
                    this.DisplayHrd = true;
                    this.InConflict = hrd.HasConflicts;
                    this.ShowInConflictMessage = false;
                    DisplayTestInfo(hrd);
                }
                else if (TestResult is IolmTestResult)
                {
                    // iOLM results use the viewer in place of the HRD plot; any other result type
                    // leaves both panels hidden.
                    this.DisplayHrd = false;
                    this.DisplayViewer = true;
                }
            }
            catch (Exception ex)
            {
                // Load errors are tracked and shown to the user. The page keeps the
                // cleared state that InitializeOpticalPortState set up.
                _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "LoadDetails", nameof(Exception) } });
                _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error, 10);
            }
            finally
            {
                // Runs on every exit, including the login redirect, so the flags raised at the
                // start are cleared.
                this.TestResultLoading = false;
                this.TestRunning = false;
            }
        }

        /// <summary>
        /// Initialize the Optical Port state before loading results.
        /// </summary>
        private void InitializeOpticalPortState()
        {
            // Resets the result, messages and monitoring and conflict flags, and sets TestRunning
            // so the page shows progress. CanBePermanent starts true and the start button returns
            // to Normal, which VerifyDeviceRoute may reverse later.
            TestResult = null;
            TestRunning = true;
            NoTestResultMessage = string.Empty;
            IsDisplayNoTestResultMessage = false;
            IsDisplayTestResult = false;
            DisplayRecordForMonitoring = false;
            CurrentStartTestButtonState = StartTestButtonState.Normal;
            Permanent = false;
            CanBePermanent = true;
            InConflict = false;
            ShowInConflictMessage = false;
        }

        /// <summary>
        /// A method to start the HRD tests.
        /// </summary>
        /// <param name="routeId">The route identifier.</param>
        /// <param name="setupId">The setup identifier.</param>
        /// <param name="rtuId">The RTU identifier.</param>
        /// <param name="portId">The port identifier.</param>
        public async Task StartTestAsync(string routeId, string setupId, string rtuId = null, string portId = null, string opticalTerminalName = null, string portNumber = null)
        {
            // Ignores the call while another operation runs, while the start button is Disabled or
            // Started, or while details load. The command itself checks only connectivity.
            if (this.IsBusy || CurrentStartTestButtonState != StartTestButtonState.Normal || this.TestResultLoading)
            {
                return;
            }

            // Busy and Started are set before any await, so a second tap during the location
            // lookup is rejected.
            this.IsBusy = true;
            TestRunning = true;

            // Set method state.
            CurrentStartTestButtonState = StartTestButtonState.Started;
            TestResult = null;
            NoTestResultMessage = string.Empty;
            IsDisplayNoTestResultMessage = false;
            Permanent = false;
            DisplayRecordForMonitoring = false;
            DisplayViewer = false;
            DisplayHrd = false;
            ShowInConflictMessage = false;

            // Make sure the location is available.
            Location location = await GetLocationAsync();

            // Cancel pending tests if there are any.
            this.TryCancelTestCancellationTokenSource();

            // Create a test cancellation token source for a delayed cancellation.
            int timeout = TestType switch
            {
                TestType.HRD => _configuration.HrdTestTimeoutSeconds,
                TestType.RemoteiOLM => _configuration.RemoteIolmTestTimeoutSeconds,
                _ => _configuration.DefaultTestTimeoutSeconds
            };

            // Each test type has its own timeout in seconds, converted here to milliseconds; a
            // 90-second setting cancels the token after 90000 ms. The source is disposed when the
            // block ends.
            using (TestCancellationTokenSource = new CancellationTokenSource(timeout * 1000))
            {
                try
                {
                    // Retrieve the authentication token.
                    string authToken = await _authenticationService.GetAccessToken();
                    if (string.IsNullOrEmpty(authToken))
                    {
                        await _routingService.RedirectToLogin();
                        return;
                    }

                    //Populate measure identifiers to send it on test request
                    var identifiers = await GetIdentifiers();

                    // Identifiers are added only when non-empty, and the route name is shortened
                    // by GetTruncatedName.
                    if (!string.IsNullOrEmpty(RouteName))
                    {
                        identifiers.Add("OpticalRouteName", GetTruncatedName(RouteName));
                    }

                    if (!string.IsNullOrEmpty(opticalTerminalName))
                    {
                        identifiers.Add("OpticalTerminal", opticalTerminalName);
                    }

                    if (!string.IsNullOrEmpty(portNumber))
                    {
                        identifiers.Add("PortNumber", portNumber);
                    }

                    if (this.TestType == TestType.HRD)
                    {
                        // The HRD call gets the timed token. Its conflicts decide whether the
                        // conflict message shows at once.
                        var result = await _fmsApiService.TestHrdAsync(authToken, routeId, portId, setupId, identifiers, location, TestCancellationTokenSource.Token);

                        this.InConflict = result.HasConflicts;
                        this.ShowInConflictMessage = InConflict;
                        this.Permanent = result?.HrdPersistenceType == HrdPersistenceType.Permanent;
                        // Monitoring and permanence are offered only when terminal ports are
                        // supported. Monitoring then needs a non-permanent result with
                        // measurements, and Add Permanent also needs no conflict. Example:
                        // supported, not permanent, no conflict and two measurements make both
                        // true; any conflict makes CanBePermanent false.
                        this.DisplayRecordForMonitoring = TerminalPortSupported ? !Permanent && result.HrdMeasurements.Any() : false;
                        this.CanBePermanent = TerminalPortSupported ? !InConflict && !Permanent && result.HrdMeasurements.Any() : false;

                        // Re-queries the Add Permanent button because CanBePermanent just changed.
                        AddPermanentCommand?.ChangeCanExecute();

                        DisplayTestInfo(result);
                        this.TestResult = result;
                        this.DisplayHrd = true;
                    }
                    else
                    {

                        // A RemoteiOLM test needs both feeder loss and length. Without them, a
                        // toast is shown and the method returns, and the finally block restores
                        // the button.
                        if (TestType == TestType.RemoteiOLM && (FeederCalibration.Loss is null || FeederCalibration.Length is null))
                        {
                            _notificationService.DisplayToast(Localization.LABEL_FEEDER_CALIBRATION_MISSING, ToastMessageType.Error, 10);
                            return;
                        }

                        //Find the selected test configuration
                        var testConfig = TestConfigList.FirstOrDefault(x => x.Id.ToString() == TestConfigId);

                        // RemoteiOLM runs only when the feeder calibration has both loss and
                        // length. For any type that is not listed, TestResult keeps
                        // the null it was given above while the viewer is still shown.
                        this.TestResult = TestType switch
                        {
                            TestType.RemoteiOLM when FeederCalibration.Loss is not null && FeederCalibration.Length is not null =>
                                await _fmsApiService.RemoteCableIolmTestAsync(authToken, routeId, portId, rtuId, setupId, FeederCalibration.NumericLoss, FeederCalibration.NumericLength, identifiers, location, TestCancellationTokenSource.Token, testConfig, WavelengthsList),

                            TestType.StandardiOLM =>
                                await _fmsApiService.StandardIolmTestAsync(authToken, routeId, portId, rtuId, setupId, identifiers, location, TestCancellationTokenSource.Token, testConfig, WavelengthsList),

                            TestType.FastRTU =>
                                await _fmsApiService.RtuConnectionTestAsync(authToken, routeId, portId, rtuId, setupId, identifiers, location, TestCancellationTokenSource.Token, testConfig, WavelengthsList),

                            _ => this.TestResult
                        };

                        this.DisplayViewer = true;
                    }

                    // Sent only when this point is reached; the RemoteiOLM early return and every
                    // caught failure skip it.
                    _ = _messenger.Send(new TestCompletedMessage("testdone"));
                }
                catch (ConcurrencyException)
                {
                    // A concurrency conflict is reported with the bad gateway message and is not
                    // tracked.
                    _notificationService.DisplayToast(@Localization.EXCEPTION_502_BAD_GATEWAY_MSG, ToastMessageType.Error, 10);
                }
                catch (ResponseApiErrorException ex)
                {
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "StartTestAsync", nameof(Exception) } });
                    // API errors put the measurement error key and text on the page in place of a
                    // toast.
                    this.MeasurementErrorMessageKey = ex.MeasurementError?.ErrorMessageKey;
                    this.MeasurementErrorMessage = ex.MeasurementError?.ErrorMessage;
                    this.DisplayMeasurementError = true;
                }
                catch (TaskCanceledException)
                {
                    // TaskCanceledException derives from OperationCanceledException, so it must be
                    // caught first to show the canceled-test toast. Other cancellations are
                    // swallowed silently by the next clause.
                    _notificationService.DisplayToast(Localization.ERR_START_TEST_TASK_CANCELED, ToastMessageType.Error, 10);
                }
                catch (OperationCanceledException)
                {

                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "StartTestAsync", nameof(Exception) } });
                    _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error, 10);
                }
                finally
                {
                    // Clears the busy and running flags and returns the button to Normal on every
                    // path, including the early returns.
                    this.IsBusy = false;
                    TestRunning = false;
                    CurrentStartTestButtonState = StartTestButtonState.Normal;
                }
            }
        }

        /// <summary>
        /// A method to do the Add permanent HRD tests.
        /// </summary>
        /// <param name="routeId">The route identifier.</param>
        /// <param name="setupId">The setup identifier.</param>
        /// <param name="portId">The port identifier.</param>
        public async Task AddPermanentAsync(string routeId, string setupId, string portId)
        {
            // Guarded only by IsBusy here. The command's CanBePermanent predicate keeps it from
            // being offered after an install.
            if (this.IsBusy)
            {
                return;
            }
            this.IsBusy = true;
            TestRunning = true;
            // The HRD panel is hidden during the request and shown again in finally whatever the
            // outcome.
            this.DisplayHrd = false;

            // Uses the HRD timeout, since the install concerns an HRD measurement.
            using (TestCancellationTokenSource = new CancellationTokenSource(_configuration.HrdTestTimeoutSeconds * 1000))
            {
                try
                {
                    // Retrieve the authentication token.
                    string authToken = await _authenticationService.GetAccessToken();
                    if (string.IsNullOrEmpty(authToken))
                    {
                        await _routingService.RedirectToLogin();
                        return;
                    }

                    //Populate measure identifiers
                    var identifiers = await GetIdentifiers();

                    if (!string.IsNullOrEmpty(RouteName))
                    {
                        identifiers.Add("OpticalRouteName", GetTruncatedName(RouteName));
                    }

                    await _fmsApiService.InstallHrdAsync(authToken, routeId, portId, setupId, identifiers, TestCancellationTokenSource.Token);

                    // On success, no further install or monitoring is offered. The start button is
                    // Disabled until a details reload resets it to Normal.
                    this.Permanent = true;
                    this.CanBePermanent = false;
                    this.DisplayRecordForMonitoring = false;
                    CurrentStartTestButtonState = StartTestButtonState.Disabled;
                }
                catch (ConcurrencyException)
                {
                    _notificationService.DisplayToast(@Localization.EXCEPTION_502_BAD_GATEWAY_MSG, ToastMessageType.Error, 10);
                }
                catch (ResponseApiErrorException ex)
                {
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "StartTestAsync", nameof(Exception) } });
                    this.MeasurementErrorMessageKey = ex.MeasurementError?.ErrorMessageKey;
                    this.MeasurementErrorMessage = ex.MeasurementError?.ErrorMessage;
                    this.DisplayMeasurementError = true;
                }
                catch (TaskCanceledException)
                {
                    _notificationService.DisplayToast(Localization.ERR_START_TEST_TASK_CANCELED, ToastMessageType.Error, 10);
                }
                catch (OperationCanceledException)
                {

                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "StartTestAsync", nameof(Exception) } });
                    _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error, 10);
                }
                finally
                {
                    TestRunning = false;
                    this.DisplayHrd = true;
                    this.IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds TestConfigList from the API and reconciles the stored configuration with it.
        /// With no stored name, the default entry is chosen; otherwise the stored id must still be
        /// in the list. A match is written back to preferences, while a null list or no match
        /// clears both preferences and properties. Example: a stored id of 7 that is absent from
        /// the list leaves everything empty.
        /// </summary>
        private async Task LoadTestConfigAsync(string token)
        {
            TestConfigDetail testConfiguration = null;

            var list = await _fmsApiService.GetTestConfigAsync(token);
            if (list is not null)
            {
                this.TestConfigList.Clear();
                foreach (var configuration in list)
                {
                    this.TestConfigList.Add(configuration);
                }
                // The stored name decides the branch; the stored id is used only for matching in
                // the second branch.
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
                    // Matching is by Id text, so a renamed configuration gets its stored name
                    // refreshed.
                    testConfiguration = TestConfigList.FirstOrDefault(x => x.Id.ToString() == TestConfigId);
                    if (testConfiguration != null)
                    {
                        _preferences.Set(Localization.TEST_CONFIG, testConfiguration.Name);
                        _preferences.Set(Localization.TEST_CONFIG_ID, testConfiguration.Id.ToString());
                        TestConfig = testConfiguration.Name;
                        TestConfigId = testConfiguration.Id.ToString();
                    }
                }
            }

            if (list == null || testConfiguration == null)
            {
                _preferences.Set(Localization.TEST_CONFIG, string.Empty);
                _preferences.Set(Localization.TEST_CONFIG_ID, string.Empty);
                TestConfig = string.Empty;
                TestConfigId = string.Empty;
            }
            // SelectedTestConfig mirrors TestConfig after reconciliation, and is empty when
            // nothing matched.
            SelectedTestConfig = TestConfig;
        }

        /// <summary>
        /// Method to get the Test Configuration on preferences
        /// </summary>
        public void GetTestConfiguration()
        {
            // Reads the stored selection without calling the API or checking it against
            // TestConfigList.
            TestConfig = _preferences.Get(Localization.TEST_CONFIG, string.Empty);
            TestConfigId = _preferences.Get(Localization.TEST_CONFIG_ID, string.Empty);
            SelectedTestConfig = TestConfig;
        }

        /// <summary>
        /// Method to renew the Feeder Cable IOLM Expiration timer
        /// </summary>
        private void SendRenewFeederCalibration()
        {
            // Only broadcasts the message; the recipients registered for it handle the expiration
            // timer.
            _ = _messenger.Send(new RenewFeederCalibrationMessage<OpticalTerminalPortDetailsViewModel>("renewfeedercalibrationexpiration"));
        }

        /// <summary>
        /// Notifies commands that their CanExecute state might have changed.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            // Re-queries CanExecute on the listed commands so their IsConnected, CanNavigate,
            // CanBePermanent and port-position predicates are evaluated again.
            StartTestCommand.ChangeCanExecute();
            ValidateCanStartTestCommand.ChangeCanExecute();
            AddPermanentCommand.ChangeCanExecute();
            GoToLinkRouteCommand.ChangeCanExecute();
            GoToPreviousTerminalDetailsCommand.ChangeCanExecute();
            GoToNextTerminalDetailsCommand.ChangeCanExecute();
            ResetValuesCommand.ChangeCanExecute();
        }
    }
}
