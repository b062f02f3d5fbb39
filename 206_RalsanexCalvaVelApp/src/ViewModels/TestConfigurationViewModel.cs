/*
 * Loads the available test configurations, preselects one and saves the user's choice.
 * GetTestConfigurationAsyc fetches the list under a timeout taken from configuration, sorts it by
 * name, and selects the entry whose id was saved in preferences, or the default entry when no name
 * was saved. UpdateTestConfigurationCommand writes the selected entry's name, id and monitoring
 * type to preferences and closes the modal, so the next load preselects it. Busy state, the
 * cancellation source, the configuration list and the error fields come from TestViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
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
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Storage;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    [QueryProperty(nameof(RouteName), "routename")]
    [QueryProperty(nameof(RouteId), "routeid")]
    [QueryProperty(nameof(TestSetupId), "testsetupid")]
    [QueryProperty(nameof(RtuId), "rtuid")]
    public class TestConfigurationViewModel : TestViewModel
    {
        private readonly IPreferences _preferences;

        public TestConfigurationViewModel(IAuthenticationService authenticationService,
                                          IFmsApiService fmsApiService,
                                          IGeolocation geolocationService,
                                          IConnectivityService connectivityService,
                                          IDiagnosticsService diagnosticsService,
                                          INotificationService notificationService,
                                          IConfiguration configuration,
                                          IRoutingService routingService,
                                          IPreferences preferences,
                                          IMessenger messenger
)
            : base(authenticationService, fmsApiService, geolocationService, connectivityService, diagnosticsService, notificationService, configuration, routingService, messenger)
        {
            _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));

            // StartTestCommand comes from the base class; here it clears any shown error and loads
            // the configurations, and only while online.
            StartTestCommand = new Command(async () =>
            {
                RemoveErrorMessageAndHideErrorPanel();
                await GetTestConfigurationAsyc();
            }, () => IsConnected);

            UpdateTestConfigurationCommand = new Command(async () => await UpdateTestConfig());
            // The same load behind a refresh indicator, also clearing any previous error first.
            LoadingTestConfigDetailsCommand = new Command(async () => {
                RemoveErrorMessageAndHideErrorPanel();
                await ReloadTestConfigDetails(); 
            }, () => IsConnected);
        }

        public Command UpdateTestConfigurationCommand { get; set; }
        public Command LoadingTestConfigDetailsCommand { get; set; }

        bool isRefreshing;
        public bool IsRefreshing
        {
            get => isRefreshing;
            set => SetProperty(ref isRefreshing, value);
        }

        async Task ReloadTestConfigDetails()
        {
            IsRefreshing = true; 
            // When offline the indicator is still toggled but nothing is fetched.
            if (IsConnected)
                await GetTestConfigurationAsyc();

            IsRefreshing = false;
        }

        bool showTestConfig;
        public bool ShowTestConfig
        {
            get => showTestConfig;
            set => SetProperty(ref showTestConfig, value);
        }

        TestConfigDetail selectedItem;
        public TestConfigDetail SelectedItem
        {
            get => selectedItem;
            set => SetProperty(ref selectedItem, value);
        }

        private async Task GetTestConfigurationAsyc()
        {
            if (IsBusy)
                return;

            IsBusy = true;
            TestRunning = true;
            // Hidden until a list has loaded; a failure or a null list below leaves it hidden.
            ShowTestConfig = false;

            // The timeout is HrdTestTimeoutSeconds in milliseconds, so 30 seconds gives 30000; the
            // source is disposed when the block ends, early return included.
            using (TestCancellationTokenSource = new CancellationTokenSource(_configuration.HrdTestTimeoutSeconds * 1000))
            {
                try
                {
                    if (IsConnected)
                    {
                        List<TestConfigDetail> testConfigDetails = new();
                        var token = await _authenticationService.GetAccessToken();
                        if (string.IsNullOrEmpty(token))
                        {
                            await _routingService.RedirectToLogin();
                            // This return still runs finally, clearing IsBusy and TestRunning.
                            return;
                        }
                        TestConfigList.Clear();
                        // WaitAsync stops waiting once the timeout token fires, without cancelling
                        // the request itself. ConfigureAwait(true) resumes on the captured
                        // context, so the collection changes below stay on that context.
                        testConfigDetails = await _fmsApiService.GetTestConfigAsync(token).WaitAsync(TestCancellationTokenSource.Token).ConfigureAwait(true);
                        if (testConfigDetails != null)
                        {
                            foreach (var testConfigDetail in testConfigDetails)
                            {
                                // Every entry starts unselected, and only the saved or default
                                // entry is marked below.
                                testConfigDetail.IsSelected = false;
                                TestConfigList.Add(testConfigDetail);
                            }

                            // Replaces the collection with a name-sorted copy rather than sorting
                            // in place.
                            TestConfigList = GetObservationCollection(TestConfigList.OrderBy(x => x.Name));

                            TestConfig = _preferences.Get(Resources.Localization.TEST_CONFIG, string.Empty);
                            TestConfigId = _preferences.Get(Resources.Localization.TEST_CONFIG_ID, string.Empty);

                            // With no saved name, the entry flagged IsDefault is chosen; otherwise
                            // the saved id is matched as text, so a saved "12" matches the entry
                            // whose Id prints as 12. No match leaves SelectedItem null and nothing
                            // marked.
                            SelectedItem = TestConfig == string.Empty ? TestConfigList.FirstOrDefault(x => x.IsDefault) : TestConfigList.FirstOrDefault(x => x.Id.ToString() == TestConfigId);
                            if (SelectedItem != null)
                            {
                                SelectedItem.IsSelected = true;
                            }

                            ShowTestConfig = true;
                        }
                    }
                }
                catch (ConcurrencyException)
                {
                    _notificationService.DisplayToast(Localization.EXCEPTION_502_BAD_GATEWAY_MSG, ToastMessageType.Error, 10);
                }
                catch (ResponseApiErrorException ex)
                {
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string>() { { "StartTestAsync", "Exception" } });
                    // Either value can be null when the exception carries no measurement error;
                    // the flag below shows the error panel.
                    MeasurementErrorMessageKey = ex.MeasurementError?.ErrorMessageKey;
                    MeasurementErrorMessage = ex.MeasurementError?.ErrorMessage;
                    DisplayMeasurementError = true;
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
                    _diagnosticsService.TrackError(ex, new Dictionary<string, string>() { { "StartTestAsync", "Exception" } });
                    _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error, 10);
                }
                finally
                {
                    IsBusy = false;
                    TestRunning = false;
                }
            }

        }

        /// <summary>
        /// A null selection writes nothing. The name and id stored here are what
        /// GetTestConfigurationAsyc reads back to preselect an entry, with the id stored as text.
        /// </summary>
        public void SaveTestConfiguration(TestConfigDetail testConfigDetails)
        {
            if (testConfigDetails != null)
            {
                _preferences.Set(Resources.Localization.TEST_CONFIG, testConfigDetails.Name);
                _preferences.Set(Resources.Localization.TEST_CONFIG_ID, testConfigDetails.Id.ToString());
                _preferences.Set(Resources.Localization.MONITORING_TEST_TYPE, testConfigDetails.MonitoringType);
            }
        }

        private async Task UpdateTestConfig()
        {
            SaveTestConfiguration(SelectedItem);
            // Closes the modal after saving, so with no selection it closes without changing the
            // stored choice.
            await _routingService.GoBackFromModal();
        }

        private ObservableCollection<TestConfigDetail> GetObservationCollection(IOrderedEnumerable<TestConfigDetail> testConfigDetails)
        {
            return new ObservableCollection<TestConfigDetail>(testConfigDetails.Cast<TestConfigDetail>());
        }

        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            // StartTestCommand and LoadingTestConfigDetailsCommand are enabled only while
            // IsConnected holds.
            StartTestCommand.ChangeCanExecute();
            UpdateTestConfigurationCommand.ChangeCanExecute();
            LoadingTestConfigDetailsCommand.ChangeCanExecute();
        }
    }
}
