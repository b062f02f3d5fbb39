/*
 * Holds the shared state and behaviour of a fibre-test screen: navigation identifiers, the chosen
 * test type and which selection panels it shows, the test-result and measurement-error display,
 * and cancellation of a running test and its location lookup. Query values arrive through the
 * RouteName, RouteId, PortId, TestSetupId and RtuId setters, which unescape them. The navigation
 * methods pass the route, setup and RTU values on in the query of each configuration page.
 * UpdateTestType decides which of those pages can be opened, and CanNavigate, from the base class,
 * stops a second navigation while one is pending. CancelTest stops the location request and the
 * test run only while TestRunning is true.
 */
using Ralsanex.CalvaVel.App.Configuration;
using Ralsanex.CalvaVel.App.Constants;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using static Ralsanex.CalvaVel.App.Models.HardwareInfo;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices.Sensors;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Configuration;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Ralsanex.CalvaVel.App.Services.RoutingService;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    /// <summary>
    /// Base for test view models; members are protected or virtual so subclasses can read the
    /// services and override RouteId, PortId, TestType and DisplayTestInfo.
    /// </summary>
    public class TestViewModel : BaseViewModel
    {
        protected readonly IFmsApiService _fmsApiService;
        protected readonly IAuthenticationService _authenticationService;
        protected readonly IGeolocation _geolocationService;
        protected readonly INotificationService _notificationService;
        protected readonly IDiagnosticsService _diagnosticsService;
        /// <summary>
        /// Inside this class and its subclasses the simple name WeakReferenceMessenger resolves to
        /// this field, which holds the injected IMessenger, rather than to the toolkit type of the
        /// same name.
        /// </summary>
        protected readonly IMessenger WeakReferenceMessenger;

        /// <summary>The same messenger, under the names the derived view models use.</summary>
        protected IMessenger _messenger => WeakReferenceMessenger;
        protected IMessenger Messenger => WeakReferenceMessenger;
        protected readonly AppConfiguration _configuration;
        protected readonly IRoutingService _routingService;
        /// <summary>
        /// Replaced on every GetLocationAsync call and disposed when that call ends, so the field
        /// can still point at a disposed source afterwards.
        /// </summary>
        private CancellationTokenSource locationCancellationTokenSource;
        private bool displayNameInResultControl;

        /// <summary>
        /// This class only cancels this source; it never creates or disposes it, so whoever starts
        /// a test must assign it.
        /// </summary>
        public CancellationTokenSource TestCancellationTokenSource { get; set; }
        public Command StartTestCommand { get; set; }
        public Command CancelTestCommand { get; set; }
        public Command UpdateTestTypeCommand { get; }
        public Command GoToFeederCalibrationCommand { get; }
        public Command DisplayTestTypeSelectionCommand { get; }
        public Command DisplayTestConfigSelectionCommand { get; }
        public Command DisplayWavelengthConfigSelectionCommand { get; }
        public Command CloseMeasurementErrorMessageCommand { get; }

        private string routeName = string.Empty;
        public string RouteName
        {
            get => routeName;
            set
            {
                // Values come URL-escaped from the navigation query, so "Main%20Route" is stored
                // as "Main Route"; Uri.UnescapeDataString throws on null, so null must not be
                // assigned.
                _ = SetProperty(ref routeName, Uri.UnescapeDataString(value));
            }
        }

        private string routeId = string.Empty;
        public virtual string RouteId
        {
            get => routeId;
            set
            {
                _ = SetProperty(ref routeId, Uri.UnescapeDataString(value));
            }
        }

        private string portId = string.Empty;
        public virtual string PortId
        {
            get => portId;
            set
            {
                _ = SetProperty(ref portId, Uri.UnescapeDataString(value));
            }
        }

        public bool DisplayNameInResultControl
        {
            get => displayNameInResultControl;
            set => SetProperty(ref displayNameInResultControl, value);
        }

        private StartTestButtonState currentStartTestButtonState = StartTestButtonState.Normal;
        public StartTestButtonState CurrentStartTestButtonState
        {
            get => currentStartTestButtonState;
            set => SetProperty(ref currentStartTestButtonState, value);
        }

        private bool testRunning = false;
        public bool TestRunning
        {
            get => testRunning;
            set => SetProperty(ref testRunning, value);
        }

        private bool testResultLoading = false;
        public bool TestResultLoading
        {
            get => testResultLoading;
            set => SetProperty(ref testResultLoading, value);
        }

        /// <summary>
        /// Returns a one-entry map whose "Operator" value is the signed-in user's name shortened by
        /// GetTruncatedName; when no user info is returned the value is null.
        /// </summary>
        protected async Task<Dictionary<string, string>> GetIdentifiers()
        {
            UserInfo user = await _authenticationService.GetUserInfo();

            return new Dictionary<string, string> { { "Operator", GetTruncatedName(user?.Name) } };
        }

        /// <summary>
        /// The default StandardiOLM matches the all-false defaults of the four panel flags, which
        /// is the same state UpdateTestType(StandardiOLM) would set.
        /// </summary>
        private TestType testType = TestType.StandardiOLM;
        public virtual TestType TestType
        {
            get => testType;
            set => SetProperty(ref testType, value);
        }

        private string testConfig = string.Empty;
        public string TestConfig
        {
            get => testConfig;
            set => SetProperty(ref testConfig, value);
        }

        private string testConfigId = string.Empty;
        public string TestConfigId
        {
            get => testConfigId;
            set => SetProperty(ref testConfigId, value);
        }

        private string selectedTestConfig = string.Empty;
        public string SelectedTestConfig
        {
            get => selectedTestConfig;
            set => SetProperty(ref selectedTestConfig, value);
        }

        private ObservableCollection<TestConfigDetail> testConfigList = new();
        public ObservableCollection<TestConfigDetail> TestConfigList
        {
            get => testConfigList;
            set => SetProperty(ref testConfigList, value);
        }

        private List<Wavelength> wavelengthsList = new();
        public List<Wavelength> WavelengthsList
        {
            get => wavelengthsList;
            set => SetProperty(ref wavelengthsList, value);
        }

        private string selectedWavelengths = string.Empty;
        public string SelectedWavelengths
        {
            get => selectedWavelengths;
            set => SetProperty(ref selectedWavelengths, value);
        }

        private BaseTestResult testResult = new();
        public BaseTestResult TestResult
        {
            get => testResult;
            set => SetProperty(ref testResult, value);
        }

        private bool isDisplayTestResult;
        public bool IsDisplayTestResult
        {
            get => isDisplayTestResult;
            set => SetProperty(ref isDisplayTestResult, value);
        }

        private bool isDisplayNoTestResultMessage;
        public bool IsDisplayNoTestResultMessage
        {
            get => isDisplayNoTestResultMessage;
            set => SetProperty(ref isDisplayNoTestResultMessage, value);
        }

        private string noTestResultMessage = string.Empty;
        public string NoTestResultMessage
        {
            get => noTestResultMessage;
            set => SetProperty(ref noTestResultMessage, value);
        }

        private bool displayFeederCalibration = false;
        public bool DisplayFeederCalibration
        {
            get => displayFeederCalibration;
            set => SetProperty(ref displayFeederCalibration, value);
        }

        private bool displayTestConfigSelection = false;
        public bool DisplayTestConfigSelection
        {
            get => displayTestConfigSelection;
            set => SetProperty(ref displayTestConfigSelection, value);
        }

        private bool displayWavelengthConfigSelection = false;
        public bool DisplayWavelengthConfigSelection
        {
            get => displayWavelengthConfigSelection;
            set => SetProperty(ref displayWavelengthConfigSelection, value);
        }

        private bool displayViewer = false;
        public bool DisplayViewer
        {
            get => displayViewer;
            set => SetProperty(ref displayViewer, value);
        }

        private bool displayHrd = false;
        public bool DisplayHrd
        {
            get => displayHrd;
            set => SetProperty(ref displayHrd, value);
        }

        private string testSetupId = string.Empty;
        public string TestSetupId
        {
            get => testSetupId;
            set
            {
                _ = SetProperty(ref testSetupId, Uri.UnescapeDataString(value));
            }
        }

        private string rtuId = string.Empty;
        public string RtuId
        {
            get => rtuId;
            set
            {
                _ = SetProperty(ref rtuId, Uri.UnescapeDataString(value));
            }
        }

        private bool displayTestTypeSelection = false;
        public bool DisplayTestTypeSelection
        {
            get => displayTestTypeSelection;
            set => SetProperty(ref displayTestTypeSelection, value);
        }

        private bool displayRemoteiOLMSelectionForWavelengths = false;
        public bool DisplayRemoteiOLMSelectionForWavelengths
        {
            get => displayRemoteiOLMSelectionForWavelengths;
            set => SetProperty(ref displayRemoteiOLMSelectionForWavelengths, value);
        }

        public TestViewModel(
            IAuthenticationService authenticationService,
            IFmsApiService fmsApiService,
            IGeolocation geolocationService,
            IConnectivityService connectivityService,
            IDiagnosticsService diagnosticsService,
            INotificationService notificationService,
            IConfiguration configuration,
            IRoutingService routingService,
            IMessenger messenger) : base(connectivityService)
        {
            _fmsApiService = fmsApiService;
            _authenticationService = authenticationService;
            _geolocationService = geolocationService;
            _diagnosticsService = diagnosticsService;
            _notificationService = notificationService;
            WeakReferenceMessenger = messenger;
            // GetRequiredSection throws if the configuration has no "Settings" section, so a
            // missing section fails construction rather than a later lookup.
            _configuration = configuration.GetRequiredSection("Settings").Get<AppConfiguration>();
            _routingService = routingService;
            CancelTestCommand = new Command(CancelTest);
            // The command parameter is cast directly, so the view must bind a TestType value as
            // the CommandParameter.
            UpdateTestTypeCommand = new Command(type => UpdateTestType((TestType)type));
            CloseMeasurementErrorMessageCommand = new Command(() =>
            {
                DisplayMeasurementError = false;
            });
            // The canExecute delegates of these navigation commands read CanNavigate, the same
            // flag the target methods set and check.
            GoToFeederCalibrationCommand = new(
                execute: async () => await GoToFeederCalibrationAsync(),
                 canExecute: () => CanNavigate);
            DisplayTestTypeSelectionCommand = new Command(DisplayTestTypeSelectionPopup);
            DisplayTestConfigSelectionCommand = new(
               execute: async () => await DisplayTestConfigSelectionPage(),
                canExecute: () => CanNavigate);
            DisplayWavelengthConfigSelectionCommand = new(
               execute: async () => await DisplayWavelengthConfigSelectionPage(),
                canExecute: () => CanNavigate);
            TestConfigList = new ObservableCollection<TestConfigDetail>();
            WavelengthsList = new List<Wavelength>();
        }

        /// <summary>
        /// RemoteiOLM turns on all four panels; StandardiOLM turns all four off; any other type
        /// shows test-config and wavelength selection but hides feeder calibration and picks the
        /// standard wavelength page.
        /// </summary>
        protected void UpdateTestType(TestType type)
        {
            TestType = type;
            DisplayFeederCalibration = TestType == TestType.RemoteiOLM;
            DisplayRemoteiOLMSelectionForWavelengths = TestType == TestType.RemoteiOLM;
            DisplayTestConfigSelection = TestType != TestType.StandardiOLM;
            DisplayWavelengthConfigSelection = TestType != TestType.StandardiOLM;
        }

        private string measurementErrorMessageKey = string.Empty;
        public string MeasurementErrorMessageKey
        {
            get => measurementErrorMessageKey;
            set => SetProperty(ref measurementErrorMessageKey, value);
        }

        private string measurementErrorMessage = string.Empty;
        public string MeasurementErrorMessage
        {
            get => measurementErrorMessage;
            set => SetProperty(ref measurementErrorMessage, value);
        }

        private bool displayMeasurementError = false;
        public bool DisplayMeasurementError
        {
            get => displayMeasurementError;
            set => SetProperty(ref displayMeasurementError, value);
        }

        /// <summary>
        /// Cancels any lookup still in progress before starting a new one, then waits at most
        /// LocationTimeoutSeconds; for example 15 gives a 15000 ms token. A failure, timeout or
        /// cancel returns null, so callers must handle a missing location.
        /// </summary>
        protected async Task<Location> GetLocationAsync()
        {
            Location location = null;
            GeolocationRequest request = new(GeolocationAccuracy.Best);

            TryCancelLocationCancellationTokenSource();

            // The using statement disposes the very source it created, even when a later call has
            // already put a newer one into the field.
            using (locationCancellationTokenSource = new CancellationTokenSource(_configuration.LocationTimeoutSeconds * 1000))
            {
                try
                {
                    location = await _geolocationService.GetLocationAsync(request, locationCancellationTokenSource.Token);
                }
                catch (FeatureNotEnabledException ex)
                {
                    // Only a disabled location feature and unexpected exceptions are reported to
                    // diagnostics; a permission refusal and a cancellation (timeout or CancelTest)
                    // return null silently.
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "GetLocation", "FeatureNotEnabledException" } });
                }
                catch (PermissionException)
                {
                }
                catch (TaskCanceledException)
                {
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "GetLocation", "Exception" } });
                }
            }

            return location;
        }

        public virtual void DisplayTestInfo(HrdTestResult testResult)
        {
            // A null result shows MSG_NO_RESULT_TEST, an empty measurement list shows
            // MSG_NO_HRD_LIST, and a result with at least one measurement shows the result panel
            // with an empty message; the two visibility flags are always opposite.
            IsDisplayTestResult = testResult != null && testResult?.HrdMeasurements.Count > 0;
            IsDisplayNoTestResultMessage = !IsDisplayTestResult;
            NoTestResultMessage = testResult == null
                ? Localization.MSG_NO_RESULT_TEST
                : (testResult?.HrdMeasurements.Count == 0) ? Localization.MSG_NO_HRD_LIST
                : "";
        }

        private bool inConflict = false;
        public bool InConflict
        {
            get => inConflict;
            set => SetProperty(ref inConflict, value);
        }

        private bool showInConflictMessage = false;
        public bool ShowInConflictMessage
        {
            get => showInConflictMessage;
            set => SetProperty(ref showInConflictMessage, value);
        }

        private bool permanent = false;
        public bool Permanent
        {
            get => permanent;
            set => SetProperty(ref permanent, value);
        }

        private bool canBePermanent = true;
        public bool CanBePermanent
        {
            get => canBePermanent;
            set => SetProperty(ref canBePermanent, value);
        }

        private bool displayRecordForMonitoring = false;
        public bool DisplayRecordForMonitoring
        {
            get => displayRecordForMonitoring;
            set => SetProperty(ref displayRecordForMonitoring, value);
        }

        private FeederCalibrationResult feederCalibration = new FeederCalibrationResult();
        public FeederCalibrationResult FeederCalibration
        {
            get => feederCalibration;
            set => SetProperty(ref feederCalibration, value);
        }

        protected void DisplayTestTypeSelectionPopup() => DisplayTestTypeSelection = true;

        private async Task DisplayTestConfigSelectionPage()
        {
            // Clearing CanNavigate before awaiting makes a second tap a no-op until the routing
            // call completes.
            if (!CanNavigate) { return; }
            CanNavigate = false;
            // Only RouteName is escaped here; RouteId, TestSetupId and RtuId go into the query as
            // they are stored, and the receiving page unescapes them in its setters.
            await _routingService.GoToAsync("testConfiguration" +
            $"?routename={Uri.EscapeDataString(RouteName)}&routeid={RouteId}" +
            $"&testsetupid={TestSetupId}&rtuid={RtuId}");
            CanNavigate = true;
        }

        private async Task DisplayWavelengthConfigSelectionPage()
        {
            if (!CanNavigate) { return; }
            CanNavigate = false;
            // This flag is true only after UpdateTestType(RemoteiOLM), so remote tests open their
            // own wavelength page with the same query.
            if (DisplayRemoteiOLMSelectionForWavelengths)
            {
                await _routingService.GoToAsync("wavelengthConfigurationForRemoteiOLM" +
                $"?routename={Uri.EscapeDataString(RouteName)}&routeid={RouteId}" +
                $"&testsetupid={TestSetupId}&rtuid={RtuId}");
            }
            else
            {
                await _routingService.GoToAsync("wavelengthConfiguration" +
                $"?routename={Uri.EscapeDataString(RouteName)}&routeid={RouteId}" +
                $"&testsetupid={TestSetupId}&rtuid={RtuId}");
            }
            CanNavigate = true;
        }

        /// <summary>
        /// Uses the same CanNavigate guard and query string as the two configuration pages.
        /// </summary>
        private async Task GoToFeederCalibrationAsync()
        {
            if (!CanNavigate) { return; }
            CanNavigate = false;
            await _routingService.GoToAsync("feederCalibration" +
            $"?routename={Uri.EscapeDataString(RouteName)}&routeid={RouteId}" +
            $"&testsetupid={TestSetupId}&rtuid={RtuId}");
            CanNavigate = true;
        }

        /// <summary>
        /// The field may hold a source already disposed by GetLocationAsync's using block; Cancel
        /// on it throws ObjectDisposedException, which is ignored because there is nothing left to
        /// stop.
        /// </summary>
        private void TryCancelLocationCancellationTokenSource()
        {
            try
            {
                locationCancellationTokenSource?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// The test source is owned elsewhere and may already be disposed, so the same exception is
        /// ignored here too.
        /// </summary>
        protected void TryCancelTestCancellationTokenSource()
        {
            try
            {
                TestCancellationTokenSource?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Hides the error panel and clears both the resource key and the text, so a later error
        /// starts from empty values.
        /// </summary>
        public void RemoveErrorMessageAndHideErrorPanel()
        {
            DisplayMeasurementError = false;
            MeasurementErrorMessageKey = string.Empty;
            MeasurementErrorMessage = string.Empty;
        }

        /// <summary>
        /// Does nothing unless a test is running; otherwise it cancels the location request first
        /// and then the test's own token.
        /// </summary>
        public void CancelTest()
        {
            if (!TestRunning)
            {
                return;
            }

            TryCancelLocationCancellationTokenSource();
            TryCancelTestCancellationTokenSource();
        }

        /// <summary>
        /// Names at least maxLength long are cut to exactly maxLength characters, keeping the start
        /// and end; shorter names and null are returned unchanged.
        /// </summary>
        public string GetTruncatedName(string name)
        {
            int maxLength = Convert.ToInt32(_configuration.NumberOfCharsAllowedForDisplayLargeContent);
            string truncatedName = name;

            if (name != null && name.Length >= maxLength)
            {
                // With maxLength 20 and a 25-character name, the first 7 characters, then "...",
                // then the last 10 give 20 characters; with 21 it is 7 + 3 + 11 = 21. A maxLength
                // below 6 makes this count negative and the range throws.
                int charsToShow = maxLength / 2 - 3; // 3 chars == "..."
                string firstPart = name[..charsToShow];
                // This tail length is maxLength minus maxLength / 2, so for an odd maxLength the
                // extra character goes to the end part.
                string secondPart = name[^(maxLength - maxLength / 2)..];
                truncatedName = firstPart + "..." + secondPart;
            }

            return truncatedName;
        }

        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            StartTestCommand.ChangeCanExecute();
        }
    }
}
