/*
 * Lets the user pick ports of one optical terminal and link them to a route. Navigation sets
 * SerializedOpticalTerminal and RouteId; the first deserializes the terminal, loads its name and
 * site, then fills OpticalTerminalDetailPorts a page at a time, adding each effective port's
 * linked route and last test summary. Each added port is watched, so CanLinkPortsToTerminal and
 * AllPortsSelected follow its check state. Confirming links checked unlinked ports to the route
 * and moves already-linked ones onto it, then navigates back and sends a message. IsBusy is shared
 * by loading and linking, so a call made while another runs returns without doing anything.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Services.AnalyticsService;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Ralsanex.CalvaVel.App.Models.Exceptions;
using Newtonsoft.Json;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    [QueryProperty(nameof(SerializedOpticalTerminal), "opticalTerminal")]
    [QueryProperty(nameof(RouteId), "routeId")]
    public class TerminalPortSelectionViewModel : BaseViewModel
    {
        private readonly IFmsApiService _fmsApiService;
        private readonly IAuthenticationService _authenticationService;
        private readonly IRoutingService _routingService;
        private readonly IAnalyticsService _analyticsService;
        private readonly INotificationService _notificationService;
        private readonly IDiagnosticsService _diagnosticsService;
        private readonly IMessenger _messenger;
        
        /// <summary>
        /// Terminal deserialized from the navigation query; its Id selects which ports are fetched
        /// and its SiteId which site name is shown.
        /// </summary>
        private FmsOpticalDevice _passedOpticalTerminal;
        /// <summary>
        /// Position in the terminal's full port list up to which ports have been scanned, counting
        /// ineffective ones that were skipped; LoadPorts resets it to 0 so paging restarts.
        /// </summary>
        private int _currentlyLoadedPortIndex;
        private bool _canLinkPortsToTerminal;
        private bool _allPortsSelected;
        public Command OnAllPortSelectionChangedCommand { get; }
        public Command LoadMoreOpticalTerminalPortsCommand { get; }
        public Command ReloadOpticalTerminalPortsCommand { get; }
        public Command CancelSelectionCommand { get; }
        public Command ConfirmSelectionCommand { get; }
        public Command ToggleAllPortsSelectedCommand { get; }

        public TerminalPortSelectionViewModel(IFmsApiService fmsApiService, IConnectivityService connectivityService, IAuthenticationService authenticationService, IRoutingService routingService, IAnalyticsService analyticsService, INotificationService notificationService, IDiagnosticsService diagnosticsService, IMessenger messenger)
            : base(connectivityService)
        {
            // Every service is required; a null argument stops construction at once.
            _fmsApiService = fmsApiService ?? throw new ArgumentNullException(nameof(fmsApiService));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            _routingService = routingService ?? throw new ArgumentNullException(nameof(routingService));
            _analyticsService = analyticsService ?? throw new ArgumentNullException(nameof(analyticsService));
            _notificationService = notificationService ?? throw new ArgumentNullException(nameof(notificationService));
            _diagnosticsService = diagnosticsService ?? throw new ArgumentNullException(nameof(diagnosticsService));
            _messenger = messenger ?? throw new ArgumentNullException(nameof(messenger));
            
            OnAllPortSelectionChangedCommand = new Command(OnAllPortSelectionChanged);
            ReloadOpticalTerminalPortsCommand = new Command(async () => await ReloadOpticalTerminalPorts(), () => IsConnected);
            CancelSelectionCommand = new Command(CancelSelection);
            // Confirmation is offered only while online and with at least one checked port.
            ConfirmSelectionCommand = new Command(ConfirmSelection, () => IsConnected && OpticalTerminalDetailPorts.Any(x => x.Checked));
            ToggleAllPortsSelectedCommand = new Command(ToggleAllPortsSelected);
            LoadMoreOpticalTerminalPortsCommand = new Command(async () => await LoadMorePortsDetailsAsync(), () => IsConnected);
            // Subscribing here lets every port added later be hooked to PortItemPropertyChanged.
            OpticalTerminalDetailPorts.CollectionChanged += OpticalTerminalDetailPortsOnCollectionChanged;
        }

        /// <summary>
        /// Hides the base member of the same name and raises no change notification; the view sees
        /// the terminal through Name and Site instead.
        /// </summary>
        public new FmsOpticalDevice OpticalTerminal
        {
            get => _passedOpticalTerminal;
            set => _passedOpticalTerminal = value;
        }

        /// <summary>
        /// Write-only target of the "opticalTerminal" query value; the load it starts is not
        /// awaited, so the setter returns before the terminal and its ports are loaded.
        /// </summary>
        public string SerializedOpticalTerminal
        {
            set
            {
                LoadPassedTerminal(value);
            }
        }

        string routeId = string.Empty;
        public string RouteId
        {
            get => routeId;
            set => SetProperty(ref routeId, value);
        }

        ObservableCollection<SelectableOpticalDevicePort> _opticalTerminalDetailPorts = new ();
        public ObservableCollection<SelectableOpticalDevicePort> OpticalTerminalDetailPorts
        {
            get => _opticalTerminalDetailPorts;
            set => SetProperty(ref _opticalTerminalDetailPorts, value);
        }
        
        string _name = string.Empty;
        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                    return;
                _name = value;
                OnPropertyChanged();
            }
        }
        
        string _site = string.Empty;
        public string Site
        {
            get => _site;
            set
            {
                if (_site == value)
                    return;
                _site = value;
                OnPropertyChanged();
            }
        }

        public bool CanLinkPortsToTerminal
        {
            get => _canLinkPortsToTerminal;
            set => SetProperty(ref _canLinkPortsToTerminal, value);
        }

        bool _displayLoading = true;
        public bool DisplayLoading
        {
            get => _displayLoading;
            set => SetProperty(ref _displayLoading, value);
        }
        
        public bool AllPortsSelected
        {
            get => _allPortsSelected;
            set => SetProperty(ref _allPortsSelected, value);
        }

        bool _isPortRefreshing = true;
        public bool IsPortRefreshing
        {
            get => _isPortRefreshing;
            set => SetProperty(ref _isPortRefreshing, value);
        }

        /// <summary>
        /// Only added items are hooked; Clear raises a Reset event that carries no removed items,
        /// which is why ClearOpticalTerminalDetailPorts unhooks each port itself before clearing.
        /// </summary>
        private void OpticalTerminalDetailPortsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (INotifyPropertyChanged item in e.NewItems)
                    item.PropertyChanged += PortItemPropertyChanged;
            }
        }

        /// <summary>
        /// Any property change on any port recomputes both flags over the whole list; for example,
        /// two of three ports checked gives CanLinkPortsToTerminal true and AllPortsSelected false.
        /// </summary>
        private void PortItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CanLinkPortsToTerminal = OpticalTerminalDetailPorts.Any(x => x.Checked);
            AllPortsSelected = OpticalTerminalDetailPorts.All(x => x.Checked);
        }
        
        private void ToggleAllPortsSelected()
        {
            // Inverts the current all-selected state and pushes it to every port, so one tap
            // checks all or unchecks all.
            var selection = !AllPortsSelected;
            foreach (var port in OpticalTerminalDetailPorts)
                port.Checked = selection;
        }

        /// <summary>
        /// Copies AllPortsSelected onto every port, for when that flag has been changed directly,
        /// such as by a bound checkbox.
        /// </summary>
        private void OnAllPortSelectionChanged()
        {
            foreach (var port in OpticalTerminalDetailPorts)
            {
                port.Checked = AllPortsSelected;
            }
        }
        
        private void CancelSelection()
        {
            // Navigation is started but not awaited.
            _ = _routingService.GoBack();
        }

        private async Task LoadPassedTerminal(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // The loading overlay is shown and the pull-to-refresh indicator hidden before the
                // busy check.
                DisplayLoading = true;
                IsPortRefreshing = false;
                
                if (IsBusy)
                    return;

                IsBusy = true;
                // A null token means the user was sent to login; the busy flag is released and
                // nothing is loaded.
                var token = await Authenticate();
                if (token == null)
                {
                    IsBusy = false;
                    return;
                }

                // The JSON text "null" gives a null terminal; the null-conditional reads then
                // leave Name null and skip the site lookup.
                OpticalTerminal = JsonConvert.DeserializeObject<FmsOpticalDevice>(value);
                Name = OpticalTerminal?.Name;

                if (!string.IsNullOrEmpty(OpticalTerminal?.SiteId))
                {
                    await LoadSite(token);
                }

                // Released before LoadPorts because LoadMorePortsDetailsAsync returns at once
                // while IsBusy is set.
                IsBusy = false;
                await LoadPorts();
                DisplayLoading = false;
            }
        }

        /// <summary>
        /// Sorts checked, valid ports into two lists: ports with no route are linked to RouteId,
        /// and ports already on a route have that route replaced. Each port is sent in its own API
        /// call, one after another.
        /// </summary>
        public async Task LinkRouteDeviceAsync()
        {
            if (IsBusy)
                return;

            IsBusy = true;
            bool displayNotificationSuccess = false;
            try
            {
                var token = await Authenticate();
                // This return still passes through finally, so the page navigates back and the
                // message is sent.
                if (token == null)
                {
                    IsBusy = false;
                    return;
                }

                var portsValidToLink = new List<FmsOpticalDevicePort>();
                var portToReLink = new List<FmsOpticalDevicePort>();
                foreach (var port in OpticalTerminalDetailPorts)
                {
                    if (ValidateLinkRouteDevice(token, port))
                    {
                        if (port.Routes.Count < 1)
                        {
                            portsValidToLink.Add(port);
                        }
                        else
                        {
                            portToReLink.Add(port);
                        }
                    }
                }

                // The API calls are made only when RouteId parses as an integer.
                if (int.TryParse(RouteId, out var routeId))
                {
                    if (portsValidToLink.Count != 0)
                    {
                        _analyticsService?.Track(AnalyticsEvents.LINKPORTTOROUTE.ToString());
                        foreach (var fmsOpticalDevicePort in portsValidToLink)
                        {
                            await _fmsApiService.LinkPortsToRouteAsync(token, routeId, new List<FmsOpticalDevicePort>() { fmsOpticalDevicePort });
                        }
                    }

                    if (portToReLink.Count != 0)
                    {
                        _analyticsService?.Track(AnalyticsEvents.CHANGEPORTROUTE.ToString());
                        foreach (var fmsOpticalDevicePort in portToReLink)
                        {
                            await _fmsApiService.ReplaceRouteInPortAsync(token, routeId, fmsOpticalDevicePort);
                        }
                    }
                }
                
                // Reached only when no call threw, so the success toast is shown only then.
                displayNotificationSuccess = true;
            }
            catch (ResponseApiErrorException ex)
            {
                // Prefers the API's own error text and falls back to the localized link error when
                // it is empty.
                var message = string.IsNullOrEmpty(ex.Message) ?  Resources.Localization.MSG_ROUTE_LINKED_ERROR : ex.Message;
                _diagnosticsService.TrackError(ex, new Dictionary<string, string>() { { "LinkRouteError", message } });
                _notificationService.DisplayToast(message, Models.Enums.ToastMessageType.Error, 15);
            }
            catch (Exception e)
            {
                _diagnosticsService.TrackError(e, new Dictionary<string, string>() { { "LinkRouteError", e.Message } });
                _notificationService.DisplayToast(Resources.Localization.MSG_ROUTE_LINKED_ERROR, Models.Enums.ToastMessageType.Error, 10);
            }
            finally
            {
                // Runs on success and failure alike, so the page is left and listeners are told to
                // refresh whichever way linking ended.
                await _routingService.GoBack();
                _messenger.Send(new TerminalPortsLinkedToOpticalRouteMessage<TerminalPortSelectionViewModel>("TerminalPortsLinkedToOpticalRoute"));
                if (displayNotificationSuccess)
                    _notificationService.DisplayToast(Resources.Localization.MSG_ROUTE_LINKED_SUCCESS, Models.Enums.ToastMessageType.Success);
            }
            IsBusy = false;
        }

        bool ValidateLinkRouteDevice(string token, SelectableOpticalDevicePort port)
        {
            // A port qualifies only if it has positive device and port ids, is checked, and a
            // non-empty token is available.
            return port.DeviceId > 0 && port.Id > 0 && port.Checked && !string.IsNullOrEmpty(token);
        }

        /// <summary>
        /// Drives the pull-to-refresh indicator around a full reload that starts from the first
        /// port.
        /// </summary>
        async Task ReloadOpticalTerminalPorts()
        {
            IsPortRefreshing = true;
            await LoadPorts();
            IsPortRefreshing = false;
        }

        async Task LoadPorts()
        {
            // Clearing and resetting the index makes the next page start at port 0 of a freshly
            // fetched list.
            ClearOpticalTerminalDetailPorts();
            _currentlyLoadedPortIndex = 0;
            await LoadMorePortsDetailsAsync();
        }

        /// <summary>
        /// async void so it fits a Command action; exceptions raised during linking are handled
        /// inside LinkRouteDeviceAsync.
        /// </summary>
        async void ConfirmSelection()
        {
            await LinkRouteDeviceAsync();
        }

        void ClearOpticalTerminalDetailPorts()
        {
            foreach (var port in OpticalTerminalDetailPorts)
            {
                port.PropertyChanged -= PortItemPropertyChanged;
            }
            OpticalTerminalDetailPorts?.Clear();
        }

        /// <summary>
        /// Fetches the terminal's complete port list on each call and takes the next slice of up to
        /// maxNumberOfPortsToLoad from _currentlyLoadedPortIndex. For example, with 60 ports and
        /// the index at 50, requestedPortsToLoad is 10, so loadMaxPort is 10, loadUntilPort is 60
        /// and ports 50 to 59 are scanned; once all ports are scanned the slice is empty.
        /// </summary>
        public async Task LoadMorePortsDetailsAsync(int maxNumberOfPortsToLoad = 25)
        {
            if (IsBusy)
                return;

            IsBusy = true;
            string token = await Authenticate();
            if (token == null)
            {
                IsBusy = false;
                return;
            }

            var ports = await _fmsApiService.GetOpticalDeviceAllPortsAsync(token,(int)OpticalTerminal.Id);
            int loadMaxPort = 0;
            int requestedPortsToLoad = (ports.Count - _currentlyLoadedPortIndex);
            loadMaxPort = maxNumberOfPortsToLoad <= requestedPortsToLoad ? maxNumberOfPortsToLoad : requestedPortsToLoad;
            int loadUntilPort = _currentlyLoadedPortIndex + loadMaxPort;
            if (ports.Count != 0)
            {
                var portsToProcess = new List<FmsOpticalDevicePort>();
                for (int i = _currentlyLoadedPortIndex; i < loadUntilPort; i++)
                {
                    // Ineffective ports are left out but still advance the index, so the next page
                    // does not scan them again.
                    if (ports[i].IsEffective)
                    {
                        portsToProcess.Add(ports[i]);
                    }
                    _currentlyLoadedPortIndex += 1;
                }
                // Details for the slice are fetched concurrently; results are added in port-list
                // order because portTasks keeps the order of portsToProcess.
                var portTasks = portsToProcess.Select(port => GetPortInfoAsync(token, port)).ToList();
                await Task.WhenAll(portTasks);
                foreach (var portTask in portTasks)
                {
                    // Each Add raises CollectionChanged, which hooks the port's PropertyChanged.
                    OpticalTerminalDetailPorts.Add(portTask.Result);
                }
            }
            IsBusy = false;
        }

        private async Task<SelectableOpticalDevicePort> GetPortInfoAsync(string token, FmsOpticalDevicePort port)
        {

            // Starts from an empty route so a port without routes still yields a route object;
            // when a port has several route ids only the first is looked up.
            var route = new FmsOpticalRoute();
            if (port.Routes.Count != 0)
            {
                route = await _fmsApiService.GetOpticalRouteAsync(token, port.Routes.FirstOrDefault().ToString());
            }

            // Also true for the empty route, so the test summary is requested for unlinked ports
            // too, using that route's Id.
            if (route != null)
            {
                var testResult = await _fmsApiService.GetLastTestResultSummaryAsync(token, route.Id.ToString(), port.Id.ToString());
                port.LastTestResultSummary = testResult;
            }
            // LinkedRoute and LinkedRouteId become null only when the route lookup returned null.
            return new SelectableOpticalDevicePort(port)
            {
                LinkedRoute = route?.Name, LinkedRouteId = route?.Id
            };
        }

        private async Task LoadSite(string token)
        {
            var routeProperties = await _fmsApiService.GetSiteAsync(token, OpticalTerminal.SiteId);
            Site = routeProperties.Name;
        }

        /// <summary>
        /// Returns null after redirecting to login when no token is available; each caller treats
        /// null as a signal to release IsBusy and stop.
        /// </summary>
        async Task<string> Authenticate()
        {
            var token = await _authenticationService.GetAccessToken();
            if (string.IsNullOrEmpty(token))
            {
                await _routingService.RedirectToLogin();
                return null;
            }

            return token;
        }

        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            // Re-evaluates the reload and load-more commands, both of which are disabled while
            // offline.
            ReloadOpticalTerminalPortsCommand.ChangeCanExecute();
            LoadMoreOpticalTerminalPortsCommand.ChangeCanExecute();
        }
    }
}
