/*
 * Backs a page that shows a table of HRD summary rows for one optical route, either fetched as the
 * last stored result or produced by running a new test on demand. LoadPageCommand and
 * ReloadHRDSummaryDetailsCommand go through HRDSummaryDetailsAsync, and TestHRDNowCommand goes
 * through TestHRDNowAsync. Both methods guard on IsBusy, fetch an access token and call the FMS
 * API. They then patch port names from CrossedOpticalDevicePorts, replace HRDSummaryResultsList
 * and show the table. Column tap commands re-sort that list by one field, flipping a static
 * direction flag on every tap, and tapping a row's port toggles its port-name overlay while hiding
 * all others.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Exceptions;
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
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices.Sensors;
using System.Collections.ObjectModel;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    /// <summary>
    /// Shell navigation fills these properties from the matching lower-case query keys; RouteId,
    /// TestSetupId and RouteName feed the load and test calls below.
    /// </summary>
    [QueryProperty("RouteName", "routename")]
    [QueryProperty("RouteId", "routeid")]
    [QueryProperty("TestSetupId", "testsetupid")]
    [QueryProperty("PortId", "portid")]
    public class HrdSummaryViewModel : TestViewModel
    {
        /// <summary>
        /// Holds the last response from either load or test; SetOpticalDevicePortName edits its
        /// list in place before the list is copied into HRDSummaryResultsList.
        /// </summary>
        public HRDSummaryResult? HRDSummaryResults { get; set; }
        public Command ValidateCanStartTestCommand { get; }
        public Command TestHRDNowCommand { get; }
        /// <summary>
        /// Static, so one sort direction is shared by every instance and every column: the first
        /// tap after start sorts descending, the next tap on any column sorts ascending, and so on.
        /// </summary>
        private static bool isAscending;
        /// <summary>
        /// Raised by ValidateCanStartTestCommand with this view model as sender and empty args; the
        /// subscriber decides what starting a test involves.
        /// </summary>
        public EventHandler? StartTestEventHandler;
        public Command BudgetTapCommand { get; set; }
        public Command PortTapCommand { get; set; }
        public Command DistanceTapCommand { get; set; }
        public Command LossTapCommand { get; set; }
        public Command LimitTapCommand { get; set; }
        public Command DeviationTapCommand { get; set; }
        public Command PeakTapCommand { get; set; }
        public Command HrdTypeTapCommand { get; set; }
        public Command ReloadHRDSummaryDetailsCommand { get; }
        public Command LoadPageCommand { get; }
        /// <summary>
        /// Set from outside before loading; when the list is empty, port names from the API
        /// response are left untouched.
        /// </summary>
        private List<FmsOpticalDevicePort> crossedOpticalDevicePorts = new();
        public List<FmsOpticalDevicePort> CrossedOpticalDevicePorts
        {
            get => crossedOpticalDevicePorts;
            set => crossedOpticalDevicePorts = value;
        }

        private Command<HRDSummaryModel> showPortNameLayout;
        public Command<HRDSummaryModel> ShowPortNameLayoutCommand
        {
            get => showPortNameLayout;
            set => showPortNameLayout = value;
        }
        /// <summary>
        /// Every sort, overlay toggle or load replaces this with a new collection instead of
        /// changing it in place, so the setter's change notification fires each time.
        /// </summary>
        private ObservableCollection<HRDSummaryModel> hrdSummaryResultsList = new ObservableCollection<HRDSummaryModel>();
        public ObservableCollection<HRDSummaryModel> HRDSummaryResultsList
        {
            get => hrdSummaryResultsList;
            set => SetProperty(ref hrdSummaryResultsList, value);
        }
        private bool _showHrdSummary;
        public bool ShowHRDSummary
        {
            get => _showHrdSummary;
            set => SetProperty(ref _showHrdSummary, value);
        }
        private bool _isLandscapeMode;
        public bool IsLandscapeMode
        {
            get => _isLandscapeMode;
            set => SetProperty(ref _isLandscapeMode, value);
        }

        private string _testTime = string.Empty;

        public string TestTime
        {
            get => _testTime;
            set => SetProperty(ref _testTime, value);
        }
        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public HrdSummaryViewModel(IConfiguration configuration,
                                   IAuthenticationService authenticationService,
                                   IFmsApiService fmsApiService,
                                   IGeolocation geolocationService,
                                   IConnectivityService connectivityService,
                                   IDiagnosticsService diagnosticsService,
                                   INotificationService notificationService,
                                   IRoutingService routingService,
                                   IMessenger messenger) : base(authenticationService, fmsApiService, geolocationService, connectivityService,
            diagnosticsService, notificationService, configuration, routingService, messenger)
        {
            DistanceTapCommand = new Command(() =>
            {
                ReOrderSummaryResultsList(a => a.Distance);
            });

            LossTapCommand = new Command(() =>
            {
                ReOrderSummaryResultsList(a => a.Loss);
            });

            LimitTapCommand = new Command(() =>
            {
                ReOrderSummaryResultsList(a => a.Limit);
            });

            DeviationTapCommand = new Command(() =>
            {
                ReOrderSummaryResultsList(a => a.Deviation);
            });

            PeakTapCommand = new Command(() =>
            {
                ReOrderSummaryResultsList(a => a.PeakLevel);
            });

            BudgetTapCommand = new Command(() =>
            {
                ReOrderSummaryResultsList(a => a.Budget);
            });

            PortTapCommand = new Command(() =>
            {
                ReOrderSummaryResultsList(a => a.PortName);
            });

            HrdTypeTapCommand = new Command(() =>
            {
                ReOrderSummaryResultsList(a => a.HRDStatus);
            });

            ShowPortNameLayoutCommand = new Command<HRDSummaryModel>(PortNameTapped);

            // Disabled while offline; any previous error is cleared first so an old message
            // doesn't remain beside the new results.
            LoadPageCommand = new Command(async () =>
            {
                RemoveErrorMessageAndHideErrorPanel();
                await HRDSummaryDetailsAsync(RouteId, TestSetupId, RtuId);
            }, () => IsConnected);

            // ReloadHRDSummaryDetailsAsync sets IsRefreshing back to false even when it skips the
            // load because the device is offline.
            ReloadHRDSummaryDetailsCommand = new Command(async () =>
            {
                RemoveErrorMessageAndHideErrorPanel();
                await ReloadHRDSummaryDetailsAsync(RouteId, TestSetupId, RtuId);
            }, () => IsConnected);

            ValidateCanStartTestCommand = new Command(() =>
            {
                StartTestEventHandler?.Invoke(this, EventArgs.Empty);
            }, () => this.IsConnected);

            TestHRDNowCommand = new Command(async () =>
            {
                RemoveErrorMessageAndHideErrorPanel();
                await TestHRDNowAsync(RouteId, TestSetupId, RtuId);
            }, () => IsConnected);
        }

        /// <summary>
        /// Sorts by the given key in the direction held by isAscending, then flips the flag. Keys
        /// are boxed to object, so the default comparer compares them by their runtime type. For
        /// example, Loss values 3.1, 0.5, 2.0 give 3.1, 2.0, 0.5 on a descending tap, then 0.5,
        /// 2.0, 3.1 on the next tap.
        /// </summary>
        private void ReOrderSummaryResultsList(Func<HRDSummaryModel, object> lambda)
        {
            if (!isAscending)
                HRDSummaryResultsList = GetObservationCollection(HRDSummaryResultsList.OrderByDescending(lambda));
            else
                HRDSummaryResultsList = GetObservationCollection(HRDSummaryResultsList.OrderBy(lambda));

            isAscending = !isAscending;
        }

        /// <summary>
        /// Toggles the overlay on rows that share the tapped row's Id and closes it on every other
        /// row. A null Id on the tapped model is first rewritten to an empty string, so it then
        /// matches rows whose Id is empty but not rows whose Id is null.
        /// </summary>
        private void PortNameTapped(HRDSummaryModel obj)
        {
            obj.Id = obj.Id == null ? "" : obj.Id;
            HRDSummaryResultsList.Where(c => c.Id == obj.Id).ToList().ForEach((System.Action<HRDSummaryModel>)(s =>
            {
                s.PortNameOverlayVisibility = !s.PortNameOverlayVisibility;

            }));
            HRDSummaryResultsList.Where(c => c.Id != obj.Id).ToList().ForEach((System.Action<HRDSummaryModel>)(s =>
            {
                s.PortNameOverlayVisibility = false;
            }));
            // Rebuilding the collection makes bound views re-read each row after its overlay flag
            // changed.
            HRDSummaryResultsList = new ObservableCollection<HRDSummaryModel>(HRDSummaryResultsList.ToList());
        }

        private ObservableCollection<HRDSummaryModel> GetObservationCollection(IOrderedEnumerable<HRDSummaryModel> hRDSummaryModels)
        {
            // Cast only narrows the static type; the ordering produced by the caller is kept.
            return new ObservableCollection<HRDSummaryModel>(hRDSummaryModels.Cast<HRDSummaryModel>());
        }

        private async Task ReloadHRDSummaryDetailsAsync(string routeId, string testSetupId, string? rtuId = null)
        {
            if (IsConnected)
                await HRDSummaryDetailsAsync(routeId, testSetupId, rtuId);

            this.IsRefreshing = false;
        }

        /// <summary>
        /// Loads the stored summary for routeId without running a measurement. It returns at once
        /// if another load or test is in progress; otherwise it marks the page busy and hides the
        /// table until a result arrives. Every exit, including the early return for a missing
        /// token, passes through finally, which clears IsBusy, TestRunning and IsRefreshing.
        /// </summary>
        public async Task HRDSummaryDetailsAsync(string routeId, string testSetupId, string? rtuId = null)
        {
            if (this.IsBusy)
                return;

            this.IsBusy = true;

            TestRunning = true;

            this.ShowHRDSummary = false;
            // The token source times out after HrdTestTimeoutSeconds converted to milliseconds, so
            // 90 gives 90000. The source is disposed when the block ends.
            using (TestCancellationTokenSource = new CancellationTokenSource(_configuration.HrdTestTimeoutSeconds * 1000))
            {
                try
                {
                    // With no token, the user is sent to login and nothing is loaded.
                    string? authToken = await _authenticationService.GetAccessToken();

                    if (string.IsNullOrEmpty(authToken))
                    {
                        await _routingService.RedirectToLogin();
                        return;
                    }

                    // The route id and a truncated route name are added to the identifiers from
                    // GetIdentifiers only when each is non-empty.
                    Dictionary<string, string> identifiers = await GetIdentifiers();
                    if (!string.IsNullOrEmpty(RouteId))
                        identifiers.Add("OpticalRouteId", RouteId);

                    if (!string.IsNullOrEmpty(RouteName))
                        identifiers.Add("OpticalRouteName", GetTruncatedName(RouteName));

                    this.HRDSummaryResults = await _fmsApiService.GetHRDSummaryAsync(authToken, routeId, null);

                    if (this.HRDSummaryResults != null)
                    {
                        this.TestTime = this.HRDSummaryResults.FormattedTestTime;
                        // Port names are patched before the list is copied below, so the rows
                        // already carry their names when the new collection is bound.
                        if (CrossedOpticalDevicePorts.Count > 0)
                        {
                            SetOpticalDevicePortName();
                        }
                        this.HRDSummaryResultsList = new ObservableCollection<HRDSummaryModel>(this.HRDSummaryResults.HRDSummaryList);
                        this.ShowHRDSummary = true;
                    }

                }
                catch (ConcurrencyException concurrencyEx)
                {
                    // A concurrency failure is shown with the bad-gateway message and is not
                    // tracked.
                    _notificationService.DisplayToast(Localization.EXCEPTION_502_BAD_GATEWAY_MSG, ToastMessageType.Error, 10);
                }
                catch (ResponseApiErrorException responseApiErrorEx)
                {
                    // For API errors, the key and message of the measurement error are copied for
                    // the error panel instead of showing a toast. Both values stay null when the
                    // exception carries no measurement error.
                    _diagnosticsService.TrackError(responseApiErrorEx, new Dictionary<string, string> { { "StartTestAsync", "Exception" } });

                    MeasurementErrorMessageKey = responseApiErrorEx.MeasurementError?.ErrorMessageKey;
                    MeasurementErrorMessage = responseApiErrorEx.MeasurementError?.ErrorMessage;
                    DisplayMeasurementError = true;
                }
                catch (TaskCanceledException)
                {
                    // TaskCanceledException derives from OperationCanceledException, so this catch
                    // must stay above that one; other cancellations are swallowed silently.
                    _notificationService.DisplayToast(Localization.ERR_START_TEST_TASK_CANCELED, ToastMessageType.Error, 10);
                }
                catch (OperationCanceledException)
                {
                    // ignore
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "StartTestAsync", "Exception" } });

                    _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error, 10);
                }
                finally
                {
                    this.IsBusy = false;

                    TestRunning = false;
                    IsRefreshing = false;
                }
            }
        }
        /// <summary>
        /// Runs a new HRD measurement and shows its result. It follows the same guard, token,
        /// port-name and error steps as HRDSummaryDetailsAsync. It also sends the device location,
        /// the identifiers, the test setup and the timeout token to the API. Its finally block
        /// leaves IsRefreshing unchanged.
        /// </summary>
        public async Task TestHRDNowAsync(string routeId, string testSetupId, string? rtuId = null)
        {
            if (this.IsBusy)
                return;

            this.IsBusy = true;

            TestRunning = true;

            this.ShowHRDSummary = false;
            using (TestCancellationTokenSource = new CancellationTokenSource(_configuration.HrdTestTimeoutSeconds * 1000))
            {
                try
                {
                    string? authToken = await _authenticationService.GetAccessToken();

                    if (string.IsNullOrEmpty(authToken))
                    {
                        await _routingService.RedirectToLogin();
                        return;
                    }

                    // Location may be null and is passed on as is.
                    Location? location = await GetLocationAsync();


                    Dictionary<string, string> identifiers = await GetIdentifiers();
                    if (!string.IsNullOrEmpty(RouteId))
                        identifiers.Add("OpticalRouteId", RouteId);

                    if (!string.IsNullOrEmpty(RouteName))
                        identifiers.Add("OpticalRouteName", GetTruncatedName(RouteName));

                    this.HRDSummaryResults = await _fmsApiService.TestHRDNowAsync(authToken,
                                                                              routeId,
                                                                              null,
                                                                              testSetupId,
                                                                              identifiers,
                                                                              location,
                                                                              TestCancellationTokenSource.Token);

                    if (this.HRDSummaryResults != null)
                    {
                        this.TestTime = this.HRDSummaryResults.FormattedTestTime;
                        if(CrossedOpticalDevicePorts.Count > 0)
                        {
                            SetOpticalDevicePortName();
                        }
                        this.HRDSummaryResultsList = new ObservableCollection<HRDSummaryModel>(this.HRDSummaryResults.HRDSummaryList);
                        this.ShowHRDSummary = true;
                    }

                }
                catch (ConcurrencyException concurrencyEx)
                {
                    _notificationService.DisplayToast(Localization.EXCEPTION_502_BAD_GATEWAY_MSG, ToastMessageType.Error, 10);
                }
                catch (ResponseApiErrorException responseApiErrorEx)
                {
                    _diagnosticsService.TrackError(responseApiErrorEx, new Dictionary<string, string> { { "StartTestAsync", "Exception" } });

                    MeasurementErrorMessageKey = responseApiErrorEx.MeasurementError?.ErrorMessageKey;
                    MeasurementErrorMessage = responseApiErrorEx.MeasurementError?.ErrorMessage;
                    DisplayMeasurementError = true;
                }
                catch (TaskCanceledException)
                {
                    _notificationService.DisplayToast(Localization.ERR_START_TEST_TASK_CANCELED, ToastMessageType.Error, 10);
                }
                catch (OperationCanceledException)
                {
                    // ignore
                }
                catch (Exception ex)
                {
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string> { { "StartTestAsync", "Exception" } });

                    _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error, 10);
                }
                finally
                {
                    this.IsBusy = false;

                    TestRunning = false;
                }
            }
        }

        /// <summary>
        /// For each crossed port, finds the first summary row whose PortId equals the port's Id as
        /// a string. A matched row whose Type equals the localized MSG_RD_HRD text gets
        /// DeviceName-PortNumber, so device A with port 4 gives A-4. Other matched rows get a dash,
        /// and rows that no port matches keep the name from the response.
        /// </summary>
        private void SetOpticalDevicePortName()
        {
            foreach (var port in CrossedOpticalDevicePorts)
            {
                // HRDSummaryResults is non-null here because both callers check it before calling.
                var itemToSave = HRDSummaryResults!.HRDSummaryList.FirstOrDefault(x => x.PortId == port.Id.ToString());
                if (itemToSave != null)
                {
                    if (Localization.MSG_RD_HRD.Equals(itemToSave.Type))
                    {
                        itemToSave.PortName = port.DeviceName + "-" + port.PortNumber;
                    }
                    else
                    {
                        itemToSave.PortName = "-";
                    }
                }
            }
        }

        /// <summary>
        /// Forces an ascending sort by distance; afterwards isAscending is false, so the next
        /// column tap sorts descending.
        /// </summary>
        public void SetDistanceOrder()
        {
            isAscending = true;
            ReOrderSummaryResultsList(a => a.Distance);
        }

        /// <summary>
        /// Re-evaluates CanExecute after connectivity changes. Only the load, reload, validate and
        /// test-now commands depend on IsConnected.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            LoadPageCommand.ChangeCanExecute();
            ValidateCanStartTestCommand.ChangeCanExecute();
            ReloadHRDSummaryDetailsCommand.ChangeCanExecute();
            TestHRDNowCommand.ChangeCanExecute();
            // These sort and overlay commands were created without a CanExecute predicate, so
            // refreshing them only re-raises CanExecuteChanged; they stay enabled while offline.
            DistanceTapCommand.ChangeCanExecute();
            LossTapCommand.ChangeCanExecute();
            LimitTapCommand.ChangeCanExecute();
            DeviationTapCommand.ChangeCanExecute();
            PeakTapCommand.ChangeCanExecute();
            BudgetTapCommand.ChangeCanExecute();
            PortTapCommand.ChangeCanExecute();
            HrdTypeTapCommand.ChangeCanExecute();
            ShowPortNameLayoutCommand.ChangeCanExecute();
        }
    }
}
