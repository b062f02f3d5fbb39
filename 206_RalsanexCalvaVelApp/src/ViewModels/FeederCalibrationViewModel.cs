/*
 * Runs a feeder calibration for one route and keeps the cached calibration result in step with
 * other screens. Messages from other view models either load the stored result for a route id or
 * push the current result's expiry 24 hours ahead; each load is re-broadcast as a
 * FeederCalibrationLoadedMessage. LaunchCalibrationAsync gets an access token, builds identifiers,
 * refreshes the test configuration and stored wavelengths, then asks the remote API for a
 * calibration and either saves or removes the cached result. The FeederCalibrated and
 * CalibrationRunning setters both raise FeederCalibrationStateChanged, so listeners hear of every
 * assignment to either flag.
 */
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
using Ralsanex.CalvaVel.App.Services.FeederCalibrationService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    /// <summary>
    /// The four navigation query parameters fill RouteName, RouteId, TestSetupId and RtuId, which
    /// LaunchCalibrationAsync reads when it builds identifiers and calls the remote API.
    /// </summary>
    [QueryProperty(name: "RouteName", queryId: "routename")]
    [QueryProperty(name: "RouteId", queryId: "routeid")]
    [QueryProperty(name: "TestSetupId", queryId: "testsetupid")]
    [QueryProperty(name: "RtuId", queryId: "rtuid")]
    public class FeederCalibrationViewModel : TestViewModel
    {
        private readonly IPreferences _preferences;
        /// <summary>
        /// Store for the locally cached calibration result: loaded by route id, saved after a valid
        /// run or renewal, removed after an invalid run.
        /// </summary>
        private IFeederCalibrationService _feederCalibrationService { get; set; }
        /// <summary>
        /// Backing fields for FeederCalibrated and CalibrationRunning; write through the properties
        /// so the state-changed event fires.
        /// </summary>
        bool feederCalibrated;
        bool calibrationRunning;

        public Command CalibrateCommand { get; }

        public event EventHandler FeederCalibrationStateChanged;

        public FeederCalibrationViewModel(IAuthenticationService authenticationService, IFmsApiService fmsApiService, IGeolocation geolocationService, IConnectivityService connectivityService, IRoutingService routingService, IDiagnosticsService diagnosticsService, INotificationService notificationService, IConfiguration configuration
            , IFeederCalibrationService feederCalibrationService, IPreferences preferences
            , IMessenger messenger) : base(authenticationService, fmsApiService, geolocationService, connectivityService, diagnosticsService, notificationService, configuration, routingService, messenger)
        {
            _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));
            _feederCalibrationService = feederCalibrationService;

            // The command is enabled only while connected; ConnectivityChangeRefreshCanExecutes
            // re-evaluates this when connectivity changes.
            CalibrateCommand = new Command(
                                                execute: async () => await LaunchCalibrationAsync(),
                                                canExecute: () => IsConnected);

            // Register to respond to message.
            messenger.Register<LoadFeederCalibrationMessage<RouteBuildAndAdHocViewModel>>(
                this,
                (_, param) =>
                {
                    // The message value is the route id whose stored result should be loaded; the
                    // load and re-broadcast happen in LoadFeederCalibration.
                    LoadFeederCalibration(param.Value);
                });

            // Register to respond to message.
            messenger.Register<RenewFeederCalibrationMessage<OpticalRouteDetailsViewModel>>(
                this,
                (_, message) =>
                {
                    // The message content is not used; renewal acts on whatever FeederCalibration
                    // holds at that moment.
                    RenewFeederCalibrationExpiration(); 
                });

            // Register to respond to message.
            messenger.Register<LoadFeederCalibrationMessage<OpticalTerminalPortDetailsViewModel>>(
                this,
                (_, param) =>
                {
                    LoadFeederCalibration(param.Value);
                });

            // Register to respond to message.
            messenger.Register<RenewFeederCalibrationMessage<OpticalTerminalPortDetailsViewModel>>(
                this,
                (_, message) =>
                {
                    RenewFeederCalibrationExpiration();
                });

            // Register to respond to message.
            messenger.Register<RenewFeederCalibrationMessage<TestViewModel>>(
                this,
                (_, message) =>
                {
                    RenewFeederCalibrationExpiration();
                });

            // Register to respond to message.
            messenger.Register<LoadFeederCalibrationMessage<OpticalRouteDetailsViewModel>>(
                this,
                (_, param) =>
                {
                    LoadFeederCalibration(param.Value);
                });

            // Register to respond to message.
            messenger.Register<LoadFeederCalibrationMessage<WavelenghtConfigurationViewModel>>(
                this,
                (_, param) =>
                {
                    LoadFeederCalibration(param.Value);
                });
        }

        #region Properties

        /// <summary>
        /// The event fires on every assignment, even when SetProperty finds the value unchanged.
        /// </summary>
        public bool FeederCalibrated
        {
            get => feederCalibrated;
            set
            {
                SetProperty(ref feederCalibrated, value);
                FeederCalibrationStateChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Together with IsBusy this guards LaunchCalibrationAsync against a second run starting
        /// while one is in progress.
        /// </summary>
        public bool CalibrationRunning
        {
            get => calibrationRunning;
            set
            {
                SetProperty(ref calibrationRunning, value);
                FeederCalibrationStateChanged?.Invoke(this, new EventArgs());
            }
        }

        #endregion

        /// <summary>
        /// Any state other than Missing counts as calibrated. FeederCalibrated is assigned before
        /// FeederCalibration, so a FeederCalibrationStateChanged handler still sees the previous
        /// result object. The service's result is then broadcast so other screens show the same
        /// data.
        /// </summary>
        void LoadFeederCalibration(string loadedRouteId)
        {
            FeederCalibrationResult feederCalibration = _feederCalibrationService.LoadFeederCalibrationResult(loadedRouteId);
            FeederCalibrated = feederCalibration.State != FeederCalibrationState.Missing;
            FeederCalibration = feederCalibration;
            _messenger.Send(new FeederCalibrationLoadedMessage(feederCalibration));
        }

        void RenewFeederCalibrationExpiration()
        {
            // Extends to 24 hours from now in UTC, whatever the previous expiry was. FeederCalibration
            // must already be set, so a renew message that arrives before any load or run
            // dereferences whatever the base class holds.
            FeederCalibration.ExpirationTime = DateTime.UtcNow.AddHours(24);
            // The result is marked Valid even if it was Missing before, then persisted through the
            // service with its new expiry.
            FeederCalibration.State = FeederCalibrationState.Valid;
            _feederCalibrationService.SaveFeederCalibrationResult(FeederCalibration);
        }

        /// <summary>
        /// Steps run in order: token, identifiers, test configuration, wavelengths, remote
        /// calibration, then cache and broadcast. Every exit path, including the login redirect,
        /// goes through the finally block that restores the previous result if needed and clears
        /// both flags.
        /// </summary>
        public async Task LaunchCalibrationAsync()
        {
            // Returns at once while a run or other busy work is active, so a repeated tap does not
            // start a second run.
            if (IsBusy || CalibrationRunning)
                return;
            
            IsBusy = true;
            CalibrationRunning = true;
            // Hides any error banner left from an earlier run before the new attempt.
            DisplayMeasurementError = false;
            // The previous result is replaced before the remote call, so screens bound to
            // FeederCalibration show an empty result while the run is in progress. It is put back
            // if the run ends without a new result.
            var previousCalibration = FeederCalibration;
            var placeholderCalibration = new FeederCalibrationResult();
            FeederCalibration = placeholderCalibration;

            // Try to cancel test cancellation token source if any
            TryCancelCalibrationCancellationTokenSource();

            // The timeout is given in seconds and converted to milliseconds; for example, 120
            // becomes 120000 ms, after which the token cancels. The using block disposes the
            // source at its end while the property still refers to it, which is why the cancel
            // helper tolerates ObjectDisposedException.
            using (TestCancellationTokenSource = new CancellationTokenSource(_configuration.DefaultTestTimeoutSeconds * 1000))
            {
                try
                {
                    string authToken = await _authenticationService.GetAccessToken();
                    if (string.IsNullOrEmpty(authToken))
                    {
                        // Without a token the user is sent to login; the finally block still puts
                        // the previous result back.
                        await _routingService.RedirectToLogin();
                        return;
                    }
                    // Route id and name are added only when present, so a run without a route
                    // sends just the base identifiers.
                    var identifiers = await GetIdentifiers();
                    if (!string.IsNullOrEmpty(RouteId))
                    {
                        identifiers.Add("OpticalRouteId", RouteId);
                    }
                    if (!string.IsNullOrEmpty(RouteName))
                    {
                        identifiers.Add("OpticalRouteName", GetTruncatedName(RouteName));
                    }

                    // Must run before the lookup below, because it refreshes TestConfigList and
                    // TestConfigId. If no stored id matches, testConfigDetail is null and is
                    // passed on as null.
                    await LoadTestConfigAsync(authToken);
                    var testConfigDetail = TestConfigList.FirstOrDefault(x => x.Id.ToString() == TestConfigId);

                    // Fills WavelengthsList only when the stored RTU id matches this one;
                    // otherwise the list keeps its current contents.
                    LoadWavelengthsHistory();

                    FeederCalibrationResult feederCalibration = await _fmsApiService.FeederCalibrationAsync(authToken, RouteId, RtuId, TestSetupId, identifiers, TestCancellationTokenSource.Token, testConfigDetail, WavelengthsList);
                    feederCalibration.RouteId = RouteId;
                    // The 24-hour expiry is stamped on every result, including an invalid one that
                    // is not cached.
                    feederCalibration.ExpirationTime = DateTime.UtcNow.AddHours(24);
                    // Only the InvalidCalibration verdict is treated as unusable; any other
                    // verdict is cached as Valid and counts as calibrated.
                    if(feederCalibration.GlobalVerdict != MeasurementStatus.InvalidCalibration)
                    {
                        feederCalibration.State = FeederCalibrationState.Valid;
                        _feederCalibrationService.SaveFeederCalibrationResult(feederCalibration);
                        FeederCalibration = feederCalibration;
                        FeederCalibrated = true;
                    }
                    else
                    {
                        //not caching invalid calibration
                        _feederCalibrationService.RemoveFeederCalibrationResult();
                        // The invalid result is still assigned, so the finally block does not
                        // restore the previous one, and screens see Missing.
                        feederCalibration.State = FeederCalibrationState.Missing;
                        FeederCalibration = feederCalibration;
                        FeederCalibrated = false;
                    }

                    // Sent on both branches, so listeners learn of invalid runs as well as valid
                    // ones.
                    _messenger.Send(new FeederCalibrationLoadedMessage(FeederCalibration));
                }
                catch (ConcurrencyException)
                {
                }
                catch (ResponseApiErrorException ex)
                {
                    // API errors are logged and shown in the error banner; key and message are
                    // both null when the exception carries no MeasurementError.
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string>{ { nameof(LaunchCalibrationAsync), "Exception" } });

                    MeasurementErrorMessageKey = ex.MeasurementError?.ErrorMessageKey;
                    MeasurementErrorMessage = ex.MeasurementError?.ErrorMessage;
                    DisplayMeasurementError = true;
                }
                catch (TaskCanceledException)
                {
                    // Cancellation, including the configured timeout, is reported to the user as
                    // an error toast.
                    _notificationService.DisplayToast(Localization.ERR_START_TEST_TASK_CANCELED, type: ToastMessageType.Error, 10);
                }
                catch (Exception ex)
                {
                    // Any other failure is only logged; no message is shown, and the previous
                    // result comes back in the finally block.
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { nameof(LaunchCalibrationAsync), "Exception" } });
                }
                finally
                {
                    // The reference check restores the prior result only when no new result was
                    // assigned, for example after a login redirect or an exception.
                    if (ReferenceEquals(FeederCalibration, placeholderCalibration))
                        FeederCalibration = previousCalibration;
                    // Clearing the flags here raises FeederCalibrationStateChanged, which signals
                    // the end of the run.
                    IsBusy = false;
                    CalibrationRunning = false;
                }
            }
        }

        /// <summary>
        /// Load Test configuration and sets it as default if different from actual value;
        /// </summary>
        async Task LoadTestConfigAsync(string token)
        {
            // A stored selection is checked against the server list. If nothing is stored, the
            // list entry marked default is chosen. If an id is stored, the name is refreshed from
            // the entry with that id. In every other case both preferences are cleared.
            TestConfigDetail testConfiguration = null;
            var response = await _fmsApiService.GetTestConfigAsync(token);

            if (response != null)
            {
                TestConfigList.Clear();
                foreach (var tstconf in response)
                {
                    TestConfigList.Add(tstconf);
                }

                // Load stocked TestConfig
                TestConfig = _preferences.Get(Localization.TEST_CONFIG, string.Empty);
                TestConfigId = _preferences.Get(Localization.TEST_CONFIG_ID, string.Empty);

                // Whether a selection exists is judged by the stored name, but the match in the
                // other branch is by stored id.
                if (TestConfig == string.Empty && TestConfigList != null)
                {
                    testConfiguration = TestConfigList.FirstOrDefault(x => x.IsDefault == true);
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
                    // For example, a stored id "7" keeps its selection only if the server list
                    // still has an entry with Id 7; that entry's current name replaces the stored
                    // one.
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

            // A null response, or no default or matching entry, wipes both the preferences and the
            // properties so no stale selection survives.
            if (response == null || testConfiguration == null)
            {
                _preferences.Set(Localization.TEST_CONFIG, string.Empty);
                _preferences.Set(Localization.TEST_CONFIG_ID, string.Empty);
                TestConfig = string.Empty;
                TestConfigId = string.Empty;
            }
            // SelectedTestConfig is set on every path, to the name chosen above or to an empty
            // string.
            SelectedTestConfig = TestConfig;
        }

        /// <summary>
        /// load wavelengths history from preference
        /// </summary>
        void LoadWavelengthsHistory()
        {
            //We take the Wavelengths selected in OpticalRouteDetails, only if it was performed with the same RtuId
            string lastWavelengthsParamId = _preferences.Get(Localization.PREFERENCES_RTU_ID, string.Empty);
            // The saved wavelengths apply only when they were stored for this same RTU id.
            if (lastWavelengthsParamId == RtuId)
            {
                string lastWaveLenghtTestParam = _preferences.Get(Localization.PREFERENCES_WAVELENGTH_CONFIG, string.Empty);
                // Empty, automatic and no-last-test values all produce an empty list rather than a
                // deserialized one.
                if (string.IsNullOrEmpty(lastWaveLenghtTestParam) || lastWaveLenghtTestParam == Localization.LABEL_AUTOMATIC || lastWaveLenghtTestParam == Localization.LABEL_NO_LAST_TEST)
                {
                    // A new empty list replaces the object here, whereas the other branch refills
                    // the existing list in place.
                    WavelengthsList = new List<Wavelength>();
                }
                else
                {
                    // The preference holds the wavelengths as a JSON array of Wavelength objects.
                    var wavelenghts = JsonConvert.DeserializeObject<Wavelength[]>(lastWaveLenghtTestParam);
                    WavelengthsList.Clear();
                    foreach (var wavelength in wavelenghts)
                    {
                        WavelengthsList.Add(wavelength);
                    }
                }
            }
        }

        protected void TryCancelCalibrationCancellationTokenSource()
        {
            try
            {
                // Cancels a source left from an earlier run before a new one is created; one that
                // is already disposed is ignored.
                TestCancellationTokenSource?.Cancel();
            }
            catch (System.ObjectDisposedException)
            {
                // do nothing
            }
        }

        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            // Re-queries canExecute so the calibrate command follows the new IsConnected value.
            CalibrateCommand.ChangeCanExecute();
        }
    }
}
