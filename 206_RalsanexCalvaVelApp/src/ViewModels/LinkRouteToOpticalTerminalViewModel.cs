/*
 * Lets the user search optical terminals by text and pick one, or start creating a new one, to
 * link to the route whose name and id arrive as navigation query parameters. Typing goes through
 * SearchQueryChanged, which waits for a pause in input before calling Search. Search gets an
 * access token, queries the FMS API and fills OpticalTerminals, setting the status flags and
 * message the page binds to. Choosing a terminal or the create action navigates onward with the
 * route id. Once either follow-on page reports its ports linked, the messenger handlers navigate
 * this page back.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Configuration;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    /// <summary>
    /// The route name and id come in as navigation query parameters and are carried forward to the
    /// next pages.
    /// </summary>
    [QueryProperty(nameof(RouteName), "routename")]
    [QueryProperty(nameof(RouteId), "routeid")]
    public class LinkRouteToOpticalTerminalViewModel : BaseViewModel
    {
        private readonly IFmsApiService _fmsApiService;
        private readonly IAuthenticationService _authenticationService;
        private readonly IRoutingService _routingService;
        private readonly AppConfiguration _configuration;
        private readonly IMessenger _messenger;

        /// <summary>
        /// These two counters are shared by every pending SearchQueryChanged call and let only the
        /// call for the latest query length go on to search.
        /// </summary>
        private int _currentNumberOfCharsInSearch;
        private int _numberOfCharsInSearchBeforeDelay;
        private bool _loadingOpticalTerminals;
        private bool _showSearchMessage;

        public Command<string> SearchCommand { get; }
        public Command<string> TextChangedCommand { get; }
        public Command CreateNewTerminalCommand { get; set; }
        public Command<FmsOpticalDevice> NavigateToTerminalPortSelectionCommand { get; set; }

        public ObservableCollection<FmsOpticalDevice> OpticalTerminals { get; set; } = new ObservableCollection<FmsOpticalDevice>();

        private string _terminalsSearchQuery = string.Empty;
        private string _searchMessage = string.Empty;

        private string routeName = string.Empty;
        private string routeId = string.Empty;

        public LinkRouteToOpticalTerminalViewModel(
            IFmsApiService fmsApiService,
            IAuthenticationService authenticationService,
            IRoutingService routingService,
            IConnectivityService connectivityService,
            IConfiguration configuration,
            IMessenger messenger
        ) : base(connectivityService)
        {
            Title = Localization.FORM_SEARCH;

            _fmsApiService = fmsApiService ?? throw new ArgumentNullException(nameof(fmsApiService));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            _routingService = routingService ?? throw new ArgumentNullException(nameof(routingService));
            // The bound settings supply NumberOfCharsForRouteSearch, the minimum query length that
            // triggers a search.
            _configuration = configuration.GetRequiredSection("Settings").Get<AppConfiguration>();
            _messenger = messenger ?? throw new ArgumentNullException(nameof(messenger));

            // Both search commands can execute only while connected;
            // ConnectivityChangeRefreshCanExecutes re-runs these predicates.
            SearchCommand = new Command<string>(async (query) => await Search(query), (query) => IsConnected);
            TextChangedCommand = new Command<string>(async (query) => await SearchQueryChanged(query), (query) => IsConnected);
            CreateNewTerminalCommand = new Command(async () => await CreateNewTerminal());
            NavigateToTerminalPortSelectionCommand = new Command<FmsOpticalDevice>(async (terminal) => await NavigateToTerminalDetails(terminal));
            // A linking message from either the port-selection page or the terminal-creation page
            // sends navigation back from this page.
            _messenger.Register<TerminalPortsLinkedToOpticalRouteMessage<TerminalPortSelectionViewModel>>(
                this,
                (_, _) => _routingService.GoBack()
            );

            _messenger.Register<TerminalPortsLinkedToOpticalRouteMessage<CreateOpticalTerminalViewModel>>(
            this,
            (_, _) => _routingService.GoBack()
            );
        }

        public string TerminalsSearchQuery
        {
            get => _terminalsSearchQuery;
            set => SetProperty(ref _terminalsSearchQuery, value);
        }

        public bool LoadingOpticalTerminals
        {
            get => _loadingOpticalTerminals;
            set => SetProperty(ref _loadingOpticalTerminals, value);
        }

        public string SearchMessage
        {
            get => _searchMessage;
            set => SetProperty(ref _searchMessage, value);
        }

        public bool ShowSearchMessage
        {
            get => _showSearchMessage;
            set => SetProperty(ref _showSearchMessage, value);
        }

        public string RouteName
        {
            get => routeName;
            // The name arrives URI-escaped in the query string, so it is unescaped before storing;
            // RouteId is stored as received.
            set { SetProperty(ref routeName, Uri.UnescapeDataString(value)); }
        }

        public string RouteId
        {
            get => routeId;
            set { SetProperty(ref routeId, value); }
        }

        private async Task SearchQueryChanged(string query)
        {
            // Queries shorter than the configured minimum skip searching and reset the results in
            // the else branch.
            if (query.Length >= _configuration.NumberOfCharsForRouteSearch)
            {
                // Example with a minimum of 3: typing "abc" then "abcd" sets this to 3, then to 4.
                // After its delay, the "abc" call sees 3 against 4 and returns, and only the
                // "abcd" call searches.
                _numberOfCharsInSearchBeforeDelay = query.Length;
                await Task.Delay(600);
                _currentNumberOfCharsInSearch = query.Length;

                if (_currentNumberOfCharsInSearch != _numberOfCharsInSearchBeforeDelay)
                {
                    return;
                }

                // The counters are reset before the search so the next round of typing starts from
                // zero.
                _currentNumberOfCharsInSearch = 0;
                _numberOfCharsInSearchBeforeDelay = 0;

                await Search(query);
            }
            else
            {
                ShowSearchMessage = false;
                SearchMessage = string.Empty;
                OpticalTerminals.Clear();
            }
        }

        public async Task Search(string query)
        {
            // A search already running or a lost connection drops this request rather than queuing
            // it.
            if (IsBusy || !IsConnected)
            {
                return;
            }

            IsBusy = true;

            try
            {
                // An empty query hides the message area; the finally block still clears the busy
                // flags.
                if (string.IsNullOrEmpty(query))
                {
                    ShowSearchMessage = false;
                    return;
                }

                // Old results and messages are cleared, and the loading indicator is shown before
                // the network calls.
                OpticalTerminals.Clear();
                SearchMessage = string.Empty;
                ShowSearchMessage = true;
                LoadingOpticalTerminals = true;

                var accessToken = await _authenticationService.GetAccessToken();

                // Without a token the search cannot authenticate, so the user is sent to the login
                // page.
                if (string.IsNullOrEmpty(accessToken))
                {
                    await _routingService.RedirectToLogin();
                    return;
                }

                var opticalTerminals = await _fmsApiService.GetOpticalTerminalsAsync(accessToken, query);

                // A null result adds nothing and leads to the "no terminals" message.
                opticalTerminals?.ForEach(terminal =>
                {
                    OpticalTerminals.Add(terminal);
                });

                SearchMessage = OpticalTerminals.Any()
                    ? Resources.Localization.MSG_FOUND_IN_TERMINALS
                    : Resources.Localization.MSG_NO_TERMINALS_FOUND;
            }
            catch (Exception)
            {
                // Any failure in the token lookup or the API call shows the general error message
                // instead of results.
                SearchMessage = Resources.Localization.EXCEPTION_GENERAL_MSG;
                return;
            }
            finally
            {
                // Runs on every exit path, including the early returns, so IsBusy cannot stay true
                // and block later searches.
                IsBusy = false;
                LoadingOpticalTerminals = false;
            }
        }

        private Task NavigateToTerminalDetails(FmsOpticalDevice terminal)
        {
            NavigateToOpticalTerminalAsync(terminal);

            return Task.CompletedTask;
        }

        private async Task NavigateToOpticalTerminalAsync(FmsOpticalDevice opticalTerminal)
        {
            // The terminal is passed to the port-selection page as a JSON string, so that page
            // must deserialize the "opticalTerminal" parameter.
            var opticalTerminalSerialized = JsonConvert.SerializeObject(opticalTerminal);

            await _routingService.GoToAsync("TerminalPortSelection", new Dictionary<string, object>
            {
                ["opticalTerminal"] = opticalTerminalSerialized,
                ["routeId"] = RouteId
            });
        }

        /// <summary>
        /// Opens the terminal-creation page with this route's id and name so the new terminal can
        /// be linked to it.
        /// </summary>
        private async Task CreateNewTerminal()
        {
            await _routingService.GoToAsync("createOpticalTerminal", new Dictionary<string, object>
            {
                ["routeId"] = RouteId,
                ["routeName"] = RouteName
            });
        }

        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            // Re-evaluates the IsConnected predicates so that controls bound to these commands
            // enable or disable when connectivity changes.
            SearchCommand.ChangeCanExecute();
            TextChangedCommand.ChangeCanExecute();
        }
    }
}
