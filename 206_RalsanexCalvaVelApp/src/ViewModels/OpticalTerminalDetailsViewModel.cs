/*
 * Drives the detail page for one optical terminal that arrives as JSON through shell navigation.
 * It deserializes the terminal, decides whether the signed-in user may rename it, loads its site
 * name and then fills an observable list of selectable ports with route links and last test
 * summaries. Ports are read from the FMS API in slices of up to 50, and only effective ports are
 * kept. Each port's route is matched against the routes the user can access, and restriction flags
 * are raised for the rest. The shared IsBusy flag serializes the loading and navigation methods,
 * so a call made while another runs simply returns, and port checkbox changes feed back into the
 * selection flags and the confirm command.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Models.Exceptions;
using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Messages;
using System.ComponentModel;
using Microsoft.Extensions.Configuration;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Microsoft.Maui.Devices.Sensors;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Newtonsoft.Json;

namespace Ralsanex.CalvaVel.App.ViewModels;

/// <summary>
/// The shell query parameter "opticalterminal" is assigned to SerializedOpticalTerminal, whose
/// setter starts the whole page load.
/// </summary>
[QueryProperty(nameof(SerializedOpticalTerminal), "opticalterminal")]
public class OpticalTerminalDetailsViewModel : TestViewModel
{
    private string _site = string.Empty;

    private string _name = string.Empty;

    /// <summary>
    /// Token refreshed by Authenticate before API calls; it stays null until a token is first
    /// retrieved.
    /// </summary>
    private string _authToken;
    private FmsOpticalDevice _passedOpticalTerminal;
    /// <summary>
    /// Position in the full port list where the next slice starts; it counts every port passed
    /// over, effective or not, and LoadPorts resets it to 0.
    /// </summary>
    private int _currentlyLoadedPortIndex;

    private bool _allPortsSelected;
    private bool _inSelectionMode;
    private bool _isPortsSelected;
    private bool _canLinkPortsToTerminal;
    private bool _canModifyTerminalName;
    private bool _isAllLinkedPortsRestricted;
    private bool _isLinkedPortsRestricted;

    /// <summary>
    /// Starts true so the page shows loading until LoadPassedTerminal has loaded the first slice of
    /// ports.
    /// </summary>
    private bool _displayLoading = true;
    private bool _isPortRefreshing = true;

    private ObservableCollection<SelectableOpticalDevicePort> _opticalTerminalDetailPorts = new();

    public Command TogglePortSelectionCommand { get; }

    public Command ReloadOpticalTerminalPortsCommand { get; }

    public Command LoadMoreOpticalTerminalPortsCommand { get; }

    public Command EditTerminalNameCommand { get; }

    public Command ConfirmSelectionCommand { get; }

    public Command<SelectableOpticalDevicePort> LinkPortToRouteCommand { get; }

    public Command CancelSelectionCommand { get; }

    public Command GoToTestDetailCommand { get; set; }

    public Command ToggleAllPortsSelectedCommand { get; }

    public event EventHandler<string> OnModifyTerminalName;

    public event EventHandler<SelectableOpticalDevicePort> DisplayPortNotLinkedToRoute;

    public OpticalTerminalDetailsViewModel(
        IFmsApiService fmsApiService,
        IAuthenticationService authenticationService,
        IGeolocation geolocationService,
        IConnectivityService connectivityService,
        IDiagnosticsService diagnosticsService,
        INotificationService notificationService,
        IConfiguration configuration,
        IRoutingService routingService,
        IMessenger messenger) : base(
        authenticationService,
        fmsApiService,
        geolocationService,
        connectivityService,
        diagnosticsService,
        notificationService,
        configuration,
        routingService,
        messenger)
    {
        // Most commands are gated on IsConnected, and ConnectivityChangeRefreshCanExecutes
        // re-evaluates them when connectivity changes; CancelSelection and ToggleAllPortsSelected
        // have no predicate and stay enabled offline.
        TogglePortSelectionCommand = new Command(TogglePortSelection,() => IsConnected);
        // Confirm needs a connection and at least one checked port; PortItemPropertyChanged calls
        // ChangeCanExecute so this predicate is re-read when a checkbox changes.
        ConfirmSelectionCommand = new Command(ConfirmSelection, () =>
        {
            return IsConnected &&
                   OpticalTerminalDetailPorts.Any(x => x.Checked);
        });
        LinkPortToRouteCommand = new Command<SelectableOpticalDevicePort>(async port => await LinkPortToRoute(port), _ => IsConnected);
        CancelSelectionCommand = new Command(CancelSelection);
        ReloadOpticalTerminalPortsCommand = new Command(async () => await ReloadOpticalTerminalPorts(), () => IsConnected);
        // The command only raises OnModifyTerminalName with the current name; the API call itself
        // is done by ModifyTerminalName.
        EditTerminalNameCommand =
            new Command(() => OnModifyTerminalName?.Invoke(this, Name), () => CanModifyTerminalName);

        ToggleAllPortsSelectedCommand = new Command(ToggleAllPortsSelected);
        
        LoadMoreOpticalTerminalPortsCommand = new Command(async () => await LoadMorePortsDetailsAsync(), () => IsConnected);
        GoToTestDetailCommand = new Command<SelectableOpticalDevicePort>(portItem => GoToDetailsAsync(portItem), _ => IsConnected);
        // Hooks the initial collection once so that each port added later gets its PropertyChanged
        // subscribed.
        OpticalTerminalDetailPorts.CollectionChanged += OpticalTerminalDetailPortsOnCollectionChanged;
    }

    public FmsOpticalDevice OpticalTerminal
    {
        get => _passedOpticalTerminal;
        set => _passedOpticalTerminal = value;
    }

    public string SerializedOpticalTerminal
    {
        set
        {
            // Write-only: setting it starts LoadPassedTerminal without awaiting it, so loading
            // runs on after the setter returns.
            LoadPassedTerminal(value);
        }
    }
    
    public bool AllPortsSelected
    {
        get => _allPortsSelected;
        set
        {
            _allPortsSelected = value;
            OnPropertyChanged();
        }
    }
    
    //MAIN INFORMATION BOX
    public string Site
    {
        get => _site;
        set
        {
            // Early return skips OnPropertyChanged when the value is unchanged.
            if (_site == value)
            {
                return;
            }

            _site = value;
            OnPropertyChanged();
        }
    }

    public string Name
    {
        get => _name;
        set
        {
            if (_name == value)
            {
                return;
            }

            _name = value;
            OnPropertyChanged();
        }
    }

    public bool DisplayLoading
    {
        get => _displayLoading;
        set => SetProperty(ref _displayLoading, value);
    }

    public bool IsPortRefreshing
    {
        get => _isPortRefreshing;
        set => SetProperty(ref _isPortRefreshing, value);
    }

    public bool InSelectionMode
    {
        get => _inSelectionMode;
        set => SetProperty(ref _inSelectionMode, value);
    }

    public bool IsPortsSelected
    {
        get => _isPortsSelected;
        set => SetProperty(ref _isPortsSelected, value);
    }

    public bool CanLinkPortsToTerminal
    {
        get => _canLinkPortsToTerminal;
        set => SetProperty(ref _canLinkPortsToTerminal, value);
    }

    public ObservableCollection<SelectableOpticalDevicePort> OpticalTerminalDetailPorts
    {
        get => _opticalTerminalDetailPorts;
        set => SetProperty(ref _opticalTerminalDetailPorts, value);
    }

    public bool CanModifyTerminalName
    {
        // The getter combines the ownership result with IsConnected, so the exposed value changes
        // with connectivity without the backing field changing.
        get => _canModifyTerminalName && IsConnected;
        private set => SetProperty(ref _canModifyTerminalName, value);
    }

    public bool IsAllLinkedPortsRestricted
    {
        get => _isAllLinkedPortsRestricted;
        set => SetProperty(ref _isAllLinkedPortsRestricted, value);
    }
    
    public bool IsLinkedPortsRestricted
    {
        get => _isLinkedPortsRestricted;
        set => SetProperty(ref _isLinkedPortsRestricted, value);
    }
    
    private async Task LoadPassedTerminal(string value)
    {
        // Null or empty query values are ignored.
        if (!string.IsNullOrEmpty(value))
        {
            // Set before the busy check; a call that finds IsBusy already set returns here without
            // loading anything.
            DisplayLoading = true;
            IsPortRefreshing = false;
            if (IsBusy)
            {
                return;
            }
            IsBusy = true;
            try
            {
            await Authenticate();
            OpticalTerminal = JsonConvert.DeserializeObject<FmsOpticalDevice>(value);
            // Name is only seeded from the terminal while it is still empty, so a name already set
            // is kept.
            if (Name == string.Empty)
            {
                Name = OpticalTerminal?.Name;
            }

            // ChangeCanExecute is needed because the edit command's predicate reads
            // CanModifyTerminalName and would not otherwise be re-queried.
            CanModifyTerminalName = await IsTerminalNameModificationAllow(OpticalTerminal);
            EditTerminalNameCommand.ChangeCanExecute();
            if (!string.IsNullOrEmpty(OpticalTerminal?.SiteId))
            {
                await LoadSite();
            }
            }
            finally
            {
                // IsBusy must be cleared before LoadPorts, because LoadPorts and
                // LoadMorePortsDetailsAsync both return immediately while it is true.
                IsBusy = false;
            }
            await LoadPorts();
            DisplayLoading = false;
        }
    }
    
    private void ToggleAllPortsSelected()
    {
        // The new state is the inverse of AllPortsSelected: if every port is checked all become
        // unchecked, otherwise all become checked. AllPortsSelected is not set here;
        // PortItemPropertyChanged recomputes it from the ports' change notifications.
        var newValue = !AllPortsSelected;
        foreach (var item in OpticalTerminalDetailPorts)
        {
            item.Checked = newValue;
        }
    }
    
    void OpticalTerminalDetailPortsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Only additions are handled; removed ports are unsubscribed in
        // ClearOpticalTerminalDetailPorts.
        if (e.NewItems != null)
        {
            foreach (INotifyPropertyChanged item in e.NewItems)
            {
                item.PropertyChanged += PortItemPropertyChanged;
            }
        }
    }

    private void PortItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Any property change on any port recomputes both flags over the whole list; for example 3
        // ports with 2 checked give CanLinkPortsToTerminal true and AllPortsSelected false.
        CanLinkPortsToTerminal = OpticalTerminalDetailPorts.Any(x => x.Checked);
        AllPortsSelected = OpticalTerminalDetailPorts.All(x => x.Checked);
        ConfirmSelectionCommand.ChangeCanExecute();
    }

    private async Task<bool> IsTerminalNameModificationAllow(FmsOpticalDevice terminal)
    {
        // A null terminal, such as JSON that deserializes to null, cannot be renamed.
        if (terminal == null)
        {
            return false;
        }
        
        var userInfo = await _authenticationService.GetUserInfo();
        // Only the user whose preferred username equals the terminal's CreatedBy may rename it;
        // the string comparison is exact and case-sensitive.
        return userInfo.PreferredUsername == terminal.CreatedBy;
    }

    private async Task LoadSite()
    {
        // Uses the token obtained by Authenticate in LoadPassedTerminal; the returned site's Name
        // becomes Site.
        var sites = await _fmsApiService.GetSiteAsync(_authToken, OpticalTerminal.SiteId);
        Site = sites.Name;
    }

    /// <summary>
    /// Loads the alarms and the terminal's ports infos
    /// </summary>
    private async Task LoadPorts()
    {
        // Returns without clearing when another operation holds IsBusy, so the current list stays
        // as it is.
        if (IsBusy)
        {
            return;
        }
        // The list and the slice index reset together so loading starts again from the first port;
        // IsLinkedPortsRestricted is reset because GetPortsInfoAsync only ever sets it to true.
        ClearOpticalTerminalDetailPorts();
        _currentlyLoadedPortIndex = 0;
        IsLinkedPortsRestricted = false;
    
        await LoadMorePortsDetailsAsync();
    }

    /// <summary>
    /// Clear the information from the OpticalTerminalDetailPorts list
    /// </summary>
    private void ClearOpticalTerminalDetailPorts()
    {
        foreach (var port in OpticalTerminalDetailPorts)
        {
            // Handlers are detached first because Clear raises a Reset event that carries no item
            // lists, so the collection-changed handler could not unsubscribe them.
            port.PropertyChanged -= PortItemPropertyChanged;
        }

        OpticalTerminalDetailPorts?.Clear();
    }
    
    /// <summary>
    /// Load the next 50 ports in the list of all ports in the terminal.
    /// </summary>
    /// <returns></returns>
    public async Task LoadMorePortsDetailsAsync(int maxNumberOfPortsToLoad = 50)
    {
        if (IsBusy)
        {
            return;
        }
        IsBusy = true;
        try
        {
        await Authenticate();
        // The full port list is fetched on every call and sliced locally from
        // _currentlyLoadedPortIndex.
        var portsToLoad = await _fmsApiService.GetOpticalDeviceAllPortsAsync(_authToken, (int)OpticalTerminal.Id);

        var remainingPortsToLoad = 0;
        // The slice length is the smaller of the requested maximum and the ports still unread; for
        // example 120 ports, index 100 and the default 50 give 20, so nextIndexPortToLoad is 120.
        // Once the index reaches the count, the slice is empty and nothing is added.
        if (maxNumberOfPortsToLoad <= (portsToLoad.Count - _currentlyLoadedPortIndex))
        {
            remainingPortsToLoad = maxNumberOfPortsToLoad;
        }
        else
        {
            remainingPortsToLoad = (portsToLoad.Count - _currentlyLoadedPortIndex);
        }

        var nextIndexPortToLoad = _currentlyLoadedPortIndex + remainingPortsToLoad;

        if (portsToLoad.Count != 0)
        {
            var availablePortsList = new List<FmsOpticalDevicePort>();
            
            //não processar portas indisponíveis
            for (var i = _currentlyLoadedPortIndex; i < nextIndexPortToLoad; i++)
            {
                // Ports that are not effective are skipped but still advance the index, so a slice
                // can add fewer ports than its length.
                if(portsToLoad[i].IsEffective)
                {
                    availablePortsList.Add(portsToLoad[i]);
                }

                _currentlyLoadedPortIndex++;
            }
                        
            // GetPortsInfoAsync can also leave out ports whose route is not accessible, so the
            // number added can be smaller again.
            var portsInfo = await GetPortsInfoAsync(availablePortsList);
            foreach (var port in portsInfo)
            {
                OpticalTerminalDetailPorts.Add(port);
            }
        }
        }
        finally
        {
            // Released in finally so a failing API call does not keep every busy-guarded operation
            // returning early.
            IsBusy = false;
        }
    }
    
    /// <summary>
    /// Sets the selected portID, if the value is null then this port is not linked with any route.
    /// If this is greater than 0, than this port is linked with a route with this ID. 
    /// </summary>
    private async Task<List<SelectableOpticalDevicePort>> GetPortsInfoAsync(List<FmsOpticalDevicePort> fmsOpticalDevicePorts)
    {
        var selectableOpticalDevicePorts = new List<SelectableOpticalDevicePort>();
        
        //Map int -> string so we can use the call to get all the routes with only one call
        var routeIds = string.Join(",", fmsOpticalDevicePorts.Where(x => x.Routes.Count > 0).Select(y => y.Routes.FirstOrDefault().ToString()));
        // routeIds joins the first route id of each port that has one, for example "12,15"; when
        // it is empty no port in the slice has a route and the else branch adds every port
        // unlinked.
        if (!string.IsNullOrEmpty(routeIds))
        {
            var routeCount = 0;
            var opticalRoutes = new List<FmsOpticalRoute>();
            
            // A single call fetches the routes for all those ids; the result is treated as the set
            // of routes the user can access.
            opticalRoutes = await _fmsApiService.GetAllOpticalRoutes(_authToken, routeIds);

            // With at least one route returned, each port falls into one of three cases: its first
            // route was returned, it has no route, or its route was not returned.
            if (opticalRoutes.Count != 0)
            {
                //If we have a route that we can't access we should create the port without linking a route, i.e. as if the port didn't have  a route
                foreach (var port in fmsOpticalDevicePorts)
                {
                    var linkRouteName = string.Empty;
                    int? linkRouteId = null;
                    // The last test summary is fetched for every port before classification,
                    // including ports that are then left out, keyed by the first route id and the
                    // port id as strings.
                    port.LastTestResultSummary = await _fmsApiService.GetLastTestResultSummaryAsync(_authToken, port.Routes.FirstOrDefault().ToString(), port.Id.ToString());
                    //Check if the port route was in the accessed routes if yes then link it with its name
                    var existsInAccessedRoutes = opticalRoutes.Any(x => x.Id == port.Routes.FirstOrDefault());

                    // The route was returned, so the port is added linked with that route's name
                    // and id.
                    if (existsInAccessedRoutes)
                    {
                        linkRouteName = opticalRoutes
                            .Where(x => x.Id == port.Routes.FirstOrDefault())
                            .Select(y => y.Name).FirstOrDefault();
                        linkRouteId = port.Routes.FirstOrDefault();

                        //If a port doesn't have a route to link with then we can't link it
                        selectableOpticalDevicePorts.Add(
                            new SelectableOpticalDevicePort(port) { LinkedRoute = linkRouteName, LinkedRouteId = linkRouteId });
                        routeCount++;
                        continue;
                    }

                    // Ports without any route are added unlinked.
                    if (port.Routes.Count == 0)
                    {
                        selectableOpticalDevicePorts.Add(
                            new SelectableOpticalDevicePort(port) { LinkedRoute = linkRouteName, LinkedRouteId = linkRouteId });
                        routeCount++;
                        continue;
                    }

                    // The remaining ports have a route that was not returned; they are not added
                    // and the list is flagged as partly restricted.
                    if (!existsInAccessedRoutes)
                    {
                        IsLinkedPortsRestricted = true;
                    }
                }
            }
            else
            {
                // No route came back at all, so every routed port counts as restricted and only
                // ports without routes are added.
                IsLinkedPortsRestricted = true;
                var linkedRoutePorts = fmsOpticalDevicePorts.Where(x => x.Routes.Count == 0).ToList();
                foreach (var port in linkedRoutePorts)
                {
                    port.LastTestResultSummary = await _fmsApiService.GetLastTestResultSummaryAsync(_authToken, port.Routes.FirstOrDefault().ToString(), port.Id.ToString());
                    selectableOpticalDevicePorts.Add(
                        new SelectableOpticalDevicePort(port) { LinkedRoute = string.Empty, LinkedRouteId = null });
                    routeCount++;
                }
            }
            
            // routeCount counts the ports added in this slice; when it is zero, for example when
            // every port points to a route that was not returned, the flag is set. It is
            // recomputed per slice, so it reflects the latest one.
            IsAllLinkedPortsRestricted = routeCount == 0;
        }

        else
        {
            // No port in the slice has a route, so each is added unlinked with its last test
            // summary.
            foreach (var port in fmsOpticalDevicePorts)
            {
                port.LastTestResultSummary = await _fmsApiService.GetLastTestResultSummaryAsync(_authToken, port.Routes.FirstOrDefault().ToString(), port.Id.ToString());
                selectableOpticalDevicePorts.Add(
                    new SelectableOpticalDevicePort(port) { LinkedRoute = string.Empty, LinkedRouteId = null });
            }
        }
        
        return selectableOpticalDevicePorts;
    }
    
    public async Task GoToDetailsAsync(SelectableOpticalDevicePort selectableOpticalDevicePortItem)
    {
        // IsBusy is reset by hand on each return path below.
        if (IsBusy)
        {
            return;
        }
        IsBusy = true;
        if (selectableOpticalDevicePortItem is null)
        {
            IsBusy = false;
            return;
        }

        // The port details view model is resolved from the service container and configured here
        // before navigating.
        var opticalTerminalPortDetailsViewModel = ServiceHelper.GetService<OpticalTerminalPortDetailsViewModel>();
        await Authenticate();
        var fmsOpticalRoute = await _fmsApiService.GetOpticalRouteAsync(_authToken, selectableOpticalDevicePortItem.LinkedRouteId.ToString());
        // When no route comes back for the port's LinkedRouteId (empty text when it is null), the
        // view is told through DisplayPortNotLinkedToRoute and no navigation happens.
        if (fmsOpticalRoute is null)
        {
            DisplayPortNotLinkedToRoute?.Invoke(this, selectableOpticalDevicePortItem);
            IsBusy = false;
            return;
        }

        opticalTerminalPortDetailsViewModel.IsPonOpticalRoute = fmsOpticalRoute.IsPonType();

        // These flags come from the TestType the resolved view model holds at this point:
        // RemoteiOLM turns on feeder calibration and wavelength selection, and any type other than
        // iOLM shows the test and wavelength config selectors.
        opticalTerminalPortDetailsViewModel.DisplayFeederCalibration =
            opticalTerminalPortDetailsViewModel.TestType == TestType.RemoteiOLM;
        opticalTerminalPortDetailsViewModel.DisplayRemoteiOLMSelectionForWavelengths =
            opticalTerminalPortDetailsViewModel.TestType == TestType.RemoteiOLM;
        opticalTerminalPortDetailsViewModel.DisplayTestConfigSelection = opticalTerminalPortDetailsViewModel.TestType != TestType.iOLM;
        opticalTerminalPortDetailsViewModel.DisplayWavelengthConfigSelection = opticalTerminalPortDetailsViewModel.TestType != TestType.iOLM;
        
        // Only ports with a linked route name are passed to SetupPort, cast to
        // FmsOpticalDevicePort.
        var opticalDeviceRoutesPorts = OpticalTerminalDetailPorts.Where(x => !string.IsNullOrEmpty(x.LinkedRoute)).Select(x => (FmsOpticalDevicePort)x).ToList();
        opticalTerminalPortDetailsViewModel.SetupPort(selectableOpticalDevicePortItem, opticalDeviceRoutesPorts);
        
        
        // Parameters come from the port's last test summary and the fetched route; testsetupid is
        // the route's first test setup, or null when it has none.
        await _routingService.GoToAsync("opticalTerminalPortDetails", new Dictionary<string, object>
        {
            { "resultid", selectableOpticalDevicePortItem.LastTestResultSummary.resultId },
            { "routeid", fmsOpticalRoute.Id },
            { "routename", fmsOpticalRoute.Name },
            { "testsetupid", fmsOpticalRoute.TestSetups?.FirstOrDefault() },
            { "rtuid", fmsOpticalRoute.RtuId},
            { "terminalportsupported", true}
        });
        IsBusy = false;
    }
    
    /// <summary>
    /// Toggles the port selection mode by calling the Select port button
    /// </summary>
    private void TogglePortSelection()
    {
        // Leaving selection mode also unchecks every port through CancelSelection.
        if (InSelectionMode)
        {
            CancelSelection();
        }
        else
        {
            InSelectionMode = true;
        }
    }

    private void ResetPortSelection()
    {
        foreach (var port in OpticalTerminalDetailPorts)
        {
            port.Checked = false;
        }
    }
    
    private async Task ReloadOpticalTerminalPorts()
    {
        // The flag is cleared after LoadPorts even when LoadPorts returned early because IsBusy
        // was set.
        IsPortRefreshing = true;
        await Authenticate();
        await LoadPorts();
        
        IsPortRefreshing = false;
    }

    public async Task ModifyTerminalName(string newName)
    {
        try
        {
            // OpticalTerminal.Id is cast to int for the API; local state changes only when the API
            // reports success.
            var result = await _fmsApiService.ModifyOpticalDeviceName(_authToken, (int)OpticalTerminal.Id, newName);
            if (result)
            {
                Name = newName;
                OpticalTerminal.Name = newName;
                // Both the displayed name and the held terminal are updated, and a
                // RouteDataChangedMessage is sent to the messenger's recipients.
                _messenger.Send(new RouteDataChangedMessage("RouteDataChanged"));
            }
        }
        catch(ResponseApiErrorException apiException)
        {
            // Only API error responses are caught here: the message is tracked with diagnostics
            // and shown as an error toast, and other exceptions propagate.
            var exMessage = apiException.Message;
            _diagnosticsService.TrackError(apiException, new Dictionary<string, string>
            {
                { "ModifyTerminalName", exMessage }
            });
            _notificationService.DisplayToast(exMessage, ToastMessageType.Error, 15);
        }
    }

    /// <summary>
    /// Update all the selected ports when the selection changes.
    /// </summary>
    /// <param name="newSelection"></param>
    public void PortSelectionChange(ObservableCollection<SelectableOpticalDevicePort> newSelection)
    {
        // Every port is unchecked, then those whose Id matches an item of newSelection are
        // checked; ids that are not loaded are ignored, so a selection of ids 3 and 9 with only 3
        // loaded checks port 3 alone.
        foreach (var port in OpticalTerminalDetailPorts)
        {
            port.Checked = false;
        }
        
        foreach (var selectedPort in newSelection)
        {
            var portToCheck = OpticalTerminalDetailPorts.FirstOrDefault(port => port.Id == selectedPort.Id);
            if (portToCheck != null)
            {
                portToCheck.Checked = true;
            }
        }

        // IsPortsSelected follows the count of newSelection, not the number of ports actually
        // checked.
        IsPortsSelected = newSelection.Count > 0;
    }

    private void CancelSelection()
    {
        InSelectionMode = false;
        ResetPortSelection();
    }

    private bool CanConfirmSelection()
    {
        return IsPortsSelected;
    }

    private async void ConfirmSelection()
    {
        // Gathers the checked ports and passes them to the route-link page under
        // opticaldeviceportsjson; selection mode ends only when at least one port was checked and
        // navigation was requested.
        var selectedOpticalDevicePorts = new List<FmsOpticalDevicePort>();
        var selectedPorts = OpticalTerminalDetailPorts.Where(port => port.Checked);
        
        foreach (var selectedPort in selectedPorts)
        {
            selectedOpticalDevicePorts.Add(selectedPort);
        }

        if (selectedOpticalDevicePorts.Count > 0)
        {
            await _routingService.GoToAsync("opticalRouteLink",
                    new Dictionary<string, object> { { "opticaldeviceportsjson", selectedOpticalDevicePorts } });
            
            InSelectionMode = false;
            CancelSelection();
        }
    }
    
    private async Task LinkPortToRoute(SelectableOpticalDevicePort port)
    {
        // Single-port form of ConfirmSelection, sending a one-item list under the same key and
        // leaving selection state untouched.
        await _routingService.GoToAsync("opticalRouteLink", new Dictionary<string, object>
        {
            { "opticaldeviceportsjson", new List<FmsOpticalDevicePort> { port } }
        });
    }
    
    private async Task Authenticate()
    {
        var token = await _authenticationService.GetAccessToken();
        // An empty token redirects to login and leaves _authToken unchanged, so callers continue
        // with its previous value.
        if (string.IsNullOrEmpty(token))
        {
            await _routingService.RedirectToLogin();
            return;
        }

        _authToken = token;
    }

    [ExcludeFromCodeCoverage]
    protected override void ConnectivityChangeRefreshCanExecutes()
    {
        // Re-queries every connectivity-gated command; the edit command is included because
        // CanModifyTerminalName also reads IsConnected.
        TogglePortSelectionCommand.ChangeCanExecute();
        ReloadOpticalTerminalPortsCommand.ChangeCanExecute();
        LoadMoreOpticalTerminalPortsCommand.ChangeCanExecute();
        EditTerminalNameCommand.ChangeCanExecute();
        GoToTestDetailCommand.ChangeCanExecute();
        LinkPortToRouteCommand.ChangeCanExecute();
        ConfirmSelectionCommand.ChangeCanExecute();
    }
}
