/*
 * Drives a modal page that fetches the wavelengths available on an RTU, reapplies the selection
 * last saved for that same RTU, and saves the user's choice when the page is confirmed. The start
 * and refresh commands both run LoadWavelengthConfigAsync, which blocks overlapping runs with
 * IsBusy, fetches under a timeout, and passes a non-empty result to LoadWavelengthsList for
 * display. UpdateWavelengths saves the selection and leaves the modal. For the RemoteiOLM test
 * type it saves only when the first selected wavelength changed, and then it also sends a feeder
 * calibration message.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Exceptions;
using Ralsanex.CalvaVel.App.Messages;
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
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    /// <summary>
    /// Navigation query parameters are copied into these properties, which is how RtuId and RouteId
    /// used below get their values.
    /// </summary>
    [QueryProperty(nameof(RouteName), Constants.QueryParameters.ROUTENAME)]
    [QueryProperty(nameof(RouteId), Constants.QueryParameters.ROUTEID)]
    [QueryProperty(nameof(TestSetupId), Constants.QueryParameters.TESTSETUPID)]
    [QueryProperty(nameof(RtuId), Constants.QueryParameters.RTUID)]
    public class WavelenghtConfigurationViewModel : TestViewModel
    {
        private bool isRefreshing;
        private bool showWavelengthConfig;
        private Wavelength selectedItem;
        private ObservableCollection<Wavelength> wavelengthsCollection;
        public Command UpdateWavelengthConfigCommand { get; set; }
        public Command LoadingWavelengthConfigCommand { get; set; }
        public bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                SetProperty(ref isRefreshing, value);
            }
        }
        public bool ShowWavelengthConfig
        {
            get => showWavelengthConfig;
            set
            {
                SetProperty(ref showWavelengthConfig, value);
            }
        }
        public Wavelength SelectedItem
        {
            get => selectedItem;
            set
            {
                SetProperty(ref selectedItem, value);
            }
        }
        public ObservableCollection<Wavelength> WavelengthsCollection
        {
            get => wavelengthsCollection;
            set
            {
                SetProperty(ref wavelengthsCollection, value);
            }
        }
        /// <summary>
        /// Holds the last fetched list; LoadWavelengthsList edits IsSelected on these same objects
        /// before copying their references into WavelengthsCollection.
        /// </summary>
        private List<Wavelength> wavelengthsList = [];
        private readonly IPreferences _preferences;
        private readonly IWavelengthsService wavelengthsService;

        public WavelenghtConfigurationViewModel(
            IAuthenticationService authenticationService,
            IFmsApiService fmsApiService,
            IGeolocation geolocationService,
            IConnectivityService connectivityService,
            IDiagnosticsService diagnosticsService,
            INotificationService notificationService,
            IConfiguration configuration,
            IRoutingService routingService,
            IPreferences preferences,
            IWavelengthsService wavelengths,
            IMessenger messenger)
            : base(authenticationService, fmsApiService, geolocationService, connectivityService, diagnosticsService, notificationService, configuration, routingService, messenger)
        {
            // Preferences are required because loading and saving read the stored RTU id, test
            // type or last wavelength selection from them.
            _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));
            wavelengthsService = wavelengths;

            // Clears any error left by a previous attempt before loading, so an old message is not
            // shown beside the new result.
            StartTestCommand = new Command(async () =>
            {
                RemoveErrorMessageAndHideErrorPanel();
                await LoadWavelengthConfigAsync();
            }, () => IsConnected);

            UpdateWavelengthConfigCommand = new Command(async () =>
            {
                await UpdateWavelengths();
            }, () => IsConnected);

            LoadingWavelengthConfigCommand = new Command(async () =>
            {
                RemoveErrorMessageAndHideErrorPanel();
                await ReloadWavelengths();
            }, () => IsConnected);

            // Starts empty rather than null so UpdateWavelengths can read Count before any load
            // has finished.
            WavelengthsCollection = new ObservableCollection<Wavelength>();
        }


        private async Task LoadWavelengthConfigAsync()
        {
            // A second call made while one is running returns at once; for example, a refresh
            // issued during the initial load does nothing.
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;
            TestRunning = true;
            // The list stays hidden until a fetch succeeds with at least one wavelength, so
            // failures and empty results leave it hidden.
            ShowWavelengthConfig = false;

            // The timeout is the configured seconds times 1000, so a setting of 30 gives a 30000
            // ms token; the using block disposes the source when loading ends.
            using (TestCancellationTokenSource = new CancellationTokenSource(_configuration.HrdTestTimeoutSeconds * 1000))
            {
                try
                {
                    // WaitAsync only stops waiting when the token fires and does not cancel the
                    // service call itself; the timeout then surfaces as a cancellation that is
                    // caught below.
                    wavelengthsList = await wavelengthsService.GetWavelengthsList(IsConnected, RtuId).WaitAsync(TestCancellationTokenSource.Token);

                    // An empty result skips display entirely, so ShowWavelengthConfig stays false
                    // and no message is shown.
                    if (wavelengthsList.Count != 0)
                    {
                        LoadWavelengthsList();
                    }
                }
                catch (ConcurrencyException)
                {
                    _notificationService.DisplayToast(Localization.EXCEPTION_502_BAD_GATEWAY_MSG, ToastMessageType.Error);
                }
                catch (ResponseApiErrorException ex)
                {
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "StartTestAsync", "Exception" } });
                    // Both values come from the exception's MeasurementError and are null when it
                    // has none; the measurement error panel is shown either way.
                    MeasurementErrorMessageKey = ex.MeasurementError?.ErrorMessageKey;
                    MeasurementErrorMessage = ex.MeasurementError?.ErrorMessage;
                    DisplayMeasurementError = true;
                }
                catch (TaskCanceledException)
                {
                    // The timeout lands here. This catch has to come before the
                    // OperationCanceledException one because TaskCanceledException derives from
                    // it, and other cancellations are then ignored silently.
                    _notificationService.DisplayToast(Localization.ERR_START_TEST_TASK_CANCELED, ToastMessageType.Error);
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "StartTestAsync", "Exception" } });
                    _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error);
                }
                finally
                {
                    // The flags are reset in finally so that a failed or timed-out load does not
                    // leave IsBusy set and block every later load.
                    IsBusy = false;
                    TestRunning = false;
                }
            }
        }

        private async Task ReloadWavelengths()
        {
            // The indicator is shown even when offline, where the load is skipped;
            // LoadWavelengthConfigAsync handles its own errors, so the reset below is normally
            // reached.
            IsRefreshing = true;

            if (IsConnected)
            {
                await LoadWavelengthConfigAsync();
            }

            IsRefreshing = false;
        }

        public void LoadWavelengthsList()
        {
            // The saved selection is reused only if it was stored for this same RTU; otherwise the
            // fetched list is shown with its own IsSelected values.
            if( _preferences.Get(Localization.PREFERENCES_RTU_ID, string.Empty) == RtuId)
            {
                var lastSelection = _preferences.Get(Localization.PREFERENCES_WAVELENGTH_CONFIG, string.Empty);

                // Empty, automatic or no-last-test values mean no per-wavelength selection was
                // saved, so the fetched list is shown unchanged.
                if (string.IsNullOrEmpty(lastSelection) ||  lastSelection == Localization.LABEL_AUTOMATIC ||  lastSelection == Localization.LABEL_NO_LAST_TEST)
                {
                    WavelengthsCollection = [.. wavelengthsList];
                    ShowWavelengthConfig = true;
                    return;
                }
                var wavelengthArray = JsonConvert.DeserializeObject<Wavelength[]>(lastSelection);

                // Matches by DisplayName: if saved A is selected and saved B is not, and the fetch
                // returns A, B and C, then A becomes selected, B unselected and C unchanged. Saved
                // names missing from the fetch are ignored.
                foreach (var item in wavelengthArray)
                {
                    foreach (var element in wavelengthsList)
                    {
                        if (item.DisplayName == element.DisplayName)
                        {
                            element.IsSelected = item.IsSelected;
                        }
                    }
                }
            }

            WavelengthsCollection = [.. wavelengthsList];
            ShowWavelengthConfig = true;
        }

        private async Task UpdateWavelengths()
        {
            if(WavelengthsCollection.Count > 0)
            {
                var selectedTestType = _preferences.Get(Localization.PREFERENCES_SELECTED_TEST_TYPE, string.Empty);

                // For any test type other than RemoteiOLM, the selection is always saved before
                // the modal closes.
                if(selectedTestType != TestType.RemoteiOLM.ToString())
                {
                    wavelengthsService.SaveWavelengthsHistory(RtuId, WavelengthsCollection.ToList());
                    await _routingService.GoBackFromModal();
                    return;
                }

                var lastSelection = _preferences.Get(Localization.PREFERENCES_WAVELENGTH_CONFIG, string.Empty);

                if(string.IsNullOrEmpty(lastSelection) || lastSelection == Localization.LABEL_AUTOMATIC || lastSelection == Localization.LABEL_NO_LAST_TEST)
                {
                    await _routingService.GoBackFromModal();
                    return;
                }

                // Only the first selected DisplayName on each side is compared, so if A was saved
                // first and the current selection is A and B, the selection counts as unchanged
                // and nothing is saved.
                var lastWavelengths = JsonConvert.DeserializeObject<Wavelength[]>(lastSelection).Where(x => x.IsSelected).Select(y => y.DisplayName).FirstOrDefault();
                var selectedWavelength = WavelengthsCollection.Where(x => x.IsSelected).Select(y => y.DisplayName).FirstOrDefault();

                if(selectedTestType == TestType.RemoteiOLM.ToString() && lastWavelengths != selectedWavelength)
                {
                    wavelengthsService.SaveWavelengthsHistory(RtuId, WavelengthsCollection.ToList());
                    _messenger.Send(new LoadFeederCalibrationMessage<WavelenghtConfigurationViewModel>(RouteId));
                }
            }

            await _routingService.GoBackFromModal();
        }


        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage] // nothing to test here - just simple calls
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            StartTestCommand.ChangeCanExecute();
            UpdateWavelengthConfigCommand.ChangeCanExecute();
            LoadingWavelengthConfigCommand.ChangeCanExecute();
        }
    }
}
