/*
 * Links a set of optical device ports, passed in as URI-escaped JSON through navigation, to an
 * optical route picked with the search inherited from OpticalRoutesViewModel. Setting
 * OpticalDevicePortsJson fills OpticalDevicePorts. LinkRouteDeviceCommand then runs
 * LinkRouteDeviceAsync, which authenticates and validates each port. It sends a port message for
 * each port, then attaches ports with no route or replaces the route on the others through the FMS
 * API. Every run ends by leaving the modal, and a successful run then shows a toast.
 */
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
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    /// <summary>
    /// The value must be URI-escaped JSON, because the setter unescapes it before deserializing.
    /// </summary>
    [QueryProperty(nameof(OpticalDevicePortsJson), "opticaldeviceportsjson")]
    public class OpticalRouteLinkViewModel : OpticalRoutesViewModel
    {
        private readonly INotificationService _notificationService;
        private readonly IDiagnosticsService _diagnosticsService;
        private readonly IMessenger _messenger;
        private string opticaldeviceportsjson;
        /// <summary>
        /// LinkRouteDeviceAsync reads this field directly, and it stays null until
        /// OpticalDevicePortsJson is set.
        /// </summary>
        private List<FmsOpticalDevicePort> opticaldevicePorts;



        public Command LinkRouteDeviceCommand { get; }
        public OpticalRouteLinkViewModel(

      IFmsApiService fmsApiService,
            IAuthenticationService authenticationService,
            IConnectivityService connectivityService,
            IRoutingService routingService,
            IAnalyticsService analyticsService,
            INotificationService notificationService,
            Microsoft.Maui.Storage.IPreferences preferences,
            IConfiguration configuration, IDiagnosticsService diagnosticsService, OpticalRouteDetailsViewModel opticalRouteDetailsViewModel, IMessenger messenger) : base(fmsApiService, authenticationService, routingService, analyticsService, preferences, notificationService, configuration, connectivityService, messenger, opticalRouteDetailsViewModel)
        {
            _diagnosticsService = diagnosticsService;
            _notificationService = notificationService;
            _messenger = messenger;
            // The base constructor sets the search title first, and this later assignment replaces
            // it.
            Title = Localization.FORM_OPTICALROUTES;


            LinkRouteDeviceCommand = new Command(
       execute: async (route) =>
       {

           await LinkRouteDeviceAsync(route as FmsOpticalRoute);
       },
                   canExecute: (route) =>
                   {
                       return IsConnected;
                   });
        }

        public string OpticalDevicePortsJson
        {
            get => opticaldeviceportsjson;
            set
            {
                SetProperty(ref opticaldeviceportsjson, value);
                var ports = JsonConvert.DeserializeObject<List<FmsOpticalDevicePort>>(Uri.UnescapeDataString(value));
                // The ports are copied into a new list and assigned through the property so
                // bindings are notified. A JSON "null" deserializes to null and makes the list
                // constructor throw.
                OpticalDevicePorts = new List<FmsOpticalDevicePort>(ports);
            }
        }

        public List<FmsOpticalDevicePort> OpticalDevicePorts { get => opticaldevicePorts; set => SetProperty(ref opticaldevicePorts, value); }

        public async Task LinkRouteDeviceAsync(FmsOpticalRoute route)
        {

            if (IsBusy)
                return;

            IsBusy = true;
            LoadingOpticalRoutes = true;
            bool displayNotificationSuccess = false;

            try
            {
                // The inherited search results and query are cleared before linking starts.
                OpticalRoutes.Clear();
                RoutesSearchQuery = string.Empty;


                // Authenticate returns an empty string after redirecting to login, and the
                // per-port validation below then rejects the first port.
                var token = await Authenticate();
                List<FmsOpticalDevicePort> unattachedPorts = new List<FmsOpticalDevicePort>();
                List<FmsOpticalDevicePort> reLinkedPorts = new List<FmsOpticalDevicePort>();

                foreach (var port in opticaldevicePorts)
                {
                    // A failing port stops the run before any API call. The flags are reset here
                    // because this return skips the reset at the end of the method. The finally
                    // block still leaves the modal, without a success toast. Messages for ports
                    // checked earlier have already been sent.
                    if (!ValidateLinkRouteDevice(token, port))
                    {
                        LoadingOpticalRoutes = false;
                        IsBusy = false;
                        return;
                    }

                    // A port counts as unattached only when its Routes list is empty. For example,
                    // ports with 0, 1 and 2 routes give one link call and two replace calls.
                    if (port.Routes.Count < 1)
                        unattachedPorts.Add(port);
                    else
                        reLinkedPorts.Add(port);

                    _messenger.Send(new FmsOpticalDevicePortMessage(port));
                }

                // Analytics is tracked once per kind of change, not once per port. Each port gets
                // its own awaited API call, so a failure skips the remaining ports.
                if (unattachedPorts.Count != default)
                {
                    _analyticsService?.Track(AnalyticsEvents.LINKPORTTOROUTE.ToString());

                    foreach (var port in unattachedPorts)
                        await _fmsApiService.LinkPortsToRouteAsync(token, route.Id, new List<FmsOpticalDevicePort> { port });
                }

                if (reLinkedPorts.Count != default)
                {
                    _analyticsService?.Track(AnalyticsEvents.CHANGEPORTROUTE.ToString());

                    foreach (var port in reLinkedPorts)
                        await _fmsApiService.ReplaceRouteInPortAsync(token, route.Id, port);
                }

                // This is reached when every call succeeded, or when the port list is empty and no
                // call was made.
                displayNotificationSuccess = true;

            }
            catch (ResponseApiErrorException apiException)
            {
                // API errors show the server message when there is one, and the generic link error
                // otherwise.
                var apiErrorMessage = string.IsNullOrEmpty(apiException.Message) ? Localization.MSG_ROUTE_LINKED_ERROR : apiException.Message;
                var dictionary = new Dictionary<string, string> { { "LinkRouteError", apiErrorMessage } };

                _diagnosticsService.TrackError(apiException, dictionary);
                _notificationService.DisplayToast($"{apiErrorMessage}", ToastMessageType.Error, 15);

            }
            catch (Exception ex)
            {
                var dictionary = new Dictionary<string, string> { { "LinkRouteError", ex.Message } };
                _diagnosticsService.TrackError(ex, dictionary);
                _notificationService.DisplayToast(Localization.MSG_ROUTE_LINKED_ERROR, ToastMessageType.Error, 10);
            }
            finally
            {
                // The database updates on FmsService can take a second which is why we need to go back before displaying
                await _routingService.GoBackFromModal();

                if (displayNotificationSuccess)
                    _notificationService.DisplayToast( Localization.MSG_ROUTE_LINKED_SUCCESS, ToastMessageType.Success, 0);
            }

            LoadingOpticalRoutes = false;
            IsBusy = false;
        }



        private async Task<string> Authenticate()
        {
            var token = await _authenticationService.GetAccessToken();

            if (string.IsNullOrEmpty(token))
            {
                await _routingService.RedirectToLogin();
                return string.Empty;
            }

            return token;
        }

        private bool ValidateLinkRouteDevice(string token, FmsOpticalDevicePort port)
        {
            // Both identifiers must be positive and the token non-empty. For example, a port with
            // DeviceId 0 fails even with a valid token.
            return port.DeviceId > 0 && port.Id > 0 && !string.IsNullOrEmpty(token);
        }

        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            // Only LinkRouteDeviceCommand is re-evaluated here, because the base version, which
            // refreshes the search commands, is not called.
            LinkRouteDeviceCommand.ChangeCanExecute();
        }
    }

}
