/*
 * Backs a modal form that creates an optical terminal from a name and a port count. When the form
 * is opened for a route, it also links the chosen ports to that route. The validation commands run
 * the rules from AddValidations and refresh the create command's can-execute; changing the port
 * count rebuilds the port checklist with every port checked. Items in TerminalPortsToLink are
 * watched through CollectionChanged and PropertyChanged, so LinkAllPortsToRoute mirrors whether
 * all ports are checked. Creation gets a token, calls the API, links ports, closes the modal, and
 * sends a message whose type depends on whether a route id was supplied.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Models.Exceptions;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AnalyticsService;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Ralsanex.CalvaVel.App.ViewModels.Validation;
using Newtonsoft.Json;
using Page = Microsoft.Maui.Controls.Page;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    /// <summary>
    /// Filled from navigation query parameters. An empty routeId later selects the branch that
    /// sends the search-page message and opens terminal details, and it also skips linking.
    /// </summary>
    [QueryProperty(nameof(RouteName), "routeName")]
    [QueryProperty(nameof(RouteId), "routeId")]
    public class CreateOpticalTerminalViewModel : BaseViewModel
    {
        private readonly IFmsApiService _fmsApiService;
        private readonly IAuthenticationService _authenticationService;
        private readonly IRoutingService _routingService;
        private readonly INotificationService _notificationService;
        private readonly IAnalyticsService _analyticsService;
        private readonly IDiagnosticsService _diagnosticsService;
        private readonly IMessenger _messenger;

        public ICommand CreateOpticalTerminalCommand { get; }
        public ICommand ValidatePortNumberCommand { get; }
        public ICommand ValidateTerminalNameCommand { get; }
        public ICommand ToggleLinkAllPortsToRouteCommand { get; }
        public ICommand ToggleCheckedForPortCommand { get; }
    
        private string routeName = string.Empty;
        private string routeId = string.Empty;
        /// <summary>
        /// Initial value for the port count field.
        /// </summary>
        private const int defaultNumberOfPorts = 8;
    
        private ValidatableObject<string> opticalTerminalName = new();
        /// <summary>
        /// Assigned in the constructor before AddValidations, which adds rules to it.
        /// </summary>
        private ValidatableObject<int> opticalTerminalNumberOfPorts;
        
        private bool _linkAllPortsToRoute = true;
        private ObservableCollection<SelectablePortForNewTerminal> _terminalPortsToLink = new ObservableCollection<SelectablePortForNewTerminal>();
    
        public CreateOpticalTerminalViewModel(
            IFmsApiService fmsApiService,
            IAuthenticationService authenticationService,
            IConnectivityService connectivityService,
            IRoutingService routingService,
            IAnalyticsService analyticsService,
            INotificationService notificationService,
            IDiagnosticsService diagnosticsService,
            IMessenger messenger) : base(connectivityService)
        {
            _fmsApiService = fmsApiService;
            _authenticationService = authenticationService;
            _routingService = routingService;
            _notificationService = notificationService;
            _diagnosticsService = diagnosticsService;
            _analyticsService = analyticsService;
            _messenger = messenger;

            CreateOpticalTerminalCommand = new Command(
                async () => await CreateOpticalTerminal(),
                CanCreateOpticalTerminal);
            ValidatePortNumberCommand = new Command(ValidatePortNumber);
            ValidateTerminalNameCommand = new Command(ValidateTerminalName);
            ToggleLinkAllPortsToRouteCommand = new Command(ToggleLinkAllPortsToRoute);
            ToggleCheckedForPortCommand = new Command<int>(ToggleCheckedForPort);
            
            // Must precede AddValidations. The checklist is not built here: UpdatePortsToLink runs
            // only from ValidatePortNumber, so TerminalPortsToLink starts empty.
            OpticalTerminalNumberOfPorts = new ValidatableObject<int>(defaultNumberOfPorts);
            // Subscribed before any items are added, so every port added later gets its
            // PropertyChanged handler.
            TerminalPortsToLink.CollectionChanged += TerminalPortsToLinkOnCollectionChanged;
            AddValidations();
        }
    
    
        public string RouteName
        {
            get => routeName;
            // Decodes percent-encoded query text, e.g. "Route%20A" is stored as "Route A".
            set => SetProperty(ref routeName, Uri.UnescapeDataString(value));
        }

        public string RouteId
        {
            get => routeId;
            set => SetProperty(ref routeId, value);
        }

        public ValidatableObject<string> OpticalTerminalName
        {
            get => opticalTerminalName;
            set => SetProperty(ref opticalTerminalName, value);
        }

        public ValidatableObject<int> OpticalTerminalNumberOfPorts
        {
            get => opticalTerminalNumberOfPorts;
            set => SetProperty(ref opticalTerminalNumberOfPorts, value);
        }

        /// <summary>
        /// Builds 1-based port numbers, all checked. For a Value of 3 this gives ports 1, 2 and 3;
        /// a Value of 0 or less gives an empty list.
        /// </summary>
        private void UpdatePortsToLink()
        {
            var newTerminalPortsToLinkInList = new List<SelectablePortForNewTerminal>();
            
            for (var i = 0; i < OpticalTerminalNumberOfPorts.Value; i++)
            {
                newTerminalPortsToLinkInList.Add(
                    new SelectablePortForNewTerminal()
                    {
                        PortNumber = i + 1,
                        IsChecked = true
                    });
            }

            // Cleared and refilled in place rather than replaced, so the CollectionChanged
            // subscription made in the constructor keeps working.
            TerminalPortsToLink.Clear();
            foreach (var item in newTerminalPortsToLinkInList)
            {
                TerminalPortsToLink.Add(item);
            }
            // New ports are all checked, and All on an empty list is also true, so this sets the
            // flag to true.
            LinkAllPortsToRoute = TerminalPortsToLink.All(x => x.IsChecked);
        }

        public bool LinkAllPortsToRoute
        {
            get => _linkAllPortsToRoute;
            set => SetProperty(ref _linkAllPortsToRoute, value);
        }

        private bool displayLoading;

        public bool DisplayLoading
        {
            get => displayLoading;
            set => SetProperty(ref displayLoading, value);
        }

        /// <summary>
        /// The name must be non-empty and both fields free of errors. It is only re-evaluated when
        /// ChangeCanExecute is called from the validate commands or after creation.
        /// </summary>
        private bool CanCreateOpticalTerminal()
        {
            return IsConnected && !string.IsNullOrEmpty(OpticalTerminalName.Value) && !OpticalTerminalName.HasError && !OpticalTerminalNumberOfPorts.HasError;
        }

        /// <summary>
        /// Only added items are handled. The Reset raised by Clear carries no NewItems, so nothing
        /// happens for it.
        /// </summary>
        private void TerminalPortsToLinkOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    ((System.ComponentModel.INotifyPropertyChanged)item).PropertyChanged += PortItemPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Any property change on any port recomputes the aggregate, which keeps the select-all
        /// toggle in step with single-port toggles.
        /// </summary>
        private void PortItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            LinkAllPortsToRoute = TerminalPortsToLink.All(x => x.IsChecked);
        }
    
        /// <summary>
        /// If every port is checked, all are unchecked; otherwise all are checked. The flag itself
        /// updates through PortItemPropertyChanged as each item changes.
        /// </summary>
        private void ToggleLinkAllPortsToRoute()
        {
            var shouldLinkAllPortsToRoute = !LinkAllPortsToRoute;
            foreach (var port in TerminalPortsToLink)
            {
                port.IsChecked = shouldLinkAllPortsToRoute;
            }
        }

        /// <summary>
        /// A port number with no matching item is ignored.
        /// </summary>
        private void ToggleCheckedForPort(int portNumber)
        {
            var portToToggle = TerminalPortsToLink.FirstOrDefault(x => x.PortNumber == portNumber);
            if (portToToggle != null)
            {
                portToToggle.IsChecked = !portToToggle.IsChecked;
            }
        }

        public ObservableCollection<SelectablePortForNewTerminal> TerminalPortsToLink
        {
            get => _terminalPortsToLink;
            set => SetProperty(ref _terminalPortsToLink, value);
        }

        private async Task CreateOpticalTerminal()
        {
            bool created = false;
            FmsOpticalDevice? createdOpticalTerminal = null;
            // The IsBusy guard keeps a second tap from starting another creation while one is
            // running.
            if (IsBusy) return;
            
            IsBusy = true;
            
            if (OpticalTerminalName.HasError || OpticalTerminalNumberOfPorts.HasError)
                return;

            try
            {
                DisplayLoading = true;
                var token = await _authenticationService.GetAccessToken();
                // With no token, the user is sent to login. The finally block below still runs
                // after this return.
                if (string.IsNullOrEmpty(token))
                {
                    await _routingService.RedirectToLogin();
                    return;
                }
                
                // A null result skips linking and the success flag, but still reaches the finally
                // branch.
                createdOpticalTerminal = await _fmsApiService.CreateOpticalTerminalAsync(token, OpticalTerminalName?.Value, OpticalTerminalNumberOfPorts.Value);
                
                if (createdOpticalTerminal != null)
                {
                    // Where is lazy, so the checked state is read when LinkPortsToTerminal
                    // enumerates it.
                    var portsToLink = TerminalPortsToLink.Where(x => x.IsChecked);
                    await LinkPortsToTerminal(token, portsToLink, createdOpticalTerminal);
                    // Set after linking returns. API errors from linking are caught inside
                    // LinkPortsToTerminal and do not stop this.
                    created = true;
                    _analyticsService.Track(AnalyticsEvents.CREATEDPORTS.ToString());
                }
            }
            catch (ResponseApiErrorException ex)
            {
                _diagnosticsService.TrackError(ex, new Dictionary<string, string>() { { "CreatePortApiError", ex.Message } });
                // An empty exception message falls back to the localized create error.
                string errorMessage = string.IsNullOrEmpty(ex.Message) ? Localization.MSG_TERMINAL_CREATE_ERROR : ex.Message;
                _notificationService.DisplayToast(errorMessage, ToastMessageType.Error, 5);
            }
            catch (Exception ex)
            {
                _diagnosticsService.TrackError(ex, new Dictionary<string, string>() { { "CreatePortError", ex.Message } });
                _notificationService.DisplayToast(Localization.MSG_TERMINAL_CREATE_ERROR, ToastMessageType.Error, 5);
            }
            finally
            {
                DisplayLoading = false;
                // Clears the name field. The can-execute refresh that follows then disables the
                // create command, because the new value is empty.
                OpticalTerminalName = new ValidatableObject<string>();
                ((Command)CreateOpticalTerminalCommand).ChangeCanExecute();
                // The modal closes in every outcome before the follow-up message or navigation.
                await _routingService.GoBackFromModal();
                // No route and a created terminal: the terminal is announced and its details page
                // opened, with the terminal passed as JSON under "opticalterminal". Every other
                // case, including a failed creation, sends the route-linked message.
                if (string.IsNullOrEmpty(routeId) && createdOpticalTerminal != null)
                {
                    _messenger.Send<TerminalCreatedFromSearchPageMessage<CreateOpticalTerminalViewModel>>(new TerminalCreatedFromSearchPageMessage<CreateOpticalTerminalViewModel>(createdOpticalTerminal));
                    var opticalTerminal = JsonConvert.SerializeObject(createdOpticalTerminal);
                    await _routingService.GoToAsync("OpticalTerminalDetails", new Dictionary<string, object>()
                    {
                        { "opticalterminal", opticalTerminal },
                    });
                }
                else
                {
                    _messenger.Send<TerminalPortsLinkedToOpticalRouteMessage<CreateOpticalTerminalViewModel>>(
                        new TerminalPortsLinkedToOpticalRouteMessage<CreateOpticalTerminalViewModel>("TerminalPortsLinkedToOpticalRoute"));
                }
                // The success toast appears only when the terminal was created and linking
                // returned.
                if (created)
                {
                    _notificationService.DisplayToast(Localization.MSG_TERMINAL_CREATED, ToastMessageType.Success, 0);
                }
            }

            IsBusy = false;
        }
    
        private async Task LinkPortsToTerminal(
            string token, 
            IEnumerable<SelectablePortForNewTerminal> portsToLink, 
            FmsOpticalDevice createdOpticalTerminal)
        {
            // Without a route there is nothing to link to, so the TerminalCreatedMessage below is
            // not sent either.
            if (string.IsNullOrEmpty(routeId))
                return;
            
            var terminalPorts = await _fmsApiService.GetOpticalDeviceAllPortsAsync(token, (int)createdOpticalTerminal.Id);
            // Matches the API's ports to checked items by port number. For example, checking 1 and
            // 3 of 8 selects the API ports numbered 1 and 3.
            var portsToUpdate = terminalPorts.Where(x => portsToLink.Any(port => port.PortNumber == x.PortNumber));
            var opticalRoute = await _fmsApiService.GetOpticalRouteAsync(token, RouteId);
            
            List<FmsOpticalDevicePort> linkablePorts = new List<FmsOpticalDevicePort>();
            foreach (var port in portsToUpdate)
            {
                if (IsPortDoesNotExistInCrossOpticalDevicePorts(opticalRoute, port))
                {
                    linkablePorts.Add(port);
                }
            }

            try
            {
                // Only ResponseApiErrorException is caught here. A RouteId that Convert.ToInt32
                // cannot parse throws and reaches the general catch in CreateOpticalTerminal.
                await _fmsApiService.LinkPortsToRouteAsync(token, Convert.ToInt32(RouteId), linkablePorts);
            }
            catch (ResponseApiErrorException ex)
            {
                string errorMessage = string.IsNullOrEmpty(ex.Message) ? Localization.MSG_ROUTE_LINKED_ERROR : ex.Message;
                _diagnosticsService.TrackError(ex, new Dictionary<string, string>() { { "LinkRouteError", errorMessage } });
                _notificationService.DisplayToast(errorMessage, ToastMessageType.Error, 15);
            }

            // Sent after the link attempt, whether it succeeded or showed an error toast.
            _messenger.Send<TerminalCreatedMessage>(
                new TerminalCreatedMessage("terminalcreated"));
        }

        /// <summary>
        /// Returns true when no crossed port shares the terminal port's DeviceId, or when no
        /// crossed port shares its Id. It returns false only when both kinds of match exist,
        /// possibly on different entries.
        /// </summary>
        private static bool IsPortDoesNotExistInCrossOpticalDevicePorts(
            FmsOpticalRoute opticalRoute,
            FmsOpticalDevicePort opticalTerminalPort)
        {
            return
                (opticalRoute.CrossedOpticalDevicePorts.Exists(opticalDevicePort =>
                    opticalDevicePort.DeviceId == opticalTerminalPort.DeviceId) == false ||
                 opticalRoute.CrossedOpticalDevicePorts.Exists(opticalDevicePort =>
                     opticalDevicePort.Id == opticalTerminalPort.Id) == false);
        }
    
        /// <summary>
        /// The port count gets one rule; the name gets two rules that share one message.
        /// </summary>
        private void AddValidations()
        {
            OpticalTerminalNumberOfPorts.Validations.Add(new PortNumberValidationRule
            {
                ValidationMessage = Localization.ERR_PORT_NUMBERS
            });
            OpticalTerminalName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Localization.ERR_TERMINAL_NAME
            });
            OpticalTerminalName.Validations.Add(new IsNotWhitespacesRule<string>
            {
                ValidationMessage = Localization.ERR_TERMINAL_NAME
            });
        }

        /// <summary>
        /// Validates, refreshes the create command, then rebuilds the checklist from the current
        /// value, even when validation failed.
        /// </summary>
        private void ValidatePortNumber()
        {
            OpticalTerminalNumberOfPorts.Validate();
            ((Command)CreateOpticalTerminalCommand).ChangeCanExecute();
            UpdatePortsToLink();
        }

        /// <summary>
        /// Validates the name and refreshes the create command; the port checklist is left as it
        /// is.
        /// </summary>
        private void ValidateTerminalName()
        {
            OpticalTerminalName.Validate();
            ((Command)CreateOpticalTerminalCommand).ChangeCanExecute();
        }
    }
}
