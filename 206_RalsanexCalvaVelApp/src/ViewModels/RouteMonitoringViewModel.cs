using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.ViewModels.SharedObject;
using MvvmHelpers;
using Ralsanex.CalvaVel.App.Resources;

using Command = Microsoft.Maui.Controls.Command;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    /// <summary>
    /// Page displaying troubleshooting data of an Optical Route in the MonitoringView
    /// </summary>
    public class RouteMonitoringViewModel : BaseViewModel
    {
        private readonly IFmsApiService _fmsApiService;
        private readonly IAuthenticationService _authenticationService;
        private readonly IRoutingService _routingService;
        private readonly IRouteTerminalPorts _routeTerminalPorts;

        /// <summary>
        /// Indicates that data needs to be reloaded
        /// </summary>
        private bool _dataNeedsToBeReloaded;

        /// <summary>
        /// Command to refresh route monitoring data
        /// </summary>
        public Command ReloadDataCommand { get; }

        /// <summary>
        /// Command to refresh route monitoring data only when necessary
        /// </summary>
        public Command ReloadDataIfNecessaryCommand { get; }

        /// <summary>
        /// Last Summary FM result fault indicator
        /// </summary>
        private bool _lastHasFault;

        /// <summary>
        /// Last Valid (having test time) Baseline result
        /// </summary>
        private BaseTestResult _lastBaselineResult;

        /// <summary>
        /// Command to navigate to latest baseline troubleshooting results
        /// </summary>
        public Command GoToLatestBaselineResultCommand { get; }

        /// <summary>
        /// Command to load route monitoring data from MonitoringViewModel page
        /// </summary>
        public Command LoadMonitoringDataCommand { get; }

        /// <summary>
        /// Command to go to route HRD details page
        /// </summary>
        public Command GoToHRDSummaryDetailsCommand { get; }

        /// <summary>
        /// OpticalRoute detail
        /// </summary>
        private FmsOpticalRoute route = new FmsOpticalRoute { Type = nameof(OpticalRouteType.PonOpticalRoute) };
        public FmsOpticalRoute Route
        {
            get => route;
            set => SetProperty(ref route, value);
        }

        /// <summary>
        /// Latest troubleshooting test results for optical route
        /// </summary>
        private ObservableRangeCollection<FastMonitoringTestResult> _latestTroubleshootingMeasures = new ObservableRangeCollection<FastMonitoringTestResult>();
        public ObservableRangeCollection<FastMonitoringTestResult> LatestTroubleshootingMeasures
        {
            get => _latestTroubleshootingMeasures;
            set => SetProperty(ref _latestTroubleshootingMeasures, value);
        }

        /// <summary>
        /// Used to display loading label 
        /// </summary>
        private bool _displayLoading = true;
        public bool DisplayLoading
        {
            get => _displayLoading;
            set => SetProperty(ref _displayLoading, value);
        }

        /// <summary>
        /// Last FMS summary test result fault indicator
        /// </summary>
        public bool LastHasFault
        {
            get => _lastHasFault;
            set => SetProperty(ref _lastHasFault, value);
        }

        /// <summary>
        /// Last FMS result test category
        /// </summary>
        private string _lastFastMonitoringTestCategory = string.Empty;
        public string LastFastMonitoringTestCategory
        {
            get => _lastFastMonitoringTestCategory;
            set => SetProperty(ref _lastFastMonitoringTestCategory, value);
        }

        /// <summary>
        /// Last FMS result test time
        /// </summary>
        private string _lastFastMonitoringTestDate = string.Empty;
        public string LastFastMonitoringTestDate
        {
            get => _lastFastMonitoringTestDate;
            set => SetProperty(ref _lastFastMonitoringTestDate, value);
        }

        /// <summary>
        /// Last valid Baseline result, possibly empty
        /// </summary>
        public BaseTestResult LastBaselineResult
        {
            get => _lastBaselineResult;
            set => SetProperty(ref _lastBaselineResult, value);
        }

        /// <summary>
        /// Test type selected by technician prior to navigating to the crossed optical terminal port details page
        /// </summary>
        public TestType TestType { get; set; }

        /// <summary>
        /// Optical Device Port 
        /// </summary>
        private List<FmsOpticalDevicePort> _opticalTerminalPorts = new List<FmsOpticalDevicePort>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fmsApiService"></param>
        /// <param name="authenticationService"></param>
        /// <param name="routingService"></param>
        /// <param name="connectivityService"></param>
        /// <param name="routeTerminalPorts"></param>
        /// <param name="messenger"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public RouteMonitoringViewModel(
            IFmsApiService fmsApiService,
            IAuthenticationService authenticationService,
            IRoutingService routingService,
            IConnectivityService connectivityService,
            IRouteTerminalPorts routeTerminalPorts,
            IMessenger messenger)
            : base(connectivityService)
        {
            _fmsApiService = fmsApiService ?? throw new ArgumentNullException(nameof(fmsApiService));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            _routingService = routingService ?? throw new ArgumentNullException(nameof(routingService));
            
            // Unlike the services above, this dependency is not null-checked, so a null value
            // fails on the ListChanged subscription below with a NullReferenceException rather
            // than an ArgumentNullException.
            _routeTerminalPorts = routeTerminalPorts;

            // Every command is gated on connectivity; ConnectivityChangeRefreshCanExecutes must
            // re-query each one when the network state flips.
            LoadMonitoringDataCommand = new Command(
                async () => await LoadMonitoringData(),
                () => IsConnected);

            // This command runs the same load as LoadMonitoringDataCommand; both stay separate
            // commands so each can be bound on its own.
            ReloadDataCommand = new Command(
                async () => await LoadMonitoringData(),
                () => IsConnected);

            ReloadDataIfNecessaryCommand = new Command(
                async () => await ReloadDataIfNecessaryAsync(),
                () => IsConnected);

            GoToLatestBaselineResultCommand = new Command(
                async () => await GoToLatestBaselineResult(),
                () => IsConnected);


            GoToHRDSummaryDetailsCommand = new Command(
                async () => await GoToHRDSummaryDetails(),
                () => IsConnected);

          

            // The subscription is never removed, so the port source holds this view model for as
            // long as the source lives.
            _routeTerminalPorts.ListChanged += RouteTerminalOnListChanged;
        }

        private void RouteTerminalOnListChanged(object sender, List<FmsOpticalDevicePort> e)
        {
            // The list is copied so later changes by the sender to its own list do not alter the
            // ports handed to the HRD page.
            _opticalTerminalPorts = new List<FmsOpticalDevicePort>(e);
        }

        private async Task LoadMonitoringData()
        {
            DisplayLoading = true;
            // Old measures are cleared before the token check, so a redirect to login leaves an
            // empty list with the loading label still shown.
            LatestTroubleshootingMeasures.Clear();
            

            string token = await _authenticationService.GetAccessToken();
            if (string.IsNullOrEmpty(token))
            {
                // DisplayLoading stays true on this path because the method returns before the
                // end.
                await _routingService.RedirectToLogin();
                return;
            }

            // Start getting the latest troubleshooting measures for optical route
            Task<List<FastMonitoringTestResult>> troubleshootingMeasuresTask = _fmsApiService.GetTroubleshootingMeasures(token, Route);

            // Load latest FST result
            Task loadLastFastMonitoringTestSummaryTask = LoadLastFastMonitoringTestSummaryAsync(token);

            // Load latest Baseline result
            Task loadLatestBaselineResultSummaryTask = LoadLatestBaselineResultSummaryAsync(token);

            // The three requests run at the same time; if any of them throws, the measures are not
            // added, the loading label is hidden and the data is marked for a later reload.
            try
            {
                await Task.WhenAll(new[]
                {
                    troubleshootingMeasuresTask,
                    loadLastFastMonitoringTestSummaryTask,
                    loadLatestBaselineResultSummaryTask
                });
            }
            catch (Exception)
            {
                DisplayLoading = false;
                _dataNeedsToBeReloaded = true;
                return;
            }

            // Add troubleshooting measures for optical route
            if (troubleshootingMeasuresTask.Result != null)
                LatestTroubleshootingMeasures.AddRange(troubleshootingMeasuresTask.Result, NotifyCollectionChangedAction.Add);

            // Only reached when all three loads completed without throwing.
            DisplayLoading = false;
        }

        private async Task ReloadDataIfNecessaryAsync()
        {
            // The flag is set to true by a failed load or by other code.
            if (_dataNeedsToBeReloaded)
            {
                // The flag is cleared before the load; a failed load sets it again, so a failed
                // reload is tried again next time.
                _dataNeedsToBeReloaded = false;
                await LoadMonitoringData();
            }
        }

        private async Task LoadLastFastMonitoringTestSummaryAsync(string token)
        {
            // The fields are reset first so a failed or empty response never leaves the previous
            // route's summary on screen.
            LastFastMonitoringTestCategory = String.Empty;
            LastFastMonitoringTestDate = null;
            LastHasFault = false;

            // Load latest Fast Monitoring Test Summary
            FastMonitoringTestResult lastFastMonitoringTestSummary = await _fmsApiService.GetLastFastMonitoringTestResultSymmaryAsync(token, Route.Id.ToString(), null);

            // A summary with neither a test time nor a category counts as no test, and only the
            // "no last test" label is shown. If only one of the two is present, the summary is
            // still displayed.
            if (lastFastMonitoringTestSummary is null || (!lastFastMonitoringTestSummary.TestTime.HasValue && lastFastMonitoringTestSummary.TestCategory == null))
            {
                LastFastMonitoringTestCategory = Localization.LABEL_NO_LAST_TEST;
                return;
            }
            LastFastMonitoringTestCategory = lastFastMonitoringTestSummary.TestCategory;
            LastFastMonitoringTestDate = lastFastMonitoringTestSummary.FormattedTestTime;
            if (lastFastMonitoringTestSummary.HasFault.HasValue)
            {
                // A missing fault flag keeps the false value set above, so an unknown state shows
                // as no fault.
                LastHasFault = lastFastMonitoringTestSummary.HasFault.Value;
            }
        }

        private async Task LoadLatestBaselineResultSummaryAsync(string token)
        {
            // Cleared before the request so the baseline button hides during loading and stays
            // hidden if no valid result arrives.
            LastBaselineResult = null;  // Remove button to go to Troubleshooting from the MonitoringView

            // Load Latest Baseline Result
            BaseTestResult latestBaselineTestSummary = await _fmsApiService.GetLastBaselineTestResultSummaryAsync(token, Route.Id.ToString());

            // Display GO TO BASELINE button which is hidden by default (home.xaml) when valid (test time) result
            if (latestBaselineTestSummary is null || !latestBaselineTestSummary.TestTime.HasValue)
            {
                return;
            }

            // Display latest baseline test.
            LastBaselineResult = latestBaselineTestSummary;
        }

        private async Task GoToHRDSummaryDetails()
        {
            
            HrdSummaryViewModel vm = ServiceHelper.GetService<HrdSummaryViewModel>();
            // The shared port list is passed by reference; it is replaced, not mutated, on each
            // ListChanged.
            vm.CrossedOpticalDevicePorts = _opticalTerminalPorts;
            // The route name is escaped because it may contain query characters. The test setup id
            // is the first entry, and it becomes empty when TestSetups is null or empty.
            await _routingService.GoToAsync($"HRDSummaryDetails?routename={Uri.EscapeDataString(Route.Name)}&routeid={Route.Id}&testsetupid={Route.TestSetups?.FirstOrDefault()}");
        }

        private async Task GoToLatestBaselineResult()
        {
            // The target view model comes from the service container, and its previous port state
            // is cleared before reuse.
            OpticalTerminalPortDetailsViewModel vm = ServiceHelper.GetService<OpticalTerminalPortDetailsViewModel>();

            vm.OpticalTerminalPorts?.Clear();
            vm.OpticalDevicePort = null;
            vm.OpticalTerminalNamePortNumber = Route.Name;

            // This assumes LastBaselineResult is not null; the command is only gated on
            // connectivity, so the view must hide it while no baseline exists.
            await NavigateToTestDetailAsync(vm,LastBaselineResult.resultId);
        }

        /// <summary>
        /// Navigates to Test Detail view
        /// </summary>
        /// <param name="portDetailsViewModel">Port details view model of the target view</param>
        /// <param name="ResultId">Result to display</param>
        private async Task NavigateToTestDetailAsync(OpticalTerminalPortDetailsViewModel portDetailsViewModel, string ResultId = "")
        {
            portDetailsViewModel.IsPonOpticalRoute = Route.IsPonType();
            // These display flags depend on the TestType already set on the target view model, not
            // on this class's TestType property.
            portDetailsViewModel.DisplayFeederCalibration = portDetailsViewModel.TestType == TestType.RemoteiOLM;
            portDetailsViewModel.DisplayRemoteiOLMSelectionForWavelengths = portDetailsViewModel.TestType == TestType.RemoteiOLM;
            portDetailsViewModel.DisplayTestConfigSelection = (portDetailsViewModel.TestType != TestType.Precision);
            portDetailsViewModel.DisplayWavelengthConfigSelection = (portDetailsViewModel.TestType != TestType.Precision);

            // "terminalportsupported" is false because this route-level view has no selected
            // terminal port.
            await _routingService.GoToAsync("opticalTerminalPortDetails", new Dictionary<string, object>
            {
                { "routeid", Route.Id },
                { "routename", Route.Name },
                { "testsetupid", Route.TestSetups?.FirstOrDefault()},  
                { "resultid", ResultId },
                { "rtuid", Route.RtuId},
                { "terminalportsupported", false }
            });
        }

        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            LoadMonitoringDataCommand.ChangeCanExecute();
            ReloadDataCommand.ChangeCanExecute();
            ReloadDataIfNecessaryCommand.ChangeCanExecute();
            GoToLatestBaselineResultCommand.ChangeCanExecute();
            GoToHRDSummaryDetailsCommand.ChangeCanExecute();
            // The base call runs last so the base class can refresh its own commands after these.
            base.ConnectivityChangeRefreshCanExecutes();
        }
    }
}
